namespace ZALNODOR.src.views.Settings.Measurer
{
    partial class AddMeasurerDialog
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
            this.lb_id = new System.Windows.Forms.Label();
            this.tb_id = new System.Windows.Forms.TextBox();
            this.lb_name = new System.Windows.Forms.Label();
            this.tb_name = new System.Windows.Forms.TextBox();
            this.lb_roma_name = new System.Windows.Forms.Label();
            this.tb_roma_name = new System.Windows.Forms.TextBox();
            this.lb_car_number = new System.Windows.Forms.Label();
            this.tb_car_number = new System.Windows.Forms.TextBox();
            this.lb_caller_name = new System.Windows.Forms.Label();
            this.tb_caller_name = new System.Windows.Forms.TextBox();
            this.bt_save = new System.Windows.Forms.Button();
            this.bt_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb_id
            // 
            this.lb_id.AutoSize = true;
            this.lb_id.Location = new System.Drawing.Point(20, 23);
            this.lb_id.Name = "lb_id";
            this.lb_id.Text = "測定者ID（半角数字8桁以内）";
            // 
            // tb_id
            // 
            this.tb_id.Location = new System.Drawing.Point(220, 20);
            this.tb_id.Name = "tb_id";
            this.tb_id.Size = new System.Drawing.Size(200, 25);
            this.tb_id.TabIndex = 0;
            // 
            // lb_name
            // 
            this.lb_name.AutoSize = true;
            this.lb_name.Location = new System.Drawing.Point(20, 58);
            this.lb_name.Name = "lb_name";
            this.lb_name.Text = "測定者名";
            // 
            // tb_name
            // 
            this.tb_name.Location = new System.Drawing.Point(220, 55);
            this.tb_name.Name = "tb_name";
            this.tb_name.Size = new System.Drawing.Size(200, 25);
            this.tb_name.TabIndex = 1;
            // 
            // lb_roma_name
            // 
            this.lb_roma_name.AutoSize = true;
            this.lb_roma_name.Location = new System.Drawing.Point(20, 93);
            this.lb_roma_name.Name = "lb_roma_name";
            this.lb_roma_name.Text = "測定者名（ローマ字）";
            // 
            // tb_roma_name
            // 
            this.tb_roma_name.Location = new System.Drawing.Point(220, 90);
            this.tb_roma_name.Name = "tb_roma_name";
            this.tb_roma_name.Size = new System.Drawing.Size(200, 25);
            this.tb_roma_name.TabIndex = 2;
            // 
            // lb_car_number
            // 
            this.lb_car_number.AutoSize = true;
            this.lb_car_number.Location = new System.Drawing.Point(20, 128);
            this.lb_car_number.Name = "lb_car_number";
            this.lb_car_number.Text = "車両番号";
            // 
            // tb_car_number
            // 
            this.tb_car_number.Location = new System.Drawing.Point(220, 125);
            this.tb_car_number.Name = "tb_car_number";
            this.tb_car_number.Size = new System.Drawing.Size(200, 25);
            this.tb_car_number.TabIndex = 3;
            // 
            // lb_caller_name
            // 
            this.lb_caller_name.AutoSize = true;
            this.lb_caller_name.Location = new System.Drawing.Point(20, 163);
            this.lb_caller_name.Name = "lb_caller_name";
            this.lb_caller_name.Text = "点呼執行者";
            // 
            // tb_caller_name
            // 
            this.tb_caller_name.Location = new System.Drawing.Point(220, 160);
            this.tb_caller_name.Name = "tb_caller_name";
            this.tb_caller_name.Size = new System.Drawing.Size(200, 25);
            this.tb_caller_name.TabIndex = 4;
            // 
            // bt_save
            // 
            this.bt_save.Location = new System.Drawing.Point(220, 205);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(95, 32);
            this.bt_save.TabIndex = 5;
            this.bt_save.Text = "登録";
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // bt_cancel
            // 
            this.bt_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_cancel.Location = new System.Drawing.Point(325, 205);
            this.bt_cancel.Name = "bt_cancel";
            this.bt_cancel.Size = new System.Drawing.Size(95, 32);
            this.bt_cancel.TabIndex = 6;
            this.bt_cancel.Text = "キャンセル";
            this.bt_cancel.UseVisualStyleBackColor = true;
            // 
            // AddMeasurerDialog
            // 
            this.AcceptButton = this.bt_save;
            this.CancelButton = this.bt_cancel;
            this.ClientSize = new System.Drawing.Size(444, 257);
            this.Controls.Add(this.lb_id);
            this.Controls.Add(this.tb_id);
            this.Controls.Add(this.lb_name);
            this.Controls.Add(this.tb_name);
            this.Controls.Add(this.lb_roma_name);
            this.Controls.Add(this.tb_roma_name);
            this.Controls.Add(this.lb_car_number);
            this.Controls.Add(this.tb_car_number);
            this.Controls.Add(this.lb_caller_name);
            this.Controls.Add(this.tb_caller_name);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.bt_cancel);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMeasurerDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "測定者データ新規登録";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lb_id;
        private System.Windows.Forms.TextBox tb_id;
        private System.Windows.Forms.Label lb_name;
        private System.Windows.Forms.TextBox tb_name;
        private System.Windows.Forms.Label lb_roma_name;
        private System.Windows.Forms.TextBox tb_roma_name;
        private System.Windows.Forms.Label lb_car_number;
        private System.Windows.Forms.TextBox tb_car_number;
        private System.Windows.Forms.Label lb_caller_name;
        private System.Windows.Forms.TextBox tb_caller_name;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.Button bt_cancel;
    }
}
