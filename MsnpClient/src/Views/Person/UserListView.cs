/*
 * Lists only people whose PersonType is User, with the full base column set plus two extra
 * columns: the sectors the user is referenced from, and whether the account is enabled. ApplyData
 * lets the base fill columns 0 to 4, then writes columns 5 and 6.
 */
namespace MsnpClient.Views.Person
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using MilaRo;
    using MilaRo.Plugins.Msnp;
    using WindowsClient.Presentation;
    using WindowsClient.Presentation.Controls;

    public class UserListView : PersonListView
    {
        #region Custom Members

        private ColumnHeader BackrefsColumn;
        private ColumnHeader EnabledColumn;

        #endregion

        #region Code Behind

        public UserListView()
            : base()
        {
            BackrefsColumn = new ColumnHeader();
            BackrefsColumn.Name = "BackrefsColumn";
            BackrefsColumn.Text = "Setores";
            BackrefsColumn.Width = 70;

            EnabledColumn = new ColumnHeader();
            EnabledColumn.Name = "EnabledColumn";
            EnabledColumn.Text = "Habilitado";
            EnabledColumn.Width = 60;
            EnabledColumn.TextAlign = HorizontalAlignment.Center;

            // These are appended after the five designer columns, so they sit at sub-item indices
            // 5 and 6.
            ItemList.Columns.Add(BackrefsColumn);
            ItemList.Columns.Add(EnabledColumn);
        }

        protected override void ApplyData(MilaRoObjectBase instance, CustomListViewItem item)
        {
            // The two extra columns are refreshed on every call, even when base.ApplyData skipped
            // its own fields after CheckVersionNumber.
            base.ApplyData(instance, item);

            List<string> sectorNames= new List<string>();
            for (int i = 0; i < ((MsnpPerson)instance).BackReferences.Length; i++)
            {
                string backRef = ((MsnpPerson)instance).BackReferences[i];
                string[] parts = backRef.Split('/');
                // Only the last '/'-separated segment is shown: "a/b/Sales" gives "Sales", and a
                // reference ending in '/' gives an empty segment, which is shown as the localized
                // root node name.
                string sectorName = parts[parts.Length - 1];
                if ((sectorName == null) || (sectorName == ""))
                    sectorName = LocalizationProvider.GetToken("RootNodeName");
                sectorNames.Add(sectorName);
            }
            item.SubItems[5].Text = string.Join(", ", sectorNames.ToArray());
            // Shows Yes when Disabled is false and No when it is true.
            item.SubItems[6].Text = (((MsnpPerson)instance).Disabled) ? LocalizationProvider.GetToken("No") : LocalizationProvider.GetToken("Yes");
        }

        protected override bool IncludeInList(MsnpPerson item)
        {
            return item.PersonType == MsnpPersonTypes.User;
        }
        #endregion
    }
}
