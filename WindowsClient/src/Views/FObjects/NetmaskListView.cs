namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// List of the netmask objects.
	/// </summary>
	public class NetmaskListView : FObjectListView {
		public NetmaskListView() {
			this.Name = "NetmaskListView";
			ItemList.Name = "NetmaskList";
		}

		protected override bool ShowsObject(MilaRo.FilterObject instance) {
			return instance.FilterObjectType == MilaRo.FilterObjectTypes.Netmask;
		}
	}
}
