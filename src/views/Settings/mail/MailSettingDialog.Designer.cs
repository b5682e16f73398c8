namespace ZALNODOR.src.views.Settings.mail
{
    partial class MailSettingDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lb_mail_address = new System.Windows.Forms.Label();
            this.tb_mail_address = new System.Windows.Forms.TextBox();
            this.lb_mail_server = new System.Windows.Forms.Label();
            this.tb_mail_server = new System.Windows.Forms.TextBox();
            this.lb_port = new System.Windows.Forms.Label();
            this.tb_port = new System.Windows.Forms.TextBox();
            this.lb_account = new System.Windows.Forms.Label();
            this.tb_account = new System.Windows.Forms.TextBox();
            this.lb_password = new System.Windows.Forms.Label();
            this.tb_password = new System.Windows.Forms.TextBox();
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_mail_address
            // 
            this.lb_mail_address.AutoSize = true;
            this.lb_mail_address.Location = new System.Drawing.Point(20, 23);
            this.lb_mail_address.Name = "lb_mail_address";
            this.lb_mail_address.Text = "メールアドレス";
            // 
            // tb_mail_address
            // 
            this.tb_mail_address.Location = new System.Drawing.Point(150, 20);
            this.tb_mail_address.Name = "tb_mail_address";
            this.tb_mail_address.Size = new System.Drawing.Size(260, 25);
            this.tb_mail_address.TabIndex = 0;
            // 
            // lb_mail_server
            // 
            this.lb_mail_server.AutoSize = true;
            this.lb_mail_server.Location = new System.Drawing.Point(20, 58);
            this.lb_mail_server.Name = "lb_mail_server";
            this.lb_mail_server.Text = "POP3サーバー";
            // 
            // tb_mail_server
            // 
            this.tb_mail_server.Location = new System.Drawing.Point(150, 55);
            this.tb_mail_server.Name = "tb_mail_server";
            this.tb_mail_server.Size = new System.Drawing.Size(260, 25);
            this.tb_mail_server.TabIndex = 1;
            // 
            // lb_port
            // 
            this.lb_port.AutoSize = true;
            this.lb_port.Location = new System.Drawing.Point(20, 93);
            this.lb_port.Name = "lb_port";
            this.lb_port.Text = "ポート番号";
            // 
            // tb_port
            // 
            this.tb_port.Location = new System.Drawing.Point(150, 90);
            this.tb_port.Name = "tb_port";
            this.tb_port.Size = new System.Drawing.Size(80, 25);
            this.tb_port.TabIndex = 2;
            // 
            // lb_account
            // 
            this.lb_account.AutoSize = true;
            this.lb_account.Location = new System.Drawing.Point(20, 128);
            this.lb_account.Name = "lb_account";
            this.lb_account.Text = "アカウント";
            // 
            // tb_account
            // 
            this.tb_account.Location = new System.Drawing.Point(150, 125);
            this.tb_account.Name = "tb_account";
            this.tb_account.Size = new System.Drawing.Size(260, 25);
            this.tb_account.TabIndex = 3;
            // 
            // lb_password
            // 
            this.lb_password.AutoSize = true;
            this.lb_password.Location = new System.Drawing.Point(20, 163);
            this.lb_password.Name = "lb_password";
            this.lb_password.Text = "パスワード";
            // 
            // tb_password
            // 
            this.tb_password.Location = new System.Drawing.Point(150, 160);
            this.tb_password.Name = "tb_password";
            this.tb_password.Size = new System.Drawing.Size(260, 25);
            this.tb_password.TabIndex = 4;
            this.tb_password.UseSystemPasswordChar = true;
            // 
            // bt_save
            // 
            this.bt_save.Enabled = false;
            this.bt_save.Location = new System.Drawing.Point(150, 205);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(150, 32);
            this.bt_save.TabIndex = 5;
            this.bt_save.Text = "保存して接続確認";
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // bt_close
            // 
            this.bt_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_close.Location = new System.Drawing.Point(310, 205);
            this.bt_close.Name = "bt_close";
            this.bt_close.Size = new System.Drawing.Size(100, 32);
            this.bt_close.TabIndex = 6;
            this.bt_close.Text = "閉じる";
            this.bt_close.UseVisualStyleBackColor = true;
            // 
            // MailSettingDialog
            // 
            this.AcceptButton = this.bt_save;
            this.CancelButton = this.bt_close;
            this.ClientSize = new System.Drawing.Size(434, 257);
            this.Controls.Add(this.lb_mail_address);
            this.Controls.Add(this.tb_mail_address);
            this.Controls.Add(this.lb_mail_server);
            this.Controls.Add(this.tb_mail_server);
            this.Controls.Add(this.lb_port);
            this.Controls.Add(this.tb_port);
            this.Controls.Add(this.lb_account);
            this.Controls.Add(this.tb_account);
            this.Controls.Add(this.lb_password);
            this.Controls.Add(this.tb_password);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.bt_close);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MailSettingDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "メール受信設定";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_mail_address;
        private System.Windows.Forms.TextBox tb_mail_address;
        private System.Windows.Forms.Label lb_mail_server;
        private System.Windows.Forms.TextBox tb_mail_server;
        private System.Windows.Forms.Label lb_port;
        private System.Windows.Forms.TextBox tb_port;
        private System.Windows.Forms.Label lb_account;
        private System.Windows.Forms.TextBox tb_account;
        private System.Windows.Forms.Label lb_password;
        private System.Windows.Forms.TextBox tb_password;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.Button bt_close;
    }
}
