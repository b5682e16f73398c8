using ZALNODOR.src.views.custom_components;
using System;
using System.Windows.Forms;

namespace ZALNODOR.src.views
{
    partial class TopView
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tab_main = new System.Windows.Forms.TabControl();
            this.tbp_list = new System.Windows.Forms.TabPage();
            this.ResultTable = new System.Windows.Forms.TableLayoutPanel();
            this.OpenDetailButton = new System.Windows.Forms.Button();
            this.detailView1 = new ZALNODOR.src.views.DetailView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tb_search_operator = new System.Windows.Forms.TextBox();
            this.cb_search_operator = new System.Windows.Forms.CheckBox();
            this.cb_search_date = new System.Windows.Forms.CheckBox();
            this.pl_usable = new System.Windows.Forms.TableLayoutPanel();
            this.bt_load_device = new System.Windows.Forms.Button();
            this.bt_mail_receive = new System.Windows.Forms.Button();
            this.bt_exit = new System.Windows.Forms.Button();
            this.bt_export_measure_to_csv = new System.Windows.Forms.Button();
            this.bt_print = new System.Windows.Forms.Button();
            this.flowLayoutPanel5 = new System.Windows.Forms.FlowLayoutPanel();
            this.dp_search_end_date = new System.Windows.Forms.DateTimePicker();
            this.bt_clear = new ZALNODOR.src.views.custom_components.BigOutlinedButton();
            this.bt_search = new ZALNODOR.src.views.custom_components.BigButton();
            this.label5 = new System.Windows.Forms.Label();
            this.tb_search_judge = new System.Windows.Forms.TextBox();
            this.tb_search_car_number = new System.Windows.Forms.TextBox();
            this.cb_search_judge = new System.Windows.Forms.CheckBox();
            this.tb_search_measurer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_search_vehicle_number = new System.Windows.Forms.CheckBox();
            this.cb_search_measurer = new System.Windows.Forms.CheckBox();
            this.cb_search_mail = new System.Windows.Forms.CheckBox();
            this.dp_search_start_date = new System.Windows.Forms.DateTimePicker();
            this.tb_search_mail = new System.Windows.Forms.TextBox();
            this.appMenu = new ZALNODOR.src.views.AppMenu();
            this.tbp_setting = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dataGrid_measurer = new ZALNODOR.src.views.custom_components.CustomDataGridView();
            this.Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Measurer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MeasurerRoma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CarNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Caller = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bt_send_to_device = new System.Windows.Forms.Button();
            this.bt_delete = new System.Windows.Forms.Button();
            this.cb_all = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bt_export_measurer_to_csv = new ZALNODOR.src.views.custom_components.BigButton();
            this.bt_load_from_csv = new ZALNODOR.src.views.custom_components.BigButton();
            this.bt_sign_up = new ZALNODOR.src.views.custom_components.BigButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tab_main.SuspendLayout();
            this.tbp_list.SuspendLayout();
            this.ResultTable.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pl_usable.SuspendLayout();
            this.tbp_setting.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_measurer)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab_main
            // 
            this.tab_main.Controls.Add(this.tbp_list);
            this.tab_main.Controls.Add(this.tbp_setting);
            this.tab_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_main.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tab_main.ItemSize = new System.Drawing.Size(500, 50);
            this.tab_main.Location = new System.Drawing.Point(0, 0);
            this.tab_main.Margin = new System.Windows.Forms.Padding(0);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Drawing.Point(0, 0);
            this.tab_main.SelectedIndex = 0;
            this.tab_main.Size = new System.Drawing.Size(1202, 689);
            this.tab_main.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tab_main.TabIndex = 0;
            this.tab_main.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tab_main_DrawItem);
            // 
            // tbp_list
            // 
            this.tbp_list.AutoScroll = true;
            this.tbp_list.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.tbp_list.CausesValidation = false;
            this.tbp_list.Controls.Add(this.ResultTable);
            this.tbp_list.Controls.Add(this.panel1);
            this.tbp_list.Controls.Add(this.appMenu);
            this.tbp_list.Location = new System.Drawing.Point(4, 54);
            this.tbp_list.Margin = new System.Windows.Forms.Padding(0);
            this.tbp_list.Name = "tbp_list";
            this.tbp_list.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tbp_list.Size = new System.Drawing.Size(1194, 631);
            this.tbp_list.TabIndex = 0;
            this.tbp_list.Text = "データ管理";
            // 
            // ResultTable
            // 
            this.ResultTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ResultTable.AutoScroll = true;
            this.ResultTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ResultTable.BackColor = System.Drawing.Color.White;
            this.ResultTable.ColumnCount = 3;
            this.ResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 280F));
            this.ResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.ResultTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ResultTable.Controls.Add(this.OpenDetailButton, 1, 0);
            this.ResultTable.Controls.Add(this.detailView1, 0, 0);
            this.ResultTable.ForeColor = System.Drawing.Color.White;
            this.ResultTable.Location = new System.Drawing.Point(0, 207);
            this.ResultTable.Margin = new System.Windows.Forms.Padding(0);
            this.ResultTable.Name = "ResultTable";
            this.ResultTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ResultTable.Size = new System.Drawing.Size(1196, 428);
            this.ResultTable.TabIndex = 5;
            this.ResultTable.Paint += new System.Windows.Forms.PaintEventHandler(this.ResultTable_Paint);
            // 
            // OpenDetailButton
            // 
            this.OpenDetailButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OpenDetailButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OpenDetailButton.BackColor = System.Drawing.Color.FromArgb(85, 149, 233);
            this.OpenDetailButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.OpenDetailButton.FlatAppearance.BorderSize = 0;
            this.OpenDetailButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OpenDetailButton.Font = new System.Drawing.Font("Meiryo", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OpenDetailButton.ForeColor = System.Drawing.Color.White;
            this.OpenDetailButton.Location = new System.Drawing.Point(280, 0);
            this.OpenDetailButton.Margin = new System.Windows.Forms.Padding(0);
            this.OpenDetailButton.Name = "OpenDetailButton";
            this.OpenDetailButton.Size = new System.Drawing.Size(46, 428);
            this.OpenDetailButton.TabIndex = 0;
            this.OpenDetailButton.Text = "<<";
            this.OpenDetailButton.UseVisualStyleBackColor = false;
            this.OpenDetailButton.Click += new System.EventHandler(this.OpenDetailButtonClick);
            // 
            // detailView1
            // 
            this.detailView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.detailView1.AutoScroll = true;
            this.detailView1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.detailView1.BackColor = System.Drawing.Color.White;
            this.detailView1.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.detailView1.ForeColor = System.Drawing.Color.Black;
            this.detailView1.Location = new System.Drawing.Point(2, 3);
            this.detailView1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.detailView1.Name = "detailView1";
            this.detailView1.Size = new System.Drawing.Size(276, 422);
            this.detailView1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.tb_search_operator);
            this.panel1.Controls.Add(this.cb_search_operator);
            this.panel1.Controls.Add(this.cb_search_date);
            this.panel1.Controls.Add(this.pl_usable);
            this.panel1.Controls.Add(this.flowLayoutPanel5);
            this.panel1.Controls.Add(this.dp_search_end_date);
            this.panel1.Controls.Add(this.bt_clear);
            this.panel1.Controls.Add(this.bt_search);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.tb_search_judge);
            this.panel1.Controls.Add(this.tb_search_car_number);
            this.panel1.Controls.Add(this.cb_search_judge);
            this.panel1.Controls.Add(this.tb_search_measurer);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cb_search_vehicle_number);
            this.panel1.Controls.Add(this.cb_search_measurer);
            this.panel1.Controls.Add(this.cb_search_mail);
            this.panel1.Controls.Add(this.dp_search_start_date);
            this.panel1.Controls.Add(this.tb_search_mail);
            this.panel1.Location = new System.Drawing.Point(-1, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1197, 206);
            this.panel1.TabIndex = 1;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // tb_search_operator
            // 
            this.tb_search_operator.Location = new System.Drawing.Point(730, 102);
            this.tb_search_operator.Margin = new System.Windows.Forms.Padding(7, 10, 7, 10);
            this.tb_search_operator.Name = "tb_search_operator";
            this.tb_search_operator.Size = new System.Drawing.Size(114, 25);
            this.tb_search_operator.TabIndex = 29;
            this.tb_search_operator.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_search_operator.WordWrap = false;
            this.tb_search_operator.TextChanged += new System.EventHandler(this.tb_search_operator_TextChanged);
            // 
            // cb_search_operator
            // 
            this.cb_search_operator.AutoSize = true;
            this.cb_search_operator.Location = new System.Drawing.Point(730, 70);
            this.cb_search_operator.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cb_search_operator.Name = "cb_search_operator";
            this.cb_search_operator.Size = new System.Drawing.Size(87, 22);
            this.cb_search_operator.TabIndex = 30;
            this.cb_search_operator.Text = "点呼執行者";
            this.cb_search_operator.UseVisualStyleBackColor = true;
            this.cb_search_operator.CheckedChanged += new System.EventHandler(this.cb_search_operator_CheckedChanged);
            // 
            // cb_search_date
            // 
            this.cb_search_date.AutoSize = true;
            this.cb_search_date.Location = new System.Drawing.Point(26, 62);
            this.cb_search_date.Margin = new System.Windows.Forms.Padding(2);
            this.cb_search_date.Name = "cb_search_date";
            this.cb_search_date.Size = new System.Drawing.Size(75, 22);
            this.cb_search_date.TabIndex = 28;
            this.cb_search_date.Text = "検索期間";
            this.cb_search_date.UseVisualStyleBackColor = true;
            this.cb_search_date.CheckedChanged += new System.EventHandler(this.cb_search_date_CheckedChanged);
            // 
            // pl_usable
            // 
            this.pl_usable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pl_usable.ColumnCount = 6;
            this.pl_usable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.pl_usable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.pl_usable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.pl_usable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.pl_usable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.pl_usable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pl_usable.Controls.Add(this.bt_load_device, 1, 0);
            this.pl_usable.Controls.Add(this.bt_mail_receive, 0, 0);
            this.pl_usable.Controls.Add(this.bt_exit, 4, 0);
            this.pl_usable.Controls.Add(this.bt_export_measure_to_csv, 2, 0);
            this.pl_usable.Controls.Add(this.bt_print, 3, 0);
            this.pl_usable.Location = new System.Drawing.Point(6, 6);
            this.pl_usable.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.pl_usable.Name = "pl_usable";
            this.pl_usable.RowCount = 1;
            this.pl_usable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pl_usable.Size = new System.Drawing.Size(1569, 37);
            this.pl_usable.TabIndex = 0;
            // 
            // bt_load_device
            // 
            this.bt_load_device.BackColor = System.Drawing.Color.White;
            this.bt_load_device.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bt_load_device.FlatAppearance.BorderSize = 0;
            this.bt_load_device.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bt_load_device.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224))))); 
            this.bt_load_device.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_load_device.Image = global::ZALNODOR.Properties.Resources.icon_import_from_device;
            this.bt_load_device.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_load_device.Location = new System.Drawing.Point(202, 3);
            this.bt_load_device.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.bt_load_device.Name = "bt_load_device";
            this.bt_load_device.Size = new System.Drawing.Size(196, 31);
            this.bt_load_device.TabIndex = 1;
            this.bt_load_device.Text = "機器データ読み込み";
            this.bt_load_device.UseVisualStyleBackColor = false;
            this.bt_load_device.Click += new System.EventHandler(this.bt_load_device_Click);
            // 
            // bt_mail_receive
            // 
            this.bt_mail_receive.BackColor = System.Drawing.Color.White;
            this.bt_mail_receive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bt_mail_receive.FlatAppearance.BorderSize = 0;
            this.bt_mail_receive.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bt_mail_receive.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224))))); 
            this.bt_mail_receive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_mail_receive.Image = global::ZALNODOR.Properties.Resources.icon_mail;
            this.bt_mail_receive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_mail_receive.Location = new System.Drawing.Point(2, 3);
            this.bt_mail_receive.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.bt_mail_receive.Name = "bt_mail_receive";
            this.bt_mail_receive.Size = new System.Drawing.Size(196, 31);
            this.bt_mail_receive.TabIndex = 0;
            this.bt_mail_receive.Text = "メール受信";
            this.bt_mail_receive.UseVisualStyleBackColor = false;
            this.bt_mail_receive.Click += new System.EventHandler(this.bt_mail_receive_Click);
            // 
            // bt_exit
            // 
            this.bt_exit.BackColor = System.Drawing.Color.White;
            this.bt_exit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bt_exit.FlatAppearance.BorderSize = 0;
            this.bt_exit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bt_exit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224))))); 
            this.bt_exit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_exit.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bt_exit.Image = global::ZALNODOR.Properties.Resources.icon_exit;
            this.bt_exit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_exit.Location = new System.Drawing.Point(802, 3);
            this.bt_exit.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.bt_exit.Name = "bt_exit";
            this.bt_exit.Size = new System.Drawing.Size(196, 31);
            this.bt_exit.TabIndex = 4;
            this.bt_exit.Text = "終了";
            this.bt_exit.UseVisualStyleBackColor = false;
            this.bt_exit.Click += new System.EventHandler(this.bt_exit_Click);
            // 
            // bt_export_measure_to_csv
            // 
            this.bt_export_measure_to_csv.BackColor = System.Drawing.Color.White;
            this.bt_export_measure_to_csv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bt_export_measure_to_csv.FlatAppearance.BorderSize = 0;
            this.bt_export_measure_to_csv.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bt_export_measure_to_csv.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224))))); 

            this.bt_export_measure_to_csv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_export_measure_to_csv.Image = global::ZALNODOR.Properties.Resources.icon_export_to_csv;
            this.bt_export_measure_to_csv.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_export_measure_to_csv.Location = new System.Drawing.Point(402, 3);
            this.bt_export_measure_to_csv.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.bt_export_measure_to_csv.Name = "bt_export_measure_to_csv";
            this.bt_export_measure_to_csv.Size = new System.Drawing.Size(196, 31);
            this.bt_export_measure_to_csv.TabIndex = 2;
            this.bt_export_measure_to_csv.Text = "CSV書き出し";
            this.bt_export_measure_to_csv.UseVisualStyleBackColor = false;
            this.bt_export_measure_to_csv.Click += new System.EventHandler(this.bt_export_measure_to_csv_Click);
            // 
            // bt_print
            // 
            this.bt_print.BackColor = System.Drawing.Color.White;
            this.bt_print.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bt_print.FlatAppearance.BorderSize = 0;
            this.bt_print.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.bt_print.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224))))); 

            this.bt_print.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_print.Image = global::ZALNODOR.Properties.Resources.icon_print;
            this.bt_print.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_print.Location = new System.Drawing.Point(602, 3);
            this.bt_print.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.bt_print.Name = "bt_print";
            this.bt_print.Size = new System.Drawing.Size(196, 31);
            this.bt_print.TabIndex = 3;
            this.bt_print.Text = "印刷";
            this.bt_print.UseVisualStyleBackColor = false;
            this.bt_print.Click += new System.EventHandler(this.bt_print_Click);
            // 
            // flowLayoutPanel5
            // 
            this.flowLayoutPanel5.BackColor = System.Drawing.Color.Gray;
            this.flowLayoutPanel5.Location = new System.Drawing.Point(257, 70);
            this.flowLayoutPanel5.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel5.Name = "flowLayoutPanel5";
            this.flowLayoutPanel5.Size = new System.Drawing.Size(1, 77);
            this.flowLayoutPanel5.TabIndex = 0;
            // 
            // dp_search_end_date
            // 
            this.dp_search_end_date.Location = new System.Drawing.Point(105, 125);
            this.dp_search_end_date.Margin = new System.Windows.Forms.Padding(7, 10, 7, 10);
            this.dp_search_end_date.Name = "dp_search_end_date";
            this.dp_search_end_date.Size = new System.Drawing.Size(141, 25);
            this.dp_search_end_date.TabIndex = 27;
            this.dp_search_end_date.ValueChanged += new System.EventHandler(this.dp_search_end_date_ValueChanged);
            // 
            // bt_clear
            // 
            this.bt_clear.BackColor = System.Drawing.Color.Transparent;
            this.bt_clear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bt_clear.BackgroundImage")));
            this.bt_clear.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bt_clear.Cursor = System.Windows.Forms.Cursors.Default;
            this.bt_clear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_clear.Font = new System.Drawing.Font("Meiryo", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bt_clear.ForeColor = System.Drawing.Color.FromArgb(85, 149, 233);
            this.bt_clear.Location = new System.Drawing.Point(1024, 125);
            this.bt_clear.Margin = new System.Windows.Forms.Padding(0);
            this.bt_clear.Name = "bt_clear";
            this.bt_clear.Size = new System.Drawing.Size(130, 48);
            this.bt_clear.TabIndex = 11;
            this.bt_clear.Text = "クリア\r\nClear";
            this.bt_clear.UseVisualStyleBackColor = false;
            this.bt_clear.Click += new System.EventHandler(this.bt_clear_Click);
            // 
            // bt_search
            // 
            this.bt_search.BackColor = System.Drawing.Color.Transparent;
            this.bt_search.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bt_search.BackgroundImage")));
            this.bt_search.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bt_search.Cursor = System.Windows.Forms.Cursors.Default;
            this.bt_search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_search.Font = new System.Drawing.Font("Meiryo", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bt_search.ForeColor = System.Drawing.Color.White;
            this.bt_search.Location = new System.Drawing.Point(1024, 62);
            this.bt_search.Margin = new System.Windows.Forms.Padding(0);
            this.bt_search.MaximumSize = new System.Drawing.Size(240, 96);
            this.bt_search.Name = "bt_search";
            this.bt_search.Size = new System.Drawing.Size(130, 48);
            this.bt_search.TabIndex = 10;
            this.bt_search.Text = "検索\r\nSearch";
            this.bt_search.UseVisualStyleBackColor = false;
            this.bt_search.Click += new System.EventHandler(this.bt_search_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 129);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 18);
            this.label5.TabIndex = 13;
            this.label5.Text = "検索終了時期";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    
            // 
            // tb_search_judge
            // 
            this.tb_search_judge.Location = new System.Drawing.Point(870, 102);
            this.tb_search_judge.Margin = new System.Windows.Forms.Padding(7, 10, 7, 10);
            this.tb_search_judge.Name = "tb_search_judge";
            this.tb_search_judge.Size = new System.Drawing.Size(88, 25);
            this.tb_search_judge.TabIndex = 22;
            this.tb_search_judge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_search_judge.WordWrap = false;
            this.tb_search_judge.TextChanged += new System.EventHandler(this.tb_search_judge_TextChanged);
            // 
            // tb_search_car_number
            // 
            this.tb_search_car_number.Location = new System.Drawing.Point(587, 102);
            this.tb_search_car_number.Margin = new System.Windows.Forms.Padding(7, 10, 7, 10);
            this.tb_search_car_number.Name = "tb_search_car_number";
            this.tb_search_car_number.Size = new System.Drawing.Size(119, 25);
            this.tb_search_car_number.TabIndex = 21;
            this.tb_search_car_number.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_search_car_number.WordWrap = false;
            this.tb_search_car_number.TextChanged += new System.EventHandler(this.tb_search_car_number_TextChanged);
            // 
            // cb_search_judge
            // 
            this.cb_search_judge.AutoSize = true;
            this.cb_search_judge.Location = new System.Drawing.Point(870, 70);
            this.cb_search_judge.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cb_search_judge.Name = "cb_search_judge";
            this.cb_search_judge.Size = new System.Drawing.Size(51, 22);
            this.cb_search_judge.TabIndex = 26;
            this.cb_search_judge.Text = "判定";
            this.cb_search_judge.UseVisualStyleBackColor = true;
            this.cb_search_judge.CheckedChanged += new System.EventHandler(this.cb_search_judge_CheckedChanged);
            // 
            // tb_search_measurer
            // 
            this.tb_search_measurer.Location = new System.Drawing.Point(450, 102);
            this.tb_search_measurer.Margin = new System.Windows.Forms.Padding(7, 10, 7, 10);
            this.tb_search_measurer.Name = "tb_search_measurer";
            this.tb_search_measurer.Size = new System.Drawing.Size(114, 25);
            this.tb_search_measurer.TabIndex = 20;
            this.tb_search_measurer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_search_measurer.WordWrap = false;
            this.tb_search_measurer.TextChanged += new System.EventHandler(this.tb_search_measurer_TextChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 97);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 18);
            this.label1.TabIndex = 5;
            this.label1.Text = "検索開始時期";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // 
            // cb_search_vehicle_number
            // 
            this.cb_search_vehicle_number.AutoSize = true;
            this.cb_search_vehicle_number.Location = new System.Drawing.Point(587, 70);
            this.cb_search_vehicle_number.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cb_search_vehicle_number.Name = "cb_search_vehicle_number";
            this.cb_search_vehicle_number.Size = new System.Drawing.Size(75, 22);
            this.cb_search_vehicle_number.TabIndex = 25;
            this.cb_search_vehicle_number.Text = "車両番号";
            this.cb_search_vehicle_number.UseVisualStyleBackColor = true;
            this.cb_search_vehicle_number.CheckedChanged += new System.EventHandler(this.cb_search_vehicle_number_CheckedChanged);
            // 
            // cb_search_measurer
            // 
            this.cb_search_measurer.AutoSize = true;
            this.cb_search_measurer.Location = new System.Drawing.Point(450, 70);
            this.cb_search_measurer.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cb_search_measurer.Name = "cb_search_measurer";
            this.cb_search_measurer.Size = new System.Drawing.Size(63, 22);
            this.cb_search_measurer.TabIndex = 24;
            this.cb_search_measurer.Text = "測定者";
            this.cb_search_measurer.UseVisualStyleBackColor = true;
            this.cb_search_measurer.CheckedChanged += new System.EventHandler(this.cb_search_measurer_CheckedChanged);
            // 
            // cb_search_mail
            // 
            this.cb_search_mail.AutoSize = true;
            this.cb_search_mail.Location = new System.Drawing.Point(286, 70);
            this.cb_search_mail.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.cb_search_mail.Name = "cb_search_mail";
            this.cb_search_mail.Size = new System.Drawing.Size(147, 22);
            this.cb_search_mail.TabIndex = 23;
            this.cb_search_mail.Text = "発信元メールアドレス";
            this.cb_search_mail.UseVisualStyleBackColor = true;
            this.cb_search_mail.CheckedChanged += new System.EventHandler(this.cb_search_mail_CheckedChanged);
            // 
            // dp_search_start_date
            // 
            this.dp_search_start_date.Location = new System.Drawing.Point(105, 92);
            this.dp_search_start_date.Margin = new System.Windows.Forms.Padding(7, 10, 7, 10);
            this.dp_search_start_date.Name = "dp_search_start_date";
            this.dp_search_start_date.Size = new System.Drawing.Size(141, 25);
            this.dp_search_start_date.TabIndex = 10;
            this.dp_search_start_date.ValueChanged += new System.EventHandler(this.dp_search_start_date_ValueChanged);
            // 
            // tb_search_mail
            // 
            this.tb_search_mail.Location = new System.Drawing.Point(286, 102);
            this.tb_search_mail.Margin = new System.Windows.Forms.Padding(7, 10, 7, 10);
            this.tb_search_mail.Name = "tb_search_mail";
            this.tb_search_mail.Size = new System.Drawing.Size(135, 25);
            this.tb_search_mail.TabIndex = 19;
            this.tb_search_mail.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tb_search_mail.WordWrap = false;
            this.tb_search_mail.TextChanged += new System.EventHandler(this.tb_search_mail_TextChanged);
            // 
            // appMenu
            // 
            this.appMenu.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.appMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.appMenu.ForeColor = System.Drawing.Color.White;
            this.appMenu.GripMargin = new System.Windows.Forms.Padding(2);
            this.appMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.appMenu.Location = new System.Drawing.Point(2, 3);
            this.appMenu.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.appMenu.Name = "appMenu";
            this.appMenu.Padding = new System.Windows.Forms.Padding(5, 2, 2, 2);
            this.appMenu.Size = new System.Drawing.Size(1190, 24);
            this.appMenu.TabIndex = 4;
            this.appMenu.Text = "appMenu1";
            // 
            // tbp_setting
            // 
            this.tbp_setting.AutoScroll = true;
            this.tbp_setting.Controls.Add(this.panel3);
            this.tbp_setting.Controls.Add(this.panel2);
            this.tbp_setting.Location = new System.Drawing.Point(4, 54);
            this.tbp_setting.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tbp_setting.Name = "tbp_setting";
            this.tbp_setting.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tbp_setting.Size = new System.Drawing.Size(1194, 631);
            this.tbp_setting.TabIndex = 1;
            this.tbp_setting.Text = "設定";
            this.tbp_setting.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.dataGrid_measurer);
            this.panel3.Controls.Add(this.bt_send_to_device);
            this.panel3.Controls.Add(this.bt_delete);
            this.panel3.Controls.Add(this.cb_all);
            this.panel3.Location = new System.Drawing.Point(265, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(935, 715);
            this.panel3.TabIndex = 1;
            // 
            // dataGrid_measurer
            // 
            this.dataGrid_measurer.AllowUserToAddRows = false;
            this.dataGrid_measurer.AllowUserToDeleteRows = false;
            this.dataGrid_measurer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid_measurer.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(250)))), ((int)(((byte)(222)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(86)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGrid_measurer.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGrid_measurer.ColumnHeadersHeight = 120;
            this.dataGrid_measurer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGrid_measurer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Select,
            this.ID,
            this.Measurer,
            this.MeasurerRoma,
            this.CarNumber,
            this.Caller});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(86)))), ((int)(((byte)(86)))), ((int)(((byte)(86)))));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGrid_measurer.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGrid_measurer.EnableHeadersVisualStyles = false;
            this.dataGrid_measurer.Location = new System.Drawing.Point(2, 59);
            this.dataGrid_measurer.Margin = new System.Windows.Forms.Padding(2);
            this.dataGrid_measurer.Name = "dataGrid_measurer";
            this.dataGrid_measurer.RowHeadersVisible = false;
            this.dataGrid_measurer.RowHeadersWidth = 51;
            this.dataGrid_measurer.RowTemplate.Height = 50;
            this.dataGrid_measurer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid_measurer.Size = new System.Drawing.Size(918, 588);
            this.dataGrid_measurer.TabIndex = 4;
            this.dataGrid_measurer.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_measurer_CellContentClick);
            this.dataGrid_measurer.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGrid_measurer_CellValidating);
            // 
            // Select
            // 
            this.Select.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Select.HeaderText = "";
            this.Select.MinimumWidth = 6;
            this.Select.Name = "Select";
            this.Select.Width = 60;
            // 
            // ID
            // 
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ID.DefaultCellStyle = dataGridViewCellStyle5;
            this.ID.HeaderText = "ID\nNo";
            this.ID.MinimumWidth = 6;
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 125;
            // 
            // Measurer
            // 
            this.Measurer.HeaderText = "測定者\nMeasurer";
            this.Measurer.MinimumWidth = 6;
            this.Measurer.Name = "Measurer";
            this.Measurer.Width = 250;
            // 
            // MeasurerRoma
            // 
            this.MeasurerRoma.HeaderText = "測定者（ローマ字）\nMeasurer Name (romaji)";
            this.MeasurerRoma.MinimumWidth = 6;
            this.MeasurerRoma.Name = "MeasurerRoma";
            this.MeasurerRoma.Width = 250;
            // 
            // CarNumber
            // 
            this.CarNumber.HeaderText = "車両番号\nVehicle number";
            this.CarNumber.MinimumWidth = 6;
            this.CarNumber.Name = "CarNumber";
            this.CarNumber.Width = 250;
            // 
            // Caller
            // 
            this.Caller.HeaderText = "点呼執行者/運行管理者\nVerifier/Operation manager";
            this.Caller.MinimumWidth = 6;
            this.Caller.Name = "Caller";
            this.Caller.Width = 250;
            // 
            // bt_send_to_device
            // 
            this.bt_send_to_device.FlatAppearance.BorderSize = 0;
            this.bt_send_to_device.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_send_to_device.Image = ((System.Drawing.Image)(resources.GetObject("bt_send_to_device.Image")));
            this.bt_send_to_device.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_send_to_device.Location = new System.Drawing.Point(302, 13);
            this.bt_send_to_device.Margin = new System.Windows.Forms.Padding(2);
            this.bt_send_to_device.Name = "bt_send_to_device";
            this.bt_send_to_device.Size = new System.Drawing.Size(221, 30);
            this.bt_send_to_device.TabIndex = 3;
            this.bt_send_to_device.Text = "「CAX-AD300」へ転送する";
            this.bt_send_to_device.UseVisualStyleBackColor = true;
            this.bt_send_to_device.Click += new System.EventHandler(this.bt_send_to_device_Click);
            // 
            // bt_delete
            // 
            this.bt_delete.FlatAppearance.BorderSize = 0;
            this.bt_delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_delete.Image = global::ZALNODOR.Properties.Resources.icon_delete;
            this.bt_delete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bt_delete.Location = new System.Drawing.Point(195, 12);
            this.bt_delete.Margin = new System.Windows.Forms.Padding(2);
            this.bt_delete.Name = "bt_delete";
            this.bt_delete.Size = new System.Drawing.Size(102, 30);
            this.bt_delete.TabIndex = 2;
            this.bt_delete.Text = "削除";
            this.bt_delete.UseVisualStyleBackColor = true;
            this.bt_delete.Click += new System.EventHandler(this.bt_delete_Click);
            // 
            // cb_all
            // 
            this.cb_all.Location = new System.Drawing.Point(12, 14);
            this.cb_all.Margin = new System.Windows.Forms.Padding(2);
            this.cb_all.Name = "cb_all";
            this.cb_all.Size = new System.Drawing.Size(80, 28);
            this.cb_all.TabIndex = 1;
            this.cb_all.Text = "全選択";
            this.cb_all.UseVisualStyleBackColor = true;
            this.cb_all.CheckedChanged += new System.EventHandler(this.cb_all_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel2.Controls.Add(this.bt_export_measurer_to_csv);
            this.panel2.Controls.Add(this.bt_load_from_csv);
            this.panel2.Controls.Add(this.bt_sign_up);
            this.panel2.Location = new System.Drawing.Point(15, 59);
            this.panel2.Margin = new System.Windows.Forms.Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(234, 570);
            this.panel2.TabIndex = 0;
            // 
            // bt_export_measurer_to_csv
            // 
            this.bt_export_measurer_to_csv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_export_measurer_to_csv.BackColor = System.Drawing.Color.Transparent;
            this.bt_export_measurer_to_csv.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bt_export_measurer_to_csv.BackgroundImage")));
            this.bt_export_measurer_to_csv.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bt_export_measurer_to_csv.Cursor = System.Windows.Forms.Cursors.Default;
            this.bt_export_measurer_to_csv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_export_measurer_to_csv.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bt_export_measurer_to_csv.ForeColor = System.Drawing.Color.White;
            this.bt_export_measurer_to_csv.Location = new System.Drawing.Point(11, 500);
            this.bt_export_measurer_to_csv.Margin = new System.Windows.Forms.Padding(0);
            this.bt_export_measurer_to_csv.Name = "bt_export_measurer_to_csv";
            this.bt_export_measurer_to_csv.Size = new System.Drawing.Size(204, 59);
            this.bt_export_measurer_to_csv.TabIndex = 2;
            this.bt_export_measurer_to_csv.Text = "CSVデータ出力\r\nExport to CSV";
            this.bt_export_measurer_to_csv.UseVisualStyleBackColor = false;
            this.bt_export_measurer_to_csv.Click += new System.EventHandler(this.bt_export_measurer_to_csv_Click);
            // 
            // bt_load_from_csv
            // 
            this.bt_load_from_csv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_load_from_csv.BackColor = System.Drawing.Color.Transparent;
            this.bt_load_from_csv.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bt_load_from_csv.BackgroundImage")));
            this.bt_load_from_csv.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bt_load_from_csv.Cursor = System.Windows.Forms.Cursors.Default;
            this.bt_load_from_csv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_load_from_csv.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bt_load_from_csv.ForeColor = System.Drawing.Color.White;
            this.bt_load_from_csv.Location = new System.Drawing.Point(11, 431);
            this.bt_load_from_csv.Margin = new System.Windows.Forms.Padding(0);
            this.bt_load_from_csv.Name = "bt_load_from_csv";
            this.bt_load_from_csv.Size = new System.Drawing.Size(204, 59);
            this.bt_load_from_csv.TabIndex = 1;
            this.bt_load_from_csv.Text = "CSVデータ読み込み\r\nLoad from CSV";
            this.bt_load_from_csv.UseVisualStyleBackColor = false;
            this.bt_load_from_csv.Click += new System.EventHandler(this.bt_load_from_csv_Click);
            // 
            // bt_sign_up
            // 
            this.bt_sign_up.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bt_sign_up.BackColor = System.Drawing.Color.Transparent;
            this.bt_sign_up.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bt_sign_up.BackgroundImage")));
            this.bt_sign_up.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bt_sign_up.Cursor = System.Windows.Forms.Cursors.Default;
            this.bt_sign_up.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_sign_up.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bt_sign_up.ForeColor = System.Drawing.Color.White;
            this.bt_sign_up.Location = new System.Drawing.Point(11, 31);
            this.bt_sign_up.Margin = new System.Windows.Forms.Padding(0);
            this.bt_sign_up.Name = "bt_sign_up";
            this.bt_sign_up.Size = new System.Drawing.Size(204, 59);
            this.bt_sign_up.TabIndex = 0;
            this.bt_sign_up.Text = "新規登録\r\nSign Up";
            this.bt_sign_up.UseVisualStyleBackColor = false;
            this.bt_sign_up.Click += new System.EventHandler(this.bt_sign_up_Click);
            // 
            // TopView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(27, 27, 27);
            this.ClientSize = new System.Drawing.Size(1202, 689);
            this.Controls.Add(this.tab_main);
            this.Font = new System.Drawing.Font("Meiryo", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.appMenu;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.Name = "TopView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ZALNODOR アルコール検知器管理ソフト";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TopView_FormClosing);
            this.Load += new System.EventHandler(this.TopView_Load);
            this.tab_main.ResumeLayout(false);
            this.tbp_list.ResumeLayout(false);
            this.tbp_list.PerformLayout();
            this.ResultTable.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pl_usable.ResumeLayout(false);
            this.tbp_setting.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_measurer)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TabControl tab_main;
        private System.Windows.Forms.TabPage tbp_list;
        private System.Windows.Forms.TabPage tbp_setting;
        private System.Windows.Forms.Panel panel1;
        private BigButton bt_sign_up;
        private BigButton bt_export_measurer_to_csv;
        private BigButton bt_load_from_csv;
        private Panel panel2;
        private Panel panel3;
        private Button bt_send_to_device;
        private Button bt_delete;
        private CheckBox cb_all;
        private PageNavigator page_nav;
        private OpenFileDialog openFileDialog;
        private CustomDataGridView dataGrid_measurer;
        private TableLayoutPanel ResultTable;
        private Button OpenDetailButton;
        private DetailView detailView1;
        private BigOutlinedButton bt_clear;
        private BigButton bt_search;
        private Label label5;
        private TextBox tb_search_measurer;
        private Label label1;
        private TextBox tb_search_judge;
        private TextBox tb_search_car_number;
        private CheckBox cb_search_judge;
        private CheckBox cb_search_vehicle_number;
        private CheckBox cb_search_measurer;
        private CheckBox cb_search_mail;
        private System.Windows.Forms.DateTimePicker dp_search_start_date;
        private TextBox tb_search_mail;
        private AppMenu appMenu;
        private Button bt_exit;
        private FlowLayoutPanel flowLayoutPanel5;
        private System.Windows.Forms.DateTimePicker dp_search_end_date;
        private TableLayoutPanel pl_usable;
        private Button bt_load_device;
        private Button bt_mail_receive;
        private Button bt_export_measure_to_csv;
        private Button bt_print;
        private CheckBox cb_search_date;
        private DataGridViewCheckBoxColumn Select;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn MeasurerName;
        private DataGridViewTextBoxColumn MeasurerRoma;
        private DataGridViewTextBoxColumn CarNumber;
        private DataGridViewTextBoxColumn Caller;
        private TextBox tb_search_operator;
        private CheckBox cb_search_operator;
        private DataGridViewTextBoxColumn Measurer;
    }
}
