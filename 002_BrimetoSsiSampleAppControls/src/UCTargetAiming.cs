namespace Brimeto.Ssi.SampleApp.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Brimeto.Ssi.Interfaces.TotalStation.TargetAiming;

    /// <summary>
    /// A control to access all target aiming functionality.
    /// </summary>
    internal class UCTargetAiming : UCTargetAimingBase
    {
        /// <summary>
        /// The command for the "Get" call.
        /// </summary>
        private const string CommandGet = "Getting the time of TargetAiming";

        /// <summary>
        /// The command for the "Set" call.
        /// </summary>
        private const string CommandSet = "Setting the time of TargetAiming";

        /// <summary>
        /// Initializes a new instance of the UCTargetAiming class.
        /// </summary>
        /// <param name="statusDisplay">The status display.</param>
        /// <param name="TargetAiming">The target  type beta.</param>
        public UCTargetAiming(IStatusDisplay statusDisplay, ISsiTargetAimingBeta TargetAiming)
            : base(statusDisplay, TargetAiming)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Called when the control is loaded ( visible + handle obtained )
        /// </summary>
        /// <param name="e">Contain event data</param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad should be called first (load base class values)
            base.OnLoad(e);
            // Only the types the instrument reports as supported are listed. The items are the
            // enum values themselves and are cast back when read.
            foreach (TargetAimingParameterType tapt in this._Interface.ListSupportedParameterTypes())
            {
                this.comboBox_TargetAiming.Items.Add(tapt);
            }

            // With no supported types, nothing is selected.
            if (this.comboBox_TargetAiming.Items.Count > 0)
            {
                this.comboBox_TargetAiming.SelectedIndex = 0;
            }

            // Only SsiException is caught here; any other exception leaves OnLoad.
            try
            {
                this.GetTargetAiming();
            }
            catch (SsiException exception)
            {
                this._Status.SetOperationFail(CommandGet, exception);
            }
        }

        /// <summary>
        /// Gets the Target Aiming.
        /// </summary>
        private void GetTargetAiming()
        {
            // Unboxing SelectedItem requires a selected entry; with none there is nothing to get.
            if (this.comboBox_TargetAiming.SelectedItem == null)
            {
                return;
            }

            TargetAimingParameterType tapt = (TargetAimingParameterType)this.comboBox_TargetAiming.SelectedItem;
            this._Status.SetOperationBegin(CommandGet);
            switch (tapt)
            {
                case TargetAimingParameterType.LostTargetFollowTime:
                    // The returned parameter is cast to the interface of the requested type.
                    ITargetAimingParameterLostTargetFollowTime ltp = (ITargetAimingParameterLostTargetFollowTime)this._Interface.GetTargetAimingParameter(tapt);
                    this.textbox_TargetAiming.Text = ltp.LostTargetFollowTime.ToString();
                    this._Status.SetOperationSuccess(CommandGet);
                    break;
                default:
                    // Any other type shows a message and is reported as failed.
                    MessageBox.Show("Invalid TargetAimingType.");
                    this._Status.SetOperationFail(CommandGet);
                    break;
            }
        }

        /// <summary>
        /// Method is invoked  asynchronously when BeginSetTargetAimingParameter call is completed.
        /// </summary>
        /// <param name="ar">The result of the asynchronous operation.</param>
        private void OnSetLostScanTimeCompleted(IAsyncResult ar)
        {
            // sets the operation status via a thread safe method.
            if (this.InvokeRequired)
            {
                // assures thread safery.
                this.Invoke(new AsyncCallback(this.OnSetLostScanTimeCompleted), new object[] { ar });
                // Returning after Invoke makes the body run once, on the UI thread. Invoke blocks
                // the calling thread until it finishes.
                return;
            }

            try
            {
                // Errors from the asynchronous set surface here. Only SsiException is reported.
                this._Interface.EndSetTargetAimingParameter(ar);
                this._Status.SetOperationSuccess(CommandSet);
            }
            catch (SsiException exception)
            {
                this._Status.SetOperationFail(CommandSet, exception);
            }
        }

        /// <summary>
        /// Create the Target Aiming Parameter.
        /// </summary>
        /// <returns>An TargetAimingParameter.</returns>
        private ITargetAimingParameter CreateTargetAimingParameter()
        {
            TargetAimingParameterType tapt = (TargetAimingParameterType)this.comboBox_TargetAiming.SelectedItem;
            ITargetAimingParameterLostTargetFollowTime ltp = (ITargetAimingParameterLostTargetFollowTime)this._Interface.CreateParameter(tapt);
            switch (tapt)
            {
                case TargetAimingParameterType.LostTargetFollowTime:
                    // Text that is empty or not a number throws FormatException, and text out of
                    // range throws OverflowException. The general catch in the Set handler reports
                    // both.
                    ltp.LostTargetFollowTime = Convert.ToDouble(this.textbox_TargetAiming.Text);
                    break;
                default:
                    MessageBox.Show("Invalid TargetAimingType.");
                    break;
            }

            return ltp;
        }

        /// <summary>
        /// Clicked the Set button.
        /// </summary>
        /// <param name="sender"> The sending object</param>
        /// <param name="e"> Contain event data</param>
        private void btn_SetTargetAiming_Click(object sender, EventArgs e)
        {
            try
            {
                this._Status.SetOperationBegin(CommandSet);
                ITargetAimingParameter ltfp = this.CreateTargetAimingParameter();
                // Returns before the instrument finishes. The result arrives in
                // OnSetLostScanTimeCompleted, possibly on another thread, which reports it.
                this._Interface.BeginSetTargetAimingParameter(ltfp, this.OnSetLostScanTimeCompleted);
            }
            catch (SsiException exception)
            {
                this._Status.SetOperationFail(CommandSet, exception);
            }
            catch (Exception exception)
            {
                // Receives parse errors from CreateTargetAimingParameter and cast failures.
                this._Status.SetOperationFail(CommandSet, exception);
            }
        }

        /// <summary>
        /// Clicked the Get button.
        /// </summary>
        /// <param name="sender"> The sending object</param>
        /// <param name="e"> Contain event data</param>
        private void btn_GetTargetAiming_Click(object sender, EventArgs e)
        {
            try
            {
                this.GetTargetAiming();
            }
            catch (SsiException exception)
            {
                this._Status.SetOperationFail(CommandGet, exception);
            }
        }

        /// <summary>
        /// Dispose the UCTargetAiming
        /// </summary>
        /// <param name="disposing">Indicator to check disposing status</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes all components in the TargetAiming.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_GetTargetAiming = new System.Windows.Forms.Button();
            this.btn_SetTargetAiming = new System.Windows.Forms.Button();
            this.textbox_TargetAiming = new System.Windows.Forms.TextBox();
            this.comboBox_TargetAiming = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btn_GetTargetAiming
            // 
            this.btn_GetTargetAiming.Location = new System.Drawing.Point(6, 101);
            this.btn_GetTargetAiming.Name = "btn_GetTargetAiming";
            this.btn_GetTargetAiming.Size = new System.Drawing.Size(75, 23);
            this.btn_GetTargetAiming.TabIndex = 0;
            this.btn_GetTargetAiming.Text = "Get";
            this.btn_GetTargetAiming.UseVisualStyleBackColor = true;
            this.btn_GetTargetAiming.Click += new System.EventHandler(this.btn_GetTargetAiming_Click);
            // 
            // btn_SetTargetAiming
            // 
            this.btn_SetTargetAiming.Location = new System.Drawing.Point(87, 101);
            this.btn_SetTargetAiming.Name = "btn_SetTargetAiming";
            this.btn_SetTargetAiming.Size = new System.Drawing.Size(75, 23);
            this.btn_SetTargetAiming.TabIndex = 1;
            this.btn_SetTargetAiming.Text = "Set";
            this.btn_SetTargetAiming.UseVisualStyleBackColor = true;
            this.btn_SetTargetAiming.Click += new System.EventHandler(this.btn_SetTargetAiming_Click);
            // 
            // textbox_TargetAiming
            // 
            this.textbox_TargetAiming.Location = new System.Drawing.Point(164, 60);
            this.textbox_TargetAiming.Name = "textbox_TargetAiming";
            this.textbox_TargetAiming.Size = new System.Drawing.Size(156, 20);
            this.textbox_TargetAiming.TabIndex = 2;
            // 
            // comboBox_TargetAiming
            // 
            this.comboBox_TargetAiming.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TargetAiming.FormattingEnabled = true;
            this.comboBox_TargetAiming.Location = new System.Drawing.Point(164, 33);
            this.comboBox_TargetAiming.Name = "comboBox_TargetAiming";
            this.comboBox_TargetAiming.Size = new System.Drawing.Size(156, 21);
            this.comboBox_TargetAiming.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "TargetAimingTypes:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Time:";
            // 
            // UCTargetAiming
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_TargetAiming);
            this.Controls.Add(this.textbox_TargetAiming);
            this.Controls.Add(this.btn_SetTargetAiming);
            this.Controls.Add(this.btn_GetTargetAiming);
            this.Name = "UCTargetAiming";
            this.Size = new System.Drawing.Size(352, 294);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The Set Target Aiming button.
        /// </summary>
        private Button btn_SetTargetAiming;

        /// <summary>
        /// A textbox for the Target Aiming time.
        /// </summary>
        private TextBox textbox_TargetAiming;

        /// <summary>
        /// A combo box to select the Target Aiming type.
        /// </summary>
        private ComboBox comboBox_TargetAiming;

        /// <summary>
        /// A label to select the Target Aiming type.
        /// </summary>
        private Label label1;

        /// <summary>
        /// A label for the time.
        /// </summary>
        private Label label2;

        /// <summary>
        /// The Get Target Type button.
        /// </summary>
        private Button btn_GetTargetAiming;
    }
}
