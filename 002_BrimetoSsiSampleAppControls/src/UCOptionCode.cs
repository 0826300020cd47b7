/*
 * A small control that installs an option code. The Install button passes the text box contents to
 * the asynchronous BeginInstallOptionCode. The completion callback calls EndInstallOptionCode on
 * the UI thread and reports success, or the thrown error, through _Status. UCOptionCodeBase closes
 * UCBase over ISsiOptionCode.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Gnss;

namespace Brimeto.Ssi.SampleApp.Controls {
    internal class UCOptionCodeBase : UCBase<ISsiOptionCode> {
        public UCOptionCodeBase() { 
        }

        protected UCOptionCodeBase(IStatusDisplay status, ISsiOptionCode optionCode)
            : base(status, optionCode) { 
        }
    }

    internal partial class UCOptionCode : UCOptionCodeBase {
        public UCOptionCode(IStatusDisplay status, ISsiOptionCode optionCode)
            : base(status, optionCode) {
            InitializeComponent();
        }

        private void ButtonInstallOnClick(object sender, EventArgs e) {
            _Status.SetOperationBegin("Install option code");
            _Interface.BeginInstallOptionCode(textBoxOptionCode.Text, OnInstallOptionCodeCompleted);
        }

        private void OnInstallOptionCodeCompleted(IAsyncResult ar) {
            if (InvokeRequired)
            {
                // Invoke, unlike BeginInvoke, blocks the calling thread until the UI thread has
                // run the callback.
                Invoke(new Action<IAsyncResult>(OnInstallOptionCodeCompleted), ar);
                return;
            }

            try
            {
                _Interface.EndInstallOptionCode(ar);

                _Status.SetOperationSuccess("Install option code");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Install option code", ex);
            }
        }
    }
}
