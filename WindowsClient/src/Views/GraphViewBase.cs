using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

using WindowsClient.Graph;
using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views
{
    /// <summary>
    /// A graph chooser above a ZedGraph pane. The chosen graph's data is fetched by the provider on
    /// a worker thread, while a loading label stands in for the pane.
    /// </summary>
    public class GraphViewBase : ViewBase
    {
        private System.ComponentModel.IContainer components = null;
        protected CustomPanel Item;
        protected ComboBox cboGraph;
        protected System.Windows.Forms.Label loadingLabel;
        protected ZedGraphControl zedGraphControl1;

        protected System.Threading.Thread myWorker;
        protected bool myIsLoading;
        private IGraphProvider myGraphProvider;

        private delegate void ShowDataHandler(GraphConfig config, GraphProvider.GraphData data);

        public GraphViewBase()
        {
            InitializeComponent();
        }

        protected IGraphProvider GraphProvider
        {
            get { return myGraphProvider; }
            set { myGraphProvider = value; }
        }

        protected virtual void RefreshGraph()
        {
        }

        protected virtual Point GetGraphLocation()
        {
            return new Point(10, 37);
        }

        protected virtual Size GetGraphSize()
        {
            return new Size(Item.Width - 20, Item.Height - 47);
        }

        /// <summary>
        /// Starts a worker that fetches the data of the graph; a worker still running for an
        /// earlier choice is stopped first.
        /// </summary>
        protected void showGraph(GraphConfig config)
        {
            IGraphProvider provider = GraphProvider;
            if (provider == null)
                return;

            if (myWorker != null)
            {
                myWorker.Abort();
                myWorker.Join();
                myWorker = null;
            }

            loadingLabel.Visible = true;
            zedGraphControl1.Visible = false;

            myWorker = new System.Threading.Thread(delegate()
            {
                GraphConfig gconf = config;
                GraphProvider.GraphData data = null;
                WrapServerCall(delegate()
                {
                    data = provider.GetGraphData(Server, ref gconf);
                });
                if (data != null)
                    BeginInvoke(new ShowDataHandler(ShowData), new object[] { gconf, data });
            });
            myWorker.Name = "Graph Refresh Thread for " + Server.RemoteHost;
            myWorker.Start();
        }

        private void ShowData(GraphConfig config, GraphProvider.GraphData data)
        {
            if (GraphProvider == null)
                return;

            // The provider's control is sized like this view's, so its pane fits when moved here.
            ZedGraphControl graph = (ZedGraphControl)GraphProvider.CreateGraphControl(config, data);
            graph.Size = GetGraphSize();
            zedGraphControl1.GraphPane = graph.GraphPane;
            zedGraphControl1.Location = GetGraphLocation();
            zedGraphControl1.Size = GetGraphSize();
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();

            loadingLabel.Visible = false;
            zedGraphControl1.Visible = true;
        }

        public override object[] LeaveView()
        {
            if (myWorker != null)
            {
                myWorker.Abort();
                myWorker.Join();
                myWorker = null;
            }
            return base.LeaveView();
        }

        private void cboGraph_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!myIsLoading)
                RefreshGraph();
        }

        private void Item_Resize(object sender, EventArgs e)
        {
            zedGraphControl1.Size = GetGraphSize();
            loadingLabel.Size = GetGraphSize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
            this.cboGraph = new System.Windows.Forms.ComboBox();
            this.loadingLabel = new System.Windows.Forms.Label();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.Item.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.zedGraphControl1);
            this.Item.Controls.Add(this.loadingLabel);
            this.Item.Controls.Add(this.cboGraph);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Padding = new System.Windows.Forms.Padding(11);
            this.Item.Size = new System.Drawing.Size(380, 280);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            this.Item.Resize += new System.EventHandler(this.Item_Resize);
            // 
            // cboGraph
            // 
            this.cboGraph.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboGraph.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGraph.Location = new System.Drawing.Point(10, 10);
            this.cboGraph.Name = "cboGraph";
            this.cboGraph.Size = new System.Drawing.Size(360, 21);
            this.cboGraph.TabIndex = 1;
            this.cboGraph.SelectedIndexChanged += new System.EventHandler(this.cboGraph_SelectedIndexChanged);
            // 
            // loadingLabel
            // 
            this.loadingLabel.Location = new System.Drawing.Point(10, 37);
            this.loadingLabel.Name = "loadingLabel";
            this.loadingLabel.Size = new System.Drawing.Size(360, 233);
            this.loadingLabel.TabIndex = 2;
            this.loadingLabel.Text = "Carregando...";
            this.loadingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.loadingLabel.Visible = false;
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Location = new System.Drawing.Point(10, 37);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.Size = new System.Drawing.Size(360, 233);
            this.zedGraphControl1.TabIndex = 3;
            // 
            // GraphViewBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Item);
            this.Name = "GraphViewBase";
            this.Size = new System.Drawing.Size(400, 300);
            this.Item.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
