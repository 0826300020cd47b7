/*
 * A WinForms user control for choosing an RTK link type, a correction data source and RTK
 * features, and for starting, cancelling or ending a survey through an ISsiRtkSurvey.
 * SetRtkContext must be called before anything else: it stores the survey, positioning and status
 * objects, loads saved configurations and fills the link-type combo. A selection then cascades
 * through the handlers. The link type builds a link parameter control and refills the
 * correction-type combo, and that selection builds the correction source control and the feature
 * controls. Start, disconnect and end use Begin/End pairs whose callbacks return to the UI thread
 * and report through the status display. Alt+S saves the current choice to an XML-backed list that
 * the configs combo can reapply.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Brimeto.Ssi.Components.Controls.Rtk;
using Brimeto.Ssi.Interfaces.Gnss;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;
using Brimeto.Ssi.Interfaces.Gnss.Rtk;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// A control to configure rtk
    /// </summary>
    public class RtkConnectionSettingsControl : UserControl
    {
        #region members
        /// <summary>
        /// Assigned only in SetRtkContext. Every handler and builder dereferences it, so the
        /// control cannot be used before that call.
        /// </summary>
        private ISsiRtkSurvey _rtk;
        /// <summary>
        /// Receives the begin, success and fail messages of every operation this control starts.
        /// </summary>
        private IStatusDisplay _status;
        private ISsiPositioning _positioning;
        /// <summary>
        /// Reads and writes the saved configuration list as XML.
        /// </summary>
        private RtkConfigurationManager _rtkConfigurationManager = new RtkConfigurationManager();
        /// <summary>
        /// In-memory list of saved configurations. It is never null once LoadSavedSettings has run,
        /// because a failed load is replaced with an empty list.
        /// </summary>
        private RtkConfigurationList _rtkConfigurationList;

        private System.ComponentModel.IContainer components = null;
        private ComboBox comboBoxLinkParameterTypes;
        private Button buttonEndSurvey;
        private Button buttonStartSurvey;
        private Label labelSurveyState;
        private TextBox textBoxSurveyState;
        private ComboBox comboBoxCorrectionDataSourceType;
        private Panel panelLinkParameter;
        private Panel panelCorrectionDataSource;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelLinkType;
        private Panel panelConnect;
        private Panel panelCorrectionDataSourceType;
        private Label labelCorrectionDataSourceType;
        private Label label1;
        private Button buttonCancel;
        private GroupBox groupBoxRtkFeatures;
        private ComboBox comboBoxConfigs;
        private Button buttonDisconnectCorrectionSource;
        #endregion members

        #region constructors
        public RtkConnectionSettingsControl()
        {
            InitializeComponent();
        }
        #endregion constructors

        #region properties
        /// <summary>
        /// Reads the single child of panelLinkParameter. The UpdateLinkParameter overloads clear
        /// the panel before adding, so there is one child at most. With no child the indexer
        /// throws, so this property only works after a link type has been selected.
        /// </summary>
        private ILinkParameter LinkParameter
        {
            get
            {
                var linkParameterControl = (LinkParameterControl)panelLinkParameter.Controls[0];
                return linkParameterControl.LinkParameter;
            }
        }

        /// <summary>
        /// Same pattern as LinkParameter, using the single child that the
        /// UpdateCorrectionDataSource overloads keep in panelCorrectionDataSource.
        /// </summary>
        private ICorrectionDataSource CorrectionDataSource
        {
            get
            {
                var correctionDataSourceControl = (CorrectionDataSourceControl)panelCorrectionDataSource.Controls[0];
                return correctionDataSourceControl.CorrectionDataSource;
            }
        }

        /// <summary>
        /// An iterator, so the checks run when the sequence is enumerated, not when the property is
        /// read. Active boolean features are yielded first, then string features with non-empty
        /// text.
        /// </summary>
        private System.Collections.Generic.IEnumerable<IRtkFeature> Features
        {
            get
            {
                foreach (var rtkFeatureControl in groupBoxRtkFeatures.Controls.OfType<BooleanRtkFeatureControl>())
                {
                    if (rtkFeatureControl.Active)
                        yield return rtkFeatureControl.RtkFeature;
                }

                foreach (var rtkFeatureControl in groupBoxRtkFeatures.Controls.OfType<StringRtkFeatureControl>())
                {
                    if (!String.IsNullOrEmpty(rtkFeatureControl.Text))
                        yield return rtkFeatureControl.RtkFeature;
                }
            }
        }
        #endregion properties

        #region event handling

        /// <summary>
        /// _rtk is set before LoadSavedSettings because that method passes it to the configuration
        /// manager.
        /// </summary>
        public void SetRtkContext(ISsiRtkSurvey rtk, ISsiPositioning positioning, IStatusDisplay status)
        {
            _rtk = rtk;
            LoadSavedSettings();
            _status = status;
            _positioning = positioning;
            // Materialized once so that the same list fills the combo and decides, further down,
            // whether Start is enabled.
            var linkParameterTypes = rtk.ListSupportedLinkParameterTypes().ToArray();

            textBoxSurveyState.Text = _rtk.SurveyState.ToString();
            // The event can fire on a non-UI thread; the handler marshals before touching the text
            // box.
            _rtk.SurveyStateChanged += RTKOnSurveyStateChanged;

            comboBoxLinkParameterTypes.Items.Clear();
            foreach (LinkParameterType connectionType in linkParameterTypes)
                comboBoxLinkParameterTypes.Items.Add(connectionType);

            // Setting SelectedIndex raises SelectedIndexChanged, which builds the first type's
            // link parameter control and correction-type list.
            if (comboBoxLinkParameterTypes.Items.Count > 0)
                comboBoxLinkParameterTypes.SelectedIndex = 0;

            // Only saved settings with a link parameter whose type is in the supported list (once)
            // replace the item; otherwise the first type stays selected.
            if (_rtk.SurveySettings != null && _rtk.SurveySettings.LinkParameter != null
                && comboBoxLinkParameterTypes.Items.Contains(_rtk.SurveySettings.LinkParameter.Type))
            {
                var typeToReplace = comboBoxLinkParameterTypes.Items.Cast<LinkParameterType>().Single(connectionType => connectionType == _rtk.SurveySettings.LinkParameter.Type);
                int index = comboBoxLinkParameterTypes.Items.IndexOf(typeToReplace);
                comboBoxLinkParameterTypes.Items[index] = _rtk.SurveySettings.LinkParameter.Type;
                comboBoxLinkParameterTypes.SelectedIndex = index;
            }

            // Start is enabled only if the survey reports at least one link type.
            buttonStartSurvey.Enabled = linkParameterTypes.Any();

            // Select last used link type (index can still be -1 in case the link type is not supported in the SampleApp or the SDK)
            if (rtk.SurveySettings == null || rtk.SurveySettings.LinkParameter == null) return;

            comboBoxLinkParameterTypes.SelectedItem = rtk.SurveySettings.LinkParameter.Type;
        }

        /// <summary>
        /// When called off the UI thread, it re-enters itself through Invoke with the same
        /// arguments and returns, so the text box is only written on the UI thread.
        /// </summary>
        private void RTKOnSurveyStateChanged(object sender, SurveyStateChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<object, SurveyStateChangedEventArgs>(RTKOnSurveyStateChanged), sender, e);
                return;
            }

            textBoxSurveyState.Text = e.SurveyState.ToString();
        }

        /// <summary>
        /// Builds a link parameter control with default values for the given type. Clearing the
        /// panel first keeps the single-child rule that LinkParameter depends on.
        /// </summary>
        private void UpdateLinkParameter(LinkParameterType linkParameterType)
        {
            panelLinkParameter.Controls.Clear();

            LinkParameterControl control = RtkControlFactory.CreateLinkParameterControl(linkParameterType, _rtk);
            UpdateLinkParameter(linkParameterType, control);
        }

        /// <summary>
        /// Builds the link parameter control from a saved parameter, so its fields show the stored
        /// values. Used when a configuration is applied.
        /// </summary>
        private void UpdateLinkParameter(ILinkParameter linkParameter)
        {
            panelLinkParameter.Controls.Clear();

            LinkParameterControl control = RtkControlFactory.CreateLinkParameterControl(linkParameter, _rtk);
            UpdateLinkParameter(linkParameter.Type, control);
        }

        /// <summary>
        /// Shared tail of both overloads. It docks and adds the control, then lists the correction
        /// source types supported for this link type. Selecting index 0 raises the correction combo
        /// handler, which builds the source and feature controls for that type.
        /// </summary>
        private void UpdateLinkParameter(LinkParameterType linkParameterType, LinkParameterControl control)
        {
            control.Dock = DockStyle.Fill;
            panelLinkParameter.Controls.Add(control);
            comboBoxCorrectionDataSourceType.Items.Clear();
            foreach (var correctionDataSourceType in _rtk.ListSupportedCorrectionDataSourceTypes(linkParameterType))
                comboBoxCorrectionDataSourceType.Items.Add(correctionDataSourceType);

            if (comboBoxCorrectionDataSourceType.Items.Count > 0)
                comboBoxCorrectionDataSourceType.SelectedIndex = 0;

            // Prefers the last used correction source type over the first one in the list, when
            // the list holds it.
            if (_rtk.SurveySettings != null && _rtk.SurveySettings.CorrectionDataSource != null
                && comboBoxCorrectionDataSourceType.Items.Contains(_rtk.SurveySettings.CorrectionDataSource.Type))
            {
                comboBoxCorrectionDataSourceType.SelectedItem = _rtk.SurveySettings.CorrectionDataSource.Type;
            }
        }

        /// <summary>
        /// Rebuilds the feature controls for one correction source type.
        /// </summary>
        private void UpdateRtkFeatureControls(CorrectionDataSourceType correctionDataSourceType)
        {
            groupBoxRtkFeatures.Controls.Clear();

            // Docked-Top controls added later stack above earlier ones, so reversing the list
            // keeps the first supported feature at the top. For features A, B, C, the adds are C,
            // B, A and the display reads A, B, C.
            foreach (var rtkFeatureType in _rtk.ListSupportedRtkFeatureTypes(correctionDataSourceType).Reverse())
            {
                var rtkFeatureControl = RtkControlFactory.CreateRtkFeatureControl(rtkFeatureType, _rtk);
                rtkFeatureControl.Dock = DockStyle.Top;
                
                groupBoxRtkFeatures.Controls.Add(rtkFeatureControl);
            }
            
            // Hides the group box entirely when the source type supports no features.
            groupBoxRtkFeatures.Visible = groupBoxRtkFeatures.Controls.Count > 0;
        }

        /// <summary>
        /// Builds a correction source control with default values for the type. The panel is
        /// cleared first so CorrectionDataSource finds exactly one child.
        /// </summary>
        private void UpdateCorrectionDataSource(CorrectionDataSourceType correctionDataSourceType)
        {
            panelCorrectionDataSource.Controls.Clear();

            CorrectionDataSourceControl control = RtkControlFactory.CreateCorrectionDataSourceControl(correctionDataSourceType, _rtk, _positioning);
            UpdateCorrectionDataSource(control);
        }

        /// <summary>
        /// Builds the correction source control from a saved source so its stored values are shown.
        /// </summary>
        private void UpdateCorrectionDataSource(ICorrectionDataSource correctionDataSource)
        {
            panelCorrectionDataSource.Controls.Clear();

            CorrectionDataSourceControl control = RtkControlFactory.CreateCorrectionDataSourceControl(correctionDataSource, _rtk, _positioning);
            UpdateCorrectionDataSource(control);
        }

        private void UpdateCorrectionDataSource(CorrectionDataSourceControl control)
        {
            control.Dock = DockStyle.Fill;
            panelCorrectionDataSource.Controls.Add(control);
        }

        /// <summary>
        /// Runs both for user selections and for programmatic SelectedIndex or SelectedItem changes
        /// made in SetRtkContext and when applying a configuration.
        /// </summary>
        private void ComboBoxLinkParameterTypesOnSelectedIndexChanged(object sender, EventArgs e)
        {
            LinkParameterType linkParameterType = (LinkParameterType)comboBoxLinkParameterTypes.SelectedItem;
            UpdateLinkParameter(linkParameterType);
        }

        /// <summary>
        /// The source control is rebuilt before the feature list, and both follow the same selected
        /// type.
        /// </summary>
        private void ComboBoxCorrectionDataSourceOnSelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedCorrectionDataSourceType = (CorrectionDataSourceType) comboBoxCorrectionDataSourceType.SelectedItem;
            UpdateCorrectionDataSource(selectedCorrectionDataSourceType);
            UpdateRtkFeatureControls(selectedCorrectionDataSourceType);
        }

        /// <summary>
        /// Disconnects by the type of the current link parameter control. The result arrives in
        /// OnDisconnectCorrectionSourceCompleted.
        /// </summary>
        private void buttonDisconnectCorrectionSource_Click(object sender, EventArgs e)
        {
            var linkParameter = LinkParameter;
            _status.SetOperationBegin("Disconnect correction source");
            _rtk.BeginDisconnectCorrectionSource(linkParameter.Type, OnDisconnectCorrectionSourceCompleted);
        }

        /// <summary>
        /// May be called on a worker thread; it re-enters on the UI thread through Invoke before
        /// touching _status.
        /// </summary>
        private void OnDisconnectCorrectionSourceCompleted(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<IAsyncResult>(OnDisconnectCorrectionSourceCompleted), ar);
                return;
            }

            // check if connect was canceled
            if (IsDisposed) return;

            // The End call rethrows any failure from the asynchronous operation, and the catch
            // turns it into a failure message.
            try
            {
                _rtk.EndDisconnectCorrectionSource(ar);
                _status.SetOperationSuccess("Disconnect correction source");
            }
            catch (Exception ex)
            {
                _status.SetOperationFail("Disconnect correction source", ex);
            }
        }

        /// <summary>
        /// Collects the current link parameter, correction source and lazily evaluated feature
        /// sequence into SurveySettings and starts the survey asynchronously.
        /// </summary>
        private void ButtonStartSurveyOnClick(object sender, EventArgs e)
        {
            var linkParameter = LinkParameter;
            var correctionDataSource = CorrectionDataSource;
            var rtkFeatures = Features;

            // SUPPORT INPUT FOR CORRECTION DATASOURCE
            var ntripSettings = correctionDataSource as ICorrectionDataSourceNTRIPSettings;
            // Lets the survey ask the user for an NTRIP mount point while starting, through the
            // source table dialog.
            if (ntripSettings != null)
                ntripSettings.MountPointRequested += CorrectionDatasourceNTRIPSettingsOnMountPointRequested;

            var internetLinkParameter = linkParameter as ILinkParameterControllerInternetSettings;
            // Reports a lost internet connection as status text. It does not end the survey.
            if (internetLinkParameter != null)
                internetLinkParameter.ConnectionLost += (o, args) => _status.SetStatusText("Internet connection is lost. Re-enable internet and reconnect to resume rtk survey.");

            SurveySettings surveySettings = new SurveySettings(linkParameter, correctionDataSource, rtkFeatures);

            _status.SetOperationBegin("RTK Survey start");

            _rtk.BeginStartSurvey(surveySettings, OnStartSurveyCompleted);
        }

        /// <summary>
        /// Runs on the UI thread after the asynchronous start finishes. It returns early if the
        /// control was disposed in the meantime.
        /// </summary>
        private void OnStartSurveyCompleted(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<IAsyncResult>(OnStartSurveyCompleted), ar);
                return;
            }

            // check if connect was canceled
            if (IsDisposed) return;

            // Specific exception types are caught before the general Exception, so each known
            // failure gets its own message.
            try
            {
                _rtk.EndStartSurvey(ar);
                _status.SetOperationSuccess("RTK Survey start");
            }
            catch (InternetNotConnectedException)
            {
                _status.SetOperationFail("Internet connection failed");
            }
            catch (GSMModemException modemException)
            {
                // The flags are tested in order, and the first one that is true chooses the
                // message. If none is set, the message is "Modem failure".
                if (modemException.IsLinkDown)
                {
                    _status.SetOperationFail("Modem link down");
                }
                else if (modemException.IsSimCardNotDetected)
                {
                    _status.SetOperationFail("Sim card not detected");
                }
                else if (modemException.IsSimCardLocked)
                {
                    _status.SetOperationFail("Sim card locked");
                }
                else
                {
                    _status.SetOperationFail("Modem failure");
                }

            }
            catch (NTRIPSetupException ntripException)
            {
                // As with the modem flags, the first true flag wins. Otherwise the message is the
                // generic NTRIP failure.
                if (ntripException.HasSetupFailed)
                {
                    _status.SetOperationFail("NTRIP connection failed: setup failed ");
                }
                else if (ntripException.IsAuthorizationFaulty)
                {
                    _status.SetOperationFail("NTRIP connection failed: authorization parameter faulty?");
                }
                else if (ntripException.IsMountpointWrong)
                {
                    _status.SetOperationFail("NTRIP connection failed: mount point wrong?");
                }
                else
                {
                    _status.SetOperationFail("NTRIP connection failed");
                }
            }
            catch (Exception ex)
            {
                _status.SetOperationFail("RTK Survey start", ex);
            }
        }

        /// <summary>
        /// The dialog loads the source table through the delegate supplied in the event arguments
        /// and writes its progress to the status text.
        /// </summary>
        private void CorrectionDatasourceNTRIPSettingsOnMountPointRequested(object sender, MountPointRequestedEventArgs e)
        {
            using (var dialog = new SourceTableDialog(e.LoadMountPointSourceTable, _status.SetStatusText))
            {
                // The mount point is assigned only when the user confirms with a non-empty
                // selection. Otherwise e.MountPoint keeps whatever value it had.
                if (DialogResult.OK == dialog.ShowDialog() && !String.IsNullOrEmpty(dialog.SelectedMountPoint))
                    e.MountPoint = dialog.SelectedMountPoint;
            }
        }

        /// <summary>
        /// Cancels synchronously. Success is reported as soon as CancelStartSurvey returns without
        /// throwing.
        /// </summary>
        private void ButtonCancelOnClick(object sender, EventArgs e)
        {
            try
            {
                _status.SetOperationBegin("Canceling start");
                _rtk.CancelStartSurvey();
                _status.SetOperationSuccess("Canceling start");
            }
            catch (Exception ex)
            {
                _status.SetOperationFail("Canceling start", ex);
            }
        }

        /// <summary>
        /// The result arrives in OnEndSurveyCompleted.
        /// </summary>
        private void ButtonEndSurveyOnClick(object sender, EventArgs e)
        {
            _status.SetOperationBegin("RTK Survey end");
            _rtk.BeginEndSurvey(OnEndSurveyCompleted);
        }

        /// <summary>
        /// Same pattern as the other completion callbacks: marshal to the UI thread, then End and
        /// report.
        /// </summary>
        private void OnEndSurveyCompleted(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<IAsyncResult>(OnEndSurveyCompleted), ar);
                return;
            }

            try
            {
                _rtk.EndEndSurvey(ar);
                _status.SetOperationSuccess("RTK Survey end");
            }
            catch (Exception ex)
            {
                _status.SetOperationFail("RTK Survey end", ex);
            }
        }

        /// <summary>
        /// Triggered by Alt+S. Any exception, including one from reading an empty panel, is
        /// reported as a failed save.
        /// </summary>
        private void SaveConfiguration()
        {
            try
            {
                var linkParameter = LinkParameter;
                var correctionDataSource = CorrectionDataSource;
                // The suggested name is linkType_sourceType_count. With two saved entries, for
                // example, it ends in "_2".
                var name = Interaction.InputBox("Configuration Name", "Save Configuration",
                    String.Format("{0}_{1}_{2}", linkParameter.Type.ToString(), correctionDataSource.Type.ToString(),
                        _rtkConfigurationList.Count));

                // Interaction.InputBox returns an empty string when the user cancels, so nothing
                // is saved.
                if (String.IsNullOrEmpty(name)) return;

                var configuration  = new RtkConfiguration(name, linkParameter, correctionDataSource);

                // Saving under an existing name replaces that entry, and the new one is appended
                // at the end of the list.
                var conflict =
                    _rtkConfigurationList.Find(configuration1 => configuration1.Name == name);

                if (conflict != null)
                    _rtkConfigurationList.Remove(conflict);
                
                _rtkConfigurationList.Add(configuration);
                // Writes the whole list each time, then refreshes the combo so the new entry can
                // be chosen.
                _rtkConfigurationManager.SaveToXml(_rtkConfigurationList);
                PopulateConfigCombo();
            }
            catch (Exception ex)
            {
                _status.SetOperationFail("Save configuration", ex);
            }
        }

        /// <summary>
        /// Applies a saved configuration. SelectedItem is null whenever PopulateConfigCombo resets
        /// the index, so a refresh applies nothing.
        /// </summary>
        private void ComboBoxConfigsSelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxConfigs.SelectedItem == null) return;

            var configuration = (RtkConfiguration) comboBoxConfigs.SelectedItem;
            if (configuration == null || configuration.LinkParameter == null || configuration.CorrectionDataSource == null)
                return;

            var linkParameter = configuration.LinkParameter;
            var correctionDataSource = configuration.CorrectionDataSource;
            // Setting the combos builds default controls through their change handlers; the
            // Update calls then replace those controls with ones filled from the saved values.
            comboBoxLinkParameterTypes.SelectedItem = linkParameter.Type;
            // UpdateLinkParameter refills the correction type combo and selects a type, which
            // rebuilds the correction source control with defaults, so the saved source type and
            // correction source must be applied after this call, not before it.
            UpdateLinkParameter(linkParameter);
            comboBoxCorrectionDataSourceType.SelectedItem = correctionDataSource.Type;
            UpdateCorrectionDataSource(correctionDataSource);
        }

        #endregion
        /// <summary>
        /// Loads the configurations for this survey. A null result hides the combo and starts an
        /// empty list, so later saves still work.
        /// </summary>
        private void LoadSavedSettings()
        {
            _rtkConfigurationList = _rtkConfigurationManager.LoadFromXml(_rtk);
            if (_rtkConfigurationList == null)
            {
                comboBoxConfigs.Visible = false;
                _rtkConfigurationList = new RtkConfigurationList();
                return;
            }

            PopulateConfigCombo();
        }

        /// <summary>
        /// Resetting the index before and after the refill keeps the configs handler from applying
        /// an entry. Making the combo visible shows it after the first save.
        /// </summary>
        private void PopulateConfigCombo()
        {
            comboBoxConfigs.SelectedIndex = -1;
            comboBoxConfigs.Items.Clear();
            foreach (var configuration in _rtkConfigurationList)
                comboBoxConfigs.Items.Add(configuration);

            comboBoxConfigs.SelectedIndex = -1;
            comboBoxConfigs.Visible = true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Alt+S saves the current settings. The key still goes to the base handler, and the
            // base result is returned.
            if (keyData == (Keys.Alt | Keys.S))
            {
                SaveConfiguration();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Disposes the designer container when present, then lets the base class dispose the
        /// control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-column table: two 50% columns hold the link and correction panels, and a
        /// fixed 176-pixel column holds the connect panel across the first two rows. A 20-pixel
        /// third row holds the configs combo, which starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxLinkParameterTypes = new ComboBox();
            this.buttonEndSurvey = new Button();
            this.buttonStartSurvey = new Button();
            this.labelSurveyState = new Label();
            this.textBoxSurveyState = new TextBox();
            this.comboBoxCorrectionDataSourceType = new ComboBox();
            this.panelLinkParameter = new Panel();
            this.panelCorrectionDataSource = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panelConnect = new Panel();
            this.buttonDisconnectCorrectionSource = new Button();
            this.groupBoxRtkFeatures = new GroupBox();
            this.buttonCancel = new Button();
            this.panelCorrectionDataSourceType = new Panel();
            this.labelCorrectionDataSourceType = new Label();
            this.panelLinkType = new Panel();
            this.label1 = new Label();
            this.comboBoxConfigs = new ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelConnect.SuspendLayout();
            this.panelCorrectionDataSourceType.SuspendLayout();
            this.panelLinkType.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxLinkParameterTypes
            // 
            this.comboBoxLinkParameterTypes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxLinkParameterTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLinkParameterTypes.FormattingEnabled = true;
            this.comboBoxLinkParameterTypes.Location = new System.Drawing.Point(26, 26);
            this.comboBoxLinkParameterTypes.Name = "comboBoxLinkParameterTypes";
            this.comboBoxLinkParameterTypes.Size = new System.Drawing.Size(153, 21);
            this.comboBoxLinkParameterTypes.TabIndex = 1;
            this.comboBoxLinkParameterTypes.SelectedIndexChanged += new EventHandler(this.ComboBoxLinkParameterTypesOnSelectedIndexChanged);
            // 
            // buttonEndSurvey
            // 
            this.buttonEndSurvey.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonEndSurvey.Location = new System.Drawing.Point(3, 362);
            this.buttonEndSurvey.Name = "buttonEndSurvey";
            this.buttonEndSurvey.Size = new System.Drawing.Size(171, 23);
            this.buttonEndSurvey.TabIndex = 3;
            this.buttonEndSurvey.Text = "End";
            this.buttonEndSurvey.UseVisualStyleBackColor = true;
            this.buttonEndSurvey.Click += new EventHandler(this.ButtonEndSurveyOnClick);
            // 
            // buttonStartSurvey
            // 
            this.buttonStartSurvey.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonStartSurvey.Location = new System.Drawing.Point(3, 304);
            this.buttonStartSurvey.Name = "buttonStartSurvey";
            this.buttonStartSurvey.Size = new System.Drawing.Size(171, 23);
            this.buttonStartSurvey.TabIndex = 4;
            this.buttonStartSurvey.Text = "Start";
            this.buttonStartSurvey.UseVisualStyleBackColor = true;
            this.buttonStartSurvey.Click += new EventHandler(this.ButtonStartSurveyOnClick);
            // 
            // labelSurveyState
            // 
            this.labelSurveyState.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.labelSurveyState.AutoSize = true;
            this.labelSurveyState.Location = new System.Drawing.Point(3, 400);
            this.labelSurveyState.Name = "labelSurveyState";
            this.labelSurveyState.Size = new System.Drawing.Size(71, 13);
            this.labelSurveyState.TabIndex = 5;
            this.labelSurveyState.Text = "Survey State:";
            // 
            // textBoxSurveyState
            // 
            this.textBoxSurveyState.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxSurveyState.Location = new System.Drawing.Point(8, 416);
            this.textBoxSurveyState.Name = "textBoxSurveyState";
            this.textBoxSurveyState.ReadOnly = true;
            this.textBoxSurveyState.Size = new System.Drawing.Size(166, 20);
            this.textBoxSurveyState.TabIndex = 6;
            // 
            // comboBoxCorrectionDataSourceType
            // 
            this.comboBoxCorrectionDataSourceType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxCorrectionDataSourceType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCorrectionDataSourceType.FormattingEnabled = true;
            this.comboBoxCorrectionDataSourceType.Location = new System.Drawing.Point(26, 26);
            this.comboBoxCorrectionDataSourceType.Name = "comboBoxCorrectionDataSourceType";
            this.comboBoxCorrectionDataSourceType.Size = new System.Drawing.Size(151, 21);
            this.comboBoxCorrectionDataSourceType.TabIndex = 8;
            this.comboBoxCorrectionDataSourceType.SelectedIndexChanged += new EventHandler(this.ComboBoxCorrectionDataSourceOnSelectedIndexChanged);
            // 
            // panelLinkParameter
            // 
            this.panelLinkParameter.AutoSize = true;
            this.panelLinkParameter.Dock = DockStyle.Fill;
            this.panelLinkParameter.Location = new System.Drawing.Point(4, 95);
            this.panelLinkParameter.Name = "panelLinkParameter";
            this.panelLinkParameter.Size = new System.Drawing.Size(204, 342);
            this.panelLinkParameter.TabIndex = 2;
            this.panelLinkParameter.Text = "Link Parameter";
            // 
            // panelCorrectionDataSource
            // 
            this.panelCorrectionDataSource.AutoSize = true;
            this.panelCorrectionDataSource.Dock = DockStyle.Fill;
            this.panelCorrectionDataSource.Location = new System.Drawing.Point(215, 95);
            this.panelCorrectionDataSource.Name = "panelCorrectionDataSource";
            this.panelCorrectionDataSource.Size = new System.Drawing.Size(204, 342);
            this.panelCorrectionDataSource.TabIndex = 8;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 176F));
            this.tableLayoutPanel1.Controls.Add(this.panelConnect, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelCorrectionDataSource, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelCorrectionDataSourceType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelLinkParameter, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelLinkType, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxConfigs, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(601, 462);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // panelConnect
            // 
            this.panelConnect.Controls.Add(this.groupBoxRtkFeatures);
            this.panelConnect.Controls.Add(this.buttonCancel);
            this.panelConnect.Controls.Add(this.textBoxSurveyState);
            this.panelConnect.Controls.Add(this.buttonStartSurvey);
            this.panelConnect.Controls.Add(this.labelSurveyState);
            this.panelConnect.Controls.Add(this.buttonEndSurvey);
            this.panelConnect.Dock = DockStyle.Fill;
            this.panelConnect.Location = new System.Drawing.Point(423, 1);
            this.panelConnect.Margin = new Padding(0);
            this.panelConnect.Name = "panelConnect";
            this.tableLayoutPanel1.SetRowSpan(this.panelConnect, 2);
            this.panelConnect.Size = new System.Drawing.Size(177, 439);
            this.panelConnect.TabIndex = 2;
            // 
            // buttonDisconnectCorrectionSource
            // 
            this.buttonDisconnectCorrectionSource.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonDisconnectCorrectionSource.Location = new System.Drawing.Point(26, 53);
            this.buttonDisconnectCorrectionSource.Name = "buttonDisconnectCorrectionSource";
            this.buttonDisconnectCorrectionSource.Size = new System.Drawing.Size(153, 25);
            this.buttonDisconnectCorrectionSource.TabIndex = 9;
            this.buttonDisconnectCorrectionSource.Text = "Disconnect";
            this.buttonDisconnectCorrectionSource.UseVisualStyleBackColor = true;
            this.buttonDisconnectCorrectionSource.Click += new EventHandler(this.buttonDisconnectCorrectionSource_Click);
            // 
            // groupBoxRtkFeatures
            // 
            this.groupBoxRtkFeatures.AutoSize = true;
            this.groupBoxRtkFeatures.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.groupBoxRtkFeatures.Dock = DockStyle.Top;
            this.groupBoxRtkFeatures.Location = new System.Drawing.Point(0, 0);
            this.groupBoxRtkFeatures.Name = "groupBoxRtkFeatures";
            this.groupBoxRtkFeatures.Size = new System.Drawing.Size(177, 19);
            this.groupBoxRtkFeatures.TabIndex = 8;
            this.groupBoxRtkFeatures.TabStop = false;
            this.groupBoxRtkFeatures.Text = "Rtk Features";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonCancel.Location = new System.Drawing.Point(3, 333);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(171, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel Start";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.ButtonCancelOnClick);
            // 
            // panelCorrectionDataSourceType
            // 
            this.panelCorrectionDataSourceType.Controls.Add(this.comboBoxCorrectionDataSourceType);
            this.panelCorrectionDataSourceType.Controls.Add(this.labelCorrectionDataSourceType);
            this.panelCorrectionDataSourceType.Dock = DockStyle.Fill;
            this.panelCorrectionDataSourceType.Location = new System.Drawing.Point(215, 4);
            this.panelCorrectionDataSourceType.Name = "panelCorrectionDataSourceType";
            this.panelCorrectionDataSourceType.Size = new System.Drawing.Size(204, 84);
            this.panelCorrectionDataSourceType.TabIndex = 1;
            // 
            // labelCorrectionDataSourceType
            // 
            this.labelCorrectionDataSourceType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelCorrectionDataSourceType.AutoSize = true;
            this.labelCorrectionDataSourceType.Location = new System.Drawing.Point(3, 10);
            this.labelCorrectionDataSourceType.Name = "labelCorrectionDataSourceType";
            this.labelCorrectionDataSourceType.Size = new System.Drawing.Size(148, 13);
            this.labelCorrectionDataSourceType.TabIndex = 8;
            this.labelCorrectionDataSourceType.Text = "Correction Data Source Type:";
            // 
            // panelLinkType
            // 
            this.panelLinkType.Controls.Add(this.buttonDisconnectCorrectionSource);
            this.panelLinkType.Controls.Add(this.label1);
            this.panelLinkType.Controls.Add(this.comboBoxLinkParameterTypes);
            this.panelLinkType.Dock = DockStyle.Fill;
            this.panelLinkType.Location = new System.Drawing.Point(4, 4);
            this.panelLinkType.Name = "panelLinkType";
            this.panelLinkType.Size = new System.Drawing.Size(204, 84);
            this.panelLinkType.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Link Type:";
            // 
            // comboBoxConfigs
            // 
            this.comboBoxConfigs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxConfigs.FormattingEnabled = true;
            this.comboBoxConfigs.Location = new System.Drawing.Point(4, 444);
            this.comboBoxConfigs.Name = "comboBoxConfigs";
            this.comboBoxConfigs.Size = new System.Drawing.Size(204, 21);
            this.comboBoxConfigs.TabIndex = 9;
            this.comboBoxConfigs.Visible = false;
            this.comboBoxConfigs.SelectedIndexChanged += new EventHandler(this.ComboBoxConfigsSelectedIndexChanged);
            // 
            // RtkConnectionSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "RtkConnectionSettingsControl";
            this.Size = new System.Drawing.Size(601, 462);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelConnect.ResumeLayout(false);
            this.panelConnect.PerformLayout();
            this.panelCorrectionDataSourceType.ResumeLayout(false);
            this.panelCorrectionDataSourceType.PerformLayout();
            this.panelLinkType.ResumeLayout(false);
            this.panelLinkType.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
