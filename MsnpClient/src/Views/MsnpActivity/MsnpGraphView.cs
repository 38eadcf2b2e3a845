using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsClient.Graph;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;
using MilaRo;
using MilaRo.Plugins.Msnp;
using MsnpClient.Graph;
using MsnpClient.Configuration;

namespace MsnpClient.Views.MsnpActivity
{
	public class MsnpGraphView : GraphViewBase
	{
		private string myUser;

		#region Components
		private IContainer components = null;
		private ComboBox UserList;
		private Label UserLabel;
		#endregion

		#region Constructor
		public MsnpGraphView()
		{
			this.InitializeComponent();
		}
		#endregion

		protected MsnpPlugin Plugin
		{
			get
			{
				MsnpPlugin plugin = Server.Plugins["msnp"].Interface as MsnpPlugin;
				if (plugin == null)
				{
					throw new InvalidOperationException(LocalizationProvider.GetToken(@"PluginNotLoadedException"));
				}
				return plugin;
			}
		}

		#region Graph
		protected void showGraph(MsnpGraphs graph, MsnpGraphPeriod period)
		{
			GraphConfig gcon = ((MsnpGraphProvider)GraphProvider).CreateGraphConfig(graph, period, myUser);
			this.showGraph(gcon);
		}

		protected override void RefreshGraph()
		{
			if (this.cboGraph.SelectedItem != null)
			{
				MsnpGraphInfo graphInfo = this.cboGraph.SelectedItem as MsnpGraphInfo;

				if (graphInfo != null)
				{
					this.showGraph(graphInfo.Graph, graphInfo.Period);
				}
			}
		}
		#endregion

		#region VisualView
		public override void Initialize()
		{
			base.Initialize();

			this.myIsLoading = true;

			// Add graphs
			foreach (Enum g in Enum.GetValues(typeof(MsnpGraphs)))
			{
				foreach (Enum p in Enum.GetValues(typeof(MsnpGraphPeriod)))
				{
					MsnpGraphInfo info = new MsnpGraphInfo((MsnpGraphs)g, (MsnpGraphPeriod)p);
					this.cboGraph.Items.Add(info);
				}
			}

			this.myIsLoading = false;

			ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, @"manual/msn_atividades.html#estatisticas");
		}

		public override void Terminate()
		{
			ParentContainer.UnregisterHelpSupport(this);
			base.Terminate();
		}
		#endregion

		public override void EnterView(object[] parameters)
		{
			base.EnterView(parameters);

			// Change graph provider
			this.GraphProvider = new MsnpClient.Graph.TimeGraphProvider();

			// Check receiving parameters
			if (parameters != null && parameters.Length > 0)
			{
				this.myUser = parameters[0] as string;
			}
			else
			{
				this.myUser = null;
			}

			// Load user list box
			this.LoadUserList();

			// Configuration
			MsnpGraphConfig cfg = MsnpClientModule.Configuration.UI.Graph;

			// Select graph
			if (cfg.Selected > -1 && cfg.Selected < this.cboGraph.Items.Count)
			{
				this.cboGraph.SelectedIndex = cfg.Selected;
			}

			// Render graph
			if (this.Visible)
			{
				this.RefreshGraph();
			}
		}

		private void LoadUserList()
		{
			this.myIsLoading = true;
			{
				MsnpPerson[] people = this.Plugin.Objects.PersonObjects;
				this.UserList.BeginUpdate();
				this.UserList.Items.Clear();

				// Map users and sort them by name
				SortedList<string, UserInfo> userMap = new SortedList<string, UserInfo>();

				// Add "all users" item
				this.UserList.Items.Add(new UserInfo(null, LocalizationProvider.GetToken(@"AllUsers"), null));

				// Add contacts
				for (int p = 0; p < people.Length; p++)
				{
					if (people[p].PersonType == MsnpPersonTypes.Contact)
					{
						userMap.Add(people[p].Name, new UserInfo(people[p].Name, people[p].Name + " (" + people[p].Handle + ")", people[p].Handle));
					}
				}

				// Add items
				for (int i = 0; i < userMap.Count; i++)
				{
					this.UserList.Items.Add(userMap.Values[i]);
				}

				// Select user
				for (int u = 0; u < this.UserList.Items.Count; u++)
				{
					if (string.Compare(((UserInfo)this.UserList.Items[u]).Handle, this.myUser, true) == 0)
					{
						this.UserList.SelectedIndex = u;
						break;
					}
				}

				this.UserList.EndUpdate();
			}
			this.myIsLoading = false;
		}

		public override object[] LeaveView()
		{
			// Revert graph provider
			this.GraphProvider = null;

			// Configuration
			MsnpGraphConfig cfg = MsnpClientModule.Configuration.UI.Graph;

			// Update values
			cfg.Selected = this.cboGraph.SelectedIndex;

			// Abort active worker
			if (this.myWorker != null)
			{
				this.myWorker.Abort();
				this.myWorker.Join();
				this.myWorker = null;
			}

			return base.LeaveView();
		}

		private void UserList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!this.myIsLoading)
			{
				string newUser = null;

				// Get user name
				if (this.UserList.SelectedItem != null)
				{
					newUser = ((UserInfo)this.UserList.SelectedItem).Handle;
				}

				// Update user graph
				if (this.UserList.SelectedItem != null)
				{
					this.myUser = newUser;
					this.RefreshGraph();
				}
			}
		}

		#region Layout
		protected override Size GetGraphSize()
		{
			return new Size(this.Item.Width - 20, this.Item.Height - 74);
		}

		protected override Point GetGraphLocation()
		{
			return new Point(10, 64);
		}
		#endregion

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.UserList = new ComboBox();
			this.UserLabel = new Label();
			this.Item.SuspendLayout();
			this.SuspendLayout();
			// 
			// loadingLabel
			// 
			this.loadingLabel.Location = new Point(10, 64);
			this.loadingLabel.Size = new Size(360, 206);
			//
			// zedGraph contol
			//
			this.zedGraphControl1.Location = new Point(10, 64);
			this.zedGraphControl1.Size = new Size(360, 206);
			//
			// Item config
			//
			this.Item.Controls.Add(this.UserList);
			this.Item.Controls.Add(this.UserLabel);
			this.Item.Controls.SetChildIndex(this.UserLabel, 0);
			this.Item.Controls.SetChildIndex(this.UserList, 0);
			this.Item.Controls.SetChildIndex(this.zedGraphControl1, 0);
			this.Item.Controls.SetChildIndex(this.cboGraph, 0);
			this.Item.Controls.SetChildIndex(this.loadingLabel, 0);
			// 
			// UserList
			//
			this.UserList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.UserList.FormattingEnabled = true;
			this.UserList.Location = new Point(70, 34);
			this.UserList.Name = @"UserList";
			this.UserList.Size = new Size(300, 21);
			this.UserList.TabIndex = 4;
			this.UserList.SelectedIndexChanged += new System.EventHandler(this.UserList_SelectedIndexChanged);
			// 
			// UserLabel
			// 
			this.UserLabel.Location = new Point(10, 36);
			this.UserLabel.Name = @"UserLabel";
			this.UserLabel.Size = new Size(60, 21);
			this.UserLabel.TabIndex = 5;
			this.UserLabel.Text = @"Usuário:";
			this.UserLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// View
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = @"MsnpGraphView";
			this.Item.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
