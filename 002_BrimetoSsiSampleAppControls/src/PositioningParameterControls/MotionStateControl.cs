using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;

namespace Brimeto.Ssi.SampleApp.Controls.PositioningParameterControls
{
	 /// <summary>
	 /// Motion state control.
	 /// </summary>
	public class MotionStateControl : UserControl
	{
		/// <summary>
		/// Assigned only by the Parameter setter. The getter hands back this same instance after
		/// updating it.
		/// </summary>
		IPositioningParameterMotionState _parameter;

		/// <summary>
		/// Initializes a new instance of the <see cref="MotionStateControl" /> class.
		/// </summary>
		public MotionStateControl()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			comboBoxMotionState.DataSource = Enum.GetValues(typeof(MotionState));
			// Binding selects the first value, so a parameter set before loading is shown again.
			if (_parameter != null)
				comboBoxMotionState.SelectedItem = _parameter.State;
			// The combo starts disabled and follows the check box from then on.
			comboBoxMotionState.Enabled = false;
		}

		void CheckBoxMotionStateActiveOnCheckedChanged(object sender, EventArgs e)
		{
			comboBoxMotionState.Enabled = checkBoxMotionStateActive.Checked;
		}

		/// <summary>
		/// Parameter property
		/// Gets the parameter.
		/// </summary>
		/// <value>
		/// The parameter.
		/// </value>
		public IPositioningParameterMotionState Parameter
		{
			get
			{
				// Null means the motion state is not active. When it is active, the selection is
				// written into the stored instance, so reading has a side effect. The setter must
				// have run first.
				if (checkBoxMotionStateActive.Checked)
				{
					_parameter.State = (MotionState) comboBoxMotionState.SelectedItem;
					return _parameter;
				}

				return null;
			}

			set
			{
				// value must not be null because its State is read here.
				comboBoxMotionState.SelectedItem = value.State;
				_parameter = value;
			}
		}
		#region Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			this.checkBoxMotionStateActive = new System.Windows.Forms.CheckBox();
			this.comboBoxMotionState = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// checkBoxMotionStateActive
			// 
			this.checkBoxMotionStateActive.AutoSize = true;
			this.checkBoxMotionStateActive.Location = new System.Drawing.Point(3, 5);
			this.checkBoxMotionStateActive.Name = "checkBoxMotionStateActive";
			this.checkBoxMotionStateActive.Size = new System.Drawing.Size(89, 17);
			this.checkBoxMotionStateActive.TabIndex = 0;
			this.checkBoxMotionStateActive.Text = "Motion State:";
			this.checkBoxMotionStateActive.UseVisualStyleBackColor = true;
			this.checkBoxMotionStateActive.CheckedChanged += new System.EventHandler(this.CheckBoxMotionStateActiveOnCheckedChanged);
			// 
			// comboBoxMotionState
			// 
			this.comboBoxMotionState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMotionState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
			                                                                        System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxMotionState.FormattingEnabled = true;
			this.comboBoxMotionState.Location = new System.Drawing.Point(98, 3);
			this.comboBoxMotionState.Name = "comboBoxMotionState";
			this.comboBoxMotionState.Size = new System.Drawing.Size(121, 21);
			this.comboBoxMotionState.TabIndex = 1;
			// 
			// MotionStateControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.comboBoxMotionState);
			this.Controls.Add(this.checkBoxMotionStateActive);
			this.Name = "MotionStateControl";
			this.Size = new System.Drawing.Size(225, 28);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.CheckBox checkBoxMotionStateActive;
		private System.Windows.Forms.ComboBox comboBoxMotionState;

		#endregion
	}
}
