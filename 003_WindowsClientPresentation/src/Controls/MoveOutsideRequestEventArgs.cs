using System.Windows.Forms;

namespace WindowsClient.Presentation.Controls
{
	/// <summary>
	/// Raised to request a move outside the control.
	/// </summary>
	public delegate void MoveOutsideRequestEventHandler(object sender, MoveOutsideRequestEventArgs e);
}
