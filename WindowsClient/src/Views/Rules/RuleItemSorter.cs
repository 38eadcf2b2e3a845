/*
 * Orders list rows by the integer in their first column, ascending, with blank text placed before
 * any number.
 */
using System.Collections;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.Rules
{
	#region Priority Sorting class

	class RuleItemSorter : IComparer
	{
		public RuleItemSorter()
		{
		}

		public int Compare(object x, object y)
		{
			string xStr = ((ListViewItem)x).SubItems[0].Text;
			string yStr = ((ListViewItem)y).SubItems[0].Text;

			if (xStr == yStr)
				return 0;

			// assuming "" < 0 < 1 < ... < n
			if (xStr == "")			// y is greater
				return -1;
			if (yStr == "")			// x is greater
				return 1;

			// Non-blank text that is not an integer makes int.Parse throw. Example: "", "2" and
			// "10" sort in that order, unlike a plain string sort.
			int xInt = int.Parse(xStr), yInt = int.Parse(yStr);

			if (xInt == yInt)
				return 0;

			if (xInt < yInt)
				return -1;
			else
				return 1;
		}
	}

	#endregion
}
