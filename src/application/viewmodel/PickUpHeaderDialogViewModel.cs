/*
 * Lets a dialog choose which measurement-data header columns are enabled for the current project.
 * Each of the twenty-three boolean commands is subscribed in the constructor to write its value
 * into one key of the loaded setting's EnableHeaderColumns map, so the view only has to execute
 * the command that matches a checkbox. LoadSetting fetches the setting by the current project's
 * Id. It must finish before any command fires or Save is called, because every handler and Save
 * read the field it fills. Save refuses to persist a map with no enabled column and reports that
 * through ShowError instead.
 */
namespace ZALNODOR.src
{
    using ZALNODOR.src.domain;
    using ZALNODOR.src.domain.valueObject;
    using ZALNODOR.src.domainService.repository;
    using Reactive.Bindings;
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Reactive.Bindings.Extensions;

    namespace application.viewmodel
    {
        /// <summary>
        /// Keeps no copy of the column flags: every change goes straight into the
        /// ApplicationSetting object returned by LoadSetting, and that same object is what Save
        /// sends back to the repository.
        /// </summary>
        internal class PickUpHeaderDialogViewModel
        {
            /// <summary>
            /// Executing this with true enables the alcohol-reaction column and false disables it;
            /// the other onChange commands below follow the same pattern for their own header key.
            /// </summary>
            public readonly ReactiveCommand<bool> onChangeAlcoholReaction =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeAlcoholValue =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMail =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMeasurementTime =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMeasurementDate =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMeasurerId =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMeasurerName =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMeasurerNameRoma =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMeasurerPhoto =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeGps =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeVehicleNumber =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeVerifierChecked =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeOperationManager =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMeasurementType1 =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMeasurementType2 =
                 new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMeasurementMethod =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeMeasurementCount =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeSicknessLackOfSleep =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeDailyCheck =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeInstruction =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeOtherInformation =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeTrafficRoadCondition =
                new ReactiveCommand<bool>();

            public readonly ReactiveCommand<bool> onChangeNotificationToDriver =
                new ReactiveCommand<bool>();

            /// <summary>
            /// Carries a user-facing message when Save rejects the current selection; the view
            /// subscribes to it and displays the text.
            /// </summary>
            public readonly ReactiveCommand<string> ShowError =
                new ReactiveCommand<string>();

            /// <summary>
            /// Null until LoadSetting completes and replaced on each LoadSetting call, so edits
            /// made before a reload are lost unless Save ran first.
            /// </summary>
            private ApplicationSetting _setting;
            private ApplicationSettingRepository _repository;

            public PickUpHeaderDialogViewModel(ApplicationSettingRepository repository)
            {
                _repository = repository;

                // The dictionary indexer setter adds the key if it is absent and overwrites it
                // otherwise, so a column missing from the stored map is present after its first
                // toggle.
                onChangeAlcoholReaction
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.AlcoholReaction]
                    = v);

                // The command named for the alcohol value drives the BreathAlcoholConcentration
                // key. Command names and header keys don't always match word for word, so check
                // this mapping when adding a checkbox.
                onChangeAlcoholValue
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.BreathAlcoholConcentration]
                    = v);

                onChangeMail
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.SenderEmailAddress] = v);

                onChangeMeasurementTime
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.MeasurementTime] = v);

                onChangeMeasurementDate
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.MeasurementDate] = v);

                onChangeMeasurerId
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.MeasurerId] = v);

                onChangeMeasurerName
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.MeasurerName] = v);

                onChangeMeasurerNameRoma
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.MeasurerRomaName] = v);

                onChangeMeasurerPhoto
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.MeasurerPic] = v);

                // The GPS checkbox controls the location header, whose enum member is used exactly
                // as declared.
                onChangeGps
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.MeasurermentLocation] = v);

                onChangeVehicleNumber
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.VehicleNumber] = v);

                onChangeVerifierChecked
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.VerifierName] = v);

                onChangeOperationManager
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.OperationManagerName] = v);

                onChangeMeasurementType1
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.MeasurermentType1] = v);

                onChangeMeasurementType2
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.MeasurermentType2] = v);

                onChangeMeasurementMethod
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.MeasurementMethod] = v);

                // The measurement-count checkbox controls the DeviceMeasurementTimes column.
                onChangeMeasurementCount
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.DeviceMeasurementTimes] = v);

                onChangeSicknessLackOfSleep
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.SicknessFatigueAndLackOfSleep] = v);
                
                onChangeDailyCheck
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.DailyCheck] = v);

                onChangeInstruction
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.Instructions] = v);

                onChangeTrafficRoadCondition
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.TrafficAndRoadConditions] = v);

                onChangeNotificationToDriver
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.NotificationToAlternateDriver] = v);
                onChangeOtherInformation
                    .Subscribe(v => _setting.EnableHeaderColumns[MeasureDataHeader.OtherInfomation] = v);
            }

            /// <summary>
            /// Awaits the repository read for the project held by ApplicationPersistant, stores the
            /// result in _setting and returns that same instance, so the caller initialises
            /// checkboxes from the object the commands will later mutate.
            /// </summary>
            public async Task<ApplicationSetting> LoadSetting()
            {
                return _setting = await _repository.GetAsync(ApplicationPersistant.Instance.CurrentProject.Id);
            }

            /// <summary>
            /// Checks the map and, if it passes, persists it under the current project's Id;
            /// nothing is written when the check fails.
            /// </summary>
            public async Task Save()
            {
                // All returns true both for an empty map and for one where every flag is false, so
                // both cases are rejected. For example, {AlcoholReaction:false,
                // MeasurementDate:false} fails, while flipping either flag to true lets the save
                // go ahead.
                if (_setting.EnableHeaderColumns.All(c => !c.Value))
                {
                    ShowError.Execute("表示するヘッダーは必ず1つ以上を指定してください。");
                    // Returning here leaves _setting as edited, so the user can tick a column and
                    // call Save again without reloading.
                    return;
                }

                // The project Id is read again at save time rather than reused from LoadSetting,
                // so the current project must not change between the two calls.
                await _repository.SaveAsync(
                    ApplicationPersistant.Instance.CurrentProject.Id,
                    _setting);
            }
        }
    }
}
