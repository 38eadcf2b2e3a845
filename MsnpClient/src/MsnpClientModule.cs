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
using MsnpClient.Views.MsnpActivity;
using MsnpClient.Views.MsnpConfig;
using MsnpClient.Views.Node;
using MsnpClient.Views.Objects;
using MsnpClient.Views.Person;
using MsnpClient.Views.Relation;
using MsnpClient.Views.Report;
using MsnpClient.Views.Search;
using MsnpClient.Views.Welcome;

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
        /// A missing or unreadable settings file gives the defaults, as config.xml does.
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

            myViews.Add(new MsnpWelcome());
            myViews.Add(new MsnpActivityView());
            myViews.Add(new MsnpChartView());
            myViews.Add(new MsnpStatisticView());
            myViews.Add(new MsnpAlertView());
            myViews.Add(new SearchView());
            myViews.Add(new ConversationView());
            myViews.Add(new ReportView());
            myViews.Add(new UserView());
            myViews.Add(new ProfileView());
            myViews.Add(new ContactView());
            myViews.Add(new GroupView());
            myViews.Add(new NodeView());
            myViews.Add(new RelationView());
            myViews.Add(new TimeView());
            myViews.Add(new ExprView());
            myViews.Add(new ImbitmapView());
            myViews.Add(new MsnpUsrOptView());
            myViews.Add(new MsnpAlertOptView());
            myViews.Add(new MsnpAdvOptView());
            myViews.Add(new MsnpLicPersonView());

            mySidebarItems.Add(new MsnpActivitySidebar());
            mySidebarItems.Add(new MsnpPersonSidebar());
            mySidebarItems.Add(new OrganizationSidebar());
            mySidebarItems.Add(new MsnpRulesSidebar());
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
        /// MsnpWelcome is the default view and MsnpActivityView the alternate.
        /// </summary>
        Type IClientModule.GetDefaultViewType() {
            return typeof(MsnpWelcome);
        }

        Type IClientModule.GetAlternateViewType() {
            return typeof(MsnpActivityView);
        }

        #endregion
    }
}
