/*
 * Lets the user read and change the instrument face. On load it fills a disabled list box with the
 * supported faces and selects the current one, and Get repeats that read. Change starts an
 * asynchronous change whose callback is moved to the UI thread before the call is ended. Each
 * operation reports its begin, success or failure through the status display.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.TotalStation;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// A simple control to examine the instrument face.
    /// </summary>
    internal partial class UCFace : UCFaceBase
    {
        public UCFace(IStatusDisplay statusDisplay, ISsiFace face) : base(statusDisplay, face) {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // The list is filled before GetFace so the current face can be matched as a list item.
            foreach (InstrumentFace face in _Interface.ListSupportedInstrumentFaces()) {
                _listBoxFaces.Items.Add(face);
            }

            GetFace();
        }

        private void ButtonGetFaceOnClick(object sender, EventArgs e) {
            GetFace();
        }

        private void GetFace() {
            _Status.SetOperationBegin("Getting instrument face");
            try {
                InstrumentFace currentFace = _Interface.GetFace();
                _listBoxFaces.SelectedItem = currentFace;

                _Status.SetOperationSuccess("Get instrument face");
            }
            catch (Exception ex) {
                _Status.SetOperationFail("Get instrument face", ex);
            }
        }

        private void ButtonChangeFaceOnClick(object sender, EventArgs e) {
            _Status.SetOperationBegin("Changing face");
            _Interface.BeginChangeFace(OnChangeFaceCompleted);
        }

        private void OnChangeFaceCompleted(IAsyncResult asyncResult) {
            if (InvokeRequired) {
                // BeginInvoke returns without waiting, so the thread that ran the callback is not
                // held up.
                BeginInvoke(new AsyncCallback(OnChangeFaceCompleted), asyncResult);
                return;
            }

            try {
                // Any exception from EndChangeFace is reported as a failed change.
                _Interface.EndChangeFace(asyncResult);
                _Status.SetOperationSuccess("Change face");
            }
            catch (Exception ex) {
                _Status.SetOperationFail("Change face", ex);
            }
        }
    }
}
