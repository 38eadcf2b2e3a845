/*
 * Shows a crash notice and builds a plain-text error report from an exception chain. The
 * constructor that takes an exception writes the program version, then UnfoldException adds one
 * block per exception, from innermost to outermost. The report is kept in a field and is only
 * displayed when the user clicks the link, which opens it in a TextWindow. The two buttons set
 * DialogResult to Cancel or Retry, so the caller reads the user's choice from the modal result.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace WindowsClient.Presentation {

    public class ExceptionWindow : Form {

        /// <summary>
        /// Built once by the exception constructor and read only by ViewLink_LinkClicked.
        /// </summary>
        private string report;

        /// <summary>
        /// Stays null unless the designer adds components, so Dispose skips it in that case.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button SendReport;
        private System.Windows.Forms.Panel Header;
        private System.Windows.Forms.PictureBox Separator;
        private System.Windows.Forms.Panel Body;
        private System.Windows.Forms.PictureBox Logo;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.LinkLabel ViewLink;
        private System.Windows.Forms.Label Message3Label;
        private System.Windows.Forms.Label Message2Label;
        private System.Windows.Forms.Label Message1Label;

        /// <summary>
        /// InitializeComponent runs first so that every control field exists before the other
        /// constructors chain onto this one.
        /// </summary>
        public ExceptionWindow() {
            InitializeComponent();
            return;
        }

        /// <summary>
        /// Only this constructor fills the report; the parameterless one leaves it null, which is
        /// what ViewLink then passes to TextWindow.
        /// </summary>
        public ExceptionWindow(Exception e) : this() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.Append("Version: ");
            builder.Append(Program.Version);
            // The version line is followed by one blank line before the first exception block.
            builder.Append("\r\n\r\n");
            UnfoldException(builder, e);
            report = builder.ToString();
        }

        /// <summary>
        /// Builds a two-level chain, with the MilaRoException from Test1 wrapped in a plain "test"
        /// exception, and shows the resulting report.
        /// </summary>
        public static void Test() {
            try {
                try {
                    Test1();
                } catch (Exception e) {
                    // ThreadName is set before wrapping so the inner block of the report shows the
                    // "Thread Name" line.
                    if (e is MilaRo.MilaRoException) {
                        ((MilaRo.MilaRoException)e).ThreadName = "Worker Thread";
                    }
                    throw new Exception("test", e);
                }
            } catch (Exception outer) {
                // Application.Run starts a message loop, so this cannot be called from a thread
                // that already runs one.
                Application.Run(new ExceptionWindow(outer));
            }
            return;
        }

        /// <summary>
        /// The header's content-size of "8" matches the body "&lt;test /&gt;", which is 8
        /// characters long.
        /// </summary>
        public static void Test1() {
            throw new MilaRo.MilaRoException(new MilaRo.ResponseMessage(new MilaRo.ResponseHeader(
                new System.Collections.Specialized.NameValueCollection() { { "content-size", "8" } }
            ), "<test />"));
        }

        /// <summary>
        /// Walks to the innermost exception before writing, so the report lists the root cause
        /// first and the outermost wrapper last, each block ending with three blank-line breaks.
        /// For Test(), the MilaRoException block comes before the "test" block.
        /// </summary>
        private void UnfoldException(StringBuilder b, Exception e) {
            if (e.InnerException != null) {
                UnfoldException(b, e.InnerException);
            }
            b.Append("[Message: ");
            // Only "\r\n" pairs are removed, so the message stays inside one bracketed line; a
            // lone "\n" is kept.
            b.Append(e.Message.Replace("\r\n", ""));
            b.Append("]\r\n\r\nStacktrace:\r\n");
            b.Append(e.StackTrace);
            if (e is MilaRo.MilaRoException) {
                MilaRo.MilaRoException milaRoException = ((MilaRo.MilaRoException)e);
                if (milaRoException.ThreadName != null) {
                    b.Append("\r\n\r\nThread Name: ");
                    b.Append(milaRoException.ThreadName);
                }
                // Header and response body are appended only when the exception carries a server
                // response.
                if (milaRoException.Response != null) {
                    b.Append("\r\n\r\nHeader data:\r\n");
                    b.Append(milaRoException.Response.Header.HeaderContents);
                    b.Append("\r\nResponse Data:\r\n");
                    b.Append(milaRoException.Response.Content);
                }
            }
            // The three line breaks separate this block from the next, outer one.
            b.Append("\r\n\r\n\r\n");
        }

        public ExceptionWindow(Exception e, bool allowRetry) : this(e) {
            return;
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it and returns Cancel to the caller of
        /// ShowDialog.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Wired to the SendReport button, so choosing to send a report returns Retry to the
        /// caller.
        /// </summary>
        private void Retry_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Retry;
        }

        /// <summary>
        /// The Separator is 2 pixels high: a dark row at y=0 over a light row at y=1 gives an
        /// etched line.
        /// </summary>
        private void Separator_Paint(object sender, PaintEventArgs e) {
            e.Graphics.DrawLine(SystemPens.ControlDarkDark, new Point(0, 0), new Point(Separator.Width, 0));
            e.Graphics.DrawLine(SystemPens.ControlLightLight, new Point(0, 1), new Point(Separator.Width, 1));
        }

        private void ViewLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // ShowDialog blocks until the text window closes, so the exception window stays open
            // underneath it.
            TextWindow tw = new TextWindow(report);
            tw.ShowDialog();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout stacks the controls vertically: the header is 63 pixels high, the separator
        /// sits at y=63 and is 2 pixels high, and the body starts at 65 with a height of 247,
        /// giving the 312-pixel client height. LinkArea(53, 11) makes only the final "clique aqui"
        /// clickable, because that phrase starts at character 53 and is 11 characters long.
        /// ControlBox is false, so the two buttons are the only way to close the dialog.
        /// </summary>
        private void InitializeComponent() {
            this.Cancel = new System.Windows.Forms.Button();
            this.SendReport = new System.Windows.Forms.Button();
            this.Header = new System.Windows.Forms.Panel();
            this.Logo = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.Body = new System.Windows.Forms.Panel();
            this.ViewLink = new System.Windows.Forms.LinkLabel();
            this.Message3Label = new System.Windows.Forms.Label();
            this.Message2Label = new System.Windows.Forms.Label();
            this.Message1Label = new System.Windows.Forms.Label();
            this.Separator = new System.Windows.Forms.PictureBox();
            this.Header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
            this.Body.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Separator)).BeginInit();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(350, 211);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(70, 22);
            this.Cancel.TabIndex = 21;
            this.Cancel.Text = "Não enviar";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // SendReport
            // 
            this.SendReport.Location = new System.Drawing.Point(207, 211);
            this.SendReport.Name = "SendReport";
            this.SendReport.Size = new System.Drawing.Size(137, 22);
            this.SendReport.TabIndex = 22;
            this.SendReport.Text = "Enviar relatório de erros";
            this.SendReport.UseVisualStyleBackColor = true;
            this.SendReport.Click += new System.EventHandler(this.Retry_Click);
            // 
            // Header
            // 
            this.Header.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Header.BackColor = System.Drawing.SystemColors.Window;
            this.Header.Controls.Add(this.Logo);
            this.Header.Controls.Add(this.HeaderLabel);
            this.Header.Location = new System.Drawing.Point(0, 0);
            this.Header.Name = "Header";
            this.Header.Size = new System.Drawing.Size(434, 63);
            this.Header.TabIndex = 23;
            // 
            // Logo
            // 
            this.Logo.Image = global::WindowsClient.Properties.Resources.NorlalorErrIcon;
            this.Logo.Location = new System.Drawing.Point(360, 11);
            this.Logo.Name = "Logo";
            this.Logo.Size = new System.Drawing.Size(63, 40);
            this.Logo.TabIndex = 1;
            this.Logo.TabStop = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.Location = new System.Drawing.Point(8, 12);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(319, 13);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "O Norlalor encontrou um problema e precisa ser fechado.";
            // 
            // Body
            // 
            this.Body.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Body.Controls.Add(this.ViewLink);
            this.Body.Controls.Add(this.Message3Label);
            this.Body.Controls.Add(this.Message2Label);
            this.Body.Controls.Add(this.Message1Label);
            this.Body.Controls.Add(this.Cancel);
            this.Body.Controls.Add(this.SendReport);
            this.Body.Location = new System.Drawing.Point(0, 65);
            this.Body.Name = "Body";
            this.Body.Size = new System.Drawing.Size(434, 247);
            this.Body.TabIndex = 25;
            // 
            // ViewLink
            // 
            this.ViewLink.AutoSize = true;
            this.ViewLink.LinkArea = new System.Windows.Forms.LinkArea(53, 11);
            this.ViewLink.Location = new System.Drawing.Point(8, 107);
            this.ViewLink.Name = "ViewLink";
            this.ViewLink.Size = new System.Drawing.Size(323, 18);
            this.ViewLink.TabIndex = 26;
            this.ViewLink.TabStop = true;
            this.ViewLink.Text = "Para ver os dados contidos neste relatório de erros, clique aqui.";
            this.ViewLink.UseCompatibleTextRendering = true;
            this.ViewLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ViewLink_LinkClicked);
            // 
            // Message3Label
            // 
            this.Message3Label.Location = new System.Drawing.Point(8, 68);
            this.Message3Label.Name = "Message3Label";
            this.Message3Label.Size = new System.Drawing.Size(417, 32);
            this.Message3Label.TabIndex = 25;
            this.Message3Label.Text = "Criamos um relatório de erros que você pode nos enviar para ajudar a melhorar o T" +
                "revio. Esse relatório será considerado confidencial e anônimo.";
            // 
            // Message2Label
            // 
            this.Message2Label.AutoSize = true;
            this.Message2Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Message2Label.Location = new System.Drawing.Point(8, 55);
            this.Message2Label.Name = "Message2Label";
            this.Message2Label.Size = new System.Drawing.Size(204, 13);
            this.Message2Label.TabIndex = 24;
            this.Message2Label.Text = "Informe este problema à Norvalis.";
            // 
            // Message1Label
            // 
            this.Message1Label.Location = new System.Drawing.Point(8, 16);
            this.Message1Label.Name = "Message1Label";
            this.Message1Label.Size = new System.Drawing.Size(417, 32);
            this.Message1Label.TabIndex = 23;
            this.Message1Label.Text = "Se estava no meio de um processo, você poderá perder as informações com as quais " +
                "estava trabalhando.";
            // 
            // Separator
            // 
            this.Separator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Separator.Location = new System.Drawing.Point(0, 63);
            this.Separator.Name = "Separator";
            this.Separator.Size = new System.Drawing.Size(434, 2);
            this.Separator.TabIndex = 24;
            this.Separator.TabStop = false;
            this.Separator.Paint += new System.Windows.Forms.PaintEventHandler(this.Separator_Paint);
            // 
            // ExceptionWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 312);
            this.ControlBox = false;
            this.Controls.Add(this.Body);
            this.Controls.Add(this.Separator);
            this.Controls.Add(this.Header);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ExceptionWindow";
            this.Text = "ExceptionWindow";
            this.Header.ResumeLayout(false);
            this.Header.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
            this.Body.ResumeLayout(false);
            this.Body.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Separator)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }

}
