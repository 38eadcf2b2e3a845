using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using MilaRo;
using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Person;

namespace MsnpClient.Views.Objects {
    /// <summary>
    /// Lists the relation objects of one kind (name, entries, description) and routes the action
    /// bar's add, clone, remove and export to the base view. Time, expression and resource lists
    /// differ only in T.
    /// </summary>
    public class ObjectListView<T> : ListViewBase where T : MsnpRelationObject {
        private System.ComponentModel.IContainer components;
        private PersonListActions ActionBar;
        private ColumnHeader NameColumn;
        private ColumnHeader EntriesColumn;
        private ColumnHeader DescriptionColumn;

        public ObjectListView()
        : base() {
            this.ActionBar = new PersonListActions();
            this.NameColumn = new ColumnHeader();
            this.EntriesColumn = new ColumnHeader();
            this.DescriptionColumn = new ColumnHeader();
            this.NameColumn.Text = "Nome";
            this.NameColumn.Width = 150;
            this.EntriesColumn.Text = "Entradas";
            this.EntriesColumn.Width = 300;
            this.DescriptionColumn.Text = "Descrição";
            this.DescriptionColumn.Width = 200;
            this.ItemList.Columns.AddRange( new ColumnHeader[] { this.NameColumn, this.EntriesColumn, this.DescriptionColumn } );
            this.ItemList.HeaderStyle = ColumnHeaderStyle.Clickable;
            this.ItemList.SelectedIndexChanged += new EventHandler( this.ItemList_SelectedIndexChanged );
            this.ActionBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ActionBar.Location = new System.Drawing.Point( 10, 300 );
            this.ActionBar.Size = new System.Drawing.Size( 780, 36 );
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new EventHandler<ActionEventArgs>( this.ActionBar_Action );
            this.Controls.Add( this.ActionBar );
            this.ItemList.Name = typeof( T ).Name + "List";
        }

