using System.Collections;
using System.Windows.Forms;

namespace Brimeto.Ssi.SampleApp.Controls
{
    /// <summary>
    /// Sorts the items of a list view by one column. Derived sorters compare a column their own way
    /// and return the ascending result; the order is applied here.
    /// </summary>
    internal class ListViewColumnSorter : IComparer
    {
        private readonly CaseInsensitiveComparer _comparer = new CaseInsensitiveComparer();

        /// <summary>Index of the column sorted by.</summary>
        public int SortColumn { get; set; }

        /// <summary>Direction; None keeps the items' order.</summary>
        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
            {
                return 0;
            }

            var result = Compare((ListViewItem)x, (ListViewItem)y, SortColumn);
            return Order == SortOrder.Descending ? -result : result;
        }

        /// <summary>Compares the texts of the column's sub-items, ascending.</summary>
        protected virtual int Compare(ListViewItem x, ListViewItem y, int columnToSort)
        {
            return _comparer.Compare(x.SubItems[columnToSort].Text, y.SubItems[columnToSort].Text);
        }
    }
}
