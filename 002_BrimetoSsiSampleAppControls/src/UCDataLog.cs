/*
 * A WinForms user control that lets the operator pick a survey log session type, fill in the
 * logging parameters that type supports, and start or end a survey through the base class's
 * _Interface, with progress reported to _Status. Start collects the visible fields into a
 * LogSettings and calls BeginStartSurvey. Its completion callback moves to the UI thread and
 * stores the returned session in SurveyLogSession. That setter swaps the session panel in
 * groupBoxSession, and ending a survey clears it the same way. On load the combo boxes are filled,
 * and the session panel and field values are restored when current settings or a running
 * exterior-orientation session exist.
 */
using System;
using System.Windows.Forms;

using Brimeto.Ssi.Interfaces.Gnss.DataLog;
using Brimeto.Ssi.SampleApp.Controls.DataLog;
using Brimeto.Ssi.SampleApp.Utility;

namespace Brimeto.Ssi.SampleApp.Controls
{
    internal class UCDataLog : UCDataLogBase
    {
        /// <summary>
        /// Backing field for SurveyLogSession. Assign through the property instead, so the session
        /// panel stays in step with the session.
        /// </summary>
        private ISurveyLogSession _surveyLogSession;

        private System.ComponentModel.IContainer components;
        private ComboBox comboBoxSessionTypes;
        private Button buttonStartSurvey;
        private GroupBox groupBoxSurvey;
        private GroupBox groupBoxSession;
        private Button buttonEndSurvey;
        private NumericUpDown numericInterval;
        protected NumericUpDown numericAntennaHeight;
        private Label labelAntnaHeight;
        private Label labelMeasuredTo;
        protected ComboBox comboBoxMethods;
        private NumericUpDown numericUpDownDuration;
        private DateTimePicker dateTimePickerLogStart;
        private TextBox textBoxPointCode;
        private Label labelName;
        private TextBox textBoxPointName;
        private GroupBox groupBoxSessionType;
        private GroupBox groupBoxLogginDuration;
        private GroupBox groupBoxlogInterval;
        private GroupBox groupBoxLogStartTime;
        private GroupBox groupBoxPoint;
        private GroupBox groupBoxAntenna;
        private Label label1;
        private Panel panel1;
        private GroupBox groupBoxFastStaticTime;
        private NumericUpDown numericUpDown4SVTime;
        private Label label4;
        private NumericUpDown numericUpDown6PSVTime;
        private Label label3;
        private NumericUpDown numericUpDown5SVTime;
        private Label label2;
 
        /// <summary>
        /// InitializeComponent is not called here, so every control field stays null.
        /// </summary>
        public UCDataLog()
        {
        }

        /// <summary>
        /// The base receives both services before InitializeComponent builds the child controls.
        /// </summary>
        public UCDataLog(IStatusDisplay statusDisplay, ISsiDataLogSurvey dataLog)
            : base(statusDisplay,  dataLog)
        {
            this.InitializeComponent();
        }

        private ISurveyLogSession SurveyLogSession
        {
            get { return this._surveyLogSession; }
            // A non-null session rebuilds the panel for its type, and null empties the panel. A
            // failed start and a successful end both assign null.
            set
            {
                _surveyLogSession = value;
                if (_surveyLogSession != null)
                    ShowSurveyLogSessionControl();
                else
                    RemoveSurveyLogSessionControl();
            }
        }

        private void RemoveSurveyLogSessionControl()
        {
            // The removed session control is disposed, which detaches it from its session.
            var removed = new Control[groupBoxSession.Controls.Count];
            // The children are copied out before Clear so they can still be disposed afterwards.
            // Clear alone would only detach them from the group box.
            groupBoxSession.Controls.CopyTo(removed, 0);
            groupBoxSession.Controls.Clear();
            foreach (var control in removed)
                control.Dispose();
        }

