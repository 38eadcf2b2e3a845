/*
 * Lists only people whose PersonType is Contact, reusing PersonListView's events, actions and
 * filtering but without the profiles column.
 */
namespace MsnpClient.Views.Person
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using MilaRo;
    using MilaRo.Plugins.Msnp;
    using WindowsClient.Presentation;
    using WindowsClient.Presentation.Controls;
    using WindowsClient.Presentation.Views;

    public class ContactListView : PersonListView
    {
        #region Code Behind

        public ContactListView()
            :base()
        {
            // Removing ProfileColumn shifts the later columns left, so ApplyData below writes
            // Handle to sub-item 1, Description to 2 and Friendly to 3.
            ItemList.Columns.Remove(ProfileColumn);
        }

        protected override bool IncludeInList(MsnpPerson item)
        {
            return item.PersonType == MsnpPersonTypes.Contact;
        }

        /// <summary>
        /// Replaces the base mapping instead of calling it, because the base writes profiles to
        /// sub-item 2 and also fills sub-item 4, which belongs to a column this view has removed.
        /// </summary>
        protected override void ApplyData(MilaRoObjectBase instance, CustomListViewItem item)
        {
            if ((ParentContainer.GetFilter() != null) && (ParentContainer.GetFilter() != ""))
                item.State = ItemStates.Filtered;
            else if (item.State == ItemStates.Filtered)
                item.State = ItemStates.Synchronized;

            if (!item.CheckVersionNumber(instance))
                return;

            MsnpPerson Item = instance as MsnpPerson;
            if (Item == null) return;

            item.Text = Item.Name;
            item.SubItems[1].Text = Item.Handle;
            item.SubItems[2].Text = Item.Description;
            item.SubItems[3].Text = Item.Friendly;
            item.Name = Item.Name;
        }
        #endregion
    }
}
