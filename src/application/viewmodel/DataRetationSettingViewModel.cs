/*
 * Holds the data-retention choice as an int. It is read from application settings at construction
 * and changed in memory by UpdateDeleteCondition. SaveCondition is the only method that writes it
 * back, and DeleteInCondition applies it to the current project's measurements through the
 * repository.
 */
using ZALNODOR.src.domain;
using ZALNODOR.src.domainService.repository;
using System;
using System.Threading.Tasks;

namespace ZALNODOR.src.application.viewmodel
{
    public class DataRetationSettingViewModel
    {
        private MeasureRepository _measureRepository;
        private ApplicationSettingRepository _appSettingRepository;

        public int deleteConditionType { get; private set; }

        public DataRetationSettingViewModel(
            ApplicationSettingRepository appSettingRepository,
            MeasureRepository measureRepository)
        {
            _measureRepository = measureRepository;
            _appSettingRepository = appSettingRepository;

            // ファイル読み込みで初期化
            deleteConditionType = _appSettingRepository.GetDeleteConditionEarlierThan();
        }

        public void UpdateDeleteCondition(int type)
        {
            deleteConditionType = type;
        }

        public async Task DeleteInCondition()
        {
            // Uses the in-memory value, so a condition that was updated but not yet saved is still
            // applied. A project must be open.
            await _measureRepository.DeleteEarlierThanAsync(ApplicationPersistant.Instance.CurrentProject.Id, deleteConditionType);
        }

        public void SaveCondition()
        {
            _appSettingRepository.SaveDeleteConditionEarlierThan(deleteConditionType);
        }

        public bool IsConditionNone()
        {
            return deleteConditionType == 0;
        }
    }
}
