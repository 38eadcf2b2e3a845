namespace MsnpClient.Views.Objects.Expr
{
    partial class ExprDetailView
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtContent;
        private System.Windows.Forms.Label ContentLabel;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label TimeTypeLabel;
        private System.Windows.Forms.GroupBox Placement;
        private System.Windows.Forms.CheckBox Body;
        private System.Windows.Forms.CheckBox FileName;
        private System.Windows.Forms.GroupBox Modifiers;
        private System.Windows.Forms.CheckBox CaseSensitive;
        private System.Windows.Forms.CheckBox NewLine;
        private System.Windows.Forms.CheckBox Invert;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.ContentLabel = new System.Windows.Forms.Label();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.TimeTypeLabel = new System.Windows.Forms.Label();
            this.Modifiers = new System.Windows.Forms.GroupBox();
            this.CaseSensitive = new System.Windows.Forms.CheckBox();
            this.NewLine = new System.Windows.Forms.CheckBox();
            this.Invert = new System.Windows.Forms.CheckBox();
            this.Placement = new System.Windows.Forms.GroupBox();
            this.Body = new System.Windows.Forms.CheckBox();
            this.FileName = new System.Windows.Forms.CheckBox();
            this.DataTab.SuspendLayout();
            this.ReferenceTab.SuspendLayout();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.Modifiers.SuspendLayout();
            this.Placement.SuspendLayout();
            this.SuspendLayout();
            // 
            // RefList
            // 
            this.RefList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.RefList_ItemCheck);
            // 
            // Remove
            // 
            this.Remove.TabIndex = 18;
            this.Remove.Click += new System.EventHandler(this.Remove_Click);
            // 
            // Add
            // 
            this.Add.TabIndex = 17;
            this.Add.Click += new System.EventHandler(this.Add_Click);
            // 
            // DataTab
            // 
            this.DataTab.Controls.Add(this.Placement);
            this.DataTab.Controls.Add(this.Modifiers);
            this.DataTab.Controls.Add(this.cboType);
            this.DataTab.Controls.Add(this.TimeTypeLabel);
            this.DataTab.Controls.Add(this.txtContent);
            this.DataTab.Controls.Add(this.ContentLabel);
            this.DataTab.Controls.SetChildIndex(this.ContentLabel, 0);
            this.DataTab.Controls.SetChildIndex(this.txtContent, 0);
            this.DataTab.Controls.SetChildIndex(this.Add, 0);
            this.DataTab.Controls.SetChildIndex(this.Remove, 0);
            this.DataTab.Controls.SetChildIndex(this.ItemList, 0);
            this.DataTab.Controls.SetChildIndex(this.TimeTypeLabel, 0);
            this.DataTab.Controls.SetChildIndex(this.cboType, 0);
            this.DataTab.Controls.SetChildIndex(this.Modifiers, 0);
            this.DataTab.Controls.SetChildIndex(this.Placement, 0);
            // 
            // ItemList
            // 
            this.ItemList.TabIndex = 19;
            // 
            // ItemHeader
            // 
            this.ItemHeader.Text = "Editar expressão";
            // 
            // Info
            // 
            this.Info.SelectedIndexChanged += new System.EventHandler(this.Info_SelectedIndexChanged);
            // 
            // ContentLabel
            // 
            this.ContentLabel.Location = new System.Drawing.Point(8, 48);
            this.ContentLabel.Name = "ContentLabel";
            this.ContentLabel.Size = new System.Drawing.Size(64, 21);
            this.ContentLabel.TabIndex = 7;
            this.ContentLabel.Text = "Conteúdo:";
            this.ContentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtContent
            // 
            this.txtContent.Location = new System.Drawing.Point(72, 48);
            this.txtContent.Name = "txtContent";
            this.txtContent.Size = new System.Drawing.Size(200, 20);
            this.txtContent.TabIndex = 8;
            this.txtContent.TextChanged += new System.EventHandler(this.txtContent_TextChanged);
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
            "Horário fixo",
            "Intervalo"});
            this.cboType.Location = new System.Drawing.Point(72, 16);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(200, 21);
            this.cboType.TabIndex = 6;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged_1);
            // 
            // TimeTypeLabel
            // 
            this.TimeTypeLabel.Location = new System.Drawing.Point(8, 16);
            this.TimeTypeLabel.Name = "TimeTypeLabel";
            this.TimeTypeLabel.Size = new System.Drawing.Size(64, 21);
            this.TimeTypeLabel.TabIndex = 5;
            this.TimeTypeLabel.Text = "Tipo:";
            this.TimeTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Modifiers
            // 
            this.Modifiers.Controls.Add(this.CaseSensitive);
            this.Modifiers.Controls.Add(this.NewLine);
            this.Modifiers.Controls.Add(this.Invert);
            this.Modifiers.Location = new System.Drawing.Point(10, 78);
            this.Modifiers.Name = "Modifiers";
            this.Modifiers.Size = new System.Drawing.Size(220, 82);
            this.Modifiers.TabIndex = 9;
            this.Modifiers.TabStop = false;
            this.Modifiers.Text = "Modificadores";
            // 
            // CaseSensitive
            // 
            this.CaseSensitive.AutoSize = true;
            this.CaseSensitive.Location = new System.Drawing.Point(10, 20);
            this.CaseSensitive.Name = "CaseSensitive";
            this.CaseSensitive.Size = new System.Drawing.Size(187, 17);
            this.CaseSensitive.TabIndex = 10;
            this.CaseSensitive.Text = "Diferenciar maiúsculas/minúsculas";
            this.CaseSensitive.UseVisualStyleBackColor = true;
            // 
            // NewLine
            // 
            this.NewLine.AutoSize = true;
            this.NewLine.Location = new System.Drawing.Point(10, 60);
            this.NewLine.Name = "NewLine";
            this.NewLine.Size = new System.Drawing.Size(126, 17);
            this.NewLine.TabIndex = 12;
            this.NewLine.Text = "Considera nova linha";
            this.NewLine.UseVisualStyleBackColor = true;
            // 
            // Invert
            // 
            this.Invert.AutoSize = true;
            this.Invert.Location = new System.Drawing.Point(10, 40);
            this.Invert.Name = "Invert";
            this.Invert.Size = new System.Drawing.Size(62, 17);
            this.Invert.TabIndex = 11;
            this.Invert.Text = "Inverte";
            this.Invert.UseVisualStyleBackColor = true;
            // 
            // Placement
            // 
            this.Placement.Controls.Add(this.Body);
            this.Placement.Controls.Add(this.FileName);
            this.Placement.Location = new System.Drawing.Point(240, 78);
            this.Placement.Name = "Placement";
            this.Placement.Size = new System.Drawing.Size(130, 82);
            this.Placement.TabIndex = 13;
            this.Placement.TabStop = false;
            this.Placement.Text = "Local";
            // 
            // Body
            // 
            this.Body.AutoSize = true;
            this.Body.Checked = true;
            this.Body.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Body.Location = new System.Drawing.Point(10, 20);
            this.Body.Name = "Body";
            this.Body.Size = new System.Drawing.Size(55, 17);
            this.Body.TabIndex = 14;
            this.Body.Text = "Corpo";
            this.Body.UseVisualStyleBackColor = true;
            // 
            // FileName
            // 
            this.FileName.AutoSize = true;
            this.FileName.Location = new System.Drawing.Point(10, 40);
            this.FileName.Name = "FileName";
            this.FileName.Size = new System.Drawing.Size(107, 17);
            this.FileName.TabIndex = 16;
            this.FileName.Text = "Nome de arquivo";
            this.FileName.UseVisualStyleBackColor = true;
            // 
            // ExprDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExprDetailView";
            this.DataTab.ResumeLayout(false);
            this.DataTab.PerformLayout();
            this.ReferenceTab.ResumeLayout(false);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.Modifiers.ResumeLayout(false);
            this.Modifiers.PerformLayout();
            this.Placement.ResumeLayout(false);
            this.Placement.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
