using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Gnss.Antenna;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// UCAntenna is a sample display for the antenna SSI interface.
    /// </summary>
    internal partial class UCAntenna : UCAntennaBase
    {
        #region Fields

        // hold on for SetAntenna operation
        private IAntennaExternal _externalAntenna;

        #endregion

        #region Construction

        /// <summary>
        /// Takes the status display and the antenna interface and hands both to the base class,
        /// which exposes them as _Status and _Interface.
        /// </summary>
        public UCAntenna(IStatusDisplay statusDisplay, ISsiAntenna antenna)
            : base(statusDisplay, antenna)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            comboBoxAntennaTypes.Items.Clear();
            foreach (var antennaType in _Interface.ListSupportedAntennaTypes())
            {
                comboBoxAntennaTypes.Items.Add(antennaType);
            }
            // Selects the first supported type so the Get button always has an AntennaType to
            // cast. This line throws if ListSupportedAntennaTypes returns no entries.
            comboBoxAntennaTypes.SelectedIndex = 0;
        }
        #endregion

        #region GetAntenna

        /// <summary>
        /// Callback in case selection of antenna type changed, hides GroupBoxes with IDs and SNs
        /// </summary>
        private void ComboBoxAntennaTypesOnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Hides both result boxes so values from an earlier Get are not shown beside a type
            // they no longer match.
            groupBoxAntennaExternal.Visible = false;
            groupBoxInternalAntenna.Visible = false;
        }

        /// <summary>
        /// Initiates an SSI operation to find and return an IAntenna
        /// </summary>
        private void ButtonGetOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Get antenna");
            // SelectedItem is cast straight to AntennaType, so the combo box must only ever hold
            // the items added in OnLoad.
            _Interface.BeginGetAntenna((AntennaType)comboBoxAntennaTypes.SelectedItem, OnGetAntennaCompleted);
        }

        /// <summary>
        /// Callback called once the GetAntenna operation is completed
        /// </summary>
        private void OnGetAntennaCompleted(IAsyncResult ar)
        {
            // Handles the completion twice when off the UI thread: the first call only marshals
            // itself over with Invoke, the second does the work.
            if (InvokeRequired)
            {
                // The async callback is not called on the UI thread. Move to the UI thread if invoke is required.
                Invoke(new AsyncCallback(OnGetAntennaCompleted), ar);
                return;
            }

            try
            {
                IAntenna currentAntenna =_Interface.EndGetAntenna(ar);

                _Status.SetOperationSuccess("Get antenna");

                // Anything that is not Internal is treated as external, so the cast below relies
                // on every other type implementing IAntennaExternal.
                if (currentAntenna.Type == AntennaType.Internal)
                {
                    var antennaInternal = (IAntennaInternal)currentAntenna;
                    groupBoxInternalAntenna.Visible = true;
                    // The up-down control allows 0 to 99999, so assigning an ID outside that range
                    // throws and ends up in the catch below.
                    numericUpDownIdInternal.Value = antennaInternal.ID;
                    textBoxSnInternal.Text = antennaInternal.SerialNumber;                    
                }
                else
                {
                    // Kept so Set can write the edited ID and serial number back onto the same
                    // object it was read from.
                    _externalAntenna = (IAntennaExternal)currentAntenna;
                    groupBoxAntennaExternal.Visible = true;
                    numericUpDownIdExternal.Value = _externalAntenna.ID;
                    textBoxSnExternal.Text = _externalAntenna.SerialNumber;
                }
            }
            catch (Exception exception)
            {
                _Status.SetOperationFail("Get antenna", exception);                
            }
        }
        #endregion

        #region SetAntenna
        /// <summary>
        /// Initiates an SSI operation to set the current External antenna
        /// </summary>
        private void ButtonSetOnClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("Set antenna");
            // Relies on a Get having returned an external antenna first, since _externalAntenna is
            // only assigned there.
            _externalAntenna.ID = (int)numericUpDownIdExternal.Value;
            _externalAntenna.SerialNumber = textBoxSnExternal.Text;
            // The edited values are written into the antenna object before the request starts, so
            // they stay on it even if the operation fails.
            _Interface.BeginSetAntenna(_externalAntenna, OnSetAntennaCompleted);
        }

        /// <summary>
        /// Callback called once the SetAntenna operation is completed
        /// </summary>
        private void OnSetAntennaCompleted(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                // The async callback is not called on the UI thread. Move to the UI thread if invoke is required.
                Invoke(new AsyncCallback(OnSetAntennaCompleted), ar);
                return;
            }

            try
            {
                _Interface.EndSetAntenna(ar);
                _Status.SetOperationSuccess("Set antenna");           
            }
            catch (Exception exception)
            {
                _Status.SetOperationFail("Set antenna", exception);                
            }
        }
        #endregion
    }
}
