/*
 * Collects a new measurer's data and saves it through a view model backed by a SQLite repository.
 * Each text box copies its text into the view model as it changes. The save button validates
 * before executing the save, and the save-completed callback refreshes the owner's measurer list,
 * confirms and closes.
 */
using System;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views.Settings.Measurer
{
    /// <summary>
    /// 測定者を新規登録する。登録後は持ち主の TopView の測定者一覧を読み直してから閉じる
    /// </summary>
    public partial class AddMeasurerDialog : Form
    {
        private AddMeasurerDialogViewModel _viewModel = new AddMeasurerDialogViewModel(new SqliteMeasurerRepository());

        public AddMeasurerDialog()
        {
            InitializeComponent();

            tb_id.TextChanged += (s, e) => _viewModel.id = tb_id.Text;
            tb_name.TextChanged += (s, e) => _viewModel.name = tb_name.Text;
            tb_roma_name.TextChanged += (s, e) => _viewModel.romaName = tb_roma_name.Text;
            tb_car_number.TextChanged += (s, e) => _viewModel.carNumber = tb_car_number.Text;
            tb_caller_name.TextChanged += (s, e) => _viewModel.callerName = tb_caller_name.Text;

            // Invoke shows the message box on the UI thread, whatever thread the error is
            // published from.
            _viewModel.error.Subscribe(msg => this.Invoke((MethodInvoker)(() => MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error))));

            _viewModel.OnSaveCompleted = (id, name, romaName, carNumber, callerName) => this.Invoke((MethodInvoker)(async () =>
            {
                // The list is refreshed only when the dialog's owner is a TopView; otherwise the
                // confirmation still appears and the dialog still closes.
                if (Owner is TopView top)
                {
                    await top.ViewModel.RefreshMeasurer(i => { });
                }
                MessageBox.Show(this, "測定者データを登録しました。", "登録完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }));

            this.FormClosed += (s, e) => _viewModel.Dispose();
            this.DisposeOnClosed();
        }

        private void bt_save_Click(object sender, EventArgs e)
        {
            // A non-null message means validation failed, so the save is not executed and the
            // dialog stays open for correction.
            var message = _viewModel.validate();
            if (message != null)
            {
                MessageBox.Show(this, message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _viewModel.save.Execute();
        }
    }
}
