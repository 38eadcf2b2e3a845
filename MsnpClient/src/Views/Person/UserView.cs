using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;

using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Objects;
using MsnpClient.Views.Person.User;

namespace MsnpClient.Views.Person
{
    /// <summary>
    /// MSN users screen: the user list beside the user editor.
    /// </summary>
    public class UserView : ObjectView<UserHeader, UserListView, UserDetailView>
    {
        #region Eventos
        public override void Initialize()
        {
            base.Initialize();

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_usuarios.html");
        }

        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }

        protected override void listView1_ActionAdd(object sender, EventArgs e)
        {
            MsnpPerson user = new MsnpPerson();
            user.PersonType = MsnpPersonTypes.User;
            detailView1.EnterView(new object[] { user });
        }

        /// <summary>
        /// As the other object screens do, the copy keeps the source's name until it is edited;
        /// the sectors are not copied, they hold the person and not the other way round.
        /// </summary>
        protected override void listView1_ActionClone(object sender, EventArgs e)
        {
            if (listView1.SelectedItemNames.Count == 1)
            {
                MsnpPerson source = Plugin.Objects[listView1.SelectedItemName] as MsnpPerson;
                MsnpPerson user = new MsnpPerson();

                user.Name = source.Name;
                user.Description = source.Description;
                user.PersonType = MsnpPersonTypes.User;
                user.Handle = source.Handle;
                user.Friendly = source.Friendly;
                user.Username = source.Username;
                user.NetworkSource = source.NetworkSource;
                user.AutoReply = source.AutoReply;
                user.FixedState = source.FixedState;
                user.FixedPrivacy = source.FixedPrivacy;
                user.FixedFriendly = source.FixedFriendly;
                user.PSM = source.PSM;
                user.PMM = source.PMM;
                user.Disabled = source.Disabled;
                user.NoLogs = source.NoLogs;
                user.ForceLogs = source.ForceLogs;
                user.NoWarnings = source.NoWarnings;
                foreach (string super in source.Supers)
                {
                    user.AddSuper(super);
                }

                detailView1.EnterView(new object[] { user });
            }
        }
        #endregion
    }
}
