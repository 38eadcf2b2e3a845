namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// List of the port objects.
	/// </summary>
	public class PortListView : FObjectListView {
		public PortListView() {
			this.Name = "PortListView";
			ItemList.Name = "PortList";
		}

		protected override bool ShowsObject(MilaRo.FilterObject instance) {
			return instance.FilterObjectType == MilaRo.FilterObjectTypes.Port;
		}
	}
}
