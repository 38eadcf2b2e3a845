/*
 * Edits one filter object loaded from the server, with its name and description, its literal
 * entries and its ticked references to other objects. EnterView takes either an object or a name
 * to look up, loads it with LoadData and opens a transaction on it. Edits in the boxes, Add/Remove
 * and RefList ticks are written straight into that object and set hasChanges, and
 * ValidateFilterObjectData turns the Apply and Rollback actions on or off. Apply commits and
 * reopens the transaction, while Rollback, Cancel, ResetView and LeaveView roll it back.
 * Subclasses supply the Separator, the reference filter and the entry check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views.FObjects {
	/// <summary>
	/// Editor for one filter object: its name, description, literal entries and the references it
	/// holds to other filter objects. Subclasses pick which objects may be referenced and how an
	/// entry is validated.
	/// </summary>
	public class FObjectItemView : ViewBase {
		public event EventHandler ActionApply;
		public event EventHandler ActionCancel;
		protected string Separator;

		private bool isLoadingData = false;
		/// <summary>
		/// Cleared by LoadData, Apply, Rollback and Cancel; set by text edits, reference ticks and
		/// ValidateEntryData; read to enable Apply and Rollback.
		/// </summary>
		private bool hasChanges = false;
		/// <summary>
		/// Null while nothing is loaded; ResetView clears it and disables the editing controls in
		/// the same call.
		/// </summary>
		private MilaRo.FilterObject myObject = null;

		#region Construtores
		public FObjectItemView() {
			InitializeComponent();
			NameColumn.Name = "NameColumn";
			Separator = "/";
		}
		#endregion

		#region Métodos Virtuais
		/// <summary>
		/// By default any object except the one being edited may be referenced, so an object can
		/// never list itself. With no object loaded, everything is included.
		/// </summary>
		protected virtual bool IncludeInRefList(MilaRo.FilterObject instance) {
			if (myObject == null)
				return true;
			// The match is by name only, so any instance sharing the edited object's name is left
			// out.
			return instance.Name != myObject.Name;
		}

		/// <summary>
		/// Apply needs a valid name and at least one change. Rollback also needs the object to be
		/// attached to the server and to have something to undo.
		/// </summary>
		protected virtual bool ValidateFilterObjectData() {
			bool validInput = IsValidName(txtName.Text);

			if(validInput && hasChanges)
				ActionBar.EnableAction("Apply");
			else ActionBar.DisableAction("Apply");

			// Pending changes on the object keep Rollback available even when hasChanges is false.
			if (myObject != null && myObject.IsAttached && (myObject.HasPendingChanges || hasChanges))
				ActionBar.EnableAction("Rollback");
			else ActionBar.DisableAction("Rollback");
			return validInput;
		}

		/// <summary>
		/// Marks the view as changed. Overrides call this only after their own checks pass, so an
		/// invalid entry never sets hasChanges.
		/// </summary>
		protected virtual bool ValidateEntryData() {
			hasChanges = true;
			return true;
		}
		#endregion

		#region Métodos Privados

		/// <summary>
		/// Null when no object is loaded.
		/// </summary>
		public string CurrentObjectName {
			get {
				if (myObject != null)
					return myObject.Name;
				else return null;
			}
		}

		private void SetControlEnabled(bool enabled) {
			txtName.Enabled = enabled;
			txtDescription.Enabled = enabled;
			EntryList.Enabled = enabled;
			txtData1.Enabled = enabled;
			txtData2.Enabled = enabled;
			RefList.Enabled = enabled;
			SelectedOnly.Enabled = enabled;

			// ValidateEntryData runs here only for its Add-button side effect, but it also sets
			// hasChanges. That is why Rollback is re-evaluated afterwards.
			if (enabled) {
				ValidateFilterObjectData();
				ValidateEntryData();
				ActionBar.EnableAction("Cancel");
				if (myObject != null && myObject.IsAttached && (hasChanges || myObject.HasPendingChanges))
					ActionBar.EnableAction("Rollback");
				else ActionBar.DisableAction("Rollback");
			}
			else {
				// Add and Remove are plain buttons rather than ActionBar actions, so they are
				// disabled directly.
				Add.Enabled = false;
				Remove.Enabled = false;
				ActionBar.DisableAction("Apply");
				ActionBar.DisableAction("Cancel");
				ActionBar.DisableAction("Rollback");
			}
		}

		private void LoadData() {
			EntryList.Items.Clear();
			RefList.Items.Clear();
			try {
				// isLoadingData stays true while references are checked, so RefList_ItemChecked
				// does not write them back into the object.
				hasChanges = false;
				// Suspends repainting while both lists are rebuilt; EndUpdate in the finally block
				// restores it.
				RefList.BeginUpdate();
				isLoadingData = true;
				// References are listed before entries are read, so the loop below finds the rows
				// it needs to tick.
				LoadRefList();

				if (myObject != null) {
					txtName.Text = myObject.Name;
					txtDescription.Text = myObject.Description;

					// Carrega a lista de entradas
					foreach (MilaRo.FilterObject.EntryData info in myObject) {
						// Innate entries are literal values and appear as EntryList rows.
						if (info.Type == MilaRo.FilterObjectTypes.Innate)
							EntryList.Items.Add(info.Name);
						else {
							// Non-innate entries are references and are shown by ticking the
							// matching name in RefList, not by adding a row.
							foreach (ListViewItem item in RefList.Items)
								if (item.Text == info.Name) 
									item.Checked = true;
						}
					}

					// Filtering runs after ticking, so only the object's own references remain
					// when "selected only" is on.
					if (SelectedOnly.Checked) 
						CleanRefList();
				}
			}
			finally {
				// Runs even if loading throws, so later user ticks are still written back.
				isLoadingData = false;
				RefList.EndUpdate();
			}
		}

		private void CleanRefList() {
			// Walks backwards so RemoveAt does not shift indexes that are still to be visited.
			for (int i = RefList.Items.Count - 1; i >= 0; i--)
				if (!RefList.Items[i].Checked)
					RefList.Items.RemoveAt(i);
		}

		private void LoadRefList() {
			WrapServerCall(delegate() {
				foreach (MilaRo.FilterObject instance in Server.FilterObjects) {
					// The item is named after the object so it can be found by name.
					CustomListViewItem item = new CustomListViewItem(instance.Name);
					item.Name = instance.Name;
					// Names already listed are skipped, so re-running this after unticking
					// "selected only" keeps the checked state of existing rows.
					ListViewItem[] findres = RefList.CaseSensitiveFind(instance.Name, false);
					if (IncludeInRefList(instance)) {
						if (findres == null || findres.Length == 0)
							RefList.Items.Add(item);
					}
				}
			});
		}

		private void Cancel() {
            // Cleared before ResetView, which also rolls back the object's transaction and
            // disables all actions.
            this.hasChanges = false;
			ResetView();
			OnActionCancel(new EventArgs());
		}

		private void Apply() {
			WrapServerCall(delegate() {
				// A new object is added to the server before its transaction is committed. A fresh
				// transaction is then opened so later edits stay revertible.
				if (myObject.IsAttached == false)
					Server.FilterObjects.Add(myObject);
				myObject.CommitTransaction();
				hasChanges = false;
                myObject.BeginTransaction();
			}, delegate() { Cancel(); });

			// Cancel, through ResetView, sets myObject to null, and this check is what detects
			// that path.
			if (myObject == null)
				return;

			// Not raised when the server call fails, because the fallback has already cancelled
			// the view.
			OnActionApply(new EventArgs());
			SetControlEnabled(true);
		}

		private void Rollback() {
			// Set to false when the rollback ends with code 27, which skips reloading below.
			bool keepLoading = true;
			WrapServerCall(delegate() {
				try {
					if(myObject != null)
						myObject.RollbackTransaction();
				}
				catch (MilaRo.MilaRoException exception) {
					// Return code 27 is treated as the object no longer being rollable. The view
					// is reset instead of reloading the object.
					if (exception.Response.Header.ReturnCode == 27) {
						keepLoading = false;
						ResetView();
					} else throw;
				}
			});
			// Runs whatever the rollback outcome; the transaction is reopened only when the object
			// is still loaded.
			hasChanges = false;
			if (keepLoading && myObject != null) {
				myObject.BeginTransaction();
				LoadData();
			}
			ValidateFilterObjectData();
		}
		#endregion

		#region Métodos Sobrecarregados
		public override void ResetView() {
			// Fields and lists are emptied before the rollback; the object itself is still held at
			// this point.
			txtName.Text = "";
			txtDescription.Text = "";
			EntryList.Items.Clear();
			txtData1.Text = "";
			txtData2.Text = "";
			RefList.Items.Clear();
			
			WrapServerCall(delegate() {
				try {
					if (myObject != null)
						myObject.RollbackTransaction(); // Garante que não sejam feitas alterações indevidas ao objeto
				} catch (MilaRo.MilaRoException exception) {
					if(exception.Response.Header.ReturnCode != 27)
						throw;
				}
			});
			// Cleared after the rollback, because the rollback needs the object.
			myObject = null;
			SetControlEnabled(false);
		}

		public override void Initialize() {
			base.Initialize();
			// Leaves 30 px beside the single column, e.g. a 330 px list gets a 300 px column.
			RefList.Columns[0].Width = RefList.Width - 30;
			SetControlEnabled(false);

			ParentContainer.RegisterHelpSupport(
				ReferenceTab, HelpNavigator.Topic,
				"manual/norlalor_objetos_rede.html#referencias"
			);
		}

		public override void Terminate() {
			// Undoes the help registration made in Initialize before the base class terminates.
			ParentContainer.UnregisterHelpSupport(ReferenceTab);
			base.Terminate();
		}

		public override object[] LeaveView() {
			WrapServerCall(delegate() {
				try {
					// Skipped when disconnected, since a rollback would need the server.
					if (myObject != null && Server != null && Server.IsConnected == true)
						myObject.RollbackTransaction();
				}
				catch (MilaRo.MilaRoException exception) {
					if (exception.Response.Header.ReturnCode != 27)
						throw;
				}
			});
			return base.LeaveView();
		}

		public override void EnterView(object[] parameters) {
			// A non-null array whose first item is neither an object nor a string changes nothing
			// here and only reaches base.EnterView.
			if (parameters == null) { 
				ResetView();
				SetControlEnabled(false);
			} else if (parameters[0] is MilaRo.FilterObject) {
				myObject = parameters[0] as MilaRo.FilterObject;
				LoadData();
				// LoadData runs before BeginTransaction, so data is loaded from the object's
				// committed state.
				myObject.BeginTransaction();
				SetControlEnabled(true);
			} else if (parameters[0] is string) {
				string name = parameters[0] as string;
				WrapServerCall(delegate() {
					// Looked up by name. The lookup happens inside WrapServerCall, but LoadData
					// and BeginTransaction still run after it.
					myObject = Server.FilterObjects[name];
				});
				// When the lookup leaves myObject null, the view is cleared instead of loaded.
				if (myObject != null) {
					LoadData();
					myObject.BeginTransaction();
					SetControlEnabled(true);
				} else ResetView();
			}
			base.EnterView(parameters);
		}
		#endregion

		#region Eventos
		#region Eventos - ActionBar
		private void ActionBar_Action(object sender, ActionEventArgs e) {
			// Unknown action names are ignored.
			switch (e.ActionName) {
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
		#endregion

		private void ItemList_SelectedIndexChanged(object sender, EventArgs e) {
			// SelectedIndex is -1 when no row is selected.
			Remove.Enabled = (EntryList.SelectedIndex != -1);
		}

		private void Remove_Click(object sender, EventArgs e) {
			// Remove is enabled only while an entry is selected, so SelectedIndex is valid here.
			myObject.RemoveEntry(EntryList.Items[EntryList.SelectedIndex].ToString());
			EntryList.Items.RemoveAt(EntryList.SelectedIndex);
			ValidateFilterObjectData();
		}

		private void Add_Click(object sender, EventArgs e) {
			string value;
			if (txtData2.Text.Trim() != "")
				value = txtData1.Text.Trim() + Separator + txtData2.Text.Trim();
			else value = txtData1.Text.Trim();
			myObject.AddEntry(value);
			EntryList.Items.Add(value);
			txtData1.Text = "";
			txtData2.Text = "";
			ValidateFilterObjectData();
		}

		private void txtDescription_Leave(object sender, EventArgs e) {
			// An emptied description is never written back, so this handler cannot clear one.
			if (txtDescription.Text != "" && txtDescription.Text != myObject.Description) {
				myObject.Description = txtDescription.Text;
				ValidateFilterObjectData();
			}
		}

		private void txtName_Leave(object sender, EventArgs e) {
			// Names that fail IsValidName are not copied into the object.
			if (IsValidName(txtName.Text) && txtName.Text != myObject.Name) {
				myObject.Name = txtName.Text;
				ValidateFilterObjectData();
			}
		}

		private void txtName_TextChanged(object sender, EventArgs e) {
			// Any edit counts as a change, even one that restores the original text.
			hasChanges = true;
			ValidateFilterObjectData();
		}

		private void txtDescription_TextChanged(object sender, EventArgs e) {
			hasChanges = true;
			ValidateFilterObjectData();
		}

		private void RefList_ItemChecked(object sender, ItemCheckedEventArgs e) {
			// Programmatic checks made during LoadData are ignored.
			if (isLoadingData == false) {
				string name = e.Item.Text;
				// The reference is looked up on the server by the row's displayed name.
				MilaRo.FilterObject reference = Server.FilterObjects[name];
				if (e.Item.Checked == true) {
					myObject.AddEntry(reference);
				} else myObject.RemoveEntry(reference);
				hasChanges = true;
				ValidateFilterObjectData();
			}
		}

		private void txtData1_TextChanged(object sender, EventArgs e) {
			// Subclasses decide whether the typed value is valid and whether Add is enabled.
			ValidateEntryData();
		}

		private void txtData2_TextChanged(object sender, EventArgs e) {
			ValidateEntryData();
		}

		protected virtual void OnActionCancel(EventArgs e) {
			// Raised only when there are subscribers.
			if (ActionCancel != null)
				ActionCancel(this, e);
		}

		protected virtual void OnActionApply(EventArgs e) {
			if (ActionApply != null)
				ActionApply(this, e);
		}

		private void Item_Resize(object sender, EventArgs e) {
			// Keeps the header 3 px narrower than the panel.
			ItemHeader.Width = Item.Width - 3;
		}

		private void Info_Resize(object sender, EventArgs e) {
			// Keeps RefList 87 px shorter than the tab control, but only once the control is
			// taller than 97 px, so the list is at least 10 px high.
			if (Info.Height > 97)
				RefList.Height = Info.Height - 87;
		}

		private void SelectedOnly_CheckedChanged(object sender, EventArgs e) {
			// Suspends repainting while rows are removed or added back.
			RefList.BeginUpdate();

			if(SelectedOnly.Checked)
				CleanRefList();
			else LoadRefList();

			RefList.EndUpdate();
		}

		private void Info_SelectedIndexChanged(object sender, EventArgs e) {
			// Index 2 is the references tab, the third page added to Info.
			if (Info.SelectedIndex == 2)
				ParentContainer.RegisterHelpSupport(Info, HelpNavigator.Topic,
					"manual/norlalor_objetos_rede.html#referencias"
				);
			else ParentContainer.UnregisterHelpSupport(Info);
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The container exists only when the designer created components; managed children are
			// released only when disposing is true.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.ActionBar = new SimpleActionBar();
            this.EntryList = new System.Windows.Forms.ListBox();
            this.Item = new CustomPanel();
            this.Info = new System.Windows.Forms.TabControl();
            this.ObjectTab = new System.Windows.Forms.TabPage();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.DataTab = new System.Windows.Forms.TabPage();
            this.Add = new System.Windows.Forms.Button();
            this.txtData2 = new IpTextBox();
            this.Remove = new System.Windows.Forms.Button();
            this.txtData1 = new IpTextBox();
            this.DataLabel2 = new System.Windows.Forms.Label();
            this.DataLabel1 = new System.Windows.Forms.Label();
            this.ReferenceTab = new System.Windows.Forms.TabPage();
            this.SelectedOnly = new System.Windows.Forms.CheckBox();
            this.RefList = new CustomListView();
            this.NameColumn = new System.Windows.Forms.ColumnHeader();
            this.RefLabel = new System.Windows.Forms.Label();
            this.ItemHeader = new System.Windows.Forms.Label();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.DataTab.SuspendLayout();
            this.ReferenceTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 254);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(780, 36);
            this.ActionBar.TabIndex = 15;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new System.EventHandler<ActionEventArgs>(this.ActionBar_Action);
            // 
            // EntryList
            // 
            this.EntryList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.EntryList.FormattingEnabled = true;
            this.EntryList.IntegralHeight = false;
            this.EntryList.Items.AddRange(new object[] {
            "255.255.255.255/255.255.255.255"});
            this.EntryList.Location = new System.Drawing.Point(240, 10);
            this.EntryList.Name = "EntryList";
            this.EntryList.Size = new System.Drawing.Size(184, 145);
            this.EntryList.TabIndex = 11;
            this.EntryList.SelectedIndexChanged += new System.EventHandler(this.ItemList_SelectedIndexChanged);
            // 
            // Item
            // 
            this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.Info);
            this.Item.Controls.Add(this.ItemHeader);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Size = new System.Drawing.Size(780, 240);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            this.Item.Resize += new System.EventHandler(this.Item_Resize);
            // 
            // Info
            // 
            this.Info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Info.Controls.Add(this.ObjectTab);
            this.Info.Controls.Add(this.DataTab);
            this.Info.Controls.Add(this.ReferenceTab);
            this.Info.Location = new System.Drawing.Point(10, 32);
            this.Info.Name = "Info";
            this.Info.SelectedIndex = 0;
            this.Info.Size = new System.Drawing.Size(760, 197);
            this.Info.TabIndex = 0;
            this.Info.Resize += new System.EventHandler(this.Info_Resize);
            this.Info.SelectedIndexChanged += new System.EventHandler(this.Info_SelectedIndexChanged);
            // 
            // ObjectTab
            // 
            this.ObjectTab.Controls.Add(this.txtName);
            this.ObjectTab.Controls.Add(this.txtDescription);
            this.ObjectTab.Controls.Add(this.NameLabel);
            this.ObjectTab.Controls.Add(this.DescriptionLabel);
            this.ObjectTab.Location = new System.Drawing.Point(4, 22);
            this.ObjectTab.Name = "ObjectTab";
            this.ObjectTab.Padding = new System.Windows.Forms.Padding(3);
            this.ObjectTab.Size = new System.Drawing.Size(752, 171);
            this.ObjectTab.TabIndex = 0;
            this.ObjectTab.Text = "Propriedades";
            this.ObjectTab.UseVisualStyleBackColor = true;
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(64, 16);
            this.txtName.MaxLength = 255;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(336, 20);
            this.txtName.TabIndex = 2;
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(64, 48);
            this.txtDescription.MaxLength = 255;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(336, 20);
            this.txtDescription.TabIndex = 4;
            this.txtDescription.Leave += new System.EventHandler(this.txtDescription_Leave);
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(0, 16);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(64, 16);
            this.NameLabel.TabIndex = 1;
            this.NameLabel.Text = "Nome:";
            this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Location = new System.Drawing.Point(0, 48);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(64, 16);
            this.DescriptionLabel.TabIndex = 3;
            this.DescriptionLabel.Text = "Descrição:";
            this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DataTab
            // 
            this.DataTab.Controls.Add(this.EntryList);
            this.DataTab.Controls.Add(this.Add);
            this.DataTab.Controls.Add(this.txtData2);
            this.DataTab.Controls.Add(this.Remove);
            this.DataTab.Controls.Add(this.txtData1);
            this.DataTab.Controls.Add(this.DataLabel2);
            this.DataTab.Controls.Add(this.DataLabel1);
            this.DataTab.Location = new System.Drawing.Point(4, 22);
            this.DataTab.Name = "DataTab";
            this.DataTab.Padding = new System.Windows.Forms.Padding(3);
            this.DataTab.Size = new System.Drawing.Size(752, 171);
            this.DataTab.TabIndex = 1;
            this.DataTab.Text = "Dados";
            this.DataTab.UseVisualStyleBackColor = true;
            // 
            // Add
            // 
            this.Add.Enabled = false;
            this.Add.Location = new System.Drawing.Point(152, 56);
            this.Add.Name = "Add";
            this.Add.Size = new System.Drawing.Size(72, 20);
            this.Add.TabIndex = 9;
            this.Add.Text = "Adicionar";
            this.Add.Click += new System.EventHandler(this.Add_Click);
            // 
            // txtData2
            // 
            this.txtData2.Location = new System.Drawing.Point(10, 80);
            this.txtData2.Name = "txtData2";
            this.txtData2.Size = new System.Drawing.Size(100, 20);
            this.txtData2.TabIndex = 8;
            this.txtData2.TextChanged += new System.EventHandler(this.txtData2_TextChanged);
            // 
            // Remove
            // 
            this.Remove.Enabled = false;
            this.Remove.Location = new System.Drawing.Point(152, 80);
            this.Remove.Name = "Remove";
            this.Remove.Size = new System.Drawing.Size(72, 20);
            this.Remove.TabIndex = 10;
            this.Remove.Text = "Remover";
            this.Remove.Click += new System.EventHandler(this.Remove_Click);
            // 
            // txtData1
            // 
            this.txtData1.Location = new System.Drawing.Point(10, 32);
            this.txtData1.Name = "txtData1";
            this.txtData1.Size = new System.Drawing.Size(100, 20);
            this.txtData1.TabIndex = 6;
            this.txtData1.Text = "255255255255";
            this.txtData1.TextChanged += new System.EventHandler(this.txtData1_TextChanged);
            // 
            // DataLabel2
            // 
            this.DataLabel2.AutoSize = true;
            this.DataLabel2.Location = new System.Drawing.Point(10, 64);
            this.DataLabel2.Name = "DataLabel2";
            this.DataLabel2.Size = new System.Drawing.Size(94, 13);
            this.DataLabel2.TabIndex = 7;
            this.DataLabel2.Text = "Máscara de Rede:";
            // 
            // DataLabel1
            // 
            this.DataLabel1.AutoSize = true;
            this.DataLabel1.Location = new System.Drawing.Point(10, 16);
            this.DataLabel1.Name = "DataLabel1";
            this.DataLabel1.Size = new System.Drawing.Size(69, 13);
            this.DataLabel1.TabIndex = 5;
            this.DataLabel1.Text = "Endereço IP:";
            // 
            // ReferenceTab
            // 
            this.ReferenceTab.Controls.Add(this.SelectedOnly);
            this.ReferenceTab.Controls.Add(this.RefList);
            this.ReferenceTab.Controls.Add(this.RefLabel);
            this.ReferenceTab.Location = new System.Drawing.Point(4, 22);
            this.ReferenceTab.Name = "ReferenceTab";
            this.ReferenceTab.Padding = new System.Windows.Forms.Padding(3);
            this.ReferenceTab.Size = new System.Drawing.Size(752, 171);
            this.ReferenceTab.TabIndex = 2;
            this.ReferenceTab.Text = "Referências";
            this.ReferenceTab.UseVisualStyleBackColor = true;
            // 
            // SelectedOnly
            // 
            this.SelectedOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectedOnly.Location = new System.Drawing.Point(10, 146);
            this.SelectedOnly.Name = "SelectedOnly";
            this.SelectedOnly.Size = new System.Drawing.Size(330, 20);
            this.SelectedOnly.TabIndex = 14;
            this.SelectedOnly.Text = "Exibir apenas itens selecionados";
            this.SelectedOnly.UseVisualStyleBackColor = true;
            this.SelectedOnly.CheckedChanged += new System.EventHandler(this.SelectedOnly_CheckedChanged);
            // 
            // RefList
            // 
            this.RefList.AllowDrop = true;
            this.RefList.CheckBoxes = true;
            this.RefList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameColumn});
            this.RefList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.RefList.HideSelection = false;
            this.RefList.Location = new System.Drawing.Point(10, 30);
            this.RefList.MultiSelect = false;
            this.RefList.Name = "RefList";
            this.RefList.Size = new System.Drawing.Size(330, 110);
            this.RefList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.RefList.TabIndex = 13;
            this.RefList.UseCompatibleStateImageBehavior = false;
            this.RefList.View = System.Windows.Forms.View.Details;
            this.RefList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.RefList_ItemChecked);
            // 
            // NameColumn
            // 
            this.NameColumn.Text = "Nome";
            this.NameColumn.Width = 100;
            // 
            // RefLabel
            // 
            this.RefLabel.BackColor = System.Drawing.Color.Transparent;
            this.RefLabel.Location = new System.Drawing.Point(10, 10);
            this.RefLabel.Name = "RefLabel";
            this.RefLabel.Size = new System.Drawing.Size(730, 20);
            this.RefLabel.TabIndex = 12;
            this.RefLabel.Text = "Selecione os objetos aos quais este objeto se refere:";
            this.RefLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ItemHeader
            // 
            this.ItemHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemHeader.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ItemHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ItemHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ItemHeader.Location = new System.Drawing.Point(1, 1);
            this.ItemHeader.Name = "ItemHeader";
            this.ItemHeader.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ItemHeader.Size = new System.Drawing.Size(784, 23);
            this.ItemHeader.TabIndex = 1;
            this.ItemHeader.Text = "Edição de Objeto";
            this.ItemHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FObjectItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Item);
            this.Controls.Add(this.ActionBar);
            this.Name = "FObjectItemView";
            this.Size = new System.Drawing.Size(800, 300);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.DataTab.ResumeLayout(false);
            this.DataTab.PerformLayout();
            this.ReferenceTab.ResumeLayout(false);
            this.ResumeLayout(false);
		}


        private WindowsClient.Presentation.Controls.CustomPanel Item;
        private System.Windows.Forms.Label ItemHeader;
        private WindowsClient.Presentation.Controls.CustomListView RefList;
        private System.Windows.Forms.ColumnHeader NameColumn;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.TextBox txtDescription;
		/// <summary>
		/// Protected so subclasses can read, validate or hide these boxes, as the port editor hides
		/// the second one.
		/// </summary>
		protected WindowsClient.Presentation.Controls.IpTextBox txtData2;
		protected WindowsClient.Presentation.Controls.IpTextBox txtData1;
        /// <summary>
        /// Protected so subclass validation can enable Add directly.
        /// </summary>
        protected System.Windows.Forms.Button Remove;
        protected System.Windows.Forms.Button Add;
        protected System.Windows.Forms.Label DataLabel2;
        protected System.Windows.Forms.Label DataLabel1;
        private System.Windows.Forms.TabControl Info;
        private System.Windows.Forms.TabPage ObjectTab;
        private System.Windows.Forms.TabPage DataTab;
        private System.Windows.Forms.TabPage ReferenceTab;
        private System.Windows.Forms.Label RefLabel;
        private System.Windows.Forms.ListBox EntryList;
        private System.Windows.Forms.CheckBox SelectedOnly;
        private SimpleActionBar ActionBar;
		System.ComponentModel.IContainer components;
		#endregion
	}
}
