/*
 * Netrange page of the filter-object views. The generic base supplies the header, list and item
 * views, and this class decides how a new entry starts and which help topic is attached.
 */
using System.Windows.Forms;

using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation;
using MilaRo;

namespace WindowsClient.Presentation.Views.FObjects
{
	public class NetrangeView : FObjectView<NetrangeHeader, NetrangeListView, NetrangeItemView>
	{
		public NetrangeView()
			: base()
		{
			this.Name = "NetrangeView";
		}

		#region FObjectView Members

		/// <summary>
		/// Starts the item view on a new Netrange FilterObject. On any exception the item view is
		/// reset first and the exception is rethrown.
		/// </summary>
		protected override void Add()
		{
			try
			{
				ItemView.EnterView(new object[] { new FilterObject(FilterObjectTypes.Netrange) });
			}
			catch
			{
				ItemView.ResetView();
				throw;
			}
		}

		#endregion

		#region View Members

		public override void Initialize()
		{
			base.Initialize();

			this.ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_objetos_rede.html#redes_intervalo");
		}

		public override void Terminate()
		{
			// Unregisters help before base.Terminate, in reverse of the order used in Initialize.
			this.ParentContainer.UnregisterHelpSupport(this);

			base.Terminate();
		}

		#endregion
	}
}
