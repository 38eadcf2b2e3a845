/*
 * Base detail view for relation objects. LoadData splits the object's children into references,
 * which become checked names in RefList, and data entries, which go into ItemList as EntryInfo.
 * Subclasses narrow RefList through IncludeRefInList. The SelectedOnly box trims or refills
 * RefList. ActionBar actions are sent to Apply, Cancel or Rollback, and myIsLoading is set while
 * the lists are filled so change handlers can ignore those steps.
 */
using System;
using System.Windows.Forms;

using WindowsClient.Presentation;

using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Objects
{
    public partial class ObjectDetailView : DetailViewBase
    {
        public ObjectDetailView()
        {
            this.InitializeComponent();
        }

        protected override void AddObjectToServer(MilaRo.MilaRoObjectBase myObject)
        {
            base.AddObjectToServer(myObject);
            // The object is also registered in the plugin's own collection so later name lookups
            // can find it.
            Plugin.Objects.Add((MsnpRelationObject)myObject);
        }

        public override void EnterView(object[] parameters)
        {
            base.EnterView(parameters);
            // Action states are refreshed once the view has its object.
            this.ValidateEntryData();
        }

        public override void ResetView()
        {
            base.ResetView();

            this.myIsLoading = true;

            this.RefList.Items.Clear();
            this.ItemList.Items.Clear();

            this.myIsLoading = false;
        }

        protected override void SetControlEnabled(bool enabled)
        {
            base.SetControlEnabled(enabled);

            this.RefList.Enabled = enabled;

            this.Add.Enabled = enabled;
            this.Remove.Enabled = enabled;

            // Every action is switched together here. Subclasses narrow Apply and Rollback later
            // in ValidateEntryData.
            if (enabled == true)
            {
                this.ActionBar.EnableAction("Apply");
                this.ActionBar.EnableAction("Cancel");
                this.ActionBar.EnableAction("Rollback");
            }
            else
            {
                this.ActionBar.DisableAction("Apply");
                this.ActionBar.DisableAction("Cancel");
                this.ActionBar.DisableAction("Rollback");
            }
        }

        protected override MilaRo.MilaRoObjectBase LoadObjectByName(string name)
        {
            return Plugin.Objects[name] as MsnpRelationObject;
        }

        protected override void LoadData()
        {
            base.LoadData();

            this.myIsLoading = true;

            this.RefList.BeginUpdate();
            this.RefList.Items.Clear();
            // The candidate names must be in RefList before the loop below, because
            // FindStringExact can only check items already listed. A child reference whose name
            // was filtered out stays unchecked with no error.
            this.LoadRefList();

            MsnpRelationObject msnpObj = (MsnpRelationObject)myObject;
            this.ItemList.BeginUpdate();
            this.ItemList.Items.Clear();
            for (int i = 0; i < msnpObj.Count; i++)
            {
                // Children that are relation objects count as references, and every other child is
                // a data entry.
                if (msnpObj[i] is MsnpRelationObject)
                {
                    int index = this.RefList.FindStringExact(((MsnpRelationObject)msnpObj[i]).Name);
                    if (index != -1)
                    {
                        this.RefList.SetItemChecked(index, true);
                    }
                }
                else
                {
                    this.ItemList.Items.Add(new EntryInfo((IRelationObjectData)msnpObj[i]));
                }
            }
            this.ItemList.EndUpdate();

            this.RefList.EndUpdate();

            // With SelectedOnly on, the freshly rebuilt list is trimmed to its checked names.
            if (this.SelectedOnly.Checked == true)
            {
                this.CleanRefList();
            }

            this.myIsLoading = false;
        }
        private void CleanRefList()
        {
            // The loop walks backward so RemoveAt does not shift indexes it has yet to visit.
            for (int i = this.RefList.Items.Count - 1; i >= 0; i--)
            {
                if (this.RefList.GetItemChecked(i) == false)
                {
                    this.RefList.Items.RemoveAt(i);
                }
            }
        }
        private void LoadRefList()
        {
            MsnpRelationObject[] objects = Plugin.Objects.RelationObjects;
            for (int i = 0; i < objects.Length; i++)
            {
                if (this.IncludeRefInList(objects[i]))
                {
                    int index = -1;
                    index = this.RefList.FindStringExact(((MsnpRelationObject)objects[i]).Name);
                    // Names already in the list are skipped. When SelectedOnly is turned off, this
                    // re-adds only the names CleanRefList removed, and checked items keep their
                    // state.
                    if (index == -1)
                    {
                        this.RefList.Items.Add(((MsnpRelationObject)objects[i]).Name);
                    }
                }
            }
        }

        protected virtual bool IncludeRefInList(MsnpRelationObject instance)
        {
            return true;
        }

        private void ActionBar_Action(object sender, WindowsClient.Presentation.Views.ActionEventArgs e)
        {
            switch (e.ActionName)
            {
                case "Apply":
                    this.Apply();
                    break;
                case "Cancel":
                    this.Cancel();
                    break;
                case "Rollback":
                    this.Rollback();
                    break;
            }
        }
        private void ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Remove.Enabled = !(this.ItemList.SelectedIndex == -1);
        }
        private void Info_Resize(object sender, EventArgs e)
        {
            // The offsets match the designer sizes. An Info height of 197 gives RefList 110 and
            // ItemList 150, and a width of 758 gives ItemList 276. The guards keep the heights
            // positive on small panels.
            if (this.Info.Height > 77)
            {
                this.RefList.Height = this.Info.Height - 87;
            }
            if (this.Info.Height > 77)
            {
                this.ItemList.Height = this.Info.Height - 47;
            }
            if (this.Info.Width > 492)
            {
                this.ItemList.Width = this.Info.Width - 482;
            }
        }

        private void SelectedOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Updates are suspended so the many removals or additions redraw only once.
            this.RefList.BeginUpdate();
            if (this.SelectedOnly.Checked == true)
            {
                this.CleanRefList();
            }
            else
            {
                this.LoadRefList();
            }
            this.RefList.EndUpdate();
        }
    }
}