        private void ShowSurveyLogSessionControl()
        {
            // Static and StaticSingle share UCStaticSingleSession. The casts throw
            // InvalidCastException if the session object lacks the matching interface.
            if (SurveyLogSession.SurveyLogSessionType == SurveyLogSessionType.Static
                || SurveyLogSession.SurveyLogSessionType == SurveyLogSessionType.StaticSingle)
            {
                // Each branch empties the group box first, so at most one session panel is hosted
                // at a time.
                RemoveSurveyLogSessionControl();
                
                UCStaticSingleSession ctrl = new UCStaticSingleSession(
                    (IStaticSingleSurveyLogSession)SurveyLogSession,_Status);
                ctrl.Dock = DockStyle.Fill;
                
                groupBoxSession.Controls.Add(ctrl);
            }
            else if (SurveyLogSession.SurveyLogSessionType == SurveyLogSessionType.FastStatic)
            {
                RemoveSurveyLogSessionControl();

                UCFastStaticSession ctrl = new UCFastStaticSession(
                    (IFastStaticSurveyLogSession)SurveyLogSession, _Status);
                ctrl.Dock = DockStyle.Fill;

                groupBoxSession.Controls.Add(ctrl);

            }
            else
            {
                // Any other type, for example the exterior-orientation types, gets the generic
                // UCSurveyLogSession panel.
                RemoveSurveyLogSessionControl();
                
                UCSurveyLogSession sessionControl = new UCSurveyLogSession(SurveyLogSession,_Status);
                sessionControl.Dock = DockStyle.Fill;
             
                groupBoxSession.Controls.Add(sessionControl);
            
            }

            // Without current settings, the session type combo keeps whatever the user selected.
            if (_Interface.CurrentLogSettings == null)
                return;

            //show the log session type
            comboBoxSessionTypes.SelectedItem = _Interface.CurrentLogSettings.LogSessionType;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //list supported session
            comboBoxSessionTypes.Items.Clear();
            // SelectedIndex = 0 below throws ArgumentOutOfRangeException if no types are
            // supported. Selecting an item raises SelectedIndexChanged, which sets which parameter
            // groups are visible.
            foreach (SurveyLogSessionType t in _Interface.ListSupportedSessionTypes())
                comboBoxSessionTypes.Items.Add(t);

            comboBoxSessionTypes.SelectedIndex = 0;

            //list supported arp height measurement methods 


            comboBoxMethods.Items.Clear();
            // Lists every MeasurementMethod value, with Vertical as the default.
            foreach (MeasurementMethod m in Enum.GetValues(typeof(MeasurementMethod)))
                comboBoxMethods.Items.Add(m);

            comboBoxMethods.SelectedItem = MeasurementMethod.Vertical;


            // Shifts the picker's initial local time to UTC to match its "(UTC)" caption.
            // ToUniversalTime treats an Unspecified kind as local too.
            dateTimePickerLogStart.Value = dateTimePickerLogStart.Value.ToUniversalTime();

            // With no current settings, loading continues only while a running session is
            // Unoccupied or OccupiedExteriorOrientation. Otherwise the control keeps its defaults
            // and shows no session panel.
            if (_Interface.CurrentLogSettings == null)
            {
                if (_Interface.RunningSurveyLogSession == null
                    || (_Interface.RunningSurveyLogSession !=null 
                        &&
                    (_Interface.RunningSurveyLogSession.SurveyLogSessionType !=
                     SurveyLogSessionType.UnoccupiedExteriorOrientation
                     &&
                     _Interface.RunningSurveyLogSession.SurveyLogSessionType !=
                     SurveyLogSessionType.OccupiedExteriorOrientation)))

                    return;
            }

            // If settings exist but nothing is running, this assigns null and leaves the session
            // area empty.
            this.SurveyLogSession = _Interface.RunningSurveyLogSession;

            // Covers the exterior-orientation case without settings: the panel is shown but there
            // are no values to copy.
            if (_Interface.CurrentLogSettings == null)
                return;

            // Each field is overwritten only when the settings carry that parameter, so absent
            // ones keep their designer defaults.
            if (_Interface.CurrentLogSettings.HasLogParameter<ILogStartTimeParameter>(LogParameterType.LogStartTime))
                dateTimePickerLogStart.Value =
                    _Interface.CurrentLogSettings.GetLogParameter<ILogStartTimeParameter>(
                        LogParameterType.LogStartTime).StartTime;

            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum.
            // Here that range is 0..86400. The interval and antenna height controls keep the
            // default 0..100.
            if (_Interface.CurrentLogSettings.HasLogParameter<ILogDurationParameter>(LogParameterType.LogDuration))
                numericUpDownDuration.Value =
                    _Interface.CurrentLogSettings.GetLogParameter<ILogDurationParameter>(
                        LogParameterType.LogDuration).Duration;

            if (_Interface.CurrentLogSettings.HasLogParameter<ILogIntervalParameter>(LogParameterType.LogInterval))
                numericInterval.Value =
                    (decimal) _Interface.CurrentLogSettings.GetLogParameter<ILogIntervalParameter>(
                        LogParameterType.LogInterval).Interval;

            if (_Interface.CurrentLogSettings.HasLogParameter<ILogPointNameParameter>(LogParameterType.LogPointName))
                textBoxPointName.Text =
                    _Interface.CurrentLogSettings.GetLogParameter<ILogPointNameParameter>(LogParameterType.LogPointName).
                        Name;

            if (_Interface.CurrentLogSettings.HasLogParameter<ILogPointCodeParameter>(LogParameterType.LogPointCode))
                textBoxPointCode.Text =
                    _Interface.CurrentLogSettings.GetLogParameter<ILogPointCodeParameter>(LogParameterType.LogPointCode).
                        Code;

            if (_Interface.CurrentLogSettings.HasLogParameter<ILogAntennaHeightParameter>(
                LogParameterType.LogAntennaHeight))
            {
                ILogAntennaHeightParameter antParameter =
                    _Interface.CurrentLogSettings.GetLogParameter<ILogAntennaHeightParameter>(
                        LogParameterType.LogAntennaHeight);
                // The stored height is a double, converted to decimal for the control.
                // DecimalPlaces = 2 affects only how it is shown.
                numericAntennaHeight.Value = (decimal) antParameter.HeightConfiguration.AntennaHeight;
                comboBoxMethods.SelectedItem = antParameter.HeightConfiguration.MeasurementMethod;
            }

            if (_Interface.CurrentLogSettings.HasLogParameter<ILogFastStaticTimeParameter>(LogParameterType.LogFastStaticTime))
            {
                // The same parameter is fetched three times, once per satellite-count field.
                this.numericUpDown4SVTime.Value = _Interface.CurrentLogSettings.GetLogParameter<ILogFastStaticTimeParameter>(LogParameterType.LogFastStaticTime).Time4SV;
                this.numericUpDown5SVTime.Value = _Interface.CurrentLogSettings.GetLogParameter<ILogFastStaticTimeParameter>(LogParameterType.LogFastStaticTime).Time5SV;
                this.numericUpDown6PSVTime.Value = _Interface.CurrentLogSettings.GetLogParameter<ILogFastStaticTimeParameter>(LogParameterType.LogFastStaticTime).Time6SV;
            }
        }

