using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;

using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Objects.Bitmap;

namespace MsnpClient.Views.Objects
{
    /// <summary>
    /// Image resource screen, with its help topic registered while the view is active.
    /// </summary>
    public class ImbitmapView : ObjectView<ImbitmapHeader, ImbitmapListView, ImbitmapDetailView>
    {
        #region MÈtodos
        public override void Initialize()
        {
            base.Initialize();

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_recursos.html");
        }

        public override void Terminate()
        {
            // Unregistered before the base teardown, the reverse of the order used in Initialize.
            ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }
        protected override void listView1_ActionAdd(object sender, EventArgs e)
        {
            // A fresh image resource opens unsaved in the editor.
            detailView1.EnterView(new object[] { new MsnpImBitmap() });
        }

        protected override void listView1_ActionClone(object sender, EventArgs e)
        {
            // Cloning needs exactly one selected resource.
            if (listView1.SelectedItemNames.Count == 1)
            {
                // The copy keeps the source's name, so the new entry appears under the same name
                // until it is edited.
                MsnpImBitmap imbitmap = new MsnpImBitmap();
                MsnpImBitmap source = Plugin.Objects[listView1.SelectedItemName] as MsnpImBitmap;

                imbitmap.Name = source.Name;
                imbitmap.Description = source.Description;

                for( int i = 0; i < source.Count; i++ )
                {
                    object item = source[i];

                    // Items are either nested resources or bitmap data, and each goes to the
                    // matching Add overload.
                    if (item is MsnpImBitmap)
                    {
                        imbitmap.Add((MsnpImBitmap)item);
                    }
                    else
                    {
                        imbitmap.Add((MsnpImBitmapData)item);
                    }
                }

                detailView1.EnterView(new object[] { imbitmap });
            }
        }
        #endregion
    }
}
