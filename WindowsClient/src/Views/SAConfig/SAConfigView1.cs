/*
 * A view that passes Export, Commit and Import straight to its Detail panel and adds help support
 * while initialized. Initialize registers a help topic after the base setup and subscribes to the
 * detail's ActionImport event. That event asks the parent container for a silent logoff.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Properties;

namespace WindowsClient.Presentation.Views.SAConfig {
	public class SAConfigView1 : SinglePanelView<SAConfigHeader, SAConfigDetailView> {
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		public SAConfigView1() {
			InitializeComponent();
		}

		public void Export() {
			Detail.Export();
		}

		public void Commit() {
			Detail.Commit();
		}

		public void Import() {
			Detail.Import();
		}

		public override void Initialize() {
			base.Initialize();
			ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_configuracoes.html#servidor");
			Detail.ActionImport += new EventHandler(Detail_ActionImport);
		}

		private void Detail_ActionImport(object sender, EventArgs e) {
            ParentContainer.DoAction(ContainerActions.SilentLogoff);
		}

		public override void Terminate() {
			// Help is unregistered before base.Terminate, the reverse of Initialize, which
			// registers it after base.Initialize.
			ParentContainer.UnregisterHelpSupport(this);
			base.Terminate();
		}
	}
}
