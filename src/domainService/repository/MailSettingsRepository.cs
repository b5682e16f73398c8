/*
 * Contract for reading, creating and updating a project's mail settings. TopViewModel treats a
 * null read as not yet configured.
 */
using System.Threading.Tasks;
using ZALNODOR.src.domain;

namespace ZALNODOR.src.domainService.repository
{
    public interface MailSettingsRepository
    {
        Task<MailSetting> getMailSettings(int projectId);
        Task createMailSetting(MailSetting setting);
        Task updateMailSetting(MailSetting setting);
    }
}
