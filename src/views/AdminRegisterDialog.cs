using System;
using System.Reactive.Linq;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views
{
    /// <summary>
    /// 初回起動時の管理者登録
    /// </summary>
    public partial class AdminRegisterDialog : Form
    {
        public AdminRegisterDialog(AdminRegisterDialogViewModel viewModel)
        {
            InitializeComponent();
            this.DisposeOnClosed();
            lb_info.Text = "管理者IDとパスワードを登録してください。";
            // This is set before CheckedChanged is hooked up, so the event does not send it; it is
            // sent explicitly below.
            cb_auto_login.Checked = true;

            tb_id.TextChanged += (s, e) => viewModel.EditId.Execute(tb_id.Text);
            tb_password.TextChanged += (s, e) => viewModel.EditPassword.Execute(tb_password.Text);
            cb_auto_login.CheckedChanged += (s, e) => viewModel.CheckAutoLogin.Execute(cb_auto_login.Checked);
            // 未入力のままでも検証できるよう初期値を渡しておく
            viewModel.EditId.Execute(tb_id.Text);
            viewModel.EditPassword.Execute(tb_password.Text);
            viewModel.CheckAutoLogin.Execute(cb_auto_login.Checked);

            bt_ok.Click += (s, e) => viewModel.PressOK.Execute();
            bt_cancel.Click += (s, e) => viewModel.PressCancel.Execute();

            // Invoke moves the message box onto the UI thread, because Error can fire from an
            // awaited continuation, and makes this form its owner.
            viewModel.Error.Subscribe(msg => this.Invoke((MethodInvoker)(() => MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error))));
            // ReactiveProperty sends its current value when subscribed, so skipping None keeps the
            // initial value from closing the dialog at once.
            viewModel.Result.Where(r => r != DialogResult.None).Subscribe(r => this.Invoke((MethodInvoker)(() => this.DialogResult = r)));
            // The view owns the view model and disposes it when the form closes.
            this.FormClosed += (s, e) => viewModel.Dispose();
        }
    }
}
