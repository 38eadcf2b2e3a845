/*
 * Gives a filter-object list panel and detail panel their behaviour: list actions (add, clone,
 * remove, selection change) each drive the detail panel or a server call. Selecting exactly one
 * item that is not removed opens it by name. Add opens a new object, and clone opens a copy built
 * from the server's object. Remove asks for confirmation, sends each name to the server and then
 * refreshes the view. The ListView and ItemView properties cast the base class's panels with "as",
 * so if the panels are other types they return null and the constructor's subscriptions throw.
 */
using WindowsClient.Presentation.Controls;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using MilaRo;

namespace WindowsClient.Presentation.Views.FObjects
{
	public class FObjectView<THead, TList, TDetail> : global::WindowsClient.Presentation.Views.DualPanelView<THead, TList, TDetail>
		where THead : HeaderBase, new()
		where TList : ViewBase, new()
		where TDetail : ViewBase, new()
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not from the finalizer
			// path.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion

		protected FObjectListView ListView { get { return (object)this.listView1 as FObjectListView; } }
		protected FObjectItemView ItemView { get { return (object)this.detailView1 as FObjectItemView; } }

		public FObjectView()
		{
			InitializeComponent();

			this.ListView.ActionAdd += new EventHandler(ThreePanelView_ActionAdd);
			this.ListView.ActionClone += new EventHandler(ThreePanelView_ActionClone);
			this.ListView.SelectionChanged += new EventHandler(ThreePanelView_SelectionChanged);
			this.ListView.ActionRemove += new EventHandler(ThreePanelView_ActionRemove);

			this.ItemView.ActionApply += new EventHandler(ItemView_ActionApply);
			this.ItemView.ActionCancel += new EventHandler(ItemView_ActionCancel);
		}

		public override void EnterView(object[] parameters)
		{
			// Asks the server for the filter-object list, through WrapServerCall, before the base
			// class enters the view.
			WrapServerCall(delegate () { Server.FilterObjects.List(); });

			base.EnterView(parameters);
		}

		private void ItemView_ActionCancel(object sender, EventArgs e)
		{
			// Cancel only returns focus to the list; the detail panel keeps its contents.
			this.ListView.Focus();
		}

		private void ItemView_ActionApply(object sender, EventArgs e)
		{
		}

		private void ThreePanelView_ActionRemove(object sender, EventArgs e)
		{
			this.Remove();
		}
		private void ThreePanelView_SelectionChanged(object sender, EventArgs e)
		{
			this.Edit();
		}
		private void ThreePanelView_ActionClone(object sender, EventArgs e)
		{
			this.Clone();
		}
		private void ThreePanelView_ActionAdd(object sender, EventArgs e)
		{
			this.Add();
		}

		private void Remove()
		{
			// With nothing selected, no prompt is shown and the view is only refreshed.
			if (ListView.SelectedItemNames.Count > 0)
			{
				List<String> names = new List<string>();

				foreach (ListViewItem item in ListView.SelectedItemNames)
				{
					CustomListViewItem cItem = (CustomListViewItem)item;

					// Items already marked Removed are not sent again, but they are still checked
					// against the detail panel below.
					if (cItem.State != ItemStates.Removed)
					{
						names.Add(item.Name);
					}
					// The detail panel is cleared before the prompt whenever it shows a selected
					// item, even if the user then answers No.
					if (this.ItemView.CurrentObjectName == cItem.Name)
					{
						this.ItemView.EnterView(null);
					}
				}

				DialogResult result = DialogResult.No;

				// One name fills the single-item prompt. Otherwise the names are joined with ", ",
				// for example "a, b".
				if (names.Count == 1)
				{
					// Button2 makes No the default answer.
					result = MessageBox.Show(string.Format(LocalizationProvider.GetToken("FObjectRemovePrompt"), names[0]), "Norlalor", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				}
				else
				{
					result = MessageBox.Show(string.Format(LocalizationProvider.GetToken("FObjectRemoveManyPrompt"), string.Join(", ", names.ToArray())), "Norlalor", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				}

				if (result == DialogResult.Yes)
				{
					//Send to Server
					WrapServerCall(delegate ()
					{
						// All names are removed inside a single wrapped server call.
						foreach (string name in names)
						{
							Server.FilterObjects.Remove(name);
						}
					});
				}

				// The selection is cleared whether or not the removal was confirmed.
				ListView.SelectedItemNames.Clear();
			}

			RefreshView();
		}

		private void Edit()
		{
			// Several selected items, or a single removed one, leave the detail panel empty.
			if (ListView.SelectedItemNames.Count == 1 && ((CustomListViewItem)ListView.SelectedItemNames[0]).State != ItemStates.Removed)
			{
				string name = ListView.SelectedItemName;
				try
				{
					this.ItemView.EnterView(new object[] { name });
				}
				catch
				{
					// The panel is reset so it does not keep a half-loaded object, and the
					// exception is rethrown to the caller.
					this.ItemView.ResetView();
					throw;
				}
			}
			else
			{
				this.ItemView.ResetView();
			}
		}

		private void Clone()
		{
			string name = ListView.SelectedItemName;
			try
			{
				// The copy opens as a new object with the original's type, description and
				// entries, and needs a name of its own.
				FilterObject source = Server.FilterObjects[name];
				FilterObject clonedObject = new FilterObject(source.FilterObjectType);
				clonedObject.Description = source.Description;
				foreach (FilterObject.EntryData info in source)
				{
					// Innate entries are copied by name. Any other entry is looked up on the
					// server by its name and added as the object itself.
					if (info.Type == FilterObjectTypes.Innate)
						clonedObject.AddEntry(info.Name);
					else
						clonedObject.AddEntry(Server.FilterObjects[info.Name]);
				}
				// Unlike Edit, the panel receives the object, not a name.
				this.ItemView.EnterView(new object[] { clonedObject });
			}
			catch
			{
				this.ItemView.ResetView();
				throw;
			}
		}

		protected virtual void Add()
		{
			try
			{
				// Virtual, so subclasses can open a different kind of new object.
				this.ItemView.EnterView(new object[] { new FilterObject() });
			}
			catch
			{
				this.ItemView.ResetView();
				throw;
			}
		}
	}
}
