using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;

using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Objects.Time;

namespace MsnpClient.Views.Objects
{
    /// <summary>
    /// Schedule screen, with its help topic registered while the view is active.
    /// </summary>
    public class TimeView : ObjectView<TimeHeader, TimeListView, TimeDetailView>
    {
        #region Eventos
        public override void Initialize()
        {
            base.Initialize();

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_horarios.html");
        }

        public override void Terminate()
        {
            // Unregistered before the base teardown, the reverse of the order used in Initialize.
            ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }

        protected override void listView1_ActionAdd(object sender, EventArgs e)
        {
            // A fresh schedule opens unsaved in the editor.
            detailView1.EnterView(new object[] { new MsnpTime() });
        }

        protected override void listView1_ActionClone(object sender, EventArgs e)
        {
            // Cloning needs exactly one selected schedule.
            if (listView1.SelectedItemNames.Count == 1)
            {
                // The copy keeps the source's name, so the new entry appears under the same name
                // until it is edited.
                MsnpTime time = new MsnpTime();
                MsnpTime source = Plugin.Objects[listView1.SelectedItemName] as MsnpTime;

                time.Name = source.Name;
                time.Description = source.Description;

                for( int i = 0; i < source.Count; i++ )
                {
                    object item = source[i];

                    // Items are either nested schedules or time data, and each goes to the
                    // matching Add overload.
                    if( item is MsnpTime )
                    {
                        time.Add( (MsnpTime) item );
                    }
                    else
                    {
                        time.Add( (MsnpTimeData) item );
                    }
                }

                detailView1.EnterView(new object[] { time });
            }

            
        }
        #endregion
    }
}
