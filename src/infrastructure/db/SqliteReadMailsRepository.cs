/*
 * Keeps the UIDs of mails already read, per project and mail server. GetReadMails returns the
 * stored UIDs for one such pair, and SaveReadMail inserts one row per UID in a single
 * ExecuteAsyncAll batch that reports progress.
 */
using ZALNODOR.src.domainService.repository;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace ZALNODOR.src.infrastructure.db
{
    public class SqliteReadMailsRepository : ReadMailsRepository
    {
        public async Task<List<string>> GetReadMails(int projectId, string mailServer)
        {
            using (var connection = new AppDBConnection())
            {
                var uids = new List<string>();
                var query = "select UID from ReadMails " +
                    $"where projectId = '{projectId}' and " +
                    $"mail_server = '{SqlText.Escape(mailServer)}';";
                var res = await connection.ExecuteGetRowsAsync(query);
                while (res.Read())
                {
                    uids.Add(res.GetString(0));
                }
                return uids;
            }
        }

        public async Task SaveReadMail(int projectId, string mailServer, string[] uids, Action<int> onProgress)
        {
            using (var connection = new AppDBConnection())
            {
                // The insert names no columns, so the three values fill the table's columns in
                // their declared order.
                await connection.ExecuteAsyncAll(
                uids.Select(uid => $"insert into ReadMails values ('{projectId}', '{SqlText.Escape(mailServer)}', '{SqlText.Escape(uid)}');").ToArray(),
                onProgress);

            }
        }

    }
}
