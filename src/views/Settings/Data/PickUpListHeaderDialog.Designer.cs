namespace ZALNODOR.src.views.Settings.Data
{
    partial class PickUpListHeaderDialog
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
            this.lb_description = new System.Windows.Forms.Label();
            this.pl_headers = new System.Windows.Forms.FlowLayoutPanel();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_description
            // 
            this.lb_description.AutoSize = true;
            this.lb_description.Location = new System.Drawing.Point(20, 15);
            this.lb_description.Name = "lb_description";
            this.lb_description.Text = "一覧に表示する項目を選択してください。";
            // 
            // pl_headers
            // 
            this.pl_headers.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pl_headers.Location = new System.Drawing.Point(20, 45);
            this.pl_headers.Name = "pl_headers";
            this.pl_headers.Size = new System.Drawing.Size(560, 330);
            this.pl_headers.TabIndex = 0;
            // 
            // bt_ok
            // 
            this.bt_ok.Enabled = false;
            this.bt_ok.Location = new System.Drawing.Point(380, 390);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(95, 32);
            this.bt_ok.TabIndex = 1;
            this.bt_ok.Text = "OK";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(485, 390);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(95, 32);
            this.bt_cancel.TabIndex = 2;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // PickUpListHeaderDialog
            // 
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(600, 440);
            this.Controls.Add(this.lb_description);
            this.Controls.Add(this.pl_headers);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PickUpListHeaderDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "表示項目追加・削除";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_description;
        private System.Windows.Forms.FlowLayoutPanel pl_headers;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
