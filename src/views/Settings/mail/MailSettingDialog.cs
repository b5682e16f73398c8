/*
 * Edits the mail receive settings, then saves them and checks the connection to the mail server
 * while a progress dialog is shown. Load awaits the view model's initialization and fills the
 * fields before wiring edits back and enabling save. Subscriptions store the check result and any
 * error in two fields, which the save handler reads once the progress dialog closes and the
 * connect task finishes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZALNODOR.Dialog;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views.Settings.mail
{
    /// <summary>
    /// 開いているプロジェクトのメール受信設定を編集し、保存してメールサーバへの接続を確認する
    /// </summary>
    public partial class MailSettingDialog : Form
    {
        private MailSettingDialogViewModel _viewModel = new MailSettingDialogViewModel(new SqliteMailSettingsRepository());

        /// <summary>
        /// Null means no check result has arrived; true or false is the reported outcome.
        /// </summary>
        private bool? _connected;
        private string _error;

        public MailSettingDialog()
        {
            InitializeComponent();

            // 結果は別スレッドから届くので覚えておき、進捗ダイアログが閉じてから表示する
            _viewModel.completeCheckMailServer.Subscribe(ok => _connected = ok);
            _viewModel.Error.Subscribe(msg => _error = msg);

            this.Load += OnLoad;
            this.FormClosed += (s, e) => _viewModel.Dispose();
            this.DisposeOnClosed();
        }

        private async void OnLoad(object sender, EventArgs e)
        {
            await _viewModel.Initialize();

            tb_mail_address.Text = _viewModel.MailAddress;
            tb_port.Text = _viewModel.PortNum.ToString();
            tb_mail_server.Text = _viewModel.MailServer;
            tb_account.Text = _viewModel.Account;
            tb_password.Text = _viewModel.Password;

            // 読み込み後に入力を反映させる
            tb_mail_address.TextChanged += (s, ev) => _viewModel.MailAddress = tb_mail_address.Text;
            tb_port.TextChanged += (s, ev) => _viewModel.Port = tb_port.Text;
            tb_mail_server.TextChanged += (s, ev) => _viewModel.MailServer = tb_mail_server.Text;
            tb_account.TextChanged += (s, ev) => _viewModel.Account = tb_account.Text;
            tb_password.TextChanged += (s, ev) => _viewModel.Password = tb_password.Text;
            // Save is disabled in the designer and enabled only here, so it cannot be clicked
            // before the loaded values are in the fields.
            bt_save.Enabled = true;
        }

        private async void bt_save_Click(object sender, EventArgs e)
        {
            // Both fields are cleared so a result from an earlier click is not shown again.
            _connected = null;
            _error = null;
            Task connect = null;
            var cancelSource = new CancellationTokenSource();
            using (var dialog = new ProgressDialog(this, cancelSource))
            {
                // The lambda given to Init starts the connect task with the progress reporter and
                // the same cancellation source; keeping it in connect lets the handler await it
                // after ShowDialog returns.
                dialog.Init("", "メールサーバに接続中です。", 2,
                    (p, max) => connect = _viewModel.ConnectAsync(cancelSource, i => p.Report(i)));
                dialog.ShowDialog();
            }
            if (connect != null) await connect;

            // An error takes precedence over the check result; if neither was set, no message is
            // shown.
            if (_error != null)
            {
                MessageBox.Show(this, _error, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (_connected == true)
            {
                MessageBox.Show(this, "メールサーバに接続できました。", "接続確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (_connected == false)
            {
                MessageBox.Show(this, "メールサーバに接続できませんでした。設定を確認してください。", "接続確認", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
