/*
 * Lists only people whose PersonType is Profile, dropping the e-mail column and showing each
 * entry's Supers list in its place.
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

    public class ProfileListView : PersonListView
    {
        #region Code Behind

        public ProfileListView()
            : base()
        {
            // Without HandleColumn the columns are Name, Profiles, Description and Friendly, which
            // fixes the sub-item indices 1 to 3 used in ApplyData.
            ItemList.Columns.Remove(HandleColumn);
        }

        protected override bool IncludeInList(MsnpPerson item)
        {
            return item.PersonType == MsnpPersonTypes.Profile;
        }

        /// <summary>
        /// Replaces the base mapping, which writes Handle to sub-item 1 and fills a fifth sub-item
        /// that this layout no longer has.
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
            item.SubItems[1].Text = string.Join(", ", Item.Supers);
            // The tooltip lists the Supers one per line under the localized Profiles heading; for
            // example, Supers {A, B} gives the column text "A, B" and a three-line tooltip.
            item.ToolTipText = LocalizationProvider.GetToken("Profiles") + "\n" + string.Join("\n", Item.Supers);
            item.SubItems[2].Text = Item.Description;
            item.SubItems[3].Text = Item.Friendly;
            item.Name = Item.Name;
        }
        #endregion
    }
}