        /// <summary>
        /// Builds a LogSettings from the form fields and starts the survey asynchronously.
        /// OnStartSurveyCompleted handles the outcome.
        /// </summary>
        private void ButtonStartSurveyOnClick(object sender, EventArgs e)
        {
            SurveyLogSessionType type = (SurveyLogSessionType)comboBoxSessionTypes.SelectedItem;
            //create parameters based on the fields filled

            //interval parameter always present

            ILogIntervalParameter interval =
                _Interface.CreateLogParameter<ILogIntervalParameter>(LogParameterType.LogInterval);
            // The interval is always sent, even for a type whose interval group is hidden, in
            // which case the hidden control's value is used.
            interval.Interval = (double) numericInterval.Value;

            var settings = new LogSettings(type,interval);


            _Status.SetOperationBegin("Start Survey");

            // Each optional parameter is added only when IsSupported is true for the chosen type.
            // This mirrors the group visibility set in ComboBoxSessionTypesSelectedIndexChanged.
            if (_Interface.IsSupported(type, LogParameterType.LogStartTime))
            {
                var logStart =
                    _Interface.CreateLogParameter<ILogStartTimeParameter>(LogParameterType.LogStartTime);
                logStart.StartTime = this.dateTimePickerLogStart.Value ;
                settings.Add(logStart);
            }

            if (_Interface.IsSupported(type, LogParameterType.LogDuration))
            {
                var duration =
                _Interface.CreateLogParameter<ILogDurationParameter>(LogParameterType.LogDuration);
                // The control has no decimal places and a 0..86400 range, so the cast to uint
                // keeps the value as shown, for example 60 stays 60.
                duration.Duration = (uint)this.numericUpDownDuration.Value;
                settings.Add(duration);
            }

            if (_Interface.IsSupported(type, LogParameterType.LogPointName))
            {
                var point =
                    _Interface.CreateLogParameter<ILogPointNameParameter>(LogParameterType.LogPointName);
                point.Name = this.textBoxPointName.Text;

                settings.Add(point);
            }

            // The code box sits in groupBoxPoint, whose visibility follows LogPointName. The code
            // itself is sent only when LogPointCode is supported.
            if (_Interface.IsSupported(type, LogParameterType.LogPointCode))
            {
                var point =
                    _Interface.CreateLogParameter<ILogPointCodeParameter>(LogParameterType.LogPointCode);
                point.Code = this.textBoxPointCode.Text;

                settings.Add(point);
            }
            
            if (_Interface.IsSupported(type, LogParameterType.LogAntennaHeight))
            {
                var height =
                    _Interface.CreateLogParameter<ILogAntennaHeightParameter>(LogParameterType.LogAntennaHeight);
                // Combines the decimal height, converted to double, with the selected method into
                // one configuration object.
                height.HeightConfiguration = new AntennaHeightConfiguration((double)numericAntennaHeight.Value, (MeasurementMethod)comboBoxMethods.SelectedItem);

                settings.Add(height);
            }

            if (_Interface.IsSupported(type, LogParameterType.LogFastStaticTime))
            {
                ILogFastStaticTimeParameter fast = _Interface.CreateLogParameter<ILogFastStaticTimeParameter>(LogParameterType.LogFastStaticTime);
                // Each time is taken from a 0..86400 control. The designer defaults are 1200, 900
                // and 480 for 4, 5 and 6+ SVs.
                fast.Time4SV = (uint)this.numericUpDown4SVTime.Value;
                fast.Time5SV = (uint)this.numericUpDown5SVTime.Value;
                fast.Time6SV = (uint)this.numericUpDown6PSVTime.Value;

                settings.Add(fast);

            }


            // Returns at once. The callback may run on a worker thread, which
            // OnStartSurveyCompleted handles.
            _Interface.BeginStartSurvey(settings, OnStartSurveyCompleted);
        }

