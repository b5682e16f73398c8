namespace ZALNODOR.src.views
{
    partial class AdminRegisterDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lb_info = new System.Windows.Forms.Label();
            this.lb_id = new System.Windows.Forms.Label();
            this.tb_id = new System.Windows.Forms.TextBox();
            this.lb_password = new System.Windows.Forms.Label();
            this.tb_password = new System.Windows.Forms.TextBox();
            this.cb_auto_login = new System.Windows.Forms.CheckBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lb_info
            //
            this.lb_info.Location = new System.Drawing.Point(12, 12);
            this.lb_info.Name = "lb_info";
            this.lb_info.Size = new System.Drawing.Size(360, 24);
            this.lb_info.TabIndex = 0;
            //
            // lb_id
            //
            this.lb_id.Location = new System.Drawing.Point(12, 47);
            this.lb_id.Name = "lb_id";
            this.lb_id.Size = new System.Drawing.Size(150, 24);
            this.lb_id.TabIndex = 1;
            this.lb_id.Text = "管理者ID";
            //
            // tb_id
            //
            this.tb_id.Location = new System.Drawing.Point(170, 44);
            this.tb_id.Name = "tb_id";
            this.tb_id.Size = new System.Drawing.Size(202, 24);
            this.tb_id.TabIndex = 2;
            //
            // lb_password
            //
            this.lb_password.Location = new System.Drawing.Point(12, 81);
            this.lb_password.Name = "lb_password";
            this.lb_password.Size = new System.Drawing.Size(150, 24);
            this.lb_password.TabIndex = 3;
            this.lb_password.Text = "パスワード";
            //
            // tb_password
            //
            this.tb_password.Location = new System.Drawing.Point(170, 78);
            this.tb_password.Name = "tb_password";
            this.tb_password.Size = new System.Drawing.Size(202, 24);
            this.tb_password.TabIndex = 4;
            this.tb_password.UseSystemPasswordChar = true;
            //
            // cb_auto_login
            //
            this.cb_auto_login.Location = new System.Drawing.Point(170, 112);
            this.cb_auto_login.Name = "cb_auto_login";
            this.cb_auto_login.Size = new System.Drawing.Size(202, 24);
            this.cb_auto_login.TabIndex = 5;
            this.cb_auto_login.Text = "次回から自動でログインする";
            this.cb_auto_login.UseVisualStyleBackColor = true;
            //
            // bt_ok
            //
            this.bt_ok.Location = new System.Drawing.Point(166, 146);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(100, 28);
            this.bt_ok.TabIndex = 6;
            this.bt_ok.Text = "登録";
            this.bt_ok.UseVisualStyleBackColor = true;
            //
            // bt_cancel
            //
            this.bt_cancel.Location = new System.Drawing.Point(272, 146);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 28);
            this.bt_cancel.TabIndex = 7;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            //
            // AdminRegisterDialog
            //
            this.AcceptButton = this.bt_ok;
            this.ClientSize = new System.Drawing.Size(384, 186);
            this.Controls.Add(this.lb_info);
            this.Controls.Add(this.lb_id);
            this.Controls.Add(this.tb_id);
            this.Controls.Add(this.lb_password);
            this.Controls.Add(this.tb_password);
            this.Controls.Add(this.cb_auto_login);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminRegisterDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "管理者登録";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lb_info;
        private System.Windows.Forms.Label lb_id;
        private System.Windows.Forms.TextBox tb_id;
        private System.Windows.Forms.Label lb_password;
        private System.Windows.Forms.TextBox tb_password;
        private System.Windows.Forms.CheckBox cb_auto_login;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
