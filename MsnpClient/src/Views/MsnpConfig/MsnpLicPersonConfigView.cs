using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WindowsClient.Presentation.Views;
using MilaRo;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.MsnpConfig
{
	public class MsnpLicPersonConfigView : ViewBase
	{
		protected MsnpPlugin Plugin
		{
			get
			{
				// Throws when the plugin is not loaded as an MsnpPlugin, so callers never get null
				// from this property.
				MsnpPlugin msnpPlugin = this.Server.Plugins["msnp"].Interface as MsnpPlugin;
				
				if (msnpPlugin == null)
					throw new InvalidOperationException(WindowsClient.Presentation.LocalizationProvider.GetToken("PluginNotLoadedException"));

				return msnpPlugin;
			}
		}

		public MsnpLicPersonConfigView()
		{
			this.InitializeComponent();

			this.myCreatedEventHandler		= new EventHandler<ObjectEventArgs>(Server_ObjectCreated);
			this.myCollectedEventHandler	= new EventHandler<ObjectEventArgs>(Server_ObjectCollected);
			this.myChangedEventHandler		= new EventHandler<ObjectEventArgs>(Server_ObjectChanged);
			this.myRenamedEventHandler		= new EventHandler<ObjectRenameEventArgs>(Server_ObjectRenamed);

			lblLicenseMaxAlert.Text = WindowsClient.Presentation.LocalizationProvider.GetToken("LicenseMaxAlert");
		}

		public override void EnterView(object[] parameters)
		{
			LoadData();

			// Handlers are attached only when the view is not already active, so re-entering does
			// not subscribe them twice; LeaveView detaches them.
			if (!this.IsActive)
			{
				this.Plugin.Objects.ObjectChanged += myChangedEventHandler;
				this.Plugin.Objects.ObjectCreated += myCreatedEventHandler;
				this.Plugin.Objects.ObjectCollected += myCollectedEventHandler;
				this.Plugin.Objects.ObjectRenamed += myRenamedEventHandler;
			}

			base.EnterView(parameters);
		}

		public void LoadData()
		{
			// Order matters: the licence is refreshed, then RefreshView writes the seat count that
			// the list loads in LoadPersons parse.
			base.WrapServerCall(delegate()
				{
					this.Server.LicenseInformation.Refresh();
					this.RefreshView();
					this.LoadPersons();
				});
		}

		public override void RefreshView()
		{
			base.RefreshView();

			Owner.Text = this.Server.LicenseInformation.Owner != null ? 
				this.Server.LicenseInformation.Owner : 
				WindowsClient.Presentation.LocalizationProvider.GetToken("Unlicensed");

			Valid.Text = this.Server.LicenseInformation.Valid ? 
				WindowsClient.Presentation.LocalizationProvider.GetToken("ValidLicense") : 
				WindowsClient.Presentation.LocalizationProvider.GetToken("InvalidLicense");
			
			// DateTime.MinValue stands for a licence with no expiration.
			Expiration.Text = this.Server.LicenseInformation.Expiration != DateTime.MinValue ?
				this.Server.LicenseInformation.Expiration.ToString("dd/MM/yyyy HH:mm:ss") :
				WindowsClient.Presentation.LocalizationProvider.GetToken("UnlimitedLicense");

            Date.Text = this.Server.LicenseInformation.Date != DateTime.MinValue ?
                this.Server.LicenseInformation.Date.ToString("dd/MM/yyyy HH:mm:ss") :
                WindowsClient.Presentation.LocalizationProvider.GetToken("NI");

			Version.Text = this.Server.LicenseInformation.Version.ToString();

			// Editing is enabled only while the licence is valid and its expiration lies in the
			// future.
			EnableDisable(Server.LicenseInformation.Valid && Server.LicenseInformation.Expiration > DateTime.Now);

			// The seat count comes from the plugin entry named "msnp".
			foreach (MilaRo.PluginInfo pinfo in Server.LicenseInformation.Plugins)
				if (pinfo.Name == "msnp")
					License.Text = pinfo.Seats.ToString();
		}

		private void EnableDisable(bool enable)
		{
			lvUnlicensedPersons.Enabled = enable;
			txtUnlicensedFilter.Enabled = enable;
			
			txtLicensedFilter.Enabled = enable;
			lvLicensedPersons.Enabled = enable;

			btnMoveAll.Enabled = enable;
			btnMoveSelected.Enabled = enable;
			btnRemoveSelected.Enabled = enable;
			btnRemoveAll.Enabled = enable;
		}

		public override object[] LeaveView()
		{
			if (this.Plugin != null)
			{
				this.Plugin.Objects.ObjectChanged -= myChangedEventHandler;
				this.Plugin.Objects.ObjectCreated -= myCreatedEventHandler;
				this.Plugin.Objects.ObjectCollected -= myCollectedEventHandler;
				this.Plugin.Objects.ObjectRenamed -= myRenamedEventHandler;
			}

			return base.LeaveView();
		}

		protected virtual void Server_ObjectCreated(object sender, ObjectEventArgs e)
		{
			// Server events may arrive off the UI thread; the handler re-invokes itself on the UI
			// thread and returns.
			if (this.InvokeRequired)
			{
				this.Invoke(this.myCreatedEventHandler, sender, e);
				return;
			}

			// Events whose From header equals the Event-From header are ignored, and so are
			// persons that are not Normal.
			if (e.Instance is MsnpPerson && e.Message.Header.From != e.Message.Header.GetHeaderInfo("Event-From")
				&& ((MsnpPerson)e.Instance).PersonType == MsnpPersonTypes.Normal)
			{
				AddPersonToList((MsnpPerson)e.Instance);

				if (((MsnpPerson)e.Instance).Licensed)
					LoadLicensedList();
				else
					LoadUnlicensedList();
			}
		}

		protected virtual void Server_ObjectCollected(object sender, ObjectEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(this.myCollectedEventHandler, sender, e);
				return;
			}

			if (e.Instance is MsnpPerson && e.Message.Header.From != e.Message.Header.GetHeaderInfo("Event-From")
				&& ((MsnpPerson)e.Instance).PersonType == MsnpPersonTypes.Normal)
			{
				RemPersonFromList((MsnpPerson)e.Instance);

				if (((MsnpPerson)e.Instance).Licensed)
					LoadLicensedList();
				else
					LoadUnlicensedList();
			}
		}

		protected virtual void Server_ObjectChanged(object sender, ObjectEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(this.myChangedEventHandler, sender, e);
				return;
			}

			if (e.Instance is MsnpPerson && e.Message.Header.From != e.Message.Header.GetHeaderInfo("Event-From")
				&& ((MsnpPerson)e.Instance).PersonType == MsnpPersonTypes.Normal)
			{
				ListViewItem item = null;

				// If the person's Licensed flag no longer matches the list that holds them,
				// ChangePersonList moves the item across; a null result means the person was in
				// neither list and is added new.
				if (((MsnpPerson)e.Instance).Licensed)
					item = licensedList.ContainsKey(((MsnpPerson)e.Instance).Name) ? 
						licensedList[((MsnpPerson)e.Instance).Name] : ChangePersonList(((MsnpPerson)e.Instance));
				else
					item = unlisencedList.ContainsKey(((MsnpPerson)e.Instance).Name) ?
						unlisencedList[((MsnpPerson)e.Instance).Name] : ChangePersonList(((MsnpPerson)e.Instance));
				
				if (item == null)
				{
					AddPersonToList((MsnpPerson)e.Instance);
				}
				else
				{
					item.Text = ((MsnpPerson)e.Instance).Friendly != "" ? ((MsnpPerson)e.Instance).Friendly : ((MsnpPerson)e.Instance).Name;
					item.ToolTipText = ((MsnpPerson)e.Instance).Handle;
				}

				// Both lists are reloaded because the item may have moved from one to the other.
				LoadLicensedList();
				LoadUnlicensedList();
			}
		}

		protected virtual void Server_ObjectRenamed(object sender, ObjectRenameEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(this.myRenamedEventHandler, sender, e);
				return;
			}

			if (e.Instance is MsnpPerson && ((MsnpPerson)e.Instance).PersonType == MsnpPersonTypes.Normal)
			{
				// Only the entry under the old name is removed.
				if (licensedList.ContainsKey(e.OldName))
				{
					licensedList.Remove(e.OldName);
					LoadLicensedList();
				}

				if (unlisencedList.ContainsKey(e.OldName))
				{
					unlisencedList.Remove(e.OldName);
					LoadUnlicensedList();
				}
			}
		}

		private void LoadPersons()
		{
			// Both maps are rebuilt from scratch, keyed by person Name; AddPersonToList uses
			// Dictionary.Add, which throws on a duplicate name.
			this.licensedList = new Dictionary<string, ListViewItem>();
			this.unlisencedList = new Dictionary<string, ListViewItem>();

			foreach (MsnpPerson person in this.Plugin.Objects.PersonObjects)
			{
				// Only Normal persons with at least one back reference are listed.
				if (person.PersonType == MsnpPersonTypes.Normal && person.BackReferences.Length > 0)
					AddPersonToList(person);
			}
			
			LoadLicensedList();
			LoadUnlicensedList();
		}
		
		private void LoadLicensedList()
		{
			lvLicensedPersons.Clear();
			
			lvLicensedPersons.BeginUpdate();

			// Reloading shows every entry in the map, whatever text is in the filter box.
			ListViewItem[] items = new ListViewItem[licensedList.Count];
			licensedList.Values.CopyTo(items, 0);

			lvLicensedPersons.Items.AddRange(items);
			lvLicensedPersons.Sort();

			lvLicensedPersons.EndUpdate();

			// Shown as visible/total, e.g. 4/10 while a filter hides six entries.
			lblLicensedCount.Text = lvLicensedPersons.Items.Count.ToString() + "/" + licensedList.Count.ToString();

			// The seat check reads the number RefreshView wrote into License, so RefreshView must
			// run before any list load. Going over the seats hides nothing; it shows the alert and
			// disables Apply until the licensed count is back at or under the seat number, e.g. 12
			// licensed against 10 seats blocks Apply.
			if (licensedList.Count > int.Parse(this.License.Text))
			{
				lblLicenseMaxAlert.Visible = true;

				this.ActionBar.DisableAction("Apply");

				return;
			}

			lblLicenseMaxAlert.Visible = false;

			this.ActionBar.EnableAction("Apply");
		}

		private void LoadUnlicensedList()
		{
			lvUnlicensedPersons.Clear();
			
			lvUnlicensedPersons.BeginUpdate();

			ListViewItem[] items = new ListViewItem[unlisencedList.Count];
			unlisencedList.Values.CopyTo(items, 0);

			lvUnlicensedPersons.Items.AddRange(items);
			lvUnlicensedPersons.Sort();

			lvUnlicensedPersons.EndUpdate();

			lblUnlisencedCount.Text = lvUnlicensedPersons.Items.Count.ToString() + "/" + unlisencedList.Count.ToString();
		}

		private ListViewItem AddPersonToList(MsnpPerson person)
		{
			ListViewItem item = new ListViewItem();

			item.Name = person.Name;
			item.Text = person.Friendly != "" ? person.Friendly : person.Name;
			item.ToolTipText = person.Handle;
			
			if (person.Licensed)
			{
				item.ImageKey = "person_licensed";
				licensedList.Add(item.Name, item);
			}
			else
			{
				item.ImageKey = "person_unlicensed";
				unlisencedList.Add(item.Name, item);
			}

			return item;
		}

		private void RemPersonFromList(MsnpPerson person)
		{
			if (person.Licensed)
				licensedList.Remove(person.Name);
			else
				unlisencedList.Remove(person.Name);
		}
				
		private string GetConnectedThreadName(string handle)
		{
			string name = "";

			// When more than one master thread matches, the last one wins.
			foreach (Thread t in Server.Threads)
			{
				MsnpThreadData td		       = t.GetPluginData("msnp") as MsnpThreadData;
			
				// A thread matches when it is a master and its first handle equals the person's
				// handle.
				if (td != null && td.IsMaster && td.Handles[0] == handle)
					name = t.Name;
			}

			return name;
		}

		/// <summary>
		/// Moves an item between the two maps and ListViews and swaps its icon. It returns null
		/// when the name is in neither map. The person's Licensed flag is not changed here; Apply
		/// writes it.
		/// </summary>
		private ListViewItem ChangePersonList(MsnpPerson person)
		{
			ListViewItem item = null;

			licensedList.TryGetValue(person.Name, out item);
			if (item != null)
			{
				licensedList.Remove(item.Name);
				item.Remove();
				item.ImageKey = "person_unlicensed";
				unlisencedList.Add(item.Name, item);
			}
			else
			{
				unlisencedList.TryGetValue(person.Name, out item);
				if (item != null)
				{
					unlisencedList.Remove(item.Name);
					item.Remove();
					item.ImageKey = "person_licensed";
					licensedList.Add(item.Name, item);
				}
			}

			return item;
		}
		
		private void txtUnlicensedFilter_TextChanged(object sender, EventArgs e)
		{
			ListFilter(txtUnlicensedFilter.Text, false);
		}

		private void txtLicensedFilter_TextChanged(object sender, EventArgs e)
		{
			ListFilter(txtLicensedFilter.Text, true);
		}

		/// <summary>
		/// Matching is a case-sensitive prefix test on the displayed text, which is the friendly
		/// name or, failing that, the Name. An empty key shows every entry.
		/// </summary>
		private void ListFilter(string key, bool licensed)
		{
			ListView list = licensed ? this.lvLicensedPersons : this.lvUnlicensedPersons;
			Dictionary<string, ListViewItem> dict = licensed ? this.licensedList : this.unlisencedList;
			Label lbl = licensed ? this.lblLicensedCount : this.lblUnlisencedCount;

			list.Clear();

			list.BeginUpdate();

			foreach (ListViewItem item in dict.Values)
				if (item.Text.StartsWith(key))
					list.Items.Add(item);

			list.EndUpdate();

			lbl.Text = list.Items.Count.ToString() + "/" + dict.Count.ToString();
		}
		
		private void btnMoveAll_Click(object sender, EventArgs e)
		{
			if (lvUnlicensedPersons.Items.Count > 0)
			{
				// Counts down because ChangePersonList removes each item from this ListView, so
				// walking from the top keeps the lower indices valid. With 3 items the indices
				// visited are 2, 1, 0.
				for (int i = lvUnlicensedPersons.Items.Count; i > 0; i--)
					ChangePersonList(this.Plugin.Objects[lvUnlicensedPersons.Items[i-1].Name] as MsnpPerson);

				LoadLicensedList();
				LoadUnlicensedList();
			}
		}
		private void btnMoveSelected_Click(object sender, EventArgs e)
		{
			if (lvUnlicensedPersons.SelectedIndices.Count > 0)
			{
				// Names are copied first because ChangePersonList removes items from the ListView,
				// which changes SelectedIndices while it would still be enumerated.
				List<string> names = new List<string>();
				foreach (int i in lvUnlicensedPersons.SelectedIndices)
					names.Add(lvUnlicensedPersons.Items[i].Name);

				foreach (string name in names)
					ChangePersonList(this.Plugin.Objects[name] as MsnpPerson);

				LoadLicensedList();
				LoadUnlicensedList();
			}
		}

		private void btnRemoveSelected_Click(object sender, EventArgs e)
		{
			if (lvLicensedPersons.SelectedIndices.Count > 0)
			{
				List<string> names = new List<string>();
				foreach (int i in lvLicensedPersons.SelectedIndices)
					names.Add(lvLicensedPersons.Items[i].Name);

				foreach (string name in names)
					ChangePersonList(this.Plugin.Objects[name] as MsnpPerson);

				LoadLicensedList();
				LoadUnlicensedList();
			}
		}

		private void btnRemoveAll_Click(object sender, EventArgs e)
		{
			if (lvLicensedPersons.Items.Count > 0)
			{
				// Counts down for the same reason as in btnMoveAll_Click: each move removes the
				// item at the index just read.
				for (int i = lvLicensedPersons.Items.Count; i > 0; i--)
					ChangePersonList(this.Plugin.Objects[lvLicensedPersons.Items[i-1].Name] as MsnpPerson);

				LoadLicensedList();
				LoadUnlicensedList();
			}
		}
		
		private void ActionBar_Action(object sender, ActionEventArgs e)
		{
			switch (e.ActionName)
			{
				case "Apply":

					Apply();

					break;
				case "Cancel":

					Cancel();

					break;
				case "Rollback":

					Rollback();

					break;
			}
		}
		
		private void Apply()
		{
			try
			{
				List<string> toCancel = new List<string>();
				
				// coloca sem licença os users que estão sem licença
				foreach (ListViewItem item in this.unlisencedList.Values)
				{
					MsnpPerson person = this.Plugin.Objects[item.Name] as MsnpPerson;

					if (person.Licensed)
					{
						// A pending transaction is committed before Licensed is set.
						if (person.InTransaction) person.CommitTransaction();
						person.Licensed = false;

						// Only a person with a connected master thread gets a session to cancel;
						// an empty name means there is none.
						string threadName = GetConnectedThreadName(person.Handle);
						if (threadName != "") toCancel.Add(threadName);
					}
				}

				System.Threading.Thread.Sleep(500);

				// coloca com licença os users com licença
				foreach (ListViewItem item in this.licensedList.Values)
				{
					MsnpPerson person = this.Plugin.Objects[item.Name] as MsnpPerson;

					if (!person.Licensed)
					{
						if (person.InTransaction) person.CommitTransaction();
						person.Licensed = true;

						string threadName = GetConnectedThreadName(person.Handle);
						if (threadName != "") toCancel.Add(threadName);
					}
				}

				if (toCancel.Count > 0)
				{
					// All collected sessions are cancelled in one server call, after every licence
					// flag has been written.
					base.WrapServerCall(delegate()
					{
						foreach (string thread in toCancel)
							this.Server.Threads.Cancel(thread);
					});
				}
			}
			catch (Exception) { }
		}

		private void Cancel()
		{
			// Reloading from the server discards every move not yet applied.
			LoadData();
		}

		private void Rollback()
		{
			LoadData();
		}

		private void lvUnlicensedPersons_DragEnter(object sender, DragEventArgs e)
		{
			DragEnterPerson(sender, e);
		}

		private void lvLicensedPersons_DragEnter(object sender, DragEventArgs e)
		{
			DragEnterPerson(sender, e);
		}

		private void DragEnterPerson(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(ListViewObject, true) == true)
				e.Effect = DragDropEffects.Move;
			else
				e.Effect = DragDropEffects.None;
		}

		private void lvUnlicensedPersons_DragDrop(object sender, DragEventArgs e)
		{
			DragDropPerson(sender, e, lvUnlicensedPersons);
		}

		private void lvLicensedPersons_DragDrop(object sender, DragEventArgs e)
		{
			DragDropPerson(sender, e, lvLicensedPersons);
		}

		private void DragDropPerson(object sender, DragEventArgs e, ListView list)
		{
			if (e.Data.GetDataPresent(ListViewObject, true) == false)
				return;

			ListView lstView = e.Data.GetData(ListViewObject) as ListView;

			// A drop back onto the list it came from does nothing.
			if (lstView == list)
				return;
			
			foreach (ListViewItem li in lstView.SelectedItems)
				ChangePersonList(this.Plugin.Objects[li.Name] as MsnpPerson);

			LoadLicensedList();
			LoadUnlicensedList();
		}

		private void lvUnlicensedPersons_DragOver(object sender, DragEventArgs e)
		{
			DragOverList(sender, e);
		}

		private void lvLicensedPersons_DragOver(object sender, DragEventArgs e)
		{
			DragOverList(sender, e);
		}
		
		private void DragOverList(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(ListViewObject, true) == false)
				return;

			e.Effect = DragDropEffects.Move;	
		}

		private void lvUnlicensedPersons_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// The dragged data is the ListView itself, which is why the drop checks use its type's
			// full name as the format.
			DoDragDrop(lvUnlicensedPersons, DragDropEffects.Move);	
		}

		private void lvLicensedPersons_ItemDrag(object sender, ItemDragEventArgs e)
		{
			DoDragDrop(lvLicensedPersons, DragDropEffects.Move);	
		}

		#region Declarations

		private Dictionary<string, ListViewItem> licensedList;
		private Dictionary<string, ListViewItem> unlisencedList;

		/// <summary>
		/// Matches the full type name of the ListView passed to DoDragDrop.
		/// </summary>
		private const string ListViewObject = "System.Windows.Forms.ListView";

		#endregion

		#region Variables

		protected EventHandler<ObjectEventArgs> myCreatedEventHandler;
		protected EventHandler<ObjectEventArgs> myCollectedEventHandler;
		protected EventHandler<ObjectEventArgs> myChangedEventHandler;
		protected EventHandler<ObjectRenameEventArgs> myRenamedEventHandler;

		#endregion

		#region Disposal

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Forms Designer generated code
		private System.ComponentModel.IContainer components;
		private WindowsClient.Presentation.Views.SimpleActionBar ActionBar;
		protected WindowsClient.Presentation.Controls.CustomPanel Item;
		private System.Windows.Forms.GroupBox Users;
		protected System.Windows.Forms.Label ItemHeader;
		private System.Windows.Forms.GroupBox gbLicense;
		private System.Windows.Forms.Label LicenseLabel;
		private System.Windows.Forms.Label Valid;
		private System.Windows.Forms.Label ValidLabel;
		private System.Windows.Forms.Label Version;
		private System.Windows.Forms.Label VersionLabel;
		private System.Windows.Forms.Label Expiration;
		private System.Windows.Forms.Label ExpirationLabel;
		private System.Windows.Forms.Label Date;
		private System.Windows.Forms.Label DateLabel;
		private System.Windows.Forms.Label Owner;
		private System.Windows.Forms.Label OwnerLabel;
		private System.Windows.Forms.Label License;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtLicensedFilter;
		private System.Windows.Forms.Button btnMoveAll;
		private System.Windows.Forms.Button btnRemoveAll;
		private System.Windows.Forms.Button btnRemoveSelected;
		private System.Windows.Forms.Button btnMoveSelected;
		private System.Windows.Forms.ListView lvLicensedPersons;
		private System.Windows.Forms.ImageList SmallList;
		private System.Windows.Forms.Label lblUnlisencedCount;
		private System.Windows.Forms.Label lblLicensedCount;
		private System.Windows.Forms.Label lblLicenseMaxAlert;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView lvUnlicensedPersons;
		private System.Windows.Forms.TextBox txtUnlicensedFilter;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsnpLicPersonConfigView));
			this.ActionBar = new WindowsClient.Presentation.Views.SimpleActionBar();
			this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
			this.lblLicenseMaxAlert = new System.Windows.Forms.Label();
			this.gbLicense = new System.Windows.Forms.GroupBox();
			this.License = new System.Windows.Forms.Label();
			this.LicenseLabel = new System.Windows.Forms.Label();
			this.Valid = new System.Windows.Forms.Label();
			this.ValidLabel = new System.Windows.Forms.Label();
			this.Version = new System.Windows.Forms.Label();
			this.VersionLabel = new System.Windows.Forms.Label();
			this.Expiration = new System.Windows.Forms.Label();
			this.ExpirationLabel = new System.Windows.Forms.Label();
			this.Date = new System.Windows.Forms.Label();
			this.DateLabel = new System.Windows.Forms.Label();
			this.Owner = new System.Windows.Forms.Label();
			this.OwnerLabel = new System.Windows.Forms.Label();
			this.Users = new System.Windows.Forms.GroupBox();
			this.lblUnlisencedCount = new System.Windows.Forms.Label();
			this.lblLicensedCount = new System.Windows.Forms.Label();
			this.btnRemoveAll = new System.Windows.Forms.Button();
			this.btnRemoveSelected = new System.Windows.Forms.Button();
			this.btnMoveSelected = new System.Windows.Forms.Button();
			this.btnMoveAll = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lvLicensedPersons = new System.Windows.Forms.ListView();
			this.SmallList = new System.Windows.Forms.ImageList(this.components);
			this.txtLicensedFilter = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lvUnlicensedPersons = new System.Windows.Forms.ListView();
			this.txtUnlicensedFilter = new System.Windows.Forms.TextBox();
			this.ItemHeader = new System.Windows.Forms.Label();
			this.Item.SuspendLayout();
			this.gbLicense.SuspendLayout();
			this.Users.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ActionBar
			// 
			this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ActionBar.BackColor = System.Drawing.Color.Transparent;
			this.ActionBar.FillColor = System.Drawing.Color.Empty;
			this.ActionBar.Location = new System.Drawing.Point(10, 504);
			this.ActionBar.Name = "ActionBar";
			this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
			this.ActionBar.Size = new System.Drawing.Size(580, 36);
			this.ActionBar.TabIndex = 7;
			this.ActionBar.UsePageBackground = true;
			this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
			// 
			// Item
			// 
			this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Item.BackColor = System.Drawing.Color.Transparent;
			this.Item.Controls.Add(this.lblLicenseMaxAlert);
			this.Item.Controls.Add(this.gbLicense);
			this.Item.Controls.Add(this.Users);
			this.Item.Controls.Add(this.ItemHeader);
			this.Item.FillColor = System.Drawing.Color.Empty;
			this.Item.Location = new System.Drawing.Point(10, 10);
			this.Item.Name = "Item";
			this.Item.Size = new System.Drawing.Size(580, 490);
			this.Item.TabIndex = 6;
			this.Item.UsePageBackground = true;
			// 
			// lblLicenseMaxAlert
			// 
			this.lblLicenseMaxAlert.ForeColor = System.Drawing.Color.Red;
			this.lblLicenseMaxAlert.Location = new System.Drawing.Point(26, 156);
			this.lblLicenseMaxAlert.Name = "lblLicenseMaxAlert";
			this.lblLicenseMaxAlert.Size = new System.Drawing.Size(530, 20);
			this.lblLicenseMaxAlert.TabIndex = 15;
			this.lblLicenseMaxAlert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblLicenseMaxAlert.Visible = false;
			// 
			// gbLicense
			// 
			this.gbLicense.Controls.Add(this.License);
			this.gbLicense.Controls.Add(this.LicenseLabel);
			this.gbLicense.Controls.Add(this.Valid);
			this.gbLicense.Controls.Add(this.ValidLabel);
			this.gbLicense.Controls.Add(this.Version);
			this.gbLicense.Controls.Add(this.VersionLabel);
			this.gbLicense.Controls.Add(this.Expiration);
			this.gbLicense.Controls.Add(this.ExpirationLabel);
			this.gbLicense.Controls.Add(this.Date);
			this.gbLicense.Controls.Add(this.DateLabel);
			this.gbLicense.Controls.Add(this.Owner);
			this.gbLicense.Controls.Add(this.OwnerLabel);
			this.gbLicense.Location = new System.Drawing.Point(20, 28);
			this.gbLicense.Name = "gbLicense";
			this.gbLicense.Size = new System.Drawing.Size(548, 125);
			this.gbLicense.TabIndex = 4;
			this.gbLicense.TabStop = false;
			this.gbLicense.Text = "Licenciamento";
			// 
			// License
			// 
			this.License.Location = new System.Drawing.Point(123, 90);
			this.License.Name = "License";
			this.License.Size = new System.Drawing.Size(147, 20);
			this.License.TabIndex = 15;
			this.License.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LicenseLabel
			// 
			this.LicenseLabel.Location = new System.Drawing.Point(6, 90);
			this.LicenseLabel.Name = "LicenseLabel";
			this.LicenseLabel.Size = new System.Drawing.Size(114, 20);
			this.LicenseLabel.TabIndex = 14;
			this.LicenseLabel.Text = "Licenças contratadas:";
			this.LicenseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Valid
			// 
			this.Valid.Location = new System.Drawing.Point(126, 70);
			this.Valid.Name = "Valid";
			this.Valid.Size = new System.Drawing.Size(144, 20);
			this.Valid.TabIndex = 9;
			this.Valid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ValidLabel
			// 
			this.ValidLabel.Location = new System.Drawing.Point(9, 70);
			this.ValidLabel.Name = "ValidLabel";
			this.ValidLabel.Size = new System.Drawing.Size(111, 20);
			this.ValidLabel.TabIndex = 8;
			this.ValidLabel.Text = "Válido:";
			this.ValidLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Version
			// 
			this.Version.Location = new System.Drawing.Point(126, 50);
			this.Version.Name = "Version";
			this.Version.Size = new System.Drawing.Size(141, 20);
			this.Version.TabIndex = 7;
			this.Version.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// VersionLabel
			// 
			this.VersionLabel.Location = new System.Drawing.Point(9, 50);
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.Size = new System.Drawing.Size(111, 20);
			this.VersionLabel.TabIndex = 6;
			this.VersionLabel.Text = "Versão:";
			this.VersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Expiration
			// 
			this.Expiration.Location = new System.Drawing.Point(354, 70);
			this.Expiration.Name = "Expiration";
			this.Expiration.Size = new System.Drawing.Size(188, 20);
			this.Expiration.TabIndex = 5;
			this.Expiration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ExpirationLabel
			// 
			this.ExpirationLabel.Location = new System.Drawing.Point(284, 70);
			this.ExpirationLabel.Name = "ExpirationLabel";
			this.ExpirationLabel.Size = new System.Drawing.Size(70, 20);
			this.ExpirationLabel.TabIndex = 4;
			this.ExpirationLabel.Text = "Expira em:";
			this.ExpirationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Date
			// 
			this.Date.Location = new System.Drawing.Point(354, 50);
			this.Date.Name = "Date";
			this.Date.Size = new System.Drawing.Size(188, 20);
			this.Date.TabIndex = 3;
			this.Date.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DateLabel
			// 
			this.DateLabel.Location = new System.Drawing.Point(284, 50);
			this.DateLabel.Name = "DateLabel";
			this.DateLabel.Size = new System.Drawing.Size(70, 20);
			this.DateLabel.TabIndex = 2;
			this.DateLabel.Text = "Emissão:";
			this.DateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Owner
			// 
			this.Owner.Location = new System.Drawing.Point(126, 30);
			this.Owner.Name = "Owner";
			this.Owner.Size = new System.Drawing.Size(416, 20);
			this.Owner.TabIndex = 1;
			this.Owner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OwnerLabel
			// 
			this.OwnerLabel.Location = new System.Drawing.Point(12, 30);
			this.OwnerLabel.Name = "OwnerLabel";
			this.OwnerLabel.Size = new System.Drawing.Size(108, 20);
			this.OwnerLabel.TabIndex = 0;
			this.OwnerLabel.Text = "Nome:";
			this.OwnerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Users
			// 
			this.Users.Controls.Add(this.lblUnlisencedCount);
			this.Users.Controls.Add(this.lblLicensedCount);
			this.Users.Controls.Add(this.btnRemoveAll);
			this.Users.Controls.Add(this.btnRemoveSelected);
			this.Users.Controls.Add(this.btnMoveSelected);
			this.Users.Controls.Add(this.btnMoveAll);
			this.Users.Controls.Add(this.groupBox2);
			this.Users.Controls.Add(this.groupBox1);
			this.Users.Location = new System.Drawing.Point(20, 179);
			this.Users.Name = "Users";
			this.Users.Size = new System.Drawing.Size(548, 293);
			this.Users.TabIndex = 2;
			this.Users.TabStop = false;
			this.Users.Text = "Manutenção de licenças para usuários";
			// 
			// lblUnlisencedCount
			// 
			this.lblUnlisencedCount.Location = new System.Drawing.Point(206, 268);
			this.lblUnlisencedCount.Name = "lblUnlisencedCount";
			this.lblUnlisencedCount.Size = new System.Drawing.Size(44, 19);
			this.lblUnlisencedCount.TabIndex = 24;
			this.lblUnlisencedCount.Text = "{0}/{1}";
			this.lblUnlisencedCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblLicensedCount
			// 
			this.lblLicensedCount.Location = new System.Drawing.Point(492, 268);
			this.lblLicensedCount.Name = "lblLicensedCount";
			this.lblLicensedCount.Size = new System.Drawing.Size(44, 19);
			this.lblLicensedCount.TabIndex = 23;
			this.lblLicensedCount.Text = "{0}/{1}";
			this.lblLicensedCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnRemoveAll
			// 
			this.btnRemoveAll.Image = global::MsnpClient.Properties.Resources.botao_remove_todos;
			this.btnRemoveAll.Location = new System.Drawing.Point(262, 191);
			this.btnRemoveAll.Name = "btnRemoveAll";
			this.btnRemoveAll.Size = new System.Drawing.Size(24, 23);
			this.btnRemoveAll.TabIndex = 22;
			this.btnRemoveAll.UseVisualStyleBackColor = true;
			this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
			// 
			// btnRemoveSelected
			// 
			this.btnRemoveSelected.Image = global::MsnpClient.Properties.Resources.botao_remove;
			this.btnRemoveSelected.Location = new System.Drawing.Point(262, 162);
			this.btnRemoveSelected.Name = "btnRemoveSelected";
			this.btnRemoveSelected.Size = new System.Drawing.Size(24, 23);
			this.btnRemoveSelected.TabIndex = 21;
			this.btnRemoveSelected.UseVisualStyleBackColor = true;
			this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
			// 
			// btnMoveSelected
			// 
			this.btnMoveSelected.Image = global::MsnpClient.Properties.Resources.botao_move;
			this.btnMoveSelected.Location = new System.Drawing.Point(262, 133);
			this.btnMoveSelected.Name = "btnMoveSelected";
			this.btnMoveSelected.Size = new System.Drawing.Size(24, 23);
			this.btnMoveSelected.TabIndex = 20;
			this.btnMoveSelected.UseVisualStyleBackColor = true;
			this.btnMoveSelected.Click += new System.EventHandler(this.btnMoveSelected_Click);
			// 
			// btnMoveAll
			// 
			this.btnMoveAll.Image = global::MsnpClient.Properties.Resources.botao_move_todos;
			this.btnMoveAll.Location = new System.Drawing.Point(262, 104);
			this.btnMoveAll.Name = "btnMoveAll";
			this.btnMoveAll.Size = new System.Drawing.Size(24, 23);
			this.btnMoveAll.TabIndex = 19;
			this.btnMoveAll.UseVisualStyleBackColor = true;
			this.btnMoveAll.Click += new System.EventHandler(this.btnMoveAll_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lvLicensedPersons);
			this.groupBox2.Controls.Add(this.txtLicensedFilter);
			this.groupBox2.Location = new System.Drawing.Point(292, 19);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(250, 246);
			this.groupBox2.TabIndex = 18;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Usuários licenciados";
			// 
			// lvLicensedPersons
			// 
			this.lvLicensedPersons.AllowDrop = true;
			this.lvLicensedPersons.Location = new System.Drawing.Point(6, 41);
			this.lvLicensedPersons.Name = "lvLicensedPersons";
			this.lvLicensedPersons.ShowItemToolTips = true;
			this.lvLicensedPersons.Size = new System.Drawing.Size(238, 199);
			this.lvLicensedPersons.SmallImageList = this.SmallList;
			this.lvLicensedPersons.TabIndex = 24;
			this.lvLicensedPersons.UseCompatibleStateImageBehavior = false;
			this.lvLicensedPersons.View = System.Windows.Forms.View.SmallIcon;
			this.lvLicensedPersons.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvLicensedPersons_DragDrop);
			this.lvLicensedPersons.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvLicensedPersons_DragEnter);
			this.lvLicensedPersons.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvLicensedPersons_ItemDrag);
			this.lvLicensedPersons.DragOver += new System.Windows.Forms.DragEventHandler(this.lvLicensedPersons_DragOver);
			// 
			// SmallList
			// 
			this.SmallList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SmallList.ImageStream")));
			this.SmallList.TransparentColor = System.Drawing.Color.Transparent;
			this.SmallList.Images.SetKeyName(0, "person_licensed");
			this.SmallList.Images.SetKeyName(1, "person_unlicensed");
			// 
			// txtLicensedFilter
			// 
			this.txtLicensedFilter.Location = new System.Drawing.Point(6, 15);
			this.txtLicensedFilter.Name = "txtLicensedFilter";
			this.txtLicensedFilter.Size = new System.Drawing.Size(238, 20);
			this.txtLicensedFilter.TabIndex = 18;
			this.txtLicensedFilter.TextChanged += new System.EventHandler(this.txtLicensedFilter_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lvUnlicensedPersons);
			this.groupBox1.Controls.Add(this.txtUnlicensedFilter);
			this.groupBox1.Location = new System.Drawing.Point(6, 19);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(250, 246);
			this.groupBox1.TabIndex = 17;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Usuários sem licença";
			// 
			// lvUnlicensedPersons
			// 
			this.lvUnlicensedPersons.AllowDrop = true;
			this.lvUnlicensedPersons.Location = new System.Drawing.Point(6, 41);
			this.lvUnlicensedPersons.Name = "lvUnlicensedPersons";
			this.lvUnlicensedPersons.ShowItemToolTips = true;
			this.lvUnlicensedPersons.Size = new System.Drawing.Size(238, 199);
			this.lvUnlicensedPersons.SmallImageList = this.SmallList;
			this.lvUnlicensedPersons.TabIndex = 23;
			this.lvUnlicensedPersons.UseCompatibleStateImageBehavior = false;
			this.lvUnlicensedPersons.View = System.Windows.Forms.View.SmallIcon;
			this.lvUnlicensedPersons.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvUnlicensedPersons_DragDrop);
			this.lvUnlicensedPersons.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvUnlicensedPersons_DragEnter);
			this.lvUnlicensedPersons.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvUnlicensedPersons_ItemDrag);
			this.lvUnlicensedPersons.DragOver += new System.Windows.Forms.DragEventHandler(this.lvUnlicensedPersons_DragOver);
			// 
			// txtUnlicensedFilter
			// 
			this.txtUnlicensedFilter.Location = new System.Drawing.Point(6, 15);
			this.txtUnlicensedFilter.Name = "txtUnlicensedFilter";
			this.txtUnlicensedFilter.Size = new System.Drawing.Size(238, 20);
			this.txtUnlicensedFilter.TabIndex = 18;
			this.txtUnlicensedFilter.TextChanged += new System.EventHandler(this.txtUnlicensedFilter_TextChanged);
			// 
			// ItemHeader
			// 
			this.ItemHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ItemHeader.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.ItemHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.ItemHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.ItemHeader.Location = new System.Drawing.Point(1, 1);
			this.ItemHeader.Name = "ItemHeader";
			this.ItemHeader.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.ItemHeader.Size = new System.Drawing.Size(580, 24);
			this.ItemHeader.TabIndex = 1;
			this.ItemHeader.Text = "Licenciamento de Usuários";
			this.ItemHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MsnpLicPersonConfigView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ActionBar);
			this.Controls.Add(this.Item);
			this.Name = "MsnpLicPersonConfigView";
			this.Size = new System.Drawing.Size(600, 550);
			this.Item.ResumeLayout(false);
			this.gbLicense.ResumeLayout(false);
			this.Users.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
