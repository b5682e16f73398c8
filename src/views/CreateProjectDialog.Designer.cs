namespace ZALNODOR.src.views
{
    partial class CreateProjectDialog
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
            this.lb_name = new System.Windows.Forms.Label();
            this.tb_name = new System.Windows.Forms.TextBox();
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
            // lb_name
            //
            this.lb_name.Location = new System.Drawing.Point(12, 47);
            this.lb_name.Name = "lb_name";
            this.lb_name.Size = new System.Drawing.Size(150, 24);
            this.lb_name.TabIndex = 1;
            this.lb_name.Text = "プロジェクト名";
            //
            // tb_name
            //
            this.tb_name.Location = new System.Drawing.Point(170, 44);
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new System.Drawing.Size(202, 24);
            this.tb_name.TabIndex = 2;
            //
            // bt_ok
            //
            this.bt_ok.Location = new System.Drawing.Point(166, 78);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(100, 28);
            this.bt_ok.TabIndex = 3;
            this.bt_ok.Text = "作成";
            this.bt_ok.UseVisualStyleBackColor = true;
            //
            // bt_cancel
            //
            this.bt_cancel.Location = new System.Drawing.Point(272, 78);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 28);
            this.bt_cancel.TabIndex = 4;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            //
            // CreateProjectDialog
            //
            this.AcceptButton = this.bt_ok;
            this.ClientSize = new System.Drawing.Size(384, 118);
            this.Controls.Add(this.lb_info);
            this.Controls.Add(this.lb_name);
            this.Controls.Add(this.tb_name);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateProjectDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "プロジェクトを新規作成";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lb_info;
        private System.Windows.Forms.Label lb_name;
        private System.Windows.Forms.TextBox tb_name;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
