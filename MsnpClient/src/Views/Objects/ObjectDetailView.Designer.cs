namespace MsnpClient.Views.Objects
{
    partial class ObjectDetailView
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected ObjectDetailActions ActionBar;
        protected System.Windows.Forms.CheckedListBox RefList;
        protected System.Windows.Forms.Button Remove;
        protected System.Windows.Forms.Button Add;
        private System.Windows.Forms.Label ReferencesLabel;
        protected System.Windows.Forms.TabPage DataTab;
        protected System.Windows.Forms.TabPage ReferenceTab;
        protected System.Windows.Forms.ListBox ItemList;
        private System.Windows.Forms.CheckBox SelectedOnly;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de componentes

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ActionBar = new MsnpClient.Views.Objects.ObjectDetailActions();
            this.RefList = new System.Windows.Forms.CheckedListBox();
            this.ItemList = new System.Windows.Forms.ListBox();
            this.Remove = new System.Windows.Forms.Button();
            this.Add = new System.Windows.Forms.Button();
            this.DataTab = new System.Windows.Forms.TabPage();
            this.ReferenceTab = new System.Windows.Forms.TabPage();
            this.SelectedOnly = new System.Windows.Forms.CheckBox();
            this.ReferencesLabel = new System.Windows.Forms.Label();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.DataTab.SuspendLayout();
            this.ReferenceTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Item
            // 
            this.Item.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.Item.Size = new System.Drawing.Size(780, 240);
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            // 
            // NameLabel
            // 
            this.NameLabel.BackColor = System.Drawing.Color.Transparent;
            // 
            // ItemHeader
            // 
            this.ItemHeader.Size = new System.Drawing.Size(777, 23);
            // 
            // Info
            // 
            this.Info.Controls.Add(this.DataTab);
            this.Info.Controls.Add(this.ReferenceTab);
            this.Info.Size = new System.Drawing.Size(758, 197);
            this.Info.Resize += new System.EventHandler(this.Info_Resize);
            this.Info.Controls.SetChildIndex(this.ReferenceTab, 0);
            this.Info.Controls.SetChildIndex(this.DataTab, 0);
            this.Info.Controls.SetChildIndex(this.ObjectTab, 0);
            // 
            // ObjectTab
            // 
            this.ObjectTab.Size = new System.Drawing.Size(750, 171);
            // 
            // ActionBar
            // 
            this.ActionBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionBar.BackColor = System.Drawing.Color.Transparent;
            this.ActionBar.FillColor = System.Drawing.Color.Empty;
            this.ActionBar.Location = new System.Drawing.Point(10, 254);
            this.ActionBar.Name = "ActionBar";
            this.ActionBar.Padding = new System.Windows.Forms.Padding(8);
            this.ActionBar.Size = new System.Drawing.Size(780, 36);
            this.ActionBar.TabIndex = 4;
            this.ActionBar.UsePageBackground = true;
            this.ActionBar.Action += new System.EventHandler<WindowsClient.Presentation.Views.ActionEventArgs>(this.ActionBar_Action);
            // 
            // RefList
            // 
            this.RefList.CheckOnClick = true;
            this.RefList.FormattingEnabled = true;
            this.RefList.IntegralHeight = false;
            this.RefList.Location = new System.Drawing.Point(10, 30);
            this.RefList.Name = "RefList";
            this.RefList.Size = new System.Drawing.Size(330, 110);
            this.RefList.Sorted = true;
            this.RefList.TabIndex = 1;
            // 
            // ItemList
            // 
            this.ItemList.FormattingEnabled = true;
            this.ItemList.HorizontalScrollbar = true;
            this.ItemList.IntegralHeight = false;
            this.ItemList.Location = new System.Drawing.Point(464, 10);
            this.ItemList.Name = "ItemList";
            this.ItemList.Size = new System.Drawing.Size(276, 150);
            this.ItemList.TabIndex = 12;
            this.ItemList.SelectedIndexChanged += new System.EventHandler(this.ItemList_SelectedIndexChanged);
            // 
            // Remove
            // 
            this.Remove.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Remove.Enabled = false;
            this.Remove.Location = new System.Drawing.Point(384, 88);
            this.Remove.Name = "Remove";
            this.Remove.Size = new System.Drawing.Size(68, 20);
            this.Remove.TabIndex = 11;
            this.Remove.Text = "Remover";
            this.Remove.UseVisualStyleBackColor = true;
            // 
            // Add
            // 
            this.Add.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Add.Location = new System.Drawing.Point(384, 64);
            this.Add.Name = "Add";
            this.Add.Size = new System.Drawing.Size(68, 20);
            this.Add.TabIndex = 10;
            this.Add.Text = "Adicionar";
            this.Add.UseVisualStyleBackColor = true;
            // 
            // DataTab
            // 
            this.DataTab.Controls.Add(this.ItemList);
            this.DataTab.Controls.Add(this.Remove);
            this.DataTab.Controls.Add(this.Add);
            this.DataTab.Location = new System.Drawing.Point(4, 22);
            this.DataTab.Name = "DataTab";
            this.DataTab.Padding = new System.Windows.Forms.Padding(3);
            this.DataTab.Size = new System.Drawing.Size(750, 171);
            this.DataTab.TabIndex = 1;
            this.DataTab.Text = "Dados";
            this.DataTab.UseVisualStyleBackColor = true;
            // 
            // ReferenceTab
            // 
            this.ReferenceTab.Controls.Add(this.SelectedOnly);
            this.ReferenceTab.Controls.Add(this.ReferencesLabel);
            this.ReferenceTab.Controls.Add(this.RefList);
            this.ReferenceTab.Location = new System.Drawing.Point(4, 22);
            this.ReferenceTab.Name = "ReferenceTab";
            this.ReferenceTab.Padding = new System.Windows.Forms.Padding(3);
            this.ReferenceTab.Size = new System.Drawing.Size(750, 171);
            this.ReferenceTab.TabIndex = 2;
            this.ReferenceTab.Text = "Referências";
            this.ReferenceTab.UseVisualStyleBackColor = true;
            // 
            // SelectedOnly
            // 
            this.SelectedOnly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectedOnly.Location = new System.Drawing.Point(10, 146);
            this.SelectedOnly.Name = "SelectedOnly";
            this.SelectedOnly.Size = new System.Drawing.Size(330, 20);
            this.SelectedOnly.TabIndex = 2;
            this.SelectedOnly.Text = "Exibir apenas itens selecionados";
            this.SelectedOnly.UseVisualStyleBackColor = true;
            this.SelectedOnly.CheckedChanged += new System.EventHandler(this.SelectedOnly_CheckedChanged);
            // 
            // ReferencesLabel
            // 
            this.ReferencesLabel.Location = new System.Drawing.Point(10, 10);
            this.ReferencesLabel.Name = "ReferencesLabel";
            this.ReferencesLabel.Size = new System.Drawing.Size(730, 20);
            this.ReferencesLabel.TabIndex = 0;
            this.ReferencesLabel.Text = "Selecione os objetos aos quais este objeto se refere:";
            this.ReferencesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ObjectDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ActionBar);
            this.Name = "ObjectDetailView";
            this.Size = new System.Drawing.Size(800, 300);
            this.Controls.SetChildIndex(this.ActionBar, 0);
            this.Controls.SetChildIndex(this.Item, 0);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.DataTab.ResumeLayout(false);
            this.ReferenceTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
