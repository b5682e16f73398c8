namespace ZALNODOR.src.views
{
    partial class UpdateAdminIdDialog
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
            this.lb_current_id = new System.Windows.Forms.Label();
            this.tb_current_id = new System.Windows.Forms.TextBox();
            this.lb_new_id = new System.Windows.Forms.Label();
            this.tb_new_id = new System.Windows.Forms.TextBox();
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
            // lb_current_id
            //
            this.lb_current_id.Location = new System.Drawing.Point(12, 47);
            this.lb_current_id.Name = "lb_current_id";
            this.lb_current_id.Size = new System.Drawing.Size(150, 24);
            this.lb_current_id.TabIndex = 1;
            this.lb_current_id.Text = "現在の管理者ID";
            //
            // tb_current_id
            //
            this.tb_current_id.Location = new System.Drawing.Point(170, 44);
            this.tb_current_id.Name = "tb_current_id";
            this.tb_current_id.Size = new System.Drawing.Size(202, 24);
            this.tb_current_id.TabIndex = 2;
            //
            // lb_new_id
            //
            this.lb_new_id.Location = new System.Drawing.Point(12, 81);
            this.lb_new_id.Name = "lb_new_id";
            this.lb_new_id.Size = new System.Drawing.Size(150, 24);
            this.lb_new_id.TabIndex = 3;
            this.lb_new_id.Text = "新しい管理者ID";
            //
            // tb_new_id
            //
            this.tb_new_id.Location = new System.Drawing.Point(170, 78);
            this.tb_new_id.Name = "tb_new_id";
            this.tb_new_id.Size = new System.Drawing.Size(202, 24);
            this.tb_new_id.TabIndex = 4;
            //
            // bt_ok
            //
            this.bt_ok.Location = new System.Drawing.Point(166, 112);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(100, 28);
            this.bt_ok.TabIndex = 5;
            this.bt_ok.Text = "変更";
            this.bt_ok.UseVisualStyleBackColor = true;
            //
            // bt_cancel
            //
            this.bt_cancel.Location = new System.Drawing.Point(272, 112);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 28);
            this.bt_cancel.TabIndex = 6;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            //
            // UpdateAdminIdDialog
            //
            this.AcceptButton = this.bt_ok;
            this.ClientSize = new System.Drawing.Size(384, 152);
            this.Controls.Add(this.lb_info);
            this.Controls.Add(this.lb_current_id);
            this.Controls.Add(this.tb_current_id);
            this.Controls.Add(this.lb_new_id);
            this.Controls.Add(this.tb_new_id);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateAdminIdDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "管理者ID変更";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lb_info;
        private System.Windows.Forms.Label lb_current_id;
        private System.Windows.Forms.TextBox tb_current_id;
        private System.Windows.Forms.Label lb_new_id;
        private System.Windows.Forms.TextBox tb_new_id;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
