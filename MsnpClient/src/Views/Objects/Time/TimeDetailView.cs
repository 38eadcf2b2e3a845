/*
 * Edits a time object as a list of entries: in relative mode the user picks days of the week,
 * months and a start and end time of day, and in absolute mode a start and end date-time. Add
 * turns the current inputs into a MsnpTimeData, appends it to the MsnpTime and shows it in
 * ItemList. Input handlers call ValidateData to switch Add and Remove on or off, while edits that
 * change the object set hasChanges and call ValidateEntryData to switch Apply and Rollback. The
 * inherited myIsLoading flag is raised while LoadData and ResetView fill controls, so handlers
 * that check it skip their work. The reference tab adds or removes other MsnpTime objects, chosen
 * by IncludeRefInList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MilaRo.Plugins.Msnp;
using WindowsClient.Presentation;
using WindowsClient.Presentation.Controls;

namespace MsnpClient.Views.Objects.Time
{
    /// <summary>
    /// Summary description for TimeDetailView.
    /// </summary>
    public class TimeDetailView : ObjectDetailView
    {
        /// <summary>
        /// Atributo que representa se estah verificado
        /// </summary>
        private bool isChecking;

        /// <summary>
        /// Construtor
        /// </summary>
        public TimeDetailView() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer's two type entries with localized tokens. The order matters, since
        /// ValidateData, AddData and cboType_SelectedIndexChanged treat index 0 as relative and
        /// index 1 as absolute.
        /// </summary>
        public override void Initialize() {
            // Initialize as normal
            base.Initialize();
            // Add items to type box
            cboType.Items.Clear();
            cboType.Items.Add(WindowsClient.Presentation.LocalizationProvider.GetToken("RelativeTime"));
            cboType.Items.Add(WindowsClient.Presentation.LocalizationProvider.GetToken("AbsoluteTime"));
        }

        /// <summary>
        /// Override of Server_ObjectChanged
        /// </summary>
        /// <param name="sender">Objeto remetente</param>
        /// <param name="e">Informamções do evento</param>
        protected override void Server_ObjectChanged(object sender, ObjectEventArgs e) {
            // Check Invokation
            if (InvokeRequired) {
                // Off the UI thread this re-raises the same sender and arguments on the control's
                // thread through the stored handler, and does nothing else here.
                Invoke(myChangedEventHandler, new object[] { sender, e });
            }
            else {
                // Checa int para o objeto correto
                if (e.Instance == myObject && e.Message.Header.From == e.Message.Header.GetHeaderInfo("Event-From")) {
                    // Reloads only when the event concerns the displayed object and the message's
                    // From header equals its Event-From header info; the base handler runs in
                    // either case.
                    LoadData();
                }
                base.Server_ObjectChanged(sender, e);
            }
        }

        /// <summary>
        /// Extends the base toggle to the type selector, the Fixed panel and the relative inputs;
        /// the AllDays and AllMonths boxes are not changed here.
        /// </summary>
        protected override void SetControlEnabled(bool enabled) {
            base.SetControlEnabled(enabled);
            cboType.Enabled = enabled;
            Fixed.Enabled = enabled;
            cblDays.Enabled = enabled;
            cblMonths.Enabled = enabled;
            txtStartTime.Enabled = enabled;
            txtEndDate.Enabled = enabled;
            txtEndTime.Enabled = enabled;
            txtStartDate.Enabled = enabled;
        }

        /// <summary>
        /// Valida os dados informados
        /// </summary>
        /// <returns>Se foram validados com sucesso ou nรฃo</returns>
        protected override bool ValidateEntryData() {
            // Apply is enabled only when base validation passes and there is something to apply:
            // either local edits (hasChanges) or pending changes reported by the object.
            bool returnvalue = base.ValidateEntryData();

            if (returnvalue) {
                if (hasChanges || (myObject != null && myObject.HasPendingChanges)) {
                    ActionBar.EnableAction("Apply");
                }
                else {
                    ActionBar.DisableAction("Apply");
                }
            }
            else {
                ActionBar.DisableAction("Apply");
            }

            // Rollback needs an attached object plus the same change condition. The value returned
            // is the base validation result alone.
            if (myObject != null && myObject.IsAttached) {
                if (hasChanges || (myObject != null && myObject.HasPendingChanges)) {
                    ActionBar.EnableAction("Rollback");
                }
                else {
                    ActionBar.DisableAction("Rollback");
                }
            }
            else {
                ActionBar.DisableAction("Rollback");
            }

            return returnvalue;
        }

        /// <summary>
        /// Carrega os dados
        /// </summary>
        protected override void LoadData() {
            // The base load runs first. myIsLoading then stays true until the end, so handlers
            // that check it skip their work while the lists are rebuilt.
            base.LoadData();
            myIsLoading = true;
            // Create Days
            cblDays.BeginUpdate();
            cblDays.Items.Clear();
            // DayNames holds seven names starting with Sunday, so a list index equals the
            // DayOfWeek value AddData casts it to (0 is Sunday, 6 is Saturday).
            for (int index = 0; index < Application.CurrentCulture.DateTimeFormat.DayNames.Length; index++) {
                cblDays.Items.Add(Capitalize(Application.CurrentCulture.DateTimeFormat.DayNames[index]));
            }
            cblDays.EndUpdate();
            // Create Months
            cblMonths.BeginUpdate();
            cblMonths.Items.Clear();
            // MonthNames has 13 entries, and the last is empty for 12-month calendars. Stopping at
            // Length - 1 keeps 12 months and also keeps the empty name away from Capitalize, which
            // throws on it.
            for (int index = 0; index < Application.CurrentCulture.DateTimeFormat.MonthNames.Length - 1;
                index++) {
                cblMonths.Items.Add(Capitalize(Application.CurrentCulture.DateTimeFormat.MonthNames[index]));
            }
            cblMonths.EndUpdate();
            // Check status
            MsnpTime status = (MsnpTime)myObject;

            // Refreshes Add and Remove for the rebuilt lists before loading is marked finished.
            ValidateData();
            myIsLoading = false;
        }

        /// <summary>
        /// Captializa uma string
        /// </summary>
        /// <param name="text">String a ser capitalizada</param>
        /// <returns>String capitalizada</returns>
        private static string Capitalize(string text) {
            // Uppercases the first character with the current culture and keeps the rest, so
            // "monday" becomes "Monday"; null or empty input throws.
            if (text == null)
                throw new ArgumentNullException("text");

            if (text.Length < 1)
                throw new ArgumentException("Text string must contain " +
                    "at least one character", "text");

            return text.Substring(0, 1).ToUpper() + text.Substring(1);
        }

        /// <summary>
        /// Verifica se uma referencia deve ser incluida
        /// </summary>
        /// <param name="instance">Objeto a ser verificado</param>
        /// <returns>Se deve ser incluido ou nรฃo</returns>
        protected override bool IncludeRefInList(MsnpRelationObject instance) {
            // With no object loaded, every MsnpTime is offered; otherwise the object's own name is
            // excluded, so a time cannot reference itself.
            bool isOther = (myObject == null || (instance.Name != myObject.Name));
            bool isTime = (instance is MsnpTime);

            return (isOther && isTime);
        }

        /// <summary>
        /// Reseta os dados da tela
        /// </summary>
        public override void ResetView() {
            base.ResetView();

            // Suppresses loading-guarded handlers while inputs return to defaults: no checks,
            // start date today, end date tomorrow, start time now and end time one hour later,
            // e.g. 14:05:30 and 15:05:30.
            myIsLoading = true;
            cblDays.BeginUpdate();
            for (int index = 0; index < cblDays.Items.Count; index++) {
                cblDays.SetItemChecked(index, false);
            }
            cblDays.EndUpdate();
            cblMonths.BeginUpdate();
            for (int index = 0; index < cblMonths.Items.Count; index++) {
                cblMonths.SetItemChecked(index, false);
            }
            cblMonths.EndUpdate();
            txtStartDate.Value = DateTime.Today;
            txtEndDate.Value = DateTime.Today.AddDays(1);
            txtStartTime.Text = DateTime.Now.ToString("HH:mm:ss");
            txtEndTime.Text = DateTime.Now.AddHours(1).ToString("HH:mm:ss");
            myIsLoading = false;
            // Set after myIsLoading is cleared, so cboType_SelectedIndexChanged acts on it and
            // shows the Relative panel.
            cboType.SelectedIndex = 0;
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e) {
            if (!myIsLoading) {
                // At most one panel is shown: index 1 shows Fixed, index 0 shows Relative, and any
                // other index, such as -1, hides both.
                Fixed.Visible = (cboType.SelectedIndex == 1);
                Relative.Visible = (cboType.SelectedIndex == 0);
            }
        }

        /// <summary>
        /// Decides whether Add is enabled. Only the relative type is checked, so the absolute type
        /// is always valid. A relative entry passes when both time boxes parse, or any day or
        /// AllDays is selected, or any month or AllMonths is selected. Blank times with Monday
        /// checked therefore still pass.
        /// </summary>
        private bool ValidateData() {
            bool isValid = true;
            switch (cboType.SelectedIndex) {
                case 0: // relative
                    bool hasTime = false;
                    DateTime parsedTime;
                    if (DateTime.TryParse(txtStartTime.Text, out parsedTime) && DateTime.TryParse(txtEndTime.Text, out parsedTime)) {
                        hasTime = true;
                    }
                    if (cblDays.CheckedIndices.Count > 0 || AllDays.Checked) {
                        hasTime = true;
                    }
                    if (cblMonths.CheckedIndices.Count > 0 || AllMonths.Checked) {
                        hasTime = true;
                    }
                    if (!hasTime) {
                        isValid = false;
                    }
                    break;
            }
            if (!isValid) {
                Add.Enabled = false;
            }
            else {
                Add.Enabled = true;
            }
            // Remove follows the ItemList selection and does not depend on whether the inputs are
            // valid.
            if (ItemList.SelectedIndex != -1) {
                Remove.Enabled = true;
            }
            else {
                Remove.Enabled = false;
            }
            return isValid;
        }

        private void Add_Click(object sender, EventArgs e) {
            AddData();
        }

        /// <summary>
        /// Builds one entry from the inputs for the selected type, adds it to the edited MsnpTime
        /// and to ItemList, then clears the inputs for the next entry.
        /// </summary>
        protected void AddData() {
            MsnpTimeData timeData;
            switch (cboType.SelectedIndex) {
                case 0: // relative
                    // The relative case builds a MsnpTimeData of type MsnpTimeTypes.Fixed, while
                    // the absolute case below uses MsnpTimeTypes.Between.
                    timeData = new MsnpTimeData(MsnpTimeTypes.Fixed);
                    for (int index = 0; index < cblDays.Items.Count; index++) {
                        // AllDays adds every listed day whatever is checked; each index is cast
                        // straight to DayOfWeek.
                        if (cblDays.GetItemChecked(index) || AllDays.Checked) {
                            timeData.AddDay((DayOfWeek)index);
                        }
                    }
                    for (int index = 0; index < cblMonths.Items.Count; index++) {
                        if (cblMonths.GetItemChecked(index) || AllMonths.Checked) {
                            timeData.AddMonth((Month)index);
                        }
                    }
                    DateTime startTime = DateTime.MinValue;
                    DateTime endTime = DateTime.MinValue;
                    // TryParse leaves MinValue on failure, so start and end times are set only
                    // when both boxes parse; otherwise the entry carries only days and months.
                    DateTime.TryParse(txtStartTime.Text, out startTime);
                    DateTime.TryParse(txtEndTime.Text, out endTime);
                    if (startTime != DateTime.MinValue && endTime != DateTime.MinValue) {
                        timeData.StartTime = startTime;
                        timeData.EndTime = endTime;
                    }
                    break;
                default: // absolute
                    timeData = new MsnpTimeData(MsnpTimeTypes.Between);
                    timeData.StartTime = txtStartDate.Value;
                    timeData.EndTime = txtEndDate.Value;
                    break;
            }
            ((MsnpTime)myObject).Add(timeData);

            ItemList.Items.Add(new EntryInfo(timeData));
            // Unchecking each item raises ItemCheck, which reruns ValidateData.
            for (int index = 0; index < cblDays.Items.Count; index++) {
                cblDays.SetItemChecked(index, false);
            }
            for (int index = 0; index < cblMonths.Items.Count; index++) {
                cblMonths.SetItemChecked(index, false);
            }
            txtStartTime.Text = "  :  ";
            txtEndTime.Text = "  :  ";
            txtStartDate.Value = DateTime.Today;
            txtEndDate.Value = DateTime.Today.AddDays(1);
            // Marks the view as changed and refreshes Apply and Rollback; the object itself was
            // already changed above.
            hasChanges = true;
            ValidateEntryData();
        }
        private void Remove_Click(object sender, EventArgs e) {
            RemoveData();
        }

        /// <summary>
        /// Expects an ItemList selection, and Remove is only enabled while one exists. EntryInfo
        /// items are removed by their MsnpTimeData, and any other item by its text.
        /// </summary>
        private void RemoveData() {
            if (ItemList.Items[ItemList.SelectedIndex] is EntryInfo) {
                ((MsnpTime)myObject).Remove((MsnpTimeData)((EntryInfo)ItemList.Items[ItemList.SelectedIndex]).Value);
            }
            else {
                ((MsnpTime)myObject).Remove(ItemList.Items[ItemList.SelectedIndex].ToString());
            }
            ItemList.Items.RemoveAt(ItemList.SelectedIndex);
            hasChanges = true;
            // ValidateData refreshes Add and Remove for the new selection, and ValidateEntryData
            // refreshes Apply and Rollback.
            ValidateData();
            ValidateEntryData();
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so the new state is applied at once to
        /// let ValidateData see it in CheckedIndices. isChecking keeps the nested ItemCheck that
        /// SetItemChecked raises from recursing.
        /// </summary>
        private void cblMonths_ItemCheck(object sender, ItemCheckEventArgs e) {
            if (!isChecking) {
                isChecking = true;
                cblMonths.SetItemChecked(e.Index, e.NewValue == CheckState.Checked);
                isChecking = false;
            }
            ValidateData();
        }

        /// <summary>
        /// Same pattern as cblMonths_ItemCheck, applied to the day list.
        /// </summary>
        private void cblDays_ItemCheck(object sender, ItemCheckEventArgs e) {
            if (!isChecking) {
                isChecking = true;
                cblDays.SetItemChecked(e.Index, e.NewValue == CheckState.Checked);
                isChecking = false;
            }
            ValidateData();
        }

        private void txtStartTime_TextChanged(object sender, EventArgs e) {
            ValidateData();
        }

        private void txtEndTime_TextChanged(object sender, EventArgs e) {
            ValidateData();
        }

        private void txtStartDate_ValueChanged(object sender, EventArgs e) {
            ValidateData();
        }

        private void txtEndDate_ValueChanged(object sender, EventArgs e) {
            ValidateData();
        }

        /// <summary>
        /// Handler para a mudanรงa de estado de uma lista de referรชncias
        /// </summary>
        /// <param name="sender">Objeto remetente</param>
        /// <param name="e">Informaรงรตes de evento</param>
        private void RefList_ItemCheck(object sender, ItemCheckEventArgs e) {
            // Skipped during loading, so filling the reference list does not count as an edit.
            // e.NewValue is the state about to be applied, and the referenced MsnpTime is looked
            // up in Plugin.Objects by the item's text.
            if (!myIsLoading) {
                hasChanges = true;
                if (e.NewValue == CheckState.Checked) {
                    ((MsnpTime)myObject).Add(Plugin.Objects[RefList.Items[e.Index] as string] as MsnpTime);
                }
                else {
                    ((MsnpTime)myObject).Remove(Plugin.Objects[RefList.Items[e.Index] as string] as MsnpTime);
                }
                ValidateEntryData();
            }
        }

        /// <summary>
        /// Manipulador de evento de mudanna de seleção de um item na lista
        /// </summary>
        /// <param name="sender">Objeto que está sended manipulado</param>
        /// <param name="e">Informações sobre o evento</param>
        private void ItemList_SelectedIndexChanged(object sender, EventArgs e) {
            Remove.Enabled = (ItemList.SelectedIndex != -1);
        }

        /// <summary>
        /// Manipulador de evento de mudanna de seleção de um item do frame de informaﾃｧﾃｵes
        /// </summary>
        /// <param name="sender">Objeto que estﾃ｡ sended manipulado</param>
        /// <param name="e">Informaﾃｧﾃｵes sobre o evento</param>
        private void Info_SelectedIndexChanged(object sender, EventArgs e) {
            // Points the help for the Info tabs at a topic that matches the selected tab: indexes
            // 1 and 2 get their own anchors, and any other index gets the page itself.
            switch (Info.SelectedIndex) {
                case 1:
                    ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_horarios.html#tipos");
                    break;
                case 2:
                    ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_horarios.html#referencias");
                    break;
                default:
                    ParentContainer.RegisterHelpSupport(this.Info, HelpNavigator.Topic, "manual/msn_horarios.html");
                    break;
            }
        }

        private void AllMonths_CheckedChanged(object sender, EventArgs e) {
            // While AllMonths is checked, the list is disabled and AddData adds every month,
            // whatever is checked in it.
            cblMonths.Enabled = !this.AllMonths.Checked;
            ValidateData();
        }

        private void AllDays_CheckedChanged(object sender, EventArgs e) {
            // While AllDays is checked, the day list is disabled and AddData adds all seven days.
            cblDays.Enabled = !this.AllDays.Checked;
            ValidateData();
        }
        #region "Component Designer generated code"
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        private Label TimeTypeLabel;
        /// <summary>
        /// Panel for the absolute type (start and end date-time); it stays hidden until cboType
        /// selects index 1.
        /// </summary>
        private Panel Fixed;
        private DateTimePicker txtStartDate;
        private Label StartLabel;
        private ComboBox cboType;
        private DateTimePicker txtEndDate;
        private Label EndLabel;
        /// <summary>
        /// Panel for the relative type; it shares Fixed's location and stays hidden until cboType
        /// selects index 0.
        /// </summary>
        private Panel Relative;
        private HourTextBox txtEndTime;
        private HourTextBox txtStartTime;
        private Label EndTimeLabel;
        private Label StartTimeLabel;
        private CheckedListBox cblDays;
        private Label DaysLabel;
        private CheckedListBox cblMonths;
        private Label MonthsLabel;
        private CheckBox AllDays;
        private CheckBox AllMonths;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The type items set here are replaced in Initialize, and both mode
        /// panels start hidden. The date pickers' initial values are overwritten by ResetView, and
        /// the time boxes use the mask 90:90:90 with a blank prompt character.
        /// </summary>
        private void InitializeComponent() {
            this.TimeTypeLabel = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.Fixed = new System.Windows.Forms.Panel();
            this.txtEndDate = new System.Windows.Forms.DateTimePicker();
            this.EndLabel = new System.Windows.Forms.Label();
            this.txtStartDate = new System.Windows.Forms.DateTimePicker();
            this.StartLabel = new System.Windows.Forms.Label();
            this.Relative = new System.Windows.Forms.Panel();
            this.AllDays = new System.Windows.Forms.CheckBox();
            this.AllMonths = new System.Windows.Forms.CheckBox();
            this.cblMonths = new System.Windows.Forms.CheckedListBox();
            this.MonthsLabel = new System.Windows.Forms.Label();
            this.cblDays = new System.Windows.Forms.CheckedListBox();
            this.DaysLabel = new System.Windows.Forms.Label();
            this.txtEndTime = new WindowsClient.Presentation.Controls.HourTextBox();
            this.txtStartTime = new WindowsClient.Presentation.Controls.HourTextBox();
            this.EndTimeLabel = new System.Windows.Forms.Label();
            this.StartTimeLabel = new System.Windows.Forms.Label();
            this.DataTab.SuspendLayout();
            this.ReferenceTab.SuspendLayout();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.Fixed.SuspendLayout();
            this.Relative.SuspendLayout();
            this.SuspendLayout();
            //
            // RefList
            //
            this.RefList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.RefList_ItemCheck);
            //
            // Remove
            //
            this.Remove.TabIndex = 22;
            this.Remove.Click += new System.EventHandler(this.Remove_Click);
            //
            // Add
            //
            this.Add.TabIndex = 21;
            this.Add.Click += new System.EventHandler(this.Add_Click);
            //
            // DataTab
            //
            this.DataTab.Controls.Add(this.cboType);
            this.DataTab.Controls.Add(this.TimeTypeLabel);
            this.DataTab.Controls.Add(this.Relative);
            this.DataTab.Controls.Add(this.Fixed);
            this.DataTab.Controls.SetChildIndex(this.Fixed, 0);
            this.DataTab.Controls.SetChildIndex(this.Relative, 0);
            this.DataTab.Controls.SetChildIndex(this.TimeTypeLabel, 0);
            this.DataTab.Controls.SetChildIndex(this.cboType, 0);
            this.DataTab.Controls.SetChildIndex(this.ItemList, 0);
            this.DataTab.Controls.SetChildIndex(this.Remove, 0);
            this.DataTab.Controls.SetChildIndex(this.Add, 0);
            //
            // ItemList
            //
            this.ItemList.TabIndex = 23;
            this.ItemList.SelectedIndexChanged += new System.EventHandler(this.ItemList_SelectedIndexChanged);
            //
            // ItemHeader
            //
            this.ItemHeader.Text = "Editar horário";
            //
            // Info
            //
            this.Info.SelectedIndexChanged += new System.EventHandler(this.Info_SelectedIndexChanged);
            //
            // TimeTypeLabel
            //
            this.TimeTypeLabel.Location = new System.Drawing.Point(8, 16);
            this.TimeTypeLabel.Name = "TimeTypeLabel";
            this.TimeTypeLabel.Size = new System.Drawing.Size(40, 21);
            this.TimeTypeLabel.TabIndex = 5;
            this.TimeTypeLabel.Text = "Tipo:";
            this.TimeTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cboType
            //
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
                        "Horário fixo",
                        "Intervalo"});
            this.cboType.Location = new System.Drawing.Point(48, 16);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(200, 21);
            this.cboType.TabIndex = 6;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            //
            // Fixed
            //
            this.Fixed.Controls.Add(this.txtEndDate);
            this.Fixed.Controls.Add(this.EndLabel);
            this.Fixed.Controls.Add(this.txtStartDate);
            this.Fixed.Controls.Add(this.StartLabel);
            this.Fixed.Location = new System.Drawing.Point(16, 48);
            this.Fixed.Name = "Fixed";
            this.Fixed.Size = new System.Drawing.Size(352, 112);
            this.Fixed.TabIndex = 2;
            this.Fixed.Visible = false;
            //
            // txtEndDate
            //
            this.txtEndDate.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.txtEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEndDate.Location = new System.Drawing.Point(0, 72);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(232, 20);
            this.txtEndDate.TabIndex = 20;
            this.txtEndDate.Value = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.txtEndDate.ValueChanged += new System.EventHandler(this.txtEndDate_ValueChanged);
            //
            // EndLabel
            //
            this.EndLabel.AutoSize = true;
            this.EndLabel.Location = new System.Drawing.Point(0, 56);
            this.EndLabel.Name = "EndLabel";
            this.EndLabel.Size = new System.Drawing.Size(28, 13);
            this.EndLabel.TabIndex = 19;
            this.EndLabel.Text = "Até:";
            this.EndLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtStartDate
            //
            this.txtStartDate.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.txtStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtStartDate.Location = new System.Drawing.Point(0, 24);
            this.txtStartDate.Name = "txtStartDate";
            this.txtStartDate.Size = new System.Drawing.Size(232, 20);
            this.txtStartDate.TabIndex = 18;
            this.txtStartDate.Value = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.txtStartDate.ValueChanged += new System.EventHandler(this.txtStartDate_ValueChanged);
            //
            // StartLabel
            //
            this.StartLabel.AutoSize = true;
            this.StartLabel.Location = new System.Drawing.Point(0, 8);
            this.StartLabel.Name = "StartLabel";
            this.StartLabel.Size = new System.Drawing.Size(24, 13);
            this.StartLabel.TabIndex = 17;
            this.StartLabel.Text = "De:";
            this.StartLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // Relative
            //
            this.Relative.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.Relative.Controls.Add(this.AllDays);
            this.Relative.Controls.Add(this.AllMonths);
            this.Relative.Controls.Add(this.cblMonths);
            this.Relative.Controls.Add(this.MonthsLabel);
            this.Relative.Controls.Add(this.cblDays);
            this.Relative.Controls.Add(this.DaysLabel);
            this.Relative.Controls.Add(this.txtEndTime);
            this.Relative.Controls.Add(this.txtStartTime);
            this.Relative.Controls.Add(this.EndTimeLabel);
            this.Relative.Controls.Add(this.StartTimeLabel);
            this.Relative.Location = new System.Drawing.Point(16, 48);
            this.Relative.Name = "Relative";
            this.Relative.Size = new System.Drawing.Size(352, 112);
            this.Relative.TabIndex = 9;
            this.Relative.Visible = false;
            //
            // AllDays
            //
            this.AllDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AllDays.Location = new System.Drawing.Point(128, 90);
            this.AllDays.Name = "AllDays";
            this.AllDays.Size = new System.Drawing.Size(120, 20);
            this.AllDays.TabIndex = 12;
            this.AllDays.Text = "Todos os dias";
            this.AllDays.UseVisualStyleBackColor = true;
            this.AllDays.CheckedChanged += new System.EventHandler(this.AllDays_CheckedChanged);
            //
            // AllMonths
            //
            this.AllMonths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.AllMonths.Location = new System.Drawing.Point(0, 90);
            this.AllMonths.Name = "AllMonths";
            this.AllMonths.Size = new System.Drawing.Size(120, 20);
            this.AllMonths.TabIndex = 9;
            this.AllMonths.Text = "Todos os meses";
            this.AllMonths.UseVisualStyleBackColor = true;
            this.AllMonths.CheckedChanged += new System.EventHandler(this.AllMonths_CheckedChanged);
            //
            // cblMonths
            //
            this.cblMonths.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.cblMonths.CheckOnClick = true;
            this.cblMonths.FormattingEnabled = true;
            this.cblMonths.IntegralHeight = false;
            this.cblMonths.Location = new System.Drawing.Point(0, 24);
            this.cblMonths.Name = "cblMonths";
            this.cblMonths.Size = new System.Drawing.Size(120, 66);
            this.cblMonths.TabIndex = 8;
            this.cblMonths.ItemCheck += cblMonths_ItemCheck;
            //
            // MonthsLabel
            //
            this.MonthsLabel.AutoSize = true;
            this.MonthsLabel.Location = new System.Drawing.Point(0, 8);
            this.MonthsLabel.Name = "MonthsLabel";
            this.MonthsLabel.Size = new System.Drawing.Size(41, 13);
            this.MonthsLabel.TabIndex = 7;
            this.MonthsLabel.Text = "Meses:";
            //
            // cblDays
            //
            this.cblDays.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.cblDays.CheckOnClick = true;
            this.cblDays.FormattingEnabled = true;
            this.cblDays.IntegralHeight = false;
            this.cblDays.Location = new System.Drawing.Point(128, 24);
            this.cblDays.Name = "cblDays";
            this.cblDays.Size = new System.Drawing.Size(128, 66);
            this.cblDays.TabIndex = 11;
            this.cblDays.ItemCheck += cblDays_ItemCheck;
            //
            // DaysLabel
            //
            this.DaysLabel.AutoSize = true;
            this.DaysLabel.Location = new System.Drawing.Point(128, 8);
            this.DaysLabel.Name = "DaysLabel";
            this.DaysLabel.Size = new System.Drawing.Size(31, 13);
            this.DaysLabel.TabIndex = 10;
            this.DaysLabel.Text = "Dias:";
            //
            // txtEndTime
            //
            this.txtEndTime.Location = new System.Drawing.Point(264, 64);
            this.txtEndTime.Mask = "90:90:90";
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.PromptChar = ' ';
            this.txtEndTime.Size = new System.Drawing.Size(56, 20);
            this.txtEndTime.TabIndex = 16;
            this.txtEndTime.TextChanged += new System.EventHandler(this.txtEndTime_TextChanged);
            //
            // txtStartTime
            //
            this.txtStartTime.Location = new System.Drawing.Point(264, 24);
            this.txtStartTime.Mask = "90:90:90";
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.PromptChar = ' ';
            this.txtStartTime.Size = new System.Drawing.Size(56, 20);
            this.txtStartTime.TabIndex = 14;
            this.txtStartTime.TextChanged += new System.EventHandler(this.txtStartTime_TextChanged);
            //
            // EndTimeLabel
            //
            this.EndTimeLabel.AutoSize = true;
            this.EndTimeLabel.Location = new System.Drawing.Point(264, 48);
            this.EndTimeLabel.Name = "EndTimeLabel";
            this.EndTimeLabel.Size = new System.Drawing.Size(28, 13);
            this.EndTimeLabel.TabIndex = 15;
            this.EndTimeLabel.Text = "Até:";
            this.EndTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // StartTimeLabel
            //
            this.StartTimeLabel.AutoSize = true;
            this.StartTimeLabel.Location = new System.Drawing.Point(264, 8);
            this.StartTimeLabel.Name = "StartTimeLabel";
            this.StartTimeLabel.Size = new System.Drawing.Size(24, 13);
            this.StartTimeLabel.TabIndex = 13;
            this.StartTimeLabel.Text = "De:";
            this.StartTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // TimeDetailView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TimeDetailView";
            this.DataTab.ResumeLayout(false);
            this.ReferenceTab.ResumeLayout(false);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.Fixed.ResumeLayout(false);
            this.Fixed.PerformLayout();
            this.Relative.ResumeLayout(false);
            this.Relative.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
