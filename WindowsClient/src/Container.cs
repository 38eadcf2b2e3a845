/*
 * Declares what a view container offers its views: registering views, navigating to them and back
 * and forward, attaching to a server, selecting contexts, per-control help topics, a list filter,
 * plugin checks, container actions such as logoff or exit, and wrapping of server calls. The enums
 * alongside give the action kinds, the flags that steer the call wrapper and a license state.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Views;
using WindowsClient.Presentation.Controls;
using MilaRo;

namespace WindowsClient.Presentation
{
    #region Public Enums

    public enum ContainerActions
    {
        None,
        Logoff,
        Exit,
        SilentLogoff,
        SilentExit
    }

    [FlagsAttribute]
    public enum ServiceWrapperBehaviorFlags
    {
        /// <summary>
        /// Default and ShowMessageBox both equal DoRequestCredentials (1), so a flags value cannot
        /// tell the three apart. ThrowAuthExceptions (2) is a separate bit and can be combined with
        /// them.
        /// </summary>
        Default = DoRequestCredentials,

        None = 0x00,

        DoRequestCredentials = 1,
        ThrowAuthExceptions = 2,

        /// <summary>
        /// Errors are shown in a message box, as with Default: credentials are requested too.
        /// </summary>
        ShowMessageBox = DoRequestCredentials
    }

    #endregion

    public interface IViewContainer
    {
        IView CurrentView { get; }

        void RegisterView(IView view);
        void UnregisterView(IView view);

        void NavigateTo(IView view, object[] parameters);
        void NavigateTo(Type viewType, params object[] parameters);

        void AttachToServer(RemoteServer connection);
        void SelectContext(string contextName);
        void SelectContext(string contextName, Type viewType);
        void Notify(object[] parameters);

        void RegisterHelpSupport(Control ctl, HelpNavigator navigator, string topic);

        void RegisterHelpSupport(Control ctl, HelpNavigator navigator, string topic, string tooltip);

        void UnregisterHelpSupport(Control ctl);

        void Back();

        void Forward();

        bool CheckFilter(ListViewItem lvi);

        string GetFilter();

        void SetFilter(string filter);

        bool IsPluginLoaded(string plugin);

        void DoAction(ContainerActions action);

        void WrapServerCall(TaskHandler task, TaskHandler onError, ServiceWrapperBehaviorFlags flags);
    }

    public enum LicenseState
    {
        Valid,
        Expired,
        Invalid
    }
}
