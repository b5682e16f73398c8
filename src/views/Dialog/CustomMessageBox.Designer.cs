namespace ZALNODOR.Dialog
{
    partial class CustomMessageBox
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
            this.bt_yes = new System.Windows.Forms.Button();
            this.bt_no = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lb_message
            //
            this.lb_message.Location = new System.Drawing.Point(12, 12);
            this.lb_message.Name = "lb_message";
            this.lb_message.Size = new System.Drawing.Size(360, 50);
            this.lb_message.TabIndex = 0;
            //
            // bt_yes
            //
            this.bt_yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.bt_yes.Location = new System.Drawing.Point(166, 72);
            this.bt_yes.Name = "bt_yes";
            this.bt_yes.Size = new System.Drawing.Size(100, 28);
            this.bt_yes.TabIndex = 1;
            this.bt_yes.UseVisualStyleBackColor = true;
            //
            // bt_no
            //
            this.bt_no.DialogResult = System.Windows.Forms.DialogResult.No;
            this.bt_no.Location = new System.Drawing.Point(272, 72);
            this.bt_no.Name = "bt_no";
            this.bt_no.Size = new System.Drawing.Size(100, 28);
            this.bt_no.TabIndex = 2;
            this.bt_no.UseVisualStyleBackColor = true;
            //
            // CustomMessageBox
            //
            this.AcceptButton = this.bt_yes;
            this.CancelButton = this.bt_no;
            this.ClientSize = new System.Drawing.Size(384, 112);
            this.Controls.Add(this.lb_message);
            this.Controls.Add(this.bt_yes);
            this.Controls.Add(this.bt_no);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lb_message;
        private System.Windows.Forms.Button bt_yes;
        private System.Windows.Forms.Button bt_no;
    }
}
