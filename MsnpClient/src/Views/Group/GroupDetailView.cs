/*
 * Edits a group object through two checked lists: one lists persons of type Person or Contact as
 * possible members, the other lists every other group as a possible reference. LoadData fills both
 * lists, then checks the entries the group already holds, and each later user check or uncheck
 * becomes an Add or Remove on the group. The myIsLoading flag is raised while the code itself
 * fills or clears the lists, so the ItemCheck handlers act and set hasChanges only for user
 * clicks. Server create, collect and rename events are marshalled to the UI thread and keep the
 * list rows in step with object names. ValidateEntryData and SetControlEnabled decide which of
 * Apply, Cancel and Rollback are enabled on the action bar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MilaRo;
using MilaRo.Plugins.Msnp;
using WindowsClient.Presentation.Views;

namespace MsnpClient.Views.Group
{
    public partial class GroupDetailView : DetailViewBase
    {
        public GroupDetailView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base call runs first, then the object is added to Plugin.Objects; the cast throws
        /// InvalidCastException if anything but an MsnpGroup is passed.
        /// </summary>
        protected override void AddObjectToServer(MilaRoObjectBase myObject)
        {
            base.AddObjectToServer(myObject);
            Plugin.Objects.Add((MsnpGroup)myObject);
        }

        public override void EnterView(object[] parameters)
        {
            base.EnterView(parameters);
            // Runs after the base entry so the Apply and Rollback buttons match the state just
            // loaded.
            ValidateEntryData();
        }

        public override void ResetView()
        {
            base.ResetView();
            // Raised around the clears so the ItemCheck handlers ignore anything these calls
            // raise.
            myIsLoading = true;
            RefList.Items.Clear();
            MemberList.Items.Clear();
            myIsLoading = false;
        }

        protected override void SetControlEnabled(bool enabled)
        {
            // An Internal object is always shown read-only: enabled is forced to false whatever
            // the caller passed.
            if (myObject != null)
            {
                if (myObject.Internal)
                    enabled = false;
            }

            base.SetControlEnabled(enabled);
            RefList.Enabled = enabled;
            MemberList.Enabled = enabled;

            // When enabled, ValidateEntryData decides Apply and Rollback and Cancel is always on;
            // when disabled, all three are off.
            if (enabled)
            {
                ValidateEntryData();
                ActionBar.EnableAction("Cancel");
            }
            else
            {
                ActionBar.DisableAction("Apply");
                ActionBar.DisableAction("Cancel");
                ActionBar.DisableAction("Rollback");
            }
        }

        protected override MilaRoObjectBase LoadObjectByName(string name)
        {
            // The as cast yields null when the name belongs to an object that is not a group.
            return Plugin.Objects[name] as MsnpGroup;
        }

        protected override void LoadData()
        {
            base.LoadData();
            // Stays true until the end so the SetItemChecked calls below do not feed back into Add
            // on the group.
            myIsLoading = true;
            RefList.BeginUpdate();
            MemberList.BeginUpdate();
            RefList.Items.Clear();
            LoadRefList();
            MemberList.Items.Clear();
            LoadMemberList();

            MsnpGroup group = (MsnpGroup)myObject;
            // Entries that are groups are looked up in RefList; every other entry is cast to
            // MsnpPerson, which throws if it is neither type.
            for (int i = 0; i < group.Count; i++)
            {
                if (group[i] is MsnpGroup)
                {
                    // FindStringExact matches the whole name; -1 means the entry has no row, for
                    // instance a person that is neither Person nor Contact.
                    int index = RefList.FindStringExact(((MsnpGroup)group[i]).Name);
                    if (index != -1)
                    {
                        RefList.SetItemChecked(index, true);
                    }
                }
                else
                {
                    int index = MemberList.FindStringExact(((MsnpPerson)group[i]).Name);
                    if (index != -1)
                    {
                        MemberList.SetItemChecked(index, true);
                    }
                }
            }
            MemberList.EndUpdate();
            RefList.EndUpdate();

            // The filter must run after the checks are set, or every row would still be unchecked
            // and be removed.
            if (SelectedMembersOnly.Checked)
                CleanMemberList();

            if (SelectedRefsOnly.Checked)
                CleanRefList();

            myIsLoading = false;
        }

        private void CleanRefList()
        {
            // Walks backwards so RemoveAt does not shift rows not yet visited; with rows 0 to 2
            // and row 0 removed first in a forward loop, old row 1 would move to index 0 and be
            // skipped.
            for (int i = RefList.Items.Count - 1; i >= 0 ; i--)
            {
                if (!RefList.GetItemChecked(i))
                    RefList.Items.RemoveAt(i);
            }
        }

        private void CleanMemberList()
        {
            for (int i = MemberList.Items.Count - 1; i >= 0; i--)
            {
                if (!MemberList.GetItemChecked(i))
                    MemberList.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// Names already in the list are skipped, so calling this after CleanMemberList brings back
        /// only the removed rows, and they come back unchecked.
        /// </summary>
        private void LoadMemberList()
        {
            MsnpPerson[] objs = Plugin.Objects.PersonObjects;
            for (int i = 0; i < objs.Length; i++)
            {
                if (objs[i].PersonType == MsnpPersonTypes.Person ||
                    objs[i].PersonType == MsnpPersonTypes.Contact)
                {
                    int index = -1;
                    index = MemberList.FindStringExact(objs[i].Name);
                    if (index == -1)
                    {
                        MemberList.Items.Add(objs[i].Name);
                    }
                }
            }
        }

        private void LoadRefList()
        {
            MsnpGroup[] objs = Plugin.Objects.GroupObjects;
            for (int i = 0; i < objs.Length; i++)
            {
                // Leaves out the group being edited so it cannot reference itself; while its Name
                // is null, every group is listed.
                if (myObject.Name == null || objs[i].Name != myObject.Name)
                {
                    int index = -1;
                    index = RefList.FindStringExact(objs[i].Name);
                    if (index == -1)
                    {
                        RefList.Items.Add(objs[i].Name);
                    }
                }
            }
        }

        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            // Action names other than these three are ignored.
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

        private void RefList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!myIsLoading)
            {
                // ItemCheck fires before the row changes, so NewValue, not GetItemChecked, gives
                // the state being set; the row text is the object name used for the lookup.
                if (e.NewValue == CheckState.Checked)
                {
                    MsnpGroup obj = Plugin.Objects[(string)RefList.Items[e.Index]] as MsnpGroup;
                    ((MsnpGroup)myObject).Add(obj);
                }
                else
                {
                    MsnpGroup obj = Plugin.Objects[(string)RefList.Items[e.Index]] as MsnpGroup;
                    ((MsnpGroup)myObject).Remove(obj);
                }
                // Marks the view dirty and re-runs validation so Apply and Rollback become
                // available.
                hasChanges = true;
                ValidateEntryData();
            }
        }

        private void MemberList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!myIsLoading)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    MsnpPerson obj = Plugin.Objects[(string)MemberList.Items[e.Index]] as MsnpPerson;
                    ((MsnpGroup)myObject).Add(obj);
                }
                else
                {
                    MsnpPerson obj = Plugin.Objects[(string)MemberList.Items[e.Index]] as MsnpPerson;
                    ((MsnpGroup)myObject).Remove(obj);
                }
                hasChanges = true;
                ValidateEntryData();
            }
        }

        protected override void Server_ObjectCreated(object sender, ObjectEventArgs e)
        {
            // On a worker thread the same handler is re-run on the UI thread through the stored
            // delegate; Invoke waits for it, and then this call returns.
            if (this.InvokeRequired)
            {
                this.Invoke(myCreatedEventHandler, new object[] { sender, e });
                return;
            }
            else
            {
                if (e.Instance is MsnpGroup)
                {
                    // Keeps the edited group's own name out of RefList, as LoadRefList does.
                    if ((myObject != null && e.Instance.Name != myObject.Name) || (myObject == null))
                        RefList.Items.Add(e.Instance.Name);
                }
                else if (e.Instance is MsnpPerson)
                {
                    // A new person is added whatever its PersonType.
                    MemberList.Items.Add(e.Instance.Name);
                }
            }
        }

        protected override void Server_ObjectCollected(object sender, ObjectEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(myCollectedEventHandler, new object[] { sender, e });
                return;
            }
            else
            {
                if (e.Instance is MsnpGroup)
                {
                    // Items.Remove drops the first row equal to the name and does nothing if no
                    // row matches.
                    RefList.Items.Remove(e.Instance.Name);
                }
                else if (e.Instance is MsnpPerson)
                {
                    MemberList.Items.Remove(e.Instance.Name);
                }
            }
        }

        protected override void Server_ObjectRenamed(object sender, ObjectRenameEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Marshalled to the UI thread the same way as in Server_ObjectCreated.
                this.Invoke(myRenamedEventHandler, new object[] { sender, e });
                return;
            }
            else
            {
                if (e.Instance is MsnpGroup)
                {
                    // e.OldName is looked up as a whole name, so only the row with that name is
                    // renamed.
                    int index = RefList.FindStringExact(e.OldName);
                    if (index != -1)
                        RefList.Items[index] = e.NewName;
                }
                else if (e.Instance is MsnpPerson)
                {
                    // A renamed person is found by its old name in the same way and, if listed,
                    // takes the new name.
                    int index = MemberList.FindStringExact(e.OldName);
                    if (index != -1)
                        MemberList.Items[index] = e.NewName;
                }
            }
        }

        protected override bool ValidateEntryData()
        {
            // Apply needs both a passing base validation and a change, either made here
            // (hasChanges) or reported by the object (HasPendingChanges). For example, valid data
            // with neither kind of change turns both Apply and Rollback off.
            bool v = base.ValidateEntryData();
            if (v)
            {
                if (hasChanges || (myObject != null && myObject.HasPendingChanges))
                    ActionBar.EnableAction("Apply");
                else
                    ActionBar.DisableAction("Apply");
            }
            else ActionBar.DisableAction("Apply");

            if (myObject != null)
            {
                if (myObject != null)
                {
                    // Rollback also needs the object to be attached; a detached or missing object
                    // always has Rollback off.
                    if (myObject.IsAttached)
                    {
                        if (hasChanges || (myObject != null && myObject.HasPendingChanges))
                            ActionBar.EnableAction("Rollback");
                        else
                            ActionBar.DisableAction("Rollback");
                    }
                    else
                        ActionBar.DisableAction("Rollback");
                }
                else ActionBar.DisableAction("Rollback");
            }
            else ActionBar.DisableAction("Rollback");

            // The base result is returned unchanged; the button updates are side effects only.
            return v;
        }

        private void Info_Resize(object sender, EventArgs e)
        {
            // The lists keep 87 pixels for the label above and the check box below; at the
            // designer height of 197 they become 110, their designer height. At 77 or less the
            // list heights are left as they are.
            if (Info.Height > 77)
            {
                MemberList.Height = Info.Height - 87;
                RefList.Height = Info.Height - 87;
            }
        }

        private void SelectedMembersOnly_CheckedChanged(object sender, EventArgs e)
        {
            MemberList.BeginUpdate();
            // Turning the filter on removes unchecked rows; turning it off adds the missing
            // candidates back unchecked, and checked rows stay as they are.
            if (SelectedMembersOnly.Checked)
            {
                CleanMemberList();
            }
            else
            {
                LoadMemberList();
            }
            MemberList.EndUpdate();
        }

        private void SelectedRefsOnly_CheckedChanged(object sender, EventArgs e)
        {
            RefList.BeginUpdate();
            // Same toggle as for members, applied to the reference list.
            if (SelectedRefsOnly.Checked)
            {
                CleanRefList();
            }
            else
            {
                LoadRefList();
            }
            RefList.EndUpdate();
        }
        //
        // <summary>
        // Clean up any resources being used.
        // </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and the container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
