using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;

using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Objects;
using MsnpClient.Views.Person.Profile;

namespace MsnpClient.Views.Person
{
    /// <summary>
    /// Profiles screen: the profile list beside the profile editor.
    /// </summary>
    public class ProfileView : ObjectView<ProfileHeader, ProfileListView, ProfileDetailView>
    {
        #region Eventos
        public override void Initialize()
        {
            base.Initialize();

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_perfis.html");
        }

        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }

        protected override void listView1_ActionAdd(object sender, EventArgs e)
        {
            MsnpPerson profile = new MsnpPerson();
            profile.PersonType = MsnpPersonTypes.Profile;
            detailView1.EnterView(new object[] { profile });
        }

        /// <summary>
        /// As the other object screens do, the copy keeps the source's name until it is edited.
        /// </summary>
        protected override void listView1_ActionClone(object sender, EventArgs e)
        {
            if (listView1.SelectedItemNames.Count == 1)
            {
                MsnpPerson source = Plugin.Objects[listView1.SelectedItemName] as MsnpPerson;
                MsnpPerson profile = new MsnpPerson();

                profile.Name = source.Name;
                profile.Description = source.Description;
                profile.PersonType = MsnpPersonTypes.Profile;
                profile.NetworkSource = source.NetworkSource;
                foreach (string super in source.Supers)
                {
                    profile.AddSuper(super);
                }

                detailView1.EnterView(new object[] { profile });
            }
        }
        #endregion
    }
}
