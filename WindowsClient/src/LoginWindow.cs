/*
 * A login dialog that collects server, user name and password, opens a RemoteServer connection,
 * and records the chosen server in Program.Configuration. The constructor fills the server list
 * from the configured servers and selects the Default one. After that, every text or selection
 * change runs ValidateControls, which decides whether Connect is enabled. Connect_Click splits
 * "host:port", connects while the inputs are locked, and on success stores the connection in
 * ConnectionObject and closes with DialogResult.OK. Callers set LicenseStatus before License,
 * because License formats with the token that LicenseStatus picks.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using MilaRo;

namespace WindowsClient.Presentation
{
	/// <summary>
	/// One form serves three uses: login, startup splash and about box. SplashMode and AboutMode
	/// switch between them by showing, hiding and moving controls.
	/// </summary>
	public class LoginWindow : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		protected System.Windows.Forms.Button Cancel;
		protected System.Windows.Forms.Button Connect;
		protected System.Windows.Forms.TextBox txtPassword;
		protected System.Windows.Forms.TextBox txtUsername;
		protected System.Windows.Forms.ComboBox cboServerName;
		protected System.Windows.Forms.Label PasswordLabel;
		protected System.Windows.Forms.Label UsernameLabel;
		protected System.Windows.Forms.Label ServerLabel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox Logo;
		protected System.Windows.Forms.Button HelpMe;
		private System.Windows.Forms.PictureBox LineSeparator;
		private System.Windows.Forms.Label Status;
		private System.Windows.Forms.PictureBox LineSeparator2;
		private System.Windows.Forms.Label VersionInfo;
		private System.Windows.Forms.Label SAVersionInfo;
		private System.Windows.Forms.Label LicenseInfo;
		private System.Windows.Forms.Label CopyrightInfo;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.HelpProvider HelpProvider;
		private System.Windows.Forms.Panel Backdrop;
		/// <summary>
		/// Holds the connection only after Connect_Click succeeds. It stays null on cancel, on
		/// failure and in re-authentication mode.
		/// </summary>
		public RemoteServer ConnectionObject = null;
		/// <summary>
		/// Set by Reset. When true, Connect_Click closes the form without connecting.
		/// </summary>
		private bool myIsAuthOnly = false;
		private bool myIsLoading;
		/// <summary>
		/// Format string with a {0} slot for the licensee. LicenseStatus picks it and License
		/// applies it.
		/// </summary>
		private string myLicenseToken;
		private string myLicensee;
		private LicenseState myValidLicense;
		/// <summary>
		/// When true, SplashMode hides the server row and moves the controls below it up to fill
		/// the gap.
		/// </summary>
		private bool hideserver;

		/// <summary>
		/// Win32 call that sets the caption of the native window behind a handle.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		private static extern bool SetWindowText(IntPtr hWnd, string lpString); 
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// All controls live on the Backdrop panel so its background image sits behind them.
		/// Connect starts disabled, and Cancel's DialogResult lets it close the dialog on its own.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginWindow));
			this.Cancel = new System.Windows.Forms.Button();
			this.Connect = new System.Windows.Forms.Button();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.txtUsername = new System.Windows.Forms.TextBox();
			this.cboServerName = new System.Windows.Forms.ComboBox();
			this.PasswordLabel = new System.Windows.Forms.Label();
			this.UsernameLabel = new System.Windows.Forms.Label();
			this.ServerLabel = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Logo = new System.Windows.Forms.PictureBox();
			this.HelpMe = new System.Windows.Forms.Button();
			this.LineSeparator = new System.Windows.Forms.PictureBox();
			this.Status = new System.Windows.Forms.Label();
			this.LineSeparator2 = new System.Windows.Forms.PictureBox();
			this.VersionInfo = new System.Windows.Forms.Label();
			this.SAVersionInfo = new System.Windows.Forms.Label();
			this.LicenseInfo = new System.Windows.Forms.Label();
			this.CopyrightInfo = new System.Windows.Forms.Label();
			this.OK = new System.Windows.Forms.Button();
			this.HelpProvider = new System.Windows.Forms.HelpProvider();
			this.Backdrop = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LineSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LineSeparator2)).BeginInit();
			this.Backdrop.SuspendLayout();
			this.SuspendLayout();
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new System.Drawing.Point(158, 230);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new System.Drawing.Size(68, 20);
			this.Cancel.TabIndex = 7;
			this.Cancel.Text = "Cancela&r";
			this.Cancel.UseVisualStyleBackColor = true;
			this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// Connect
			// 
			this.Connect.Enabled = false;
			this.Connect.Location = new System.Drawing.Point(88, 230);
			this.Connect.Name = "Connect";
			this.Connect.Size = new System.Drawing.Size(68, 20);
			this.Connect.TabIndex = 6;
			this.Connect.Text = "&Conectar";
			this.Connect.UseVisualStyleBackColor = true;
			this.Connect.Click += new System.EventHandler(this.Connect_Click);
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(140, 191);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(152, 21);
			this.txtPassword.TabIndex = 5;
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.TextChanged += new System.EventHandler(this.Password_TextChanged);
			// 
			// txtUsername
			// 
			this.txtUsername.Location = new System.Drawing.Point(140, 167);
			this.txtUsername.Name = "txtUsername";
			this.txtUsername.Size = new System.Drawing.Size(152, 21);
			this.txtUsername.TabIndex = 3;
			this.txtUsername.TextChanged += new System.EventHandler(this.Username_TextChanged);
			// 
			// cboServerName
			// 
			this.cboServerName.FormattingEnabled = true;
			this.cboServerName.Location = new System.Drawing.Point(140, 142);
			this.cboServerName.Name = "cboServerName";
			this.cboServerName.Size = new System.Drawing.Size(152, 21);
			this.cboServerName.TabIndex = 1;
			this.cboServerName.SelectedIndexChanged += new System.EventHandler(this.ServerName_SelectedIndexChanged);
			this.cboServerName.TextChanged += new System.EventHandler(this.ServerName_TextChanged);
			// 
			// PasswordLabel
			// 
			this.PasswordLabel.BackColor = System.Drawing.Color.Transparent;
			this.PasswordLabel.Location = new System.Drawing.Point(40, 191);
			this.PasswordLabel.Name = "PasswordLabel";
			this.PasswordLabel.Size = new System.Drawing.Size(100, 20);
			this.PasswordLabel.TabIndex = 4;
			this.PasswordLabel.Text = "Senha:";
			this.PasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// UsernameLabel
			// 
			this.UsernameLabel.BackColor = System.Drawing.Color.Transparent;
			this.UsernameLabel.Location = new System.Drawing.Point(40, 167);
			this.UsernameLabel.Name = "UsernameLabel";
			this.UsernameLabel.Size = new System.Drawing.Size(100, 20);
			this.UsernameLabel.TabIndex = 2;
			this.UsernameLabel.Text = "Usuário:";
			this.UsernameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ServerLabel
			// 
			this.ServerLabel.BackColor = System.Drawing.Color.Transparent;
			this.ServerLabel.Location = new System.Drawing.Point(40, 142);
			this.ServerLabel.Name = "ServerLabel";
			this.ServerLabel.Size = new System.Drawing.Size(100, 20);
			this.ServerLabel.TabIndex = 0;
			this.ServerLabel.Text = "Servidor:";
			this.ServerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::WindowsClient.Properties.Resources.loginbottom;
			this.pictureBox1.Location = new System.Drawing.Point(0, 256);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(385, 30);
			this.pictureBox1.TabIndex = 18;
			this.pictureBox1.TabStop = false;
			// 
			// Logo
			// 
			this.Logo.BackColor = System.Drawing.Color.Transparent;
			this.Logo.Image = global::WindowsClient.Properties.Resources.welcome_logo_norlalor;
			this.Logo.Location = new System.Drawing.Point(10, 10);
			this.Logo.Name = "Logo";
			this.Logo.Size = new System.Drawing.Size(357, 100);
			this.Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.Logo.TabIndex = 19;
			this.Logo.TabStop = false;
			// 
			// HelpMe
			// 
			this.HelpMe.Location = new System.Drawing.Point(228, 230);
			this.HelpMe.Name = "HelpMe";
			this.HelpMe.Size = new System.Drawing.Size(68, 20);
			this.HelpMe.TabIndex = 8;
			this.HelpMe.Text = "&Ajuda";
			this.HelpMe.UseVisualStyleBackColor = true;
			this.HelpMe.Click += new System.EventHandler(this.HelpMe_Click);
			// 
			// LineSeparator
			// 
			this.LineSeparator.BackColor = System.Drawing.SystemColors.Window;
			this.LineSeparator.Location = new System.Drawing.Point(10, 120);
			this.LineSeparator.Name = "LineSeparator";
			this.LineSeparator.Size = new System.Drawing.Size(357, 2);
			this.LineSeparator.TabIndex = 21;
			this.LineSeparator.TabStop = false;
			this.LineSeparator.Paint += new System.Windows.Forms.PaintEventHandler(this.LineSeparator_Paint);
			// 
			// Status
			// 
			this.Status.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(188)))), ((int)(((byte)(30)))));
			this.Status.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.Status.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.Status.Location = new System.Drawing.Point(128, 260);
			this.Status.Name = "Status";
			this.Status.Size = new System.Drawing.Size(240, 22);
			this.Status.TabIndex = 10;
			this.Status.Text = "Conectando-se ao servidor...";
			this.Status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LineSeparator2
			// 
			this.LineSeparator2.BackColor = System.Drawing.SystemColors.Window;
			this.LineSeparator2.Location = new System.Drawing.Point(10, 210);
			this.LineSeparator2.Name = "LineSeparator2";
			this.LineSeparator2.Size = new System.Drawing.Size(357, 2);
			this.LineSeparator2.TabIndex = 24;
			this.LineSeparator2.TabStop = false;
			this.LineSeparator2.Visible = false;
			this.LineSeparator2.Paint += new System.Windows.Forms.PaintEventHandler(this.LineSeparator_Paint);
			// 
			// VersionInfo
			// 
			this.VersionInfo.BackColor = System.Drawing.Color.Transparent;
			this.VersionInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.VersionInfo.Location = new System.Drawing.Point(10, 126);
			this.VersionInfo.Name = "VersionInfo";
			this.VersionInfo.Size = new System.Drawing.Size(357, 20);
			this.VersionInfo.TabIndex = 14;
			this.VersionInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.VersionInfo.Visible = false;
			// 
			// SAVersionInfo
			// 
			this.SAVersionInfo.BackColor = System.Drawing.Color.Transparent;
			this.SAVersionInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.SAVersionInfo.Location = new System.Drawing.Point(10, 146);
			this.SAVersionInfo.Name = "SAVersionInfo";
			this.SAVersionInfo.Size = new System.Drawing.Size(357, 20);
			this.SAVersionInfo.TabIndex = 13;
			this.SAVersionInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.SAVersionInfo.Visible = false;
			// 
			// LicenseInfo
			// 
			this.LicenseInfo.BackColor = System.Drawing.Color.Transparent;
			this.LicenseInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.LicenseInfo.Location = new System.Drawing.Point(10, 166);
			this.LicenseInfo.Name = "LicenseInfo";
			this.LicenseInfo.Size = new System.Drawing.Size(357, 41);
			this.LicenseInfo.TabIndex = 12;
			this.LicenseInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LicenseInfo.Visible = false;
			// 
			// CopyrightInfo
			// 
			this.CopyrightInfo.BackColor = System.Drawing.Color.Transparent;
			this.CopyrightInfo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.CopyrightInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(162)))), ((int)(((byte)(33)))));
			this.CopyrightInfo.Location = new System.Drawing.Point(10, 220);
			this.CopyrightInfo.Name = "CopyrightInfo";
			this.CopyrightInfo.Size = new System.Drawing.Size(357, 30);
			this.CopyrightInfo.TabIndex = 11;
			this.CopyrightInfo.Text = "Copyright 2008 Fenvenex Informática.\r\nTodos os direitos reservados.";
			this.CopyrightInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CopyrightInfo.Visible = false;
			// 
			// OK
			// 
			this.OK.Location = new System.Drawing.Point(216, 261);
			this.OK.Name = "OK";
			this.OK.Size = new System.Drawing.Size(68, 20);
			this.OK.TabIndex = 9;
			this.OK.Text = "OK";
			this.OK.UseVisualStyleBackColor = true;
			this.OK.Visible = false;
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// HelpProvider
			// 
			this.HelpProvider.HelpNamespace = "norlalor.chm";
			// 
			// Backdrop
			// 
			this.Backdrop.BackgroundImage = global::WindowsClient.Properties.Resources.loginbackground;
			this.Backdrop.Controls.Add(this.OK);
			this.Backdrop.Controls.Add(this.Logo);
			this.Backdrop.Controls.Add(this.Status);
			this.Backdrop.Controls.Add(this.LineSeparator);
			this.Backdrop.Controls.Add(this.HelpMe);
			this.Backdrop.Controls.Add(this.ServerLabel);
			this.Backdrop.Controls.Add(this.UsernameLabel);
			this.Backdrop.Controls.Add(this.cboServerName);
			this.Backdrop.Controls.Add(this.LineSeparator2);
			this.Backdrop.Controls.Add(this.Cancel);
			this.Backdrop.Controls.Add(this.pictureBox1);
			this.Backdrop.Controls.Add(this.txtUsername);
			this.Backdrop.Controls.Add(this.Connect);
			this.Backdrop.Controls.Add(this.PasswordLabel);
			this.Backdrop.Controls.Add(this.txtPassword);
			this.Backdrop.Controls.Add(this.VersionInfo);
			this.Backdrop.Controls.Add(this.SAVersionInfo);
			this.Backdrop.Controls.Add(this.LicenseInfo);
			this.Backdrop.Controls.Add(this.CopyrightInfo);
			this.Backdrop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Backdrop.Location = new System.Drawing.Point(0, 0);
			this.Backdrop.Name = "Backdrop";
			this.Backdrop.Size = new System.Drawing.Size(379, 288);
			this.Backdrop.TabIndex = 25;
			// 
			// LoginWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.ClientSize = new System.Drawing.Size(379, 288);
			this.ControlBox = false;
			this.Controls.Add(this.Backdrop);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Norlalor";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LineSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LineSeparator2)).EndInit();
			this.Backdrop.ResumeLayout(false);
			this.Backdrop.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The user name comes from the Default server; focus goes to the password if one is
		/// present, otherwise to the server box.
		/// </summary>
		public LoginWindow(string[] parameters)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Setting SelectedIndex below fires ServerName_SelectedIndexChanged. This flag stops
			// that handler from rewriting Default flags while the list is being filled.
			myIsLoading = true;
			cboServerName.Items.Clear();
			cboServerName.Items.Add("");

			// Sets myLicenseToken before License is ever assigned. String.Format throws on a null
			// format string.
			LicenseStatus = LicenseState.Valid;
			
			cboServerName.Items.Clear();
			// Each configured server adds one entry, in configuration order.
			foreach(ServerInfo serverInfo in Program.Configuration.Servers)
			{
				cboServerName.Items.Add(serverInfo.ServerName);
				if(serverInfo.Default)
				{
					// If several servers are marked Default, the last one wins for both the
					// selection and the user name.
					cboServerName.SelectedIndex = cboServerName.Items.Count - 1;
					txtUsername.Text = serverInfo.UserName;
					if(txtUsername.Text != "")
					{
						txtPassword.Focus();
					}
					else
					{
						cboServerName.Focus();
					}
				}
			}

			// Clears the designer's "connecting" text; StatusLine also forces a repaint.
			StatusLine = "";
			// Keeps the same rule as Username_TextChanged: no user name means no password entry.
			if(txtUsername.Text == "")
			{
				txtPassword.Enabled = false;
			}

			myIsLoading = false;

			// Lets F1 open the HelpNamespace file set on HelpProvider.
			HelpProvider.SetShowHelp(this,true);
		}

		/// <summary>
		/// Runs each time a handle is created, so the caption is rewritten after any handle
		/// recreation.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated (e);

			// Writes the caption straight to the native window once its handle exists, without
			// going through the Text property.
			SetWindowText(this.Handle, "Norlalor");
		}

		/// <summary>
		/// Switches to re-authentication: the server is locked, the password is cleared, and
		/// Connect then just closes with OK without opening a connection.
		/// </summary>
		public void Reset( string server, string username )
		{
			cboServerName.Enabled = false;
			cboServerName.Items.Clear();
			cboServerName.Text = server;
			txtUsername.Text = username;
			txtPassword.Text = "";
			myIsAuthOnly = true;
		}

		/// <summary>
		/// Setting true turns the form into a borderless info screen with only OK to close it.
		/// </summary>
		public bool AboutMode
		{
			get 
			{
				// Only AboutMode shows OK, so its visibility stands for the mode.
				return OK.Visible;
			}
			set
			{

				if( value )
				{
					cboServerName.Visible = false;
					txtUsername.Visible = false;
					txtPassword.Visible = false;
					Connect.Visible = false;
					Cancel.Visible = false;
					HelpMe.Visible = false;
					ServerLabel.Visible = false;
					UsernameLabel.Visible = false;
					PasswordLabel.Visible = false;
					LineSeparator2.Visible = true;
					CopyrightInfo.Visible = true;
					VersionInfo.Visible = true;
					SAVersionInfo.Visible = true;
					LicenseInfo.Visible = true;
					this.FormBorderStyle = FormBorderStyle.None;
					this.Text = "";
					Status.Text = "";
					OK.Visible = false;
					this.AcceptButton = null;
					this.CancelButton = null;	
				}

				// Setting false only hides OK. The login controls hidden above are not restored
				// here.
				OK.Visible = value;
				
				if (value)
				{
					// OK is both accept and cancel button, so Enter and Esc both close through
					// OK_Click with DialogResult.OK.
					this.AcceptButton = OK;
					this.CancelButton = OK;
				}
			}
		}

		/// <summary>
		/// Moves a control by a relative amount. For example, a control at Y 230 with offset -25
		/// ends at Y 205.
		/// </summary>
		private static void ShiftVertically(Control control, int offset)
		{
			control.Location = new Point(control.Location.X, control.Location.Y + offset);
		}

		/// <summary>
		/// True shows the version and license panel with no buttons; false restores the login
		/// layout.
		/// </summary>
		public bool SplashMode
		{
			get 
			{
				// Also true in AboutMode, and in login mode when hideserver hides the combo.
				return !cboServerName.Visible;
			}
			set
			{
				if( value )
				{
					// A fixed splash size, applied every time, no matter what size the window had
					// before.
					this.Size = new System.Drawing.Size(384,290);
					if( hideserver )
					{
						// Shifts are relative and repeat on every call. This +24 cancels the -24
						// in login mode only when the two modes alternate.
						ShiftVertically(pictureBox1, 24);
						ShiftVertically(Status, 24);
					}
					cboServerName.Visible = false;
					txtUsername.Visible = false;
					txtPassword.Visible = false;
					Connect.Visible = false;
					Cancel.Visible = false;
					HelpMe.Visible = false;
					ServerLabel.Visible = false;
					UsernameLabel.Visible = false;
					PasswordLabel.Visible = false;
					LineSeparator2.Visible = true;
					CopyrightInfo.Visible = true;
					VersionInfo.Visible = true;
					SAVersionInfo.Visible = true;
					LicenseInfo.Visible = true;
					this.FormBorderStyle = FormBorderStyle.None;
					this.Text = "";
					Status.Text = "";
					OK.Visible = false;
					this.AcceptButton = null;
					this.CancelButton = null;					
				}
				else
				{
					// Used only when hideserver is set: 320 - 25 = 295. Otherwise the size is left
					// unchanged.
					int height = 320;
					OK.Visible = false;
					if( hideserver )
					{
						height -= 25;
						cboServerName.Visible = false;
						ServerLabel.Visible = false;
						this.Size = new System.Drawing.Size(this.Size.Width, height);
						ShiftVertically(txtUsername, -25);
						ShiftVertically(UsernameLabel, -25);
						ShiftVertically(txtPassword, -25);
						ShiftVertically(PasswordLabel, -25);
						ShiftVertically(Connect, -25);
						ShiftVertically(Cancel, -25);
						ShiftVertically(HelpMe, -25);
						ShiftVertically(pictureBox1, -24);
						ShiftVertically(Status, -24);
					}
					else
					{
						cboServerName.Visible = true;
						ServerLabel.Visible = true;
					}
					txtUsername.Visible = true;
					UsernameLabel.Visible = true;
					txtPassword.Visible = true;
					Connect.Visible = true;
					Cancel.Visible = true;
					HelpMe.Visible = true;
					PasswordLabel.Visible = true;
					LineSeparator2.Visible = false;
					CopyrightInfo.Visible = false;
					VersionInfo.Visible = false;
					SAVersionInfo.Visible = false;
					LicenseInfo.Visible = false;
					// Login mode is borderless too, so the window has no caption bar in either
					// mode.
					this.FormBorderStyle = FormBorderStyle.None;
					this.Text = "";
					this.AcceptButton = Connect;
					this.CancelButton = Cancel;
					// The status strip shows the program version until a connect attempt replaces
					// it.
					Status.Text = "Ver. " + Program.Version;
				}
			}
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void Connect_Click(object sender, System.EventArgs e)
		{
			if( myIsAuthOnly )
			{
				this.DialogResult = DialogResult.OK;
				return;
			}

			// Inputs are locked during the blocking connect and re-enabled only on the failure
			// paths. On success the dialog closes.
			EnableOrDisableControls(false);

			// The connection object is built fresh for each attempt, so a failed attempt never
			// carries over into the next.
			RemoteServer remoteConnection = new RemoteServer(true);
			StatusLine = LocalizationProvider.GetToken("ConnectingStatus");
			// "srv:9000" gives host "srv" and port 9000. "srv" and "srv:abc" both give 10842. Any
			// part after a second ':' is ignored.
			string[] host_port = cboServerName.Text.Split(new char[]{':'});
			int port = 10842;
			if(host_port.Length > 1 && !Int32.TryParse(host_port[1],out port))
			{
				// TryParse leaves port at 0 on failure, so the default is restored.
				port = 10842;
			}
			try
			{
				// Runs on the UI thread and blocks until it connects or throws.
				remoteConnection.Connect(host_port[0], port, txtUsername.Text, txtPassword.Text);
				ConnectionObject = remoteConnection;
				// ServerName is the full combo text, including any ":port".
				Program.Configuration.AddServerInfo(ServerName, Username);
				// The form closes only after this handler returns, so the status line below is
				// still painted first.
				this.DialogResult = DialogResult.OK;
				StatusLine = LocalizationProvider.GetToken("ConnectionEstablishedStatus");
			}
			catch(AuthenticationFailedException)
			{
				// Authentication failures leave the connection as it is and only give the fields
				// back.
				StatusLine = LocalizationProvider.GetToken("AuthenticationFailedStatus");
				EnableOrDisableControls(true);
				return;
			}
			catch(AuthenticationRequiredException)
			{
				StatusLine = LocalizationProvider.GetToken("AuthenticationRequiredStatus");
				EnableOrDisableControls(true);
				return;
			}
			catch(SocketException)
			{
				StatusLine = LocalizationProvider.GetToken("SocketErrorStatus");
				// Network failures close the half-open connection before the fields are given back
				// for a retry.
				remoteConnection.Disconnect();
				EnableOrDisableControls(true);
				return;
			}
			catch(System.TimeoutException)
			{
				StatusLine = LocalizationProvider.GetToken("SocketErrorStatus");
				remoteConnection.Disconnect();
				EnableOrDisableControls(true);
				return;
			}
			catch(IOException)
			{
				StatusLine = LocalizationProvider.GetToken("SocketErrorStatus");
				remoteConnection.Disconnect();
				EnableOrDisableControls(true);
				return;
			}
		}

		/// <summary>
		/// Switches the six input controls together, with no checks of its own.
		/// </summary>
		private void EnableOrDisableControls(bool enabled)
		{
			Connect.Enabled = enabled;
			Cancel.Enabled = enabled;
			HelpMe.Enabled = enabled;
			txtPassword.Enabled = enabled;
			txtUsername.Enabled = enabled;
			cboServerName.Enabled = enabled;
		}

		/// <summary>
		/// Reads the live text box, so the value reflects any edits made after Connect.
		/// </summary>
		public string Username
		{
			get
			{
				return txtUsername.Text;
			}
		}

		public string Password
		{
			get
			{
				return txtPassword.Text;
			}
		}

		/// <summary>
		/// Returns the raw combo text, "host:port" included.
		/// </summary>
		public string ServerName
		{
			get
			{
				return cboServerName.Text;
			}
		}

		/// <summary>
		/// Status text shown in the bottom strip of the form.
		/// </summary>
		public string StatusLine
		{
			get
			{
				return Status.Text;
			}

			set
			{
				Status.Text = value;
				// Repaints at once, since status changes happen while the UI thread is busy
				// connecting.
				this.Refresh();
			}
		}

		/// <summary>
		/// The localized token supplies the layout, and value fills its {0} slot.
		/// </summary>
		public string Version
		{
			set
			{
				VersionInfo.Text = String.Format(LocalizationProvider.GetToken("VersionInfo"), value);
			}
		}

		public string SAVersion
		{
			set
			{
				SAVersionInfo.Text = String.Format(LocalizationProvider.GetToken("SAVersionInfo"), value);
			}
		}

		/// <summary>
		/// Example: with LicenseStatus Valid, the "LicenseInfo" token is used, and License = "Acme"
		/// puts "Acme" into its {0} slot.
		/// </summary>
		public string License
		{
			get
			{
				return myLicensee;
			}

			set
			{
				myLicensee = value;
				// The format comes from LicenseStatus, and the licensee fills its placeholder.
				LicenseInfo.Text = String.Format(myLicenseToken, myLicensee);
			}
		}

		/// <summary>
		/// Maps each known state to a localized token and then reformats the label at once.
		/// </summary>
		public LicenseState LicenseStatus
		{
			get
			{
				return myValidLicense;
			}

			set 
			{
				myValidLicense = value;
				switch(myValidLicense)
				{
					case LicenseState.Valid:
						myLicenseToken = LocalizationProvider.GetToken("LicenseInfo");
						break;
					case LicenseState.Expired:
						myLicenseToken = LocalizationProvider.GetToken("ExpiredLicense");
						break;
					case LicenseState.Invalid:
						myLicenseToken = LocalizationProvider.GetToken("InvalidLicense");
						break;
				}
				// Reapplies the current licensee so the label follows the new state. States not
				// listed keep the previous token.
				License = myLicensee;
			}
		}
		
		/// <summary>
		/// Clearing the user name also disables the password box, matching the rule in the
		/// constructor.
		/// </summary>
		private void Username_TextChanged(object sender, System.EventArgs e)
		{
			txtPassword.Enabled = txtUsername.Text != "";
			ValidateControls();
		}

		private void ValidateControls()
		{
			// Needs a server. A user name then also needs a password, while an empty user name
			// needs none. Example: "srv", "", "" enables Connect; "srv", "bob", "" does not.
			Connect.Enabled = (cboServerName.Text != "" && (txtUsername.Text == "" || (txtUsername.Text != "" && txtPassword.Text != "")));
		}

		private void Password_TextChanged(object sender, System.EventArgs e)
		{
			ValidateControls();
		}

		/// <summary>
		/// Changing the selection can rewrite the user name, which in turn fires
		/// Username_TextChanged.
		/// </summary>
		private void ServerName_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ValidateControls();
			// Picks the last case-insensitive match, makes it the only Default, and loads its user
			// name.
			if (!myIsLoading)
			{
				ServerInfo matchingServerInfo = null;
				foreach(ServerInfo serverInfo in Program.Configuration.Servers)
				{
					// The third argument makes the comparison ignore case, so "SRV" matches "srv".
					if ( String.Compare(serverInfo.ServerName, cboServerName.Text, true) == 0 )
					{
						matchingServerInfo = serverInfo;
					}
				}

				// If no server matches, the Default flags and the user name stay as they are.
				if ( matchingServerInfo != null )
				{
					foreach(ServerInfo serverInfo in Program.Configuration.Servers)
					{
						serverInfo.Default = false;
					}
					matchingServerInfo.Default = true;
					txtUsername.Text = matchingServerInfo.UserName;
				}
			}
		}

		private void ServerName_TextChanged(object sender, System.EventArgs e)
		{
			ValidateControls();
		}

		private void LoginWindow_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Both separators share this handler. It draws one line along the top edge, using
		/// LineSeparator's width, which is 357 for both.
		/// </summary>
		private void LineSeparator_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.DrawLine(SystemPens.ControlDark, new Point(0,0), new Point(LineSeparator.Width, 0)); 
		}

		/// <summary>
		/// This is the only close path in about mode, since OK is both the accept and cancel
		/// button.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Shows the help file's index, not a particular topic.
		/// </summary>
		private void HelpMe_Click(object sender, System.EventArgs e)
		{
			// Opens the same help file that HelpProvider uses for F1.
			Help.ShowHelpIndex(this,"norlalor.chm");
		}
	}
}
