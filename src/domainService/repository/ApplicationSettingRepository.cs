/*
 * Contract for application settings: per-project settings loaded and saved asynchronously, plus
 * synchronous access to the last opened project, the retention rule for old measurements (as a
 * type code and as a cutoff date), and the auto-login account.
 */
using System;
using System.Threading.Tasks;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domain.valueObject;

namespace ZALNODOR.src.domainService.repository
{
    public interface ApplicationSettingRepository
    {
        Task<ApplicationSetting> GetAsync(int projectId);
        Task SaveAsync(int projectId, ApplicationSetting setting);
        int? GetLatestOpenedProjectId();
        void SaveLatestOpenedProjectId();
        int GetDeleteConditionEarlierThan();
        DateTime GetDeleteConditionEarlierThanToDate();
        void SaveDeleteConditionEarlierThan(int type);
        Task<Admin> GetAutoLoginAccount();
        void SaveAutoLoginAccount(Admin admin);
    }
}
