/*
 * Used as a ListView's sorter: the caller gives one ComparerMode per column index, then sets
 * Column on each header click and sorts. Compare takes the text of that column from both items,
 * compares it as the column's mode says and negates the result for descending order.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace nicoView2.sub
{
    /// <summary>
    /// Sorts ListView items by the text of one column, compared as the column's mode says.
    /// Setting Column to the column already sorted reverses the order; another column keeps it.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        public enum ComparerMode
        {
            String,
            Integer,
            DateTime,
            /// <summary>An id such as "lv123" or "co45": the letters, then the number.</summary>
            Id
        }

        private int _column;

        public ComparerMode[] ColumnModes { get; set; }
        public SortOrder Order { get; set; } = SortOrder.Ascending;

        public int Column
        {
            get { return _column; }
            set
            {
                // With Order None neither branch runs, so sorting stays off. Example: sorted
                // ascending by column 2, setting 2 again gives descending; setting 3 then sorts
                // column 3 still descending.
                if (_column == value)
                {
                    if (Order == SortOrder.Ascending) Order = SortOrder.Descending;
                    else if (Order == SortOrder.Descending) Order = SortOrder.Ascending;
                }
                _column = value;
            }
        }

        public int Compare(object x, object y)
        {
            // Every pair counts as equal, so the current order is left as it is.
            if (Order == SortOrder.None) return 0;
            ListViewItem itemx = (ListViewItem)x;
            ListViewItem itemy = (ListViewItem)y;
            // An item with fewer subitems compares as empty text in that column.
            string tx = _column < itemx.SubItems.Count ? itemx.SubItems[_column].Text : "";
            string ty = _column < itemy.SubItems.Count ? itemy.SubItems[_column].Text : "";
            // Columns past the end of ColumnModes, or with no modes at all, compare as
            // culture-aware strings.
            ComparerMode mode = (ColumnModes != null && _column < ColumnModes.Length) ? ColumnModes[_column] : ComparerMode.String;
            int result;
            switch (mode)
            {
                case ComparerMode.Integer:
                    result = Number(tx).CompareTo(Number(ty));
                    break;
                case ComparerMode.DateTime:
                    DateTime dx, dy;
                    // Dates compare as dates only when both texts match "yy/MM/dd HH:mm";
                    // otherwise the raw text is compared ordinally.
                    if (DateTime.TryParseExact(tx, "yy/MM/dd HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out dx)
                        && DateTime.TryParseExact(ty, "yy/MM/dd HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out dy))
                        result = dx.CompareTo(dy);
                    else
                        result = string.CompareOrdinal(tx, ty);
                    break;
                case ComparerMode.Id:
                    // Trailing digits are trimmed to compare the letters first. Example: "lv123"
                    // and "lv45" both give "lv", so the numbers decide and lv45 comes first
                    // ascending, where plain text would put lv123 first.
                    result = string.CompareOrdinal(tx.TrimEnd("0123456789".ToCharArray()), ty.TrimEnd("0123456789".ToCharArray()));
                    if (result == 0) result = Number(tx).CompareTo(Number(ty));
                    break;
                default:
                    result = string.Compare(tx, ty, StringComparison.CurrentCulture);
                    break;
            }
            // Negating the result reverses the order for every mode alike.
            return Order == SortOrder.Descending ? -result : result;
        }

        /// <summary>
        /// The digits of the text as a number (so "コメント数：12" gives 12); 0 without digits.
        /// </summary>
        private static long Number(string s)
        {
            long n = 0;
            foreach (char c in s)
            {
                // Every digit anywhere in the text is appended in order, so "1a2" also gives 12.
                if (c >= '0' && c <= '9') n = n * 10 + (c - '0');
            }
            return n;
        }
    }
}
