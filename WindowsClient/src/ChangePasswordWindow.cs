using System.Drawing;
using System.Windows.Forms;

namespace WindowsClient.Presentation
{
    /// <summary>
    /// Asks a new password twice; OK closes it only when both entries agree.
    /// </summary>
    public class ChangePasswordWindow : Form
    {
        private TextBox txtPassword;
        private TextBox txtConfirm;

        public ChangePasswordWindow()
        {
            Label lblPassword = new Label();
            lblPassword.Name = "lblPassword";
            lblPassword.Text = "Nova senha:";
            lblPassword.Location = new Point(12, 15);
            lblPassword.AutoSize = true;
            Label lblConfirm = new Label();
            lblConfirm.Name = "lblConfirm";
            lblConfirm.Text = "Confirmação:";
            lblConfirm.Location = new Point(12, 45);
            lblConfirm.AutoSize = true;
            txtPassword = new TextBox();
            txtPassword.Name = "txtPassword";
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.Location = new Point(110, 12);
            txtPassword.Width = 170;
            txtConfirm = new TextBox();
            txtConfirm.Name = "txtConfirm";
            txtConfirm.UseSystemPasswordChar = true;
            txtConfirm.Location = new Point(110, 42);
            txtConfirm.Width = 170;
            Button btnOk = new Button();
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.Location = new Point(124, 80);
            btnOk.Click += delegate
            {
                if (txtPassword.Text == txtConfirm.Text)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(LocalizationProvider.GetToken("PasswordMismatch"), "Norlalor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            };
            Button btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancelar";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(205, 80);
            this.Controls.AddRange(new Control[] { lblPassword, txtPassword, lblConfirm, txtConfirm, btnOk, btnCancel });
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.Name = "ChangePasswordWindow";
            this.Text = "Alterar senha";
            this.ClientSize = new Size(295, 115);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            LocalizationProvider.Configure(this);
        }

        public string Password
        {
            get { return txtPassword.Text; }
        }
    }
}
