/*
 * Tests the total station's panels. Each test opens a PanelRig, sets the simulated station's state
 * directly through SimTotalStation, opens a catalogue panel, clicks buttons by their designer
 * names and asserts control texts, status lines or the station's state. Expected angles are built
 * with Units.Angles.Format from radians, so they follow the formatter's own output. ReadIdleAngles
 * opens the idle angles panel on the same rig, so a change made in one panel can be checked
 * through another.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.Servo;
using Brimeto.Ssi.Interfaces.StatusLight;
using Brimeto.Ssi.Interfaces.TotalStation;
using Brimeto.Ssi.SampleApp;
using Brimeto.Ssi.SampleApp.Controls;
using Brimeto.Ssi.Simulation;
using Xunit;
using Units = Brimeto.Ssi.Components.Core.Formats.Units;

namespace SampleApp.Tests
{
    /// <summary>
    /// The total station's angle, tilt, calibration, light, telescope, servo, joystick and
    /// correction panels, opened from the catalogue on the simulated total station.
    /// </summary>
    public class TotalStationATests
    {
        /// <summary>
        /// Radians per degree, so 30 * Degree is 30° in the radians the simulator uses.
        /// </summary>
        private const double Degree = Math.PI / 180;

        private static SimTotalStation Station(PanelRig rig)
        {
            return (SimTotalStation)rig.Instrument;
        }

        private static string Text(PanelRig rig, string name)
        {
            return rig.Find<Control>(name).Text;
        }

        /// <summary>Opens the idle angles panel and reads the angles with Get.</summary>
        private static string[] ReadIdleAngles(PanelRig rig)
        {
            // This replaces the rig's current Panel with a new idle angles panel; the return value
            // is the manual HA and VA texts, in that order.
            rig.Open<UCIdleAnglesTotalStation>(InterfaceConfiguration.SsiIdleAnglesTotalStation);
            rig.Click("_btnGetIdleAngles");
            return new[] { Text(rig, "tbHaManual"), Text(rig, "tbVaManual") };
        }

        [Fact]
        public void IdleAnglesStreamStopAndGet()
        {
            using (var rig = PanelRig.TotalStation())
            {
                // The station is turned before the panel opens, so streaming starts from these
                // angles.
                Station(rig).TurnTo(30 * Degree, 85 * Degree);
                rig.Open<UCIdleAnglesTotalStation>(InterfaceConfiguration.SsiIdleAnglesTotalStation);
                Assert.Equal("Stopped", Text(rig, "textBoxStreamingState"));

                rig.Click("_btnStartStreaming");
                // Streamed values arrive through the message loop, so the test waits on both the
                // angle and the state text.
                PanelRig.WaitFor(() => Text(rig, "tbHa") == Units.Angles.Format(30 * Degree) && Text(rig, "textBoxStreamingState") == "Started");
                Assert.Equal(Units.Angles.Format(85 * Degree), Text(rig, "tbVa"));

                rig.Click("_btnStopStreaming");
                // Stopping clears the streamed fields.
                PanelRig.WaitFor(() => Text(rig, "tbHa") == string.Empty && Text(rig, "textBoxStreamingState") == "Stopped");
                Assert.Equal(string.Empty, Text(rig, "tbVa"));

                // Get fills the separate manual fields from the station.
                rig.Click("_btnGetIdleAngles");
                Assert.Equal(Units.Angles.Format(30 * Degree), Text(rig, "tbHaManual"));
                Assert.Equal(Units.Angles.Format(85 * Degree), Text(rig, "tbVaManual"));
            }
        }

        [Fact]
        public void TiltListsStatesStreamsAndGets()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTilt>(InterfaceConfiguration.SsiTilt);
                // The panel lists three level states.
                Assert.Equal(3, rig.Find<ListBox>("_lbLevelStates").Items.Count);

                rig.Click("_btnStartLevelling");
                PanelRig.WaitFor(() => Text(rig, "tbSightingStream") != string.Empty && Text(rig, "tbStateEventLevelState") == "Leveled");
                Assert.Equal("Started", Text(rig, "textBoxStreamingState"));
                Assert.Equal("Leveled", Text(rig, "tbLevelStateStream"));

                rig.Click("_btnStopLevelling");
                // The streamed fields are cleared by the time the click and its pump return.
                Assert.Equal(string.Empty, Text(rig, "tbTrunnionStream"));
                Assert.Equal("Stopped", Text(rig, "textBoxStreamingState"));

                // Tilted beyond the leveled limit but within the compensator's range.
                Station(rig).TiltSighting = 3 / 60.0 * Degree;
                rig.Click("_btnGetLevelling");
                Assert.Equal("NotLeveled", Text(rig, "tbLevelStateManual"));
                // A tilt of 3/60 of a degree is 3 arc minutes, shown as 0°03'.
                Assert.StartsWith("0°03'", Text(rig, "tbSightingManual"));
            }
        }

        [Fact]
        public void TiltCompensatorDisableShowsOnGet()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTiltCompensator>(InterfaceConfiguration.SsiTiltCompensator);
                Assert.Equal("True", Text(rig, "_textBoxActive"));

                rig.Click("_buttonDisable");
                // Disable does not refresh the shown state; only Get reads it back.
                Assert.Equal("True", Text(rig, "_textBoxActive"));
                rig.Click("_buttonGet");
                Assert.Equal("False", Text(rig, "_textBoxActive"));

                rig.Click("_buttonEnable");
                rig.Click("_buttonGet");
                Assert.Equal("True", Text(rig, "_textBoxActive"));
            }
        }

        /// <summary>
        /// Selects by CalibrationType.Name, and Single throws for an unknown name. The pump lets
        /// the panel rebuild its step controls.
        /// </summary>
        private static ComboBox SelectCalibration(PanelRig rig, string type)
        {
            var combo = rig.Find<ComboBox>("comboBoxCalibrationTypes");
            combo.SelectedItem = combo.Items.Cast<CalibrationType>().Single(t => t.Name == type);
            PanelRig.Pump();
            return combo;
        }

        /// <summary>
        /// button1 starts the run; the wait then checks that the last status line contains the
        /// expected text.
        /// </summary>
        private static void RunCalibration(PanelRig rig, string expectedStatus)
        {
            rig.Find<Button>("button1").PerformClick();
            rig.WaitForStatus(expectedStatus);
        }

        [Fact]
        public void CalibrationListsStepsAndRuns()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCCalibration>(InterfaceConfiguration.SsiCalibration);
                var combo = rig.Find<ComboBox>("comboBoxCalibrationTypes");
                // Four calibration types are listed, in this order.
                Assert.Equal(new[] { "Compensator", "CollimationError", "TrunnionAxisError", "AutoFocus" }, combo.Items.Cast<object>().Select(i => i.ToString()));

                SelectCalibration(rig, "CollimationError");
                // label2 shows the allowed vertical angle range for this calibration.
                Assert.Contains("VA: 80°00'00.00\" - 100°00'00.00\"", Text(rig, "label2"));
                Assert.Equal(3, rig.Find<Panel>("panelCalibrationStepControls").Controls.Count);
                // The current correction value is shown before the run.
                Assert.Contains("HA: 0°00'04.0\"", Text(rig, "textBoxValues"));

                rig.Click("buttonDone");
                // Done disables itself once the manual step is confirmed.
                Assert.False(rig.Find<Button>("buttonDone").Enabled);
                RunCalibration(rig, "CollimationError calibration ok");
                // The type combo is locked while the calibration runs, so the test waits for it to
                // come back.
                PanelRig.WaitFor(() => combo.Enabled);

                rig.Click("buttonShow");
                // After the run the shown value has changed from 4" to 11".
                Assert.Contains("HA: 0°00'11.0\"", Text(rig, "textBoxValues"));
            }
        }

        [Fact]
        public void CalibrationLocksItsTypeWhileRunningAndRunsAgainWithTheStepDone()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCCalibration>(InterfaceConfiguration.SsiCalibration);
                var combo = SelectCalibration(rig, "CollimationError");
                rig.Click("buttonDone");
                rig.Find<Button>("button1").PerformClick();
                // The combo is disabled as soon as the run starts, before it finishes.
                Assert.False(combo.Enabled);
                rig.WaitForStatus("CollimationError calibration ok");
                PanelRig.WaitFor(() => combo.Enabled);

                // The second run needs no new Done click, and Done stays disabled because the step
                // still counts as done.
                RunCalibration(rig, "CollimationError calibration ok");
                Assert.False(rig.Find<Button>("buttonDone").Enabled);
            }
        }

        [Fact]
        public void CalibrationReportsWhyItFailed()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCCalibration>(InterfaceConfiguration.SsiCalibration);
                SelectCalibration(rig, "CollimationError");

                // A manual step must be done first.
                RunCalibration(rig, "Calibration failed: Manual step not done");

                rig.Click("buttonDone");
                // 120° lies outside the 80°–100° range shown in label2.
                Station(rig).TurnTo(0, 120 * Degree);
                RunCalibration(rig, "Vertical angle is out of range failed");

                // Face 2 sights the same range: 360° - 95° counts as 95°.
                Station(rig).TurnTo(0, 265 * Degree);
                RunCalibration(rig, "CollimationError calibration ok");

                SelectCalibration(rig, "AutoFocus");
                // AutoFocus accepts sight distances from 5 to 50 m, so 80 m fails.
                Assert.Contains("SD: 5.00 m - 50.00 m", Text(rig, "label2"));
                rig.Click("buttonDone");
                Station(rig).FocusDistance = 80;
                RunCalibration(rig, "Distance is out of range failed");

                SelectCalibration(rig, "Compensator");
                // Compensator runs without a Done click; a trunnion tilt of 10 arc minutes makes
                // it fail on tilt.
                Station(rig).TiltTrunnion = 10 / 60.0 * Degree;
                RunCalibration(rig, "Tilt is out of range failed");
            }
        }

        [Fact]
        public void CalibrationWarningIsOnlyPassedWhenIgnored()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCCalibration>(InterfaceConfiguration.SsiCalibration);
                SelectCalibration(rig, "TrunnionAxisError");
                var ignore = rig.Find<CheckBox>("cbIgnoreWarning");
                // The ignore-warning box is shown for TrunnionAxisError.
                Assert.True(ignore.Visible);
                Station(rig).TurnTo(0, 60 * Degree);

                rig.Click("buttonDone");
                // At a vertical angle of 60° the result exceeds the internal limits and is refused
                // while the warning is not ignored.
                RunCalibration(rig, "Calibration result exceeds internal limits failed");

                // A failed run keeps the confirmed step; with the warning ignored the result is taken.
                ignore.Checked = true;
                RunCalibration(rig, "TrunnionAxisError calibration ok");
                rig.Click("buttonShow");
                // The taken trunnion value is then shown by Show.
                Assert.Contains("Trunnion axis: 0°02'04.0\"", Text(rig, "textBoxValues"));
            }
        }

        [Fact]
        public void CalibrationRunsAfterAnEarlierPanelWasClosed()
        {
            using (var rig = PanelRig.TotalStation())
            {
                // The main window disposes a panel when another node is chosen.
                var closed = rig.Open<UCCalibration>(InterfaceConfiguration.SsiCalibration);
                // The second panel below must still get its result after the first one has been
                // removed and disposed.
                rig.Host.Controls.Remove(closed);
                closed.Dispose();

                rig.Open<UCCalibration>(InterfaceConfiguration.SsiCalibration);
                SelectCalibration(rig, "Compensator");
                RunCalibration(rig, "Compensator calibration ok");
            }
        }

        [Fact]
        public void CalibrationIsRefusedWhileTheJoystickTurns()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCJoystick>(InterfaceConfiguration.SsiJoystick);
                // The joystick panel stays in Host and the station keeps turning while the
                // calibration panel opens, and the run is then refused because of the working
                // mode.
                rig.Click("_buttonStart");
                rig.Open<UCCalibration>(InterfaceConfiguration.SsiCalibration);
                SelectCalibration(rig, "Compensator");
                RunCalibration(rig, "Operation is not allowed in current working mode failed");
            }
        }

        private static ComboBox ColorBox(PanelRig rig, string lightControl)
        {
            // The Set and Get light controls each nest their own colour combo.
            return (ComboBox)rig.Find<StatusLightControl>(lightControl).Controls.Find("comboBoxColor", true).Single();
        }

        [Fact]
        public void StatusLightSetThenGetShowsTheConfiguration()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCStatusLight>(InterfaceConfiguration.SsiStatusLight);
                // The panel reads the configuration when it opens, and the Get colour box is for
                // display only.
                rig.WaitForStatus("Getting Status Light Configuration ok");
                Assert.False(ColorBox(rig, "StatusLightControlGet").Enabled);

                rig.Find<ComboBox>("comboBoxStatusLightType").SelectedItem = StatusLightType.Measuring;
                // Choosing Measuring loads its configured colour, green, into the Set side.
                Assert.Equal(StatusLightColor.Green, ColorBox(rig, "StatusLightControlSet").SelectedItem);
                ColorBox(rig, "StatusLightControlSet").SelectedItem = StatusLightColor.Yellow;
                rig.Click("buttonSet");
                rig.WaitForStatus("Setting Status Light Configuration ok");

                rig.Click("buttonGet");
                rig.WaitForStatus("Getting Status Light Configuration ok");
                Assert.Equal(StatusLightColor.Yellow, ColorBox(rig, "StatusLightControlGet").SelectedItem);

                // Another mode keeps its own configuration.
                rig.Find<ComboBox>("comboBoxStatusLightType").SelectedItem = StatusLightType.Error;
                rig.Click("buttonGet");
                rig.WaitForStatus("Getting Status Light Configuration ok");
                // Error reads back red, not the yellow set for Measuring.
                Assert.Equal(StatusLightColor.Red, ColorBox(rig, "StatusLightControlGet").SelectedItem);
            }
        }

        [Fact]
        public void TrackLightSetThenGet()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTrackLightTotalStation>(InterfaceConfiguration.SsiTrackLightTotalStation);
                rig.Find<ListBox>("_listBoxTrackLightStates").SelectedItem = TrackLightState.Flashing;
                rig.Click("_buttonSetTrackLight");
                rig.WaitForStatus("Setting track light to Flashing ok");

                // The list selection is moved away from Flashing, so the last assert proves that
                // Get restores both the text and the list selection.
                rig.Find<ListBox>("_listBoxTrackLightStates").SelectedItem = TrackLightState.Off;
                rig.Click("_buttonGetTrackLight");
                rig.WaitForStatus("Getting track light state ok");
                Assert.Equal("Flashing", Text(rig, "_textBoxTrackLightState"));
                Assert.Equal(TrackLightState.Flashing, rig.Find<ListBox>("_listBoxTrackLightStates").SelectedItem);
            }
        }

        [Fact]
        public void ReticleBrightnessReadsBack()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCReticleTotalStation>(InterfaceConfiguration.SsiReticleTotalStation);
                // Brightness starts at 50%.
                Assert.Equal(Units.Percentage.Format(50), Text(rig, "tbBrightness"));

                rig.Find<TrackBar>("_barBrightness").Value = 80;
                rig.Click("btSet");
                Assert.Equal(Units.Percentage.Format(80), Text(rig, "tbBrightness"));
                // The panel's readback and the simulator both hold the value 80 taken from the
                // track bar.
                Assert.Equal(80, Station(rig).ReticleBrightness);
            }
        }

        [Fact]
        public void ReferenceCircleSetShowsInIdleAngles()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCReferenceCircle>(InterfaceConfiguration.SsiReferenceCircle);
                // The text is read as degrees; after a successful set the box is cleared.
                rig.Find<TextBox>("tbHa").Text = "123.5";
                rig.Click("_btnSetHorizontalAngles");
                rig.WaitForStatus("Setting horizontal angle ok");
                Assert.Equal(string.Empty, Text(rig, "tbHa"));

                Assert.Equal(Units.Angles.Format(123.5 * Degree), ReadIdleAngles(rig)[0]);
            }
        }

        [Fact]
        public void ReferenceCircleEditedStartAngleIsReadInDegrees()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCReferenceCircle>(InterfaceConfiguration.SsiReferenceCircle);
                // The user types 9 before the pre-filled zero angle.
                var ha = rig.Find<TextBox>("tbHa");
                // Prepending 9 to the pre-filled zero angle must give 90°.
                ha.Text = "9" + ha.Text;
                rig.Click("_btnSetHorizontalAngles");
                rig.WaitForStatus("Setting horizontal angle ok");

                Assert.Equal(Units.Angles.Format(90 * Degree), ReadIdleAngles(rig)[0]);
            }
        }

        [Fact]
        public void ServoFocusRefusesADistanceTooClose()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCServoFocus>(InterfaceConfiguration.SsiServoFocus);
                var distance = rig.Find<NumericUpDown>("numericUpDownFocusValue");
                distance.Value = 35.5m;
                rig.Click("buttonFocus");
                rig.WaitForStatus("Change focus distance ok");
                // 35.5 m is accepted and reaches the simulator.
                Assert.Equal(35.5, Station(rig).FocusDistance);

                distance.Value = 1;
                rig.Click("buttonFocus");
                rig.WaitForStatus("Change focus distance failed: The telescope cannot focus closer");
                // The refused 1 m request leaves the earlier focus distance unchanged.
                Assert.Equal(35.5, Station(rig).FocusDistance);
            }
        }

        [Fact]
        public void ServoTurnsToTheAnglesShownInIdleAngles()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCServoTotalStation>(InterfaceConfiguration.SsiServoTotalStation);
                // Three turn-to parameter types are offered.
                Assert.Equal(3, rig.Find<ComboBox>("_cbTurnToParameterType").Items.Count);
                rig.Find<ComboBox>("_cbTurnToParameterType").SelectedItem = TurnToParameterType.ParamSphericalAngles;
                rig.Find<TextBox>("_tbHAngle").Text = "45";
                rig.Find<TextBox>("_tbVAngle").Text = "80";
                rig.Click("_btnTurn");
                rig.WaitForStatus("Turning instrument ok");

                Assert.Equal(new[] { Units.Angles.Format(45 * Degree), Units.Angles.Format(80 * Degree) }, ReadIdleAngles(rig));
            }
        }

        [Fact]
        public void ServoTurnOfOneAngleKeepsTheOther()
        {
            using (var rig = PanelRig.TotalStation())
            {
                Station(rig).TurnTo(10 * Degree, 95 * Degree);
                rig.Open<UCServoTotalStation>(InterfaceConfiguration.SsiServoTotalStation);
                // Vertical-angle mode ignores the horizontal text of 200, so HA stays at 10°, and
                // -30 ends up as 330° (-30 + 360). Both are compared to 9 decimals.
                rig.Find<ComboBox>("_cbTurnToParameterType").SelectedItem = TurnToParameterType.ParamVerticalAngle;
                rig.Find<TextBox>("_tbHAngle").Text = "200";
                rig.Find<TextBox>("_tbVAngle").Text = "-30";
                rig.Click("_btnTurn");
                rig.WaitForStatus("Turning instrument ok");

                Assert.Equal(10 * Degree, Station(rig).HorizontalAngle, 9);
                Assert.Equal(330 * Degree, Station(rig).VerticalAngle, 9);
            }
        }

        [Fact]
        public void ServoUnparsableAngleShowsItsMessageAndSendsNothing()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCServoTotalStation>(InterfaceConfiguration.SsiServoTotalStation);
                // "north" cannot be parsed, so the click opens a modal message box instead of
                // sending a turn.
                rig.Find<TextBox>("_tbHAngle").Text = "north";
                int lines = rig.Status.Lines.Count;
                string message = null;
                // This timer's Tick runs inside the message box's modal loop; it records the box
                // caption and closes the box so that the click can return.
                using (var closer = new Timer { Interval = 200 })
                {
                    // Closes the message box from inside its modal loop.
                    closer.Tick += (s, e) =>
                    {
                        var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != rig.Host && f.Modal);
                        if (box != null)
                        {
                            message = box.Text;
                            box.Close();
                        }
                    };
                    closer.Start();
                    rig.Click("_btnTurn");
                }

                Assert.Equal("Error while parsing parameter values.", message);
                // The pause leaves time for any late status report; the unchanged line count and
                // the horizontal angle still at 0 show that nothing was sent.
                PanelRig.Pump(400);
                Assert.Equal(lines, rig.Status.Lines.Count);
                Assert.Equal(0.0, Station(rig).HorizontalAngle);
            }
        }

        [Fact]
        public void FaceChangeFlipsTheFaceAndTheAngles()
        {
            using (var rig = PanelRig.TotalStation())
            {
                Station(rig).TurnTo(30 * Degree, 80 * Degree);
                rig.Open<UCFace>(InterfaceConfiguration.SsiFace);
                var faces = rig.Find<ListBox>("_listBoxFaces");
                Assert.Equal(InstrumentFace.Face1, faces.SelectedItem);

                rig.Click("_buttonChangeFace");
                rig.WaitForStatus("Change face ok");
                rig.Click("_buttonGetFace");
                Assert.Equal(InstrumentFace.Face2, faces.SelectedItem);

                // Changing face from 30°/80° gives 30 + 180 = 210° horizontally and 360 − 80 =
                // 280° vertically.
                Assert.Equal(new[] { Units.Angles.Format(210 * Degree), Units.Angles.Format(280 * Degree) }, ReadIdleAngles(rig));
            }
        }

        [Fact]
        public void JoystickTurnsUntilStopped()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCJoystick>(InterfaceConfiguration.SsiJoystick);
                Assert.Equal("Stopped", Text(rig, "textBoxTurningState"));
                // The default horizontal speed shown is 45.0000°.
                Assert.Equal("45.0000°", Text(rig, "_tbHSpeed"));

                rig.Click("_buttonStart");
                Assert.Equal("Turning", Text(rig, "textBoxTurningState"));
                // The station turns while the joystick runs, so the test waits until HA passes 5°.
                PanelRig.WaitFor(() => Station(rig).HorizontalAngle > 5 * Degree);

                rig.Click("_buttonStop");
                Assert.Equal("Stopped", Text(rig, "textBoxTurningState"));
                double stoppedAt = Station(rig).HorizontalAngle;
                PanelRig.Pump(300);
                // Once stopped, the angle does not move during the 300 ms pump.
                Assert.Equal(stoppedAt, Station(rig).HorizontalAngle);
            }
        }

        [Fact]
        public void JoystickRefusesSpeedsAboveTheMaximum()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCJoystick>(InterfaceConfiguration.SsiJoystick);
                // A vertical speed of -91 is refused, and the turning state stays Stopped.
                rig.Find<TextBox>("_tbVSpeed").Text = "-91";
                rig.Click("_buttonStart");
                Assert.StartsWith("Joystick turn start failed: The speed exceeds the maximum", rig.Status.Last);
                Assert.Equal("Stopped", Text(rig, "textBoxTurningState"));

                rig.Find<ListBox>("_listBoxTurns").SelectedItem = Brimeto.Ssi.Interfaces.Joystick.JoystickTurnType.preset;
                rig.Find<ComboBox>("comboBoxPresets").SelectedItem = Brimeto.Ssi.Core.DirectionPreset.Left;
                rig.Click("_buttonStart");
                Assert.Equal("Turning", Text(rig, "textBoxTurningState"));
                // The Left preset turns the station until HA exceeds 300°; the stop keeps it from
                // being left turning before Dispose.
                PanelRig.WaitFor(() => Station(rig).HorizontalAngle > 300 * Degree);
                rig.Click("_buttonStop");
            }
        }

        [Fact]
        public void CorrectionValuesAreListed()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCTotalStationCorrections>(InterfaceConfiguration.SsiInstrumentErrors);
                // Each row becomes "name=value", in list order.
                var rows = rig.Find<ListView>("listViewErrors").Items.Cast<ListViewItem>().Select(i => i.SubItems[0].Text + "=" + i.SubItems[1].Text).ToArray();
                Assert.Equal(new[]
                {
                    "Optical Collimation HA=0°00'04.0\"", "Optical Collimation VA=-0°00'03.0\"", "Trunnion Axis=0°00'20.0\"",
                    "Tracker Collimation HA=0°00'05.0\"", "Tracker Collimation VA=0°00'02.0\"",
                    "Tilt Offset Trunnion=0°00'02.0\"", "Tilt Offset Sighting=-0°00'01.0\"",
                }, rows);
                Assert.Equal("Getting error values ok", rig.Status.Last);
            }
        }

        [Fact]
        public void PpmCorrectionParametersShownAndUpdated()
        {
            using (var rig = PanelRig.TotalStation())
            {
                rig.Open<UCPpmCorrectionParameter>(InterfaceConfiguration.SsiPpmCorrectionParameter);
                // The expected values are formatted with the current culture, matching the panel's
                // display of the carrier and refractive parameters.
                Assert.Equal(658e-9.ToString(), Text(rig, "tbCarrier"));
                Assert.Equal(1.0002863.ToString(), Text(rig, "tbRefractive"));

                // Both fields are cleared first, so the asserts prove that Update refills them.
                rig.Find<TextBox>("tbCarrier").Text = string.Empty;
                rig.Find<TextBox>("tbLastUpdated").Text = string.Empty;
                rig.Click("btnUpdate");
                Assert.Equal(658e-9.ToString(), Text(rig, "tbCarrier"));
                Assert.NotEqual(string.Empty, Text(rig, "tbLastUpdated"));
            }
        }
    }
}
