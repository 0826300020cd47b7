/*
 * Shows the subscription types supported by the base's subscriptions interface in a drop-down
 * list, and below it a SubscriptionUserControl for the selected type. Loading the control fills
 * the list and selects the first entry, which raises the selection handler that swaps the panel's
 * content.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Subscriptions;

namespace Brimeto.Ssi.SampleApp.Controls.Subscriptions
{
	class UCSubscriptions : UCSubscriptionsBase
	{
		private IContainer components;
		private ComboBox comboBoxTypes;
		private Label label1;
		private Panel panelSubscription;

		public UCSubscriptions(IStatusDisplay statusDisplay, ISsiSubscriptions subscriptions)
			: base(statusDisplay, subscriptions)
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			foreach (SubscriptionType subscriptionType in _Interface.ListSupportedSubscriptionTypes())
			{
				comboBoxTypes.Items.Add(subscriptionType);
			}

			if (comboBoxTypes.Items.Count > 0)
			{
				// Setting SelectedIndex raises SelectedIndexChanged, so the first type's control
				// appears without user action.
				comboBoxTypes.SelectedIndex = 0;
			}
		}

		private void ComboBoxTypesOnSelectedIndexChanged(object sender, EventArgs e)
		{
			var subscriptionType = (SubscriptionType)comboBoxTypes.SelectedItem;

			// Only one subscription control is shown at a time; the old one is removed and disposed
			// before the new one is added.
			var removed = new Control[panelSubscription.Controls.Count];
			// Clear only detaches the controls, so the copy keeps their references for Dispose.
			panelSubscription.Controls.CopyTo(removed, 0);
			panelSubscription.Controls.Clear();
			foreach (var control in removed)
				control.Dispose();
			// A supported type with no subscription leaves the panel empty.
			if (_Interface.HasSubscription(subscriptionType))
			{
				panelSubscription.Controls.Add(new SubscriptionUserControl(_Interface.GetSubscription(subscriptionType)));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.comboBoxTypes = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panelSubscription = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// comboBoxTypes
			// 
			this.comboBoxTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTypes.FormattingEnabled = true;
			this.comboBoxTypes.Location = new System.Drawing.Point(101, 13);
			this.comboBoxTypes.Name = "comboBoxTypes";
			this.comboBoxTypes.Size = new System.Drawing.Size(121, 21);
			this.comboBoxTypes.TabIndex = 0;
			this.comboBoxTypes.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTypesOnSelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(22, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Subscriptions ";
			// 
			// panelSubscription
			// 
			this.panelSubscription.Location = new System.Drawing.Point(22, 40);
			this.panelSubscription.Name = "panelSubscription";
			this.panelSubscription.Size = new System.Drawing.Size(348, 102);
			this.panelSubscription.TabIndex = 2;
			// 
			// UCSubscriptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelSubscription);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxTypes);
			this.Name = "UCSubscriptions";
			this.Size = new System.Drawing.Size(434, 238);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
