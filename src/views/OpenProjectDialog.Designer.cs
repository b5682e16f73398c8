namespace ZALNODOR.src.views
{
    partial class OpenProjectDialog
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
            this.lb_projects = new System.Windows.Forms.ListBox();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lb_projects
            //
            this.lb_projects.Location = new System.Drawing.Point(12, 12);
            this.lb_projects.Name = "lb_projects";
            this.lb_projects.Size = new System.Drawing.Size(360, 200);
            this.lb_projects.TabIndex = 0;
            this.lb_projects.FormattingEnabled = true;
            this.lb_projects.IntegralHeight = false;
            //
            // bt_ok
            //
            this.bt_ok.Location = new System.Drawing.Point(166, 220);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(100, 28);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "開く";
            this.bt_ok.UseVisualStyleBackColor = true;
            //
            // bt_cancel
            //
            this.bt_cancel.Location = new System.Drawing.Point(272, 220);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 28);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            //
            // OpenProjectDialog
            //
            this.AcceptButton = this.bt_ok;
            this.ClientSize = new System.Drawing.Size(384, 260);
            this.Controls.Add(this.lb_projects);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenProjectDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "プロジェクトを開く";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox lb_projects;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
