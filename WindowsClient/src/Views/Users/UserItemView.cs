/*
 * Edits one user record in a form: a name, a real name, a description, a numeric level and the set
 * of allowed plugins, which is shown as a checked list. EnterView takes either a user object or a
 * user name, which is looked up in Server.Users. It loads the fields through LoadData and then
 * opens a transaction on the object. Leave and ItemCheck handlers copy edits into the object, and
 * the action bar then applies, rolls back, cancels or changes the password. The isLoadingData flag
 * must be set while code fills the controls, so their change handlers do not count that filling as
 * a user edit.
 */
namespace WindowsClient.Presentation.Views.Users
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// View do editor de usuários.
    /// </summary>
    public partial class UserItemView : ViewBase
    {
        /// <summary>
        /// Objeto armazenadodo contendo as informações do usuário.
        /// </summary>
        protected MilaRo.User myObject;

        /// <summary>
        /// Flag para indicar se os dados estão sendo carregados ou não.
        /// </summary>
        protected bool isLoadingData = false;

        /// <summary>
        /// Flag para indicar se o usuário fez alteração ou não.
        /// </summary>
        private bool hasChanges = false;

        /// <summary>
        /// Inicializa uma nova instância de um UserItemView.
        /// </summary>
        public UserItemView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ocorre quando a operação de aplicar alterações é acionada.
        /// </summary>
        public event EventHandler ActionApply;

        /// <summary>
        /// Ocorre quando a operação de cancelar as alterações é acionada.
        /// </summary>
        public event EventHandler ActionCancel;

        /// <summary>
        /// Ocorre quando a operação de trocar a senha é acionada.
        /// </summary>
        public event EventHandler ActionChangePassword;

        /// <summary>
        /// Verifica se os dados informados são válidos e pode habilitar o botão aplicar.
        /// </summary>
        protected virtual bool ValidateEntryData()
        {
            // The result is false only when the user name fails IsValidName; the button states
            // below are refreshed either way.
            bool ret = true;

            if (!IsValidName(this.txtUser.Text)) { ret = false; }

            // Apply needs a valid name plus either an unsaved edit in the form or changes already
            // pending on the object.
            if (ret && (this.hasChanges || myObject.HasPendingChanges)) { this.ActionBar.EnableAction("Apply"); }
            else { this.ActionBar.DisableAction("Apply"); }

            // Rollback is offered only for a user that is already attached, because rolling back a
            // user that was never added has nothing on the server to return to.
            if (myObject != null && myObject.IsAttached && (this.hasChanges || myObject.HasPendingChanges)) { this.ActionBar.EnableAction("Rollback"); }
            else { this.ActionBar.DisableAction("Rollback"); }

            return ret;
        }

        /// <summary>
        /// Obtém o nome do objeto atual.
        /// </summary>
        public string CurrentObjectName
        {
            get
            {
                if (myObject != null) { return myObject.Name; }
                else { return null; }
            }
        }

        /// <summary>
        /// Habilita ou não os controles para edília dos dados.
        /// </summary>
        protected void SetControlEnabled(bool enabled)
        {
            // The user-name box is left out here and handled at the end of the method.
            txtRealName.Enabled = enabled;
            numLevel.Enabled = enabled;
            RefList.Enabled = enabled;
            txtDescription.Enabled = enabled;

            if (enabled)
            {
                ValidateEntryData();

                ActionBar.EnableAction("Cancel");

                if (myObject != null && myObject.IsAttached && (hasChanges || myObject.HasPendingChanges)) { ActionBar.EnableAction("Rollback"); }
                else { ActionBar.DisableAction("Rollback"); }
            }
            else
            {
                ActionBar.DisableAction("Apply");
                ActionBar.DisableAction("Cancel");
                ActionBar.DisableAction("Rollback");
            }

            if (myObject != null)
            {
                // The name can be typed only for a new, unattached user, so an existing user's
                // name cannot be changed in this view.
                txtUser.Enabled = !myObject.IsAttached;

                if (myObject.IsAttached) { ActionBar.EnableAction("ChangePassword"); }
                else { ActionBar.DisableAction("ChangePassword"); }
            }
            else { ActionBar.DisableAction("ChangePassword"); }
        }

        /// <summary>
        /// Carrega os dados no formulário.
        /// </summary>
        protected void LoadData()
        {
            // Set before any control is filled, so the TextChanged, ValueChanged and ItemCheck
            // handlers ignore the writes below and hasChanges stays false.
            this.isLoadingData = true;
            this.hasChanges = false;

            try
            {
                RefList.BeginUpdate();

                // The list is rebuilt from the server's plugin list each time, so check marks from
                // a previously loaded user do not carry over.
                RefList.Items.Clear();
                LoadRefList();

                txtUser.Text = myObject.Name;
                txtRealName.Text = myObject.RealName;
                txtDescription.Text = myObject.Description;
                // The level is clamped to the spinner maximum of 65535 set in the designer. For
                // example, a stored level of 70000 shows as 65535.
                numLevel.Value = myObject.Level < numLevel.Maximum ? myObject.Level : numLevel.Maximum;

                // The list is sorted, so items are found by name rather than by position. A plugin
                // the user holds that the server does not list is skipped.
                foreach (string s in myObject.Plugins)
                {
                    int i = RefList.Items.IndexOf(s);
                    if (i > -1) { RefList.SetItemChecked(i, true); }
                }

                RefList.EndUpdate();

                // The filter is applied after the check marks are set, because CleanRefList keeps
                // only the items that are checked.
                if (SelectedOnly.Checked) { CleanRefList(); }

                SetControlEnabled(true);
            }
            finally { this.isLoadingData = false; }
        }

        /// <summary>
        /// Remove todos os itens que não estão selecionados.
        /// </summary>
        private void CleanRefList()
        {
            // The loop runs backwards so that each removal only shifts items that have already
            // been visited. With three items where only the middle one is checked, index 2 is
            // removed, then index 0, and the checked item remains.
            for (int i = RefList.Items.Count - 1; i >= 0; i--)
            {
                if (!RefList.GetItemChecked(i)) { RefList.Items.RemoveAt(i); }
            }
        }

        /// <summary>
        /// Carrega a lista com os plugins.
        /// </summary>
        private void LoadRefList()
        {
            // Only names not already in the list are added. After the selected-only filter is
            // turned off, the checked items keep their marks and the missing plugins come back
            // unchecked.
            WrapServerCall(
                delegate()
                {
                    foreach (MilaRo.Plugin p in Server.Plugins)
                    {
                        string s = p.Name;
                        int i = -1;

                        i = RefList.Items.IndexOf(p.Name);
                        if (i == -1) { RefList.Items.Add(s); }
                    }
                });
        }

        /// <summary>
        /// Executa a ação de aplicar as alterações.
        /// </summary>
        /// <param name="e">Os dados da página.</param>
        protected virtual void OnActionApply(EventArgs e)
        {
            if (this.ActionApply != null) { ActionApply(this, e); }
        }

        /// <summary>
        /// Executa a ação de cancelar as alterações.
        /// </summary>
        /// <param name="e">Os dados da página.</param>
        protected virtual void OnActionCancel(EventArgs e)
        {
            if (this.ActionCancel != null) { ActionCancel(this, e); }
        }

        /// <summary>
        /// Executa a ação de trocar a senha.
        /// </summary>
        /// <param name="e">Os dados da página.</param>
        protected virtual void OnActionChangePassword(EventArgs e)
        {
            if (this.ActionChangePassword != null) { ActionChangePassword(this, e); }
        }

        #region ViewBase Overrides

        /// <summary>
        /// Reseta o estado da view deixando-a pronta para aceitar alterações.
        /// </summary>
        public override void ResetView()
        {
            // isLoadingData keeps the field clearing below from being recorded as user edits.
            isLoadingData = true;

            txtUser.Text = "";
            txtRealName.Text = "";
            txtDescription.Text = "";
            numLevel.Value = 0;
            RefList.Items.Clear();

            WrapServerCall(delegate()
            {
                // Any open transaction is dropped before the object reference is released. A
                // MilaRoException with return code 27 is swallowed, and every other code is
                // rethrown.
                try { if (myObject != null) { myObject.RollbackTransaction(); } }
                catch (MilaRo.MilaRoException ex)
                {
                    if (ex.Response.Header.ReturnCode != 27) { throw; }
                }
            });

            myObject = null;

            SetControlEnabled(false);

            isLoadingData = false;
        }

        /// <summary>
        /// Inicializa a view.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            SetControlEnabled(false);
        }

        /// <summary>
        /// Executa operacoes para a saida da view atual.
        /// </summary>
        /// <returns>Os parametros serem passados.</returns>
        public override object[] LeaveView()
        {
            // The rollback is tried only while the server is connected. Return code 27 is ignored
            // here as it is in ResetView.
            WrapServerCall(delegate()
            {
                try
                {
                    if (myObject != null && Server != null && Server.IsConnected)
                    {
                        myObject.RollbackTransaction();
                    }
                }
                catch (MilaRo.MilaRoException ex)
                {
                    if (ex.Response.Header.ReturnCode != 27) { throw; }
                }
            });

            return base.LeaveView();
        }

        /// <summary>
        /// Executa operaçõess para a entrada da view atual.
        /// </summary>
        /// <param name="parameters">Os parametros recebidos da inicializacao.</param>
        public override void EnterView(object[] parameters)
        {
            // A null parameter array clears the form and leaves every editing control disabled.
            if (parameters == null) { ResetView(); SetControlEnabled(false); }
            else if (parameters[0] is MilaRo.User)
            {
                myObject = parameters[0] as MilaRo.User;

                // LoadData runs before BeginTransaction, so reading the fields happens outside the
                // new transaction.
                LoadData();

                myObject.BeginTransaction();

                SetControlEnabled(true);
            }
            else if (parameters[0] is string)
            {
                String name = parameters[0] as String;

                // The user is fetched by name inside WrapServerCall, and the same
                // load-then-transaction order is used as for a User argument.
                WrapServerCall(delegate() { myObject = Server.Users[name]; });

                LoadData();

                myObject.BeginTransaction();

                SetControlEnabled(true);
            }

            base.EnterView(parameters);
        }

        #endregion

        private void Cancel()
        {
            // ResetView rolls back the transaction and clears myObject before listeners are told
            // about the cancel.
            this.ResetView();

            this.hasChanges = false;

            this.OnActionCancel(new EventArgs());
        }

        private void Rollback()
        {
            bool keepLoading = true;

            // When rollback fails with code 27, the view is reset and keepLoading blocks the
            // reload below. ResetView also sets myObject to null, so the reload would not run in
            // any case.
            WrapServerCall(delegate()
            {
                try { if (myObject != null) { myObject.RollbackTransaction(); } }
                catch (MilaRo.MilaRoException ex)
                {
                    if (ex.Response.Header.ReturnCode != 27) { throw; }
                    else
                    {
                        keepLoading = false;

                        this.ResetView();
                    }
                }
            });

            this.hasChanges = false;

            if (keepLoading && myObject != null)
            {
                // A new transaction is opened before reloading, so the form shows the rolled-back
                // values and further edits are tracked again.
                myObject.BeginTransaction();

                LoadData();
            }
        }

        private void Apply()
        {
            DialogResult rst = DialogResult.Cancel;

            TaskHandler wHnd = null;
            TaskHandler erHnd = null;

            // The password dialog exists only for a new user. For an attached user wnd is null,
            // and the using statement accepts a null resource without disposing it.
            using (ChangePasswordWindow wnd = myObject.IsAttached ? null : new ChangePasswordWindow())
            {
                if (!myObject.IsAttached)
                {
                    rst = wnd.ShowDialog();
                }

                // An attached user is committed directly. A new user goes ahead only if the dialog
                // closed with OK.
                if (myObject.IsAttached || (rst == DialogResult.OK))
                {
                    if (wHnd == null)
                    {
                        // A new user is first added to the server with the chosen password and
                        // then committed. A fresh transaction is opened right after the commit so
                        // that later edits are tracked.
                        wHnd = delegate()
                        {
                            if (!myObject.IsAttached)
                            {
                                string pwd = wnd.Password;

                                Server.Users.Add(myObject, pwd);
                            }

                            myObject.CommitTransaction();

                            this.hasChanges = false;

                            myObject.BeginTransaction();

                            this.SetControlEnabled(true);

                            this.OnActionApply(new EventArgs());
                        };
                    }

                    // erHnd is passed as WrapServerCall's second delegate and resets the view
                    // through Cancel.
                    if (erHnd == null)
                    { erHnd = delegate() { this.Cancel(); }; }

                    WrapServerCall(wHnd, erHnd);
                }
            }
        }

        private void ChangePassword()
        {
            DialogResult rst = DialogResult.Cancel;
            TaskHandler hnd = null;

            using (ChangePasswordWindow wnd = new ChangePasswordWindow())
            {
                // The dialog is shown even for an unattached user, but the password is only set
                // when the user is attached and the dialog returns OK.
                rst = wnd.ShowDialog();

                if (myObject.IsAttached && (rst == DialogResult.OK))
                {
                    if (hnd == null)
                    {
                        hnd = delegate()
                        {
                            // The new password is committed immediately, together with any other
                            // pending edits, and a new transaction is then opened.
                            myObject.SetPassword(wnd.Password);
                            myObject.CommitTransaction();
                            myObject.BeginTransaction();

                            this.SetControlEnabled(true);

                            this.OnActionChangePassword(new EventArgs());
                        };
                    }

                    WrapServerCall(hnd);
                }
            }
        }

        private void ActionBar_Action(object sender, ActionEventArgs e)
        {
            // Names that match no case are ignored.
            switch (e.ActionName)
            {
                case "Apply":
                    Apply();
                    break;
                case "Cancel":
                    Cancel();
                    break;
                case "ChangePassword":
                    ChangePassword();
                    break;
                case "Rollback":
                    Rollback();
                    break;
            }
        }

        private void txtUser_TextChanged(object sender, EventArgs e)
        {
            // Edits count only when they come from the user, not from LoadData or ResetView.
            if (!isLoadingData)
            {
                this.hasChanges = true;

                ValidateEntryData();
            }
        }

        private void txtRealName_TextChanged(object sender, EventArgs e)
        {
            if (!isLoadingData)
            {
                this.hasChanges = true;

                ValidateEntryData();
            }
        }

        private void numLevel_ValueChanged(object sender, EventArgs e)
        {
            if (!isLoadingData)
            {
                this.hasChanges = true;

                ValidateEntryData();
            }
        }

        private void txtUser_Leave(object sender, EventArgs e)
        {
            // The name is written to the object only when leaving the box with non-empty text that
            // differs from the current name. Clearing the box therefore leaves the stored name as
            // it was.
            if (myObject != null && txtUser.Text != "" && txtUser.Text != myObject.Name)
            {
                myObject.Name = txtUser.Text;
            }
        }

        private void txtRealName_Leave(object sender, EventArgs e)
        {
            // The same rule applies as for the name: an empty box does not clear the stored real
            // name.
            if (txtRealName.Text != "" && txtRealName.Text != myObject.RealName)
            {
                myObject.RealName = txtRealName.Text;
            }
        }

        private void numLevel_Leave(object sender, EventArgs e)
        {
            if (myObject.Level != numLevel.Value)
            {
                // The value fits in an int because the spinner maximum is 65535.
                myObject.Level = (int)numLevel.Value;
            }
        }

        private void Item_Resize(object sender, EventArgs e)
        {
            // The header is kept 3 pixels narrower than the panel. For example, a 780-pixel panel
            // gives a 777-pixel header.
            ItemHeader.Width = Item.Width - 3;
        }

        private void RefList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the check state changes, so the new state is read from
            // e.NewValue. The isLoadingData guard keeps the SetItemChecked calls in LoadData from
            // adding plugins to the object again.
            if (!isLoadingData)
            {
                if (e.NewValue == CheckState.Checked) { myObject.AddPlugin(RefList.Items[e.Index] as string); }
                else { myObject.RemovePlugin(RefList.Items[e.Index] as string); }
                hasChanges = true;
                ValidateEntryData();
            }
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            if (!isLoadingData)
            {
                this.hasChanges = true;

                ValidateEntryData();
            }
        }

        private void txtDescription_Leave(object sender, EventArgs e)
        {
            if (txtDescription.Text != "" && txtDescription.Text != myObject.Description)
            {
                myObject.Description = txtDescription.Text;
            }
        }

        private void Info_Resize(object sender, EventArgs e)
        {
            // The list height follows the tab control with an 87-pixel offset. A 197-pixel tab
            // control gives the designer's list height of 110. At 97 pixels or less the list is
            // left as it is.
            if (Info.Height > 97) { RefList.Height = Info.Height - 87; }
        }

        private void SelectedOnly_CheckedChanged(object sender, EventArgs e)
        {
            // BeginUpdate and EndUpdate bracket the change so the list repaints once after items
            // are removed or re-added.
            RefList.BeginUpdate();

            if (SelectedOnly.Checked)
            {
                CleanRefList();
            }
            else { LoadRefList(); }

            RefList.EndUpdate();
        }
    }
}
