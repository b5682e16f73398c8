namespace ZALNODOR.Dialog
{
    partial class ProgressDialog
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
            this.lb_message = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lb_message
            //
            this.lb_message.Location = new System.Drawing.Point(12, 12);
            this.lb_message.Name = "lb_message";
            this.lb_message.Size = new System.Drawing.Size(360, 24);
            this.lb_message.TabIndex = 0;
            //
            // progressBar
            //
            this.progressBar.Location = new System.Drawing.Point(12, 42);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(360, 23);
            this.progressBar.TabIndex = 1;
            //
            // bt_cancel
            //
            this.bt_cancel.Location = new System.Drawing.Point(272, 75);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(100, 28);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Visible = false;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            //
            // ProgressDialog
            //
            this.ClientSize = new System.Drawing.Size(384, 113);
            this.ControlBox = false;
            this.Controls.Add(this.lb_message);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lb_message;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button bt_cancel;
    }
}
