/*
 * Edits an optional positioning rate: a check box turns the rate on, and the box beside it holds
 * the interval in seconds, from 0.1 to 60 in 0.1 steps. The Parameter setter loads and clamps an
 * interval and keeps the instance. The getter writes the box's value back into that same instance,
 * or returns null while unchecked.
 */
using System;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Gnss.Positioning;

namespace Brimeto.Ssi.SampleApp.Controls.PositioningParameterControls
{
	/// <summary>
	/// Rate control: edits the time between two positions, in seconds.
	/// </summary>
	public class RateControl : UserControl
	{
		IPositioningParameterRate _parameter;

		public RateControl()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The box starts disabled and follows the check box from then on.
			numericUpDownRate.Enabled = false;
		}

		/// <summary>
		/// CheckedChanged fires only on a change, which is why OnLoad sets the starting disabled
		/// state itself.
		/// </summary>
		void CheckBoxRateActiveOnCheckedChanged(object sender, EventArgs e)
		{
			numericUpDownRate.Enabled = checkBoxRateActive.Checked;
		}

		/// <summary>
		/// Null while the rate is not active; otherwise the stored instance with the interval from
		/// the box. The setter must have run first.
		/// </summary>
		public IPositioningParameterRate Parameter
		{
			get
			{
				if (checkBoxRateActive.Checked)
				{
					// Changes and returns the instance given to the setter; if the setter never
					// ran and the box is checked, this throws NullReferenceException.
					_parameter.Interval = TimeSpan.FromSeconds((double)numericUpDownRate.Value);
					return _parameter;
				}

				return null;
			}

			set
			{
				// The value is clamped because NumericUpDown.Value throws
				// ArgumentOutOfRangeException outside Minimum..Maximum. For example, 120 s shows
				// as 60 and 0.05 s shows as 0.1, and the getter then writes the clamped value
				// back.
				numericUpDownRate.Value = Math.Max(numericUpDownRate.Minimum, Math.Min(numericUpDownRate.Maximum, (decimal)value.Interval.TotalSeconds));
				_parameter = value;
			}
		}

		#region Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.checkBoxRateActive = new System.Windows.Forms.CheckBox();
			this.numericUpDownRate = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRate)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxRateActive
			// 
			this.checkBoxRateActive.AutoSize = true;
			this.checkBoxRateActive.Location = new System.Drawing.Point(3, 5);
			this.checkBoxRateActive.Name = "checkBoxRateActive";
			this.checkBoxRateActive.Size = new System.Drawing.Size(89, 17);
			this.checkBoxRateActive.TabIndex = 0;
			this.checkBoxRateActive.Text = "Rate (s):";
			this.checkBoxRateActive.UseVisualStyleBackColor = true;
			this.checkBoxRateActive.CheckedChanged += new System.EventHandler(this.CheckBoxRateActiveOnCheckedChanged);
			// 
			// numericUpDownRate
			// 
			this.numericUpDownRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) |
			                                                                      System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDownRate.DecimalPlaces = 1;
			this.numericUpDownRate.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numericUpDownRate.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numericUpDownRate.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
			this.numericUpDownRate.Location = new System.Drawing.Point(98, 3);
			this.numericUpDownRate.Name = "numericUpDownRate";
			this.numericUpDownRate.Size = new System.Drawing.Size(121, 20);
			this.numericUpDownRate.TabIndex = 1;
			// 
			// RateControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.numericUpDownRate);
			this.Controls.Add(this.checkBoxRateActive);
			this.Name = "RateControl";
			this.Size = new System.Drawing.Size(225, 28);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRate)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.CheckBox checkBoxRateActive;
		private System.Windows.Forms.NumericUpDown numericUpDownRate;

		#endregion
	}
}
