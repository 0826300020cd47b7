/*
 * Builds a two-column details list of the subscription's properties, read through TypeDescriptor,
 * so that each property becomes one row holding its name and its value formatted in the current
 * culture.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Brimeto.Ssi.Interfaces.Subscriptions;

namespace Brimeto.Ssi.SampleApp.Controls.Subscriptions
{
    /// <summary>
    /// Shows one subscription, read-only: each of its properties as a name and value row.
    /// </summary>
    internal class SubscriptionUserControl : UserControl
    {
        private readonly ListView listViewSubscription;

        public SubscriptionUserControl(ISubscription subscription)
        {
            listViewSubscription = new ListView
            {
                Name = "listViewSubscription",
                Dock = DockStyle.Fill,
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable,
            };
            listViewSubscription.Columns.Add("Name", 120);
            listViewSubscription.Columns.Add("Value", 200);
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(subscription))
            {
                var value = property.GetValue(subscription);
                // A null property value formats as an empty string, so the row still appears with
                // an empty Value cell.
                listViewSubscription.Items.Add(new ListViewItem(new[] { property.Name, string.Format(CultureInfo.CurrentCulture, "{0}", value) }));
            }

            Name = "SubscriptionUserControl";
            Size = new System.Drawing.Size(348, 102);
            // The list is docked to fill, so it takes the control's whole area whatever size the
            // host gives it.
            Controls.Add(listViewSubscription);
        }
    }
}
