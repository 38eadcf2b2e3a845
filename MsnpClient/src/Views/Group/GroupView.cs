using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;

using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Objects;

namespace MsnpClient.Views.Group
{
    /// <summary>
    /// Groups screen: the group list beside the members and references editor.
    /// </summary>
    public class GroupView : ObjectView<GroupHeader, GroupListView, GroupDetailView>
    {
        #region Eventos
        public override void Initialize()
        {
            base.Initialize();

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_grupos.html");
        }

        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }

        protected override void listView1_ActionAdd(object sender, EventArgs e)
        {
            detailView1.EnterView(new object[] { new MsnpGroup() });
        }

        /// <summary>
        /// As the other object screens do, the copy keeps the source's name until it is edited.
        /// </summary>
        protected override void listView1_ActionClone(object sender, EventArgs e)
        {
            if (listView1.SelectedItemNames.Count == 1)
            {
                MsnpGroup source = Plugin.Objects[listView1.SelectedItemName] as MsnpGroup;
                MsnpGroup group = new MsnpGroup();

                group.Name = source.Name;
                group.Description = source.Description;

                for (int i = 0; i < source.Count; i++)
                {
                    // Entries are persons or referenced groups, each to its own Add overload; a
                    // name that no longer resolves is left out.
                    if (source[i] is MsnpGroup)
                    {
                        group.Add((MsnpGroup)source[i]);
                    }
                    else if (source[i] is MsnpPerson)
                    {
                        group.Add((MsnpPerson)source[i]);
                    }
                }

                detailView1.EnterView(new object[] { group });
            }
        }
        #endregion
    }
}
