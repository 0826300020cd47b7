#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace Brimeto.Ssi.SampleApp.Controls
{
	partial class UCTrackLightTotalStation
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

    #region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
	        this._labelTrackLightState = new System.Windows.Forms.Label();
	        this._listBoxTrackLightStates = new System.Windows.Forms.ListBox();
	        this._buttonSetTrackLight = new System.Windows.Forms.Button();
	        this._textBoxTrackLightState = new System.Windows.Forms.TextBox();
	        this._buttonGetTrackLight = new System.Windows.Forms.Button();
	        this.panel1 = new System.Windows.Forms.Panel();
	        this.panel1.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // _labelTrackLightState
	        // 
	        this._labelTrackLightState.AutoSize = true;
	        this._labelTrackLightState.Location = new System.Drawing.Point(4, 8);
	        this._labelTrackLightState.Name = "_labelTrackLightState";
	        this._labelTrackLightState.Size = new System.Drawing.Size(85, 13);
	        this._labelTrackLightState.TabIndex = 0;
	        this._labelTrackLightState.Text = "Tracklight State:";
	        // 
	        // _listBoxTrackLightStates
	        // 
	        this._listBoxTrackLightStates.FormattingEnabled = true;
	        this._listBoxTrackLightStates.Location = new System.Drawing.Point(7, 31);
	        this._listBoxTrackLightStates.Name = "_listBoxTrackLightStates";
	        this._listBoxTrackLightStates.Size = new System.Drawing.Size(120, 95);
	        this._listBoxTrackLightStates.TabIndex = 2;
	        // 
	        // _buttonSetTrackLight
	        // 
	        this._buttonSetTrackLight.Location = new System.Drawing.Point(52, 135);
	        this._buttonSetTrackLight.Name = "_buttonSetTrackLight";
	        this._buttonSetTrackLight.Size = new System.Drawing.Size(75, 23);
	        this._buttonSetTrackLight.TabIndex = 3;
	        this._buttonSetTrackLight.Text = "Set";
	        this._buttonSetTrackLight.UseVisualStyleBackColor = true;
	        this._buttonSetTrackLight.Click += new System.EventHandler(this.ButtonSetTrackLightOnClick);
	        // 
	        // _textBoxTrackLightState
	        // 
	        this._textBoxTrackLightState.Location = new System.Drawing.Point(95, 5);
	        this._textBoxTrackLightState.Name = "_textBoxTrackLightState";
	        this._textBoxTrackLightState.ReadOnly = true;
	        this._textBoxTrackLightState.Size = new System.Drawing.Size(100, 20);
	        this._textBoxTrackLightState.TabIndex = 4;
	        // 
	        // _buttonGetTrackLight
	        // 
	        this._buttonGetTrackLight.Location = new System.Drawing.Point(201, 3);
	        this._buttonGetTrackLight.Name = "_buttonGetTrackLight";
	        this._buttonGetTrackLight.Size = new System.Drawing.Size(75, 23);
	        this._buttonGetTrackLight.TabIndex = 5;
	        this._buttonGetTrackLight.Text = "Get";
	        this._buttonGetTrackLight.UseVisualStyleBackColor = true;
	        this._buttonGetTrackLight.Click += new System.EventHandler(this.ButtonGetTrackLightOnClick);
	        // 
	        // panel1
	        // 
	        this.panel1.Controls.Add(this._labelTrackLightState);
	        this.panel1.Controls.Add(this._buttonGetTrackLight);
	        this.panel1.Controls.Add(this._listBoxTrackLightStates);
	        this.panel1.Controls.Add(this._textBoxTrackLightState);
	        this.panel1.Controls.Add(this._buttonSetTrackLight);
	        this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.panel1.Location = new System.Drawing.Point(0, 0);
	        this.panel1.Name = "panel1";
	        this.panel1.Size = new System.Drawing.Size(334, 195);
	        this.panel1.TabIndex = 6;
	        // 
	        // UCTrackLightTotalStation
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.Controls.Add(this.panel1);
	        this.Name = "UCTrackLightTotalStation";
	        this.Size = new System.Drawing.Size(334, 195);
	        this.panel1.ResumeLayout(false);
	        this.panel1.PerformLayout();
	        this.ResumeLayout(false);

		}

    #endregion

		private System.Windows.Forms.Label _labelTrackLightState;
		private System.Windows.Forms.ListBox _listBoxTrackLightStates;
		private System.Windows.Forms.Button _buttonSetTrackLight;
		private System.Windows.Forms.TextBox _textBoxTrackLightState;
		private System.Windows.Forms.Button _buttonGetTrackLight;
		private System.Windows.Forms.Panel panel1;
	}
}
