using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// Editor for port ranges, written as "first-last".
	/// </summary>
	public class PortrangeItemView : FObjectItemView {
		public PortrangeItemView() {
			Separator = "-";
			this.Name = "PortrangeItemView";
		}

		protected override bool IncludeInRefList(MilaRo.FilterObject instance) {
			return base.IncludeInRefList(instance) && (instance.FilterObjectType == MilaRo.FilterObjectTypes.Portrange || instance.FilterObjectType == MilaRo.FilterObjectTypes.Port);
		}

		protected override bool ValidateEntryData() {
			// Both ends must be ports from 1 to 65535.
			bool isValid = validatePort(txtData1.Text) && validatePort(txtData2.Text);
			Add.Enabled = isValid;
			return isValid && base.ValidateEntryData();
		}

		private bool validatePort(string port) {
			ushort result;
			return ushort.TryParse(port, out result) && result >= 1;
		}
	}
}
