/*
 * Firmware update panel where one button starts initialization with the file name typed in the
 * text box and another starts the update itself. Each button begins an asynchronous call on the
 * service and passes a completion callback. That callback reports the outcome to the status
 * display.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal partial class UCFirmwareUpdate : UCFirmwareUpdateBase
    {
        public UCFirmwareUpdate(IStatusDisplay statusDisplay, ISsiFirmwareUpdateBeta firmwareUpdateBeta) : base(
            statusDisplay, firmwareUpdateBeta)
        {
            InitializeComponent();
        }

        private void btn_Update_Click(object sender, EventArgs e)
        {
            _Interface.BeginFirmwareUpdate(OnFirmwareUpdateCompleted);
        }

        private void btn_InitializeFw_Click(object sender, EventArgs e)
        {
            string filename = tb_filename.Text;
            _Interface.BeginInitialize(filename, OnInitializeCompleted);
        }

        private void OnInitializeCompleted(IAsyncResult asyncResult)
        {
            // The completion callback may run on a worker thread, so it re-posts itself to the UI
            // thread before touching the status display.
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(OnInitializeCompleted), asyncResult);
                return;
            }

            try
            {
                // Ending the call surfaces any error from the operation, and the catch reports it
                // as a failure.
                _Interface.EndInitialize(asyncResult);
                _Status.SetOperationSuccess("Initialize");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Initialize", ex);
            }
        }

        private void OnFirmwareUpdateCompleted(IAsyncResult asyncResult)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(OnFirmwareUpdateCompleted), asyncResult);
                return;
            }

            try
            {
                _Interface.EndFirmwareUpdate(asyncResult);
                _Status.SetOperationSuccess("Firmware update");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Firmware update", ex);
            }
        }
    }
}
