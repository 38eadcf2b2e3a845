/*
 * Shows a fixed-size dialog with a read-only grid of the modules the caller passes in: name,
 * current version, required version and a loaded image. The constructor builds the controls, then
 * binds the list, mapping the four columns by index to the module struct's properties. The close
 * button or Escape dismisses the dialog. The other button starts whatever the "NorlalorDownload"
 * localization token resolves to.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;

namespace WindowsClient.Presentation
{
    public class LoadedModulesWindow : Form
    {
        private IContainer components;
        private Label LoadedModulesLabel;
        private Button btnClose;
        private Button btnCheckUpdates;
        private DataGridView dgvLoadedModules;
        private DataGridViewTextBoxColumn colModule;
        private DataGridViewTextBoxColumn colVersion;
        private DataGridViewTextBoxColumn colRequired;
        private DataGridViewImageColumn colLoaded;

        /// <summary>
        /// Bound directly as the grid's data source, so the grid reads the caller's list.
        /// </summary>
        private List<MainWindow.stLoadedModule> myLoadedModules;

        public LoadedModulesWindow(List<MainWindow.stLoadedModule> loadedModules)
        {
            InitializeComponent();
            myLoadedModules = loadedModules;
            // Must follow InitializeComponent, because LoadDGV indexes columns that exist only
            // after the designer code adds them.
            LoadDGV();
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
            DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle requiredCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle loadedCellStyle = new DataGridViewCellStyle();
            this.dgvLoadedModules = new DataGridView();
            this.LoadedModulesLabel = new Label();
            this.btnClose = new Button();
            this.btnCheckUpdates = new Button();
            this.colModule = new DataGridViewTextBoxColumn();
            this.colVersion = new DataGridViewTextBoxColumn();
            this.colRequired = new DataGridViewTextBoxColumn();
            this.colLoaded = new DataGridViewImageColumn();
            ((ISupportInitialize)(this.dgvLoadedModules)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvLoadedModules
            // 
            this.dgvLoadedModules.AllowUserToAddRows = false;
            this.dgvLoadedModules.AllowUserToDeleteRows = false;
            this.dgvLoadedModules.AllowUserToResizeColumns = false;
            this.dgvLoadedModules.AllowUserToResizeRows = false;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = SystemColors.Control;
            columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Control;
            columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = DataGridViewTriState.False;
            this.dgvLoadedModules.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgvLoadedModules.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLoadedModules.Columns.AddRange(new DataGridViewColumn[] {
                this.colModule,
                this.colVersion,
                this.colRequired,
                this.colLoaded});
            this.dgvLoadedModules.Location = new Point(12, 48);
            this.dgvLoadedModules.Name = "dgvLoadedModules";
            this.dgvLoadedModules.ReadOnly = true;
            rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersStyle.BackColor = SystemColors.Control;
            rowHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowHeadersStyle.ForeColor = SystemColors.WindowText;
            rowHeadersStyle.SelectionBackColor = SystemColors.Control;
            rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgvLoadedModules.RowHeadersDefaultCellStyle = rowHeadersStyle;
            this.dgvLoadedModules.RowHeadersVisible = false;
            this.dgvLoadedModules.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvLoadedModules.ScrollBars = ScrollBars.Horizontal;
            this.dgvLoadedModules.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvLoadedModules.Size = new Size(404, 122);
            this.dgvLoadedModules.TabIndex = 0;
            // 
            // LoadedModulesLabel
            // 
            this.LoadedModulesLabel.Location = new Point(12, 9);
            this.LoadedModulesLabel.Name = "LoadedModulesLabel";
            this.LoadedModulesLabel.Size = new Size(404, 36);
            this.LoadedModulesLabel.TabIndex = 1;
            this.LoadedModulesLabel.Text = "Alguns módulos não puderam ser carregados com sucesso, verifique na listagem abaixo a compatibilidade do seu Norlalor com o servidor MilaRo:";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(266, 176);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Fechar";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnCheckUpdates
            // 
            this.btnCheckUpdates.Location = new Point(88, 176);
            this.btnCheckUpdates.Name = "btnCheckUpdates";
            this.btnCheckUpdates.Size = new Size(133, 23);
            this.btnCheckUpdates.TabIndex = 3;
            this.btnCheckUpdates.Text = "Verificar atualizações";
            this.btnCheckUpdates.UseVisualStyleBackColor = true;
            this.btnCheckUpdates.Click += new EventHandler(this.btnCheckUpdates_Click);
            // 
            // colModule
            // 
            this.colModule.Frozen = true;
            this.colModule.HeaderText = "Modulo";
            this.colModule.Name = "colModule";
            this.colModule.ReadOnly = true;
            this.colModule.Resizable = DataGridViewTriState.False;
            // 
            // colVersion
            // 
            this.colVersion.Frozen = true;
            this.colVersion.HeaderText = "Versão Atual";
            this.colVersion.Name = "colVersion";
            this.colVersion.ReadOnly = true;
            this.colVersion.Resizable = DataGridViewTriState.False;
            // 
            // colRequired
            // 
            requiredCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            requiredCellStyle.WrapMode = DataGridViewTriState.True;
            this.colRequired.DefaultCellStyle = requiredCellStyle;
            this.colRequired.HeaderText = "Requer Versão";
            this.colRequired.Name = "colRequired";
            this.colRequired.ReadOnly = true;
            this.colRequired.Resizable = DataGridViewTriState.False;
            // 
            // colLoaded
            // 
            loadedCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            loadedCellStyle.NullValue = null;
            loadedCellStyle.SelectionBackColor = SystemColors.Control;
            loadedCellStyle.SelectionForeColor = SystemColors.Control;
            this.colLoaded.DefaultCellStyle = loadedCellStyle;
            this.colLoaded.HeaderText = "Carregado";
            this.colLoaded.Name = "colLoaded";
            this.colLoaded.ReadOnly = true;
            this.colLoaded.Resizable = DataGridViewTriState.False;
            // 
            // LoadedModulesWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(428, 208);
            this.Controls.Add(this.btnCheckUpdates);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.LoadedModulesLabel);
            this.Controls.Add(this.dgvLoadedModules);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadedModulesWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Norlalor - Módulos Carregados";
            ((ISupportInitialize)(this.dgvLoadedModules)).EndInit();
            this.ResumeLayout(false);
        }

        private void LoadDGV()
        {
            // Without this the grid would add its own columns for the struct's properties beside
            // the four designer columns.
            this.dgvLoadedModules.AutoGenerateColumns = false;
            this.dgvLoadedModules.DataSource = myLoadedModules;

            // Indexes follow the AddRange order (module, version, required, loaded), so reordering
            // that array changes which property each column shows.
            dgvLoadedModules.Columns[0].DataPropertyName = "Name";
            dgvLoadedModules.Columns[1].DataPropertyName = "CurrentVersion";
            dgvLoadedModules.Columns[2].DataPropertyName = "RequiredVersion";
            dgvLoadedModules.Columns[3].DataPropertyName = "Loaded";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCheckUpdates_Click(object sender, EventArgs e)
        {
            // The resolved token text is the file name handed to Process.Start.
            ProcessStartInfo sInfo = new ProcessStartInfo(LocalizationProvider.GetToken("NorlalorDownload"));
            Process.Start(sInfo);
        }
    }
}
