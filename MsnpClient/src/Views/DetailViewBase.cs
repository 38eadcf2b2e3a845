namespace MsnpClient.Views
{
    /// <summary>
    /// Shared detail screen for a named server object. While an object is shown, it is kept inside
    /// an open transaction so edits can be committed by Apply or discarded by Rollback or on leave.
    /// </summary>
    public class DetailViewBase : WindowsClient.Presentation.Views.ViewBase
    {
        /// <summary>
        /// Server return code treated as "object no longer exists"; rollback tolerates it instead
        /// of failing.
        /// </summary>
        private const int ObjectNotFoundReturnCode = 27;

        // Fields
        protected bool hasChanges;
        /// <summary>
        /// Set while the view writes to the text boxes itself, so TextChanged does not count those
        /// writes as user edits.
        /// </summary>
        protected bool myIsLoading;
        private System.EventHandler actionApplyHandler;
        private System.EventHandler actionCancelHandler;
        /// <summary>
        /// Handlers are built once and kept in fields so the same delegate instances can be
        /// unsubscribed in LeaveView and re-dispatched through Invoke.
        /// </summary>
        protected System.EventHandler<MilaRo.Plugins.Msnp.ObjectEventArgs> myCollectedEventHandler;
        protected System.EventHandler<MilaRo.Plugins.Msnp.ObjectEventArgs> myCreatedEventHandler;
        protected MilaRo.MilaRoObjectBase myObject;
        protected System.EventHandler<MilaRo.Plugins.Msnp.ObjectEventArgs> myChangedEventHandler;
        protected System.EventHandler<MilaRo.Plugins.Msnp.ObjectRenameEventArgs> myRenamedEventHandler;
        protected WindowsClient.Presentation.Controls.CustomPanel Item;
        protected System.Windows.Forms.TabPage ObjectTab;
        protected System.Windows.Forms.Label DescriptionLabel;
        protected System.Windows.Forms.TextBox txtDescription;
        protected System.Windows.Forms.TabControl Info;
        protected WindowsClient.Presentation.Controls.NameTextBox txtName;
        protected System.Windows.Forms.Label ItemHeader;
        protected System.Windows.Forms.Label NameLabel;
        private System.ComponentModel.IContainer components;

        public event System.EventHandler ActionApply
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.actionApplyHandler = (System.EventHandler)System.Delegate.Combine(this.actionApplyHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.actionApplyHandler = (System.EventHandler)System.Delegate.Remove(this.actionApplyHandler, value);
            }
        }

        public event System.EventHandler ActionCancel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.actionCancelHandler = (System.EventHandler)System.Delegate.Combine(this.actionCancelHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.actionCancelHandler = (System.EventHandler)System.Delegate.Remove(this.actionCancelHandler, value);
            }
        }
        public DetailViewBase() // Methods
        {
            this.InitializeComponent();
            this.myCreatedEventHandler = new System.EventHandler<MilaRo.Plugins.Msnp.ObjectEventArgs>(this.Server_ObjectCreated);
            this.myCollectedEventHandler = new System.EventHandler<MilaRo.Plugins.Msnp.ObjectEventArgs>(this.Server_ObjectCollected);
            this.myChangedEventHandler = new System.EventHandler<MilaRo.Plugins.Msnp.ObjectEventArgs>(this.Server_ObjectChanged);
            this.myRenamedEventHandler = new System.EventHandler<MilaRo.Plugins.Msnp.ObjectRenameEventArgs>(this.Server_ObjectRenamed);
            this.myIsLoading = false;
            this.Item.UsePageBackground = true;
        }

        protected MilaRo.Plugins.Msnp.MsnpPlugin Plugin
        {
            get
            {
                MilaRo.Plugins.Msnp.MsnpPlugin plugin = base.Server.Plugins["msnp"].Interface as MilaRo.Plugins.Msnp.MsnpPlugin;
                if (plugin == null)
                {
                    throw new System.InvalidOperationException(WindowsClient.Presentation.LocalizationProvider.GetToken("PluginNotLoadedException"));
                }
                return plugin;
            }
        }

        public string CurrentObjectName
        {
            get
            {
                if (this.myObject != null)
                {
                    return this.myObject.Name;
                }
                return null;
            }
        }

        protected virtual bool ValidateEntryData()
        {
            bool valid = true;
            if (!WindowsClient.Presentation.Views.ViewBase.IsValidName(this.txtName.Text))
            {
                valid = false;
            }
            return valid;
        }

        protected virtual void SetControlEnabled(bool enabled)
        {
            // Internal objects stay read-only whatever the caller asks.
            if ((this.myObject != null) && this.myObject.Internal)
            {
                enabled = false;
            }
            this.txtName.Enabled = enabled;
            this.txtDescription.Enabled = enabled;
        }

        /// <summary>
        /// Requires myObject to be non-null. Clears hasChanges because the boxes now match the
        /// object.
        /// </summary>
        protected virtual void LoadData()
        {
            this.myIsLoading = true;
            this.txtName.Text = this.myObject.Name;
            this.txtDescription.Text = this.myObject.Description;
            this.hasChanges = false;
            this.myIsLoading = false;
        }

        /// <summary>
        /// Subclasses return the named object, or null when it cannot be found; the base finds
        /// nothing.
        /// </summary>
        protected virtual MilaRo.MilaRoObjectBase LoadObjectByName(string name)
        {
            return null;
        }

        public override void ResetView()
        {
            base.ResetView();
            this.myObject = null;
            this.myIsLoading = true;
            this.txtName.Text = "";
            this.txtDescription.Text = "";
            this.myIsLoading = false;
            this.SetControlEnabled(false);
        }

        /// <summary>
        /// A null parameter array clears the screen. An object is shown directly, and a string is
        /// looked up by name. Any other first element leaves the current object as it is.
        /// </summary>
        public override void EnterView(object[] parameters)
        {
            if (parameters == null)
            {
                this.ResetView();
                this.SetControlEnabled(false);
            }
            else if (parameters[0] is MilaRo.MilaRoObjectBase)
            {
                this.myObject = (MilaRo.MilaRoObjectBase)parameters[0];
                // Discard edits left pending from an earlier visit so the screen shows committed
                // values before a new transaction opens.
                if (this.myObject.HasPendingChanges)
                {
                    this.myObject.RollbackTransaction();
                }
                this.LoadData();
                this.myObject.BeginTransaction();
                this.SetControlEnabled(true);
            }
            else if (parameters[0] is string)
            {
                string name = parameters[0] as string;
                base.WrapServerCall(delegate {
                        this.myObject = this.LoadObjectByName(name);
                    });
                // A lookup that failed or found nothing leaves the editors disabled.
                if (this.myObject != null)
                {
                    this.LoadData();
                    this.myObject.BeginTransaction();
                    this.SetControlEnabled(true);
                }
                else
                {
                    this.SetControlEnabled(false);
                }
            }
            // Subscribe only on the first entry; re-entering an active view would otherwise add
            // duplicate handlers.
            if (!base.IsActive)
            {
                this.Plugin.Objects.ObjectChanged += this.myChangedEventHandler;
                this.Plugin.Objects.ObjectCreated += this.myCreatedEventHandler;
                this.Plugin.Objects.ObjectCollected += this.myCollectedEventHandler;
                this.Plugin.Objects.ObjectRenamed += this.myRenamedEventHandler;
            }
            base.EnterView(parameters);
        }

        public override object[] LeaveView()
        {
            // Uncommitted edits are discarded on leave, but only while connected. An object
            // already removed on the server is not an error here.
            base.WrapServerCall(delegate {
                    try
                    {
                        if (((this.myObject != null) && (this.Plugin != null)) && ((base.Server != null) && base.Server.IsConnected))
                        {
                            this.myObject.RollbackTransaction();
                        }
                    }
                    catch (MilaRo.MilaRoException exception)
                    {
                        if ((int)exception.Response.Header.ReturnCode != ObjectNotFoundReturnCode)
                        {
                            throw;
                        }
                    }
                });
            if (this.Plugin != null)
            {
                this.Plugin.Objects.ObjectChanged -= this.myChangedEventHandler;
                this.Plugin.Objects.ObjectCreated -= this.myCreatedEventHandler;
                this.Plugin.Objects.ObjectCollected -= this.myCollectedEventHandler;
                this.Plugin.Objects.ObjectRenamed -= this.myRenamedEventHandler;
            }
            base.LeaveView();
            if (this.myObject != null)
            {
                // The current object is handed back so the caller can pass it to EnterView later.
                return new object[] { this.myObject };
            }
            return null;
        }

        protected virtual void Server_ObjectCreated(object sender, MilaRo.Plugins.Msnp.ObjectEventArgs e)
        {
        }

        protected virtual void Server_ObjectCollected(object sender, MilaRo.Plugins.Msnp.ObjectEventArgs e)
        {
        }

        protected virtual void Server_ObjectChanged(object sender, MilaRo.Plugins.Msnp.ObjectEventArgs e)
        {
            // Server events may arrive off the UI thread; they are re-posted to the UI thread
            // through the same handler.
            if (base.InvokeRequired)
            {
                base.Invoke(this.myChangedEventHandler, new object[] { sender, e });
                return;
            }
            // Reacts only when another session changed this object: the local edit is dropped and
            // the user is warned.
            if ((e.Instance == this.myObject) && (e.Message.Header.From != e.Message.Header.GetHeaderInfo("Event-From")))
            {
                this.Cancel();
                System.Windows.Forms.MessageBox.Show(WindowsClient.Presentation.LocalizationProvider.GetToken("ConcurrentNotification"), "Norlalor", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        protected virtual void Server_ObjectRenamed(object sender, MilaRo.Plugins.Msnp.ObjectRenameEventArgs e)
        {
            if (base.InvokeRequired)
            {
                base.Invoke(this.myRenamedEventHandler, new object[] { sender, e });
                return;
            }
            // Follows a rename only while the box still shows the old name, so an edit the user
            // typed is kept.
            if (this.txtName.Text == e.OldName)
            {
                this.txtName.Text = e.NewName;
            }
        }

        protected virtual void OnActionApply(System.EventArgs e)
        {
            if (this.actionApplyHandler != null)
            {
                this.actionApplyHandler(this, e);
            }
        }

        protected virtual void OnActionCancel(System.EventArgs e)
        {
            if (this.actionCancelHandler != null)
            {
                this.actionCancelHandler(this, e);
            }
        }

        protected virtual void AddObjectToServer(MilaRo.MilaRoObjectBase myObject)
        {
        }

        /// <summary>
        /// Objects not yet on the server are added before commit. A new transaction opens right
        /// after, so the view is always editing inside one. If the server call fails, the screen is
        /// cancelled.
        /// </summary>
        protected virtual void Apply()
        {
            base.WrapServerCall(delegate {
                    if (!this.myObject.IsAttached)
                    {
                        this.AddObjectToServer(this.myObject);
                    }
                    this.myObject.CommitTransaction();
                    this.hasChanges = false;
                    this.myObject.BeginTransaction();
                }, delegate {
                    this.Cancel();
                });
            this.OnActionApply(new System.EventArgs());
            this.SetControlEnabled(true);
            this.ValidateEntryData();
        }

        /// <summary>
        /// Clears the screen and object, then tells listeners the edit was abandoned.
        /// </summary>
        protected virtual void Cancel()
        {
            this.ResetView();
            this.hasChanges = false;
            this.ValidateEntryData();
            this.OnActionCancel(new System.EventArgs());
        }

        /// <summary>
        /// Discards uncommitted edits and reloads the object in a fresh transaction. If the object
        /// is gone on the server, the screen is cleared and no reload is attempted.
        /// </summary>
        protected void Rollback()
        {
            bool keepLoading = true;
            base.WrapServerCall(delegate {
                    try
                    {
                        if (this.myObject != null)
                        {
                            this.myObject.RollbackTransaction();
                        }
                    }
                    catch (MilaRo.MilaRoException exception)
                    {
                        if ((int)exception.Response.Header.ReturnCode != ObjectNotFoundReturnCode)
                        {
                            throw;
                        }
                        keepLoading = false;
                        this.ResetView();
                    }
                });
            this.hasChanges = false;
            // Transaction is reopened before LoadData so later edits fall inside it.
            if (keepLoading && (this.myObject != null))
            {
                this.myObject.BeginTransaction();
                this.LoadData();
            }
            this.ValidateEntryData();
        }

        private void txtName_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.myIsLoading)
            {
                this.hasChanges = true;
                this.ValidateEntryData();
            }
        }

        private void txtDescription_TextChanged(object sender, System.EventArgs e)
        {
            if (!this.myIsLoading)
            {
                this.hasChanges = true;
                this.ValidateEntryData();
            }
        }

        /// <summary>
        /// Name is pushed to the object only when it changed and is valid; an invalid name stays in
        /// the box only.
        /// </summary>
        protected virtual void txtName_Leave(object sender, System.EventArgs e)
        {
            if (((this.myObject != null) && (this.myObject.Name != this.txtName.Text)) && WindowsClient.Presentation.Views.ViewBase.IsValidName(this.txtName.Text))
            {
                this.myObject.Name = this.txtName.Text;
            }
        }

        protected virtual void txtDescription_Leave(object sender, System.EventArgs e)
        {
            if ((this.myObject != null) && (this.myObject.Description != this.txtDescription.Text))
            {
                this.myObject.Description = this.txtDescription.Text;
            }
        }

        private void Item_Resize(object sender, System.EventArgs e)
        {
            // Keeps the header spanning the panel width, less the border, at a fixed height of 23.
            this.ItemHeader.Size = new System.Drawing.Size(this.Item.Width - 3, 23);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void Initialize()
        {
            base.Initialize();
            this.SetControlEnabled(false);
        }

        private void InitializeComponent()
        {
            this.Item = new WindowsClient.Presentation.Controls.CustomPanel();
            this.Info = new System.Windows.Forms.TabControl();
            this.ObjectTab = new System.Windows.Forms.TabPage();
            this.txtName = new WindowsClient.Presentation.Controls.NameTextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.ItemHeader = new System.Windows.Forms.Label();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            base.SuspendLayout();
            this.Item.BackColor = System.Drawing.Color.Transparent;
            this.Item.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.Item.Controls.Add(this.Info);
            this.Item.Controls.Add(this.ItemHeader);
            this.Item.FillColor = System.Drawing.Color.Empty;
            this.Item.Location = new System.Drawing.Point(10, 10);
            this.Item.Name = "Item";
            this.Item.Size = new System.Drawing.Size(380, 240);
            this.Item.TabIndex = 0;
            this.Item.UsePageBackground = true;
            this.Item.Resize += new System.EventHandler(this.Item_Resize);
            this.Info.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.Info.Controls.Add(this.ObjectTab);
            this.Info.Location = new System.Drawing.Point(10, 0x20);
            this.Info.Name = "Info";
            this.Info.SelectedIndex = 0;
            this.Info.Size = new System.Drawing.Size(0x166, 0xc5);
            this.Info.TabIndex = 0;
            this.ObjectTab.Controls.Add(this.txtName);
            this.ObjectTab.Controls.Add(this.txtDescription);
            this.ObjectTab.Controls.Add(this.NameLabel);
            this.ObjectTab.Controls.Add(this.DescriptionLabel);
            this.ObjectTab.Location = new System.Drawing.Point(4, 0x16);
            this.ObjectTab.Name = "ObjectTab";
            this.ObjectTab.Padding = new System.Windows.Forms.Padding(3);
            this.ObjectTab.Size = new System.Drawing.Size(350, 0xab);
            this.ObjectTab.TabIndex = 0;
            this.ObjectTab.Text = "Propriedades";
            this.ObjectTab.UseVisualStyleBackColor = true;
            this.txtName.Enabled = false;
            this.txtName.Location = new System.Drawing.Point(0x40, 8);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(0x128, 20);
            this.txtName.TabIndex = 2;
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtDescription.Location = new System.Drawing.Point(0x40, 40);
            this.txtDescription.MaxLength = 0xff;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(0x128, 20);
            this.txtDescription.TabIndex = 4;
            this.txtDescription.Leave += new System.EventHandler(this.txtDescription_Leave);
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            this.NameLabel.Location = new System.Drawing.Point(0, 8);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(0x40, 0x10);
            this.NameLabel.TabIndex = 1;
            this.NameLabel.Text = "Nome:";
            this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.DescriptionLabel.Location = new System.Drawing.Point(0, 40);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(0x40, 0x10);
            this.DescriptionLabel.TabIndex = 3;
            this.DescriptionLabel.Text = "Descrição:";
            this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ItemHeader.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ItemHeader.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
            this.ItemHeader.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.ItemHeader.Location = new System.Drawing.Point(1, 1);
            this.ItemHeader.Name = "ItemHeader";
            this.ItemHeader.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ItemHeader.Size = new System.Drawing.Size(0x179, 0x18);
            this.ItemHeader.TabIndex = 1;
            this.ItemHeader.Text = "Detalhe";
            this.ItemHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.Item);
            base.Name = "DetailViewBase";
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
