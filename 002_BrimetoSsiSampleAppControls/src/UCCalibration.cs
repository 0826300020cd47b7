/*
 * Lets the user pick one of the calibrations the ISsiCalibration interface provides and shows it
 * in the embedded CalibrationControl. OnLoad fills the picker with only the known types the
 * interface has. It then selects either the first one or the already active one, and selecting an
 * item loads that calibration into the child control. While a calibration type is active the
 * picker is locked, and an event from the interface unlocks it when the active type returns to
 * None.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Calibration;
using Brimeto.Ssi.Interfaces.TotalStation.Calibration;
using Brimeto.Ssi.Interfaces.Vision.Calibration;
using Brimeto.Ssi.SampleApp.Controls.Calibration;
using Brimeto.Ssi.SampleApp.Controls.Calibration.Step;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Closes the generic UCBase over ISsiCalibration. The protected constructor passes the status
    /// display and the interface to the base.
    /// </summary>
    class UCCalibrationBase : UCBase<ISsiCalibration>
    {
        public UCCalibrationBase() { }
        protected UCCalibrationBase(IStatusDisplay status, ISsiCalibration calibration)
            : base(status, calibration) { }
    }

    class UCCalibration : UCCalibrationBase
    {
        public UCCalibration(IStatusDisplay statusDisplay, ISsiCalibration calibration)
            : base(statusDisplay, calibration)
        {
            InitializeComponent();
            // Passed on at construction, before any calibration is selected, so the step controls
            // built later receive it.
            calibrationControl.SetStatusDisplay(statusDisplay);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Subscribed on load and removed in Dispose, so the interface does not keep calling a
            // disposed control.
            _Interface.ActiveCalibrationTypeChanged += InterfaceOnActiveCalibrationTypeChanged;

            comboBoxCalibrationTypes.Items.Clear();
            foreach (CalibrationType calibrationType in SupportedCalibrationTypes())
            {
                // Only types from the fixed list that the interface actually has are offered.
                if (_Interface.HasCalibration(calibrationType))
                    comboBoxCalibrationTypes.Items.Add(calibrationType);
            }
            if (comboBoxCalibrationTypes.Items.Count > 0)
            {
                if (_Interface.ActiveCalibrationType == CalibrationType.None)
                {
                    // Setting the index raises SelectedIndexChanged, which loads that calibration
                    // into calibrationControl. With an empty list nothing is selected and no
                    // calibration is loaded.
                    comboBoxCalibrationTypes.SelectedIndex = 0;
                }
                else
                {
                    comboBoxCalibrationTypes.SelectedItem = _Interface.ActiveCalibrationType;
                    // While another calibration type is active, the picker shows that type and is
                    // locked.
                    comboBoxCalibrationTypes.Enabled = false;
                }
            }
        }

        private void InterfaceOnActiveCalibrationTypeChanged(object sender, CalibrationTypeEventArgs e)
        {
            // The event may arrive off the UI thread. Invoke reruns this handler on the UI thread
            // and waits for it to finish.
            if (InvokeRequired)
            {
                Invoke(new Action<object, CalibrationTypeEventArgs>(InterfaceOnActiveCalibrationTypeChanged), sender, e);
                return;
            }
            // The picker is unlocked only when no calibration type is active.
            comboBoxCalibrationTypes.Enabled = (e.CalibrationType == CalibrationType.None);
        }

        private void ComboBoxCalibrationTypesOnSelectedIndexChanged(object sender, EventArgs e)
        {
            var calibrationType = (CalibrationType) comboBoxCalibrationTypes.SelectedItem;
            // Each selection replaces the calibration shown, and SetCalibration rebuilds the child
            // control's UI.
            calibrationControl.SetCalibration(_Interface.GetCalibration(calibrationType));
        }

        /// <summary>
        /// The order here sets the order of the picker. Total-station and vision types are passed
        /// as CalibrationType values alongside the general ones.
        /// </summary>
        private static IEnumerable<CalibrationType> SupportedCalibrationTypes()
        {
            yield return CalibrationType.TiltSensorCalibration;
            yield return CalibrationType.MagnetometerCalibration;
            yield return CalibrationType.MagnetometerAlignment;
            yield return CalibrationTypeTotalStation.Compensator;
            yield return CalibrationTypeTotalStation.CollimationError;
            yield return CalibrationTypeTotalStation.TrunnionAxisError;
            yield return CalibrationTypeTotalStation.Autolock;
            yield return CalibrationTypeTotalStation.AutolockAutomatic;
            yield return CalibrationTypeTotalStation.GreenHighPowerLaser;
            yield return CalibrationTypeVision.Camera;
            yield return CalibrationTypeTotalStation.AutoFocus;
        }



        protected override void Dispose(bool disposing)
        {
            // The handler is removed only when _Interface exists, which balances the subscription
            // made in OnLoad.
            if (disposing && _Interface != null)
                _Interface.ActiveCalibrationTypeChanged -= InterfaceOnActiveCalibrationTypeChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.calibrationControl = new Brimeto.Ssi.SampleApp.Controls.Calibration.CalibrationControl();
            this.panelComboBox = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCalibrationTypes = new System.Windows.Forms.ComboBox();
            this.panelComboBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // calibrationControl
            // 
            this.calibrationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calibrationControl.Location = new System.Drawing.Point(0, 30);
            this.calibrationControl.Name = "calibrationControl";
            this.calibrationControl.Size = new System.Drawing.Size(574, 389);
            this.calibrationControl.TabIndex = 0;
            // 
            // panelComboBox
            // 
            this.panelComboBox.Controls.Add(this.label1);
            this.panelComboBox.Controls.Add(this.comboBoxCalibrationTypes);
            this.panelComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelComboBox.Location = new System.Drawing.Point(0, 0);
            this.panelComboBox.Name = "panelComboBox";
            this.panelComboBox.Size = new System.Drawing.Size(574, 30);
            this.panelComboBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Calibration types";
            // 
            // comboBoxCalibrationTypes
            // 
            this.comboBoxCalibrationTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCalibrationTypes.FormattingEnabled = true;
            this.comboBoxCalibrationTypes.Location = new System.Drawing.Point(93, 4);
            this.comboBoxCalibrationTypes.Name = "comboBoxCalibrationTypes";
            this.comboBoxCalibrationTypes.Size = new System.Drawing.Size(193, 21);
            this.comboBoxCalibrationTypes.TabIndex = 0;
            this.comboBoxCalibrationTypes.SelectedIndexChanged += new System.EventHandler(this.ComboBoxCalibrationTypesOnSelectedIndexChanged);
            // 
            // UCCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.calibrationControl);
            this.Controls.Add(this.panelComboBox);
            this.Name = "UCCalibration";
            this.Size = new System.Drawing.Size(574, 419);
            this.panelComboBox.ResumeLayout(false);
            this.panelComboBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private IContainer components;
        private CalibrationControl calibrationControl;
        private Panel panelComboBox;
        private Label label1;
        private ComboBox comboBoxCalibrationTypes;
    }
}
