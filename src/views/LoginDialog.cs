/*
 * Binds the admin login form to a view model supplied by the caller. Every edit of the ID,
 * password or auto-login box is pushed to a view model command, and the buttons run Login or
 * Cancel. The view model's Error and Result are applied to the form through Invoke.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views
{
    /// <summary>
    /// 管理者ログイン
    /// </summary>
    public partial class LoginDialog : Form
    {
        internal LoginDialog(LoginDialogViewModel viewModel)
        {
            InitializeComponent();
            this.DisposeOnClosed();

            tb_id.TextChanged += (s, e) => viewModel.EditId.Execute(tb_id.Text);
            tb_password.TextChanged += (s, e) => viewModel.EditPassword.Execute(tb_password.Text);
            cb_auto_login.CheckedChanged += (s, e) => viewModel.CheckAutoLogin.Execute(cb_auto_login.Checked);
            // 未入力のままでも検証できるよう初期値を渡しておく
            viewModel.EditId.Execute(tb_id.Text);
            viewModel.EditPassword.Execute(tb_password.Text);
            viewModel.CheckAutoLogin.Execute(cb_auto_login.Checked);

            bt_ok.Click += (s, e) => viewModel.Login.Execute();
            bt_cancel.Click += (s, e) => viewModel.Cancel.Execute();

            viewModel.Error.Subscribe(msg => this.Invoke((MethodInvoker)(() => MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error))));
            // None is filtered out because assigning any other result closes the modal dialog, and
            // ShowDialog then returns that result to the caller.
            viewModel.Result.Where(r => r != DialogResult.None).Subscribe(r => this.Invoke((MethodInvoker)(() => this.DialogResult = r)));
        }
    }
}
