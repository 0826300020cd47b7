/*
 * Lists the kinds of power source the power interface reports, shows one control per source of the
 * chosen kind, and shows the current power source in its own panel. The constructor probes four
 * kinds and keeps only those with at least one source, each paired with a delegate that queries
 * that kind again. OnLoad fills the combo box and selects the first entry, which loads that kind's
 * controls. The current-source panel is rebuilt on a button click or on the interface's
 * CurrentPowerSourceChanged event, which is marshalled to the UI thread. Child controls come from
 * PowerSourceControlFactory, and this control disposes them when it replaces them or is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Power;
using Brimeto.Ssi.SampleApp.Controls.PowerSources;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Fixes UCBase's generic argument to ISsiPower, and UCPower derives from it.
    /// </summary>
    internal class UCPowerBase : UCBase<ISsiPower>
    {
        public UCPowerBase()
        {
        }

        protected UCPowerBase(IStatusDisplay status, ISsiPower power)
            : base(status, power)
        {
        }
    }

    internal class UCPower : UCPowerBase
    {
        /// <summary>
        /// Pairs a combo box label with a query for one kind of power source.
        /// </summary>
        private class KnownPowerSource
        {
            public string Name { get; set; }
            /// <summary>
            /// Receives the power interface and returns that kind's sources, cast to IPowerSource
            /// so one factory call handles every kind.
            /// </summary>
            public Func<ISsiPower, IEnumerable<IPowerSource>> GetPowerSources { get; set; }

            /// <summary>
            /// The combo box has no DisplayMember set, so it shows each item's ToString; returning
            /// Name makes the label appear.
            /// </summary>
            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// Filled only in the constructor, in a fixed order; OnLoad copies it into the combo box.
        /// </summary>
        private readonly List<KnownPowerSource> _powerSources = new List<KnownPowerSource>();
        /// <summary>
        /// Null before the first current-source query and after clearing.
        /// </summary>
        private PowerSourceControl _currentPowerSourceControl;
        /// <summary>
        /// Null until a kind is loaded and after clearing; otherwise it holds exactly the controls
        /// in the flow panel.
        /// </summary>
        private PowerSourceControl[] _powerSourceControls;

        /// <summary>
        /// Kinds are probed only once, so a kind that starts reporting sources later is never
        /// listed. For example, if only external power and a radio battery report sources, the list
        /// holds "External Power" then "Radio Battery".
        /// </summary>
        public UCPower(IStatusDisplay status, ISsiPower power)
            : base(status, power)
        {
            InitializeComponent();
            // Any() only tests for presence; the stored delegate queries again each time the kind
            // is selected, so the shown sources are never stale from construction.
            if (power.GetPowerSources<IExternalPower>().Any())
            {
                _powerSources.Add(
                    new KnownPowerSource
                        {
                            Name = "External Power",
                            GetPowerSources = powerSrcType =>
                                powerSrcType.GetPowerSources<IExternalPower>().Cast<IPowerSource>()
                        });
            }
            if (power.GetPowerSources<IInternalBattery>().Any())
            {
                _powerSources.Add(
                    new KnownPowerSource
                        {
                            Name = "Internal Battery",
                            GetPowerSources = powerSrcType =>
                                powerSrcType.GetPowerSources<IInternalBattery>().Cast<IPowerSource>()
                        });
            }
            if (power.GetPowerSources<IRadioBattery>().Any())
            {
                _powerSources.Add(
                    new KnownPowerSource
                        {
                            Name = "Radio Battery",
                            GetPowerSources = powerSrcType =>
                                powerSrcType.GetPowerSources<IRadioBattery>().Cast<IPowerSource>()
                        });
            }
            if (power.GetPowerSources<IGnssBaseBattery>().Any())
            {
                _powerSources.Add(
                    new KnownPowerSource
                        {
                            Name = "Gnss Base Battery",
                            GetPowerSources = powerSrcType =>
                                powerSrcType.GetPowerSources<IGnssBaseBattery>().Cast<IPowerSource>()
                        });
            }
        }

        /// <summary>
        /// Subscribes before filling the combo box. Setting SelectedIndex from -1 to 0 raises
        /// SelectedIndexChanged, which loads the first kind. With no kinds the box stays empty and
        /// nothing is queried. The current-source panel stays empty until the event fires or the
        /// button is clicked.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _Interface.CurrentPowerSourceChanged += InterfaceOnCurrentPowerSourceChanged;
            foreach (var knownPowerSource in _powerSources)
            {
                _comboBoxPowerSourceTypes.Items.Add(knownPowerSource);
            }
            if (_comboBoxPowerSourceTypes.Items.Count > 0)
            {
                _comboBoxPowerSourceTypes.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Unsubscribes first so the interface no longer calls into this control, then disposes the
        /// owned child controls before the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _Interface.CurrentPowerSourceChanged -= InterfaceOnCurrentPowerSourceChanged;
                ClearCurrentPowerSourceControl();
                ClearPowerSourceControls();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The event may arrive on another thread. Invoke re-enters this handler on the UI thread
        /// and waits for it. The IsDisposed check stops late events from touching a disposed
        /// control. The text box records the local time of the change before the panel is rebuilt.
        /// </summary>
        private void InterfaceOnCurrentPowerSourceChanged(object sender, PowerSourceEventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler<PowerSourceEventArgs>(InterfaceOnCurrentPowerSourceChanged),
                       sender, e);
                return;
            }
            if (IsDisposed)
            {
                return;
            }
            _textBoxLastChange.Text = DateTime.Now.ToLongTimeString();
            QueryAndSetCurrentPowerSource();
        }

        private void ComboBoxPowerSourceTypesOnSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected, and the `as` cast gives null for any
            // other type, so both cases return early.
            var knownPowerSource = _comboBoxPowerSourceTypes.SelectedItem as KnownPowerSource;
            if (knownPowerSource == null)
            {
                return;
            }
            QueryAndSetPowerSources(knownPowerSource);
        }

        private void ButtonGetCurrentPowerSourcesOnClick(object sender, EventArgs e)
        {
            QueryAndSetCurrentPowerSource();
        }

        /// <summary>
        /// ToArray runs the lazy query and the factory before anything is replaced. If either
        /// throws, the old controls stay in place and the failure goes to the status display.
        /// </summary>
        private void QueryAndSetPowerSources(KnownPowerSource powerSource)
        {
            try
            {
                _Status.SetOperationBegin("Get power sources");
                var powerSources = powerSource.GetPowerSources(_Interface);
                var powerSourceControls =
                    powerSources.Select(source => PowerSourceControlFactory.CreatePowerSourceControl(source));
                SetPowerSourceControls(powerSourceControls.ToArray());
                UpdateAllPowerSourceControls();
                _Status.SetOperationSuccess("Get power sources");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("Get power sources", ex);
            }
        }

        /// <summary>
        /// Builds a new control on every call instead of reusing the old one. Status reporting and
        /// exception handling are left to the caller. It also refreshes the list controls, not only
        /// the current one.
        /// </summary>
        private void QueryAndSetCurrentPowerSource()
        {
            var currentPowerSorce = _Interface.CurrentPowerSource;
            var powerSourceControl = PowerSourceControlFactory.CreatePowerSourceControl(currentPowerSorce);
            SetCurrentPowerSourceControl(powerSourceControl);
            UpdateAllPowerSourceControls();
        }

        /// <summary>
        /// Either set of controls may be absent, for example when no kind was selected yet, so each
        /// is checked for null.
        /// </summary>
        private void UpdateAllPowerSourceControls()
        {
            if (_currentPowerSourceControl != null)
            {
                _currentPowerSourceControl.UpdateControls();
            }
            if (_powerSourceControls != null)
            {
                foreach (var powerSourceControl in _powerSourceControls)
                {
                    powerSourceControl.UpdateControls();
                }
            }
        }

        /// <summary>
        /// Takes ownership of the array. The previous controls are removed and disposed before the
        /// new ones are added.
        /// </summary>
        private void SetPowerSourceControls(PowerSourceControl[] powerSourceControls)
        {
            ClearPowerSourceControls();
            foreach (var powerSourceControl in powerSourceControls)
            {
                _flowLayoutPanelPowerSourceControls.Controls.Add(powerSourceControl);
            }
            _powerSourceControls = powerSourceControls;
        }

        /// <summary>
        /// Controls.Clear only detaches the children and does not dispose them, so the old controls
        /// are disposed explicitly.
        /// </summary>
        private void ClearPowerSourceControls()
        {
            _flowLayoutPanelPowerSourceControls.Controls.Clear();
            if (_powerSourceControls != null)
            {
                foreach (var oldPowerSourceControl in _powerSourceControls)
                {
                    oldPowerSourceControl.Dispose();
                }    
            }
            _powerSourceControls = null;
        }

        /// <summary>
        /// Dock Fill makes the new control fill the panel, so it resizes with the panel's anchors.
        /// </summary>
        private void SetCurrentPowerSourceControl(PowerSourceControl powerSourceControl)
        {
            ClearCurrentPowerSourceControl();
            powerSourceControl.Dock = DockStyle.Fill;
            _panelCurrentPowerSourceControl.Controls.Add(powerSourceControl);
            _currentPowerSourceControl = powerSourceControl;
        }

        /// <summary>
        /// Same detach-then-dispose order as ClearPowerSourceControls, applied to the single
        /// current control.
        /// </summary>
        private void ClearCurrentPowerSourceControl()
        {
            _panelCurrentPowerSourceControl.Controls.Clear();
            if (_currentPowerSourceControl != null)
            {
                _currentPowerSourceControl.Dispose();
            }
            _currentPowerSourceControl = null;
        }

        #region Designer code

        private GroupBox _groupBoxCurrentPowerSource;
        private GroupBox _groupBoxGetPowerSources;
        private ComboBox _comboBoxPowerSourceTypes;
        private FlowLayoutPanel _flowLayoutPanelPowerSourceControls;
        private Button _buttonGetCurrentPowerSources;
        private Panel _panelCurrentPowerSourceControl;
        private Label _labelLastChange;
        private TextBox _textBoxLastChange;

        private IContainer components = null;

        /// <summary>
        /// Besides the layout, this wires the button's Click and the combo box's
        /// SelectedIndexChanged handlers, so it must run before OnLoad sets the selection.
        /// </summary>
        private void InitializeComponent()
        {
            _groupBoxCurrentPowerSource = new GroupBox();
            _textBoxLastChange = new TextBox();
            _labelLastChange = new Label();
            _panelCurrentPowerSourceControl = new Panel();
            _buttonGetCurrentPowerSources = new Button();
            _groupBoxGetPowerSources = new GroupBox();
            _flowLayoutPanelPowerSourceControls = new FlowLayoutPanel();
            _comboBoxPowerSourceTypes = new ComboBox();
            _groupBoxCurrentPowerSource.SuspendLayout();
            _groupBoxGetPowerSources.SuspendLayout();
            SuspendLayout();
            // 
            // _groupBoxCurrentPowerSource
            // 
            _groupBoxCurrentPowerSource.Controls.Add(_textBoxLastChange);
            _groupBoxCurrentPowerSource.Controls.Add(_labelLastChange);
            _groupBoxCurrentPowerSource.Controls.Add(_panelCurrentPowerSourceControl);
            _groupBoxCurrentPowerSource.Controls.Add(_buttonGetCurrentPowerSources);
            _groupBoxCurrentPowerSource.Location = new Point(3, 3);
            _groupBoxCurrentPowerSource.Name = "_groupBoxCurrentPowerSource";
            _groupBoxCurrentPowerSource.Size = new Size(420, 226);
            _groupBoxCurrentPowerSource.TabIndex = 7;
            _groupBoxCurrentPowerSource.TabStop = false;
            _groupBoxCurrentPowerSource.Text = "Current Power Source";
            // 
            // _textBoxLastChange
            // 
            _textBoxLastChange.Location = new Point(233, 21);
            _textBoxLastChange.Name = "_textBoxLastChange";
            _textBoxLastChange.ReadOnly = true;
            _textBoxLastChange.Size = new Size(100, 20);
            _textBoxLastChange.TabIndex = 11;
            // 
            // _labelLastChange
            // 
            _labelLastChange.AutoSize = true;
            _labelLastChange.Location = new Point(157, 24);
            _labelLastChange.Name = "_labelLastChange";
            _labelLastChange.Size = new Size(70, 13);
            _labelLastChange.TabIndex = 10;
            _labelLastChange.Text = "Last Change:";
            // 
            // _panelCurrentPowerSourceControl
            // 
            _panelCurrentPowerSourceControl.Anchor =
                AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _panelCurrentPowerSourceControl.Location = new Point(6, 48);
            _panelCurrentPowerSourceControl.MinimumSize = new Size(100, 100);
            _panelCurrentPowerSourceControl.Name = "_panelCurrentPowerSourceControl";
            _panelCurrentPowerSourceControl.Size = new Size(408, 172);
            _panelCurrentPowerSourceControl.TabIndex = 9;
            // 
            // _buttonGetCurrentPowerSources
            // 
            _buttonGetCurrentPowerSources.Location = new Point(6, 19);
            _buttonGetCurrentPowerSources.Name = "_buttonGetCurrentPowerSources";
            _buttonGetCurrentPowerSources.Size = new Size(145, 23);
            _buttonGetCurrentPowerSources.TabIndex = 9;
            _buttonGetCurrentPowerSources.Text = "Get Current Power Source";
            _buttonGetCurrentPowerSources.UseVisualStyleBackColor = true;
            _buttonGetCurrentPowerSources.Click += ButtonGetCurrentPowerSourcesOnClick;
            // 
            // _groupBoxGetPowerSources
            // 
            _groupBoxGetPowerSources.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left |
                                              AnchorStyles.Right;
            _groupBoxGetPowerSources.Controls.Add(_flowLayoutPanelPowerSourceControls);
            _groupBoxGetPowerSources.Controls.Add(_comboBoxPowerSourceTypes);
            _groupBoxGetPowerSources.Location = new Point(3, 235);
            _groupBoxGetPowerSources.Name = "_groupBoxGetPowerSources";
            _groupBoxGetPowerSources.Size = new Size(420, 312);
            _groupBoxGetPowerSources.TabIndex = 8;
            _groupBoxGetPowerSources.TabStop = false;
            _groupBoxGetPowerSources.Text = "Get Power Sources";
            // 
            // _flowLayoutPanelPowerSourceControls
            // 
            _flowLayoutPanelPowerSourceControls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left |
                                                         AnchorStyles.Right;
            _flowLayoutPanelPowerSourceControls.Location = new Point(6, 47);
            _flowLayoutPanelPowerSourceControls.Name = "_flowLayoutPanelPowerSourceControls";
            _flowLayoutPanelPowerSourceControls.Size = new Size(408, 259);
            _flowLayoutPanelPowerSourceControls.TabIndex = 9;
            // 
            // _comboBoxPowerSourceTypes
            // 
            _comboBoxPowerSourceTypes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _comboBoxPowerSourceTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboBoxPowerSourceTypes.FormattingEnabled = true;
            _comboBoxPowerSourceTypes.Location = new Point(6, 19);
            _comboBoxPowerSourceTypes.Name = "_comboBoxPowerSourceTypes";
            _comboBoxPowerSourceTypes.Size = new Size(408, 21);
            _comboBoxPowerSourceTypes.TabIndex = 9;
            _comboBoxPowerSourceTypes.SelectedIndexChanged += ComboBoxPowerSourceTypesOnSelectedIndexChanged;
            // 
            // UCPower
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_groupBoxGetPowerSources);
            Controls.Add(_groupBoxCurrentPowerSource);
            Name = "UCPower";
            Size = new Size(435, 560);
            _groupBoxCurrentPowerSource.ResumeLayout(false);
            _groupBoxCurrentPowerSource.PerformLayout();
            _groupBoxGetPowerSources.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
