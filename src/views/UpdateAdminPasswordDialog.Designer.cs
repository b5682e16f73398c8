namespace ZALNODOR.src.views
{
    partial class UpdateAdminPasswordDialog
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
            this.lb_new_password = new System.Windows.Forms.Label();
            this.tb_new_password = new System.Windows.Forms.TextBox();
            this.lb_new_password_confirm = new System.Windows.Forms.Label();
            this.tb_new_password_confirm = new System.Windows.Forms.TextBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lb_new_password
            //
            this.lb_new_password.Location = new System.Drawing.Point(12, 15);
            this.lb_new_password.Name = "lb_new_password";
            this.lb_new_password.Size = new System.Drawing.Size(150, 24);
            this.lb_new_password.TabIndex = 0;
            this.lb_new_password.Text = "新しいパスワード";
            //
            // tb_new_password
            //
            this.tb_new_password.Location = new System.Drawing.Point(170, 12);
            this.tb_new_password.Name = "tb_new_password";
            this.tb_new_password.Size = new System.Drawing.Size(202, 24);
            this.tb_new_password.TabIndex = 1;
            this.tb_new_password.UseSystemPasswordChar = true;
            //
            // lb_new_password_confirm
            //
            this.lb_new_password_confirm.Location = new System.Drawing.Point(12, 49);
            this.lb_new_password_confirm.Name = "lb_new_password_confirm";
            this.lb_new_password_confirm.Size = new System.Drawing.Size(150, 24);
            this.lb_new_password_confirm.TabIndex = 2;
            this.lb_new_password_confirm.Text = "新しいパスワード（確認）";
            //
            // tb_new_password_confirm
            //
            this.tb_new_password_confirm.Location = new System.Drawing.Point(170, 46);
            this.tb_new_password_confirm.Name = "tb_new_password_confirm";
            this.tb_new_password_confirm.Size = new System.Drawing.Size(202, 24);
            this.tb_new_password_confirm.TabIndex = 3;
            this.tb_new_password_confirm.UseSystemPasswordChar = true;
            //
            // bt_ok
            //
            this.bt_ok.Location = new System.Drawing.Point(166, 80);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(100, 28);
            this.bt_ok.TabIndex = 4;
            this.bt_ok.Text = "変更";
            this.bt_ok.UseVisualStyleBackColor = true;
            //
            // bt_cancel
            //
            this.bt_cancel.Location = new System.Drawing.Point(272, 80);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 28);
            this.bt_cancel.TabIndex = 5;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            //
            // UpdateAdminPasswordDialog
            //
            this.AcceptButton = this.bt_ok;
            this.ClientSize = new System.Drawing.Size(384, 120);
            this.Controls.Add(this.lb_new_password);
            this.Controls.Add(this.tb_new_password);
            this.Controls.Add(this.lb_new_password_confirm);
            this.Controls.Add(this.tb_new_password_confirm);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateAdminPasswordDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "パスワード変更";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lb_new_password;
        private System.Windows.Forms.TextBox tb_new_password;
        private System.Windows.Forms.Label lb_new_password_confirm;
        private System.Windows.Forms.TextBox tb_new_password_confirm;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
