namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// List of the address-range objects.
	/// </summary>
	public class NetrangeListView : FObjectListView {
		public NetrangeListView() {
			this.Name = "NetrangeListView";
			ItemList.Name = "NetrangeList";
		}

		protected override bool ShowsObject(MilaRo.FilterObject instance) {
			return instance.FilterObjectType == MilaRo.FilterObjectTypes.Netrange;
		}
	}
}
