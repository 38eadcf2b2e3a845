/*
 * Carries a comparer, a column index and a sort direction to ComparerRequestEventHandler
 * subscribers. Every property has a setter, so a handler can swap the comparer or change the
 * column or direction on the same instance it was given.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace WindowsClient.Presentation.Controls
{
    public delegate void ComparerRequestEventHandler(object sender, ComparerRequestEventArgs e);

    public class ComparerRequestEventArgs : EventArgs
    {
        IComparer myComparer;
        int myColumnIndex;
        bool mySortAscending;

        public ComparerRequestEventArgs(IComparer comparer, int columnIndex, bool sortAscending)
        {
            myComparer = comparer; myColumnIndex = columnIndex; mySortAscending = sortAscending;
        }

        public IComparer Comparer
        {
            get { return myComparer; }
            set { myComparer = value; }
        }

        public int ColumnIndex
        {
            get { return myColumnIndex; }
            set { myColumnIndex = value; }
        }

        public bool SortAscending
        {
            get { return mySortAscending; }
            set { mySortAscending = value; }
        }
    }
}
