/*
 * Sets up a port entry editor with one visible data field and "-" as separator, offering only Port
 * and Portrange objects as references.
 */
using System.Windows.Forms;

namespace WindowsClient.Presentation.Views.FObjects {
	public class PortItemView : FObjectItemView {
		public PortItemView() {
			Separator = "-";
			DataLabel2.Visible = false;
			txtData2.Visible = false;
            this.Name = "PortItemView";
		}

		protected override bool IncludeInRefList(MilaRo.FilterObject instance) {
			// The object being edited is never offered, whatever its kind.
			return base.IncludeInRefList(instance) && (instance.FilterObjectType == MilaRo.FilterObjectTypes.Portrange || instance.FilterObjectType == MilaRo.FilterObjectTypes.Port);
		}

		protected override bool ValidateEntryData() {
			ushort result;
			bool isValid = ushort.TryParse(txtData1.Text, out result);
			// ushort.TryParse already rejects values above 65535, so this only rejects 0: "0"
			// fails and "80" passes.
			if (isValid && (result < 1 || result > 65535)) isValid = false;
			Add.Enabled = isValid;
			return isValid && base.ValidateEntryData();
		}
	}
}
