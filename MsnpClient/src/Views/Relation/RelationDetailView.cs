/*
 * Edits one relation that belongs to a relation container. The contact list is filled with persons
 * and groups, the action and direction lists with localized tokens, and a checked list with the
 * restriction objects. Selection handlers only flag changes and revalidate, and they stay silent
 * while myIsLoading is set. The Leave handlers write the combo values back into the relation.
 * Apply attaches a new relation to its container, commits both transactions and opens new ones.
 * Server events are marshalled to the UI thread to keep the restriction list in step with the
 * server.
 */
using System;
using System.Windows.Forms;

using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

using MilaRo;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Relation {
    public partial class RelationDetailView : DetailViewBase {

        private IRelationContainer myRelationContainer;

        public RelationDetailView()
            : base() {

            InitializeComponent();

            // The designer places this box at a negative top, anchored to the bottom. This moves
            // it just under the restriction list, whose top of 30 plus height of 210 ends at 240.
            SelectedOnly.Top = 246;
            myIsLoading = false;
        }

        public override void Initialize() {

            base.Initialize();

            // The position of each item is cast straight to RelationActionType, and for the
            // direction list to RelationDirectionType. The order of these items must therefore
            // match the enum values 0, 1 and 2.
            cboAction.Items.Clear();
            cboAction.Items.Add(LocalizationProvider.GetToken("Pass"));
            cboAction.Items.Add(LocalizationProvider.GetToken("Block"));
            cboAction.Items.Add(LocalizationProvider.GetToken("Alert"));

            cboDirection.Items.Clear();
            cboDirection.Items.Add(LocalizationProvider.GetToken("Both"));
            cboDirection.Items.Add(LocalizationProvider.GetToken("In"));
            cboDirection.Items.Add(LocalizationProvider.GetToken("Out"));
        }

        public override void EnterView(object[] parameters) {

            // Accepts either null or the pair [MsnpRelation, IRelationContainer]. Any other input
            // clears the view. With null, the container from the previous call is kept.
            if (((parameters != null && parameters.Length > 1) && (parameters[0] is MsnpRelation && parameters[1] is IRelationContainer)) || parameters == null) {

                if (parameters != null) {
                    myRelationContainer = parameters[1] as IRelationContainer;
                }

                base.EnterView(parameters);
            }
            else {
                ResetView();
            }
        }
        public override void ResetView() {
            cboDirection.SelectedIndex = -1;
            cboAction.SelectedIndex = -1;
            cboContact.SelectedIndex = -1;
            RestrictionList.Items.Clear();
            base.ResetView();
        }

        protected override void SetControlEnabled(bool enabled) {

            base.SetControlEnabled(enabled);

            cboAction.Enabled = enabled;
            cboDirection.Enabled = enabled;
            cboContact.Enabled = enabled;
            RestrictionList.Enabled = enabled;
            IsEnabled.Enabled = enabled;

            // When enabled, ValidateEntryData decides the state of Apply and Rollback. When
            // disabled, all three actions are switched off.
            if (enabled) {
                ValidateEntryData();
                ActionBar.EnableAction("Cancel");
            }
            else {
                ActionBar.DisableAction("Apply");
                ActionBar.DisableAction("Cancel");
                ActionBar.DisableAction("Rollback");
            }
        }

        protected override void LoadData() {

            base.LoadData();

            if (myObject == null || !(myObject is MsnpRelation)) {
                return;
            }

            // Setting the combos and checks below raises their change events. The flag stops those
            // events from marking hasChanges.
            myIsLoading = true;

            MsnpRelation theObject = (MsnpRelation)myObject;

            cboContact.BeginUpdate();

            cboContact.Items.Clear();

            foreach (MsnpPerson person in Plugin.Objects.PersonObjects){
                // Leaves out the entry whose name equals the container's text, so a relation
                // cannot point at its own owner. Persons of any type other than User or Contact
                // are skipped.
                if (person.Name != myRelationContainer.ToString())
                {
                    if (person.PersonType == MsnpPersonTypes.User)
                        cboContact.Items.Add(new ContactInfo(person.Name, person.Name + " (" + LocalizationProvider.GetToken("User") + ")"));
                    else if (person.PersonType == MsnpPersonTypes.Contact)
                        cboContact.Items.Add(new ContactInfo(person.Name, person.Name + " (" + LocalizationProvider.GetToken("Contact") + ")"));
                }
            }

            foreach (MsnpGroup group in Plugin.Objects.GroupObjects) {
                cboContact.Items.Add(new ContactInfo(group.Name, group.Name + " (" + LocalizationProvider.GetToken("Group") + ")"));
            }

            // Sorting reorders the items, so the selected index is found later by Name and not by
            // position.
            cboContact.Sorted = true;

            cboContact.EndUpdate();

            RestrictionList.BeginUpdate();
            RestrictionList.Items.Clear();

            LoadRefList();

            IsEnabled.Checked = !theObject.Disabled;

            for (int i = 0; i < cboContact.Items.Count; i++) {

                if (((ContactInfo)cboContact.Items[i]).Name == theObject.ContactName) {

                    cboContact.SelectedIndex = i;
                    break;
                }
            }

            // The combo has only three entries, 0 to 2, so an action value of 3 is shown as no
            // selection.
            int action = (int)theObject.Action;

            if (action == 3) {
                action = -1;
            }

            cboAction.SelectedIndex = action;


            cboDirection.SelectedIndex = (int)theObject.Direction;

            int index = -1;

            // Checks each restriction the relation already holds, matched to a list entry by Name.
            for (int x = 0; x < theObject.Count; x++) {

                MsnpRelationObject relationObject = theObject[x];

                for (int i = 0; i < RestrictionList.Items.Count; i++) {

                    if (((ContactInfo)RestrictionList.Items[i]).Name == relationObject.Name) {
                        index = i;
                        break;
                    }
                }

                if (index > -1) {
                    RestrictionList.SetItemChecked(index, true);
                }
            }

            RestrictionList.EndUpdate();

            // With the filter on, entries left unchecked after loading are removed.
            if (SelectedOnly.Checked){
                CleanRefList();
            }

            cboContact.Enabled = true;

            myIsLoading = false;

            // Runs after the flag is cleared, so Apply can still light up from pending changes on
            // the object itself.
            ValidateEntryData();
        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift entries that have not been visited yet.
        /// </summary>
        private void CleanRefList() {
            for (int i = RestrictionList.Items.Count - 1; i >= 0; i--) {
                if (!RestrictionList.GetItemChecked(i)) {
                    RestrictionList.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Adds each server relation object whose name is not listed yet. Entries already present
        /// keep their check state, which lets this method restore the items that CleanRefList hid.
        /// Objects of any other subtype get an empty type label.
        /// </summary>
        private void LoadRefList() {
            MsnpRelationObject[] list = Plugin.Objects.RelationObjects;

            for (int x = 0; x < list.Length; x++) {

                int index = -1;

                for (int i = 0; i < RestrictionList.Items.Count; i++) {

                    if (((ContactInfo)RestrictionList.Items[i]).Name == list[x].Name) {
                        index = i;
                        break;
                    }
                }

                if (index == -1) {
                    string type = "";

                    if (list[x] is MsnpTime) {
                        type = LocalizationProvider.GetToken("TimeObject");
                    }
                    else if (list[x] is MsnpExpr) {
                        type = LocalizationProvider.GetToken("ExprObject");
                    }
                    else if (list[x] is MsnpImBitmap) {
                        type = LocalizationProvider.GetToken("ImbitmapObject");
                    }

                    RestrictionList.Items.Add(new ContactInfo(list[x].Name, list[x].Name + " (" + type + ")"));
                }
            }
        }

        protected override void Apply() {




            // For a new relation, the checked items are copied by name here, because
            // RestrictionList_ItemCheck writes through only for attached relations. The container
            // commits before the relation. New transactions are then opened so that later edits
            // can be rolled back. The second delegate calls Cancel.
            WrapServerCall(delegate() {

                if (!myObject.IsAttached) {

                    MsnpRelation relation = (MsnpRelation)myObject;
                    myRelationContainer.Relations.Add(relation);

                    for (int i = 0; i < RestrictionList.CheckedIndices.Count; i++) {
                        relation.AddRelationObject( ((ContactInfo)RestrictionList.Items[ RestrictionList.CheckedIndices[i] ]).Name );
                    }
                }
                
                ((MilaRoObjectBase)myRelationContainer).CommitTransaction();
                myObject.CommitTransaction();
                hasChanges = false;

                myObject.BeginTransaction();
                ((MilaRoObjectBase)myRelationContainer).BeginTransaction();

            }, delegate() {

                Cancel();
            });

            OnActionApply(new EventArgs());
            // Re-enabling the controls runs ValidateEntryData, which switches Apply off now that
            // hasChanges is false.
            SetControlEnabled(true);
        }

        private void ActionBar_Action(object sender, ActionEventArgs e) {

            // These names must match the ones passed to EnableAction and DisableAction.
            switch (e.ActionName) {

                case "Apply": {
                        Apply();
                    }
                    break;

                case "Cancel": {
                        Cancel();
                    }
                    break;

                case "Rollback": {
                        Rollback();
                    }
                    break;
            }

        }

        protected override void Server_ObjectCreated(object sender, ObjectEventArgs e) {

            // Invoke re-runs this handler on the UI thread, where InvokeRequired is false.
            if (InvokeRequired) {
                Invoke(myCreatedEventHandler, new object[] { sender, e });
                return;
            }

            if (e.Instance is MsnpRelationObject) {

                MsnpRelationObject obj = (MsnpRelationObject)e.Instance;

                string type = "";

                if (obj is MsnpTime) {
                    type = LocalizationProvider.GetToken("TimeObject");
                }
                else if (obj is MsnpExpr) {
                    type = LocalizationProvider.GetToken("ExprObject");
                }
                else if (obj is MsnpImBitmap) {
                    type = LocalizationProvider.GetToken("ImbitmapObject");
                }

                // A new server object shows up unchecked at its sorted position.
                RestrictionList.Items.Add(new ContactInfo(obj.Name, obj.Name + " (" + type + ")"));
            }
        }

        protected override void Server_ObjectCollected(object sender, ObjectEventArgs e) {
            if (InvokeRequired) {
                Invoke(myCollectedEventHandler, new object[] { sender, e });
                return;
            }

            if (e.Instance is MsnpRelationObject) {

                int index = -1;

                for (int i = 0; i < RestrictionList.Items.Count; i++) {

                    // Only the first entry with a matching name is removed.
                    if (((ContactInfo)RestrictionList.Items[i]).Name == e.Instance.Name) {
                        index = i;
                        break;
                    }
                }

                if (index > -1) {
                    RestrictionList.Items.RemoveAt(index);
                }
            }
        }

        protected override void Server_ObjectRenamed(object sender, ObjectRenameEventArgs e) {

            if (InvokeRequired) {
                Invoke(myRenamedEventHandler, new object[] { sender, e });
                return;
            }

            if (e.Instance is MsnpRelationObject) {

                for (int i = 0; i < RestrictionList.Items.Count; i++) {

                    // Only the stored Name of the first match changes.
                    if (((ContactInfo)RestrictionList.Items[i]).Name == e.OldName) {

                        ((ContactInfo)RestrictionList.Items[i]).Name = e.NewName;

                        break;
                    }
                }
            }
        }

        private void cboContact_SelectedIndexChanged(object sender, EventArgs e) {
            if (!myIsLoading) {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        /// <summary>
        /// Leave writes the choice into the relation only when focus leaves the combo, and only if
        /// the value differs. Nothing is written while nothing is selected.
        /// </summary>
        private void cboContact_Leave(object sender, EventArgs e) {

            MsnpRelation theObject = (MsnpRelation)myObject;

            ContactInfo item = cboContact.SelectedItem as ContactInfo;

            if (item != null && theObject.ContactName != item.Name) {

                theObject.ContactName = item.Name;
            }
        }

        private void cboDirection_Leave(object sender, EventArgs e) {

            MsnpRelation theObject = (MsnpRelation)myObject;

            // The selected position is taken as the enum value, which depends on the item order
            // set in Initialize.
            if (theObject.Direction != (RelationDirectionType)cboDirection.SelectedIndex) {

                theObject.Direction = (RelationDirectionType)cboDirection.SelectedIndex;
            }
        }

        private void cboDirection_SelectedIndexChanged(object sender, EventArgs e) {
            if (!myIsLoading) {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        private void cboAction_SelectedIndexChanged(object sender, EventArgs e) {
            if (!myIsLoading) {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        private void RestrictionList_Leave(object sender, EventArgs e) {
        }

        private void cboAction_Leave(object sender, EventArgs e) {

            MsnpRelation theObject = (MsnpRelation)myObject;

            if (theObject.Action != (RelationActionType)cboAction.SelectedIndex) {

                theObject.Action = (RelationActionType)cboAction.SelectedIndex;
            }
        }

        private void RestrictionList_SelectedIndexChanged(object sender, EventArgs e) {
             if (!myIsLoading) {
                hasChanges = true;
                ValidateEntryData();
            }
        }

        /// <summary>
        /// Apply needs all three combos selected plus either local changes or pending changes on
        /// the object. Rollback ignores whether the entry is valid, but it needs an attached object
        /// that has changes.
        /// </summary>
        protected override bool ValidateEntryData() {
            bool result = true;

            if (cboContact.SelectedIndex < 0) {
                result = false;
            }

            if (cboAction.SelectedIndex < 0) {
                result = false;
            }

            if (cboDirection.SelectedIndex < 0) {
                result = false;
            }

            if (result && (hasChanges || (myObject != null && myObject.HasPendingChanges))) {
                ActionBar.EnableAction("Apply");
            }
            else {
                ActionBar.DisableAction("Apply");
            }

            if (myObject != null &&
                myObject.IsAttached &&
                (hasChanges ||
                (myObject != null && myObject.HasPendingChanges))) {
                ActionBar.EnableAction("Rollback");
            }
            else {
                ActionBar.DisableAction("Rollback");
            }

            return result;
        }

        private void RestrictionList_ItemCheck(object sender, ItemCheckEventArgs e) {

            // ItemCheck fires before the box changes, so NewValue is the state being set. For an
            // unattached relation the list is only read when Apply runs.
            if (!myIsLoading && myObject.IsAttached) {

                MsnpRelation thisRelation = (MsnpRelation)myObject;
                string theName = ((ContactInfo)RestrictionList.Items[e.Index]).Name;

                hasChanges = true;

                if (e.NewValue == CheckState.Checked) {
                    thisRelation.AddRelationObject(theName);
                }
                else {
                    thisRelation.RemoveRelationObject(theName);
                }

                ValidateEntryData();
            }
        }

        /// <summary>
        /// Checks every entry whose name appears in the given relation. Entries that are already
        /// checked stay checked.
        /// </summary>
        internal void CopyRestrictionList(MsnpRelation relation) {

            for (int x = 0; x < relation.Count; x++) {

                string theName = relation[x].Name;
                int index = -1;

                for (int i = 0; i < RestrictionList.Items.Count; i++) {

                    if (((ContactInfo)RestrictionList.Items[i]).Name == theName) {
                        index = i;
                        break;
                    }
                }

                if (index > -1) {
                    RestrictionList.SetItemChecked(index, true);
                }
            }
        }

        private void Info_Resize(object sender, EventArgs e) {

            // Keeps the list 87 pixels shorter than the tab control. For example, a height of 297
            // gives 210, the size set in the designer. At 77 or less the height is left unchanged.
            if (Info.Height > 77) {
                RestrictionList.Height = Info.Height - 87;
            }
        }

        /// <summary>
        /// Turning the filter on removes unchecked entries. Turning it off adds back every server
        /// object that is missing, and those come back unchecked.
        /// </summary>
        private void SelectedOnly_CheckedChanged(object sender, EventArgs e) {
            RestrictionList.BeginUpdate();
            if (SelectedOnly.Checked){
                CleanRefList();
            }
            else{
                LoadRefList();
            }
            RestrictionList.EndUpdate();
        }

        private void Enabled_CheckedChanged(object sender, EventArgs e) {
            
            // Unlike the combos, this writes to the relation at once, without waiting for Leave.
            if (!myIsLoading) {
                ((MsnpRelation)myObject).Disabled = !IsEnabled.Checked;
                hasChanges = true;
                ValidateEntryData();
            }
            
        }

        /// <summary>
        /// Moves focus to the newly selected tab page.
        /// </summary>
        private void Info_SelectedIndexChanged(object sender, EventArgs e) {
            ((TabControl)sender).SelectedTab.Focus();
        }
    }
}
