using System;
using System.Drawing;
using System.Windows.Forms;

using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;

using MilaRo.Plugins.Msnp;

namespace MsnpClient.Views.Objects
{
    /// <summary>
    /// Shared base for the object screens: wires the list's add, clone, remove and selection events
    /// to the detail editor, and leaves add and clone to subclasses.
    /// </summary>
    public class ObjectView<THead, TList, TDetail> : DualPanelView<THead, TList, TDetail>
        where THead : HeaderBase, new()
        where TList : ListViewBase, new()
        where TDetail : DetailViewBase, new()
    {
        private System.ComponentModel.IContainer components;

        public ObjectView()
        {
            InitializeComponent();

            listView1.ActionAdd += new EventHandler(listView1_ActionAdd);
            listView1.ActionClone += new EventHandler(listView1_ActionClone);
            listView1.SelectionChanged += new EventHandler(ListView_SelectionChanged);
            listView1.ActionRemove += new EventHandler(listView1_ActionRemove);
            detailView1.ActionApply += new EventHandler(detailView1_ActionApply);
        }
        #region Propriedades

        #region Plugin
        protected MsnpPlugin Plugin
        {
            get
            {
                // Looks the plugin up on every access, so a plugin that is not loaded or of
                // another type fails here with a localized message.
                MsnpPlugin msnp = Server.Plugins["msnp"].Interface as MsnpPlugin;

                if (msnp == null)
                {
                    throw new InvalidOperationException(LocalizationProvider.GetToken("PluginNotLoadedException"));
                }

                return msnp;
            }
        }
        #endregion

        #endregion

        #region Eventos

        private void detailView1_ActionApply(object sender, EventArgs e)
        {
            // The list applies the change under the name the editor currently holds.
            listView1.LocalApply(detailView1.CurrentObjectName);
        }

        private void listView1_ActionRemove(object sender, EventArgs e)
        {
            // The editor is cleared only if the object it shows is among those being removed;
            // other removals leave it untouched.
            for (int i = 0; i < listView1.SelectedItemNames.Count; i++)
            {
                if (listView1.SelectedItemNames[i].Name == detailView1.CurrentObjectName)
                {
                    detailView1.EnterView(null);
                }
            }            
        }

        private void ListView_SelectionChanged(object sender, EventArgs e)
        {
            // Exactly one selection opens that object in the editor; none or several reset it.
            if (listView1.SelectedItemNames.Count == 1)
            {
                detailView1.EnterView(new object[] { listView1.SelectedItemName });
            }
            else
            {
                detailView1.ResetView();
            }
        }

        /// <summary>
        /// Does nothing here; each screen overrides it for its own object type.
        /// </summary>
        protected virtual void listView1_ActionClone(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Does nothing here; each screen overrides it with a new empty object of its type.
        /// </summary>
        protected virtual void listView1_ActionAdd(object sender, EventArgs e)
        {
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
