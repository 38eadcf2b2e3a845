using System;
using System.Windows.Forms;
using System.Xml;

using MilaRo;
using WindowsClient.Presentation.Views;
using MsnpClient.Views.MsnpAlert;

namespace MsnpClient.Views.MsnpActivity
{
    /// <summary>
    /// MSN event alerts: the page chooses the activities, and for as long as the view is attached
    /// to a server every msnp traffic event that matches them reaches the container's Notify
    /// (the status-bar alert of the main window).
    /// </summary>
    public class MsnpAlertView : SinglePanelView<MsnpAlertHeader, AlertsFilterView>
    {
        private System.ComponentModel.IContainer components = null;
        private Watch myWatch;
        private WatchEventHandler myEventHandler;
        private Activities myAllowed;
        private Activities myBlocked;

        public MsnpAlertView()
        {
            InitializeComponent();
            myEventHandler = new WatchEventHandler(Watch_ServerEvent);
            Detail.ActionApply += new EventHandler<ActionApplyEventArgs>(Detail_ActionApply);
        }

        public override void AttachToServer(RemoteServer connection)
        {
            if (Server != null && myWatch != null)
            {
                myWatch.ServerEvent -= myEventHandler;
                Server.Watches.Remove(myWatch);
                myWatch = null;
            }

            base.AttachToServer(connection);

            if (connection != null)
            {
                myWatch = connection.Watches.Create();
                myWatch.Type = WatchTypes.Traffic;
                myWatch.ServerEvent += myEventHandler;
            }
        }

        /// <summary>
        /// Until the page is first shown the stored choice applies, with an "all" flag standing
        /// for every activity.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            MsnpClient.Configuration.MsnpAlertConfig config = MsnpClientModule.Configuration.UI.Alerts;
            myAllowed = config.AllAllowedActivities ? Activities.All : config.AllowedActivities;
            myBlocked = config.AllBlockedActivities ? Activities.All : config.BlockedActivities;

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_atividades.html#alertas");
        }

        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);
            base.Terminate();
        }

        private void Detail_ActionApply(object sender, ActionApplyEventArgs e)
        {
            myAllowed = e.Allowed;
            myBlocked = e.Blocked;
        }

        /// <summary>
        /// The activity of a traffic event: Message events are messages, Invite events name it in
        /// their activity attribute (e.g. file_transfer). Logins and unknown names are none.
        /// </summary>
        public static Activities GetActivity(EventMessage message)
        {
            if (message.Code == WatchCodes.Message)
                return Activities.Message;

            if (message.Code == WatchCodes.Invite && message.Element != null && message.Element.FirstChild is XmlElement)
            {
                try
                {
                    return (Activities)Enum.Parse(typeof(Activities), ((XmlElement)message.Element.FirstChild).GetAttribute("activity"), true);
                }
                catch (ArgumentException)
                {
                }
            }

            return Activities.None;
        }

        private void Watch_ServerEvent(object sender, WatchEventArgs e)
        {
            if (e.Message.Plugin != "msnp")
                return;

            // A hidden view may have no window handle yet, so the event is moved to the UI
            // thread through the container that shows it.
            Control ui = ParentContainer as Control;
            if (ui == null)
                return;
            if (ui.InvokeRequired)
            {
                ui.BeginInvoke(myEventHandler, new object[] { sender, e });
                return;
            }

            Activities activity = GetActivity(e.Message);
            bool blocked = e.Message.Element.FirstChild is XmlElement && ((XmlElement)e.Message.Element.FirstChild).GetAttribute("blocked") == "1";

            if (activity != Activities.None && ((blocked ? myBlocked : myAllowed) & activity) == activity)
                ParentContainer.Notify(new object[] { typeof(MsnpAlertView), e.Message.Element.OuterXml });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
