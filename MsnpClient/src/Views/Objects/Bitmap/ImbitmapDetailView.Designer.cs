namespace MsnpClient.Views.Objects.Bitmap
{

    public partial class ImbitmapDetailView
    {
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.message_plaintext = new System.Windows.Forms.CheckBox();
            this.message_secway = new System.Windows.Forms.CheckBox();
            this.invite_webcam = new System.Windows.Forms.CheckBox();
            this.invite_voice = new System.Windows.Forms.CheckBox();
            this.invite_file_transfer = new System.Windows.Forms.CheckBox();
            this.invite_application_sharing = new System.Windows.Forms.CheckBox();
            this.invite_remote_desktop = new System.Windows.Forms.CheckBox();
            this.invite_whiteboard = new System.Windows.Forms.CheckBox();
            this.Basic = new System.Windows.Forms.FlowLayoutPanel();
            this.datacast_wink = new System.Windows.Forms.CheckBox();
            this.message_ink = new System.Windows.Forms.CheckBox();
            this.datacast_nudge = new System.Windows.Forms.CheckBox();
            this.message_emoticon = new System.Windows.Forms.CheckBox();
            this.command_pmm = new System.Windows.Forms.CheckBox();
            this.invite_picture = new System.Windows.Forms.CheckBox();
            this.invite_foto_show = new System.Windows.Forms.CheckBox();
            this.invite_folder_sharing = new System.Windows.Forms.CheckBox();
            this.invite_netmeeting = new System.Windows.Forms.CheckBox();
            this.command_list_user = new System.Windows.Forms.CheckBox();
            this.command_add_contact = new System.Windows.Forms.CheckBox();
            this.command_remove_contact = new System.Windows.Forms.CheckBox();
            this.command_make_call = new System.Windows.Forms.CheckBox();
            this.command_receive_call = new System.Windows.Forms.CheckBox();
            this.AdvancedTab = new System.Windows.Forms.TabPage();
            this.SelectAllAdvanced = new System.Windows.Forms.CheckBox();
            this.AdvancedLabel = new System.Windows.Forms.Label();
            this.Advanced = new System.Windows.Forms.FlowLayoutPanel();
            this.command_send_mobile = new System.Windows.Forms.CheckBox();
            this.command_receive_mobile = new System.Windows.Forms.CheckBox();
            this.command_send_federation = new System.Windows.Forms.CheckBox();
            this.command_receive_federation = new System.Windows.Forms.CheckBox();
            this.command_send_notification = new System.Windows.Forms.CheckBox();
            this.command_receive_notification = new System.Windows.Forms.CheckBox();
            this.command_receive_message = new System.Windows.Forms.CheckBox();
            this.message_p2p = new System.Windows.Forms.CheckBox();
            this.message_invite = new System.Windows.Forms.CheckBox();
            this.message_clientcaps = new System.Windows.Forms.CheckBox();
            this.message_control = new System.Windows.Forms.CheckBox();
            this.message_datacast = new System.Windows.Forms.CheckBox();
            this.DataLabel = new System.Windows.Forms.Label();
            this.GamesTab = new System.Windows.Forms.TabPage();
            this.SelectAllGames = new System.Windows.Forms.CheckBox();
            this.GamesLabel = new System.Windows.Forms.Label();
            this.Games = new System.Windows.Forms.FlowLayoutPanel();
            this.invite_air_war = new System.Windows.Forms.CheckBox();
            this.invite_deep_space9 = new System.Windows.Forms.CheckBox();
            this.invite_crimson_skies = new System.Windows.Forms.CheckBox();
            this.invite_crimson_skies_trial = new System.Windows.Forms.CheckBox();
            this.invite_age_of_empires_2 = new System.Windows.Forms.CheckBox();
            this.invite_jedi_knight = new System.Windows.Forms.CheckBox();
            this.invite_baldur_gate = new System.Windows.Forms.CheckBox();
            this.invite_mech_warrior = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.SelectAllResources = new System.Windows.Forms.CheckBox();
            this.DataTab.SuspendLayout();
            this.ReferenceTab.SuspendLayout();
            this.Item.SuspendLayout();
            this.Info.SuspendLayout();
            this.ObjectTab.SuspendLayout();
            this.Basic.SuspendLayout();
            this.AdvancedTab.SuspendLayout();
            this.Advanced.SuspendLayout();
            this.GamesTab.SuspendLayout();
            this.Games.SuspendLayout();
            this.SuspendLayout();
            // 
            // RefList
            // 
            this.RefList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.RefList_ItemCheck);
            // 
            // Remove
            // 
            this.Remove.Location = new System.Drawing.Point(1000, 50);
            this.Remove.Size = new System.Drawing.Size(0, 0);
            this.Remove.Visible = false;
            // 
            // Add
            // 
            this.Add.Location = new System.Drawing.Point(1000, 50);
            this.Add.Size = new System.Drawing.Size(0, 0);
            this.Add.Visible = false;
            // 
            // DataTab
            // 
            this.DataTab.Controls.Add(this.SelectAllResources);
            this.DataTab.Controls.Add(this.DataLabel);
            this.DataTab.Controls.Add(this.Basic);
            this.DataTab.Text = "Recursos";
            this.DataTab.Controls.SetChildIndex(this.Add, 0);
            this.DataTab.Controls.SetChildIndex(this.Remove, 0);
            this.DataTab.Controls.SetChildIndex(this.ItemList, 0);
            this.DataTab.Controls.SetChildIndex(this.Basic, 0);
            this.DataTab.Controls.SetChildIndex(this.DataLabel, 0);
            this.DataTab.Controls.SetChildIndex(this.SelectAllResources, 0);
            // 
            // ItemList
            // 
            this.ItemList.Location = new System.Drawing.Point(1000, 0);
            this.ItemList.Visible = false;
            // 
            // Info
            // 
            this.Info.Controls.Add(this.AdvancedTab);
            this.Info.Controls.Add(this.GamesTab);
            this.Info.Resize += new System.EventHandler(this.Info_Resize);
            this.Info.SelectedIndexChanged += new System.EventHandler(this.Info_SelectedIndexChanged);
            this.Info.Controls.SetChildIndex(this.GamesTab, 0);
            this.Info.Controls.SetChildIndex(this.AdvancedTab, 0);
            this.Info.Controls.SetChildIndex(this.ReferenceTab, 0);
            this.Info.Controls.SetChildIndex(this.DataTab, 0);
            this.Info.Controls.SetChildIndex(this.ObjectTab, 0);
            // 
            // message_plaintext
            // 
            this.message_plaintext.Location = new System.Drawing.Point(3, 3);
            this.message_plaintext.Name = "message_plaintext";
            this.message_plaintext.Size = new System.Drawing.Size(200, 17);
            this.message_plaintext.TabIndex = 5;
            this.message_plaintext.Text = "Mensagem de texto";
            this.message_plaintext.UseVisualStyleBackColor = true;
            this.message_plaintext.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // message_secway
            // 
            this.message_secway.Location = new System.Drawing.Point(3, 26);
            this.message_secway.Name = "message_secway";
            this.message_secway.Size = new System.Drawing.Size(200, 17);
            this.message_secway.TabIndex = 6;
            this.message_secway.Text = "Mensagem de texto criptografada";
            this.message_secway.UseVisualStyleBackColor = true;
            this.message_secway.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_webcam
            // 
            this.invite_webcam.Location = new System.Drawing.Point(3, 49);
            this.invite_webcam.Name = "invite_webcam";
            this.invite_webcam.Size = new System.Drawing.Size(200, 17);
            this.invite_webcam.TabIndex = 7;
            this.invite_webcam.Text = "Conversa com Vídeo";
            this.invite_webcam.UseVisualStyleBackColor = true;
            this.invite_webcam.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_voice
            // 
            this.invite_voice.Location = new System.Drawing.Point(3, 72);
            this.invite_voice.Name = "invite_voice";
            this.invite_voice.Size = new System.Drawing.Size(200, 17);
            this.invite_voice.TabIndex = 8;
            this.invite_voice.Text = "Conversa com Voz";
            this.invite_voice.UseVisualStyleBackColor = true;
            this.invite_voice.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_file_transfer
            // 
            this.invite_file_transfer.Location = new System.Drawing.Point(209, 3);
            this.invite_file_transfer.Name = "invite_file_transfer";
            this.invite_file_transfer.Size = new System.Drawing.Size(200, 17);
            this.invite_file_transfer.TabIndex = 9;
            this.invite_file_transfer.Text = "Transferência de Arquivo";
            this.invite_file_transfer.UseVisualStyleBackColor = true;
            this.invite_file_transfer.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_application_sharing
            // 
            this.invite_application_sharing.Location = new System.Drawing.Point(209, 26);
            this.invite_application_sharing.Name = "invite_application_sharing";
            this.invite_application_sharing.Size = new System.Drawing.Size(200, 17);
            this.invite_application_sharing.TabIndex = 10;
            this.invite_application_sharing.Text = "Compartilhamento de Aplicação";
            this.invite_application_sharing.UseVisualStyleBackColor = true;
            this.invite_application_sharing.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_remote_desktop
            // 
            this.invite_remote_desktop.Location = new System.Drawing.Point(209, 49);
            this.invite_remote_desktop.Name = "invite_remote_desktop";
            this.invite_remote_desktop.Size = new System.Drawing.Size(200, 17);
            this.invite_remote_desktop.TabIndex = 11;
            this.invite_remote_desktop.Text = "Assistência Remota";
            this.invite_remote_desktop.UseVisualStyleBackColor = true;
            this.invite_remote_desktop.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_whiteboard
            // 
            this.invite_whiteboard.Location = new System.Drawing.Point(209, 72);
            this.invite_whiteboard.Name = "invite_whiteboard";
            this.invite_whiteboard.Size = new System.Drawing.Size(200, 17);
            this.invite_whiteboard.TabIndex = 12;
            this.invite_whiteboard.Text = "Whiteboard";
            this.invite_whiteboard.UseVisualStyleBackColor = true;
            this.invite_whiteboard.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // Basic
            // 
            this.Basic.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.Basic.Controls.Add(this.message_plaintext);
            this.Basic.Controls.Add(this.message_secway);
            this.Basic.Controls.Add(this.invite_webcam);
            this.Basic.Controls.Add(this.invite_voice);
            this.Basic.Controls.Add(this.invite_file_transfer);
            this.Basic.Controls.Add(this.invite_application_sharing);
            this.Basic.Controls.Add(this.invite_remote_desktop);
            this.Basic.Controls.Add(this.invite_whiteboard);
            this.Basic.Controls.Add(this.datacast_wink);
            this.Basic.Controls.Add(this.message_ink);
            this.Basic.Controls.Add(this.datacast_nudge);
            this.Basic.Controls.Add(this.message_emoticon);
            this.Basic.Controls.Add(this.command_pmm);
            this.Basic.Controls.Add(this.invite_picture);
            this.Basic.Controls.Add(this.invite_foto_show);
            this.Basic.Controls.Add(this.invite_folder_sharing);
            this.Basic.Controls.Add(this.invite_netmeeting);
            this.Basic.Controls.Add(this.command_list_user);
            this.Basic.Controls.Add(this.command_add_contact);
            this.Basic.Controls.Add(this.command_remove_contact);
            this.Basic.Controls.Add(this.command_make_call);
            this.Basic.Controls.Add(this.command_receive_call);
            this.Basic.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.Basic.Location = new System.Drawing.Point(10, 30);
            this.Basic.Name = "Basic";
            this.Basic.Size = new System.Drawing.Size(730, 110);
            this.Basic.TabIndex = 11;
            // 
            // datacast_wink
            // 
            this.datacast_wink.Location = new System.Drawing.Point(415, 3);
            this.datacast_wink.Name = "datacast_wink";
            this.datacast_wink.Size = new System.Drawing.Size(200, 17);
            this.datacast_wink.TabIndex = 13;
            this.datacast_wink.Text = "Winks";
            this.datacast_wink.UseVisualStyleBackColor = true;
            this.datacast_wink.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // message_ink
            // 
            this.message_ink.Location = new System.Drawing.Point(415, 26);
            this.message_ink.Name = "message_ink";
            this.message_ink.Size = new System.Drawing.Size(200, 17);
            this.message_ink.TabIndex = 14;
            this.message_ink.Text = "Textos Manuscritos";
            this.message_ink.UseVisualStyleBackColor = true;
            this.message_ink.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // datacast_nudge
            // 
            this.datacast_nudge.Location = new System.Drawing.Point(415, 49);
            this.datacast_nudge.Name = "datacast_nudge";
            this.datacast_nudge.Size = new System.Drawing.Size(200, 17);
            this.datacast_nudge.TabIndex = 15;
            this.datacast_nudge.Text = "Pedido de atenção";
            this.datacast_nudge.UseVisualStyleBackColor = true;
            this.datacast_nudge.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // message_emoticon
            // 
            this.message_emoticon.Location = new System.Drawing.Point(415, 72);
            this.message_emoticon.Name = "message_emoticon";
            this.message_emoticon.Size = new System.Drawing.Size(200, 17);
            this.message_emoticon.TabIndex = 16;
            this.message_emoticon.Text = "Emoticon animado";
            this.message_emoticon.UseVisualStyleBackColor = true;
            this.message_emoticon.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_pmm
            // 
            this.command_pmm.Location = new System.Drawing.Point(621, 3);
            this.command_pmm.Name = "command_pmm";
            this.command_pmm.Size = new System.Drawing.Size(200, 17);
            this.command_pmm.TabIndex = 17;
            this.command_pmm.Text = "Mensagem pessoal";
            this.command_pmm.UseVisualStyleBackColor = true;
            this.command_pmm.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_picture
            // 
            this.invite_picture.Location = new System.Drawing.Point(621, 26);
            this.invite_picture.Name = "invite_picture";
            this.invite_picture.Size = new System.Drawing.Size(200, 17);
            this.invite_picture.TabIndex = 18;
            this.invite_picture.Text = "Imagem de exibição";
            this.invite_picture.UseVisualStyleBackColor = true;
            this.invite_picture.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_foto_show
            // 
            this.invite_foto_show.Location = new System.Drawing.Point(621, 49);
            this.invite_foto_show.Name = "invite_foto_show";
            this.invite_foto_show.Size = new System.Drawing.Size(200, 17);
            this.invite_foto_show.TabIndex = 19;
            this.invite_foto_show.Text = "Exibição de Fotos";
            this.invite_foto_show.UseVisualStyleBackColor = true;
            this.invite_foto_show.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_folder_sharing
            // 
            this.invite_folder_sharing.Location = new System.Drawing.Point(621, 72);
            this.invite_folder_sharing.Name = "invite_folder_sharing";
            this.invite_folder_sharing.Size = new System.Drawing.Size(200, 17);
            this.invite_folder_sharing.TabIndex = 20;
            this.invite_folder_sharing.Text = "Compartilhamento de pasta";
            this.invite_folder_sharing.UseVisualStyleBackColor = true;
            this.invite_folder_sharing.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_netmeeting
            // 
            this.invite_netmeeting.Location = new System.Drawing.Point(827, 3);
            this.invite_netmeeting.Name = "invite_netmeeting";
            this.invite_netmeeting.Size = new System.Drawing.Size(200, 17);
            this.invite_netmeeting.TabIndex = 21;
            this.invite_netmeeting.Text = "Netmeeting";
            this.invite_netmeeting.UseVisualStyleBackColor = true;
            this.invite_netmeeting.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_list_user
            // 
            this.command_list_user.Location = new System.Drawing.Point(827, 26);
            this.command_list_user.Name = "command_list_user";
            this.command_list_user.Size = new System.Drawing.Size(250, 17);
            this.command_list_user.TabIndex = 22;
            this.command_list_user.Text = "Listar contato";
            this.command_list_user.UseVisualStyleBackColor = true;
            this.command_list_user.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_add_contact
            // 
            this.command_add_contact.Location = new System.Drawing.Point(827, 49);
            this.command_add_contact.Name = "command_add_contact";
            this.command_add_contact.Size = new System.Drawing.Size(250, 17);
            this.command_add_contact.TabIndex = 23;
            this.command_add_contact.Text = "Adicionar contato";
            this.command_add_contact.UseVisualStyleBackColor = true;
            this.command_add_contact.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_remove_contact
            // 
            this.command_remove_contact.Location = new System.Drawing.Point(827, 72);
            this.command_remove_contact.Name = "command_remove_contact";
            this.command_remove_contact.Size = new System.Drawing.Size(250, 17);
            this.command_remove_contact.TabIndex = 24;
            this.command_remove_contact.Text = "Remover contato";
            this.command_remove_contact.UseVisualStyleBackColor = true;
            this.command_remove_contact.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_make_call
            // 
            this.command_make_call.Location = new System.Drawing.Point(1083, 3);
            this.command_make_call.Name = "command_make_call";
            this.command_make_call.Size = new System.Drawing.Size(250, 17);
            this.command_make_call.TabIndex = 28;
            this.command_make_call.Text = "Fazer comunicação com contato";
            this.command_make_call.UseVisualStyleBackColor = true;
            this.command_make_call.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_receive_call
            // 
            this.command_receive_call.Location = new System.Drawing.Point(1083, 26);
            this.command_receive_call.Name = "command_receive_call";
            this.command_receive_call.Size = new System.Drawing.Size(250, 17);
            this.command_receive_call.TabIndex = 29;
            this.command_receive_call.Text = "Receber comunicação de contato";
            this.command_receive_call.UseVisualStyleBackColor = true;
            this.command_receive_call.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // AdvancedTab
            // 
            this.AdvancedTab.Controls.Add(this.SelectAllAdvanced);
            this.AdvancedTab.Controls.Add(this.AdvancedLabel);
            this.AdvancedTab.Controls.Add(this.Advanced);
            this.AdvancedTab.Location = new System.Drawing.Point(4, 22);
            this.AdvancedTab.Name = "AdvancedTab";
            this.AdvancedTab.Padding = new System.Windows.Forms.Padding(3);
            this.AdvancedTab.Size = new System.Drawing.Size(750, 171);
            this.AdvancedTab.TabIndex = 3;
            this.AdvancedTab.Text = "Avançados";
            this.AdvancedTab.UseVisualStyleBackColor = true;
            // 
            // SelectAllAdvanced
            // 
            this.SelectAllAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectAllAdvanced.Location = new System.Drawing.Point(10, 142);
            this.SelectAllAdvanced.Name = "SelectAllAdvanced";
            this.SelectAllAdvanced.Size = new System.Drawing.Size(160, 20);
            this.SelectAllAdvanced.TabIndex = 26;
            this.SelectAllAdvanced.Text = "Selecionar todos";
            this.SelectAllAdvanced.UseVisualStyleBackColor = true;
            this.SelectAllAdvanced.CheckedChanged += new System.EventHandler(this.SelectAllResources_CheckedChanged);
            // 
            // AdvancedLabel
            // 
            this.AdvancedLabel.Location = new System.Drawing.Point(10, 10);
            this.AdvancedLabel.Name = "AdvancedLabel";
            this.AdvancedLabel.Size = new System.Drawing.Size(730, 20);
            this.AdvancedLabel.TabIndex = 25;
            this.AdvancedLabel.Text = "Selecione as ações que o usuário pode enviar e/ou receber:";
            this.AdvancedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Advanced
            // 
            this.Advanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Advanced.Controls.Add(this.command_send_mobile);
            this.Advanced.Controls.Add(this.command_receive_mobile);
            this.Advanced.Controls.Add(this.command_send_federation);
            this.Advanced.Controls.Add(this.command_receive_federation);
            this.Advanced.Controls.Add(this.command_send_notification);
            this.Advanced.Controls.Add(this.command_receive_notification);
            this.Advanced.Controls.Add(this.command_receive_message);
            this.Advanced.Controls.Add(this.message_p2p);
            this.Advanced.Controls.Add(this.message_invite);
            this.Advanced.Controls.Add(this.message_clientcaps);
            this.Advanced.Controls.Add(this.message_control);
            this.Advanced.Controls.Add(this.message_datacast);
            this.Advanced.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.Advanced.Location = new System.Drawing.Point(10, 30);
            this.Advanced.Name = "Advanced";
            this.Advanced.Size = new System.Drawing.Size(730, 110);
            this.Advanced.TabIndex = 13;
            // 
            // command_send_mobile
            // 
            this.command_send_mobile.Location = new System.Drawing.Point(3, 3);
            this.command_send_mobile.Name = "command_send_mobile";
            this.command_send_mobile.Size = new System.Drawing.Size(250, 17);
            this.command_send_mobile.TabIndex = 28;
            this.command_send_mobile.Text = "Enviar mensagem para dispositivo móvel";
            this.command_send_mobile.UseVisualStyleBackColor = true;
            this.command_send_mobile.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_receive_mobile
            // 
            this.command_receive_mobile.Location = new System.Drawing.Point(3, 26);
            this.command_receive_mobile.Name = "command_receive_mobile";
            this.command_receive_mobile.Size = new System.Drawing.Size(250, 17);
            this.command_receive_mobile.TabIndex = 29;
            this.command_receive_mobile.Text = "Receber mensagem de dispositivo móvel";
            this.command_receive_mobile.UseVisualStyleBackColor = true;
            this.command_receive_mobile.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_send_federation
            // 
            this.command_send_federation.Location = new System.Drawing.Point(3, 49);
            this.command_send_federation.Name = "command_send_federation";
            this.command_send_federation.Size = new System.Drawing.Size(250, 17);
            this.command_send_federation.TabIndex = 30;
            this.command_send_federation.Text = "Enviar mensagens para usuários Yahoo!";
            this.command_send_federation.UseVisualStyleBackColor = true;
            this.command_send_federation.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_receive_federation
            // 
            this.command_receive_federation.Location = new System.Drawing.Point(3, 72);
            this.command_receive_federation.Name = "command_receive_federation";
            this.command_receive_federation.Size = new System.Drawing.Size(250, 17);
            this.command_receive_federation.TabIndex = 31;
            this.command_receive_federation.Text = "Receber mensagens de usuários Yahoo!";
            this.command_receive_federation.UseVisualStyleBackColor = true;
            this.command_receive_federation.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_send_notification
            // 
            this.command_send_notification.Location = new System.Drawing.Point(259, 3);
            this.command_send_notification.Name = "command_send_notification";
            this.command_send_notification.Size = new System.Drawing.Size(250, 17);
            this.command_send_notification.TabIndex = 32;
            this.command_send_notification.Text = "Enviar notificações para contato";
            this.command_send_notification.UseVisualStyleBackColor = true;
            this.command_send_notification.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_receive_notification
            // 
            this.command_receive_notification.Location = new System.Drawing.Point(259, 26);
            this.command_receive_notification.Name = "command_receive_notification";
            this.command_receive_notification.Size = new System.Drawing.Size(250, 17);
            this.command_receive_notification.TabIndex = 33;
            this.command_receive_notification.Text = "Receber notificações de contato";
            this.command_receive_notification.UseVisualStyleBackColor = true;
            this.command_receive_notification.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // command_receive_message
            // 
            this.command_receive_message.Location = new System.Drawing.Point(259, 49);
            this.command_receive_message.Name = "command_receive_message";
            this.command_receive_message.Size = new System.Drawing.Size(250, 17);
            this.command_receive_message.TabIndex = 34;
            this.command_receive_message.Text = "Comunicação com contato";
            this.command_receive_message.UseVisualStyleBackColor = true;
            this.command_receive_message.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // message_p2p
            // 
            this.message_p2p.Location = new System.Drawing.Point(259, 72);
            this.message_p2p.Name = "message_p2p";
            this.message_p2p.Size = new System.Drawing.Size(250, 17);
            this.message_p2p.TabIndex = 35;
            this.message_p2p.Text = "Comunicação P2P com contato";
            this.message_p2p.UseVisualStyleBackColor = true;
            this.message_p2p.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // message_invite
            // 
            this.message_invite.Location = new System.Drawing.Point(515, 3);
            this.message_invite.Name = "message_invite";
            this.message_invite.Size = new System.Drawing.Size(250, 17);
            this.message_invite.TabIndex = 36;
            this.message_invite.Text = "Comunicação de convites";
            this.message_invite.UseVisualStyleBackColor = true;
            this.message_invite.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // message_clientcaps
            // 
            this.message_clientcaps.Location = new System.Drawing.Point(515, 26);
            this.message_clientcaps.Name = "message_clientcaps";
            this.message_clientcaps.Size = new System.Drawing.Size(250, 17);
            this.message_clientcaps.TabIndex = 37;
            this.message_clientcaps.Text = "Notificação de recursos";
            this.message_clientcaps.UseVisualStyleBackColor = true;
            this.message_clientcaps.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // message_control
            // 
            this.message_control.Location = new System.Drawing.Point(515, 49);
            this.message_control.Name = "message_control";
            this.message_control.Size = new System.Drawing.Size(250, 17);
            this.message_control.TabIndex = 38;
            this.message_control.Text = "Aviso de digitação";
            this.message_control.UseVisualStyleBackColor = true;
            this.message_control.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // message_datacast
            // 
            this.message_datacast.Location = new System.Drawing.Point(515, 72);
            this.message_datacast.Name = "message_datacast";
            this.message_datacast.Size = new System.Drawing.Size(250, 17);
            this.message_datacast.TabIndex = 39;
            this.message_datacast.Text = "Mensagens especiais";
            this.message_datacast.UseVisualStyleBackColor = true;
            this.message_datacast.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // DataLabel
            // 
            this.DataLabel.Location = new System.Drawing.Point(10, 10);
            this.DataLabel.Name = "DataLabel";
            this.DataLabel.Size = new System.Drawing.Size(730, 20);
            this.DataLabel.TabIndex = 12;
            this.DataLabel.Text = "Selecione as ações que o usuário pode enviar e/ou receber:";
            this.DataLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GamesTab
            // 
            this.GamesTab.Controls.Add(this.SelectAllGames);
            this.GamesTab.Controls.Add(this.GamesLabel);
            this.GamesTab.Controls.Add(this.Games);
            this.GamesTab.Location = new System.Drawing.Point(4, 22);
            this.GamesTab.Name = "GamesTab";
            this.GamesTab.Padding = new System.Windows.Forms.Padding(3);
            this.GamesTab.Size = new System.Drawing.Size(750, 171);
            this.GamesTab.TabIndex = 4;
            this.GamesTab.Text = "Jogos";
            this.GamesTab.UseVisualStyleBackColor = true;
            // 
            // SelectAllGames
            // 
            this.SelectAllGames.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectAllGames.Location = new System.Drawing.Point(10, 142);
            this.SelectAllGames.Name = "SelectAllGames";
            this.SelectAllGames.Size = new System.Drawing.Size(160, 20);
            this.SelectAllGames.TabIndex = 41;
            this.SelectAllGames.Text = "Selecionar todos";
            this.SelectAllGames.UseVisualStyleBackColor = true;
            this.SelectAllGames.CheckedChanged += new System.EventHandler(this.SelectAllResources_CheckedChanged);
            // 
            // GamesLabel
            // 
            this.GamesLabel.Location = new System.Drawing.Point(10, 10);
            this.GamesLabel.Name = "GamesLabel";
            this.GamesLabel.Size = new System.Drawing.Size(730, 20);
            this.GamesLabel.TabIndex = 40;
            this.GamesLabel.Text = "Selecione os convites que o usuário pode enviar e/ou receber:";
            this.GamesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Games
            // 
            this.Games.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Games.Controls.Add(this.invite_air_war);
            this.Games.Controls.Add(this.invite_deep_space9);
            this.Games.Controls.Add(this.invite_crimson_skies);
            this.Games.Controls.Add(this.invite_crimson_skies_trial);
            this.Games.Controls.Add(this.invite_age_of_empires_2);
            this.Games.Controls.Add(this.invite_jedi_knight);
            this.Games.Controls.Add(this.invite_baldur_gate);
            this.Games.Controls.Add(this.invite_mech_warrior);
            this.Games.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.Games.Location = new System.Drawing.Point(10, 30);
            this.Games.Name = "Games";
            this.Games.Size = new System.Drawing.Size(730, 110);
            this.Games.TabIndex = 15;
            // 
            // invite_air_war
            // 
            this.invite_air_war.Location = new System.Drawing.Point(3, 3);
            this.invite_air_war.Name = "invite_air_war";
            this.invite_air_war.Size = new System.Drawing.Size(250, 17);
            this.invite_air_war.TabIndex = 41;
            this.invite_air_war.Text = "Air War";
            this.invite_air_war.UseVisualStyleBackColor = true;
            this.invite_air_war.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_deep_space9
            // 
            this.invite_deep_space9.Location = new System.Drawing.Point(3, 26);
            this.invite_deep_space9.Name = "invite_deep_space9";
            this.invite_deep_space9.Size = new System.Drawing.Size(250, 17);
            this.invite_deep_space9.TabIndex = 42;
            this.invite_deep_space9.Text = "Deep Space9";
            this.invite_deep_space9.UseVisualStyleBackColor = true;
            this.invite_deep_space9.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_crimson_skies
            // 
            this.invite_crimson_skies.Location = new System.Drawing.Point(3, 49);
            this.invite_crimson_skies.Name = "invite_crimson_skies";
            this.invite_crimson_skies.Size = new System.Drawing.Size(250, 17);
            this.invite_crimson_skies.TabIndex = 43;
            this.invite_crimson_skies.Text = "Crimson Skies";
            this.invite_crimson_skies.UseVisualStyleBackColor = true;
            this.invite_crimson_skies.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_crimson_skies_trial
            // 
            this.invite_crimson_skies_trial.Location = new System.Drawing.Point(3, 72);
            this.invite_crimson_skies_trial.Name = "invite_crimson_skies_trial";
            this.invite_crimson_skies_trial.Size = new System.Drawing.Size(250, 17);
            this.invite_crimson_skies_trial.TabIndex = 44;
            this.invite_crimson_skies_trial.Text = "Crimson Skies (Trial)";
            this.invite_crimson_skies_trial.UseVisualStyleBackColor = true;
            this.invite_crimson_skies_trial.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_age_of_empires_2
            // 
            this.invite_age_of_empires_2.Location = new System.Drawing.Point(259, 3);
            this.invite_age_of_empires_2.Name = "invite_age_of_empires_2";
            this.invite_age_of_empires_2.Size = new System.Drawing.Size(250, 17);
            this.invite_age_of_empires_2.TabIndex = 45;
            this.invite_age_of_empires_2.Text = "Age of Empires 2";
            this.invite_age_of_empires_2.UseVisualStyleBackColor = true;
            this.invite_age_of_empires_2.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_jedi_knight
            // 
            this.invite_jedi_knight.Location = new System.Drawing.Point(259, 26);
            this.invite_jedi_knight.Name = "invite_jedi_knight";
            this.invite_jedi_knight.Size = new System.Drawing.Size(250, 17);
            this.invite_jedi_knight.TabIndex = 46;
            this.invite_jedi_knight.Text = "Jedi Knight";
            this.invite_jedi_knight.UseVisualStyleBackColor = true;
            this.invite_jedi_knight.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_baldur_gate
            // 
            this.invite_baldur_gate.Location = new System.Drawing.Point(259, 49);
            this.invite_baldur_gate.Name = "invite_baldur_gate";
            this.invite_baldur_gate.Size = new System.Drawing.Size(250, 17);
            this.invite_baldur_gate.TabIndex = 47;
            this.invite_baldur_gate.Text = "Baldur Gate";
            this.invite_baldur_gate.UseVisualStyleBackColor = true;
            this.invite_baldur_gate.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // invite_mech_warrior
            // 
            this.invite_mech_warrior.Location = new System.Drawing.Point(259, 72);
            this.invite_mech_warrior.Name = "invite_mech_warrior";
            this.invite_mech_warrior.Size = new System.Drawing.Size(250, 17);
            this.invite_mech_warrior.TabIndex = 48;
            this.invite_mech_warrior.Text = "Mech Warrior";
            this.invite_mech_warrior.UseVisualStyleBackColor = true;
            this.invite_mech_warrior.CheckedChanged += new System.EventHandler(this.Flag_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(3, 3);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(250, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Fazer comunicação com contato";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(3, 26);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(250, 17);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.Text = "Receber comunicação de contato";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.Location = new System.Drawing.Point(3, 49);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(250, 17);
            this.checkBox3.TabIndex = 5;
            this.checkBox3.Text = "Listar contato";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // checkBox4
            // 
            this.checkBox4.Location = new System.Drawing.Point(3, 72);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(250, 17);
            this.checkBox4.TabIndex = 6;
            this.checkBox4.Text = "Adicionar contato";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.Location = new System.Drawing.Point(3, 95);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(250, 17);
            this.checkBox5.TabIndex = 7;
            this.checkBox5.Text = "Remover contato";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.Location = new System.Drawing.Point(259, 3);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(250, 17);
            this.checkBox6.TabIndex = 8;
            this.checkBox6.Text = "Enviar mensagem para dispositivo móvel";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            this.checkBox7.Location = new System.Drawing.Point(259, 26);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(250, 17);
            this.checkBox7.TabIndex = 9;
            this.checkBox7.Text = "Receber mensagem de dispositivo móvel";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            this.checkBox8.Location = new System.Drawing.Point(259, 49);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(250, 17);
            this.checkBox8.TabIndex = 10;
            this.checkBox8.Text = "Enviar mensagens para usuários Yahoo!";
            this.checkBox8.UseVisualStyleBackColor = true;
            // 
            // checkBox9
            // 
            this.checkBox9.Location = new System.Drawing.Point(259, 72);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(250, 17);
            this.checkBox9.TabIndex = 11;
            this.checkBox9.Text = "Receber mensagens de usuários Yahoo!";
            this.checkBox9.UseVisualStyleBackColor = true;
            // 
            // SelectAllResources
            // 
            this.SelectAllResources.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SelectAllResources.Location = new System.Drawing.Point(10, 142);
            this.SelectAllResources.Name = "SelectAllResources";
            this.SelectAllResources.Size = new System.Drawing.Size(160, 20);
            this.SelectAllResources.TabIndex = 13;
            this.SelectAllResources.Text = "Selecionar todos";
            this.SelectAllResources.UseVisualStyleBackColor = true;
            this.SelectAllResources.CheckedChanged += new System.EventHandler(this.SelectAllResources_CheckedChanged);
            // 
            // ImbitmapDetailView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ImbitmapDetailView";
            this.DataTab.ResumeLayout(false);
            this.ReferenceTab.ResumeLayout(false);
            this.Item.ResumeLayout(false);
            this.Info.ResumeLayout(false);
            this.ObjectTab.ResumeLayout(false);
            this.ObjectTab.PerformLayout();
            this.Basic.ResumeLayout(false);
            this.AdvancedTab.ResumeLayout(false);
            this.Advanced.ResumeLayout(false);
            this.GamesTab.ResumeLayout(false);
            this.Games.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox invite_whiteboard;
        private System.Windows.Forms.CheckBox invite_remote_desktop;
        private System.Windows.Forms.CheckBox invite_application_sharing;
        private System.Windows.Forms.CheckBox invite_file_transfer;
        private System.Windows.Forms.CheckBox invite_voice;
        private System.Windows.Forms.CheckBox invite_webcam;
        private System.Windows.Forms.CheckBox message_secway;
        private System.Windows.Forms.CheckBox message_plaintext;
        private System.Windows.Forms.FlowLayoutPanel Basic;
        private System.Windows.Forms.CheckBox datacast_wink;
        private System.Windows.Forms.CheckBox message_ink;
        private System.Windows.Forms.CheckBox datacast_nudge;
        private System.Windows.Forms.CheckBox message_emoticon;
        private System.Windows.Forms.CheckBox command_pmm;
        private System.Windows.Forms.CheckBox invite_picture;
        private System.Windows.Forms.CheckBox invite_foto_show;
        private System.Windows.Forms.TabPage AdvancedTab;
        private System.Windows.Forms.CheckBox invite_folder_sharing;
        private System.Windows.Forms.Label DataLabel;
        private System.Windows.Forms.Label AdvancedLabel;
        private System.Windows.Forms.FlowLayoutPanel Advanced;
        private System.Windows.Forms.CheckBox command_send_mobile;
        private System.Windows.Forms.CheckBox command_receive_mobile;
        private System.Windows.Forms.CheckBox command_send_federation;
        private System.Windows.Forms.CheckBox command_receive_federation;
        private System.Windows.Forms.TabPage GamesTab;
        private System.Windows.Forms.Label GamesLabel;
        private System.Windows.Forms.FlowLayoutPanel Games;
        private System.Windows.Forms.CheckBox invite_air_war;
        private System.Windows.Forms.CheckBox invite_deep_space9;
        private System.Windows.Forms.CheckBox invite_crimson_skies;
        private System.Windows.Forms.CheckBox invite_crimson_skies_trial;
        private System.Windows.Forms.CheckBox invite_age_of_empires_2;
        private System.Windows.Forms.CheckBox invite_jedi_knight;
        private System.Windows.Forms.CheckBox invite_baldur_gate;
        private System.Windows.Forms.CheckBox invite_mech_warrior;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.CheckBox checkBox5;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.CheckBox invite_netmeeting;
        private System.Windows.Forms.CheckBox command_send_notification;
        private System.Windows.Forms.CheckBox command_receive_notification;
        private System.Windows.Forms.CheckBox command_receive_message;
        private System.Windows.Forms.CheckBox message_p2p;
        private System.Windows.Forms.CheckBox message_clientcaps;
        private System.Windows.Forms.CheckBox message_control;
        private System.Windows.Forms.CheckBox message_datacast;
        private System.Windows.Forms.CheckBox command_list_user;
        private System.Windows.Forms.CheckBox command_add_contact;
        private System.Windows.Forms.CheckBox command_remove_contact;
        private System.Windows.Forms.CheckBox message_invite;
        private System.Windows.Forms.CheckBox command_make_call;
        private System.Windows.Forms.CheckBox command_receive_call;
        private System.Windows.Forms.CheckBox SelectAllResources;
        private System.Windows.Forms.CheckBox SelectAllAdvanced;
        private System.Windows.Forms.CheckBox SelectAllGames;
    }
}
