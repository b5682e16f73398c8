using System;
using System.Reactive.Linq;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views
{
    /// <summary>
    /// プロジェクトの新規作成。作成したプロジェクトを開く
    /// </summary>
    public partial class CreateProjectDialog : Form
    {
        /// <param name="isFirstProject">起動時にプロジェクトが1つもない場合</param>
        public CreateProjectDialog(bool isFirstProject)
        {
            InitializeComponent();
            this.DisposeOnClosed();
            var viewModel = new CreateProjectDialogViewModel();
            lb_info.Text = isFirstProject ? "最初のプロジェクトを作成してください。" : "作成するプロジェクト名を入力してください。";

            tb_name.TextChanged += (s, e) => viewModel.ProjectNameEdit.Execute(tb_name.Text);
            bt_ok.Click += (s, e) => viewModel.PressCreate.Execute();
            bt_cancel.Click += (s, e) => viewModel.PressCancel.Execute();

            viewModel.Error.Where(msg => !string.IsNullOrEmpty(msg)).Subscribe(msg => this.Invoke((MethodInvoker)(() =>
            {
                MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                viewModel.Error.Value = null;
            })));
            viewModel.Result.Where(r => r != DialogResult.None).Subscribe(r => this.Invoke((MethodInvoker)(() => this.DialogResult = r)));
            this.FormClosed += (s, e) => viewModel.Dispose();
        }
    }
}
