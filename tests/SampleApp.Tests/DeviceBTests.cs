/*
 * Exercises the power, pressure, temperature and vision panels on simulated instruments through
 * PanelRig. Each test opens one panel in a disposable rig, drives it through named controls and
 * checks the shown values, the status lines or the simulated devices. Vision tests switch pages of
 * the action TabControl and work inside each page's action control. Parameter and property dialogs
 * are modal, so WithDialog runs a timer that acts on the dialog from within its message loop while
 * the button click is still blocked. Pictures and property text are read the same way from the
 * panel, a dialog or the separate video window.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Power;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Focus;
using Brimeto.Ssi.SampleApp;
using Brimeto.Ssi.SampleApp.Controls;
using Brimeto.Ssi.SampleApp.Controls.Vision;
using Brimeto.Ssi.Simulation;
using Xunit;

namespace SampleApp.Tests
{
    /// <summary>Power, pressure, temperature and vision panels on the simulated instruments.</summary>
    public class DeviceBTests
    {
        /// <summary>
        /// Searches every descendant of parent; Single throws if the name matches no control or
        /// more than one.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>Selects the vision panel's tab with the given title and returns its action control.</summary>
        private static Control Tab(PanelRig rig, string title)
        {
            var tabs = rig.Find<TabControl>("_tcActions");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == title);
            PanelRig.Pump();
            // The action control is the selected page's first child. The same control stays usable
            // after switching to other tabs and back, which the parameter test relies on.
            return tabs.SelectedTab.Controls[0];
        }

        private static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
            PanelRig.Pump();
        }

        /// <summary>
        /// Clicks a button that opens a modal dialog, acts on the dialog once it is shown, and
        /// returns when the dialog has closed.
        /// </summary>
        private static void WithDialog<TForm>(Control parent, string button, Action<TForm> act) where TForm : Form
        {
            // The timer starts before the click because ShowDialog does not return until the
            // dialog closes. A Windows Forms timer ticks on the UI thread inside that dialog's
            // message loop, where the handler can reach the form.
            var timer = new Timer { Interval = 50 };
            bool done = false;
            timer.Tick += (s, e) =>
            {
                // Until a visible dialog of the type exists, each tick does nothing; done keeps a
                // tick that was already queued from acting a second time.
                var form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                if (form == null || done)
                {
                    return;
                }

                // done is set and the timer stopped before act runs, because act usually closes
                // the dialog and so ends the blocked click.
                done = true;
                timer.Stop();
                act(form);
            };
            timer.Start();
            Click(parent, button);
            // If the click never opened a dialog, it returns without any tick having acted, and
            // the assertion reports that.
            timer.Dispose();
            Assert.True(done, "The dialog did not open.");
        }

        /// <summary>Edits the capture parameters of a vision tab and confirms with OK.</summary>
        private static void EditParameters(Control tab, params object[] nameValues)
        {
            WithDialog<FormParameters>(tab, "_btnParameters", form =>
            {
                // nameValues alternates control names and values. A ComboBox gets the value as its
                // selected item and a NumericUpDown gets its decimal form; an odd count fails when
                // the last value is missing.
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    var control = Find<Control>(form, (string)nameValues[i]);
                    if (control is ComboBox)
                    {
                        ((ComboBox)control).SelectedItem = nameValues[i + 1];
                    }
                    else
                    {
                        ((NumericUpDown)control).Value = Convert.ToDecimal(nameValues[i + 1]);
                    }
                }

                // OK applies the edited values to the tab; the parameter test shows that Cancel
                // discards them.
                Find<Button>(form, "_btnOk").PerformClick();
            });
        }

        private static PictureBox Picture(Control parent)
        {
            // parent is rig.Panel for the main picture, or a form for a dialog or the separate
            // video window.
            return Find<PictureBox>(parent, "_pbPicture");
        }

        private static string Properties(Control parent)
        {
            return Find<TextBox>(parent, "_tbProperties").Text;
        }

        [Fact]
        public void Power_ListsSources_ShowsCurrent_AndFollowsTheSwitch()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCPower>(InterfaceConfiguration.SsiPower);
                var kinds = rig.Find<ComboBox>("_comboBoxPowerSourceTypes");
                // The total station offers two source types. The first is selected on opening, so
                // its single card is already shown.
                Assert.Equal(new[] { "External Power", "Internal Battery" }, kinds.Items.Cast<object>().Select(k => k.ToString()));
                var cards = rig.Find<FlowLayoutPanel>("_flowLayoutPanelPowerSourceControls");
                Assert.Equal("External Power", Find<TextBox>(cards, "_textBoxName").Text);
                Assert.Equal("Connected", Find<TextBox>(cards, "_textBoxState").Text);

                kinds.SelectedIndex = 1;
                PanelRig.Pump();
                Assert.Equal(new[] { "Internal Battery 1", "Internal Battery 2" },
                    cards.Controls.Find("_textBoxName", true).Select(t => t.Text));
                Assert.Equal("Get power sources ok", rig.Status.Last);
                // The first battery card is kept so the test can later show that an existing card
                // updates in place.
                var firstCharging = (TextBox)cards.Controls.Find("_textBoxChargingState", true)[0];
                Assert.Equal("Charging", firstCharging.Text);

                var current = rig.Find<Panel>("_panelCurrentPowerSourceControl");
                // Getting the current source fills the separate current panel. No switch has
                // happened yet, so the last-change box is empty.
                rig.Click("_buttonGetCurrentPowerSources");
                Assert.Equal("External Power", Find<TextBox>(current, "_textBoxName").Text);
                Assert.Equal("", rig.Find<TextBox>("_textBoxLastChange").Text);

                // The instrument is unplugged from the external supply: it runs on its battery.
                var power = (SimPower)rig.Instrument.GetInterface<ISsiPower>();
                // Switch runs on a thread-pool thread, so the change reaches the panel from
                // outside the UI thread; the wait ends once the last-change box has text.
                System.Threading.ThreadPool.QueueUserWorkItem(_ => power.Switch());
                PanelRig.WaitFor(() => rig.Find<TextBox>("_textBoxLastChange").Text != "");
                // After the switch, the current source is the first internal battery, not
                // charging, and the card kept from the list shows the same change.
                Assert.Equal("Internal Battery 1", Find<TextBox>(current, "_textBoxName").Text);
                Assert.Equal("NotCharging", Find<TextBox>(current, "_textBoxChargingState").Text);
                Assert.Equal("Internal Battery", Find<GroupBox>(current, "_groupBoxType").Text);
                Assert.Equal("NotCharging", firstCharging.Text);
            }
        }

        [Fact]
        public void Power_OnTheReceiver_OffersRadioAndBaseBatteries()
        {
            using (var rig = PanelRig.Gnss())
            {
                rig.Open<UCPower>(InterfaceConfiguration.SsiPower);
                var kinds = rig.Find<ComboBox>("_comboBoxPowerSourceTypes");
                // The receiver adds radio and GNSS base batteries to the two types the station
                // offers.
                Assert.Equal(new[] { "External Power", "Internal Battery", "Radio Battery", "Gnss Base Battery" },
                    kinds.Items.Cast<object>().Select(k => k.ToString()));
                kinds.SelectedIndex = 3;
                PanelRig.Pump();
                var card = rig.Find<FlowLayoutPanel>("_flowLayoutPanelPowerSourceControls");
                Assert.Equal("Gnss Base Battery", Find<GroupBox>(card, "_groupBoxType").Text);
                // 55 is the base battery level of the simulated receiver.
                Assert.Equal("55", Find<TextBox>(card, "_textBoxLevel").Text);
            }
        }

        [Fact]
        public void PressureAndTemperature_ShowTheReading_AndUpdateRefreshesIt()
        {
            using (var rig = PanelRig.Gnss())
            {
                rig.Open<UCPressure>(InterfaceConfiguration.SsiPressure);
                // Opening the panel reads the pressure once, showing a value in hPa and a
                // last-update time.
                Assert.EndsWith(" hPa", rig.Find<TextBox>("tbPressure").Text);
                Assert.NotEqual("", rig.Find<TextBox>("tbLastUpdated").Text);
                rig.Instrument.Pressure = 950;
                rig.Click("btnUpdate");
                var pressure = double.Parse(rig.Find<TextBox>("tbPressure").Text.Replace(" hPa", ""), CultureInfo.CurrentCulture);
                // The shown reading is accepted within 0.3 hPa of the set 950 hPa.
                Assert.InRange(pressure, 949.7, 950.3);
                Assert.Equal("Get Pressure ok", rig.Status.Last);
            }

            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTemperature>(InterfaceConfiguration.SsiTemperature);
                // The time is cleared first, so the non-empty check below proves that Update
                // writes it again.
                rig.Find<TextBox>("tbLastUpdated").Text = "";
                rig.Instrument.Temperature = -5;
                rig.Click("btnUpdate");
                var temperature = double.Parse(rig.Find<TextBox>("tbTemperature").Text.Replace(" °C", ""), CultureInfo.CurrentCulture);
                // The reading is accepted within 0.2 °C of the set -5 °C.
                Assert.InRange(temperature, -5.2, -4.8);
                Assert.NotEqual("", rig.Find<TextBox>("tbLastUpdated").Text);
                Assert.Equal("Get Temperature ok", rig.Status.Last);
            }
        }

        [Fact]
        public void Vision_ListsCameras_WithTheirTabs_AndShowsCameraProperties()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCVision>(InterfaceConfiguration.SsiVision);
                var cameras = rig.Find<ComboBox>("_cbCameraIds");
                // The first camera is selected on opening and has the Image, Panoramic and Video
                // tabs; the telescope camera swaps Panoramic for Focus.
                Assert.Equal(new[] { "Overview Camera", "Telescope Camera" }, cameras.Items.Cast<CameraInformation>().Select(c => c.Name));
                var tabs = rig.Find<TabControl>("_tcActions");
                Assert.Equal(new[] { "Image", "Panoramic", "Video" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                cameras.SelectedIndex = 1;
                PanelRig.Pump();
                Assert.Equal(new[] { "Image", "Video", "Focus" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));

                string shown = null;
                // The properties dialog describes the selected camera, here the telescope camera
                // with serial TS-10001-C2.
                WithDialog<FormProperties>(rig.Panel, "_btnProperties", form =>
                {
                    shown = Properties(form);
                    form.Close();
                });
                Assert.Contains("Serial Number: TS-10001-C2", shown);
                Assert.Contains("Resolution: 2592 x 1944", shown);
            }
        }

        [Fact]
        public void Image_CapturesAPictureWithTheEditedParameters()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCVision>(InterfaceConfiguration.SsiVision);
                var image = Tab(rig, "Image");
                // Each name addresses a parameter control in the dialog; the white balance is
                // picked as an enum item of its combo box.
                EditParameters(image, "ImageResolution.Width", 800, "ImageResolution.Height", 600,
                    "WhiteBalance.WhiteBalance", Brimeto.Ssi.Interfaces.Vision.Property.WhiteBalanceType.Tungsten);
                Click(image, "_btnCaptureImage");
                rig.WaitForStatus("CaptureImage ok");
                PanelRig.WaitFor(() => Picture(rig.Panel).Image != null);
                // The picture and the property text both reflect the edited values, and serial C1
                // shows that the first camera took the picture.
                Assert.Equal(800, Picture(rig.Panel).Image.Width);
                Assert.Equal(600, Picture(rig.Panel).Image.Height);
                Assert.Contains("Dimensions: 800 x 600", Properties(rig.Panel));
                Assert.Contains("White Balance: Tungsten", Properties(rig.Panel));
                Assert.Contains("Serial Number: TS-10001-C1", Properties(rig.Panel));
            }
        }

        [Fact]
        public void Parameters_OfOneTabSurviveEditingAnother_AndCancelChangesNothing()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCVision>(InterfaceConfiguration.SsiVision);
                var image = Tab(rig, "Image");
                // Each tab keeps its own parameters: editing the video frame rate leaves the image
                // resolution of 640 x 480 in place.
                EditParameters(image, "ImageResolution.Width", 640, "ImageResolution.Height", 480);
                EditParameters(Tab(rig, "Video"), "FrameRateMaximum.FramesPerSecond", 5);
                Tab(rig, "Image");
                WithDialog<FormParameters>(image, "_btnParameters", form =>
                {
                    Assert.Equal(640m, Find<NumericUpDown>(form, "ImageResolution.Width").Value);
                    // 320 is entered and then cancelled, so the capture below still uses width
                    // 640.
                    Find<NumericUpDown>(form, "ImageResolution.Width").Value = 320;
                    Find<Button>(form, "_btnCancel").PerformClick();
                });
                Click(image, "_btnCaptureImage");
                rig.WaitForStatus("CaptureImage ok");
                PanelRig.WaitFor(() => Picture(rig.Panel).Image != null);
                Assert.Equal(640, Picture(rig.Panel).Image.Width);
            }
        }

        [Fact]
        public void Image_WithAnUnsupportedResolution_Fails()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCVision>(InterfaceConfiguration.SsiVision);
                var image = Tab(rig, "Image");
                // Only the width changes; the height stays at 768, which the error message reports
                // along with it.
                EditParameters(image, "ImageResolution.Width", 8000);
                Click(image, "_btnCaptureImage");
                rig.WaitForStatus("CaptureImage failed");
                Assert.Contains("8000 x 768 is not supported", rig.Status.Last);
                // A failed capture leaves the picture empty.
                Assert.Null(Picture(rig.Panel).Image);
            }
        }

        [Fact]
        public void Panorama_EstimatesRunsWithProgressAndImages_AndStopResets()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCVision>(InterfaceConfiguration.SsiVision);
                var panorama = Tab(rig, "Panoramic");
                Click(panorama, "_btnEstimate");
                // The estimate covers 10 images. The estimated value is compared with a dot as
                // separator, so the check holds whatever the culture's decimal separator.
                Assert.Equal("10", Find<TextBox>(panorama, "_tbTotal").Text);
                Assert.Equal("2.5", Find<TextBox>(panorama, "_tbEstimated").Text.Replace(',', '.'));

                Click(panorama, "_btnStart");
                // Waits up to 15000 ms for the run to complete.
                PanelRig.WaitFor(() => Find<Label>(panorama, "labelStatus").Text == "Completed", 15000);
                Assert.Equal("10", Find<TextBox>(panorama, "_tbCompleted").Text);
                // On completion, all 10 images are counted, the progress bar is full and the
                // picture shows a 320 x 240 image.
                Assert.Equal(100, Find<ProgressBar>(panorama, "progressBar").Value);
                Assert.NotNull(Picture(rig.Panel).Image);
                Assert.Contains("Dimensions: 320 x 240", Properties(rig.Panel));

                // A panorama that is running cannot be started again.
                Click(panorama, "_btnStart");
                PanelRig.WaitFor(() => Find<Label>(panorama, "labelStatus").Text == "Running");
                Click(panorama, "_btnStart");
                rig.WaitForStatus("Start panorama failed");
                Click(panorama, "_btnStop");
                rig.WaitForStatus("Stop panorama ok");
                // Stop resets the completed count and the progress bar to zero.
                PanelRig.WaitFor(() => Find<Label>(panorama, "labelStatus").Text == "Stopped");
                Assert.Equal("0", Find<TextBox>(panorama, "_tbCompleted").Text);
                Assert.Equal(0, Find<ProgressBar>(panorama, "progressBar").Value);
            }
        }

        [Fact]
        public void Video_Streams_Changes_ShowsInItsOwnWindow_AndStops()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCVision>(InterfaceConfiguration.SsiVision);
                var video = Tab(rig, "Video");
                var state = Find<TextBox>(video, "textBoxStreamingState");
                Assert.Equal("Stopped", state.Text);
                // Change is refused while no video is running.
                Click(video, "_btnChange");
                rig.WaitForStatus("Change video failed");

                Click(video, "_btnStart");
                rig.WaitForStatus("Start video ok");
                PanelRig.WaitFor(() => state.Text == "Started" && Picture(rig.Panel).Image != null);
                Assert.Contains("Dimensions: 320 x 240", Properties(rig.Panel));

                Click(video, "buttonVideoForm");
                // Exactly one separate image window opens, and it receives frames just as the
                // panel does.
                var window = Application.OpenForms.OfType<FormImageDisplay>().Single();
                PanelRig.WaitFor(() => Picture(window).Image != null);

                // New video parameters take effect through Change while the video streams, and the
                // separate window's properties then show the new size.
                EditParameters(video, "VideoResolution.Width", 400, "VideoResolution.Height", 300);
                Click(video, "_btnChange");
                rig.WaitForStatus("Change video ok");
                PanelRig.WaitFor(() => Properties(window).Contains("Dimensions: 400 x 300"));

                Click(video, "_btnStop");
                rig.WaitForStatus("Stop video ok");
                PanelRig.WaitFor(() => state.Text == "Stopped");
                // The extra 300 ms also covers frames already on their way when streaming stopped,
                // so the picture must still be empty afterwards.
                PanelRig.Pump(300);
                Assert.Null(Picture(rig.Panel).Image);
                window.Close();
            }
        }

        [Fact]
        public void Video_ReleasesEachFrameItNoLongerShows()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCVision>(InterfaceConfiguration.SsiVision);
                var video = Tab(rig, "Video");
                Click(video, "_btnStart");
                rig.WaitForStatus("Start video ok");
                PanelRig.WaitFor(() => Picture(rig.Panel).Image != null);
                // The first frame is kept so the test can check that it is released once a newer
                // frame replaces it.
                var first = Picture(rig.Panel).Image;
                PanelRig.WaitFor(() => Picture(rig.Panel).Image != first);
                // A released bitmap has no size any more.
                Assert.Throws<ArgumentException>(() => first.Width);

                // The frame shown last must be released when the video stops and the picture
                // clears.
                var last = Picture(rig.Panel).Image;
                Click(video, "_btnStop");
                rig.WaitForStatus("Stop video ok");
                PanelRig.WaitFor(() => Picture(rig.Panel).Image == null);
                Assert.Throws<ArgumentException>(() => last.Width);
            }
        }

        [Fact]
        public void Video_OfTheOldCameraIsNoLongerShownAfterACameraSwitch()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCVision>(InterfaceConfiguration.SsiVision);
                var cameras = rig.Find<ComboBox>("_cbCameraIds");
                // Streaming starts on the telescope camera at index 1.
                cameras.SelectedIndex = 1;
                PanelRig.Pump();
                Click(Tab(rig, "Video"), "_btnStart");
                rig.WaitForStatus("Start video ok");
                PanelRig.WaitFor(() => Picture(rig.Panel).Image != null);

                // Switching back to the first camera must clear the picture; the 500 ms pause
                // gives any pending frame of the old stream time to arrive.
                cameras.SelectedIndex = 0;
                PanelRig.Pump(500);
                Assert.Null(Picture(rig.Panel).Image);
            }
        }

        [Fact]
        public void Focus_SetsModeDistanceAndStep()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCVision>(InterfaceConfiguration.SsiVision);
                rig.Find<ComboBox>("_cbCameraIds").SelectedIndex = 1;
                PanelRig.Pump();
                var focus = Tab(rig, "Focus");
                // The simulated telescope camera's focus feature is read directly to confirm what
                // the panel sets on it.
                var feature = ((SimCamera)rig.Instrument.GetInterface<ISsiVision>().GetCamera(new CameraInformation("Telescope Camera"))).Focus;
                Assert.Equal("2000", Find<TextBox>(focus, "tbMaxFocus").Text);
                // Selecting a mode in the combo box sets it on the camera at once, with no button
                // click.
                Find<ComboBox>(focus, "comboBox1").SelectedItem = FocusMode.FreeFocus;
                Assert.Equal(FocusMode.FreeFocus, feature.FocusMode);

                var distance = Find<NumericUpDown>(focus, "numericUpDownDistance");
                distance.Value = 25;
                Click(focus, "buttonFocusToDistance");
                rig.WaitForStatus("Focus to distance ok");
                // Each value is reset to 0 before its Get, so the later check proves that Get
                // filled it from the camera.
                distance.Value = 0;
                Click(focus, "buttonGetFocusDistance");
                rig.WaitForStatus("Get Focus distance ok");
                Assert.Equal(25m, distance.Value);
                Assert.Equal("Focused", Find<TextBox>(focus, "textBoxFocusState").Text);

                var step = Find<NumericUpDown>(focus, "numericUpDownFocusStep");
                step.Value = 1500;
                Click(focus, "buttonSetFocusStep");
                rig.WaitForStatus("Set Focus to Step ok");
                step.Value = 0;
                Click(focus, "buttonGetFocusStep");
                rig.WaitForStatus("Get Focus to Step ok");
                Assert.Equal(1500m, step.Value);

                // A distance of 1 is refused, and a step of 2001 lies one above the maximum focus
                // of 2000 shown earlier.
                distance.Value = 1;
                Click(focus, "buttonFocusToDistance");
                rig.WaitForStatus("Focus to distance failed");
                step.Value = 2001;
                Click(focus, "buttonSetFocusStep");
                rig.WaitForStatus("Set Focus to Step failed");
            }
        }
    }
}
