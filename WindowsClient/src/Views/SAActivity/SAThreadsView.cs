/*
 * Shows a live, filtered table of the server's `MilaRo.Thread` connections and lets the user
 * cancel them or export the table. Rows arrive two ways. Collection events (`ThreadCreated`,
 * `ThreadChanged`, `ThreadDestroyed`) are marshalled onto the UI thread. A background worker
 * started by `RefreshView` polls `Server.Threads.List()` in a loop and feeds each thread to
 * `AddToList` through `Invoke`. `EnterView` subscribes the handlers, starts the one-second timer
 * and loads the four thresholds from configuration. `LeaveView` stops the worker and the timer,
 * unsubscribes and saves the thresholds back. The timer ages the Added and Removed highlights,
 * deletes expired rows and calls `RefreshView` to restart the worker whenever it has ended.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Resources;

using MilaRo;

namespace WindowsClient.Presentation.Views.SAActivity
{
    public class SAThreadsView : ViewBase
    {
        /// <summary>
        /// Disposing `components` also disposes `tmrUpdate`, because the timer was constructed with
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Panel that holds the threshold group box and the list; its `Resize` handler keeps the
        /// list height in step with it.
        /// </summary>
        private Controls.CustomPanel Item;
        protected Controls.CustomListView ItemList;
        private ColumnHeader CreationColumn;
        private ColumnHeader SourceAddressColumn;
        private ColumnHeader SourcePortColumn;
        private ColumnHeader DestinationAddressColumn;
        private ColumnHeader DestinationPortColumn;
        private ColumnHeader BytesRxColumn;
        private ColumnHeader BytesTxColumn;
        private ColumnHeader PluginColumn;
        private ColumnHeader PacketsTxColumn;
        private ColumnHeader PacketsRxColumn;
        private ColumnHeader PacketsTxBlColumn;
        private ColumnHeader PacketsRxBlColumn;
        private GroupBox Panel;
        private NumericUpDown BytesSent;
        private Label BytesSentLabel;
        private NumericUpDown BytesRecv;
        private Label BytesRecvLabel;
        /// <summary>
        /// Raises `Action` with a name string that `ActionBar_Action` dispatches on.
        /// </summary>
        private SAThreadsActions ActionBar;
        /// <summary>
        /// Ticks every 1000 ms; it is enabled in `EnterView` and disabled in `LeaveView`.
        /// </summary>
        private System.Windows.Forms.Timer tmrUpdate;
        private NumericUpDown DataBlockedIn;
        private Label DataBlockedInLabel;
        private NumericUpDown DataBlockedOut;
        private Label DataBlockedOutLabel;
        private ColumnHeader TIDColumn;

        /// <summary>
        /// Column order in `AddRange` fixes the `SubItems` indexes used by `ApplyData` and
        /// `ApplyFilter`: 0 creation, 1–4 addresses and ports, 5 bytes in, 6 bytes out, 7 packets
        /// out, 8 packets in, 9 blocked out, 10 blocked in, 11 plugins, 12 TID. `DisplayIndex` only
        /// changes the visual order, showing TID first without changing those indexes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SAThreadsView));
            this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
            this.Panel = new System.Windows.Forms.GroupBox();
            this.DataBlockedIn = new System.Windows.Forms.NumericUpDown();
            this.DataBlockedInLabel = new System.Windows.Forms.Label();
            this.DataBlockedOut = new System.Windows.Forms.NumericUpDown();
            this.DataBlockedOutLabel = new System.Windows.Forms.Label();
            this.BytesRecv = new System.Windows.Forms.NumericUpDown();
            this.BytesRecvLabel = new System.Windows.Forms.Label();
            this.BytesSent = new System.Windows.Forms.NumericUpDown();
            this.BytesSentLabel = new System.Windows.Forms.Label();
            this.ItemList = new WindowsClient.Presentation.Controls.CustomListView();
            this.CreationColumn = new System.Windows.Forms.ColumnHeader();
            this.SourceAddressColumn = new System.Windows.Forms.ColumnHeader();
            this.SourcePortColumn = new System.Windows.Forms.ColumnHeader();
            this.DestinationAddressColumn = new System.Windows.Forms.ColumnHeader();
            this.DestinationPortColumn = new System.Windows.Forms.ColumnHeader();
            this.BytesRxColumn = new System.Windows.Forms.ColumnHeader();
            this.BytesTxColumn = new System.Windows.Forms.ColumnHeader();
            this.PacketsTxColumn = new System.Windows.Forms.ColumnHeader();
            this.PacketsRxColumn = new System.Windows.Forms.ColumnHeader();
            this.PacketsTxBlColumn = new System.Windows.Forms.ColumnHeader();
            this.PacketsRxBlColumn = new System.Windows.Forms.ColumnHeader();
            this.PluginColumn = new System.Windows.Forms.ColumnHeader();
            this.TIDColumn = new System.Windows.Forms.ColumnHeader();
            this.ActionBar = new WindowsClient.Presentation.Views.SAActivity.SAThreadsActions();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.Item.SuspendLayout();
            this.Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataBlockedIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataBlockedOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BytesRecv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BytesSent)).BeginInit();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Controls.Add(this.Panel);
            this.Item.Controls.Add(this.ItemList);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Padding = new System.Windows.Forms.Padding(11);
            this.Item.Size = new System.Drawing.Size(780, 286);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            this.Item.Resize += new System.EventHandler(this.Item_Resize);
            // 
            // Panel
            // 
            this.Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel.BackColor = System.Drawing.Color.Transparent;
            this.Panel.Controls.Add(this.DataBlockedIn);
            this.Panel.Controls.Add(this.DataBlockedInLabel);
            this.Panel.Controls.Add(this.DataBlockedOut);
            this.Panel.Controls.Add(this.DataBlockedOutLabel);
            this.Panel.Controls.Add(this.BytesRecv);
            this.Panel.Controls.Add(this.BytesRecvLabel);
            this.Panel.Controls.Add(this.BytesSent);
            this.Panel.Controls.Add(this.BytesSentLabel);
            this.Panel.Location = new System.Drawing.Point(10, 10);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(758, 80);
            this.Panel.TabIndex = 0;
            this.Panel.TabStop = false;
            this.Panel.Text = "Filtro";
            // 
            // DataBlockedIn
            // 
            this.DataBlockedIn.Location = new System.Drawing.Point(380, 50);
            this.DataBlockedIn.Maximum = new decimal(new int[] {
            -1,
            2147483647,
            0,
            0});
            this.DataBlockedIn.Name = "DataBlockedIn";
            this.DataBlockedIn.Size = new System.Drawing.Size(96, 20);
            this.DataBlockedIn.TabIndex = 8;
            this.DataBlockedIn.ValueChanged += new System.EventHandler(this.DataBlockedIn_ValueChanged);
            // 
            // DataBlockedInLabel
            // 
            this.DataBlockedInLabel.Location = new System.Drawing.Point(210, 50);
            this.DataBlockedInLabel.Name = "DataBlockedInLabel";
            this.DataBlockedInLabel.Size = new System.Drawing.Size(170, 20);
            this.DataBlockedInLabel.TabIndex = 7;
            this.DataBlockedInLabel.Text = "Pacotes Bloqueados (Entrada):";
            this.DataBlockedInLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DataBlockedOut
            // 
            this.DataBlockedOut.Location = new System.Drawing.Point(380, 20);
            this.DataBlockedOut.Maximum = new decimal(new int[] {
            -1,
            2147483647,
            0,
            0});
            this.DataBlockedOut.Name = "DataBlockedOut";
            this.DataBlockedOut.Size = new System.Drawing.Size(96, 20);
            this.DataBlockedOut.TabIndex = 4;
            this.DataBlockedOut.ValueChanged += new System.EventHandler(this.DataBlockedOut_ValueChanged);
            // 
            // DataBlockedOutLabel
            // 
            this.DataBlockedOutLabel.Location = new System.Drawing.Point(210, 20);
            this.DataBlockedOutLabel.Name = "DataBlockedOutLabel";
            this.DataBlockedOutLabel.Size = new System.Drawing.Size(170, 20);
            this.DataBlockedOutLabel.TabIndex = 3;
            this.DataBlockedOutLabel.Text = "Pacotes Bloqueados (Saída):";
            this.DataBlockedOutLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BytesRecv
            // 
            this.BytesRecv.Increment = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.BytesRecv.Location = new System.Drawing.Point(110, 50);
            this.BytesRecv.Maximum = new decimal(new int[] {
            -1,
            2147483647,
            0,
            0});
            this.BytesRecv.Name = "BytesRecv";
            this.BytesRecv.Size = new System.Drawing.Size(96, 20);
            this.BytesRecv.TabIndex = 6;
            this.BytesRecv.ValueChanged += new System.EventHandler(this.BytesRecv_ValueChanged);
            // 
            // BytesRecvLabel
            // 
            this.BytesRecvLabel.Location = new System.Drawing.Point(10, 50);
            this.BytesRecvLabel.Name = "BytesRecvLabel";
            this.BytesRecvLabel.Size = new System.Drawing.Size(100, 20);
            this.BytesRecvLabel.TabIndex = 5;
            this.BytesRecvLabel.Text = "Bytes Recebidos:";
            this.BytesRecvLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // BytesSent
            // 
            this.BytesSent.Increment = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.BytesSent.Location = new System.Drawing.Point(110, 20);
            this.BytesSent.Maximum = new decimal(new int[] {
            -1,
            2147483647,
            0,
            0});
            this.BytesSent.Name = "BytesSent";
            this.BytesSent.Size = new System.Drawing.Size(96, 20);
            this.BytesSent.TabIndex = 2;
            this.BytesSent.ValueChanged += new System.EventHandler(this.BytesSent_ValueChanged);
            // 
            // BytesSentLabel
            // 
            this.BytesSentLabel.Location = new System.Drawing.Point(10, 20);
            this.BytesSentLabel.Name = "BytesSentLabel";
            this.BytesSentLabel.Size = new System.Drawing.Size(100, 20);
            this.BytesSentLabel.TabIndex = 1;
            this.BytesSentLabel.Text = "Bytes Enviados:";
            this.BytesSentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ItemList
            // 
            this.ItemList.AllowDrop = true;
            this.ItemList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ItemList.BackgroundImage")));
            this.ItemList.BackgroundImageTiled = true;
            this.ItemList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CreationColumn,
            this.SourceAddressColumn,
            this.SourcePortColumn,
            this.DestinationAddressColumn,
            this.DestinationPortColumn,
            this.BytesRxColumn,
            this.BytesTxColumn,
            this.PacketsTxColumn,
            this.PacketsRxColumn,
            this.PacketsTxBlColumn,
            this.PacketsRxBlColumn,
            this.PluginColumn,
            this.TIDColumn});
            this.ItemList.FullRowSelect = true;
            this.ItemList.GridLines = true;
            this.ItemList.GridState = false;
            this.ItemList.HideSelection = false;
            this.ItemList.Location = new System.Drawing.Point(10, 100);
            this.ItemList.Name = "ItemList";
            this.ItemList.OwnerDraw = true;
            this.ItemList.Size = new System.Drawing.Size(758, 176);
            this.ItemList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ItemList.TabIndex = 9;
            this.ItemList.UseCompatibleStateImageBehavior = false;
            this.ItemList.View = System.Windows.Forms.View.Details;
            this.ItemList.ItemMoved += new WindowsClient.Presentation.Controls.ListItemMovedEventHandler(this.ItemList_ItemMoved);
            this.ItemList.SelectedIndexChanged += new System.EventHandler(this.ItemList_SelectedIndexChanged);
            this.ItemList.ItemAdded += new System.EventHandler<WindowsClient.Presentation.Controls.ItemAddedEventArgs>(this.ItemList_ItemAdded);
            // 
            // CreationColumn
            // 
            this.CreationColumn.DisplayIndex = 1;
            this.CreationColumn.Text = "Criada Em";
            // 
            // SourceAddressColumn
            // 
            this.SourceAddressColumn.DisplayIndex = 2;
            this.SourceAddressColumn.Text = "Endereço Origem";
            // 
            // SourcePortColumn
            // 
            this.SourcePortColumn.DisplayIndex = 3;
            this.SourcePortColumn.Text = "Porta Origem";
            // 
            // DestinationAddressColumn
            // 
            this.DestinationAddressColumn.DisplayIndex = 4;
            this.DestinationAddressColumn.Text = "Endereço Destino";
            // 
            // DestinationPortColumn
            // 
            this.DestinationPortColumn.DisplayIndex = 5;
            this.DestinationPortColumn.Text = "Porta Destino";
            // 
            // BytesRxColumn
            // 
            this.BytesRxColumn.DisplayIndex = 6;
            this.BytesRxColumn.Text = "Bytes Recebidos";
            // 
            // BytesTxColumn
            // 
            this.BytesTxColumn.DisplayIndex = 7;
            this.BytesTxColumn.Text = "Bytes Enviados";
            // 
            // PacketsTxColumn
            // 
            this.PacketsTxColumn.DisplayIndex = 8;
            this.PacketsTxColumn.Text = "Pacotes Enviados";
            // 
            // PacketsRxColumn
            // 
            this.PacketsRxColumn.DisplayIndex = 9;
            this.PacketsRxColumn.Text = "Pacotes Recebidos";
            // 
            // PacketsTxBlColumn
            // 
            this.PacketsTxBlColumn.DisplayIndex = 10;
            this.PacketsTxBlColumn.Text = "Pacotes Bloqueados (Envio)";
            // 
            // PacketsRxBlColumn
            // 
            this.PacketsRxBlColumn.DisplayIndex = 11;
            this.PacketsRxBlColumn.Text = "Pacotes Bloqueados (Recebimento)";
            // 
            // PluginColumn
            // 
            this.PluginColumn.DisplayIndex = 12;
            this.PluginColumn.Text = "Plugin";
            // 
            // TIDColumn
            // 
            this.TIDColumn.DisplayIndex = 0;
            this.TIDColumn.Text = "ID";
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 300);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(780, 36);
            this.ActionBar.TabIndex = 1;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 1000;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // SAThreadsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Controls.Add(this.Item);
            this.Name = "SAThreadsView";
            this.Size = new System.Drawing.Size(800, 346);
            this.Item.ResumeLayout(false);
            this.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataBlockedIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataBlockedOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BytesRecv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BytesSent)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Raised after `CancelThreads` has sent its cancel requests.
        /// </summary>
        public event EventHandler ActionCancelThread;

        public SAThreadsView()
        {
            InitializeComponent();

            // The delegates are kept in fields so that `LeaveView` can unsubscribe the very
            // instances `EnterView` subscribed, and so each handler can re-invoke itself on the UI
            // thread.
            this.myCreatedHandler = new EventHandler<MilaRo.ThreadEventArgs>(ThreadCollection_ThreadCreated);
            this.myDestroyedHandler = new EventHandler<MilaRo.ThreadDestroyedEventArgs>(ThreadCollection_ThreadDestroyed);
            this.myChangedHandler = new EventHandler<MilaRo.ThreadEventArgs>(ThreadCollection_ThreadChanged);

            // Column and list names are assigned before `LoadConfig` runs on the list.
            this.CreationColumn.Name = "CreationColumn";
            this.SourceAddressColumn.Name = "SourceAddressColumn";
            this.SourcePortColumn.Name = "SourcePortColumn";
            this.DestinationAddressColumn.Name = "DestinationAddressColumn";
            this.DestinationPortColumn.Name = "DestinationPortColumn";
            this.BytesRxColumn.Name = "BytesRxColumn";
            this.BytesTxColumn.Name = "BytesTxColumn";
            this.PluginColumn.Name = "PluginColumn";
            this.PacketsTxColumn.Name = "PacketsTxColumn";
            this.PacketsRxColumn.Name = "PacketsRxColumn";
            this.PacketsTxBlColumn.Name = "PacketsTxBlColumn";
            this.PacketsRxBlColumn.Name = "PacketsRxBlColumn";
            this.TIDColumn.Name = "TIDColumn";
            this.ItemList.Name = "ThreadList";
            this.ItemList.LoadConfig();
        }

        /// <summary>
        /// Collection events may be raised off the UI thread. In that case the same handler is
        /// re-run synchronously through `Invoke` with the original arguments, and the early return
        /// keeps the body from running twice. Threads reported as created are highlighted as new.
        /// </summary>
        private void ThreadCollection_ThreadCreated(object sender, ThreadEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(myCreatedHandler, new object[] { sender, e });
                return;
            }

            AddToList(e.Instance, true);
        }

        /// <summary>
        /// Only the thread name is available here, so the row is located by name.
        /// </summary>
        private void ThreadCollection_ThreadDestroyed(object sender, ThreadDestroyedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(myDestroyedHandler, new object[] { sender, e });
                return;
            }

            RemoveFromList(e.ThreadName);
        }

        /// <summary>
        /// Updates an existing row only; a thread with no row is not added here.
        /// </summary>
        private void ThreadCollection_ThreadChanged(object sender, ThreadEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(myChangedHandler, new object[] { sender, e });
                return;
            }

            UpdateList(e.Instance);
        }

        public override void Initialize()
        {
            base.Initialize();

            // Help registration is paired with `UnregisterHelpSupport` in `Terminate`.
            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_atividades.html#listagem");
        }

        public override void Terminate()
        {
            ParentContainer.UnregisterHelpSupport(this);
            base.Terminate();
        }

        public override void EnterView(object[] parameters)
        {
            // Subscriptions and the timer are set up only while `IsActive` is false; an already
            // active view just clears and refills its list.
            if (!IsActive)
            {
                Server.Threads.ThreadChanged += myChangedHandler;
                Server.Threads.ThreadCreated += myCreatedHandler;
                Server.Threads.ThreadDestroyed += myDestroyedHandler;

                tmrUpdate.Enabled = true;
            }

            // Rows are rebuilt afterwards by the worker and by collection events.
            ItemList.Items.Clear();

            // While `isLoading` is set, the four `ValueChanged` handlers skip `ApplyFilter`, so
            // loading the saved thresholds does not filter four separate times.
            isLoading = true;
            BytesRecv.Value = Program.Configuration.UI.ThreadList.Thresholds.BytesRecv;
            BytesSent.Value = Program.Configuration.UI.ThreadList.Thresholds.BytesSent;
            DataBlockedIn.Value = Program.Configuration.UI.ThreadList.Thresholds.DataBlockedIn;
            DataBlockedOut.Value = Program.Configuration.UI.ThreadList.Thresholds.DataBlockedOut;
            isLoading = false;

            // This runs before `base.EnterView`. If `IsActive` is still false at this point,
            // `RefreshView` starts no worker, and the timer tick's `RefreshView` starts it later.
            ApplyFilter();
            EnableOrDisableActions();
            base.EnterView(parameters);
        }

        /// <summary>
        /// At most one worker runs at a time: `myWorker` is non-null while one exists, and the
        /// worker clears it in its `finally` block so a later call can start a new one.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();

            if (myWorker == null && IsActive)
            {
                myWorker = new System.Threading.Thread(new ThreadStart(_WorkerProc));
                myWorker.Name = "ThreadList Refresh Thread for " + Server.RemoteHost;
                myWorker.Start();
            }
        }

        /// <summary>
        /// Loops until an exception, including the `ThreadAbortException` raised by `LeaveView`'s
        /// `Abort`, ends it silently. Each pass refreshes the collection through `WrapServerCall`,
        /// then hands every thread to `AddToList` on the UI thread and sleeps. The list task is
        /// created once and reused on every pass.
        /// </summary>
        private void _WorkerProc()
        {
            AddAllToListDelegate proc = new AddAllToListDelegate(AddAllToList);
            TaskHandler task = null;

            try
            {
                while (true)
                {
                    if (task == null)
                        task = delegate()
                            {
                                Server.Threads.List();
                            };

                    WrapServerCall(task);

                    // `Invoke` blocks until the UI thread has processed each thread. Polled
                    // threads are not highlighted as new, and `AddToList` finds existing rows by
                    // name, so repeated polls update rows instead of duplicating them.
                    foreach (MilaRo.Thread t in Server.Threads)
                        this.Invoke(proc, new object[] { t });

                    // `UpdateInterval` is passed to `Sleep` as milliseconds.
                    System.Threading.Thread.Sleep(Program.Configuration.UI.ThreadList.UpdateInterval);
                }
            }
            catch
            {
            }
            finally
            {
                myWorker = null;
            }
        }

        /// <summary>
        /// Gives `Invoke` a typed single-argument delegate for marshalling `AddToList` with
        /// `highlightIfNew` fixed at false.
        /// </summary>
        private delegate void AddAllToListDelegate(MilaRo.Thread t);
        private void AddAllToList(MilaRo.Thread t)
        {
            AddToList(t, false);
        }

        /// <summary>
        /// Stops the worker first so it cannot invoke `AddToList` after the view has been left,
        /// then disables the timer, unsubscribes and persists the thresholds.
        /// </summary>
        public override object[] LeaveView()
        {
            if (myWorker != null)
            {
                myWorker.Abort();
                // Checked again because the worker's `finally` block sets `myWorker` to null when
                // it ends; `Join` then waits for the thread to finish.
                if (myWorker != null)
                    myWorker.Join();
            }

            tmrUpdate.Enabled = false;

            // Unsubscribing uses the same delegate instances stored in the constructor; it is
            // skipped when there is no server.
            if (Server != null)
            {
                Server.Threads.ThreadChanged -= myChangedHandler;
                Server.Threads.ThreadCreated -= myCreatedHandler;
                Server.Threads.ThreadDestroyed -= myDestroyedHandler;
            }

            // Saved as `long` so that the next `EnterView` restores the same thresholds.
            Program.Configuration.UI.ThreadList.Thresholds.BytesRecv = (long)BytesRecv.Value;
            Program.Configuration.UI.ThreadList.Thresholds.BytesSent = (long)BytesSent.Value;
            Program.Configuration.UI.ThreadList.Thresholds.DataBlockedIn = (long)DataBlockedIn.Value;
            Program.Configuration.UI.ThreadList.Thresholds.DataBlockedOut = (long)DataBlockedOut.Value;

            return base.LeaveView();
        }

        /// <summary>
        /// Returns a name only when exactly one row is selected and that row is not marked
        /// `Removed`; otherwise returns null. The setter clears the selection, then selects every
        /// row whose name matches the value case-sensitively.
        /// </summary>
        public string SelectedItemName
        {
            get
            {
                return ItemList.SelectedItems.Count == 1 && (ItemList.SelectedItems[0] as Controls.CustomListViewItem).State != WindowsClient.Presentation.Controls.ItemStates.Removed ?
                    ItemList.SelectedItems[0].Name :
                    null;
            }
            set
            {
                ItemList.SelectedItems.Clear();

                ListViewItem[] i = ItemList.CaseSensitiveFind(value, false);
                if (i.Length > 0)
                    for (int j = 0; j < i.Length; j++)
                        i[j].Selected = true;
            }
        }

        /// <summary>
        /// Returns -1 when nothing is selected, otherwise the index of the first selected row. The
        /// setter replaces the selection with a single row, and the `Items` indexer throws for an
        /// out-of-range index.
        /// </summary>
        public virtual int SelectedItemIndex
        {
            get
            {
                return ItemList.SelectedItems.Count > 0 ?
                    ItemList.SelectedItems[0].Index : -1;
            }
            set
            {
                ItemList.SelectedItems.Clear();
                ItemList.Items[value].Selected = true;
            }
        }

        public virtual ListView.SelectedIndexCollection SelectedItemIndices
        {
            get
            {
                return ItemList.SelectedIndices;
            }
        }

        public virtual ListView.SelectedListViewItemCollection SelectedItemNames
        {
            get
            {
                return ItemList.SelectedItems;
            }
        }

        /// <summary>
        /// Returns early for a thread below a threshold or when the view is inactive. It then looks
        /// up the row by thread name and creates one if it is missing. The container's text filter
        /// then decides whether the row is shown; an existing row that no longer passes is removed.
        /// A visible row gets fresh data from `ApplyData`, and when `highlightIfNew` is set it is
        /// also marked `Added` with the current time, even if the row already existed.
        /// </summary>
        private void AddToList(MilaRo.Thread t, bool highlightIfNew)
        {
            if (!ValidateFilter(t))
                return;
            if (!IsActive)
                return;

            bool visible = true;

            Controls.CustomListViewItem clvi = null;
            ListViewItem[] s = ItemList.CaseSensitiveFind(t.Name, false);
            if (s.Length > 0)
                clvi = s[0] as Controls.CustomListViewItem;

            if (clvi == null)
            {
                // Thirteen cells, one per column. Only the creation time (for example `05/03
                // 14:07:09`) is filled now; `ApplyData` fills the rest.
                clvi = new Controls.CustomListViewItem(new string[] {
                        t.Creation.ToString("dd/MM HH:mm:ss"),
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        "",
                        ""
                    });
                clvi.Name = t.Name;

                // The row passed to `CheckFilter` here carries only its name and creation time.
                visible = ParentContainer.CheckFilter(clvi);

                if (visible)
                    ItemList.Items.Add(clvi);
            }
            else
                visible = ParentContainer.CheckFilter(clvi);

            if (visible)
            {
                if (highlightIfNew && clvi != null)
                {
                    clvi.State = WindowsClient.Presentation.Controls.ItemStates.Added;
                    clvi.Stamp = DateTime.Now;
                }

                ApplyData(t, clvi);
            }
            else
                ItemList.Items.Remove(clvi);
        }

        /// <summary>
        /// Does not delete the row. It marks the row `Removed` with a timestamp, and the timer
        /// deletes it five seconds later. A row already marked keeps its original stamp, so
        /// repeated destroy events do not restart that countdown. A row with no matching name is
        /// left untouched.
        /// </summary>
        private void RemoveFromList(string name)
        {
            ListViewItem clvi = null;
            foreach (ListViewItem i in ItemList.Items)
            {
                if ((i as Controls.CustomListViewItem).Name == name)
                {
                    clvi = i;
                    break;
                }
            }
            if (clvi != null)
                if (clvi is Controls.CustomListViewItem)
                {
                    Controls.CustomListViewItem c = clvi as Controls.CustomListViewItem;
                    if (c.State != WindowsClient.Presentation.Controls.ItemStates.Removed)
                    {
                        c.Stamp = DateTime.Now;
                        c.State = WindowsClient.Presentation.Controls.ItemStates.Removed;
                    }
                }
                else
                    ItemList.Items.Remove(clvi);
        }

        /// <summary>
        /// Only the first row with the thread's name is updated; nothing happens if that thread's
        /// row is not in the list, for example because it was filtered out.
        /// </summary>
        private void UpdateList(MilaRo.Thread instance)
        {
            ListViewItem[] i = ItemList.CaseSensitiveFind(instance.Name, false);
            if (i.Length > 0)
                ApplyData(instance, i[0] as Controls.CustomListViewItem);
        }

        /// <summary>
        /// Any non-empty container filter marks the row as `SearchResult`, which also replaces an
        /// `Added` highlight; clearing the filter turns `SearchResult` back into `Default`. The
        /// state change happens before the version check, so it applies even when
        /// `CheckVersionNumber` rejects the data and the cells are left unchanged.
        /// </summary>
        private void ApplyData(MilaRo.Thread instance, Controls.CustomListViewItem item)
        {
            if (ParentContainer.GetFilter() != null && ParentContainer.GetFilter() != "")
                item.State = WindowsClient.Presentation.Controls.ItemStates.SearchResult;
            else if (item.State == WindowsClient.Presentation.Controls.ItemStates.SearchResult)
                item.State = WindowsClient.Presentation.Controls.ItemStates.Default;

            if (!item.CheckVersionNumber(instance))
                return;

            item.SubItems[1].Text = instance.SourceAddress;
            item.SubItems[2].Text = instance.SourcePort.ToString();
            item.SubItems[3].Text = instance.DestinationAddress;
            item.SubItems[4].Text = instance.DestinationPort.ToString();
            item.SubItems[5].Text = instance.GetStatistics("bytes-in").ToString();
            item.SubItems[6].Text = instance.GetStatistics("bytes-out").ToString();
            item.SubItems[7].Text = instance.GetStatistics("data-out").ToString();
            item.SubItems[8].Text = instance.GetStatistics("data-in").ToString();
            item.SubItems[9].Text = instance.GetStatistics("data-out-blocked").ToString();
            item.SubItems[10].Text = instance.GetStatistics("data-in-blocked").ToString();

            // Plugin names are de-duplicated in first-seen order, so `["a","b","a"]` is shown as
            // `"a, b"`. A null or empty array is shown as `n/a`.
            if (instance.Plugins != null && instance.Plugins.Length > 0)
            {
                List<string> plugins = new List<string>();

                foreach (string name in instance.Plugins)
                {
                    if (!plugins.Contains(name))
                        plugins.Add(name);
                }

                item.SubItems[11].Text = string.Join(", ", plugins.ToArray());
            }
            else
                item.SubItems[11].Text = "n/a";

            item.SubItems[12].Text = instance.Id.ToString();
        }

        /// <summary>
        /// Each statistic is converted to a string and parsed, so a missing or non-numeric value
        /// counts as 0. A null statistic skips its threshold entirely. For example, a `bytes-in`
        /// value of 500 against a `BytesRecv` threshold of 1024 rejects the thread, while a thread
        /// with no `bytes-in` passes that check.
        /// </summary>
        public bool ValidateFilter(MilaRo.Thread thread)
        {
            long bytesRecv = ParseCount(Convert.ToString(thread.GetStatistics("bytes-in")));

            long bytesSent = ParseCount(Convert.ToString(thread.GetStatistics("bytes-out")));

            long dataBlockedIn = ParseCount(Convert.ToString(thread.GetStatistics("data-in-blocked")));

            long dataBlockedOut = ParseCount(Convert.ToString(thread.GetStatistics("data-out-blocked")));


            if (thread.GetStatistics("bytes-in") != null && bytesRecv < BytesRecv.Value)
                return false;

            if (thread.GetStatistics("bytes-out") != null && bytesSent < BytesSent.Value)
                return false;

            if (thread.GetStatistics("data-in-blocked") != null && dataBlockedIn < DataBlockedIn.Value)
                return false;

            if (thread.GetStatistics("data-out-blocked") != null && dataBlockedOut < DataBlockedOut.Value)
                return false;

            return true;
        }

        /// <summary>
        /// First calls `RefreshView` so the worker runs. The worker re-adds threads that pass the
        /// current thresholds through `AddToList`. Then removes rows whose displayed cells fall
        /// below any threshold. Rows are collected first and removed afterwards, since removing
        /// inside the indexed loop would shift indexes and skip rows. An unfilled cell parses as 0,
        /// so any threshold above 0 removes such a row.
        /// </summary>
        public void ApplyFilter()
        {
            RefreshView();

            List<ListViewItem> remUsers = new List<ListViewItem>();

            for (int i = 0; i < ItemList.Items.Count; i++)
            {
                ListViewItem item = ItemList.Items[i];

                if (ParseCount(item.SubItems[5].Text) < BytesRecv.Value)
                    remUsers.Add(item);
                else if (ParseCount(item.SubItems[6].Text) < BytesSent.Value)
                    remUsers.Add(item);
                else if (ParseCount(item.SubItems[9].Text) < DataBlockedOut.Value)
                    remUsers.Add(item);
                else if (ParseCount(item.SubItems[10].Text) < DataBlockedIn.Value)
                    remUsers.Add(item);
            }

            foreach (ListViewItem item in remUsers)
            {
                ItemList.Items.Remove(item);
            }
        }

        /// <summary>
        /// `TryParse` leaves 0 on failure, so null, empty, non-numeric or overflowing text yields
        /// 0; `"2048"` yields 2048.
        /// </summary>
        private static long ParseCount(string text)
        {
            long value = 0;
            long.TryParse(text, out value);
            return value;
        }

        /// <summary>
        /// Changing a threshold re-filters immediately, except while `EnterView` is loading saved
        /// values.
        /// </summary>
        private void BytesSent_ValueChanged(object sender, EventArgs e)
        {
            if (!isLoading)
                ApplyFilter();
        }

        private void BytesRecv_ValueChanged(object sender, EventArgs e)
        {
            if (!isLoading)
                ApplyFilter();
        }

        /// <summary>
        /// Runs each second. Rows marked `Removed` more than five seconds ago are deleted, and
        /// `Added` rows older than five seconds return to `Default`. For example, a row stamped at
        /// 10:00:00 goes at the first tick after 10:00:05. Rows are collected before removal for
        /// the same index reason as in `ApplyFilter`. The `RefreshView` call then starts a new
        /// worker if the previous one has ended.
        /// </summary>
        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            List<ListViewItem> remUsers = new List<ListViewItem>();

            for (int i = 0; i < ItemList.Items.Count; i++)
            {
                Controls.CustomListViewItem item = ItemList.Items[i] as Controls.CustomListViewItem;
                if (item.State == WindowsClient.Presentation.Controls.ItemStates.Removed)
                {
                    if (item.Stamp.AddSeconds(5) < DateTime.Now)
                        remUsers.Add(item);
                }
                else if (item.State == WindowsClient.Presentation.Controls.ItemStates.Added)
                {
                    if (item.Stamp.AddSeconds(5) < DateTime.Now)
                        item.State = WindowsClient.Presentation.Controls.ItemStates.Default;
                }
            }

            if (remUsers.Count > 0)
                foreach (ListViewItem item in remUsers)
                    ItemList.Items.Remove(item);

            //CHAMADA DO ATUALIZA LISTA
            RefreshView();

            EnableOrDisableActions();
        }

        private void DataBlockedOut_ValueChanged(object sender, EventArgs e)
        {
            if (!isLoading)
                ApplyFilter();
        }

        private void DataBlockedIn_ValueChanged(object sender, EventArgs e)
        {
            if (!isLoading)
                ApplyFilter();
        }

        /// <summary>
        /// Action names other than the two handled here are ignored.
        /// </summary>
        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            switch (e.ActionName)
            {
                case "ThreadCancel": CancelThreads(); break;
                case "ExportToExcel": ExportToExcel(); break;
            }
        }

        /// <summary>
        /// Sends one cancel request per selected row name inside a single `WrapServerCall`, then
        /// raises `ActionCancelThread`. Rows change only when the collection later reports the
        /// change.
        /// </summary>
        public void CancelThreads()
        {
            WrapServerCall(delegate()
            {
                for (int i = 0; i < ItemList.SelectedItems.Count; i++)
                    Server.Threads.Cancel((ItemList.SelectedItems[i] as Controls.CustomListViewItem).Name);
            });

            OnActionCancelThread(new EventArgs());
        }

        /// <summary>
        /// The export action is disabled while the export runs. The export receives the four
        /// threshold values, labelled with the texts shown beside their inputs, together with the
        /// list. `EnableOrDisableActions` afterwards re-enables the action when rows exist.
        /// </summary>
        protected virtual void ExportToExcel()
        {
            ActionBar.DisableAction("ExportToExcel");
            new WindowsClient.Report.ExcelProvider()
            {
                FilterList =
                {
                    { "Bytes Enviados:", BytesSent.Value.ToString() },
                    { "Bytes Recebidos:", BytesRecv.Value.ToString() },
                    { "Pacotes Bloqueados (Saída):", DataBlockedOut.Value.ToString() },
                    { "Pacotes Bloqueados (Entrada):", DataBlockedIn.Value.ToString() }
                }
            }.ExportToExcel(Parent.Parent.Parent.Controls[1].Controls[0].Text, ItemList, true);

            EnableOrDisableActions();
        }

        protected virtual void OnActionCancelThread(EventArgs e)
        {
            // Raised only when there are subscribers.
            if (ActionCancelThread != null)
                ActionCancelThread(this, e);
        }

        private void Item_Resize(object sender, EventArgs e)
        {
            // The list starts 100 px below the panel's top and leaves 10 px at the bottom, so the
            // panel's designer height of 286 gives the list's designer height of 176.
            ItemList.Height = Item.Height - 110;
        }

        /// <summary>
        /// Set by `RefreshView` on the UI thread and cleared by the worker itself, so it is read
        /// and written from both threads.
        /// </summary>
        private System.Threading.Thread myWorker;
        private EventHandler<MilaRo.ThreadEventArgs> myCreatedHandler;
        private EventHandler<MilaRo.ThreadDestroyedEventArgs> myDestroyedHandler;
        private EventHandler<MilaRo.ThreadEventArgs> myChangedHandler;
        /// <summary>
        /// True only while `EnterView` writes the saved thresholds into the inputs.
        /// </summary>
        private bool isLoading;

        private void ItemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableOrDisableActions();
        }

        /// <summary>
        /// Export needs at least one row. Cancel, Enable and Disable need at least one selected
        /// row, and the single- and multiple-selection branches enable the same actions.
        /// </summary>
        private void EnableOrDisableActions()
        {
            if (ItemList.Items.Count > 0)
                ActionBar.EnableAction("ExportToExcel");
            else
                ActionBar.DisableAction("ExportToExcel");

            if (ItemList.SelectedItems.Count == 0)
            {
                ActionBar.DisableAction("ThreadCancel");
                ActionBar.DisableAction("Enable");
                ActionBar.DisableAction("Disable");
            }
            else if (ItemList.SelectedItems.Count == 1)
            {
                ActionBar.EnableAction("ThreadCancel");
                ActionBar.EnableAction("Enable");
                ActionBar.EnableAction("Disable");
            }
            else if (ItemList.SelectedItems.Count > 1)
            {
                ActionBar.EnableAction("ThreadCancel");
                ActionBar.EnableAction("Enable");
                ActionBar.EnableAction("Disable");
            }
        }

        /// <summary>
        /// Adding or moving rows changes the row count and selection, so the action states are
        /// recomputed.
        /// </summary>
        private void ItemList_ItemAdded(object sender, Controls.ItemAddedEventArgs e)
        {
            EnableOrDisableActions();
        }

        private void ItemList_ItemMoved(object sender, Controls.ListItemMovedEventArgs e)
        {
            EnableOrDisableActions();
        }
    }
}
