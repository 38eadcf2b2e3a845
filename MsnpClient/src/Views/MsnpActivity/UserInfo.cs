/*
 * Holds a user's name, handle and a separate display label, all fixed at construction.
 */
namespace MsnpClient.Views.MsnpActivity
{
	public class UserInfo
	{
		private string myName;
		private string myLabel;
		private string myHandle;

		public UserInfo(string name, string label, string handle)
		{
			this.myName = name;
			this.myLabel = label;
			this.myHandle = handle;
		}

		public string Name
		{
			get { return this.myName; }
		}

		public string Handle
		{
			get { return this.myHandle; }
		}

		/// <summary>
		/// Returns the label rather than Name, so the displayed text can differ from the name.
		/// </summary>
		public override string ToString()
		{
			return this.myLabel;
		}
	}
}
