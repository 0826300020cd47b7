/*
 * Exercises the sample app's total station panels through their WinForms controls against a
 * simulated instrument. The checks cover control text, the status log and the simulator's own
 * state. Each test opens one panel in a PanelRig, finds controls by their designer names, edits
 * them and clicks buttons. Because the instrument completes asynchronously, tests then wait for a
 * status line or a condition rather than asserting at once. Helpers find nested controls, pick
 * combo items by text, read the observation list, answer modal message boxes from a timer, and set
 * the current target directly through the targets interface. Expected numbers come from the
 * simulator's fixed scene and default pointing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.SampleApp;
using Brimeto.Ssi.SampleApp.Controls;
using Brimeto.Ssi.SampleApp.Controls.Targets;
using Brimeto.Ssi.Simulation;
using Xunit;

namespace SampleApp.Tests
{
    /// <summary>
    /// Total station panels (targets, target aiming, search, measurement, tracking) opened from the
    /// catalogue on the simulated total station.
    /// </summary>
    public class TotalStationBTests
    {
        private static SimTotalStation Station(PanelRig rig)
        {
            // The cast throws InvalidCastException if the rig was built on any other instrument,
            // so these tests only work with rigs from PanelRig.TotalStation.
            return (SimTotalStation)rig.Instrument;
        }

        /// <summary>Finds a control by name below the given parent only.</summary>
        private static T In<T>(Control parent, string name) where T : Control
        {
            // Find with true searches all descendants, and Single throws on zero or several
            // matches. Scoping to a parent tells apart same-named controls: numericUpDownDistance
            // exists in both the target editor and the current target view.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Select(ComboBox comboBox, string text)
        {
            // Items are matched by ToString, so the text must equal the shown label exactly; a
            // missing or duplicated label makes Single throw.
            comboBox.SelectedItem = comboBox.Items.Cast<object>().Single(i => i.ToString() == text);
            PanelRig.Pump();
        }

        /// <summary>The observation list of the panel, by row name.</summary>
        private static Dictionary<string, string> Observations(PanelRig rig)
        {
            // Column 0 holds the row name and column 1 the value. ToDictionary throws if two rows
            // share a name, so the panel's row names are expected to be unique.
            return rig.Find<ListView>("listView").Items.Cast<ListViewItem>().ToDictionary(i => i.Text, i => i.SubItems[1].Text);
        }

        /// <summary>Runs the action, closing the message boxes it shows; returns their captions.</summary>
        private static List<string> Dialogs(PanelRig rig, Action action, DialogResult answer = DialogResult.OK)
        {
            var captions = new List<string>();
            // A Forms timer raises Tick on the UI thread's message loop. It therefore keeps firing
            // while a modal dialog opened by the action runs its own loop, which is what lets it
            // close the dialog.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The host form and hidden or modeless forms are skipped, so only dialogs
                    // raised by the action are answered. ToList copies the set first because
                    // closing forms changes OpenForms during the loop.
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f != rig.Host && f.Visible && f.Modal).ToList())
                    {
                        captions.Add(form.Text);
                        // Setting DialogResult on a modal form ends its modal loop, which returns
                        // the chosen answer to the panel code that showed it.
                        form.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
                // Pumping after the action returns lets late dialogs be caught before the timer is
                // disposed at the end of the using block.
                PanelRig.Pump();
            }

            return captions;
        }

        /// <summary>Sets the current target as another panel would, without blocking the window.</summary>
        private static void SetTarget(PanelRig rig, TargetType type)
        {
            var targets = rig.Sensor.GetInterface<ISsiTargets>();
            // The Begin call returns at once with an async result; no callback is passed, so
            // completion is detected by polling IsCompleted.
            var set = targets.BeginSetTarget(targets.CreateTarget(type), null);
            PanelRig.WaitFor(() => set.IsCompleted);
            // The extra pump lets the open panel refresh its current target display after the
            // instrument has switched targets.
            PanelRig.Pump();
        }

        [Fact]
        public void Targets_AnotherKindIsSetAndShownAsCurrent()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTargets>(InterfaceConfiguration.SsiTargets);
                var types = rig.Find<ComboBox>("_cbTargetTypes");
                var editor = rig.Find<Panel>("_PanelNewTarget");
                var current = rig.Find<UCCurrentTarget>("_CurrentTarget");
                // A fresh panel starts on the prism: the type selector, the editor control placed
                // in the new-target panel and the current target view all agree.
                Assert.Equal("Prism", types.SelectedItem.ToString());
                Assert.IsType<UCTargetPrismAdvanced>(editor.Controls.Cast<Control>().Single());
                Assert.Equal("Prism", In<TextBox>(current, "_tbCurrentTargetType").Text);

                // A laser target farther than the designer's maximum of 100 is edited and shown.
                Select(types, "Green High-Power Laser");
                Select(In<ComboBox>(editor, "comboBoxLaserMode"), "OnFull");
                In<NumericUpDown>(editor, "numericUpDownDistance").Value = 250.5m;
                rig.Click("_btnSetTarget");
                rig.WaitForStatus("Set Target ok");
                // The current target view updates separately from the status line, so the test
                // waits for its text rather than assuming it changed together with "Set Target
                // ok".
                PanelRig.WaitFor(() => In<TextBox>(current, "_tbCurrentTargetType").Text == "Green High-Power Laser");

                // These controls are found inside the current target view, not the editor, so the
                // values shown were read back from the instrument after setting.
                Assert.Equal(250.5m, In<NumericUpDown>(current, "numericUpDownDistance").Value);
                // The laser mode OnFull is shown in the current target view as the state "On".
                Assert.Equal("On", In<TextBox>(current, "textBoxLaserState").Text);
                // The second-to-last status line is the start message, so nothing else was logged
                // between starting and finishing the set.
                Assert.Equal("Setting target ...", rig.Status.Lines[rig.Status.Lines.Count - 2]);
                var target = (IGreenHighPowerLaserTarget)Station(rig).CurrentTarget;
                Assert.Equal(GreenHighPowerLaserMode.OnFull, target.LaserMode);
                // 250.5 is exactly representable in double, so the decimal from the panel converts
                // without rounding and an exact comparison holds.
                Assert.Equal(250.5, target.Distance);
            }
        }

        [Fact]
        public void Targets_InvalidSettingsAreRefusedByPanelAndInstrument()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTargets>(InterfaceConfiguration.SsiTargets);
                var types = rig.Find<ComboBox>("_cbTargetTypes");
                var editor = rig.Find<Panel>("_PanelNewTarget");

                // A prism constant that is no number: the panel refuses before calling the instrument.
                In<TextBox>(editor, "_textBoxPrismConstant").Text = "abc";
                // The only dialog raised is titled "Target Settings"; it is answered OK so the
                // click can return.
                var captions = Dialogs(rig, () => rig.Click("_btnSetTarget"));
                Assert.Equal(new[] { "Target Settings" }, captions);
                // No start line at all proves the instrument was never asked to set the target.
                Assert.DoesNotContain(rig.Status.Lines, l => l.StartsWith("Setting target"));

                // A valid constant is carried into the current target.
                In<TextBox>(editor, "_textBoxPrismConstant").Text = "-34.4";
                rig.Click("_btnSetTarget");
                rig.WaitForStatus("Set Target ok");
                // The entered constant is scaled by 1/1000 on its way to the target: -34.4 becomes
                // -0.0344. The comparison is to 9 decimal places to absorb floating-point error
                // from the division.
                Assert.Equal(-0.0344, ((IPrismTarget)Station(rig).CurrentTarget).PrismConstant, 9);

                // A 360° prism of size 0: the instrument refuses, the current target stays.
                Select(types, "360° Prism");
                // Changing the type swaps the editor for the 360° prism control, so its size field
                // only exists after the selection.
                Assert.IsType<UCTargetPrism360Degree>(editor.Controls.Cast<Control>().Single());
                In<NumericUpDown>(editor, "_nudTargetSize").Value = 0;
                rig.Click("_btnSetTarget");
                rig.WaitForStatus("Set Target failed: The target size must be greater than 0.");
                // The refused set leaves the prism set just above as current, and its type is
                // unchanged.
                Assert.Equal(TargetType.Prism, Station(rig).CurrentTarget.TargetType);
            }
        }

        [Fact]
        public void TargetAiming_GetShowsTheFollowTimeAndSetChangesIt()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTargetAiming>(InterfaceConfiguration.SsiTargetAiming);
                // Opening the panel already selects the follow-time parameter and fetches its
                // value, as the status line and the text box show before any click.
                Assert.Equal("LostTargetFollowTime", rig.Find<ComboBox>("comboBox_TargetAiming").SelectedItem.ToString());
                var time = rig.Find<TextBox>("textbox_TargetAiming");
                Assert.Equal("3", time.Text);
                Assert.Equal("Getting the time of TargetAiming ok", rig.Status.Last);

                time.Text = "7.5";
                rig.Click("btn_SetTargetAiming");
                // The panel reports success once, when the instrument completes.
                PanelRig.WaitFor(() => rig.Status.Lines.Count(l => l == "Setting the time of TargetAiming ok") == 1);
                // The box is cleared before Get so the 7.5 checked next must come from the
                // instrument, not from the text left behind by Set.
                time.Text = string.Empty;
                rig.Click("btn_GetTargetAiming");
                // The test reads the box right after the click, so Get is expected to have filled
                // it by the time Click returns.
                Assert.Equal("7.5", time.Text);
            }
        }

        [Fact]
        public void TargetAiming_BadTextAndOutOfRangeTimeAreReported()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTargetAiming>(InterfaceConfiguration.SsiTargetAiming);
                var time = rig.Find<TextBox>("textbox_TargetAiming");
                time.Text = "soon";
                rig.Click("btn_SetTargetAiming");
                // Text that does not parse fails at once, before any instrument call, so the last
                // status line is checked without waiting.
                Assert.StartsWith("Setting the time of TargetAiming failed", rig.Status.Last);

                time.Text = "100";
                rig.Click("btn_SetTargetAiming");
                // The value parses but lies outside the instrument's 0 to 60 s range, so this
                // failure comes asynchronously from the instrument.
                rig.WaitForStatus("Setting the time of TargetAiming failed: The lost target follow time must be between 0 and 60 s.");
                rig.Click("btn_GetTargetAiming");
                // Both failed sets leave the instrument's default of 3 in place.
                Assert.Equal("3", time.Text);
            }
        }

        [Fact]
        public void Search_FindsThePrismAndTurnsTheInstrumentToIt()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCSearchTotalStation>(InterfaceConfiguration.SsiSearchTotalStation);
                var station = Station(rig);
                Assert.Equal("Idle", rig.Find<TextBox>("textBoxSearchState").Text);
                // An active prism is set through the interface while the search panel is open, and
                // the panel's current target box picks up the change.
                SetTarget(rig, TargetType.ActivePrism);
                Assert.Equal("Active Prism", rig.Find<TextBox>("_tbCurrentTargetType").Text);

                rig.Click("_buttonSearch");
                rig.WaitForStatus("Search for target with ID 1 ok");
                // A successful search leaves the instrument pointing exactly at the prism's
                // angles, so exact equality is expected.
                Assert.Equal(station.PrismHorizontalAngle, station.HorizontalAngle);
                Assert.Equal(station.PrismVerticalAngle, station.VerticalAngle);
                Assert.Equal("Idle", rig.Find<TextBox>("textBoxSearchState").Text);
                Assert.Contains("Search for target with ID 1 ...", rig.Status.Lines);
            }
        }

        [Fact]
        public void Search_UnsupportedTargetIsSearchedOnlyWhenConfirmed()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCSearchTotalStation>(InterfaceConfiguration.SsiSearchTotalStation);
                SetTarget(rig, TargetType.DirectReflex);

                // Answering No to the single confirmation dialog stops the search before anything
                // is logged.
                Assert.Equal(new[] { "Unsuitable target" }, Dialogs(rig, () => rig.Click("_buttonSearch"), DialogResult.No));
                Assert.Empty(rig.Status.Lines);

                Dialogs(rig, () => rig.Click("_buttonSearch"), DialogResult.Yes);
                // After Yes the search does run, but a direct reflex target is not found, and the
                // pointing stays at its start value of 0.
                rig.WaitForStatus("Search failed: No target found.");
                Assert.Equal(0.0, Station(rig).HorizontalAngle);
            }
        }

        [Fact]
        public void Search_NotFoundOutOfRangeAndStop()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCSearchTotalStation>(InterfaceConfiguration.SsiSearchTotalStation);
                var station = Station(rig);
                var tabs = rig.Find<TabControl>("_tabControlParameters");

                // The prism lies 2° to the side: a 3° horizontal-only window misses it, 5° finds it.
                tabs.SelectedIndex = 1;
                rig.Find<TextBox>("_textBoxHorizontalOnly").Text = "3°";
                rig.Click("_buttonSearch");
                rig.WaitForStatus("Search failed: No target found.");
                Assert.Equal(0.0, station.HorizontalAngle);
                rig.Find<TextBox>("_textBoxHorizontalOnly").Text = "5°";
                rig.Click("_buttonSearch");
                rig.WaitForStatus("Search ok");

                // An angle out of range is refused with its limits; no search starts.
                int lines = rig.Status.Lines.Count;
                rig.Find<TextBox>("_textBoxHorizontalOnly").Text = "400°";
                Assert.Equal(new[] { "Horizontal angle out of range" }, Dialogs(rig, () => rig.Click("_buttonSearch")));
                Assert.Equal(lines, rig.Status.Lines.Count);

                // Stop ends a running search.
                station.HorizontalAngle = Math.PI;
                tabs.SelectedIndex = 0;
                rig.Click("_buttonSearch");
                // Stop is clicked only once the panel shows "Searching", so it acts on a running
                // search rather than an idle one.
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxSearchState").Text == "Searching");
                rig.Click("_buttonStop");
                rig.WaitForStatus("Search failed: The search was cancelled.");
                // Cancel has its own success line besides the search's failure line, so both must
                // appear.
                Assert.Contains("Cancel search ok", rig.Status.Lines);
                Assert.Equal(Math.PI, station.HorizontalAngle);
            }
        }

        [Fact]
        public void Measurement_ObservesAlongThePointingToTheCurrentTarget()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCMeasurementBasic>(InterfaceConfiguration.SsiMeasurementBasic);
                var station = Station(rig);
                // Item order matters: the sequences are compared element by element.
                Assert.Equal(new[] { "Angles and distance", "Angles only" }, rig.Find<ComboBox>("_cbMeasurementType").Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(new[] { "Standard", "Fast", "Precise" }, rig.Find<ComboBox>("comboBoxMode").Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal("2.0 mm", rig.Find<TextBox>("_textBoxStdDev").Text);
                // One degree in radians is π/180, about 0.01745; the observed HA must echo it
                // through the shared angle formatter.
                station.HorizontalAngle = 1.0 * Math.PI / 180;

                rig.Click("_btnMeasure");
                rig.WaitForStatus("Measurement ok");
                var observations = Observations(rig);
                Assert.Equal(Units.Angles.Format(station.HorizontalAngle), observations["HA"]);
                // The vertical angle is never set here, so π/2 is the station's default pointing.
                Assert.Equal(Units.Angles.Format(Math.PI / 2), observations["VA"]);
                Assert.Equal("123.456 m", observations["Slope Distance"]);
                // The panel's "2.0 mm" default comes back in the observation as 0.002 m.
                Assert.Equal("0.002 m", observations["Slope Distance Precision"]);
                Assert.Equal("Idle", rig.Find<TextBox>("textBoxMeasurementState").Text);

                // Without a reflector the distance is the wall's, seen along the pointing.
                SetTarget(rig, TargetType.DirectReflex);
                station.VerticalAngle = Math.PI / 3;
                rig.Click("_btnMeasure");
                rig.WaitForStatus("Measurement ok");
                // The wall distance grows as the line of sight tilts: 50 / sin(π/3) = 50 / 0.8660
                // ≈ 57.735 m. The expected text goes through the same formatter rather than a
                // fixed string.
                Assert.Equal(Units.Distances.Format(50 / Math.Sin(Math.PI / 3)), Observations(rig)["Slope Distance"]);
                Assert.Equal("Direct Reflex", rig.Find<TextBox>("_tbCurrentTargetType").Text);
            }
        }

        [Fact]
        public void Measurement_InvalidPrecisionFailureAndStopAreReported()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCMeasurementBasic>(InterfaceConfiguration.SsiMeasurementBasic);
                var station = Station(rig);
                var stdDev = rig.Find<TextBox>("_textBoxStdDev");
                // The standard deviation is sent only when its box is ticked, so ticking it makes
                // the text below take effect.
                rig.Find<CheckBox>("_checkBoxStdDev").Checked = true;

                // Finer than the mode reaches: the measurement is shown, marked invalid.
                stdDev.Text = "0.5 mm";
                rig.Click("_btnMeasure");
                rig.WaitForStatus("Measurement is invalid (Standard deviation not reached)");
                // A measurement that misses the requested precision is still shown; only the
                // status marks it invalid.
                Assert.Equal("123.456 m", Observations(rig)["Slope Distance"]);

                // The precise mode reaches it.
                rig.Find<CheckBox>("checkBoxMode").Checked = true;
                Select(rig.Find<ComboBox>("comboBoxMode"), "Precise");
                stdDev.Text = "1 mm";
                rig.Click("_btnMeasure");
                rig.WaitForStatus("Measurement ok");

                // No precision at all is refused before measuring.
                stdDev.Text = "0";
                Assert.Equal(new[] { "Cannot start measurement" }, Dialogs(rig, () => rig.Click("_btnMeasure")));
                // The list is expected to be empty after the refused start, so the previous
                // results are not left on show.
                Assert.Empty(Observations(rig));

                // Turned away from the prism, nothing answers.
                station.HorizontalAngle = Math.PI;
                // The precision is reset to a reachable 1 mm so that this failure comes from the
                // pointing alone.
                stdDev.Text = "1 mm";
                rig.Click("_btnMeasure");
                rig.WaitForStatus("Measurement failed: No target found along the line of sight.");

                // Stop ends a running measurement.
                rig.Click("_btnMeasure");
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxMeasurementState").Text == "Measuring");
                rig.Click("_btnStop");
                rig.WaitForStatus("Measurement failed: The measurement was cancelled.");
                Assert.Contains("Cancel measurement ok", rig.Status.Lines);
            }
        }

        [Fact]
        public void Tracking_StreamsObservationsUntilStopped()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTrackingBasic>(InterfaceConfiguration.SsiTrackingBasic);
                var state = rig.Find<TextBox>("textBoxTrackingState");
                Assert.Equal("Stopped", state.Text);
                Assert.Equal("Prism", rig.Find<TextBox>("_tbCurrentTargetType").Text);

                rig.Click("_btnStartTracking");
                // Both conditions are awaited together because the state box and the first
                // streamed observation arrive separately.
                PanelRig.WaitFor(() => state.Text == "Tracking" && Observations(rig).ContainsKey("Slope Distance"));
                Assert.Equal("123.456 m", Observations(rig)["Slope Distance"]);
                // Without a chosen tracking mode the precision is 0.005 m, coarser than a single
                // standard measurement's 0.002 m.
                Assert.Equal("0.005 m", Observations(rig)["Slope Distance Precision"]);

                // Turned away, the observations carry the angles and the reason.
                Station(rig).HorizontalAngle = Math.PI;
                rig.WaitForStatus("Observation is invalid (Target lost on measurement)");
                // After loss, observations still arrive but without the distance row, so the row
                // disappears rather than going stale.
                PanelRig.WaitFor(() => !Observations(rig).ContainsKey("Slope Distance"));

                rig.Click("_btnStopTracking");
                rig.WaitForStatus("Stop tracking ok");
                PanelRig.WaitFor(() => state.Text == "Stopped" && Observations(rig).Count == 0);
                // Pumping for a while after the stop checks that no late observation refills the
                // list.
                PanelRig.Pump(400);
                Assert.Empty(Observations(rig));
            }
        }

        [Fact]
        public void Tracking_ModeIsUsedOnlyWhenTicked()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTrackingBasic>(InterfaceConfiguration.SsiTrackingBasic);
                rig.Find<CheckBox>("checkBoxTrackingMode").Checked = true;
                Select(rig.Find<ComboBox>("comboBoxTrackingMode"), "Slow");
                rig.Click("_btnStartTracking");
                PanelRig.WaitFor(() => Observations(rig).ContainsKey("Slope Distance Precision"));
                // Slow tracking gives 0.003 m precision, distinct from the default 0.005 m, which
                // shows the mode reached the instrument.
                Assert.Equal("0.003 m", Observations(rig)["Slope Distance Precision"]);
                rig.Click("_btnStopTracking");
                rig.WaitForStatus("Stop tracking ok");

                rig.Find<CheckBox>("checkBoxTrackingMode").Checked = false;
                rig.Click("_btnStartTracking");
                PanelRig.WaitFor(() => Observations(rig).ContainsKey("Slope Distance Precision"));
                // With the box unticked the combo still shows Slow, yet the default 0.005 m
                // returns, so the selection is ignored.
                Assert.Equal("0.005 m", Observations(rig)["Slope Distance Precision"]);
            }
        }
    }
}
