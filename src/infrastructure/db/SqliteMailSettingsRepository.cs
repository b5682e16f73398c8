/*
 * Reads and writes a project's mail server settings in the MailSettings SQLite table through
 * AppDBConnection, building each statement as a string. Text values pass through Escape before
 * they are placed inside quoted literals. SQLite constraint failures on writes (error code 19,
 * SQLITE_CONSTRAINT) are reported as AlreadyExistException. getMailSettings returns at most one
 * setting per project.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using ZALNODOR.src.domain;
using ZALNODOR.src.exception;
using ZALNODOR.src.infrastructure.log;
using ZALNODOR.Properties;
using System.Data.SQLite;
using ZALNODOR.src.domainService.repository;

namespace ZALNODOR.src.infrastructure.db
{
    class SqliteMailSettingsRepository : MailSettingsRepository
    {
        /// <summary>
        /// Maps columns by position in a select * row: 0 project id, 1 port, 2 mail server, 3
        /// password, 4 mail address, 5 account. The mapping therefore depends on the table's column
        /// order.
        /// </summary>
        public async Task<MailSetting> getMailSettings(int projectId)
        {
            using (var connection = new AppDBConnection())
            {
                try
                {
                    // execute query for get mailsettings
                    var reader = await connection.ExecuteGetRowsAsync(
                        $"select * from MailSettings where project_id = {projectId}"
                    );

                    // create list for MailSetting
                    var settingList = new List<MailSetting>();
                    // Get all mail setting rows
                    while (reader.Read())
                    {
                        // set data to "setting" 
                        var setting = new MailSetting
                        {
                            _projectId = reader.GetInt32(0),
                            _mailAddress = reader.GetString(4),
                            _port = reader.GetInt32(1),
                            _mailServer = reader.GetString(2),
                            _account = reader.GetString(5),
                            _password = reader.GetString(3)
                        };
                        settingList.Add(setting);
                    }
                    reader.Close();
                    // if mail setting is not exist, "null" return
                    if (settingList.Count == 0) return null;
                    // When several rows match, only the first one read is returned.
                    return settingList[0];
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// Writes with replace into; created_time is DateTime.Now rendered in the current culture's
        /// default format.
        /// </summary>
        public async Task createMailSetting(MailSetting setting)
        {
            using (var connection = new AppDBConnection())
            {
                try
                {
                    await connection.ExecuteAsync(
                        "replace into MailSettings (project_id, port, mail_server, password, mail_address, account,created_time) values ("
                        + $"'{setting._projectId}', "
                        + $"{setting._port}, "
                        + $"'{Escape(setting._mailServer)}', " 
                        + $"'{Escape(setting._password)}', " 
                        + $"'{Escape(setting._mailAddress)}', "
                        + $"'{Escape(setting._account)}', "
                        + $"'{DateTime.Now}'" + ")"
                    );
                }
                catch (SQLiteException e)
                {
                    // Error code 19 is SQLITE_CONSTRAINT and becomes AlreadyExistException; any
                    // other SQLite error propagates.
                    if (e.ErrorCode == 19)
                    {
                        throw new AlreadyExistException();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Rewrites every column, including update_time, of the rows whose project_id matches. No
        /// row is inserted when none matches, so new settings go through createMailSetting.
        /// </summary>
        public async Task updateMailSetting(MailSetting setting)
        {
            using (var connection = new AppDBConnection())
            {
                try
                {
                    await connection.ExecuteAsync(
                       "update MailSettings set account='" + Escape(setting._account) + "', "
                       + $"port='{setting._port}', "
                       + "mail_address='" + Escape(setting._mailAddress) + "', mail_server='" + Escape(setting._mailServer) + "', password='" + Escape(setting._password) + "', "
                       + $"update_time='{DateTime.Now}' "
                       + $"where project_id='{setting._projectId}'"
                    );

                }
                catch (SQLiteException e)
                {
                    if (e.ErrorCode == 19)
                    {
                        throw new AlreadyExistException();
                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its SQL literal; e.g. it's becomes it''s.
        /// Null stays null, which interpolation and concatenation render as empty text, giving ''.
        /// </summary>
        private static string Escape(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
