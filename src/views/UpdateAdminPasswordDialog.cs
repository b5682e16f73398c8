/*
 * Changes the logged-in admin's password. Both text boxes and both buttons forward to view-model
 * commands, and errors and the chosen result come back through subscriptions run on the UI thread.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views
{
    /// <summary>
    /// ログイン中の管理者のパスワードを変更する
    /// </summary>
    public partial class UpdateAdminPasswordDialog : Form
    {
        public UpdateAdminPasswordDialog()
        {
            InitializeComponent();
            this.DisposeOnClosed();
            var viewModel = new UpdateAdminPasswordDialogViewModel();

            tb_new_password.TextChanged += (s, e) => viewModel.EditNewPassword.Execute(tb_new_password.Text);
            tb_new_password_confirm.TextChanged += (s, e) => viewModel.EditNewPasswordConfirm.Execute(tb_new_password_confirm.Text);
            bt_ok.Click += (s, e) => viewModel.Decide.Execute();
            bt_cancel.Click += (s, e) => viewModel.Cancel.Execute();

            viewModel.Error.Subscribe(msg => this.Invoke((MethodInvoker)(() => MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error))));
            // None is skipped; any other result is assigned to DialogResult, which closes the form
            // when it was shown with ShowDialog.
            viewModel.Result.Where(r => r != DialogResult.None).Subscribe(r => this.Invoke((MethodInvoker)(() => this.DialogResult = r)));
        }
    }
}
