using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// Raised to request a move outside the control.
	/// </summary>
	public delegate void MoveOutsideRequestEventHandler(object sender, MoveOutsideRequestEventArgs e);
}

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// Asks whether Value may be dropped outside every node; Result stays false unless the owner
	/// accepts.
	/// </summary>
	public class MoveOutsideRequestEventArgs : System.EventArgs
	{
		private object myValue;
		private bool myResult;

		public MoveOutsideRequestEventArgs(object value)
		{
			myValue = value;
		}

		public object Value
		{
			get { return myValue; }
		}

		public bool Result
		{
			get { return myResult; }
			set { myResult = value; }
		}
	}
}
