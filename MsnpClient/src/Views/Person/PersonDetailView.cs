/*
 * Edits a person: a friendly name, a handle, and a checked list of the role names the person
 * belongs to. LoadData fills that list with every role person whose name differs from this one,
 * checks those found in the person's Supers, and copies the fields into the text boxes. The
 * myIsLoading flag is held during these changes so the change handlers ignore them. Checking a
 * role calls AddSuper or RemoveSuper at once, while the text fields are written back only when
 * focus leaves them. Server events for created, collected and renamed roles keep the list current
 * after being moved onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Presentation = WindowsClient.Presentation.Views;
using MilaRo.Plugins.Msnp;
using MsnpClient.Properties;

namespace MsnpClient.Views.Person {
    public partial class PersonDetailView : DetailViewBase {
        public PersonDetailView() {
            InitializeComponent();
        }

        protected override void AddObjectToServer(MilaRo.MilaRoObjectBase myObject) {
            base.AddObjectToServer(myObject);
            // The base call runs first; the cast means only MsnpPerson objects can be added here,
            // since any other type throws InvalidCastException.
            Plugin.Objects.Add((MsnpPerson)myObject);
        }

        protected void EditRelations() {
            // Navigation is requested before the event is raised, so ActionEditRelations handlers
            // run after the relation view was asked for.
            ParentContainer.NavigateTo(typeof(MsnpClient.Views.Relation.RelationView), myObject);
            OnActionEditRelations(new EventArgs());
        }

        public override void EnterView(object[] parameters) {
            base.EnterView(parameters);
            ValidateEntryData();
        }

        protected override void LoadData() {
            base.LoadData();
            // Until this is cleared, SuperList_ItemCheck and the TextChanged handlers skip their
            // work, so loading neither sets hasChanges nor calls AddSuper.
            myIsLoading = true;
            SuperList.BeginUpdate();
            MsnpPerson p = (MsnpPerson)myObject;
            SuperList.Items.Clear();
            LoadRefList();
            // A super is checked only if its name is in the list, so names that are not known
            // roles are ignored; e.g. Supers {A, X} with list {A, B} checks only A.
            foreach (string s in p.Supers) {
                if (SuperList.Items.IndexOf(s) != -1)
                    SuperList.SetItemChecked(SuperList.Items.IndexOf(s), true);
            }
            SuperList.EndUpdate();
            // Filtering runs after the checks are applied because CleanRefList keeps only checked
            // items.
            if (SelectedOnly.Checked)
                CleanRefList();
            txtFriendly.Text = p.Friendly;
            txtHandle.Text = p.Handle;
            myIsLoading = false;
            ValidateEntryData();
        }

        private void CleanRefList() {
            // Walks backwards so RemoveAt does not shift items not yet visited; with [A checked,
            // B, C checked] only index 1 is removed.
            for (int i = SuperList.Items.Count - 1; i >= 0; i--)
                if (!SuperList.GetItemChecked(i))
                    SuperList.Items.RemoveAt(i);
        }

        private void LoadRefList() {
            MsnpPerson p = myObject as MsnpPerson;
            if (p == null)
                return;
            // Roles are matched by name and added only when absent, so calling this on a filled
            // list just appends the missing roles, unchecked, leaving existing items and checks
            // alone.
            base.WrapServerCall(new Presentation.TaskHandler(delegate() {
                foreach (MsnpPerson a in Plugin.Objects.PersonObjects) {
                    if (a.Name != p.Name && a.PersonType == MsnpPersonTypes.Role) {
                        int index = -1;
                        index = SuperList.Items.IndexOf(a.Name);
                        if (index == -1)
                            SuperList.Items.Add(a.Name);
                    }
                }
            }));
        }

        public override void ResetView() {
            base.ResetView();
            // Holding the flag keeps the clears below from marking the view as changed.
            myIsLoading = true;
            txtFriendly.Text = "";
            txtHandle.Text = "";
            myIsLoading = false;
        }

        protected override void SetControlEnabled(bool enabled) {
            base.SetControlEnabled(enabled);
            txtFriendly.Enabled = enabled;
            txtHandle.Enabled = enabled;
            SuperList.Enabled = enabled;
        }

        protected override MilaRo.MilaRoObjectBase LoadObjectByName(string name) {
            // The as cast yields null when the named object is not an MsnpPerson.
            return Plugin.Objects[name] as MsnpPerson;
        }

        protected virtual void txtFriendly_TextChanged(object sender, EventArgs e) {
            if (!myIsLoading) {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        protected virtual void txtHandle_TextChanged(object sender, EventArgs e) {
            if (!myIsLoading) {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        protected virtual void txtFriendly_Leave(object sender, EventArgs e) {
            // Typing only sets hasChanges; the object itself is updated here, on Leave, and only
            // when the text differs.
            if (((MsnpPerson)myObject).Friendly != txtFriendly.Text)
                ((MsnpPerson)myObject).Friendly = txtFriendly.Text;
        }

        protected virtual void txtHandle_Leave(object sender, EventArgs e) {
            if (((MsnpPerson)myObject).Handle != txtHandle.Text)
                ((MsnpPerson)myObject).Handle = txtHandle.Text;
        }

        private void SuperList_ItemCheck(object sender, ItemCheckEventArgs e) {
            if (!myIsLoading) {
                MsnpPerson p = (MsnpPerson)myObject;
                hasChanges = true;
                // e.NewValue is the state about to apply, since ItemCheck fires before the list
                // updates its own check state.
                String role = SuperList.Items[e.Index] as String;
                CheckState state = e.NewValue;
                if (state == CheckState.Checked)
                    p.AddSuper(role);
                else
                    p.RemoveSuper(role);
                ValidateEntryData();
            }
        }

        #region Server Interfacing

        protected override void Server_ObjectCreated(object sender, ObjectEventArgs e) {
            if (InvokeRequired) {
                // Re-raises through the stored handler on the UI thread with the same arguments;
                // that second call passes the InvokeRequired test and does the work.
                Invoke(myCreatedEventHandler, new object[] { sender, e });
                return;
            }
            base.Server_ObjectCreated(sender, e);
            if (e.Instance is MsnpPerson) {
                // Since && binds tighter than ||, this accepts a role whose name differs from the
                // loaded object's, or any role when nothing is loaded.
                if (((MsnpPerson)e.Instance).PersonType == MsnpPersonTypes.Role)
                    if (myObject != null && e.Instance.Name != myObject.Name || myObject == null)
                        if (SuperList.Items.IndexOf(e.Instance.Name) == -1)
                            SuperList.Items.Add(e.Instance.Name);
            }
        }

        protected override void Server_ObjectCollected(object sender, ObjectEventArgs e) {
            if (InvokeRequired) {
                Invoke(myCollectedEventHandler, new object[] { sender, e });
                return;
            }
            base.Server_ObjectCollected(sender, e);
            if (e.Instance is MsnpPerson)
                if (((MsnpPerson)e.Instance).PersonType == MsnpPersonTypes.Role)
                    if (SuperList.FindString(e.Instance.Name) != -1)
                        SuperList.Items.Remove(e.Instance.Name);
        }

        protected override void Server_ObjectRenamed(object sender, ObjectRenameEventArgs e) {
            if (InvokeRequired) {
                Invoke(myRenamedEventHandler, new object[] { sender, e });
                return;
            }
            base.Server_ObjectRenamed(sender, e);
            if (e.Instance is MsnpPerson)
                if (((MsnpPerson)e.Instance).PersonType == MsnpPersonTypes.Role)
                    if (SuperList.Items.IndexOf(e.OldName) != -1) {
                        // If the old name is absent, for instance removed by the selected-only
                        // filter, the new name is appended instead.
                        SuperList.Items[SuperList.Items.IndexOf(e.OldName)] = e.NewName;
                    } else
                        SuperList.Items.Add(e.NewName);
        }
        #endregion

        #region events

        public event EventHandler ActionEditRelations;

        protected virtual void OnActionEditRelations(EventArgs eventArgs) {
            // Raised only when at least one handler is attached.
            if (ActionEditRelations != null)
                ActionEditRelations(this, eventArgs);
        }
        #endregion

        #region UI Events

        private void Info_Resize(object sender, EventArgs e) {
            // Leaves 87 pixels of Info for the label and checkbox; e.g. the designer height 197
            // gives 110, the list's designed height.
            if (Info.Height > 77)
                SuperList.Height = Info.Height - 87;                
        }

        private void SelectedOnly_CheckedChanged(object sender, EventArgs e) {
            // Turning the filter off reloads through LoadRefList, which only appends missing
            // roles, so current check marks survive.
            SuperList.BeginUpdate();
            if (SelectedOnly.Checked)
                CleanRefList();
            else
                LoadRefList();
            SuperList.EndUpdate(); 
        }

        #endregion
    }
}
