/*
 * Drives the sample app's GNSS panels against a simulated receiver through PanelRig: each test
 * opens the panel for one interface entry, fills its controls, clicks buttons, then waits for
 * status lines or list contents and asserts what the panel and the receiver's file folder show.
 * Tests that touch receiver files build their rig through Receiver(), which empties the file
 * folder and records the data folder so Dispose deletes it after the test. HandlerFailures catches
 * Trace output while a panel is closed and reopened, which is how two tests check that a closed
 * panel no longer gets calls. Reflection reaches ListView.OnColumnClick and a dialog's owner
 * field, which have no public entry point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Gnss.Antenna;
using Brimeto.Ssi.Interfaces.Gnss.DataLog;
using Brimeto.Ssi.Interfaces.Gnss.Satellites;
using Brimeto.Ssi.Interfaces.Subscriptions;
using Brimeto.Ssi.SampleApp;
using Brimeto.Ssi.SampleApp.Controls;
using Brimeto.Ssi.SampleApp.Controls.DataLog;
using Brimeto.Ssi.SampleApp.Controls.Subscriptions;
using Xunit;

namespace SampleApp.Tests
{
    /// <summary>The GNSS receiver's logging, files, sessions, satellites, antenna, option codes, subscriptions and bubble panels.</summary>
    public class GnssBTests : IDisposable
    {
        // The receiver keeps its files in a folder named by its serial number; a serial number of
        // this process's own keeps test runs in other processes apart.
        private static readonly string Serial = "GR-T" + Process.GetCurrentProcess().Id;
        /// <summary>
        /// Data folder of the last rig built by Receiver(). It stays null in tests that call
        /// PanelRig.Gnss() directly, so Dispose leaves their folders alone.
        /// </summary>
        private string _folder;

        /// <summary>
        /// xUnit disposes the test class instance after each test, so this removes the recorded
        /// data folder and everything under it, including the ReceiverFiles subfolder, once each
        /// file test is over.
        /// </summary>
        public void Dispose()
        {
            if (_folder != null && Directory.Exists(_folder))
            {
                Directory.Delete(_folder, true);
            }
        }

        /// <summary>A rig on the simulated receiver whose file folder starts empty.</summary>
        private PanelRig Receiver()
        {
            var rig = PanelRig.Gnss();
            rig.Instrument.SerialNumber = Serial;
            // Read only after the serial number is set, since the folder follows it; recording it
            // here, before any file is written, lets Dispose clean up even when an assertion fails
            // midway.
            _folder = rig.Instrument.DataFolder;
            // Serial is static, so every test in this process shares the same folder; clearing
            // ReceiverFiles gives each test an empty file list. Other contents of the data folder
            // stay until Dispose.
            if (Directory.Exists(FileFolder(rig)))
            {
                Directory.Delete(FileFolder(rig), true);
            }

            return rig;
        }

        private static string FileFolder(PanelRig rig)
        {
            // The file panel lists what is in this subfolder, so tests seed it with files and
            // check it after deletes.
            return Path.Combine(rig.Instrument.DataFolder, "ReceiverFiles");
        }

        /// <summary>Closes the open panel, as the main window does, and opens the entry's panel.</summary>
        private static T Reopen<T>(PanelRig rig, InterfaceInfo info) where T : UserControl
        {
            // Disposing the old panel first means the new one must read a running survey or bubble
            // state back from the receiver. It also lets the handler tests prove that events stop
            // reaching the closed panel.
            rig.Panel.Dispose();
            return rig.Open<T>(info);
        }

        /// <summary>Finds a control of the data log form, outside the session panel.</summary>
        private static T Form<T>(PanelRig rig, string name) where T : Control
        {
            // The recursive search is limited to groupBoxSurvey. Single throws when the name
            // matches no control or more than one.
            return (T)rig.Find<GroupBox>("groupBoxSurvey").Controls.Find(name, true).Single();
        }

        /// <summary>Waits for a status line that later lines (a list read again) may follow.</summary>
        private static void WaitForReport(PanelRig rig, string line)
        {
            // Contains checks the whole list, so status lines written after the awaited one don't
            // spoil the match. The lock is on the same list object the status writer uses, so the
            // check never runs during an append.
            PanelRig.WaitFor(() => { lock (rig.Status.Lines) { return rig.Status.Lines.Contains(line); } });
        }

        private static string[] Column(ListView list, int column)
        {
            // Returns one string per item in display order, so after a column click it shows the
            // sorted order. Column 0 is the item's own text.
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        private static string Row(ListView list, string name)
        {
            // Matches on the first column and returns the second, or null when no such row exists
            // yet. WaitFor conditions use that null to wait for a row to appear; with duplicate
            // names, the first one wins.
            var item = list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name);
            return item == null ? null : item.SubItems[1].Text;
        }

        private static void ClickColumn(ListView list, int column)
        {
            // OnColumnClick is protected, so it is invoked through reflection to raise ColumnClick
            // just as a header click would. This runs the panel's sort handler without any mouse
            // input.
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(list, new object[] { new ColumnClickEventArgs(column) });
        }

        private static void StartSurvey(PanelRig rig, SurveyLogSessionType type)
        {
            // The type is chosen before the click because the start handler reads it from the
            // combo box. Waiting for the ok status means callers can look for the session panel as
            // soon as this returns.
            rig.Find<ComboBox>("comboBoxSessionTypes").SelectedItem = type;
            rig.Click("buttonStartSurvey");
            rig.WaitForStatus("Start Survey ok");
        }

        private static void LogSession(PanelRig rig, string point)
        {
            // Logs one complete static session through the receiver interface rather than the
            // panel: 0.5 s interval, the given point name, and a 1.5 m pole antenna height. The
            // session panel test later finds these values back in its columns.
            var log = rig.Sensor.GetInterface<ISsiDataLogSurvey>();
            // The interval parameter goes into the constructor and is then set through the
            // settings' own lookup; the point name and height parameters are added afterwards.
            var settings = new LogSettings(SurveyLogSessionType.Static, log.CreateLogParameter<ILogIntervalParameter>(LogParameterType.LogInterval));
            settings.GetLogParameter<ILogIntervalParameter>(LogParameterType.LogInterval).Interval = 0.5;
            var name = log.CreateLogParameter<ILogPointNameParameter>(LogParameterType.LogPointName);
            name.Name = point;
            settings.Add(name);
            var height = log.CreateLogParameter<ILogAntennaHeightParameter>(LogParameterType.LogAntennaHeight);
            height.HeightConfiguration = new AntennaHeightConfiguration(1.5, MeasurementMethod.POLE);
            settings.Add(height);
            // Each End call blocks until its Begin completes, so the survey is running when Pump
            // starts and has finished when LogSession returns. Pump(700) lets the survey log for a
            // while before it ends.
            log.EndStartSurvey(log.BeginStartSurvey(settings, null));
            PanelRig.Pump(700);
            log.EndEndSurvey(log.BeginEndSurvey(null));
        }

        [Fact]
        public void DataLog_StartSurveyShowsTheSessionThenItsSessionAndFile()
        {
            // Follows one static survey across three panels: the live info list, then the session
            // list, then the file list. Each panel is opened after the previous one is disposed.
            using (var rig = Receiver())
            {
                rig.Open<UCDataLog>(InterfaceConfiguration.SsiRtkSurveyLog);
                rig.Find<TextBox>("textBoxPointName").Text = "PT7";
                StartSurvey(rig, SurveyLogSessionType.Static);

                var list = rig.Find<ListView>("listViewLogInfo");
                // Waits until the survey has logged at least one epoch, so the row exists and is
                // non-zero before the other rows are read.
                PanelRig.WaitFor(() => Row(list, "Static Epochs") != null && Row(list, "Static Epochs") != "0");
                Assert.Equal("PT7", Row(list, "Point Name"));
                Assert.Equal("Running", Row(list, "Session State"));
                Assert.Equal("Static", rig.Find<TextBox>("textBoxSurveyMode").Text);
                // Kept for later, because the session panel names the session after this file
                // without its extension, while the file panel shows the full name.
                var file = Row(list, "Log File");

                rig.Click("buttonEndSurvey");
                rig.WaitForStatus("End Survey ok");
                // Ending the survey removes the session panel, leaving groupBoxSession with no
                // controls.
                Assert.Empty(rig.Find<GroupBox>("groupBoxSession").Controls);

                Reopen<UCSessionInfo>(rig, InterfaceConfiguration.SsiSessionInfo);
                PanelRig.WaitFor(() => rig.Find<ListView>("sessionListView").Items.Count == 1);
                Assert.Equal(Path.GetFileNameWithoutExtension(file), rig.Find<ListView>("sessionListView").Items[0].Text);

                Reopen<UCReceiverFiles>(rig, InterfaceConfiguration.SsiFiles);
                PanelRig.WaitFor(() => rig.Find<ListView>("fileListView").Items.Count == 1);
                Assert.Equal(file, rig.Find<ListView>("fileListView").Items[0].Text);
            }
        }

        /// <summary>Collects, while it lives, what the instrument reports of event handlers that failed.</summary>
        private sealed class HandlerFailures : TraceListener
        {
            /// <summary>
            /// Written from whichever thread traces, hence the lock in Write.
            /// </summary>
            public readonly List<string> Lines = new List<string>();

            public HandlerFailures()
            {
                // Trace.Listeners is process-wide, so this catches messages from any thread for as
                // long as the listener is registered. Dispose unregisters it so later tests stay
                // unaffected. Every Trace message is collected, not only failure reports.
                Trace.Listeners.Add(this);
            }

            protected override void Dispose(bool disposing)
            {
                Trace.Listeners.Remove(this);
                base.Dispose(disposing);
            }

            public override void Write(string message)
            {
                lock (Lines) { Lines.Add(message); }
            }

            public override void WriteLine(string message)
            {
                // Forwards to Write so each line becomes one entry, without a newline added.
                Write(message);
            }
        }

        [Fact]
        public void DataLog_TheRunningSessionNoLongerCallsTheSessionViewOfAClosedPanel()
        {
            // The rig is disposed before the listener, so anything traced while the rig tears down
            // is still collected.
            using (var failures = new HandlerFailures())
            using (var rig = Receiver())
            {
                rig.Open<UCDataLog>(InterfaceConfiguration.SsiRtkSurveyLog);
                StartSurvey(rig, SurveyLogSessionType.Static);
                PanelRig.WaitFor(() => Row(rig.Find<ListView>("listViewLogInfo"), "Static Epochs") != null);

                // The survey keeps running across the reopen; the new panel must pick it up while
                // the first panel's session view is disposed.
                Reopen<UCDataLog>(rig, InterfaceConfiguration.SsiRtkSurveyLog);
                var list = rig.Find<ListView>("listViewLogInfo");
                PanelRig.WaitFor(() => Row(list, "Static Epochs") != null);
                var first = Row(list, "Static Epochs");
                // A changed epoch count proves the survey still sends updates after the reopen.
                // Without that, the empty failure list below would prove nothing about the
                // disposed view.
                PanelRig.WaitFor(() => Row(list, "Static Epochs") != first, 3000);
                Assert.Empty(failures.Lines);

                rig.Click("buttonEndSurvey");
                rig.WaitForStatus("End Survey ok");
            }
        }

        [Fact]
        public void DataLog_SettingsGroupsFollowTheTypeAndAreRestored()
        {
            // The session type decides which settings group shows: the duration group for Static
            // and the time group for FastStatic. The values the survey starts with must reappear
            // in a freshly opened panel.
            using (var rig = Receiver())
            {
                rig.Open<UCDataLog>(InterfaceConfiguration.SsiRtkSurveyLog);
                var types = rig.Find<ComboBox>("comboBoxSessionTypes");
                // The comparison runs element by element, so the order of the three types in the
                // combo box matters too.
                Assert.Equal(new object[] { SurveyLogSessionType.Static, SurveyLogSessionType.StaticSingle, SurveyLogSessionType.FastStatic }, types.Items.Cast<object>());
                Assert.True(rig.Find<GroupBox>("groupBoxLogginDuration").Visible);
                Assert.False(rig.Find<GroupBox>("groupBoxFastStaticTime").Visible);
                types.SelectedItem = SurveyLogSessionType.FastStatic;
                Assert.False(rig.Find<GroupBox>("groupBoxLogginDuration").Visible);
                Assert.True(rig.Find<GroupBox>("groupBoxFastStaticTime").Visible);

                rig.Find<NumericUpDown>("numericAntennaHeight").Value = 1.57m;
                rig.Find<ComboBox>("comboBoxMethods").SelectedItem = MeasurementMethod.POLE;
                rig.Find<NumericUpDown>("numericUpDown4SVTime").Value = 600;
                StartSurvey(rig, SurveyLogSessionType.FastStatic);

                // A panel opened while the survey runs shows it and the settings it was started with.
                Reopen<UCDataLog>(rig, InterfaceConfiguration.SsiRtkSurveyLog);
                Assert.Equal(SurveyLogSessionType.FastStatic, rig.Find<ComboBox>("comboBoxSessionTypes").SelectedItem);
                Assert.IsType<UCFastStaticSession>(rig.Find<GroupBox>("groupBoxSession").Controls[0]);
                // Form searches only groupBoxSurvey, so a control of the same name inside the fast
                // static session panel cannot be matched instead.
                Assert.Equal(1.57m, Form<NumericUpDown>(rig, "numericAntennaHeight").Value);
                Assert.Equal(MeasurementMethod.POLE, Form<ComboBox>(rig, "comboBoxMethods").SelectedItem);
                Assert.Equal(600, Form<NumericUpDown>(rig, "numericUpDown4SVTime").Value);
                var list = rig.Find<ListView>("listViewLogInfo");
                // The row echoes the 600 entered in numericUpDown4SVTime, which shows the receiver
                // took the value when the survey started.
                PanelRig.WaitFor(() => Row(list, "Logging Time SV4") == "600");

                rig.Click("buttonEndSurvey");
                rig.WaitForStatus("End Survey ok");
            }
        }

        [Fact]
        public void DataLog_FastStaticMeasurementsReportOkOrFail()
        {
            // The expected statuses trace the measurement rules. Store with no measurement fails;
            // start succeeds; a second start while one runs fails; store succeeds and leaves none
            // running, so the following cancel fails; a new start can then be cancelled.
            using (var rig = Receiver())
            {
                rig.Open<UCDataLog>(InterfaceConfiguration.SsiRtkSurveyLog);
                StartSurvey(rig, SurveyLogSessionType.FastStatic);
                var session = (UCFastStaticSession)rig.Find<GroupBox>("groupBoxSession").Controls[0];
                // Finds the button anywhere inside the fast static session panel. PerformClick
                // raises Click just as a user click would, and each step waits for its own status
                // before the next click.
                Action<string, string> click = (button, status) =>
                {
                    ((Button)session.Controls.Find(button, true).Single()).PerformClick();
                    rig.WaitForStatus(status);
                };

                click("buttonStoreFastStatic", "Store Measurement failed");
                click("buttonStartMeasurement", "Start Measurement ok");
                click("buttonStartMeasurement", "Start Measurement failed");
                click("buttonStoreFastStatic", "Store Measurement ok");
                click("buttonCancelMeasurement", "Cancel Measurement failed");
                click("buttonStartMeasurement", "Start Measurement ok");
                click("buttonCancelMeasurement", "Cancel Measurement ok");

                rig.Click("buttonEndSurvey");
                rig.WaitForStatus("End Survey ok");
                // With no survey left to end, a second End Survey reports failure.
                rig.Click("buttonEndSurvey");
                rig.WaitForStatus("End Survey failed");
            }
        }

        [Fact]
        public void DataLog_StartFailsForZeroIntervalOrARunningSurvey()
        {
            // A zero interval is refused before any session panel appears. Starting again while a
            // survey runs also fails, yet the session panel is removed.
            using (var rig = Receiver())
            {
                rig.Open<UCDataLog>(InterfaceConfiguration.SsiRtkSurveyLog);
                rig.Find<NumericUpDown>("numericInterval").Value = 0;
                rig.Click("buttonStartSurvey");
                rig.WaitForStatus("Start Survey failed");
                Assert.Empty(rig.Find<GroupBox>("groupBoxSession").Controls);

                rig.Find<NumericUpDown>("numericInterval").Value = 1;
                StartSurvey(rig, SurveyLogSessionType.StaticSingle);
                Assert.IsType<UCStaticSingleSession>(rig.Find<GroupBox>("groupBoxSession").Controls[0]);
                rig.Click("buttonStartSurvey");
                rig.WaitForStatus("Start Survey failed");
                // The session panel is gone even though the earlier survey still runs, as the End
                // Survey ok that follows shows.
                Assert.Empty(rig.Find<GroupBox>("groupBoxSession").Controls);
                rig.Click("buttonEndSurvey");
                rig.WaitForStatus("End Survey ok");
            }
        }

        [Fact]
        public void ReceiverFiles_ListSortImportDeleteAndDeleteAll()
        {
            using (var rig = Receiver())
            {
                Directory.CreateDirectory(FileFolder(rig));
                // Sizes of 300, 2000 and 100 characters of 'x' come to 2400 bytes on disk. The
                // free memory box must show InstalledMemory minus 2400.
                File.WriteAllText(Path.Combine(FileFolder(rig), "b.dat"), new string('x', 300));
                File.WriteAllText(Path.Combine(FileFolder(rig), "a.dat"), new string('x', 2000));
                File.WriteAllText(Path.Combine(FileFolder(rig), "c.dat"), new string('x', 100));
                rig.Open<UCReceiverFiles>(InterfaceConfiguration.SsiFiles);
                var list = rig.Find<ListView>("fileListView");
                PanelRig.WaitFor(() => list.Items.Count == 3);
                Assert.Equal((rig.Instrument.InstalledMemory - 2400).ToString(), rig.Find<TextBox>("textBoxFreeMem").Text);

                // Column 2 sorts by size and column 0 by name. A first click sorts ascending (c
                // 100, b 300, a 2000) and a second click on the same column reverses it; moving to
                // another column starts ascending again.
                ClickColumn(list, 2);
                Assert.Equal(new[] { "c.dat", "b.dat", "a.dat" }, Column(list, 0));
                ClickColumn(list, 2);
                Assert.Equal(new[] { "a.dat", "b.dat", "c.dat" }, Column(list, 0));
                ClickColumn(list, 0);
                Assert.Equal(new[] { "a.dat", "b.dat", "c.dat" }, Column(list, 0));
                ClickColumn(list, 0);
                Assert.Equal(new[] { "c.dat", "b.dat", "a.dat" }, Column(list, 0));

                // Import: the folder dialog is answered with a temporary folder.
                var target = Path.Combine(Path.GetTempPath(), "gnssb-import-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(target);
                try
                {
                    // After the last descending name sort, Items[0] is c.dat. Its 100 characters
                    // must arrive in the target folder.
                    list.Items[0].Selected = true;
                    // Called before the click, because the click blocks inside the dialog and only
                    // the timer set up here can answer it.
                    AnswerFolderDialog(target);
                    rig.Click("buttonImport");
                    rig.WaitForStatus("Import file ok");
                    Assert.Equal(100, File.ReadAllText(Path.Combine(target, "c.dat")).Length);
                    // The progress bar returns to 0 once the import is done.
                    Assert.Equal(0, rig.Find<ProgressBar>("progressBarImport").Value);
                }
                finally
                {
                    // Removes the temporary import folder whether or not the asserts passed.
                    Directory.Delete(target, true);
                }

                // In the order c, b, a, Items[1] is b.dat; deleting it leaves c and a in the same
                // order.
                list.Items[1].Selected = true;
                rig.Click("buttonDelete");
                PanelRig.WaitFor(() => list.Items.Count == 2);
                Assert.Equal(new[] { "c.dat", "a.dat" }, Column(list, 0));

                rig.Click("buttonDeleteAll");
                // WaitForReport is used because the list is read again after the report, which
                // adds further status lines behind it.
                WaitForReport(rig, "Delete All Files ok");
                PanelRig.WaitFor(() => list.Items.Count == 0);
                Assert.Empty(Directory.GetFiles(FileFolder(rig)));
            }
        }

        /// <summary>Selects the folder in the next folder dialog that opens, and confirms it.</summary>
        private static void AnswerFolderDialog(string folder)
        {
            // A Forms timer ticks on the UI thread, so it still fires while the modal dialog runs
            // its own message loop. It polls every 50 ms and does nothing until a modal form is
            // open.
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (form == null)
                {
                    return;
                }

                // Stopped first so a later tick cannot answer the same dialog again.
                timer.Stop();
                // The modal form's non-public owner field is read by reflection and cast to the
                // FolderBrowserDialog, whose SelectedPath is the result the panel reads.
                var owner = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                ((FolderBrowserDialog)owner).SelectedPath = folder;
                // Setting DialogResult on a modal form closes it, and ShowDialog returns OK to the
                // panel.
                form.DialogResult = DialogResult.OK;
            };
            timer.Start();
        }

        [Fact]
        public void ReceiverFiles_TheFileBeingLoggedCannotBeDeleted()
        {
            // The survey is started through the receiver interface so that a log file exists and
            // is being written. Delete and Delete All must both fail while logging runs, and the
            // file must stay on disk.
            using (var rig = Receiver())
            {
                var log = rig.Sensor.GetInterface<ISsiDataLogSurvey>();
                var settings = new LogSettings(SurveyLogSessionType.Static, log.CreateLogParameter<ILogIntervalParameter>(LogParameterType.LogInterval));
                settings.GetLogParameter<ILogIntervalParameter>(LogParameterType.LogInterval).Interval = 1;
                log.EndStartSurvey(log.BeginStartSurvey(settings, null));

                rig.Open<UCReceiverFiles>(InterfaceConfiguration.SsiFiles);
                var list = rig.Find<ListView>("fileListView");
                PanelRig.WaitFor(() => list.Items.Count == 1);
                list.Items[0].Selected = true;
                rig.Click("buttonDelete");
                rig.WaitForStatus("Delete file failed");
                rig.Click("buttonDeleteAll");
                rig.WaitForStatus("Delete All Files failed");
                Assert.Single(Directory.GetFiles(FileFolder(rig)));

                log.EndEndSurvey(log.BeginEndSurvey(null));
                // No new selection is made here; the click relies on the earlier selection still
                // standing after the survey ends.
                rig.Click("buttonDelete");
                WaitForReport(rig, "Delete file ok");
                PanelRig.WaitFor(() => list.Items.Count == 0);
            }
        }

        [Fact]
        public void SessionInfo_ListsSessionsWithDetailsAndDeletesTheSelected()
        {
            using (var rig = Receiver())
            {
                // Two sessions are logged in order, and the list shows them as LOG0001 and
                // LOG0002. The first row's columns carry the 0.5 s interval, the 1.5 m height and
                // the POLE method from LogSession.
                LogSession(rig, "A1");
                LogSession(rig, "A2");
                rig.Open<UCSessionInfo>(InterfaceConfiguration.SsiSessionInfo);
                var list = rig.Find<ListView>("sessionListView");
                PanelRig.WaitFor(() => list.Items.Count == 2);
                Assert.Equal(new[] { "LOG0001", "LOG0002" }, Column(list, 0));
                // The expected numbers are formatted with ToString under the current culture, so
                // the comparison follows whatever decimal separator that culture uses.
                Assert.Equal(0.5.ToString(), list.Items[0].SubItems[3].Text);
                Assert.Equal("10", list.Items[0].SubItems[4].Text);
                Assert.Equal(1.5.ToString(), list.Items[0].SubItems[5].Text);
                Assert.Equal("POLE", list.Items[0].SubItems[6].Text);
                Assert.Equal("GR-20001-A", list.Items[0].SubItems[8].Text);
                // Column 2 only has to parse as a positive number; its exact value depends on how
                // long the session ran.
                Assert.True(double.Parse(list.Items[0].SubItems[2].Text) > 0);

                list.Items[0].Selected = true;
                rig.Click("buttonDelete");
                WaitForReport(rig, "Delete session ok");
                PanelRig.WaitFor(() => list.Items.Count == 1);
                // Deleting the selected first row leaves only the second session.
                Assert.Equal("LOG0002", list.Items[0].Text);
            }
        }

        [Fact]
        public void Satellites_StreamEnableDisableStopAndMask()
        {
            // Uses a plain Gnss rig because this test writes no receiver files.
            using (var rig = PanelRig.Gnss())
            {
                rig.Open<UCSatellites>(InterfaceConfiguration.SsiSatellites);
                var grid = rig.Find<DataGridView>("dataGridViewSatellites");
                Assert.Equal("Stopped", rig.Find<TextBox>("textBoxStreamingState").Text);
                rig.Click("buttonStartStreaming");
                Assert.Equal("Started", rig.Find<TextBox>("textBoxStreamingState").Text);
                PanelRig.WaitFor(() => grid.Rows.Count > 0);
                // Reads the grid's current DataSource on every call, so each call sees the latest
                // satellite list.
                Func<ISatellite[]> shown = () => ((IEnumerable)grid.DataSource).Cast<ISatellite>().ToArray();
                // Elevation is in radians, and * 180 / π turns it into degrees; for example, 0.2
                // rad is about 11.5°. With the default mask, every shown satellite is at 10° or
                // higher, and Galileo is among them.
                Assert.All(shown(), s => Assert.True(s.Elevation * 180 / Math.PI >= 10));
                Assert.Contains(shown(), s => s.SatelliteType == SatelliteType.Galileo);

                var gps = shown().First(s => s.SatelliteType == SatelliteType.GPS);
                rig.Find<ComboBox>("cmbSatTypes").SelectedItem = SatelliteType.GPS;
                rig.Find<TextBox>("textBox1").Text = gps.Number.ToString();
                rig.Click("buttonDisable");
                rig.WaitForStatus("Disabling Satellite ok");
                var before = grid.DataSource;
                // Compared by reference: the wait ends when the panel assigns a new list, so the
                // Enabled flag read next comes from fresh data.
                PanelRig.WaitFor(() => grid.DataSource != before);
                Assert.False(shown().Single(s => s.SatelliteType == SatelliteType.GPS && s.Number == gps.Number).Enabled);
                rig.Click("buttonEnable");
                rig.WaitForStatus("Enabling Satellite ok");
                rig.Find<TextBox>("textBox1").Text = "99";
                rig.Click("buttonEnable");
                // Number 99 matches no satellite shown, so enabling it fails.
                rig.WaitForStatus("Enabling Satellite failed");

                rig.Find<NumericUpDown>("numericUpDownMinimumElevation").Value = 30;
                rig.Find<CheckBox>("checkBoxTrackGalileo").Checked = false;
                rig.Click("buttonSetMask");
                rig.WaitForStatus("Setting Satellite Mask ok");
                before = grid.DataSource;
                PanelRig.WaitFor(() => grid.DataSource != before);
                // After a 30° mask with Galileo off, every remaining satellite is at 30° or higher
                // and none is Galileo.
                Assert.All(shown(), s => Assert.True(s.Elevation * 180 / Math.PI >= 30 && s.SatelliteType != SatelliteType.Galileo));

                // The controls are set away from the mask first, so Get must restore 30 and
                // unchecked from the receiver rather than leave them as typed.
                rig.Find<NumericUpDown>("numericUpDownMinimumElevation").Value = 5;
                rig.Find<CheckBox>("checkBoxTrackGalileo").Checked = true;
                rig.Click("buttonGetMask");
                rig.WaitForStatus("Getting Satellite Mask ok");
                Assert.Equal(30, rig.Find<NumericUpDown>("numericUpDownMinimumElevation").Value);
                Assert.False(rig.Find<CheckBox>("checkBoxTrackGalileo").Checked);

                rig.Click("buttonStopStreaming");
                Assert.Equal("Stopped", rig.Find<TextBox>("textBoxStreamingState").Text);
                // Stopping the stream also empties the grid.
                Assert.Equal(0, grid.Rows.Count);

                // With no satellites shown there is none to enable or disable.
                rig.Find<TextBox>("textBox1").Text = gps.Number.ToString();
                rig.Click("buttonEnable");
                rig.WaitForStatus("Enabling Satellite failed");
                rig.Click("buttonDisable");
                rig.WaitForStatus("Disabling Satellite failed");
            }
        }

        [Fact]
        public void Antenna_GetShowsTheTypeAndSetStoresTheExternalAntenna()
        {
            using (var rig = PanelRig.Gnss())
            {
                // Get starts with the internal antenna, whose serial is the instrument serial plus
                // "-A". Selecting External hides the internal group, and an empty external serial
                // makes Set fail.
                rig.Open<UCAntenna>(InterfaceConfiguration.SsiAntenna);
                rig.Click("buttonGet");
                rig.WaitForStatus("Get antenna ok");
                Assert.True(rig.Find<GroupBox>("groupBoxInternalAntenna").Visible);
                Assert.Equal(rig.Instrument.SerialNumber + "-A", rig.Find<TextBox>("textBoxSnInternal").Text);

                rig.Find<ComboBox>("comboBoxAntennaTypes").SelectedItem = AntennaType.External;
                Assert.False(rig.Find<GroupBox>("groupBoxInternalAntenna").Visible);
                rig.Click("buttonGet");
                rig.WaitForStatus("Get antenna ok");
                Assert.True(rig.Find<GroupBox>("groupBoxAntennaExternal").Visible);
                rig.Find<TextBox>("textBoxSnExternal").Text = string.Empty;
                rig.Click("buttonSet");
                rig.WaitForStatus("Set antenna failed");

                rig.Find<NumericUpDown>("numericUpDownIdExternal").Value = 77;
                rig.Find<TextBox>("textBoxSnExternal").Text = "EXT-1";
                rig.Click("buttonSet");
                rig.WaitForStatus("Set antenna ok");
                // Overwriting both fields before Get proves that 77 and EXT-1 come back from the
                // receiver.
                rig.Find<NumericUpDown>("numericUpDownIdExternal").Value = 1;
                rig.Find<TextBox>("textBoxSnExternal").Text = "other";
                rig.Click("buttonGet");
                rig.WaitForStatus("Get antenna ok");
                Assert.Equal(77, rig.Find<NumericUpDown>("numericUpDownIdExternal").Value);
                Assert.Equal("EXT-1", rig.Find<TextBox>("textBoxSnExternal").Text);
            }
        }

        [Fact]
        public void OptionCode_InstallReportsOkOrFailure()
        {
            using (var rig = PanelRig.Gnss())
            {
                // The same well-formed code succeeds once and fails when installed a second time.
                // Malformed text fails with the receiver's message appended to the status line.
                rig.Open<UCOptionCode>(InterfaceConfiguration.SsiOptionCode);
                rig.Find<TextBox>("textBoxOptionCode").Text = "K3F9-77QX-P2LM-0A1B";
                rig.Click("buttonInstall");
                rig.WaitForStatus("Install option code ok");
                rig.Click("buttonInstall");
                rig.WaitForStatus("Install option code failed");
                rig.Find<TextBox>("textBoxOptionCode").Text = "not a code!";
                rig.Click("buttonInstall");
                rig.WaitForStatus("Install option code failed: The option code is invalid.");
            }
        }

        [Fact]
        public void Subscriptions_ShowsTheChosenTypeOnlyWhenTheReceiverHasIt()
        {
            using (var rig = PanelRig.Gnss())
            {
                // The default type, FirmwareUpdates, shows exactly one SubscriptionUserControl.
                // Its expiration row matches the instrument's firmware warranty date.
                rig.Open<UCSubscriptions>(InterfaceConfiguration.SsiSubscriptions);
                var panel = rig.Find<Panel>("panelSubscription");
                var shown = Assert.IsType<SubscriptionUserControl>(panel.Controls.Cast<Control>().Single());
                // The cast assumes the subscription control's first child is its row list.
                var rows = (ListView)shown.Controls[0];
                Assert.Equal(SubscriptionType.FirmwareUpdates.ToString(), Row(rows, "Type"));
                Assert.Equal(rig.Instrument.FirmwareWarrantyDate.ToString(), Row(rows, "ExpirationDate"));

                rig.Find<ComboBox>("comboBoxTypes").SelectedItem = SubscriptionType.CorrectionService;
                // The receiver has no CorrectionService subscription, so the panel is left empty.
                Assert.Empty(panel.Controls);
            }
        }

        [Fact]
        public void ElectronicBubble_StreamsGetsAndSetsTheCalibrationLimit()
        {
            using (var rig = PanelRig.Gnss())
            {
                // The bubble starts out Level and not streaming. Streaming at 10 Hz must fill the
                // X value before it stops, and Get fills the manual values.
                rig.Open<UCElectronicBubble>(InterfaceConfiguration.SsiElectronicBubble);
                Assert.Equal("Level", rig.Find<TextBox>("tbTiltCalibrationState").Text);
                Assert.Equal("Stopped", rig.Find<TextBox>("textBoxStreamingState").Text);

                rig.Find<ComboBox>("comboBoxTiltRate").SelectedItem = Brimeto.Ssi.Interfaces.Gnss.ElectronicBubble.TiltRate.Rate10Hz;
                rig.Click("buttonStartLeveling");
                rig.WaitForStatus("Start streaming ok");
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxStreamingState").Text == "Started" && rig.Find<TextBox>("tbXStream").Text.Length > 0);
                rig.Click("buttonStopLeveling");
                rig.WaitForStatus("Stop streaming ok");
                PanelRig.WaitFor(() => rig.Find<TextBox>("textBoxStreamingState").Text == "Stopped");

                rig.Click("buttonGetLeveling");
                rig.WaitForStatus("Get tilt values ok");
                Assert.NotEmpty(rig.Find<TextBox>("tbYManual").Text);

                rig.Click("buttonGetHoursLimit");
                rig.WaitForStatus("Get Calibration age ok");
                // The limit read from the receiver starts at 720.
                Assert.Equal("720", rig.Find<TextBox>("tbLimit").Text);
                // The line count is taken just before the click so the assert after it can show
                // that "12.5" adds no status line at all.
                var lines = rig.Status.Lines.Count;
                rig.Find<TextBox>("tbLimit").Text = "12.5";
                rig.Click("buttonSetHoursLimit");
                Assert.Equal(lines, rig.Status.Lines.Count);
                // Zero reaches the receiver and is refused, so Set reports failure.
                rig.Find<TextBox>("tbLimit").Text = "0";
                rig.Click("buttonSetHoursLimit");
                rig.WaitForStatus("Set Calibration age limit failed");

                // A limit shorter than the calibration's age expires it.
                rig.Find<TextBox>("tbLimit").Text = "24";
                rig.Click("buttonSetHoursLimit");
                rig.WaitForStatus("Set Calibration age limit ok");
                PanelRig.WaitFor(() => rig.Find<TextBox>("tbTiltCalibrationState").Text == "CalibrationExpired");
                rig.Click("buttonGetHoursLimit");
                rig.WaitForStatus("Get Calibration age ok");
                Assert.Equal("24", rig.Find<TextBox>("tbLimit").Text);
            }
        }

        [Fact]
        public void ElectronicBubble_TheBubbleNoLongerCallsAClosedPanel()
        {
            // The panel is reopened at once, so the first panel is disposed before the bubble
            // streams or its calibration expires. An empty failure list shows neither event
            // reached the disposed panel.
            using (var failures = new HandlerFailures())
            using (var rig = PanelRig.Gnss())
            {
                rig.Open<UCElectronicBubble>(InterfaceConfiguration.SsiElectronicBubble);
                Reopen<UCElectronicBubble>(rig, InterfaceConfiguration.SsiElectronicBubble);
                rig.Click("buttonStartLeveling");
                PanelRig.WaitFor(() => rig.Find<TextBox>("tbXStream").Text.Length > 0);
                rig.Find<TextBox>("tbLimit").Text = "24";
                rig.Click("buttonSetHoursLimit");
                PanelRig.WaitFor(() => rig.Find<TextBox>("tbTiltCalibrationState").Text == "CalibrationExpired");
                rig.Click("buttonStopLeveling");
                rig.WaitForStatus("Stop streaming ok");
                Assert.Empty(failures.Lines);
            }
        }

        [Fact]
        public void ReceiverFiles_SortByCreatedUnderACultureWithAnotherTimeSeparator()
        {
            // Saved before the switch so the finally block can restore this thread's culture for
            // the tests that follow.
            var culture = CultureInfo.CurrentCulture;
            // Set before the rig is built so the panel and the receiver both run under fi-FI.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("fi-FI");
            try
            {
                using (var rig = Receiver())
                {
                    Directory.CreateDirectory(FileFolder(rig));
                    // a.dat is written before b.dat.
                    File.WriteAllText(Path.Combine(FileFolder(rig), "a.dat"), "a");
                    File.WriteAllText(Path.Combine(FileFolder(rig), "b.dat"), "b");
                    rig.Open<UCReceiverFiles>(InterfaceConfiguration.SsiFiles);
                    var list = rig.Find<ListView>("fileListView");
                    PanelRig.WaitFor(() => list.Items.Count == 2);

                    // Column 1 holds the creation time, and a first click sorts it ascending.
                    ClickColumn(list, 1);
                    // ParseExact throws if any cell departs from "dd.MM.yyyy HH:mm:ss" under the
                    // invariant culture. The test therefore also fixes the display format,
                    // whatever the current culture uses.
                    var created = Column(list, 1).Select(t => DateTime.ParseExact(t, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture)).ToArray();
                    // The parsed times must already be in ascending order, so the sort compares
                    // actual times under this culture.
                    Assert.Equal(created.OrderBy(t => t), created);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
