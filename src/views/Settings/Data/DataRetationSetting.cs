/*
 * Shows the stored retention period as a checked radio button and records each new choice in the
 * view model. On OK it saves the choice and may delete old measurement data. With no limit or no
 * current project the dialog closes with OK; otherwise it closes with Yes after deletion finishes.
 */
using System;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.domain;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views.Settings.Data
{
    /// <summary>
    /// 測定データの保持期間を選ぶ。期間外のデータを削除したときは DialogResult.Yes を返す
    /// </summary>
    public partial class DataRetationSetting : Form
    {
        private DataRetationSettingViewModel _viewModel = new DataRetationSettingViewModel(new ApplicationSettingRepositoryImpl(), new SqliteMeasureRepository());

        public DataRetationSetting()
        {
            InitializeComponent();

            // 並び順は deleteConditionType の値 (0:すべて保持 1:3ヶ月 2:6ヶ月 3:1年)
            var radios = new[] { rb_keep_all, rb_three_months, rb_six_months, rb_one_year };
            // The stored type indexes this array directly, so it must be 0 to 3; the box is
            // checked before the handlers are attached, so loading does not call
            // UpdateDeleteCondition.
            radios[_viewModel.deleteConditionType].Checked = true;
            for (int i = 0; i < radios.Length; i++)
            {
                // A copy per iteration is needed because the lambdas capture the single for-loop
                // variable; without it every handler would see 4.
                var type = i;
                radios[i].CheckedChanged += (s, e) =>
                {
                    // CheckedChanged also fires on the button being unchecked, so only the newly
                    // checked one reports; going from three months to one year sends 3 once.
                    if (((RadioButton)s).Checked) _viewModel.UpdateDeleteCondition(type);
                };
            }

            this.DisposeOnClosed();
        }

        private async void bt_ok_Click(object sender, EventArgs e)
        {
            _viewModel.SaveCondition();
            if (_viewModel.IsConditionNone() || ApplicationPersistant.Instance.CurrentProject == null)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            await _viewModel.DeleteInCondition();
            DialogResult = DialogResult.Yes;
        }
    }
}
