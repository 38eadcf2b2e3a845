/*
 * Shows the plugin's groups in a list and keeps each row in step with server notifications. Each
 * row has four columns: name, members, references and description. RefreshView loads every group
 * through WrapServerCall and adds a row for each one. ApplyData fills a row from a group, and the
 * server event handlers call it after they have moved onto the UI thread. Action-bar commands go
 * through ActionBar_Action to add, edit, clone, remove or export, and EnableOrDisableActions
 * recomputes which commands are available whenever the selection changes or the view is entered.
 * The update timer is paused while a rename is handled and throughout Remove.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Thread = System.Threading.Thread;
using System.Windows.Forms;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using MilaRo;
using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Group {
    public class GroupListView : ListViewBase {
        #region Atributos
        /// <summary>
        /// The most person names and group names that a row shows in each of its two name columns.
        /// Once a list reaches this many names, the text ", ..." is added after them.
        /// </summary>
        private const int cutout = 15;
        #endregion

        #region Initialize Components
        protected override void Dispose( bool disposing ) {
            if ( disposing && (components != null) ) {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Columns are added in the order name, members, references, description. ApplyData writes
        /// SubItems 1, 2 and 3 by position, so it depends on this order.
        /// </summary>
        private void InitializeComponent() {
            this.ActionBar = new GroupListActions();
            this.NameColumn = new System.Windows.Forms.ColumnHeader();
            this.MembersColumn = new System.Windows.Forms.ColumnHeader();
            this.DescriptionColumn = new System.Windows.Forms.ColumnHeader();
            this.ReferencesColumn = new System.Windows.Forms.ColumnHeader();
            this.Item.SuspendLayout();
            this.SuspendLayout();
            // 
            // ItemList
            // 
            this.ItemList.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.NameColumn,
            this.MembersColumn,
            this.ReferencesColumn,
            this.DescriptionColumn} );
            this.ItemList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
            this.ItemList.SelectedIndexChanged += new System.EventHandler( this.ItemList_SelectedIndexChanged );
            this.ItemList.Click += new System.EventHandler( this.ItemList_Click );
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point( 10, 300 );
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new Padding( 8 );
            this.ActionBar.Size = new System.Drawing.Size( 780, 36 );
            this.ActionBar.TabIndex = 9;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new EventHandler<ActionEventArgs>(this.ActionBar_Action);
            // 
            // NameColumn
            // 
            this.NameColumn.Text = "Nome";
            this.NameColumn.Width = 150;
            // 
            // MembersColumn
            // 
            this.MembersColumn.Text = "Membros";
            this.MembersColumn.Width = 200;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.Text = "Descrição";
            this.DescriptionColumn.Width = 200;
            // 
            // ReferencesColumn
            // 
            this.ReferencesColumn.Text = "Referências";
            this.ReferencesColumn.Width = 200;
            // 
            // GroupListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.ActionBar );
            this.Name = "GroupListView";
            this.Controls.SetChildIndex( this.ActionBar, 0 );
            this.Controls.SetChildIndex( this.Item, 0 );
            this.Item.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #region Controles
        private System.ComponentModel.IContainer components;
        private GroupListActions ActionBar;
        #endregion
        #region Colunas
        private System.Windows.Forms.ColumnHeader NameColumn;
        private System.Windows.Forms.ColumnHeader MembersColumn;
        private System.Windows.Forms.ColumnHeader DescriptionColumn;
        private System.Windows.Forms.ColumnHeader ReferencesColumn;
        #endregion
        #endregion
        
        #region Construtores
        public GroupListView()
        : base() {
            // Must run first, because the column headers are created inside InitializeComponent
            // and are null before it.
            this.InitializeComponent();
            this.NameColumn.Name = "NameColumn";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.MembersColumn.Name = "MembersColumn";
            this.ItemList.Name = "GroupList";
        }
        #endregion

        #region Métodos


        public override void RefreshView() {
            // Starts as an empty array, so the loop adds nothing if the delegate never assigns
            // items.
            MsnpGroup[] items = new MsnpGroup[ 0 ];

            WrapServerCall( delegate {
                items = Plugin.Objects.GroupObjects;
            } );

            for ( int i = 0; i < items.Length; ++i ) {
                this.AddToList( items[i], false );
            }
        }

        private void AddToList( MsnpGroup group, Boolean invokeRequired ) {
            // Passes the list's column count, which is four once InitializeComponent has run, to
            // the base AddToList.
            base.AddToList( group, invokeRequired, this.ItemList.Columns.Count );
        }

        protected override void ApplyData( MilaRoObjectBase instance, CustomListViewItem item ) {
            // Any non-empty filter hides the row. When the filter is null or empty, only a row
            // that was Hidden returns to Normal, and other states such as Locked are left as they
            // are. Visibility is set before the version check, so it is updated even when the data
            // is not rewritten.
            if ( this.ParentContainer.GetFilter() != null && this.ParentContainer.GetFilter() != "" ) {
                item.State = ItemStates.Hidden;
            } else if ( item.State == ItemStates.Hidden ) {
                item.State = ItemStates.Normal;
            }

            // When the version check fails, the method returns here and the row's name, text and
            // columns stay as they were.
            if ( !item.CheckVersionNumber( instance ) ) {
                return;
            }

            MsnpGroup group = (MsnpGroup) instance;

            item.Name = group.Name;
            item.Text = group.Name;

            // Index 3 is the description column because of the order in which the columns were
            // added.
            item.SubItems[ 3 ].Text = group.Description;

            List<string> members = new List<string>();
            List<string> references = new List<string>();

            // Persons go to the members list and groups go to the references list, and each list
            // stops growing at the cutout. For example, a group with 20 persons and 3 subgroups
            // shows the first 15 person names followed by ", ...", and its 3 subgroup names with
            // no suffix. An empty group leaves both columns blank.
            for ( int i = 0; i < group.Count; ++i ) {
                MsnpObjectBase obj = group[ i ];
                if ( obj is MsnpPerson && members.Count < cutout ) {
                    members.Add( obj.Name );
                }
                if ( obj is MsnpGroup && references.Count < cutout ) {
                    references.Add( obj.Name );
                }
            }

            string ms = string.Join( ", ", members.ToArray() );
            string rs = string.Join( ", ", references.ToArray() );
            if ( members.Count == cutout ) {
                ms += ", ...";
            }
            if ( references.Count == cutout ) {
                rs += ", ...";
            }

            item.SubItems[ 1 ].Text = ms;
            item.SubItems[ 2 ].Text = rs;
        }

        public override void EnterView( object[] parameters ) {
            // The actions are recomputed after the base class has entered the view.
            base.EnterView( parameters );
            this.EnableOrDisableActions( );
        }

        protected override void ExportToExcel() {
            // The export button is disabled before the export starts. The sheet title is taken
            // from a control reached through a fixed path of parents and child indexes, so it
            // depends on the layout of the hosting controls.
            this.ActionBar.DisableAction( "ExportToExcel" );
            myExcel.Title = this.Parent.Parent.Parent.Controls[1].Controls[0].Text;
            myExcel.ShowHeader = true;
            base.ExportToExcel();
        }
        #endregion

        #region Eventos nativos

        #region Server events
        protected override void Server_ObjectCreated( object sender, ObjectEventArgs e ) {
            // When called off the UI thread, the method hands the same arguments to the stored
            // handler through Invoke, which waits for it to finish. The call then re-enters on the
            // UI thread, where the else branch runs. Instances that are not groups are ignored.
            if ( this.InvokeRequired ) {
                this.Invoke( this.myCreatedEventHandler, new object[] { sender, e } );
            } else {
                if ( e.Instance is MsnpGroup ) {
                    this.AddToList( (MsnpGroup) e.Instance, true );
                }
            }
        }

        protected override void Server_ObjectCollected( object sender, ObjectEventArgs e ) {
            if ( this.InvokeRequired ) {
                this.Invoke( this.myCollectedEventHandler, new object[] { sender, e } );
            } else {
                if ( e.Instance is MsnpGroup ) {
                    // The row is removed by its name, with no object lookup.
                    this.RemoveFromList( e.Instance.Name, true );
                }
            }
        }

        protected override void Server_ObjectChanged( object sender, ObjectEventArgs e ) {
            if ( this.InvokeRequired ) {
                this.Invoke( this.myChangedEventHandler, new object[] { sender, e } );
            } else {
                if ( e.Instance is MsnpGroup ) {
                    // Looks the row up by exact, case-sensitive name and updates only the first
                    // match. If no row matches, nothing happens.
                    ListViewItem[] myItems = ItemList.CaseSensitiveFind( e.Instance.Name, false );

                    if ( myItems.Length > 0 ) {
                        this.ApplyData( (MsnpGroup) e.Instance, (CustomListViewItem) myItems[ 0 ] );
                    }
                }
            }
        }

        protected override void Server_ObjectRenamed( object sender, ObjectRenameEventArgs e ) {
            if ( this.InvokeRequired ) {
                this.Invoke( this.myRenamedEventHandler, new object[] { sender, e } );
            } else {
                // The timer stays off while rows are found and changed, and is turned back on at
                // the end of this branch.
                this.tmrUpdate.Enabled = false;

                ListViewItem[] oldName = ItemList.CaseSensitiveFind( e.OldName, false );
                ListViewItem[] newName = ItemList.CaseSensitiveFind( e.NewName, false );

                // Only acts when a row with the old name exists. If exactly one row already has
                // the new name, the old row is dropped so that only that row remains. Otherwise,
                // the old row is refilled from the renamed instance, and ApplyData can then
                // rewrite its Name and Text.
                if ( ( oldName != null && oldName.Length > 0 ) ) {
                    if ( newName != null && newName.Length == 1 ) {
                        this.RemoveFromList( e.OldName, false );
                    } else {
                        this.ApplyData( e.Instance, (CustomListViewItem) oldName[ 0 ] );
                    }
                }

                Thread.MemoryBarrier( );
                this.tmrUpdate.Enabled = true;
            }
        }
        #endregion

        private void Add() {
            OnActionAdd( new EventArgs( ) );
        }

        private void Edit() {
            // Edit raises the selection-changed notification rather than an event of its own.
            OnSelectionChanged( new EventArgs( ) );
        }

        private void Remove() {
            DialogResult result;
            TaskHandler handler = null;

            // The timer is paused for the whole removal and switched back on at every exit: after
            // an empty selection, after a declined prompt and after a confirmed removal.
            this.tmrUpdate.Enabled = false;
            result = DialogResult.No;

            if ( this.ItemList.SelectedItems.Count == 0 ) {
                this.tmrUpdate.Enabled = true;
                return;
            } else if ( this.ItemList.SelectedItems.Count == 1 ) {
                result = MessageBox.Show( string.Format( 
                    LocalizationProvider.GetToken( "GroupRemovePrompt" ),
                    ""
                ),
                    "Norlalor",
                    MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2 );

            } else {
                result = MessageBox.Show( string.Format( 
                    LocalizationProvider.GetToken( "GroupRemoveManyPrompt" ),
                    ""
                ),
                    "Norlalor",
                    MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2 );
            }

            if ( result == DialogResult.Yes ) {

                // Listeners are notified before any object is removed.
                OnActionRemove( new EventArgs() );

                if ( handler == null ) {
                    handler = delegate {
                        // Walks the selection from last to first and skips Locked rows. Every
                        // other row's object is looked up by name in Plugin.Objects and then
                        // removed.
                        for ( int i = this.ItemList.SelectedItems.Count - 1; i >= 0; --i ) {

                            if ( ( (CustomListViewItem) this.ItemList.SelectedItems[ i ] ).State != ItemStates.Locked ) {
                                String name = this.ItemList.SelectedItems[ i ].Name;
                                Plugin.Objects.Remove( Plugin.Objects[ name ] );
                            }
                        }
                    };
                }
                WrapServerCall( handler );
                // The selection is cleared after the server call has returned.
                this.ItemList.SelectedItems.Clear( );
            }
            this.tmrUpdate.Enabled = true;
        }

        private void Clone() {
            // Applies the same single, unlocked selection rule that enables the Clone button, and
            // checks it again here.
            if ( this.ItemList.SelectedItems.Count == 1 && ((CustomListViewItem)this.ItemList.SelectedItems[0]).State != ItemStates.Locked ) {
            	this.OnActionClone( new EventArgs( ) );
            }
        }

        private void ActionBar_Action( object sender, ActionEventArgs e ) {
            // Action names that match no case are ignored.
            switch ( e.ActionName ) {
                case "Add":
                    this.Add( );
                    break;
                case "Edit":
                    this.Edit( );
                    break;
                case "Clone":
                    this.Clone();
                    break;
                case "Remove":
                    this.Remove( );
                    break;
                case "ExportToExcel":
                    this.ExportToExcel( );
                    break;
            }
            return;
        }

        private void ItemList_SelectedIndexChanged( object sender, EventArgs e ) {
            // Button states are updated before listeners hear about the new selection.
            this.EnableOrDisableActions( );
            this.OnSelectionChanged( new EventArgs( ) );
        }

        protected override void EnableOrDisableActions() {
            // Export is enabled only when the list has at least one row.
            if ( this.ItemList.Items.Count > 0 ) {
                this.ActionBar.EnableAction( "ExportToExcel" );
            } else {
                this.ActionBar.DisableAction( "ExportToExcel" );
            }

            // One unlocked row enables all four actions, and several rows enable Add and Remove.
            // No selection, or a single Locked row, falls to the last branch and leaves only Add
            // enabled.
            if ( this.ItemList.SelectedItems.Count == 1 && ((CustomListViewItem)this.ItemList.SelectedItems[0]).State != ItemStates.Locked ) {
                this.ActionBar.EnableAction( "Add" );
                this.ActionBar.EnableAction( "Edit" );
                this.ActionBar.EnableAction( "Clone" );
                this.ActionBar.EnableAction( "Remove" );
            } else if ( this.ItemList.SelectedItems.Count > 1 ) {
                this.ActionBar.EnableAction( "Add" );
                this.ActionBar.DisableAction( "Edit" );
                this.ActionBar.DisableAction( "Clone" );
                this.ActionBar.EnableAction( "Remove" );
            } else {
                this.ActionBar.EnableAction( "Add" );
                this.ActionBar.DisableAction( "Edit" );
                this.ActionBar.DisableAction( "Clone" );
                this.ActionBar.DisableAction( "Remove" );
            }
        }

        private void ItemList_Click( object sender, EventArgs e ) {
            // Clicking a row that is already the only selection does not change the selection, but
            // it still raises the selection-changed notification here.
            if ( this.ItemList.SelectedItems.Count == 1 ) {
                this.OnSelectionChanged( new EventArgs( ) );
            }
        }
        #endregion

    }
}
