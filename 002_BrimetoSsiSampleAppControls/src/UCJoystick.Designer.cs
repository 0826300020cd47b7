using System.ComponentModel;
using Brimeto.Ssi.Components.Controls;

namespace Brimeto.Ssi.SampleApp.Controls
{
  partial class UCJoystick : UCJoystickBase
  {
    private IContainer components;
    private System.Windows.Forms.ErrorProvider _ErrorProvider;
    private System.Windows.Forms.TrackBar _trackBarSpeed;
    private System.Windows.Forms.TextBox _textBoxSpeed;
    private System.Windows.Forms.GroupBox _groupBoxSpeed;
    private System.Windows.Forms.ListBox _listBoxTurns;
    private System.Windows.Forms.Button _buttonStart;
    private System.Windows.Forms.Button _buttonStop;
    private System.Windows.Forms.TextBox textBoxTurningState;
    private System.Windows.Forms.Label labelTurningState;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.GroupBox _groupBoxPreset;
    private System.Windows.Forms.ComboBox comboBoxPresets;
    private System.Windows.Forms.GroupBox _groupBoxVariable;
    private System.Windows.Forms.Label labelHor;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox _tbVSpeed;
    private System.Windows.Forms.TextBox _tbHSpeed;
    private System.Windows.Forms.TextBox _tbSpeed;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this._trackBarSpeed = new System.Windows.Forms.TrackBar();
      this._textBoxSpeed = new System.Windows.Forms.TextBox();
      this._groupBoxSpeed = new System.Windows.Forms.GroupBox();
      this._listBoxTurns = new System.Windows.Forms.ListBox();
      this._buttonStart = new System.Windows.Forms.Button();
      this._buttonStop = new System.Windows.Forms.Button();
      this.textBoxTurningState = new System.Windows.Forms.TextBox();
      this.labelTurningState = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this._groupBoxVariable = new System.Windows.Forms.GroupBox();
      this._tbVSpeed = new System.Windows.Forms.TextBox();
      this._tbHSpeed = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.labelHor = new System.Windows.Forms.Label();
      this._groupBoxPreset = new System.Windows.Forms.GroupBox();
      this._tbSpeed = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.comboBoxPresets = new System.Windows.Forms.ComboBox();
      this._ErrorProvider = new System.Windows.Forms.ErrorProvider( this.components );
      ((System.ComponentModel.ISupportInitialize)(this._trackBarSpeed)).BeginInit();
      this._groupBoxSpeed.SuspendLayout();
      this.panel1.SuspendLayout();
      this._groupBoxVariable.SuspendLayout();
      this._groupBoxPreset.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._ErrorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // _trackBarSpeed
      // 
      this._trackBarSpeed.LargeChange = 10;
      this._trackBarSpeed.Location = new System.Drawing.Point( 6, 45 );
      this._trackBarSpeed.Maximum = 100;
      this._trackBarSpeed.Name = "_trackBarSpeed";
      this._trackBarSpeed.Size = new System.Drawing.Size( 222, 45 );
      this._trackBarSpeed.TabIndex = 9;
      this._trackBarSpeed.TickFrequency = 5;
      this._trackBarSpeed.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
      this._trackBarSpeed.Value = 1;
      this._trackBarSpeed.ValueChanged += new System.EventHandler( this.TrackBarSpeedOnValueChanged );
      // 
      // _textBoxSpeed
      // 
      this._textBoxSpeed.Location = new System.Drawing.Point( 78, 19 );
      this._textBoxSpeed.Name = "_textBoxSpeed";
      this._textBoxSpeed.ReadOnly = true;
      this._textBoxSpeed.Size = new System.Drawing.Size( 75, 20 );
      this._textBoxSpeed.TabIndex = 10;
      this._textBoxSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // _groupBoxSpeed
      // 
      this._groupBoxSpeed.Controls.Add( this._trackBarSpeed );
      this._groupBoxSpeed.Controls.Add( this._textBoxSpeed );
      this._groupBoxSpeed.Dock = System.Windows.Forms.DockStyle.Top;
      this._groupBoxSpeed.Location = new System.Drawing.Point( 0, 74 );
      this._groupBoxSpeed.Name = "_groupBoxSpeed";
      this._groupBoxSpeed.Size = new System.Drawing.Size( 230, 93 );
      this._groupBoxSpeed.TabIndex = 11;
      this._groupBoxSpeed.TabStop = false;
      this._groupBoxSpeed.Text = "Speed";
      // 
      // _listBoxTurns
      // 
      this._listBoxTurns.FormattingEnabled = true;
      this._listBoxTurns.Location = new System.Drawing.Point( 14, 7 );
      this._listBoxTurns.Name = "_listBoxTurns";
      this._listBoxTurns.Size = new System.Drawing.Size( 119, 95 );
      this._listBoxTurns.TabIndex = 12;
      this._listBoxTurns.SelectedIndexChanged += new System.EventHandler( this.OnTurnSelected );
      // 
      // _buttonStart
      // 
      this._buttonStart.Location = new System.Drawing.Point( 139, 7 );
      this._buttonStart.Name = "_buttonStart";
      this._buttonStart.Size = new System.Drawing.Size( 105, 23 );
      this._buttonStart.TabIndex = 13;
      this._buttonStart.Text = "Start";
      this._buttonStart.UseVisualStyleBackColor = true;
      this._buttonStart.Click += new System.EventHandler( this.ButtonStartOnClick );
      // 
      // _buttonStop
      // 
      this._buttonStop.Location = new System.Drawing.Point( 139, 36 );
      this._buttonStop.Name = "_buttonStop";
      this._buttonStop.Size = new System.Drawing.Size( 105, 23 );
      this._buttonStop.TabIndex = 14;
      this._buttonStop.Text = "Stop";
      this._buttonStop.UseVisualStyleBackColor = true;
      this._buttonStop.Click += new System.EventHandler( this.ButtonStopOnClick );
      // 
      // textBoxTurningState
      // 
      this.textBoxTurningState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.textBoxTurningState.Location = new System.Drawing.Point( 139, 78 );
      this.textBoxTurningState.Name = "textBoxTurningState";
      this.textBoxTurningState.ReadOnly = true;
      this.textBoxTurningState.Size = new System.Drawing.Size( 105, 20 );
      this.textBoxTurningState.TabIndex = 15;
      // 
      // labelTurningState
      // 
      this.labelTurningState.AutoSize = true;
      this.labelTurningState.Location = new System.Drawing.Point( 136, 62 );
      this.labelTurningState.Name = "labelTurningState";
      this.labelTurningState.Size = new System.Drawing.Size( 74, 13 );
      this.labelTurningState.TabIndex = 16;
      this.labelTurningState.Text = "Turning State:";
      // 
      // panel1
      // 
      this.panel1.Controls.Add( this._groupBoxVariable );
      this.panel1.Controls.Add( this._groupBoxSpeed );
      this.panel1.Controls.Add( this._groupBoxPreset );
      this.panel1.Location = new System.Drawing.Point( 14, 108 );
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size( 230, 265 );
      this.panel1.TabIndex = 17;
      // 
      // _groupBoxVariable
      // 
      this._groupBoxVariable.Controls.Add( this._tbVSpeed );
      this._groupBoxVariable.Controls.Add( this._tbHSpeed );
      this._groupBoxVariable.Controls.Add( this.label1 );
      this._groupBoxVariable.Controls.Add( this.labelHor );
      this._groupBoxVariable.Dock = System.Windows.Forms.DockStyle.Top;
      this._groupBoxVariable.Location = new System.Drawing.Point( 0, 167 );
      this._groupBoxVariable.Name = "_groupBoxVariable";
      this._groupBoxVariable.Size = new System.Drawing.Size( 230, 71 );
      this._groupBoxVariable.TabIndex = 13;
      this._groupBoxVariable.TabStop = false;
      this._groupBoxVariable.Text = "Variable";
      // 
      // _tbVSpeed
      // 
      this._tbVSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this._tbVSpeed.Location = new System.Drawing.Point( 98, 13 );
      this._tbVSpeed.Name = "_tbVSpeed";
      this._tbVSpeed.Size = new System.Drawing.Size( 83, 20 );
      this._tbVSpeed.TabIndex = 16;
      this._tbVSpeed.Validating += new System.ComponentModel.CancelEventHandler( this.TextBoxSpeedValidating );
      // 
      // _tbHSpeed
      // 
      this._tbHSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this._tbHSpeed.Location = new System.Drawing.Point( 98, 42 );
      this._tbHSpeed.Name = "_tbHSpeed";
      this._tbHSpeed.Size = new System.Drawing.Size( 83, 20 );
      this._tbHSpeed.TabIndex = 15;
      this._tbHSpeed.Validating += new System.ComponentModel.CancelEventHandler( this.TextBoxSpeedValidating );
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point( 6, 16 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 74, 13 );
      this.label1.TabIndex = 14;
      this.label1.Text = "Vertical speed";
      // 
      // labelHor
      // 
      this.labelHor.AutoSize = true;
      this.labelHor.Location = new System.Drawing.Point( 6, 45 );
      this.labelHor.Name = "labelHor";
      this.labelHor.Size = new System.Drawing.Size( 86, 13 );
      this.labelHor.TabIndex = 13;
      this.labelHor.Text = "Horizontal speed";
      // 
      // _groupBoxPreset
      // 
      this._groupBoxPreset.Controls.Add( this._tbSpeed );
      this._groupBoxPreset.Controls.Add( this.label5 );
      this._groupBoxPreset.Controls.Add( this.comboBoxPresets );
      this._groupBoxPreset.Dock = System.Windows.Forms.DockStyle.Top;
      this._groupBoxPreset.Location = new System.Drawing.Point( 0, 0 );
      this._groupBoxPreset.Name = "_groupBoxPreset";
      this._groupBoxPreset.Size = new System.Drawing.Size( 230, 74 );
      this._groupBoxPreset.TabIndex = 12;
      this._groupBoxPreset.TabStop = false;
      this._groupBoxPreset.Text = "Preset";
      // 
      // _tbSpeed
      // 
      this._tbSpeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this._tbSpeed.Location = new System.Drawing.Point( 98, 48 );
      this._tbSpeed.Name = "_tbSpeed";
      this._tbSpeed.Size = new System.Drawing.Size( 83, 20 );
      this._tbSpeed.TabIndex = 19;
      this._tbSpeed.Validating += new System.ComponentModel.CancelEventHandler( this.TextBoxSpeedValidating );
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point( 6, 48 );
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size( 38, 13 );
      this.label5.TabIndex = 18;
      this.label5.Text = "Speed";
      // 
      // comboBoxPresets
      // 
      this.comboBoxPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxPresets.FormattingEnabled = true;
      this.comboBoxPresets.Location = new System.Drawing.Point( 57, 19 );
      this.comboBoxPresets.Name = "comboBoxPresets";
      this.comboBoxPresets.Size = new System.Drawing.Size( 121, 21 );
      this.comboBoxPresets.TabIndex = 0;
      // 
      // _ErrorProvider
      // 
      this._ErrorProvider.ContainerControl = this;
      // 
      // UCJoystick
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this.panel1 );
      this.Controls.Add( this.labelTurningState );
      this.Controls.Add( this.textBoxTurningState );
      this.Controls.Add( this._buttonStop );
      this.Controls.Add( this._buttonStart );
      this.Controls.Add( this._listBoxTurns );
      this.Name = "UCJoystick";
      this.Size = new System.Drawing.Size( 376, 437 );
      ((System.ComponentModel.ISupportInitialize)(this._trackBarSpeed)).EndInit();
      this._groupBoxSpeed.ResumeLayout( false );
      this._groupBoxSpeed.PerformLayout();
      this.panel1.ResumeLayout( false );
      this._groupBoxVariable.ResumeLayout( false );
      this._groupBoxVariable.PerformLayout();
      this._groupBoxPreset.ResumeLayout( false );
      this._groupBoxPreset.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this._ErrorProvider)).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();
    }
  }
}