        protected override void Dispose( bool disposing ) {
            if ( disposing && (components != null) ) {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        public override void RefreshView() {
            MsnpRelationObject[] items = new MsnpRelationObject[ 0 ];

            WrapServerCall( delegate {
                items = Plugin.Objects.RelationObjects;
            } );

            foreach ( MsnpRelationObject item in items ) {
                if ( item is T ) {
                    base.AddToList( item, false, this.ItemList.Columns.Count );
                }
            }
        }

        public override void EnterView( object[] parameters ) {
            base.EnterView( parameters );
            this.EnableOrDisableActions( );
        }

        /// <summary>
        /// Entries are shown as the editor shows them; referenced objects by their name.
        /// </summary>
        protected override void ApplyData( MilaRoObjectBase instance, CustomListViewItem item ) {
            if ( !item.CheckVersionNumber( instance ) ) {
                return;
            }
            MsnpRelationObject obj = (MsnpRelationObject)instance;
            List<string> entries = new List<string>();
            for ( int i = 0; i < obj.Count; ++i ) {
                if ( obj[ i ] is MsnpRelationObject ) {
                    entries.Add( ((MsnpRelationObject) obj[ i ]).Name );
                } else {
                    entries.Add( new EntryInfo( (IRelationObjectData) obj[ i ] ).ToString() );
                }
            }
            item.Name = obj.Name;
            item.Text = obj.Name;
            item.SubItems[ 1 ].Text = string.Join( ", ", entries.ToArray() );
            item.SubItems[ 2 ].Text = obj.Description;
        }

        protected override void ExportToExcel() {
            this.ActionBar.DisableAction( "ExportToExcel" );
            // The enclosing object screen is the parent container; its title is the header text.
            myExcel.Title = ((IView) ParentContainer).Title;
            myExcel.ShowHeader = true;
            base.ExportToExcel();
        }

        #region Server events
        protected override void Server_ObjectCreated( object sender, ObjectEventArgs e ) {
            if ( this.InvokeRequired ) {
                this.Invoke( this.myCreatedEventHandler, new object[] { sender, e } );
            } else if ( e.Instance is T ) {
                base.AddToList( e.Instance, true, this.ItemList.Columns.Count );
            }
        }

        protected override void Server_ObjectChanged( object sender, ObjectEventArgs e ) {
            if ( this.InvokeRequired ) {
                this.Invoke( this.myChangedEventHandler, new object[] { sender, e } );
            } else if ( e.Instance is T ) {
                base.AddToList( e.Instance, false, this.ItemList.Columns.Count );
            }
        }

        protected override void Server_ObjectCollected( object sender, ObjectEventArgs e ) {
            if ( this.InvokeRequired ) {
                this.Invoke( this.myCollectedEventHandler, new object[] { sender, e } );
            } else if ( e.Instance is T ) {
                this.RemoveFromList( e.Instance.Name, true );
            }
        }

        protected override void Server_ObjectRenamed( object sender, ObjectRenameEventArgs e ) {
            if ( this.InvokeRequired ) {
                this.Invoke( this.myRenamedEventHandler, new object[] { sender, e } );
            } else if ( e.Instance is T ) {
                this.RemoveFromList( e.OldName, false );
                base.AddToList( e.Instance, false, this.ItemList.Columns.Count );
            }
        }
        #endregion

        /// <summary>
        /// Asks first (No is the default), then removes every selected object.
        /// </summary>
        private void Remove() {
            if ( this.ItemList.SelectedItems.Count == 0 ) {
                return;
            }
            this.tmrUpdate.Enabled = false;
            DialogResult result = MessageBox.Show(
                LocalizationProvider.GetToken( this.ItemList.SelectedItems.Count == 1 ? "ObjectRemovePrompt" : "ObjectRemoveManyPrompt" ),
                "Norlalor",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2 );

            if ( result == DialogResult.Yes ) {
                OnActionRemove( new EventArgs() );
                WrapServerCall( delegate {
                    for ( int i = this.ItemList.SelectedItems.Count - 1; i >= 0; --i ) {
                        Plugin.Objects.Remove( Plugin.Objects[ this.ItemList.SelectedItems[ i ].Name ] );
                    }
                } );
                this.ItemList.SelectedItems.Clear( );
            }
            this.tmrUpdate.Enabled = true;
        }

        private void ActionBar_Action( object sender, ActionEventArgs e ) {
            switch ( e.ActionName ) {
                case "Add":
                    OnActionAdd( new EventArgs( ) );
                    break;
                case "Clone":
                    if ( this.ItemList.SelectedItems.Count == 1 ) {
                        OnActionClone( new EventArgs( ) );
                    }
                    break;
                case "Remove":
                    this.Remove( );
                    break;
                case "ExportToExcel":
                    this.ExportToExcel( );
                    break;
            }
        }

        private void ItemList_SelectedIndexChanged( object sender, EventArgs e ) {
            this.OnSelectionChanged( new EventArgs( ) );
        }

        /// <summary>
        /// Add is always enabled, Clone needs exactly one row, Remove any selection, and the export
        /// any row.
        /// </summary>
        protected override void EnableOrDisableActions() {
            this.ActionBar.EnableAction( "Add" );
            SetAction( "Clone", this.ItemList.SelectedItems.Count == 1 );
            SetAction( "Remove", this.ItemList.SelectedItems.Count > 0 );
            SetAction( "ExportToExcel", this.ItemList.Items.Count > 0 );
        }

        private void SetAction( string name, bool enabled ) {
            if ( enabled ) {
                this.ActionBar.EnableAction( name );
            } else {
                this.ActionBar.DisableAction( name );
            }
        }
    }

    public class TimeListView : ObjectListView<MsnpTime> {
    }

    public class ExprListView : ObjectListView<MsnpExpr> {
    }

    public class ImbitmapListView : ObjectListView<MsnpImBitmap> {
    }
}
