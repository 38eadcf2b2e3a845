using System;

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// Asks the owner of a control for the object behind a name; the owner sets Value.
	/// </summary>
	public class DataRequestEventArgs : EventArgs
	{
		private string myName;
		private object myValue;

		public DataRequestEventArgs(string name)
		{
			myName = name;
		}

		public string Name
		{
			get { return myName; }
		}

		public object Value
		{
			get { return myValue; }
			set { myValue = value; }
		}
	}
}
