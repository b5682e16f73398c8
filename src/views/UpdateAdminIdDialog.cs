/*
 * Changes the logged-in admin's ID through a view model. Text edits and button clicks are
 * forwarded as commands, and the view model's error and result streams drive the message boxes and
 * the dialog's close.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views
{
    /// <summary>
    /// ログイン中の管理者IDを変更する
    /// </summary>
    public partial class UpdateAdminIdDialog : Form
    {
        public UpdateAdminIdDialog()
        {
            InitializeComponent();
            this.DisposeOnClosed();
            var viewModel = new UpdateAdminDialogViewModel();

            lb_info.Text = "現在の管理者ID：" + viewModel.CurrentId;
            tb_current_id.TextChanged += (s, e) => viewModel.EditCurrentId.Execute(tb_current_id.Text);
            tb_new_id.TextChanged += (s, e) => viewModel.EditNewId.Execute(tb_new_id.Text);
            bt_ok.Click += (s, e) => viewModel.Decide.Execute();
            bt_cancel.Click += (s, e) => viewModel.Cancel.Execute();

            // Null and empty errors are filtered out, so resetting Error to null after showing the
            // box raises no second, empty box.
            viewModel.Error.Where(msg => !string.IsNullOrEmpty(msg)).Subscribe(msg => this.Invoke((MethodInvoker)(() =>
            {
                MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                viewModel.Error.Value = null;
            })));
            viewModel.Result.Where(r => r != DialogResult.None).Subscribe(r => this.Invoke((MethodInvoker)(() => this.DialogResult = r)));
        }
    }
}
