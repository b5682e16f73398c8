/*
 * Lists project names loaded by its own view model and forwards selection, open and cancel to that
 * view model, which it disposes on close. Errors and results come back through observables and are
 * applied to the form with Invoke, and a result other than None closes the dialog.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views
{
    /// <summary>
    /// プロジェクト一覧から選んで開く
    /// </summary>
    public partial class OpenProjectDialog : Form
    {
        public OpenProjectDialog()
        {
            InitializeComponent();
            this.DisposeOnClosed();
            var viewModel = new OpenProjectDialogViewModel();

            lb_projects.SelectedIndexChanged += (s, e) =>
            {
                // SelectedIndex is -1 when nothing is selected, so that value is not forwarded.
                if (lb_projects.SelectedIndex >= 0)
                {
                    viewModel.SelectProject.Execute(lb_projects.SelectedIndex);
                }
            };
            lb_projects.DoubleClick += (s, e) => viewModel.PressOpen.Execute();
            bt_ok.Click += (s, e) => viewModel.PressOpen.Execute();
            bt_cancel.Click += (s, e) => viewModel.PressCancel.Execute();

            viewModel.Error.Where(msg => !string.IsNullOrEmpty(msg)).Subscribe(msg => this.Invoke((MethodInvoker)(() =>
            {
                MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The error is cleared after it is shown; the resulting null reaches the same
                // subscription and is dropped by the filter above.
                viewModel.Error.Value = null;
            })));
            viewModel.Result.Where(r => r != DialogResult.None).Subscribe(r => this.Invoke((MethodInvoker)(() => this.DialogResult = r)));

            this.Load += async (s, e) =>
            {
                await viewModel.LoadProjectsAsync();
                // Names are added in Projects order, so a list index equals the project index sent
                // to SelectProject.
                lb_projects.Items.AddRange(viewModel.Projects.Select(p => (object)p.Name).ToArray());
            };
            this.FormClosed += (s, e) => viewModel.Dispose();
        }
    }
}
