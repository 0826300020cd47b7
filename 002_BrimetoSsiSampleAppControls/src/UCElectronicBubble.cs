/*
 * Shows and drives an electronic bubble interface: the user starts or stops tilt streaming at a
 * chosen rate, reads tilt once, and gets or sets the calibration age limit. Each button begins an
 * asynchronous call and reports the start to the status display. Its callback moves onto the UI
 * thread with Invoke, ends the call, and reports success or the caught exception. Handlers
 * subscribed in the constructor and OnLoad put streamed tilt values, bubble state and streaming
 * state into read-only boxes, and Dispose removes all three subscriptions.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Brimeto.Ssi.Components.Core.Formats;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Gnss.ElectronicBubble;
using Brimeto.Contracts;

namespace Brimeto.Ssi.SampleApp.Controls
{
	 /// <summary>
	 /// Control to manage leveling state.
	 /// </summary>
	class UCElectronicBubble : UCElectronicBubbleBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UCElectronicBubble"/> class.
		/// </summary>
		/// <param name="status">Reference to the status function interface;
		/// <see cref="IStatusDisplay"/></param>
		/// <param name="electronicBubble">Reference to the electronicBubble interface;
		/// <see cref="ISsiElectronicBubbleBeta"/></param>
		public UCElectronicBubble(IStatusDisplay status, ISsiElectronicBubbleBeta electronicBubble)
			: base(status, electronicBubble)
		{
			InitializeComponent();

			// Subscribed after InitializeComponent because both handlers write into text boxes
			// that it creates; Dispose unsubscribes them.
			_Interface.ElectronicBubbleStateChanged += InterfaceOnElectronicBubbleStateChanged;
			_Interface.TiltValuesChanged += InterfaceOnTiltValuesChanged;

		   // The events only report changes, so the current state is read once here to fill the
		   // box before any event arrives.
		   tbTiltCalibrationState.Text = _Interface.ElectronicBubbleState.ToString();
		}


		/// <summary>
		/// Streamed X and Y go to the stream boxes, kept apart from the one-shot values written by
		/// OnGetTiltValuesCompleted.
		/// </summary>
		void InterfaceOnTiltValuesChanged(object sender, TiltValuesChangedEventArgs tiltValuesChangedEventArgs)
		{
			if (InvokeRequired)
			{
				// Invoke runs this same method again on the UI thread, where InvokeRequired is
				// false, and blocks the raising thread until it finishes; the return keeps the
				// first call from touching controls off the UI thread.
				Invoke(new Action<object, TiltValuesChangedEventArgs>(InterfaceOnTiltValuesChanged), new object[] {sender, tiltValuesChangedEventArgs});
				return;
			}

			tbXStream.Text = Units.Angles.Format(tiltValuesChangedEventArgs.TiltValues.X);
			tbYStream.Text = Units.Angles.Format(tiltValuesChangedEventArgs.TiltValues.Y);
		}

		void InterfaceOnElectronicBubbleStateChanged(object sender, ElectronicBubbleStateChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<object, ElectronicBubbleStateChangedEventArgs>(InterfaceOnElectronicBubbleStateChanged), new object[] { sender, e });
				return;
			}

			tbTiltCalibrationState.Text = e.ElectronicBubbleState.ToString();
			// Selecting the state in the disabled list box marks it among all enum values without
			// letting the user change it.
			listBoxLevelStates.SelectedItem = e.ElectronicBubbleState;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// clear the list box item which are set in the designer mode
			listBoxLevelStates.Items.Clear();


			// streaming state ////////////////////////////////////
			_Interface.StreamingStateChanged += OnStreamingStateChanged;
			// Shows the current streaming state, since OnStreamingStateChanged only fires on later
			// changes.
			textBoxStreamingState.Text = _Interface.StreamingState.ToString();

			// Binding the enum values selects the first one, so the current bubble state is
			// selected afterwards.
			listBoxLevelStates.DataSource = Enum.GetValues(typeof(ElectronicBubbleState));
			listBoxLevelStates.SelectedItem = _Interface.ElectronicBubbleState;


			// tilt rate //////////////////////////////////////////
			comboBoxTiltRate.DataSource = Enum.GetValues(typeof (TiltRate));
			// Starts on the enum's zero value, which is the rate sent if Start is clicked without
			// changing the selection.
			comboBoxTiltRate.SelectedItem = default(TiltRate);
		}

		/// <summary>
		/// Removing the three handlers stops the interface from calling into a disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_Interface.StreamingStateChanged -= OnStreamingStateChanged;
				_Interface.ElectronicBubbleStateChanged -= InterfaceOnElectronicBubbleStateChanged;
				_Interface.TiltValuesChanged -= InterfaceOnTiltValuesChanged;

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		void OnStreamingStateChanged(object state, StreamingStateChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<object, StreamingStateChangedEventArgs>(OnStreamingStateChanged), new object[] { state, e });
				return;
			}

			textBoxStreamingState.Text = e.StreamingState.ToString();
		}

		void ButtonStartLevelingOnClick(object sender, EventArgs e)
		{
			_Status.SetOperationBegin("Start streaming");
			// The selected rate is cast to TiltRate; the completion callback, not this handler,
			// reports success or failure.
			_Interface.BeginStartStreamingTiltValues((TiltRate)comboBoxTiltRate.SelectedItem, OnStartStreamingCompleted);
		}

		void OnStartStreamingCompleted(IAsyncResult ar)
		{
			if (InvokeRequired)
			{
				Invoke(new AsyncCallback(OnStartStreamingCompleted), new object[] { ar });
				return;
			}

			try
			{
				// Any exception from ending the call is caught below and reported as a failed
				// start instead of escaping the callback.
				_Interface.EndStartStreamingTiltValues(ar);
				_Status.SetOperationSuccess("Start streaming");
		   }
			catch (Exception exception)
			{
				_Status.SetOperationFail("Start streaming", exception);
			}
		}

		void ButtonStopLevelingOnClick(object sender, EventArgs e)
		{
			_Status.SetOperationBegin("Stop streaming");
			_Interface.BeginStopStreamingTiltValues(OnStopStreamingCompleted);
		}

		void OnStopStreamingCompleted(IAsyncResult ar)
		{
			if (InvokeRequired)
			{
				Invoke(new AsyncCallback(OnStopStreamingCompleted), new object[] { ar });
				return;
			}

			try
			{
				_Interface.EndStopStreamingTiltValues(ar);
				_Status.SetOperationSuccess("Stop streaming");
			}
			catch (Exception exception)
			{
				_Status.SetOperationFail("Stop streaming", exception);
			}
		}

		void ButtonGetLevelingOnClick(object sender, EventArgs e)
		{
			_Status.SetOperationBegin("Get tilt values");
			_Interface.BeginGetTiltValues(OnGetTiltValuesCompleted);
		}

		void OnGetTiltValuesCompleted(IAsyncResult ar)
		{
			if (InvokeRequired)
			{
				Invoke(new AsyncCallback(OnGetTiltValuesCompleted), new object[] { ar });
				return;
			}

			try
			{
				// Only after a successful end are both manual boxes updated; on failure they keep
				// their previous values.
				var values = _Interface.EndGetTiltValues(ar);
				tbXManual.Text = Units.Angles.Format(values.X);
				tbYManual.Text = Units.Angles.Format(values.Y);
				_Status.SetOperationSuccess("Get tilt values");
			}
			catch (Exception exception)
			{
				_Status.SetOperationFail("Get tilt values", exception);
			}
		}

		void ButtonGetCalibAgeClick(object sender, EventArgs e)
		{
			_Status.SetOperationBegin("Get Calibration age information");
			_Interface.BeginGetCalibrationAgeInformation(OnGetCalibrationAgeCompleted);
		}

		void OnGetCalibrationAgeCompleted(IAsyncResult ar)
		{
			if (InvokeRequired)
			{
				Invoke(new AsyncCallback(OnGetCalibrationAgeCompleted), new object[] { ar });
				return;
			}

			try
			{
				// LastCalibration and CalibrationAgeLimit are formatted with the current culture,
				// and the limit lands in tbLimit, the same box the Set button reads.
				var info = _Interface.EndGetCalibrationAgeInformation(ar);
				textBoxAge.Text = info.LastCalibration.ToString(CultureInfo.CurrentCulture);
				tbLimit.Text = info.CalibrationAgeLimit.ToString(CultureInfo.CurrentCulture);
				_Status.SetOperationSuccess("Get Calibration age");
		   }
			catch (Exception exception)
			{
				_Status.SetOperationFail("Get Calibration age", exception);
			}
		}

		void ButtonSetHoursLimitOnClick(object sender, EventArgs e)
		{
			int hoursLimit;
			// For example "24" sends a limit of 24 hours, while "24h" or an empty box fails to
			// parse, so nothing is sent and no status is reported.
			if (int.TryParse(tbLimit.Text, out hoursLimit))
			{
				_Status.SetOperationBegin("Set Calibration age limit");
				_Interface.BeginSetCalibrationAgeLimit(hoursLimit, OnSetHoursLimitCompleted);
			}
		}

		void OnSetHoursLimitCompleted(IAsyncResult ar)
		{
			if (InvokeRequired)
			{
				Invoke(new AsyncCallback(OnSetHoursLimitCompleted), new object[] { ar });
				return;
			}

			try
			{
				_Interface.EndSetCalibrationAgeLimit(ar);
				_Status.SetOperationSuccess("Set Calibration age limit");
			}
			catch(Exception exception)
			{
				_Status.SetOperationFail("Set Calibration age limit", exception);
			}
		}

		#region Designer generated properties

		#region Designer generated code

		/// <summary>
		/// Lays out four group boxes for the tilt stream, the manual read, all states and
		/// calibration age, and wires the button Click events to the handlers above.
		/// </summary>
		void InitializeComponent()
		{
			groupBox3 = new System.Windows.Forms.GroupBox();
			this.textBoxStreamingState = new System.Windows.Forms.TextBox();
			this.labelStreamingState = new System.Windows.Forms.Label();
			buttonStopLeveling = new System.Windows.Forms.Button();
			this.labelTiltCalibrationState = new System.Windows.Forms.Label();
			tbTiltCalibrationState = new System.Windows.Forms.TextBox();
			buttonStartLeveling = new System.Windows.Forms.Button();
			tbXStream = new System.Windows.Forms.TextBox();
			label6 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			tbYStream = new System.Windows.Forms.TextBox();
			groupBox2 = new System.Windows.Forms.GroupBox();
			tbXManual = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			buttonGetLeveling = new System.Windows.Forms.Button();
			label4 = new System.Windows.Forms.Label();
			tbYManual = new System.Windows.Forms.TextBox();
			this.tbLimit = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.listBoxLevelStates = new System.Windows.Forms.ListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxAge = new System.Windows.Forms.TextBox();
			this.buttonSetHoursLimit = new System.Windows.Forms.Button();
			this.buttonGetHoursLimit = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxTiltRate = new System.Windows.Forms.ComboBox();
			this.labelTiltRate = new System.Windows.Forms.Label();
			groupBox3.SuspendLayout();
			groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(this.labelTiltRate);
			groupBox3.Controls.Add(this.comboBoxTiltRate);
			groupBox3.Controls.Add(this.textBoxStreamingState);
			groupBox3.Controls.Add(this.labelStreamingState);
			groupBox3.Controls.Add(buttonStopLeveling);
			groupBox3.Controls.Add(this.labelTiltCalibrationState);
			groupBox3.Controls.Add(tbTiltCalibrationState);
			groupBox3.Controls.Add(buttonStartLeveling);
			groupBox3.Controls.Add(tbXStream);
			groupBox3.Controls.Add(label6);
			groupBox3.Controls.Add(label5);
			groupBox3.Controls.Add(tbYStream);
			groupBox3.Location = new System.Drawing.Point(3, 3);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(200, 187);
			groupBox3.TabIndex = 36;
			groupBox3.TabStop = false;
			groupBox3.Text = "Tilt Stream";
			// 
			// textBoxStreamingState
			// 
			this.textBoxStreamingState.Location = new System.Drawing.Point(90, 155);
			this.textBoxStreamingState.Name = "textBoxStreamingState";
			this.textBoxStreamingState.ReadOnly = true;
			this.textBoxStreamingState.Size = new System.Drawing.Size(100, 20);
			this.textBoxStreamingState.TabIndex = 41;
			// 
			// labelStreamingState
			// 
			this.labelStreamingState.AutoSize = true;
			this.labelStreamingState.Location = new System.Drawing.Point(5, 158);
			this.labelStreamingState.Name = "labelStreamingState";
			this.labelStreamingState.Size = new System.Drawing.Size(85, 13);
			this.labelStreamingState.TabIndex = 41;
			this.labelStreamingState.Text = "Streaming State:";
			// 
			// buttonStopLeveling
			// 
			buttonStopLeveling.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonStopLeveling.Location = new System.Drawing.Point(119, 47);
			buttonStopLeveling.Name = "buttonStopLeveling";
			buttonStopLeveling.Size = new System.Drawing.Size(75, 23);
			buttonStopLeveling.TabIndex = 29;
			buttonStopLeveling.Text = "Stop";
			buttonStopLeveling.UseVisualStyleBackColor = true;
			buttonStopLeveling.Click += ButtonStopLevelingOnClick;
			// 
			// labelTiltCalibrationState
			// 
			this.labelTiltCalibrationState.AutoSize = true;
			this.labelTiltCalibrationState.Location = new System.Drawing.Point(5, 132);
			this.labelTiltCalibrationState.Name = "labelTiltCalibrationState";
			this.labelTiltCalibrationState.Size = new System.Drawing.Size(35, 13);
			this.labelTiltCalibrationState.TabIndex = 31;
			this.labelTiltCalibrationState.Text = "State:";
			// 
			// tbTiltCalibrationState
			// 
			this.tbTiltCalibrationState.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.tbTiltCalibrationState.Anchor |= System.Windows.Forms.AnchorStyles.Left;
			this.tbTiltCalibrationState.Anchor |= System.Windows.Forms.AnchorStyles.Right;
			tbTiltCalibrationState.Location = new System.Drawing.Point(90, 129);
			tbTiltCalibrationState.Name = "tbTiltCalibrationState";
			tbTiltCalibrationState.ReadOnly = true;
			tbTiltCalibrationState.Size = new System.Drawing.Size(100, 20);
			tbTiltCalibrationState.TabIndex = 31;
			// 
			// buttonStartLeveling
			// 
			buttonStartLeveling.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonStartLeveling.Location = new System.Drawing.Point(8, 47);
			buttonStartLeveling.Name = "buttonStartLeveling";
			buttonStartLeveling.Size = new System.Drawing.Size(75, 23);
			buttonStartLeveling.TabIndex = 30;
			buttonStartLeveling.Text = "Start";
			buttonStartLeveling.UseVisualStyleBackColor = true;
			buttonStartLeveling.Click += ButtonStartLevelingOnClick;
			// 
			// tbXStream
			// 
			tbXStream.Location = new System.Drawing.Point(90, 77);
			tbXStream.Name = "tbXStream";
			tbXStream.ReadOnly = true;
			tbXStream.Size = new System.Drawing.Size(100, 20);
			tbXStream.TabIndex = 21;
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(5, 81);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(17, 13);
			label6.TabIndex = 20;
			label6.Text = "X:";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(5, 106);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(17, 13);
			label5.TabIndex = 22;
			label5.Text = "Y:";
			// 
			// tbYStream
			// 
			tbYStream.Location = new System.Drawing.Point(90, 103);
			tbYStream.Name = "tbYStream";
			tbYStream.ReadOnly = true;
			tbYStream.Size = new System.Drawing.Size(100, 20);
			tbYStream.TabIndex = 23;
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(tbXManual);
			groupBox2.Controls.Add(label3);
			groupBox2.Controls.Add(buttonGetLeveling);
			groupBox2.Controls.Add(label4);
			groupBox2.Controls.Add(tbYManual);
			groupBox2.Location = new System.Drawing.Point(209, 3);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(202, 103);
			groupBox2.TabIndex = 37;
			groupBox2.TabStop = false;
			groupBox2.Text = "Manual";
			// 
			// tbXManual
			// 
			tbXManual.Location = new System.Drawing.Point(94, 48);
			tbXManual.Name = "tbXManual";
			tbXManual.ReadOnly = true;
			tbXManual.Size = new System.Drawing.Size(100, 20);
			tbXManual.TabIndex = 32;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(5, 51);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(17, 13);
			label3.TabIndex = 31;
			label3.Text = "X:";
			// 
			// buttonGetLeveling
			// 
			buttonGetLeveling.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			buttonGetLeveling.Location = new System.Drawing.Point(6, 19);
			buttonGetLeveling.Name = "buttonGetLeveling";
			buttonGetLeveling.Size = new System.Drawing.Size(75, 23);
			buttonGetLeveling.TabIndex = 31;
			buttonGetLeveling.Text = "Get";
			buttonGetLeveling.UseVisualStyleBackColor = true;
			buttonGetLeveling.Click += ButtonGetLevelingOnClick;
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(5, 76);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(17, 13);
			label4.TabIndex = 33;
			label4.Text = "Y:";
			// 
			// tbYManual
			// 
			tbYManual.Location = new System.Drawing.Point(94, 74);
			tbYManual.Name = "tbYManual";
			tbYManual.ReadOnly = true;
			tbYManual.Size = new System.Drawing.Size(100, 20);
			tbYManual.TabIndex = 34;
			// 
			// tbLimit
			// 
			this.tbLimit.Location = new System.Drawing.Point(9, 77);
			this.tbLimit.Name = "tbLimit";
			this.tbLimit.Size = new System.Drawing.Size(80, 20);
			this.tbLimit.TabIndex = 34;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.listBoxLevelStates);
			this.groupBox4.Location = new System.Drawing.Point(208, 112);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(202, 127);
			this.groupBox4.TabIndex = 38;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "All states";
			// 
			// listBoxLevelStates
			// 
			this.listBoxLevelStates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxLevelStates.Enabled = false;
			this.listBoxLevelStates.FormattingEnabled = true;
			this.listBoxLevelStates.Location = new System.Drawing.Point(3, 16);
			this.listBoxLevelStates.Name = "listBoxLevelStates";
			this.listBoxLevelStates.Size = new System.Drawing.Size(196, 108);
			this.listBoxLevelStates.TabIndex = 27;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBoxAge);
			this.groupBox1.Controls.Add(this.buttonSetHoursLimit);
			this.groupBox1.Controls.Add(this.buttonGetHoursLimit);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.tbLimit);
			this.groupBox1.Location = new System.Drawing.Point(4, 196);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(199, 103);
			this.groupBox1.TabIndex = 40;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Calibration Age";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(86, 80);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(19, 13);
			this.label8.TabIndex = 41;
			this.label8.Text = "[h]";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 61);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 13);
			this.label1.TabIndex = 39;
			this.label1.Text = "Limit:";
			// 
			// textBoxAge
			// 
			this.textBoxAge.Location = new System.Drawing.Point(9, 38);
			this.textBoxAge.Name = "textBoxAge";
			this.textBoxAge.ReadOnly = true;
			this.textBoxAge.Size = new System.Drawing.Size(108, 20);
			this.textBoxAge.TabIndex = 38;
			// 
			// buttonSetHoursLimit
			// 
			this.buttonSetHoursLimit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonSetHoursLimit.Location = new System.Drawing.Point(123, 75);
			this.buttonSetHoursLimit.Name = "buttonSetHoursLimit";
			this.buttonSetHoursLimit.Size = new System.Drawing.Size(70, 23);
			this.buttonSetHoursLimit.TabIndex = 37;
			this.buttonSetHoursLimit.Text = "Set";
			this.buttonSetHoursLimit.UseVisualStyleBackColor = true;
			this.buttonSetHoursLimit.Click += new System.EventHandler(this.ButtonSetHoursLimitOnClick);
			// 
			// buttonGetHoursLimit
			// 
			this.buttonGetHoursLimit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonGetHoursLimit.Location = new System.Drawing.Point(123, 46);
			this.buttonGetHoursLimit.Name = "buttonGetHoursLimit";
			this.buttonGetHoursLimit.Size = new System.Drawing.Size(70, 23);
			this.buttonGetHoursLimit.TabIndex = 36;
			this.buttonGetHoursLimit.Text = "Get";
			this.buttonGetHoursLimit.UseVisualStyleBackColor = true;
			this.buttonGetHoursLimit.Click += new System.EventHandler(this.ButtonGetCalibAgeClick);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(134, 13);
			this.label2.TabIndex = 34;
			this.label2.Text = "Last calibration [GPS time]:";
			// 
			// comboBoxTiltRate
			// 
			this.comboBoxTiltRate.FormattingEnabled = true;
			this.comboBoxTiltRate.Location = new System.Drawing.Point(61, 20);
			this.comboBoxTiltRate.Name = "comboBoxTiltRate";
			this.comboBoxTiltRate.Size = new System.Drawing.Size(133, 21);
			this.comboBoxTiltRate.TabIndex = 42;
			// 
			// labelTiltRate
			// 
			this.labelTiltRate.AutoSize = true;
			this.labelTiltRate.Location = new System.Drawing.Point(5, 23);
			this.labelTiltRate.Name = "labelTiltRate";
			this.labelTiltRate.Size = new System.Drawing.Size(50, 13);
			this.labelTiltRate.TabIndex = 43;
			this.labelTiltRate.Text = "Tilt Rate:";
			// 
			// UCElectronicBubble
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox3);
			this.Name = "UCElectronicBubble";
			this.Size = new System.Drawing.Size(414, 335);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;

		private GroupBox groupBox3;
		private System.Windows.Forms.Button buttonStopLeveling;
		private System.Windows.Forms.Button buttonStartLeveling;
		private System.Windows.Forms.TextBox tbXStream;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox tbYStream;
		private GroupBox groupBox2;
		private System.Windows.Forms.TextBox tbXManual;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonGetLeveling;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbYManual;
		private System.Windows.Forms.Label labelTiltCalibrationState;
		private System.Windows.Forms.TextBox tbTiltCalibrationState;
		private System.Windows.Forms.GroupBox groupBox4;
		/// <summary>
		/// Disabled in the designer, so it only displays all states, with the current one selected
		/// by the state handler.
		/// </summary>
		private System.Windows.Forms.ListBox listBoxLevelStates;
		private System.Windows.Forms.TextBox tbLimit;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonGetHoursLimit;
		private System.Windows.Forms.TextBox textBoxStreamingState;
		private System.Windows.Forms.Label labelStreamingState;
		private System.Windows.Forms.Button buttonSetHoursLimit;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxAge;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label labelTiltRate;
		/// <summary>
		/// Filled with TiltRate values in OnLoad; its selection is cast to TiltRate when streaming
		/// starts.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxTiltRate;

		#endregion
	}
}
