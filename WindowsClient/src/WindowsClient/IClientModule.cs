/*
 * Contract a pluggable client module fulfils: start and stop, its name and label, the views it
 * contributes with default and alternate view types, and the minimum SA version it requires. It
 * also supplies a ContextInformation holding its menu-bar icon and sidebar items.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;
using WindowsClient.Presentation.Views;

using MilaRo;

namespace WindowsClient
{
    public interface IClientModule
    {
        void Initialize();
        void Terminate();

        string GetModuleName();
        string GetModuleLabel();

        ContextInformation GetContextInformation();
        IView[] GetViews();
        
        Type GetDefaultViewType();
        Type GetAlternateViewType();

        Version GetMinSAVersionRequired();
    }

    public struct ContextInformation
    {
        public System.Drawing.Image ContextMenubarIcon;
        public SidebarItem[] SidebarItems;
    }
}
