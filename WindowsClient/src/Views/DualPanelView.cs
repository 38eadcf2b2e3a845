/*
 * Composes a header view above a horizontally split pair of list and detail views, and fans each
 * lifecycle call of ViewBase (attach, enter, leave, initialize, terminate, refresh, filter change)
 * out to those three children. The children are reached by position, as the first control of the
 * header panel and of each splitter panel, where InitializeComponent places them. Leaving the view
 * stores the splitter position as a percentage of the split container's height, and Initialize
 * restores it from the same per-view configuration entry. As an IViewContainer it forwards every
 * container request to the container found above it in the control tree.
 */
using System;
using System.Windows.Forms;
using WindowsClient.Presentation.Controls;
using System.Drawing;
using MilaRo;

namespace WindowsClient.Presentation.Views
{
    /// <summary>
    /// general form for views displaying a list of entities with the possibility of expansion to a detail view
    /// </summary>
    public partial class DualPanelView<THead, TList, TDetail> : ViewBase, IViewContainer
        where THead : HeaderBase, new()
        where TList : ViewBase, new()
        where TDetail : ViewBase, new()
    {

        /// <summary>
        /// InitializeComponent must run first, since the checks below read the list and detail
        /// controls it adds as the first control of each splitter panel.
        /// </summary>
        public DualPanelView()
        {
            InitializeComponent();
            // A list or detail child gets the drawn border only when it is not one of the three
            // listed panel view types; the same handler serves both panels.
            if (!(this.splitContainer1.Panel1.Controls[0] is SbsPanelView<ViewBase, ViewBase>)
                && !(this.splitContainer1.Panel1.Controls[0] is DualPanelView<HeaderBase, ViewBase, ViewBase>)
                && !(this.splitContainer1.Panel1.Controls[0] is SinglePanelView<HeaderBase, ViewBase>))
            {
                this.splitContainer1.Panel1.Controls[0].Paint += new PaintEventHandler(this.Detail_Paint);
            }
            if (!(this.splitContainer1.Panel2.Controls[0] is SbsPanelView<ViewBase, ViewBase>)
                && !(this.splitContainer1.Panel2.Controls[0] is DualPanelView<HeaderBase, ViewBase, ViewBase>)
                && !(this.splitContainer1.Panel2.Controls[0] is SinglePanelView<HeaderBase, ViewBase>))
            {
                this.splitContainer1.Panel2.Controls[0].Paint += new PaintEventHandler(this.Detail_Paint);
            }
        }

        /// <summary>
        /// Draws a one-pixel sunken frame on the sender: dark lines along the top and left edges,
        /// light lines along the right and bottom. Width and Height are reduced by one so the far
        /// lines land on the last visible pixel; for a 400 by 116 control they run at x = 399 and y
        /// = 115.
        /// </summary>
        private void Detail_Paint(object sender, PaintEventArgs e)
        {
            int W = ((Control)sender).Width - 1;
            int H = ((Control)sender).Height - 1;
            e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, 0), new Point(W, 0));
            e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0, 0), new Point(0, H));
            e.Graphics.DrawLine(SystemPens.ControlLightLight, new Point(W, 0), new Point(W, H));
            e.Graphics.DrawLine(SystemPens.ControlLightLight, new Point(0, H), new Point(W, H));

        }


        /// <summary>
        /// attaches the server connection to the views
        /// </summary>
        /// <param name="connection">the server connection</param>
        public override void AttachToServer(RemoteServer connection)
        {
            // The base connection is attached before the header, list and detail views receive the
            // same connection.
            base.AttachToServer(connection);
            // Attach the views to a fresh server connection
            (this.headerPanel.Controls[0] as ViewBase).AttachToServer(connection);
            (this.splitContainer1.Panel1.Controls[0] as ViewBase).AttachToServer(connection);
            (this.splitContainer1.Panel2.Controls[0] as ViewBase).AttachToServer(connection);
        }

        /// <summary>
        /// Children enter before the base class, unlike AttachToServer, Initialize, Terminate,
        /// RefreshView and FilterChanged, which run the base first. Each child receives the same
        /// parameters array.
        /// </summary>
        public override void EnterView(object[] parameters)
        {
            (this.headerPanel.Controls[0] as ViewBase).EnterView(parameters);
            (this.splitContainer1.Panel1.Controls[0] as ViewBase).EnterView(parameters);
            (this.splitContainer1.Panel2.Controls[0] as ViewBase).EnterView(parameters);
            base.EnterView(parameters);
        }

        /// <summary>
        /// called when the view has been fully unloaded from the user interface;
        /// saves the splitter position
        /// </summary>
        /// <returns></returns>
        public override object[] LeaveView()
        {
            (this.headerPanel.Controls[0] as ViewBase).LeaveView();
            (this.splitContainer1.Panel1.Controls[0] as ViewBase).LeaveView();
            (this.splitContainer1.Panel2.Controls[0] as ViewBase).LeaveView();
            // Only the base call's result is returned; whatever the children's LeaveView calls
            // return is discarded.
            object[] result = base.LeaveView();

            // The splitter position is written into the configuration entry returned for this
            // view, as a whole percentage of the split container's height.
            SplittersConfig splitterConfig = Program.Configuration.UI.GetSplitterConfig(this);
            // Guards the division; a zero-height container leaves the stored distance unchanged.
            if (this.splitContainer1.Height > 0)
            {
                // Integer arithmetic truncates: with the designer's SplitterDistance 116 and
                // Height 229, 11600 / 229 gives 50.
                splitterConfig.Distance = this.splitContainer1.SplitterDistance * 100 / this.splitContainer1.Height;
            }

            return result;
        }

        /// <summary>
        /// Runs the base first, then initializes header, list and detail, and only then applies any
        /// stored splitter percentage.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            (this.headerPanel.Controls[0] as ViewBase).Initialize();
            (this.splitContainer1.Panel1.Controls[0] as ViewBase).Initialize();
            (this.splitContainer1.Panel2.Controls[0] as ViewBase).Initialize();

            SplittersConfig splitterConfig = Program.Configuration.UI.GetSplitterConfig(this);
            // A stored percentage of zero is treated as no setting, so the designer's splitter
            // distance stays.
            if (splitterConfig.Distance > 0)
            {
                // Converts the percentage back to pixels at the current height: 50 at Height 229
                // gives 11450 / 100 = 114, so a save and restore can shift the splitter by a pixel
                // or two.
                this.splitContainer1.SplitterDistance = splitterConfig.Distance * this.splitContainer1.Height / 100;
            }
        }

        public override void Terminate()
        {
            // Tears down the base first, then header, list and detail in that order.
            base.Terminate();
            (this.headerPanel.Controls[0] as ViewBase).Terminate();
            (this.splitContainer1.Panel1.Controls[0] as ViewBase).Terminate();
            (this.splitContainer1.Panel2.Controls[0] as ViewBase).Terminate();
        }


        public override void RefreshView()
        {
            base.RefreshView();
            (this.headerPanel.Controls[0] as ViewBase).RefreshView();
            (this.splitContainer1.Panel1.Controls[0] as ViewBase).RefreshView();
            (this.splitContainer1.Panel2.Controls[0] as ViewBase).RefreshView();
        }

        /// <summary>
        /// if the selection filter has changed, notification of the new state of the filter 
        /// is passed on to the detail view
        /// </summary>
        public override void FilterChanged()
        {
            // Every child is notified, header and list included, not only the detail view.
            base.FilterChanged();
            (this.headerPanel.Controls[0] as ViewBase).FilterChanged();
            (this.splitContainer1.Panel1.Controls[0] as ViewBase).FilterChanged();
            (this.splitContainer1.Panel2.Controls[0] as ViewBase).FilterChanged();
        }

        public override string Title
        {
            // The title is the text of the header control, the first control in the header panel.
            get { return this.headerPanel.Controls[0].Text; }
        }

        /// <summary>
        /// Resolves the container above this view on each access, checking the parent in order: a
        /// SplitterPanel or an IView yields the grandparent, an IViewContainer parent is used
        /// directly. Any other parent, or no parent at all, throws.
        /// </summary>
        protected IViewContainer ViewContainer
        {
            get
            {
                if (this.Parent is SplitterPanel)
                    return this.Parent.Parent as IViewContainer;
                if (this.Parent is IViewContainer)
                    return this.Parent as IViewContainer;
                if (this.Parent is IView)
                    return this.Parent.Parent as IViewContainer;
                throw new Exception();
            }
        }


        #region IViewContainer Members

        /// <summary>
        /// The explicit IViewContainer members hold no logic; each call resolves ViewContainer
        /// again and delegates to it, so each one throws when this view has no suitable parent.
        /// </summary>
        IView IViewContainer.CurrentView
        {
            get { return this.ViewContainer.CurrentView; }
        }

        void IViewContainer.RegisterView(IView view)
        {
            this.ViewContainer.RegisterView(view);
        }

        void IViewContainer.WrapServerCall(TaskHandler task, TaskHandler onError, ServiceWrapperBehaviorFlags flags)
        {
            this.ViewContainer.WrapServerCall(task, onError, flags);
        }

        void IViewContainer.UnregisterView(IView view)
        {
            this.ViewContainer.UnregisterView(view);
        }

        void IViewContainer.NavigateTo(Type viewType, object[] parameters)
        {
            this.ViewContainer.NavigateTo(viewType, parameters);
        }

        void IViewContainer.NavigateTo(IView view, object[] parameters)
        {
            this.ViewContainer.NavigateTo(view, parameters);
        }

        void IViewContainer.AttachToServer(RemoteServer connection)
        {
            this.ViewContainer.AttachToServer(connection);
        }

        bool IViewContainer.IsPluginLoaded(string plugin)
        {
            return this.ViewContainer.IsPluginLoaded(plugin);
        }

        public void SelectContext(String context)
        {

            // Passes a null view type to the two-argument overload, which subclasses may override.
            this.SelectContext(context, null);
        }

        public virtual void SelectContext(String context, Type viewType)
        {
            this.ViewContainer.SelectContext(context, viewType);
        }

        void IViewContainer.Back()
        {
            this.ViewContainer.Back();
        }

        void IViewContainer.Forward()
        {
            this.ViewContainer.Forward();
        }

        void IViewContainer.Notify(object[] parameters)
        {
            this.ViewContainer.Notify(parameters);
        }

        /// <summary>
        /// Filter checks, reads and writes are answered by the enclosing container rather than by
        /// this view.
        /// </summary>
        bool IViewContainer.CheckFilter(ListViewItem lvi)
        {
            return this.ViewContainer.CheckFilter(lvi);
        }

        string IViewContainer.GetFilter()
        {
            return this.ViewContainer.GetFilter();
        }

        void IViewContainer.SetFilter(String filter)
        {
            this.ViewContainer.SetFilter(filter);
        }

        /// <summary>
        /// Help registration and its removal go to the enclosing container as well, with the
        /// control passed through unchanged.
        /// </summary>
        void IViewContainer.RegisterHelpSupport(Control ctl, HelpNavigator navigator, string url)
        {
            this.ViewContainer.RegisterHelpSupport(ctl, navigator, url);
        }

        void IViewContainer.RegisterHelpSupport(Control ctl, HelpNavigator navigator, string url, string tooltip)
        {
            this.ViewContainer.RegisterHelpSupport(ctl, navigator, url, tooltip);
        }

        void IViewContainer.UnregisterHelpSupport(Control ctl)
        {
            this.ViewContainer.UnregisterHelpSupport(ctl);
        }
        /// <summary>
        /// Container actions are forwarded like every other member, with no handling here.
        /// </summary>
        void IViewContainer.DoAction(ContainerActions action)
        {
            this.ViewContainer.DoAction(action);
        }
        #endregion
    }
}
