using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using WindowsClient;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;
using MsnpClient.Configuration;
using MsnpClient.Properties;
using MsnpClient.Sidebar;
using MsnpClient.Views.Group;
using MsnpClient.Views.Node;
using MsnpClient.Views.Objects;
using MsnpClient.Views.Person;
using MsnpClient.Views.Relation;

namespace MsnpClient {
    /// <summary>
    /// The msnp module of msnpClient.dll (MainWindow loads it from beside the exe): its views,
    /// sidebars and icon, and its own settings, which config.xml has no slot for and which are
    /// kept in msnp.xml beside it.
    /// </summary>
    public class MsnpClientModule : IClientModule {

        #region Fields

        /// <summary>
        /// Compared with the msnp plug-in's "Version.PatchVersion" on the server.
        /// </summary>
        private Version minSAVersionRequired = new Version(1, 0);
        private List<IView> myViews = new List<IView>();
        private List<SidebarItem> mySidebarItems = new List<SidebarItem>();

        private static MsnpConfiguration myConfiguration = new MsnpConfiguration();

        #endregion

        /// <summary>
        /// The module's settings, read at Initialize and written at Terminate.
        /// </summary>
        public static MsnpConfiguration Configuration {
            get { return myConfiguration; }
        }

        private static string ConfigurationFile {
            get { return AppDomain.CurrentDomain.BaseDirectory + "msnp.xml"; }
        }

        #region IClientModule Members

        /// <summary>
        /// A missing or unreadable settings file gives the defaults, as config.xml does. Views and
        /// sidebars of jobs still to come (live sessions, statistics, search, reports, alerts,
        /// settings) are registered when they join the build.
        /// </summary>
        void IClientModule.Initialize() {
            XmlSerializer serializer = new XmlSerializer(typeof(MsnpConfiguration));
            try {
                using (StreamReader reader = File.OpenText(ConfigurationFile)) {
                    myConfiguration = (MsnpConfiguration)serializer.Deserialize(reader);
                }
            } catch {
                myConfiguration = new MsnpConfiguration();
            }
            myConfiguration.PluginName = "msnp";

            myViews.Add(new UserView());
            myViews.Add(new ProfileView());
            myViews.Add(new ContactView());
            myViews.Add(new GroupView());
            myViews.Add(new NodeView());
            myViews.Add(new RelationView());
            myViews.Add(new TimeView());
            myViews.Add(new ExprView());
            myViews.Add(new ImbitmapView());

            mySidebarItems.Add(new MsnpPersonSidebar());
            mySidebarItems.Add(new OrganizationSidebar());
            mySidebarItems.Add(new MsnpRulesSidebar());

            // Live sessions, charts, statistics, log search, reports, alerts, settings and user
            // licences (C14-C28); the activity sidebar comes first, the settings one last.
            myViews.Add(new Views.MsnpActivity.MsnpActivityView());
            myViews.Add(new Views.MsnpActivity.MsnpChartView());
            myViews.Add(new Views.MsnpActivity.MsnpStatisticView());
            myViews.Add(new Views.MsnpActivity.MsnpAlertView());
            myViews.Add(new Views.Search.SearchView());
            myViews.Add(new Views.Search.ConversationView());
            myViews.Add(new Views.Report.ReportView());
            myViews.Add(new Views.MsnpConfig.MsnpUsrOptView());
            myViews.Add(new Views.MsnpConfig.MsnpAlertOptView());
            myViews.Add(new Views.MsnpConfig.MsnpAdvOptView());
            myViews.Add(new Views.MsnpConfig.MsnpLicPersonView());
            mySidebarItems.Insert(0, new MsnpActivitySidebar());
            mySidebarItems.Add(new MsnpConfigSidebar());
        }

        void IClientModule.Terminate() {
            XmlSerializer serializer = new XmlSerializer(typeof(MsnpConfiguration));
            using (StreamWriter writer = new StreamWriter(ConfigurationFile, false)) {
                serializer.Serialize(writer, myConfiguration);
            }
            myViews.Clear();
            mySidebarItems.Clear();
        }

        Version IClientModule.GetMinSAVersionRequired() {
            return minSAVersionRequired;
        }

        string IClientModule.GetModuleName() {
            return "msnp";
        }

        string IClientModule.GetModuleLabel() {
            return "MSN";
        }

        ContextInformation IClientModule.GetContextInformation() {
            ContextInformation result;

            result.ContextMenubarIcon = Resources.toolbar_msn;
            result.SidebarItems = mySidebarItems.ToArray();

            return result;
        }

        IView[] IClientModule.GetViews() {
            return myViews.ToArray();
        }

        /// <summary>
        /// MsnpWelcome is the default view and MsnpActivityView the alternate; both wait for the
        /// live-session and settings views they link to, so until then the users screen opens.
        /// </summary>
        Type IClientModule.GetDefaultViewType() {
            return typeof(UserView);
        }

        Type IClientModule.GetAlternateViewType() {
            return typeof(UserView);
        }

        #endregion
    }
}
