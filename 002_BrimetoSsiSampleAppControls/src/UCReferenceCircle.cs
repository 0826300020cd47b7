/*
 * A control that sets the horizontal angle of a total station's reference circle. The text box
 * starts at zero in decimal degrees. The Set button parses its text into an angle and starts the
 * asynchronous BeginSetHorizontalAngle, and the callback finishes the call on the UI thread.
 * UCReferenceCircleBase closes UCBase over ISsiReferenceCircle.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls {
    internal class UCReferenceCircleBase : UCBase<ISsiReferenceCircle> {
        public UCReferenceCircleBase() { 
        }

        protected UCReferenceCircleBase(IStatusDisplay status, ISsiReferenceCircle referenceCircle)
            : base(status, referenceCircle) { 
        }
    }

    internal partial class UCReferenceCircle : UCReferenceCircleBase {
        private readonly UnitsAngle _angleDegrees = new UnitsAngle(AngleTypes.decimalDegrees, 4);

        public UCReferenceCircle(IStatusDisplay status, ISsiReferenceCircle referenceCircle)
            : base(status, referenceCircle) {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // Fills the box with a zero angle, formatted by _angleDegrees in decimal degrees.
            tbHa.Text = _angleDegrees.Format(0);
        }

        private void BtnSetHorizontalAngle(object sender, EventArgs e) {
            _Status.SetOperationBegin("Setting horizontal angle");

            // The try covers the parsing as well as the Begin call. Text that cannot be parsed is
            // therefore reported as a failed operation, and no request is sent.
            try {
                _Interface.BeginSetHorizontalAngle(
                    Brimeto.Ssi.Components.Core.Formats.Units.Angles.Parse(tbHa.Text),
                    OnBeginSetHorizontalCompleted);
            } catch (Exception exception) {
                _Status.SetOperationFail("Setting horizontal angle", exception);
            }
        }

        private void OnBeginSetHorizontalCompleted(IAsyncResult asyncResult) {
            if (InvokeRequired) {
                Invoke(new AsyncCallback(OnBeginSetHorizontalCompleted), asyncResult);
                return;
            }

            try {
                _Interface.EndSetHorizontalAngle(asyncResult);

                _Status.SetOperationSuccess("Setting horizontal angle");
                // The box is cleared only after a successful set. On failure the typed text stays
                // so it can be corrected.
                tbHa.Text = String.Empty;
            } catch (Exception exception) {
                _Status.SetOperationFail("Setting horizontal angle", exception);
            }
        }
    }
}
