/*
 * Port-range page of the filter-object views. The generic base supplies the header, list and item
 * views, and this class decides how a new entry starts and which help topic is attached.
 */
using System.Windows.Forms;

using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation;
using MilaRo;

namespace WindowsClient.Presentation.Views.FObjects
{
	public class PortrangeView : FObjectView<PortrangeHeader, PortrangeListView, PortrangeItemView>
	{
		public PortrangeView()
			: base()
		{
			this.Name = "PortrangeView";
		}

		#region FObjectView Members

		/// <summary>
		/// Opens the item view on a new Portrange FilterObject. If that throws, the item view is
		/// reset before the exception propagates.
		/// </summary>
		protected override void Add()
		{
			try
			{
				ItemView.EnterView(new object[] { new FilterObject(FilterObjectTypes.Portrange) } );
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

			this.ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_objetos_rede.html#portas_intervalo");
		}

		public override void Terminate()
		{
			// Help is unregistered before base.Terminate, mirroring Initialize, which registers it
			// after base.Initialize.
			this.ParentContainer.UnregisterHelpSupport(this);

			base.Terminate();
		}

		#endregion
	}
}
