using System;
using System.Reactive.Linq;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views
{
    /// <summary>
    /// 開いているプロジェクトの名前を変更する
    /// </summary>
    public partial class UpdateProjectDialog : Form
    {
        public UpdateProjectDialog()
        {
            InitializeComponent();
            this.DisposeOnClosed();
            var viewModel = new UpdateProjectDialogViewModel(new SqliteProjectRepository());

            tb_name.Text = viewModel.CurrentProjectName;
            tb_name.TextChanged += (s, e) => viewModel.EditName.Execute(tb_name.Text);
            bt_ok.Click += (s, e) => viewModel.PressSave.Execute();
            bt_cancel.Click += (s, e) => viewModel.PressCancel.Execute();

            viewModel.Error.Where(msg => !string.IsNullOrEmpty(msg)).Subscribe(msg => this.Invoke((MethodInvoker)(() =>
            {
                MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                viewModel.Error.Value = null;
            })));
            viewModel.Result.Where(r => r != DialogResult.None).Subscribe(r => this.Invoke((MethodInvoker)(() => this.DialogResult = r)));

            this.Shown += (s, e) =>
            {
                if (!viewModel.IsProjectOpened)
                {
                    MessageBox.Show(this, "プロジェクトが開かれていません。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Close();
                }
            };
        }
    }
}