        private void OnStartSurveyCompleted(IAsyncResult ar)
        {
            // SurveyLogSession changes child controls, so a call arriving off the UI thread
            // re-posts itself with the same IAsyncResult and returns. The second pass then runs on
            // the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(OnStartSurveyCompleted), new[] {ar});
                return;
            }
            try
            {
               
                // EndStartSurvey raises any start failure. The catch then clears the session,
                // which also empties the session panel.
                SurveyLogSession = _Interface.EndStartSurvey(ar);
                _Status.SetOperationSuccess("Start Survey");
            }
            catch (Exception ex)
            {
                SurveyLogSession = null;
                _Status.SetOperationFail("Start Survey", ex);
            }
        }

        private void ButtonEndSurveyClick(object sender, EventArgs e)
        {
            _Status.SetOperationBegin("End Survey");
            // The end request also completes asynchronously, through OnEndSurveyCompleted.
            _Interface.BeginEndSurvey(OnEndSurveyCompleted);
        }

        private void OnEndSurveyCompleted(IAsyncResult ar)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(OnEndSurveyCompleted), new[] {ar});
                return;
            }

            try
            {
                // On failure the session and its panel are kept, so the user can try ending again.
                _Interface.EndEndSurvey(ar);
                
                this.SurveyLogSession = null;
                _Status.SetOperationSuccess("End Survey");
            }
            catch (Exception ex)
            {
                _Status.SetOperationFail("End Survey", ex);
            }
        }

        /// <summary>
        /// Raised when OnLoad selects index 0, when ShowSurveyLogSessionControl restores the stored
        /// type, and on user selection. The cast fails if nothing is selected.
        /// </summary>
        private void ComboBoxSessionTypesSelectedIndexChanged(object sender, EventArgs e)
        {
            SurveyLogSessionType type = (SurveyLogSessionType)comboBoxSessionTypes.SelectedItem;
            groupBoxLogStartTime.Visible = _Interface.IsSupported(type, LogParameterType.LogStartTime);
            groupBoxLogginDuration.Visible = _Interface.IsSupported(type, LogParameterType.LogDuration);
            groupBoxlogInterval.Visible = _Interface.IsSupported(type, LogParameterType.LogInterval);
            groupBoxPoint.Visible = _Interface.IsSupported(type, LogParameterType.LogPointName);
            groupBoxAntenna.Visible = _Interface.IsSupported(type, LogParameterType.LogAntennaHeight);
            groupBoxFastStaticTime.Visible = _Interface.IsSupported(type, LogParameterType.LogFastStaticTime);


        }

        /// <summary>
        /// Top-docked groups stack in reverse order of being added, so groupBoxSessionType, added
        /// last, sits at the top. groupBoxSurvey, added after groupBoxSession, docks left before
        /// groupBoxSession fills the remaining width.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxSessionTypes = new ComboBox();
            this.buttonStartSurvey = new Button();
            this.groupBoxSurvey = new GroupBox();
            this.groupBoxFastStaticTime = new GroupBox();
            this.label4 = new Label();
            this.numericUpDown6PSVTime = new NumericUpDown();
            this.label3 = new Label();
            this.numericUpDown5SVTime = new NumericUpDown();
            this.label2 = new Label();
            this.numericUpDown4SVTime = new NumericUpDown();
            this.panel1 = new Panel();
            this.buttonEndSurvey = new Button();
            this.groupBoxAntenna = new GroupBox();
            this.numericAntennaHeight = new NumericUpDown();
            this.comboBoxMethods = new ComboBox();
            this.labelMeasuredTo = new Label();
            this.labelAntnaHeight = new Label();
            this.groupBoxPoint = new GroupBox();
            this.label1 = new Label();
            this.textBoxPointName = new TextBox();
            this.textBoxPointCode = new TextBox();
            this.labelName = new Label();
            this.groupBoxlogInterval = new GroupBox();
            this.numericInterval = new NumericUpDown();
            this.groupBoxLogginDuration = new GroupBox();
            this.numericUpDownDuration = new NumericUpDown();
            this.groupBoxLogStartTime = new GroupBox();
            this.dateTimePickerLogStart = new DateTimePicker();
            this.groupBoxSessionType = new GroupBox();
            this.groupBoxSession = new GroupBox();
            this.groupBoxSurvey.SuspendLayout();
            this.groupBoxFastStaticTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6PSVTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5SVTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4SVTime)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBoxAntenna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAntennaHeight)).BeginInit();
            this.groupBoxPoint.SuspendLayout();
            this.groupBoxlogInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericInterval)).BeginInit();
            this.groupBoxLogginDuration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDuration)).BeginInit();
            this.groupBoxLogStartTime.SuspendLayout();
            this.groupBoxSessionType.SuspendLayout();
            this.SuspendLayout();

            this.comboBoxSessionTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSessionTypes.FormattingEnabled = true;
            this.comboBoxSessionTypes.Location = new System.Drawing.Point(6, 19);
            this.comboBoxSessionTypes.Name = "comboBoxSessionTypes";
            this.comboBoxSessionTypes.Size = new System.Drawing.Size(188, 21);
            this.comboBoxSessionTypes.TabIndex = 0;
            this.comboBoxSessionTypes.SelectedIndexChanged += new EventHandler(this.ComboBoxSessionTypesSelectedIndexChanged);

            this.buttonStartSurvey.Location = new System.Drawing.Point(9, 3);
            this.buttonStartSurvey.Name = "buttonStartSurvey";
            this.buttonStartSurvey.Size = new System.Drawing.Size(185, 23);
            this.buttonStartSurvey.TabIndex = 0;
            this.buttonStartSurvey.Text = "Start Survey";
            this.buttonStartSurvey.UseVisualStyleBackColor = true;
            this.buttonStartSurvey.Click += new EventHandler(this.ButtonStartSurveyOnClick);

            this.groupBoxSurvey.Controls.Add(this.groupBoxFastStaticTime);
            this.groupBoxSurvey.Controls.Add(this.panel1);
            this.groupBoxSurvey.Controls.Add(this.groupBoxAntenna);
            this.groupBoxSurvey.Controls.Add(this.groupBoxPoint);
            this.groupBoxSurvey.Controls.Add(this.groupBoxlogInterval);
            this.groupBoxSurvey.Controls.Add(this.groupBoxLogginDuration);
            this.groupBoxSurvey.Controls.Add(this.groupBoxLogStartTime);
            this.groupBoxSurvey.Controls.Add(this.groupBoxSessionType);
            this.groupBoxSurvey.Dock = DockStyle.Left;
            this.groupBoxSurvey.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSurvey.Name = "groupBoxSurvey";
            this.groupBoxSurvey.Size = new System.Drawing.Size(211, 523);
            this.groupBoxSurvey.TabIndex = 0;
            this.groupBoxSurvey.TabStop = false;
            this.groupBoxSurvey.Text = "Data Log Survey";

            this.groupBoxFastStaticTime.Controls.Add(this.label4);
            this.groupBoxFastStaticTime.Controls.Add(this.numericUpDown6PSVTime);
            this.groupBoxFastStaticTime.Controls.Add(this.label3);
            this.groupBoxFastStaticTime.Controls.Add(this.numericUpDown5SVTime);
            this.groupBoxFastStaticTime.Controls.Add(this.label2);
            this.groupBoxFastStaticTime.Controls.Add(this.numericUpDown4SVTime);
            this.groupBoxFastStaticTime.Dock = DockStyle.Top;
            this.groupBoxFastStaticTime.Location = new System.Drawing.Point(3, 348);
            this.groupBoxFastStaticTime.Name = "groupBoxFastStaticTime";
            this.groupBoxFastStaticTime.Size = new System.Drawing.Size(205, 93);
            this.groupBoxFastStaticTime.TabIndex = 7;
            this.groupBoxFastStaticTime.TabStop = false;
            this.groupBoxFastStaticTime.Text = "FastStatic Times:";

            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Time for 6+ SVs:";

            this.numericUpDown6PSVTime.Location = new System.Drawing.Point(97, 71);
            this.numericUpDown6PSVTime.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numericUpDown6PSVTime.Name = "numericUpDown6PSVTime";
            this.numericUpDown6PSVTime.Size = new System.Drawing.Size(97, 20);
            this.numericUpDown6PSVTime.TabIndex = 7;
            this.numericUpDown6PSVTime.Value = new decimal(new int[] { 480, 0, 0, 0 });

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Time for 5 SVs:";

            this.numericUpDown5SVTime.Location = new System.Drawing.Point(97, 45);
            this.numericUpDown5SVTime.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numericUpDown5SVTime.Name = "numericUpDown5SVTime";
            this.numericUpDown5SVTime.Size = new System.Drawing.Size(97, 20);
            this.numericUpDown5SVTime.TabIndex = 5;
            this.numericUpDown5SVTime.Value = new decimal(new int[] { 900, 0, 0, 0 });

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Time for 4 SVs:";

            this.numericUpDown4SVTime.Location = new System.Drawing.Point(97, 19);
            this.numericUpDown4SVTime.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numericUpDown4SVTime.Name = "numericUpDown4SVTime";
            this.numericUpDown4SVTime.Size = new System.Drawing.Size(97, 20);
            this.numericUpDown4SVTime.TabIndex = 3;
            this.numericUpDown4SVTime.Value = new decimal(new int[] { 1200, 0, 0, 0 });

            this.panel1.Controls.Add(this.buttonEndSurvey);
            this.panel1.Controls.Add(this.buttonStartSurvey);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 467);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(205, 53);
            this.panel1.TabIndex = 6;

            this.buttonEndSurvey.Location = new System.Drawing.Point(9, 27);
            this.buttonEndSurvey.Name = "buttonEndSurvey";
            this.buttonEndSurvey.Size = new System.Drawing.Size(185, 23);
            this.buttonEndSurvey.TabIndex = 1;
            this.buttonEndSurvey.Text = "End Survey";
            this.buttonEndSurvey.UseVisualStyleBackColor = true;
            this.buttonEndSurvey.Click += new EventHandler(this.ButtonEndSurveyClick);

            this.groupBoxAntenna.Controls.Add(this.numericAntennaHeight);
            this.groupBoxAntenna.Controls.Add(this.comboBoxMethods);
            this.groupBoxAntenna.Controls.Add(this.labelMeasuredTo);
            this.groupBoxAntenna.Controls.Add(this.labelAntnaHeight);
            this.groupBoxAntenna.Dock = DockStyle.Top;
            this.groupBoxAntenna.Location = new System.Drawing.Point(3, 276);
            this.groupBoxAntenna.Name = "groupBoxAntenna";
            this.groupBoxAntenna.Size = new System.Drawing.Size(205, 72);
            this.groupBoxAntenna.TabIndex = 5;
            this.groupBoxAntenna.TabStop = false;
            this.groupBoxAntenna.Text = "Antenna:";

            this.numericAntennaHeight.DecimalPlaces = 2;
            this.numericAntennaHeight.Location = new System.Drawing.Point(53, 19);
            this.numericAntennaHeight.Name = "numericAntennaHeight";
            this.numericAntennaHeight.Size = new System.Drawing.Size(141, 20);
            this.numericAntennaHeight.TabIndex = 0;

            this.comboBoxMethods.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMethods.FormattingEnabled = true;
            this.comboBoxMethods.Location = new System.Drawing.Point(85, 45);
            this.comboBoxMethods.Name = "comboBoxMethods";
            this.comboBoxMethods.Size = new System.Drawing.Size(109, 21);
            this.comboBoxMethods.TabIndex = 7;

            this.labelMeasuredTo.AutoSize = true;
            this.labelMeasuredTo.Location = new System.Drawing.Point(6, 50);
            this.labelMeasuredTo.Name = "labelMeasuredTo";
            this.labelMeasuredTo.Size = new System.Drawing.Size(73, 13);
            this.labelMeasuredTo.TabIndex = 1;
            this.labelMeasuredTo.Text = "Measured To:";

            this.labelAntnaHeight.AutoSize = true;
            this.labelAntnaHeight.Location = new System.Drawing.Point(6, 23);
            this.labelAntnaHeight.Name = "labelAntnaHeight";
            this.labelAntnaHeight.Size = new System.Drawing.Size(41, 13);
            this.labelAntnaHeight.TabIndex = 0;
            this.labelAntnaHeight.Text = "Height:";

            this.groupBoxPoint.Controls.Add(this.label1);
            this.groupBoxPoint.Controls.Add(this.textBoxPointName);
            this.groupBoxPoint.Controls.Add(this.textBoxPointCode);
            this.groupBoxPoint.Controls.Add(this.labelName);
            this.groupBoxPoint.Dock = DockStyle.Top;
            this.groupBoxPoint.Location = new System.Drawing.Point(3, 204);
            this.groupBoxPoint.Name = "groupBoxPoint";
            this.groupBoxPoint.Size = new System.Drawing.Size(205, 72);
            this.groupBoxPoint.TabIndex = 4;
            this.groupBoxPoint.TabStop = false;
            this.groupBoxPoint.Text = "Point:";

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Code:";

            this.textBoxPointName.Location = new System.Drawing.Point(50, 19);
            this.textBoxPointName.Name = "textBoxPointName";
            this.textBoxPointName.Size = new System.Drawing.Size(144, 20);
            this.textBoxPointName.TabIndex = 1;

            this.textBoxPointCode.Location = new System.Drawing.Point(50, 45);
            this.textBoxPointCode.Name = "textBoxPointCode";
            this.textBoxPointCode.Size = new System.Drawing.Size(144, 20);
            this.textBoxPointCode.TabIndex = 3;

            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(6, 22);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 2;
            this.labelName.Text = "Name:";

            this.groupBoxlogInterval.Controls.Add(this.numericInterval);
            this.groupBoxlogInterval.Dock = DockStyle.Top;
            this.groupBoxlogInterval.Location = new System.Drawing.Point(3, 156);
            this.groupBoxlogInterval.Name = "groupBoxlogInterval";
            this.groupBoxlogInterval.Size = new System.Drawing.Size(205, 48);
            this.groupBoxlogInterval.TabIndex = 3;
            this.groupBoxlogInterval.TabStop = false;
            this.groupBoxlogInterval.Text = "Logging Interval:";

            this.numericInterval.DecimalPlaces = 2;
            this.numericInterval.Location = new System.Drawing.Point(6, 19);
            this.numericInterval.Name = "numericInterval";
            this.numericInterval.Size = new System.Drawing.Size(188, 20);
            this.numericInterval.TabIndex = 12;
            this.numericInterval.Value = new decimal(new int[] { 1, 0, 0, 0 });

            this.groupBoxLogginDuration.Controls.Add(this.numericUpDownDuration);
            this.groupBoxLogginDuration.Dock = DockStyle.Top;
            this.groupBoxLogginDuration.Location = new System.Drawing.Point(3, 108);
            this.groupBoxLogginDuration.Name = "groupBoxLogginDuration";
            this.groupBoxLogginDuration.Size = new System.Drawing.Size(205, 48);
            this.groupBoxLogginDuration.TabIndex = 2;
            this.groupBoxLogginDuration.TabStop = false;
            this.groupBoxLogginDuration.Text = "Logging Duration:";

            this.numericUpDownDuration.Location = new System.Drawing.Point(6, 19);
            this.numericUpDownDuration.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numericUpDownDuration.Name = "numericUpDownDuration";
            this.numericUpDownDuration.Size = new System.Drawing.Size(188, 20);
            this.numericUpDownDuration.TabIndex = 3;
            this.numericUpDownDuration.Value = new decimal(new int[] { 60, 0, 0, 0 });

            this.groupBoxLogStartTime.Controls.Add(this.dateTimePickerLogStart);
            this.groupBoxLogStartTime.Dock = DockStyle.Top;
            this.groupBoxLogStartTime.Location = new System.Drawing.Point(3, 62);
            this.groupBoxLogStartTime.Name = "groupBoxLogStartTime";
            this.groupBoxLogStartTime.Size = new System.Drawing.Size(205, 46);
            this.groupBoxLogStartTime.TabIndex = 1;
            this.groupBoxLogStartTime.TabStop = false;
            this.groupBoxLogStartTime.Text = "Logging Start Time (UTC):";

            this.dateTimePickerLogStart.CustomFormat = "dd-MMM-yyyy HH:mm:ss";
            this.dateTimePickerLogStart.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerLogStart.Location = new System.Drawing.Point(6, 19);
            this.dateTimePickerLogStart.Name = "dateTimePickerLogStart";
            this.dateTimePickerLogStart.Size = new System.Drawing.Size(188, 20);
            this.dateTimePickerLogStart.TabIndex = 5;

            this.groupBoxSessionType.Controls.Add(this.comboBoxSessionTypes);
            this.groupBoxSessionType.Dock = DockStyle.Top;
            this.groupBoxSessionType.Location = new System.Drawing.Point(3, 16);
            this.groupBoxSessionType.Name = "groupBoxSessionType";
            this.groupBoxSessionType.Size = new System.Drawing.Size(205, 46);
            this.groupBoxSessionType.TabIndex = 0;
            this.groupBoxSessionType.TabStop = false;
            this.groupBoxSessionType.Text = "Survey Log Session Type:";

            this.groupBoxSession.Dock = DockStyle.Fill;
            this.groupBoxSession.Location = new System.Drawing.Point(211, 0);
            this.groupBoxSession.Name = "groupBoxSession";
            this.groupBoxSession.Size = new System.Drawing.Size(483, 523);
            this.groupBoxSession.TabIndex = 1;
            this.groupBoxSession.TabStop = false;
            this.groupBoxSession.Text = "Log Session";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSession);
            this.Controls.Add(this.groupBoxSurvey);
            this.Name = "UCDataLog";
            this.Size = new System.Drawing.Size(694, 523);
            this.groupBoxSurvey.ResumeLayout(false);
            this.groupBoxFastStaticTime.ResumeLayout(false);
            this.groupBoxFastStaticTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6PSVTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5SVTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4SVTime)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBoxAntenna.ResumeLayout(false);
            this.groupBoxAntenna.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAntennaHeight)).EndInit();
            this.groupBoxPoint.ResumeLayout(false);
            this.groupBoxPoint.PerformLayout();
            this.groupBoxlogInterval.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericInterval)).EndInit();
            this.groupBoxLogginDuration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDuration)).EndInit();
            this.groupBoxLogStartTime.ResumeLayout(false);
            this.groupBoxSessionType.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
