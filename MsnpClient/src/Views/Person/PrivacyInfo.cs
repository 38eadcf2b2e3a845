namespace MsnpClient.Views.Person
{
	/// <summary>
	/// An entry of the fixed status list: ToString gives the text shown, Value the status code
	/// stored on the person (as UserInfo does for users).
	/// </summary>
	public class PrivacyInfo
	{
		private string myText;
		private string myValue;

		public PrivacyInfo(string text, string value)
		{
			this.myText = text;
			this.myValue = value;
		}

		public string Value
		{
			get { return this.myValue; }
		}

		public override string ToString()
		{
			return this.myText;
		}
	}
}
