/*
 * Restricts a filter-object editor to netmask entries, offering only Ip and Iprange objects as
 * references. It accepts input only when both text fields hold dotted four-part addresses, and
 * sets the Add button to match.
 */
using System;

namespace WindowsClient.Presentation.Views.FObjects {
	public class NetmaskItemView : FObjectItemView {
		public NetmaskItemView() {
            this.Name = "NetmaskItemView";
		}

		protected override bool IncludeInRefList(MilaRo.FilterObject instance) {
			// The object being edited is never offered, whatever its kind.
			return base.IncludeInRefList(instance) && (instance.FilterObjectType == MilaRo.FilterObjectTypes.Ip || instance.FilterObjectType == MilaRo.FilterObjectTypes.Iprange);
		}

		protected override bool ValidateEntryData() {
			bool isValid = validateIpAddr(txtData1.Text) && validateIpAddr(txtData2.Text);
			Add.Enabled = isValid;
			return isValid && base.ValidateEntryData();
		}

		private bool validateIpAddr(string address) {
			string[] IpAddr = address.Trim().Split('.');
			if (IpAddr.Length != 4) return false;
			string s;
			byte result;
			for (int i = 0; i < 4; i++) {
				s = IpAddr[i];
				if (s == "" || s.Contains(" ")) return false;
				if (!byte.TryParse(s, out result)) return false;
			}
			return true;
		}
	}
}
