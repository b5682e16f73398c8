/*
 * Stores and lists, per project and mail server, the ids of mails already read. Saving reports
 * progress through a callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALNODOR.src.domainService.repository
{
    public interface ReadMailsRepository
    {
        Task<List<string>> GetReadMails(int projectId, string mailServer);
        Task SaveReadMail(int projectId, string mailServer, string[] uids, Action<int> onProgress);
    }
}
