/*
 * Orders ListView rows by the text of one column. The order is numeric when both cells parse as
 * unsigned integers and a string comparison otherwise, and the sign is flipped when descending.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
    internal class ListViewItemComparer : IComparer
    {
        private int col;
        private bool ascending;

        /// <summary>
        /// ascending stays false here, so this constructor sorts column 0 in descending order.
        /// </summary>
        public ListViewItemComparer()
        {
            col = 0;
        }

        public ListViewItemComparer(int column, bool sortAscending)
        {
            col = column;
            this.ascending = sortAscending;
        }

        public int Compare(object x, object y)
        {
            ulong xVal, yVal;

            // Example: "9" and "10" compare as 9 < 10, giving -1 when ascending. Negative or
            // decimal text fails the ulong parse, as does a pair like "9" and "n/a", and then
            // String.Compare decides.
            if (ulong.TryParse(((ListViewItem)x).SubItems[col].Text, out xVal) &&
                ulong.TryParse(((ListViewItem)y).SubItems[col].Text, out yVal))
            {
                // both are numeric
                if (xVal > yVal)
                    return 1 * (ascending ? 1 : -1);
                else if (xVal == yVal)
                    return 0;
                else
                    return -1 * (ascending ? 1 : -1);
            }
            else
            {
                string xText = ((ListViewItem)x).SubItems[col].Text;
                string yText = ((ListViewItem)y).SubItems[col].Text;

                int val = String.Compare(xText, yText) * (ascending ? 1 : -1);
                return val;
            }
        }
    }
}
