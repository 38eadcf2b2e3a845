using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;

using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Objects;
using MsnpClient.Views.Person.Contact;

namespace MsnpClient.Views.Person
{
    /// <summary>
    /// Contacts screen: the external MSN addresses beside the contact editor.
    /// </summary>
    public class ContactView : ObjectView<ContactHeader, ContactListView, ContactDetailView>
    {
        #region Eventos
        public override void Initialize()
        {
            base.Initialize();

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_contatos.html");
        }

        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }

        protected override void listView1_ActionAdd(object sender, EventArgs e)
        {
            MsnpPerson contact = new MsnpPerson();
            contact.PersonType = MsnpPersonTypes.Contact;
            detailView1.EnterView(new object[] { contact });
        }

        /// <summary>
        /// As the other object screens do, the copy keeps the source's name until it is edited.
        /// </summary>
        protected override void listView1_ActionClone(object sender, EventArgs e)
        {
            if (listView1.SelectedItemNames.Count == 1)
            {
                MsnpPerson source = Plugin.Objects[listView1.SelectedItemName] as MsnpPerson;
                MsnpPerson contact = new MsnpPerson();

                contact.Name = source.Name;
                contact.Description = source.Description;
                contact.PersonType = MsnpPersonTypes.Contact;
                contact.Handle = source.Handle;
                contact.Friendly = source.Friendly;

                detailView1.EnterView(new object[] { contact });
            }
        }
        #endregion
    }
}
