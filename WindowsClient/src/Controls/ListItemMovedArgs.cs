/*
 * Carries the moved item's data and the ListViewItem it was dropped on to
 * ListItemMovedEventHandler subscribers. Both are fixed at construction and are read-only
 * afterwards.
 */
using System;
using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
	public delegate void ListItemMovedEventHandler( object sender, ListItemMovedEventArgs e );

	public class ListItemMovedEventArgs : EventArgs
	{
		private object myData;
		private ListViewItem myDestination;

		public ListItemMovedEventArgs( object data, ListViewItem destination )
		{
			myData = data;
			myDestination = destination;
		}

		public object Data
		{
			get
			{
				return myData;
			}
		}

		public ListViewItem Destination
		{
			get
			{
				return myDestination;
			}
		}
	}
}
