/*
 * Lets the user read and write a radio configuration through an ISsiRadioConfigurationBeta
 * interface. Picking a protocol in cbProtocol creates a new configuration object of that type and
 * places an editor for it, built by RCBetaControlFactory, in the set panel. The Set button sends
 * that object using the asynchronous Begin/End pattern. Loading and the Get button fetch the
 * current configuration, show it in a display control in the get panel, and put its type in
 * tbProtocol. _paramConfig and _paramControlSet are assigned only by a protocol selection, so Set
 * shows an error until a selection has happened.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.RadioConfigurationBeta;
using Brimeto.Ssi.SampleApp.Controls.RadioConfigurationBetaControls;

namespace Brimeto.Ssi.SampleApp.Controls
{
    partial class UCRadioConfigurationBeta : UCRadioConfigurationBetaBase
    {
        /// <summary>
        /// These operation names are passed to the status display so that the begin, success and
        /// fail messages for one operation match.
        /// </summary>
        private const string CmdGet = "Get Radio configuration";
        private const string CmdSet = "Set Radio configuration";
        /// <summary>
        /// This is the editor in panelSetConfig, built from _paramConfig, which is the object
        /// SetConfig sends.
        /// </summary>
        private IRadioConfigurationBetaUC _paramControlSet;
        private IRadioConfigurationBeta _paramConfig;

        public UCRadioConfigurationBeta(IStatusDisplay statusDisplay, ISsiRadioConfigurationBeta radioConfigurationBeta) : base(statusDisplay, radioConfigurationBeta)
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without an interface, the combo box stays empty and nothing is read.
            if (_Interface != null)
            {
                cbProtocol.DataSource = _Interface.ListSupportedRadioModes().ToArray();
                // Preselecting the device's current type makes the set panel start on the protocol
                // in use, because a selection change rebuilds the editor; this is a synchronous
                // read, separate from the asynchronous GetConfig below.
                cbProtocol.SelectedItem = _Interface.GetRadioConfiguration().Type;
                GetConfig();
            }
        }


        private void SetConfig()
        {
            // Both fields are null until cbProtocol has had a selection, so this stops a send
            // before any editor exists.
            if (_paramControlSet == null || _paramConfig == null)
            {
                MessageBox.Show(this, "Radio configuration invalid or incomplete.", "Radio Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            _Status.SetOperationBegin(CmdSet);
            // This sends _paramConfig as it stands, and the result is reported in
            // OnSetConfigCompleted.
            _Interface.BeginSetRadioConfiguration(_paramConfig, OnSetConfigCompleted);
        }

        private void OnSetConfigCompleted(IAsyncResult ar)
        {
            try
            {
                // An error from the set operation is caught here and reported as a failure instead
                // of escaping the callback.
                _Interface.EndSetRadioConfiguration(ar);
                _Status.SetOperationSuccess(CmdSet);
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail(CmdSet, ex);
            }
        }

        private void GetConfig()
        {
            _Status.SetOperationBegin(CmdGet);
            _Interface.BeginGetRadioConfiguration(OnGetconfigCompleted);
        }

        private void OnGetconfigCompleted(IAsyncResult ar)
        {
            // The panel's controls must be rebuilt on the UI thread, so a callback that arrives on
            // another thread re-invokes itself there.
            if (InvokeRequired)
            {
                Invoke(new AsyncCallback(OnGetconfigCompleted), ar);
                return;
            }
            try
            {
                 var  configuration = _Interface.EndGetRadioConfiguration(ar);
                 // The true flag is the one used for the read side, while the set side passes
                 // false.
                 var ctl =RCBetaControlFactory.CreateRCBetaControl(configuration, true);
                 // Each read replaces the previous display control instead of stacking another
                 // one, and disposes the replaced one.
                 var oldControls = panelGetConfig.Controls.Cast<Control>().ToArray();
                 panelGetConfig.Controls.Clear();
                 panelGetConfig.Controls.Add(ctl);
                 foreach (var oldControl in oldControls) oldControl.Dispose();

                _Status.SetOperationSuccess(CmdGet);

                // tbProtocol is updated only after the panel swap succeeds, so after a failure
                // both keep the previous read.
                tbProtocol.Text = configuration.Type.ToString();
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail(CmdGet, ex);
            }
        }

        private void ButtonSetOnClick(object sender, EventArgs e)
        {
            SetConfig();
        }

        private void ButtonGetOnClick(object sender, EventArgs e)
        {
            GetConfig();
        }

        private void cbProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items come from ListSupportedRadioModes, so the selected item is cast back to
            // RadioProtocolType.
            var protocol = (RadioProtocolType) cbProtocol.SelectedItem;
            // Each selection starts from a new configuration for that protocol, which drops any
            // values entered for the previous one.
            _paramConfig = _Interface.CreateRadioConfiguration(protocol);
            
            var ctl = RCBetaControlFactory.CreateRCBetaControl(_paramConfig, false);
            var oldControls = panelSetConfig.Controls.Cast<Control>().ToArray();
            panelSetConfig.Controls.Clear();
            panelSetConfig.Controls.Add(ctl);
            // Replaced editors are disposed after they are removed, so switching protocols does
            // not keep them alive.
            foreach (var oldControl in oldControls) oldControl.Dispose();

            // This cast requires the factory's editor control (flag false) to implement
            // IRadioConfigurationBetaUC.
            _paramControlSet = (IRadioConfigurationBetaUC)ctl;
        }
    }
}
