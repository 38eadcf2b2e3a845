/*
 * Registers the client's views and sidebar entries and reports module metadata: the minimum
 * required version 1.21, the name, the label and the menubar icon. Initialize fills the view and
 * sidebar lists and Terminate empties them. The getters return array copies of those lists, so
 * they are empty before Initialize or after Terminate. WelcomeView is the default view type and
 * SAActivityView the alternate.
 */
using System;
using System.Collections.Generic;
using MilaRo;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Sidebar;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Views.FObjects;
using WindowsClient.Presentation.Views.Plugins;
using WindowsClient.Presentation.Views.ProxyUsers;
using WindowsClient.Presentation.Views.Rules;
using WindowsClient.Presentation.Views.SAActivity;
using WindowsClient.Presentation.Views.SAConfig;
using WindowsClient.Presentation.Views.Users;
using WindowsClient.Presentation.Views.Welcome;
using WindowsClient.Properties;
using SAAlertView = WindowsClient.Presentation.Views.SAAlerts.SAAlertView;

namespace WindowsClient {
    public class NorlalorModule : IClientModule {

        #region Fields

        /// <summary>
        /// Returned as-is by GetMinSAVersionRequired.
        /// </summary>
        private Version minSAVersionRequired = new Version(1, 21);
        private List<IView> myViews = new List<IView>();
        private List<SidebarItem> mySidebarItems = new List<SidebarItem>();

        #endregion
        #region IClientModule Members

        /// <summary>
        /// Creates sixteen views and five sidebar items; each call appends, so a second call
        /// without Terminate would add a duplicate set.
        /// </summary>
        void IClientModule.Initialize() {
            myViews.Add(new WelcomeView());
            myViews.Add(new SAActivityView());
            myViews.Add(new SAChartView());
            myViews.Add(new SAStatisticView());
            myViews.Add(new RuleView());
            myViews.Add(new PluginView());
            myViews.Add(new UserView());
            myViews.Add(new SAConfigView1());
            myViews.Add(new SALicenseView());
            myViews.Add(new ProxyUserView());
            myViews.Add(new PortrangeView());
            myViews.Add(new PortView());
            myViews.Add(new NetrangeView());
            myViews.Add(new NetmaskView());
            myViews.Add(new SAAlertView());
            myViews.Add(new InfoView());

            mySidebarItems.Add(new SidebarSAActivity());
            mySidebarItems.Add(new SidebarSARules());
            mySidebarItems.Add(new SidebarSANetworkObjects());
            mySidebarItems.Add(new SidebarSAPlugins());
            mySidebarItems.Add(new SidebarSAConfiguration());
        }

        /// <summary>
        /// Clears both lists.
        /// </summary>
        void IClientModule.Terminate() {
            myViews.Clear();
            mySidebarItems.Clear();
        }

        Version IClientModule.GetMinSAVersionRequired() {
            return minSAVersionRequired;
        }

        string IClientModule.GetModuleName() {
            return "norlalor";
        }

        string IClientModule.GetModuleLabel() {
            return "Norlalor";
        }

        /// <summary>
        /// ContextInformation is a value type filled field by field, so every field must be
        /// assigned before it is returned.
        /// </summary>
        ContextInformation IClientModule.GetContextInformation() {
            ContextInformation result;

            result.ContextMenubarIcon = Resources.norlalor;
            result.SidebarItems = mySidebarItems.ToArray();

            return result;
        }

        /// <summary>
        /// ToArray returns a new array, so callers cannot change the module's list through it.
        /// </summary>
        IView[] IClientModule.GetViews() {
            return myViews.ToArray();
        }

        /// <summary>
        /// Must match the type of one of the views created in Initialize.
        /// </summary>
        Type IClientModule.GetDefaultViewType() {
            return typeof(WelcomeView);
        }

        Type IClientModule.GetAlternateViewType() {
            return typeof(SAActivityView);
        }

        #endregion
    }
}
