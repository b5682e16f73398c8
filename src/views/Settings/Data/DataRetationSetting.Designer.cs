namespace ZALNODOR.src.views.Settings.Data
{
    partial class DataRetationSetting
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
            this.rb_keep_all = new System.Windows.Forms.RadioButton();
            this.rb_three_months = new System.Windows.Forms.RadioButton();
            this.rb_six_months = new System.Windows.Forms.RadioButton();
            this.rb_one_year = new System.Windows.Forms.RadioButton();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_description
            // 
            this.lb_description.AutoSize = true;
            this.lb_description.Location = new System.Drawing.Point(20, 15);
            this.lb_description.Name = "lb_description";
            this.lb_description.Text = "保持期間より前の測定データは削除されます。";
            // 
            // rb_keep_all
            // 
            this.rb_keep_all.AutoSize = true;
            this.rb_keep_all.Location = new System.Drawing.Point(30, 45);
            this.rb_keep_all.Name = "rb_keep_all";
            this.rb_keep_all.TabIndex = 0;
            this.rb_keep_all.Text = "すべて保持する";
            // 
            // rb_three_months
            // 
            this.rb_three_months.AutoSize = true;
            this.rb_three_months.Location = new System.Drawing.Point(30, 75);
            this.rb_three_months.Name = "rb_three_months";
            this.rb_three_months.TabIndex = 1;
            this.rb_three_months.Text = "3ヶ月";
            // 
            // rb_six_months
            // 
            this.rb_six_months.AutoSize = true;
            this.rb_six_months.Location = new System.Drawing.Point(30, 105);
            this.rb_six_months.Name = "rb_six_months";
            this.rb_six_months.TabIndex = 2;
            this.rb_six_months.Text = "6ヶ月";
            // 
            // rb_one_year
            // 
            this.rb_one_year.AutoSize = true;
            this.rb_one_year.Location = new System.Drawing.Point(30, 135);
            this.rb_one_year.Name = "rb_one_year";
            this.rb_one_year.TabIndex = 3;
            this.rb_one_year.Text = "1年";
            // 
            // bt_ok
            // 
            this.bt_ok.Location = new System.Drawing.Point(150, 175);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(95, 32);
            this.bt_ok.TabIndex = 4;
            this.bt_ok.Text = "OK";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(255, 175);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(95, 32);
            this.bt_cancel.TabIndex = 5;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // DataRetationSetting
            // 
            this.AcceptButton = this.bt_ok;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(374, 225);
            this.Controls.Add(this.lb_description);
            this.Controls.Add(this.rb_keep_all);
            this.Controls.Add(this.rb_three_months);
            this.Controls.Add(this.rb_six_months);
            this.Controls.Add(this.rb_one_year);
            this.Controls.Add(this.bt_ok);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataRetationSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "測定データ保持期間";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_description;
        private System.Windows.Forms.RadioButton rb_keep_all;
        private System.Windows.Forms.RadioButton rb_three_months;
        private System.Windows.Forms.RadioButton rb_six_months;
        private System.Windows.Forms.RadioButton rb_one_year;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.Button bt_cancel;
    }
}
