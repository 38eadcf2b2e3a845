/*
 * A WinForms panel that keeps no state of its own and passes every IViewContainer call on to an
 * enclosing container found through its parent chain. The ViewContainer property finds that target
 * again on each access, so calls only work once the panel sits inside a suitable parent, and
 * moving the panel to another parent changes where later calls go.
 */
namespace WindowsClient.Presentation.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using MilaRo;

    using WindowsClient.Presentation.Views;

    /// <summary>
    /// Objekat koji sadrži <see cref="IView"/> klase.
    /// </summary>
    /// <remarks>
    /// Objekat ove klase nalazi se na <see cref="SplitterPanel"/> ili <see cref="UserControl"/>
    /// objektima, koji stvaraju strukturu prozora (ukoliko postoje u okviru forme).
    /// </remarks>
    public class ViewContainerPanel : Panel, IViewContainer
    {
        #region Region: Properties

        /// <summary>
        /// Container koji sadrži <see cref="IView"/> objekat.
        /// </summary>
        protected IViewContainer ViewContainer
        {
            get
            {
                // A SplitterPanel's own parent is the SplitContainer, so the lookup goes one level
                // higher. If that control does not implement IViewContainer, the as cast gives
                // null and the forwarded call then throws NullReferenceException.
                if (Parent is SplitterPanel)
                {
                    return Parent.Parent as IViewContainer;
                }
                else if (Parent is IViewContainer)
                {
                    return Parent as IViewContainer;
                }
                else if (Parent is IView)
                {
                    // When the parent is a view, the lookup skips over the view to the view's own
                    // parent.
                    return Parent.Parent as IViewContainer;
                }
                else
                {
                    // Any other parent, including a null Parent before the panel is added to a
                    // control, ends here with an exception on every forwarded call.
                    throw new Exception();
                }
            }
        }

        #endregion

        #region IViewContainer Members

        IView IViewContainer.CurrentView
        {
            // Returns the enclosing container's current view, not a view held by this panel.
            get { return ViewContainer.CurrentView; }
        }

        #endregion


        /// <summary>
        /// The task, error handler and flags go to the enclosing container unchanged; the panel
        /// adds no handling of its own.
        /// </summary>
        void IViewContainer.WrapServerCall(TaskHandler task, TaskHandler onError, ServiceWrapperBehaviorFlags flags)
        {
            ViewContainer.WrapServerCall(task, onError, flags);
        }

        void IViewContainer.RegisterHelpSupport(Control ctl, HelpNavigator navigator, string url)
        {
            ViewContainer.RegisterHelpSupport(ctl, navigator, url);
        }

        void IViewContainer.RegisterHelpSupport(Control ctl, HelpNavigator navigator, string url, string tooltip)
        {
            ViewContainer.RegisterHelpSupport(ctl, navigator, url, tooltip);
        }

        void IViewContainer.UnregisterHelpSupport(Control ctl)
        {
            ViewContainer.UnregisterHelpSupport(ctl);
        }

        void IViewContainer.RegisterView(IView view)
        {
            ViewContainer.RegisterView(view);
        }

        void IViewContainer.UnregisterView(IView view)
        {
            ViewContainer.UnregisterView(view);
        }

        void IViewContainer.NavigateTo(Type viewType, object[] parameters)
        {
            ViewContainer.NavigateTo(viewType, parameters);
        }

        void IViewContainer.NavigateTo(IView view, object[] parameters)
        {
            ViewContainer.NavigateTo(view, parameters);
        }

        void IViewContainer.AttachToServer(RemoteServer connection)
        {
            ViewContainer.AttachToServer(connection);
        }

        bool IViewContainer.IsPluginLoaded(string plugin)
        {
            return ViewContainer.IsPluginLoaded(plugin);
        }

        /// <summary>
        /// A call with only a context passes a null view type to the two-argument overload.
        /// </summary>
        public void SelectContext(string context)
        {
            SelectContext(context, null);
        }

        /// <summary>
        /// Unlike the explicit interface members, this method is public and virtual, so a subclass
        /// can intercept context selection before it reaches the enclosing container.
        /// </summary>
        public virtual void SelectContext(string context, Type viewType)
        {
            ViewContainer.SelectContext(context, viewType);
        }

        void IViewContainer.Back()
        {
            ViewContainer.Back();
        }

        void IViewContainer.Forward()
        {
            ViewContainer.Forward();
        }

        void IViewContainer.Notify(object[] parameters)
        {
            ViewContainer.Notify(parameters);
        }

        bool IViewContainer.CheckFilter(ListViewItem lvi)
        {
            return ViewContainer.CheckFilter(lvi);
        }

        string IViewContainer.GetFilter()
        {
            return ViewContainer.GetFilter();
        }

        void IViewContainer.SetFilter(string filter)
        {
            ViewContainer.SetFilter(filter);
        }

        void IViewContainer.DoAction(ContainerActions action)
        {
            ViewContainer.DoAction(action);
        }
    }
}
