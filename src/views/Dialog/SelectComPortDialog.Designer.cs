namespace ZALNODOR.Dialog
{
    partial class SelectComPortDialog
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
            this.lb_ports = new System.Windows.Forms.ListBox();
            this.bt_search = new System.Windows.Forms.Button();
            this.bt_connect = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_description
            // 
            this.lb_description.AutoSize = true;
            this.lb_description.Location = new System.Drawing.Point(20, 15);
            this.lb_description.Name = "lb_description";
            this.lb_description.Text = "接続するポートを選択してください。";
            // 
            // lb_ports
            // 
            this.lb_ports.ItemHeight = 18;
            this.lb_ports.Location = new System.Drawing.Point(20, 45);
            this.lb_ports.Name = "lb_ports";
            this.lb_ports.Size = new System.Drawing.Size(380, 130);
            this.lb_ports.TabIndex = 0;
            // 
            // bt_search
            // 
            this.bt_search.Location = new System.Drawing.Point(20, 190);
            this.bt_search.Name = "bt_search";
            this.bt_search.Size = new System.Drawing.Size(95, 32);
            this.bt_search.TabIndex = 1;
            this.bt_search.Text = "再検索";
            this.bt_search.UseVisualStyleBackColor = true;
            this.bt_search.Click += new System.EventHandler(this.bt_search_Click);
            // 
            // bt_connect
            // 
            this.bt_connect.Enabled = false;
            this.bt_connect.Location = new System.Drawing.Point(200, 190);
            this.bt_connect.Name = "bt_connect";
            this.bt_connect.Size = new System.Drawing.Size(95, 32);
            this.bt_connect.TabIndex = 2;
            this.bt_connect.Text = "接続";
            this.bt_connect.UseVisualStyleBackColor = true;
            this.bt_connect.Click += new System.EventHandler(this.bt_connect_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.Location = new System.Drawing.Point(305, 190);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(95, 32);
            this.bt_cancel.TabIndex = 3;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            this.bt_cancel.Click += new System.EventHandler(this.bt_cancel_Click);
            // 
            // SelectComPortDialog
            // 
            this.AcceptButton = this.bt_connect;
            this.ClientSize = new System.Drawing.Size(424, 240);
            this.Controls.Add(this.lb_description);
            this.Controls.Add(this.lb_ports);
            this.Controls.Add(this.bt_search);
            this.Controls.Add(this.bt_connect);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectComPortDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "COMポート選択";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_description;
        private System.Windows.Forms.ListBox lb_ports;
        private System.Windows.Forms.Button bt_search;
        private System.Windows.Forms.Button bt_connect;
        private System.Windows.Forms.Button bt_cancel;
    }
}
