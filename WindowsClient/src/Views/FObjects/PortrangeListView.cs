namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// List of the port-range objects.
	/// </summary>
	public class PortrangeListView : FObjectListView {
		public PortrangeListView() {
			this.Name = "PortrangeListView";
			ItemList.Name = "PortrangeList";
		}

		protected override bool ShowsObject(MilaRo.FilterObject instance) {
			return instance.FilterObjectType == MilaRo.FilterObjectTypes.Portrange;
		}
	}
}
