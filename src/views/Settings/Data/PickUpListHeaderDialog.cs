/*
 * Builds one checkbox per measurement-list column once the stored setting has loaded, wires each
 * box to its own view model command, and saves through the view model on OK. The OK button starts
 * disabled in the designer and is enabled only at the end of OnLoad, so Save cannot run before the
 * boxes exist. Errors reported by the view model set _hasError, which decides whether OK closes
 * the dialog.
 */
using System;
using System.Windows.Forms;
using Reactive.Bindings;
using ZALNODOR.src.application;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.extention;

namespace ZALNODOR.src.views.Settings.Data
{
    /// <summary>
    /// 測定データ一覧に表示する項目を選ぶ。項目ごとにチェックボックスを1つ置く
    /// </summary>
    public partial class PickUpListHeaderDialog : Form
    {
        private PickUpHeaderDialogViewModel _viewModel = new PickUpHeaderDialogViewModel(new ApplicationSettingRepositoryImpl());

        /// <summary>
        /// Set by the ShowError subscription and cleared before each Save; if it is still true
        /// after Save, the dialog stays open.
        /// </summary>
        private bool _hasError;

        public PickUpListHeaderDialog()
        {
            InitializeComponent();

            _viewModel.ShowError.Subscribe(msg =>
            {
                _hasError = true;
                MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            });

            this.Load += OnLoad;
            this.DisposeOnClosed();
        }

        private async void OnLoad(object sender, EventArgs e)
        {
            var setting = await _viewModel.LoadSetting();

            // Each column is paired with the command that records its visibility; the array order
            // is the top-to-bottom order of the boxes in the TopDown panel.
            var items = new (MeasureDataHeader header, ReactiveCommand<bool> command)[]
            {
                (MeasureDataHeader.AlcoholReaction, _viewModel.onChangeAlcoholReaction),
                (MeasureDataHeader.BreathAlcoholConcentration, _viewModel.onChangeAlcoholValue),
                (MeasureDataHeader.SenderEmailAddress, _viewModel.onChangeMail),
                (MeasureDataHeader.MeasurementDate, _viewModel.onChangeMeasurementDate),
                (MeasureDataHeader.MeasurementTime, _viewModel.onChangeMeasurementTime),
                (MeasureDataHeader.MeasurerId, _viewModel.onChangeMeasurerId),
                (MeasureDataHeader.MeasurerName, _viewModel.onChangeMeasurerName),
                (MeasureDataHeader.MeasurerRomaName, _viewModel.onChangeMeasurerNameRoma),
                (MeasureDataHeader.MeasurerPic, _viewModel.onChangeMeasurerPhoto),
                (MeasureDataHeader.MeasurermentLocation, _viewModel.onChangeGps),
                (MeasureDataHeader.VehicleNumber, _viewModel.onChangeVehicleNumber),
                (MeasureDataHeader.VerifierName, _viewModel.onChangeVerifierChecked),
                (MeasureDataHeader.OperationManagerName, _viewModel.onChangeOperationManager),
                (MeasureDataHeader.MeasurermentType1, _viewModel.onChangeMeasurementType1),
                (MeasureDataHeader.MeasurermentType2, _viewModel.onChangeMeasurementType2),
                (MeasureDataHeader.MeasurementMethod, _viewModel.onChangeMeasurementMethod),
                (MeasureDataHeader.DeviceMeasurementTimes, _viewModel.onChangeMeasurementCount),
                (MeasureDataHeader.SicknessFatigueAndLackOfSleep, _viewModel.onChangeSicknessLackOfSleep),
                (MeasureDataHeader.DailyCheck, _viewModel.onChangeDailyCheck),
                (MeasureDataHeader.Instructions, _viewModel.onChangeInstruction),
                (MeasureDataHeader.OtherInfomation, _viewModel.onChangeOtherInformation),
                (MeasureDataHeader.TrafficAndRoadConditions, _viewModel.onChangeTrafficRoadCondition),
                (MeasureDataHeader.NotificationToAlternateDriver, _viewModel.onChangeNotificationToDriver),
            };

            foreach (var item in items)
            {
                // Checked is set from the loaded setting before the handler is attached below, so
                // building the boxes runs no commands.
                var checkBox = new CheckBox
                {
                    AutoSize = true,
                    Name = "cb_" + item.header,
                    Text = item.header.PrintText(),
                    Checked = setting.EnableHeaderColumns[item.header]
                };
                // Each iteration has its own item and checkBox, so a handler runs only its own
                // column's command, with that box's new state.
                checkBox.CheckedChanged += (s, ev) => item.command.Execute(checkBox.Checked);
                pl_headers.Controls.Add(checkBox);
            }
            bt_ok.Enabled = true;
        }

        private async void bt_ok_Click(object sender, EventArgs e)
        {
            // Cleared first so that only errors shown during this Save keep the dialog open; after
            // an error the user can change the boxes and press OK again.
            _hasError = false;
            await _viewModel.Save();
            if (!_hasError)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
