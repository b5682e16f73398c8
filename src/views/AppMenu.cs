/*
 * Builds the application's dark-themed main menu bar, with File, View, Settings and Help menus. A
 * shared helper creates every item and wires its Click handler. Some handlers open a modal dialog
 * themselves. Others only invoke a public callback field, so the owning form decides what happens.
 * A nested renderer and color table repaint text, backgrounds, hover highlights and borders so
 * that the menus match the strip's dark background.
 */
using ZALNODOR.src.domain;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.infrastructure.log;
using ZALNODOR.src.views.Settings.mail;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZALNODOR.src.views
{
    class AppMenu : System.Windows.Forms.MenuStrip
    {
        private ToolStripMenuItem fileMenu;

        /// <summary>
        /// Each delegate type here has a matching public field. The owner assigns it after
        /// construction, and the click handler invokes it. A field is not an event, so assigning it
        /// replaces any earlier target rather than adding to it.
        /// </summary>
        public delegate void OnClickReceiveMailDelegate();
        /// <summary>
        /// Left unassigned, the Receive Mail item does nothing when clicked, because the handler
        /// uses a null-conditional invoke.
        /// </summary>
        public OnClickReceiveMailDelegate OnReceiveMail;

        public delegate void OnClickLoadDeviceDelegate();
        public OnClickLoadDeviceDelegate OnLoadDevice;

        public delegate void OnClickExportCSVDelegate();
        /// <summary>
        /// Unlike the neighbouring fields, this one has no "On" prefix. Code that wires up
        /// callbacks must use this exact name.
        /// </summary>
        public OnClickExportCSVDelegate ExportCSV;

        public delegate void OnPrintDelegate();
        public OnPrintDelegate OnPrint;

        public delegate void OnClickExitDelegate();
        public OnClickExitDelegate OnExit;

        public delegate void OnClickCreateMeasurerDelegate();
        public OnClickCreateMeasurerDelegate OnCreateMeasurer;

        public delegate void OnClickExportMeasurerDelegate();
        public OnClickExportMeasurerDelegate OnExportMeasurer;

        public delegate void OnClickImportMeasurerDelegate();
        public OnClickImportMeasurerDelegate OnImportMeasurer;

        public delegate void OnClickSendDeviceDelegate();
        public OnClickSendDeviceDelegate OnSendDevice;

        public delegate void OnSelectCallResultHeadersDelegate();
        public OnSelectCallResultHeadersDelegate OnSelectCallResultHeaders;

        public delegate void OnSelectDeletionSettingDelegate();

        /// <summary>
        /// Invoked by the retention-period item in the Settings menu, not by anything named
        /// "deletion".
        /// </summary>
        public OnSelectDeletionSettingDelegate OnSelectDeletionSetting;

        public AppMenu()
        {
            // The four menus are built before the styling below is applied. They are added to
            // Items in this order, which is their left-to-right order on the bar.
            this.fileMenu = CreateFileMenu();
            var viewMenu = CreateViewMenu();
            var settingMenu = CreateSettingMenu();
            var helpMenu = CreateHelpMenu();

            // Opaque near-black. CustomToolStripRenderer and CustomColors use the same ARGB value,
            // so a theme change must update all three places to stay consistent.
            var backColor = Color.FromArgb(255, 27, 27, 27);
            var foreColor = Color.White;
            var font = new Font("メイリオ", 8, FontStyle.Regular);
            BackColor = backColor;
            ForeColor = foreColor;
            Font = font;
            Items.Add(fileMenu);
            Items.Add(viewMenu);
            Items.Add(settingMenu);
            Items.Add(helpMenu);
            // Without this renderer, the default professional renderer would draw light gradients
            // and borders. Those would clash with the dark BackColor set above.
            Renderer = new CustomToolStripRenderer();
        }

        private System.Windows.Forms.ToolStripMenuItem CreateFileMenu()
        {
            // The top-level menus pass a null handler because opening the drop-down is all they
            // do. Adding a null delegate to Click has no effect.
            var fileMenu = CreateMenuWithShortcut(" ファイル ", "F", null);

            fileMenu.DropDownItems.Add(CreateMenuWithShortcut("プロジェクトを新規作成", null, OnClickCreateNewProject));
            fileMenu.DropDownItems.Add(CreateMenuWithShortcut("プロジェクトを開く", null, OnClickOpenProject));
            fileMenu.DropDownItems.Add(CreateMenuWithShortcut("プロジェクトの名前を編集", null, OnClickRenameProject));
            // Only some File items get a shortcut letter. The project items pass null, so they
            // show no shortcut and get no mnemonic.
            fileMenu.DropDownItems.Add(CreateMenuWithShortcut("メール受信", "M", OnClickReceiveMail));
            fileMenu.DropDownItems.Add(CreateMenuWithShortcut("機器データ読み込み", "R", OnClickLoadDevice));
            fileMenu.DropDownItems.Add(CreateMenuWithShortcut("CSV書き出し", "C", OnClickExportCSV));
            fileMenu.DropDownItems.Add(CreateMenuWithShortcut("印刷", "P", OnClickPrint));
            fileMenu.DropDownItems.Add(CreateMenuWithShortcut("終了", "X", OnClickExit));
            return fileMenu;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateViewMenu()
        {
            var viewMenu = CreateMenuWithShortcut("表示", "V", null);

            viewMenu.DropDownItems.Add(CreateMenuWithShortcut("表示項目追加・削除", null, OnClickAddOrDeleteContent));
            return viewMenu;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateSettingMenu()
        {
            var settingMenu = CreateMenuWithShortcut("設定", "S", null);
            settingMenu.DropDownItems.Add(CreateMenuWithShortcut("測定者データ新規登録", null, OnClickCreateMeasurer));
            // All of the measurer items forward to owner callbacks. The admin ID and password
            // items open their dialogs directly.
            settingMenu.DropDownItems.Add(CreateMenuWithShortcut("CAX-AD300へ測定者IDを転送", null, OnClickSendMeasurerIdToDevice));
            settingMenu.DropDownItems.Add(CreateMenuWithShortcut("測定者データ　CSV読み込み", null, OnClickImportMeasurerFromCSV));
            settingMenu.DropDownItems.Add(CreateMenuWithShortcut("測定者データ　CSV出力", null, OnClickExportMeasurerToCSV));
            settingMenu.DropDownItems.Add(CreateMenuWithShortcut("管理者ID変更", null, OnClickModifyAdminID));
            settingMenu.DropDownItems.Add(CreateMenuWithShortcut("パスワード変更", null, OnClickModifyPassword));
            settingMenu.DropDownItems.Add(CreateMenuWithShortcut("測定データ保持期間", null, OnClickDeleteRetationSetting));
            settingMenu.DropDownItems.Add(CreateMenuWithShortcut("メール受信設定", null, OnClickMailSetting));

            return settingMenu;
        }

        private System.Windows.Forms.ToolStripMenuItem CreateHelpMenu()
        {
            var helpMenu = CreateMenuWithShortcut("ヘルプ", "H", null);
            helpMenu.DropDownItems.Add(CreateMenuWithShortcut("バージョン情報", null, OnClickShowVersion));

            return helpMenu;
        }

        /// <summary>
        /// Builds one menu item. A non-null shortcutKey is parsed as a Keys member name, used with
        /// Alt as the shortcut, and shown as an ampersand mnemonic in the text. For example, label
        /// "Print" with key "P" gives Keys.Alt | Keys.P, ShowShortcutKeys true, and Text "
        /// Print(&amp;P)  ", which underlines P. A null key gives Keys.None and just the padded
        /// label.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem CreateMenuWithShortcut(string label, string shortcutKey, System.EventHandler onClick)
        {
            var keys = Keys.None;
            // Enum.TryParse is case-sensitive here, so "f" would fail. On failure the error is
            // logged and keys is left at its default of zero, but the item is still built with
            // Keys.Alt as its shortcut.
            if (shortcutKey != null && !Enum.TryParse(shortcutKey, out keys))
            {
                NornerenLog.Error("unexpected shortcut key. " + shortcutKey);
            }
            var item = new System.Windows.Forms.ToolStripMenuItem
            {
                ShowShortcutKeys = shortcutKey != null,
                ShortcutKeys = shortcutKey == null ? Keys.None : Keys.Alt | keys,
                Text = shortcutKey == null ? "  " + label + "  " : $"  {label}(&{keys})  "
            };
            // Each item gets only the single handler passed in. Callers needing more must attach
            // it to the returned item.
            item.Click += onClick;
            return item;
        }
        #region イベントハンドラ
        private void OnClickCreateNewProject(object sender, System.EventArgs e)
        {
            // The false argument is passed straight to the dialog's constructor. Its meaning lives
            // in that dialog.
            new CreateProjectDialog(false).ShowDialog();
        }
        private void OnClickOpenProject(object sender, System.EventArgs e)
        {
            new OpenProjectDialog().ShowDialog();
        }
        private void OnClickRenameProject(object sender, System.EventArgs e)
        {
            new UpdateProjectDialog().ShowDialog();
        }

        /// <summary>
        /// This is the handler for the measurement-data retention item. It forwards to
        /// OnSelectDeletionSetting.
        /// </summary>
        private void OnClickDeleteRetationSetting(object sender, System.EventArgs e)
        {
            OnSelectDeletionSetting?.Invoke();
        }

        private void OnClickReceiveMail(object sender, System.EventArgs e)
        {
            OnReceiveMail?.Invoke();
        }

        private void OnClickLoadDevice(object sender, System.EventArgs e)
        {
            OnLoadDevice?.Invoke();
        }

        private void OnClickExportCSV(object sender, System.EventArgs e)
        {
            ExportCSV?.Invoke();
        }

        private void OnClickPrint(object sender, System.EventArgs e)
        {
            OnPrint?.Invoke();
        }

        private void OnClickExit(object sender, System.EventArgs e)
        {
            OnExit?.Invoke();
        }

        /// <summary>
        /// The View menu's add/remove-columns item forwards to OnSelectCallResultHeaders. There is
        /// no separate delegate for it.
        /// </summary>
        private void OnClickAddOrDeleteContent(object sender, System.EventArgs e)
        {
            OnSelectCallResultHeaders?.Invoke();
        }

        private void OnClickCreateMeasurer(object sender, System.EventArgs e)
        {
            OnCreateMeasurer?.Invoke();
        }

        private void OnClickSendMeasurerIdToDevice(object sender, System.EventArgs e)
        {
            OnSendDevice?.Invoke();
        }

        private void OnClickImportMeasurerFromCSV(object sender, System.EventArgs e)
        {
            OnImportMeasurer?.Invoke();
        }

        private void OnClickExportMeasurerToCSV(object sender, System.EventArgs e)
        {
            OnExportMeasurer?.Invoke();
        }

        private void OnClickModifyAdminID(object sender, System.EventArgs e)
        {
            new UpdateAdminIdDialog().ShowDialog();
        }

        private void OnClickModifyPassword(object sender, System.EventArgs e)
        {
            new UpdateAdminPasswordDialog().ShowDialog();
        }

        /// <summary>
        /// The mail settings dialog needs an open project, so the check runs before the dialog is
        /// created. When CurrentProject is null, an error box owned by this menu is shown and no
        /// dialog opens.
        /// </summary>
        private void OnClickMailSetting(object sender, System.EventArgs e)
        {
            if (ApplicationPersistant.Instance.CurrentProject == null)
            {
                MessageBox.Show(this, "プロジェクトが開かれていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var dialog = new MailSettingDialog();
            dialog.ShowDialog();
        }

        private void OnClickShowVersion(object sender, System.EventArgs e)
        {
            // Shows ApplicationPersistant.Instance.Version after a "ver: " prefix in an
            // information box. This menu is set as the owner so the box stays on top of it.
            MessageBox.Show(this, "ver: " + ApplicationPersistant.Instance.Version, " バージョン情報 ", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Draws every menu item's text with its own white color and font, whatever each item's
        /// ForeColor or Font is. The fills of the drop-down and overflow buttons are replaced as
        /// well. Colors for selection and backgrounds come from CustomColors, which is passed to
        /// the base constructor.
        /// </summary>
        class CustomToolStripRenderer : ToolStripProfessionalRenderer
        {
            private System.Drawing.Font font;
            private System.Drawing.Color foreColor;
            private System.Drawing.Color backColor;

            public CustomToolStripRenderer() : base(new CustomColors())
            {
                this.backColor = Color.FromArgb(255, 27, 27, 27);
                this.foreColor = Color.White;
                this.font = new Font("メイリオ", 8, FontStyle.Regular);
            }

            protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
            {
                // These are set on the event args before calling the base method, so the base
                // draws using them. Setting them afterwards would have no effect.
                e.TextColor = foreColor;
                e.TextFont = font;
                base.OnRenderItemText(e);
            }

            protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
            {
                // The rectangle starts at Point.Empty because Graphics here is in the item's own
                // coordinates. It fills the whole item with the strip's background color instead
                // of the default gradient.
                var rect = new Rectangle(Point.Empty, e.Item.Size);
                using (var brush = new SolidBrush(backColor))
                    e.Graphics.FillRectangle(brush, rect);
            }

            protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e)
            {
                var rect = new Rectangle(Point.Empty, e.Item.Size);
                // The overflow button, shown when items don't fit, is filled plain gray so it
                // stands out from the dark strip.
                using (var brush = new SolidBrush(Color.Gray))
                    e.Graphics.FillRectangle(brush, rect);
            }

            protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
            {
                // DO NOTHING
                // avoid default rendering and make no border
            }
        }
        /// <summary>
        /// This color table feeds ToolStripProfessionalRenderer. It returns one hover color for the
        /// selected and pressed states, and the strip's back color for everything else it
        /// overrides, which flattens all gradients into solid fills.
        /// </summary>
        class CustomColors : ProfessionalColorTable
        {
            private readonly System.Drawing.Color backColor;
            private readonly System.Drawing.Color hoverColor;

            public CustomColors()
            {
                this.backColor = Color.FromArgb(255, 27, 27, 27);
                // Alpha 128 makes the highlight semi-transparent gray, so it blends with the dark
                // background under it.
                this.hoverColor = Color.FromArgb(128, 128, 128, 128);
            }

            public override Color MenuItemSelected => hoverColor;
            public override Color MenuItemSelectedGradientBegin => hoverColor;
            public override Color MenuItemSelectedGradientEnd => hoverColor;
            public override Color MenuItemPressedGradientBegin => hoverColor;
            public override Color MenuItemPressedGradientEnd => hoverColor;
            public override Color MenuStripGradientBegin => backColor;
            public override Color MenuStripGradientEnd => backColor;
            public override Color ImageMarginGradientBegin => backColor;
            public override Color ImageMarginGradientMiddle => backColor;
            public override Color ImageMarginGradientEnd => backColor;
            public override Color ToolStripDropDownBackground => backColor;
            /// <summary>
            /// The item border is given the background color, so a selected item shows no visible
            /// outline.
            /// </summary>
            public override Color MenuItemBorder => backColor;
        }
    }
}
