/*
 * Shows one calibration from a CalibrationContainer and runs it. SetCalibration rebuilds the UI
 * from the container: one step control per step, an ignore-warning checkbox and a camera chooser
 * shown only when the calibration supports those parameters, and a label with the supported
 * requirement ranges. Call SetStatusDisplay before SetCalibration, because each step control is
 * handed the status display when it is built. The run button reports the start, reads the current
 * UI choices into parameter objects and starts the calibration asynchronously. The completion
 * callback ends the run and turns each failure kind into one status message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Targets;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Calibration;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.SampleApp.Controls.Calibration.Step;

namespace Brimeto.Ssi.SampleApp.Controls.Calibration
{
    internal class CalibrationControl : UserControl
    {
        /// <summary>
        /// The container currently shown. It stays null until SetCalibration runs, and Dispose and
        /// SetCalibration check it so that DeInit only runs once a calibration has been set.
        /// </summary>
        private CalibrationContainer _calibration;
        /// <summary>
        /// Receives begin, success and fail messages. It is copied into each step control when the
        /// steps are built, so a later change does not reach step controls that already exist.
        /// </summary>
        private IStatusDisplay _status;

        public CalibrationControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_calibration != null)
                {
                    DeInit();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public void SetCalibration(CalibrationContainer calibration)
        {
            // Releases the previous calibration before the new one is taken, so that only one
            // container is attached at a time.
            if (_calibration != null)
            {
                DeInit();
            }
            _calibration = calibration;
            Init();
        }

        private void DeInit()
        {
        }

        /// <summary>
        /// Order: the step controls are rebuilt first, then each optional parameter control is
        /// shown or hidden by whether it is supported, then the requirement label is filled.
        /// </summary>
        private void Init()
        {
            PouplateSteps();

            cbIgnoreWarning.Enabled = _calibration.IsSupported(CalibrationParameterType.IgnoreWarning);
            // The checkbox is visible exactly when it is enabled, that is, when the calibration
            // supports the parameter.
            cbIgnoreWarning.Visible = cbIgnoreWarning.Enabled;

            if (_calibration.IsSupported(CalibrationParameterTypeVision.CameraInformation))
            {
                comboCameraInformation.Visible = true;
                comboCameraInformation.Items.Clear();
                // This parameter is created only to list the cameras and read the current default.
                // GetParameter creates a fresh one, with the user's choice, when the run starts.
                var parmeter = (ICalibrationParameterCameraInformation)_calibration.CreateParameter(CalibrationParameterTypeVision.CameraInformation);
                foreach (var cameraInformation in parmeter.ListSupportedCameras())
                {
                    comboCameraInformation.Items.Add(cameraInformation);
                }
                comboCameraInformation.SelectedItem = parmeter.CameraInformation;
            }
            else
            {
                comboCameraInformation.Visible = false;
            }
            // The "Camera" caption follows the combo box, so the two are shown and hidden
            // together.
            label1.Visible = comboCameraInformation.Visible;

            {
                var label = new List<string>();
                bool visible = false;
                // Only slope-distance and vertical-angle requirements produce text. Any other
                // supported requirement type is passed over.
                foreach (var requirementType in _calibration.ListSupportedCalibrationRequirementTypes())
                {   
                    // An identity comparison: it matches only the same object as the static
                    // requirement-type instance.
                    if (ReferenceEquals(requirementType,CalibrationRequirementTypeTotalstation.SlopeDistance))
                    {
                        var units = new Formats.UnitsDistance(Formats.DistanceTypes.Meter, 2);
                        var requirement = _calibration.GetCalibrationRequirement<ICalibrationRequirementSlopeDistance>(
                            CalibrationRequirementTypeTotalstation.SlopeDistance);
                        // The minimum and maximum slope distance are formatted in meters.
                        label.Add(String.Format(" SD: {0} - {1}", units.Format(requirement.SlopeDistanceMin), units.Format(requirement.SlopeDistanceMax)));
                        visible = true;
                    }
                    if (ReferenceEquals(requirementType, CalibrationRequirementTypeTotalstation.VerticalAngle))
                    {
                        // The vertical angle limits are formatted as degrees, minutes and seconds.
                        var units = new Formats.UnitsAngle(Formats.AngleTypes.DMS, 2);
                        var requirement = _calibration.GetCalibrationRequirement<ICalibrationRequirementVerticalAngle>(
                            CalibrationRequirementTypeTotalstation.VerticalAngle);
                        label.Add(String.Format("VA: {0} - {1}", units.Format(requirement.VerticalAngleMin), units.Format(requirement.VerticalAngleMax)));
                        visible = true;
                    }
                }
                // The label is hidden when no recognized requirement exists, but its text is still
                // set. With both requirements the text reads "Requirement Information:  SD: min -
                // max | VA: min - max".
                label2.Visible = visible;
                label2.Text = "Requirement Information: "+String.Join(" | ", label.ToArray());
            }
        }

        private void PouplateSteps()
        {
            // The old step controls are copied out before Clear. Clear only removes them from the
            // panel, so each one is then disposed explicitly to release it.
            var previousSteps = panelCalibrationStepControls.Controls.Cast<Control>().ToList();
            panelCalibrationStepControls.Controls.Clear();
            previousSteps.ForEach(control => control.Dispose());
            // Steps are added in reverse because, with DockStyle.Top, the control added last is
            // docked at the top. Reversing makes the first step appear at the top and the rest
            // follow in their order.
            foreach (ICalibrationStep step in _calibration.Steps.Reverse())
            {
                CalibrationStepControl ctrl;
                switch (step.Type)
                {
                    case CalibrationStepType.Automatic:
                        ctrl = new CalibrationStepControlAutomatic();
                        break;
                    case CalibrationStepType.Manual:
                        ctrl = new CalibrationStepControlManual();
                        break;
                    case CalibrationStepType.Result:
                        ctrl = new CalibrationStepControlResult();
                        break;
                    default:
                        // A step type with no matching control stops the rebuild here. The steps
                        // added before it stay in the panel.
                        throw new Exception("Unknown calibration step.");
                }
                // The status display and the dock style are set before Init(step), so the control
                // is configured before it loads its step.
                ctrl.SetStatusDisplay(_status);
                ctrl.Dock = DockStyle.Top;
                ctrl.Init(step);
                panelCalibrationStepControls.Controls.Add(ctrl);
            }
        }

        public void SetStatusDisplay(IStatusDisplay statusDisplay)
        {
            _status = statusDisplay;
        }

        /// <summary>
        /// A failed run surfaces as an exception from EndRunCalibration. Each catch turns it into
        /// one status message, with the most specific exception types caught first and any other
        /// exception reported as-is.
        /// </summary>
        private void OnCalibrateCompleted(IAsyncResult asyncResult)
        {
            try
            {
                _calibration.EndRunCalibration(asyncResult);
                _status.SetOperationSuccess(_calibration.Type + " calibration");
            }
            catch (WorkingModeException)
            {
                _status.SetOperationFail("Operation is not allowed in current working mode");
            }
            catch (LaserPointerException)
            {
                _status.SetOperationFail("Laser pointer has to be disabled");
            }
            catch (CompensatorCalibrationException exception)
            {
                // If none of these flags is set, the exception itself is reported.
                if (exception.ServoTurnFailed)
                {
                    _status.SetOperationFail("Servo turn failed");
                }
                else if (exception.IsTiltNotStable)
                {
                    _status.SetOperationFail("Tilt is not stable");
                }
                else if (exception.IsTiltOutOfRange)
                {
                    _status.SetOperationFail("Tilt is out of range");
                }
                else
                {
                    _status.SetOperationFail("Calibration", exception);
                }
            }
            catch (InvalidCalibrationPositionException exception)
            {
                // The five position flags take priority in the order written. A distance fault
                // hides any angle, accuracy or target fault.
                if (exception.IsDistanceOutOfRange)
                {
                    _status.SetOperationFail("Distance is out of range");
                }
                else if (exception.IsVerticalAngleOutOfRange)
                {
                    _status.SetOperationFail("Vertical angle is out of range");
                }
                else if (exception.IsInternalAccuracyOutOfRange)
                {
                    _status.SetOperationFail("Internal accuracy is out of range");
                }
                else if (exception.IsTargetTooSmall)
                {
                    _status.SetOperationFail("Target is too small");
                }
                else if (exception.IsTargetEnvironmentDisturbed)
                {
                    _status.SetOperationFail("Target environment disturbed");
                }
                else
                {
                    _status.SetOperationFail("Calibration", exception);
                }
            }
            catch (CalibrationResultException)
            {
                _status.SetOperationFail("Calibration result exceeds internal limits");
            }
            catch (Exception ex)
            {
                _status.SetOperationFail("Calibration", ex);
            }
        }

        #region Buttone events
        
        private void ButtonRunOnClick(object sender, EventArgs e)
        {
            _status.SetOperationBegin("Calibrating " + _calibration.Type);
            // ToArray runs the iterator now, on the UI thread, so the checkbox and combo values
            // are read before the calibration starts asynchronously.
            var param = GetParameter().ToArray();

            _calibration.BeginRunCalibration(param, OnCalibrateCompleted);
        }

        #endregion

        /// <summary>
        /// Yields at most two parameters: ignore-warning first, then camera, each only when
        /// supported. It yields nothing when neither is supported.
        /// </summary>
        private IEnumerable<ICalibrationParameter> GetParameter()
        {
            if (_calibration.IsSupported(CalibrationParameterType.IgnoreWarning))
            {
                var parameterIgnoreWarning = _calibration.CreateParameter<ICalibrationParameterIgnoreWarning>(CalibrationParameterType.IgnoreWarning);
                parameterIgnoreWarning.Ignore = cbIgnoreWarning.Checked;
                yield return parameterIgnoreWarning;
            }

            if (_calibration.IsSupported(CalibrationParameterTypeVision.CameraInformation))
            {
                var parameterCameraInformation = (ICalibrationParameterCameraInformation)_calibration.CreateParameter(CalibrationParameterTypeVision.CameraInformation);
                // The camera sent is whatever the combo box has selected when the iterator runs.
                parameterCameraInformation.CameraInformation = (CameraInformation)comboCameraInformation.SelectedItem;
                yield return parameterCameraInformation;
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboCameraInformation = new System.Windows.Forms.ComboBox();
            this.cbIgnoreWarning = new System.Windows.Forms.CheckBox();
            this.panelCalibrationStepControls = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboCameraInformation);
            this.panel1.Controls.Add(this.cbIgnoreWarning);
            this.panel1.Controls.Add(this.panelCalibrationStepControls);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(663, 404);
            this.panel1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(270, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Camera";
            // 
            // comboCameraInformation
            // 
            this.comboCameraInformation.FormattingEnabled = true;
            this.comboCameraInformation.Location = new System.Drawing.Point(320, 9);
            this.comboCameraInformation.Name = "comboCameraInformation";
            this.comboCameraInformation.Size = new System.Drawing.Size(121, 21);
            this.comboCameraInformation.TabIndex = 3;
            // 
            // cbIgnoreWarning
            // 
            this.cbIgnoreWarning.AutoSize = true;
            this.cbIgnoreWarning.Location = new System.Drawing.Point(472, 10);
            this.cbIgnoreWarning.Name = "cbIgnoreWarning";
            this.cbIgnoreWarning.Size = new System.Drawing.Size(99, 17);
            this.cbIgnoreWarning.TabIndex = 2;
            this.cbIgnoreWarning.Text = "Ignore Warning";
            this.cbIgnoreWarning.UseVisualStyleBackColor = true;
            // 
            // panelCalibrationStepControls
            // 
            this.panelCalibrationStepControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCalibrationStepControls.Location = new System.Drawing.Point(3, 46);
            this.panelCalibrationStepControls.Name = "panelCalibrationStepControls";
            this.panelCalibrationStepControls.Size = new System.Drawing.Size(568, 355);
            this.panelCalibrationStepControls.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(149, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Run Calibration";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ButtonRunOnClick);
            // 
            // CalibrationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "CalibrationControl";
            this.Size = new System.Drawing.Size(663, 404);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private IContainer components;
        private Panel panel1;
        private Button button1;
        /// <summary>
        /// Holds the step controls. PouplateSteps empties and refills it on every SetCalibration.
        /// </summary>
        private Panel panelCalibrationStepControls;
        private CheckBox cbIgnoreWarning;
        private Label label1;
        private ComboBox comboCameraInformation;
        /// <summary>
        /// Shows the requirement ranges built in Init. It is hidden when there are none.
        /// </summary>
        private Label label2;
    }
}
