using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces.Servo;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    ///  Windows control which displays an edit interface for turn-to parameters of a servo.
    /// </summary>
    public partial class UCTurnToParameter : UserControl
    {
        /// <summary>
        /// This stays null until SetServo is called, and both parameter getters need it.
        /// </summary>
        private ISsiServo _servo = null;

        /// <summary>
        ///  Occurs when the parameter has been successfully updated.
        /// </summary>
        public event EventHandler ParameterUpdateInfo;

        /// <summary>
        /// The angle formatter to be used for user display of angle values. 
        /// </summary>
        private readonly UnitsAngle _angle = new UnitsAngle(AngleTypes.Degrees, 4);
        

        /// <summary>
        /// Constructor
        /// </summary>
        public UCTurnToParameter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set the servo for which this edit window is to be created.
        /// </summary>
        /// <param name="servo">The servo interface. </param>
        public void SetServo(ISsiServo servo)
        {
            // The assert only runs in debug builds. A null servo fails on the next line instead.
            System.Diagnostics.Debug.Assert(servo != null);
            _servo = servo;

            // Items are appended without clearing, so a second call adds the kinds again.
            foreach (TurnToParameterType type in servo.ListSupportedTurnToParameterTypes())
            {
                _cbTurnToParameterType.Items.Add(type);
            }
            if (_cbTurnToParameterType.Items.Count > 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which shows the panels for
                // the first kind.
                _cbTurnToParameterType.SelectedIndex = 0;
            }
        }

        /// <summary>
        ///  Get the latest parameter from the UI.
        /// </summary>
        public ITurnToParameter GetParameter()
        {
            // Unboxing requires a selection. With an empty list, SelectedItem is null and this
            // cast throws.
            TurnToParameterType parameterType = (TurnToParameterType)_cbTurnToParameterType.SelectedItem;
            double horzAngle;
            double vertAngle;
            double slopeDistance;
            double horzImagePos;
            double vertImagePos;

            ITurnToParameter parameter;

            // All five boxes are parsed, even hidden ones, so bad text in any box makes this
            // return null.
            try
            {
                horzAngle = _angle.Parse(_tbHAngle.Text);
                vertAngle = _angle.Parse(_tbVAngle.Text);
                slopeDistance = Units.Distances.Parse(_tbSlopeDistance.Text);
                horzImagePos = Double.Parse(_tbHPixel.Text, System.Globalization.CultureInfo.CurrentCulture);
                vertImagePos = Double.Parse(_tbVPixel.Text, System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (FormatException ex)
            {
                // Only format errors are caught here; the caller gets null and must check for it.
                MessageBox.Show(ex.Message, "Error while parsing parameter values.");
                return null;
            }

            // Parsing comes first, so no parameter is created when any input is rejected.
            parameter = _servo.CreateTurnToParameter(parameterType);

            // The first interface that matches wins. ITurnToParameterAngle is tested first, so a
            // parameter implementing it gets both angles even if it also implements a single-angle
            // interface.
            if (parameter is ITurnToParameterAngle)
            {
                ITurnToParameterAngle param = parameter as ITurnToParameterAngle;
                param.Angles = new SphericalAngles(horzAngle, vertAngle);
            }
            else if (parameter is ITurnToParameterHorizontalAngle)
            {
                ITurnToParameterHorizontalAngle param = parameter as ITurnToParameterHorizontalAngle;
                param.HorizontalAngle = horzAngle;
            }
            else if (parameter is ITurnToParameterVerticalAngle)
            {
                ITurnToParameterVerticalAngle param = parameter as ITurnToParameterVerticalAngle;
                param.VerticalAngle = vertAngle;
            }
            else
            {
                // Any other parameter kind cannot be filled from this panel.
                throw new InvalidOperationException();
            }

            return parameter;
        }

        /// <summary>
        ///  Get the parameter value string from the UI.
        /// </summary>
        /// <returns>Returns a string that shows information about parameter.</returns>
        public string GetParameterInfo()
        {            
            TurnToParameterType parameterType = (TurnToParameterType)_cbTurnToParameterType.SelectedItem;
            ITurnToParameter parameter = _servo.CreateTurnToParameter(parameterType);

            // Uses the same three-way check as GetParameter. This throws for any other kind and
            // otherwise returns an empty string.
            if (!(parameter is ITurnToParameterAngle)
                && !(parameter is ITurnToParameterHorizontalAngle)
                && !(parameter is ITurnToParameterVerticalAngle))
            {
                throw new InvalidOperationException();
            }

            return string.Empty;
        }

        /// <summary>
        ///  Initialize the controls with the default values
        /// </summary>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this._tbHAngle.Text = this._angle.Format(0);
            // The vertical default is π/2, a quarter turn, so values passed to _angle are in
            // radians.
            this._tbVAngle.Text = this._angle.Format(Math.PI / 2);
            this._tbSlopeDistance.Text = Units.Distances.Format(3);
            // The pixel boxes are read with Double.Parse in the current culture, so plain "0" is
            // used instead of a formatter.
            this._tbHPixel.Text = "0";
            this._tbVPixel.Text = "0";
        }

        private void _cbTurnToParameterType_SelectedIndexChanged(object sender, EventArgs e)
        {      
            TurnToParameterType type = (TurnToParameterType)this._cbTurnToParameterType.SelectedItem;
            
            // Hide everything, then show only what the selected kind needs. Kinds without a case
            // leave every panel hidden.
            _panelAngles.Visible = false;
            _panelHAngle.Visible = false;
            _panelVAngle.Visible = false;
            _panelSlopeDistance.Visible = false;
            _panelPixels.Visible = false;
            _panelHPixel.Visible = false;
            _panelVPixel.Visible = false;

            switch (type)
            {
                case TurnToParameterType.ParamHorizontalAngle:
                    _panelAngles.Visible = true;
                    _panelHAngle.Visible = true;                    
                    break;
                case TurnToParameterType.ParamVerticalAngle:
                    _panelAngles.Visible = true;
                    _panelVAngle.Visible = true;
                    break;
                case TurnToParameterType.ParamSphericalAngles:
                    _panelAngles.Visible = true;
                    _panelHAngle.Visible = true;
                    _panelVAngle.Visible = true;
                    break;                
            }            
        }

        /// <summary>
        ///  Handles Got Focus event of the textbox. Fires event if registered by the parent class.
        /// </summary>
        /// <param name="sender">Object that raised the event.</param>
        /// <param name="e">A System.EventArgs that contains the event data.</param>
        private void _tb_GotFocus(object sender, EventArgs e)
        {
            if (this.ParameterUpdateInfo != null)
            {
                // Raised whenever any of the five boxes gains focus, with this control as sender.
                this.ParameterUpdateInfo(this, e);
            }
        }
    }
}
