/*
 * Keeps two kinds of settings: per-project header-column visibility stored as rows of the
 * ApplicationSetting table through AppDBConnection, and machine-wide values (last opened project,
 * deletion age, auto-login account) kept in Settings.Default. Database reads start from
 * ApplicationSetting.DefaultApplicationSetting() and overwrite only the headers that have stored
 * rows. Saves write one row per entry in EnableHeaderColumns. Each Settings.Default setter is
 * followed by Save(), so the value persists at once.
 */
namespace ZALNODOR.src.infrastructure.db
{
    using ZALNODOR.Properties;
    using ZALNODOR.src.application;
    using ZALNODOR.src.domain;
    using ZALNODOR.src.domain.entity;
    using ZALNODOR.src.domain.valueObject;
    using ZALNODOR.src.domainService.repository;
    using ZALNODOR.src.exception;
    using ZALNODOR.src.infrastructure.log;
    using System;
    using System.IO;
    using System.Threading.Tasks;

    public class ApplicationSettingRepositoryImpl : ApplicationSettingRepository
    {
        /// <summary>
        /// The COL_NO constants are positions within a select * row, so they depend on the table's
        /// column order.
        /// </summary>
        private const string TABLE_NAME = "ApplicationSetting";
        private const int COL_NO_PRJ_ID = 0;
        private const int COL_NO_ID = 1;
        private const int COL_NO_TYPE = 2;
        private const int COL_NO_NAME = 3;
        private const int COL_NO_VALUE = 4;
        private const string COL_NAME_PRJID = "project-id";
        private const string COL_NAME_ID = "id";
        private const string COL_NAME_TYPE = "type";
        private const string COL_NAME_NAME = "name";
        private const string COL_NAME_VALUE = "value";
        /// <summary>
        /// Type value that marks a row as a header-column visibility flag; GetAsync ignores rows
        /// with any other type.
        /// </summary>
        private const int APP_SETTING_TYPE_COLUMN = 1;

        public async Task<ApplicationSetting> GetAsync(int projectId)
        {
            using (var connection = new AppDBConnection())
            {
                // Starting from the defaults means a project with no rows, or with no row for some
                // header, still gets a complete setting.
                var setting = ApplicationSetting.DefaultApplicationSetting();
                var reader = await connection.ExecuteGetRowsAsync(
                    $"select * from {TABLE_NAME} where `{COL_NAME_PRJID}` = {projectId}"
                );

                if (!reader.HasRows)
                {
                    NornerenLog.Info("this project has not contains setting. so, new setting return.");
                    return setting;
                }

                while (reader.Read())
                {
                    var type = reader.GetInt16(COL_NO_TYPE);
                    if (type != APP_SETTING_TYPE_COLUMN)
                    {
                        continue;
                    }
                    var idVal = reader.GetInt16(COL_NO_ID);
                    // The id column holds the MeasureDataHeader numeric value; e.g. a row with id
                    // 3, type 1 and value 1 sets EnableHeaderColumns[(MeasureDataHeader)3] to
                    // true.
                    var header = (MeasureDataHeader)Enum.ToObject(typeof(MeasureDataHeader), idVal);
                    setting.EnableHeaderColumns[header] = reader.GetBoolean(COL_NO_VALUE);
                }

                return setting;

            }
        }

        public async Task SaveAsync(int projectId, ApplicationSetting setting)
        {
            using (var connection = new AppDBConnection())
            {
                // GetNames returns names ordered by underlying value, so indexing it with
                // (int)header gives the header's own name only while the enum's values run 0, 1,
                // 2, … without gaps.
                var headerColumnNames = Enum.GetNames(typeof(MeasureDataHeader));
                // Each header is written by its own statement, issued in the dictionary's key
                // order.
                foreach (var header in setting.EnableHeaderColumns.Keys)
                {
                    var name = headerColumnNames[(int)header];
                    var value = setting.EnableHeaderColumns[header] ? 1 : 0;
                    try
                    {
                        var result = await connection.ExecuteAsync(
                            "replace into ApplicationSetting ('project-id', 'id', 'type', 'name', 'value') "
                            + $"values({projectId}, "
                            + $"{(int)header}, "
                            + $"{APP_SETTING_TYPE_COLUMN}, "
                            + "'" + name + "', "
                            + $"{value})"
                        );

                        // A zero affected-row count counts as failure. This throw lands in the
                        // catch below, which logs it and throws a fresh SaveDataFailedException,
                        // so callers see one exception type both for database errors and for rows
                        // not written.
                        if (result == 0)
                        {
                            throw new SaveDataFailedException("save application setting failed.");
                        }
                    }
                    catch (Exception e)
                    {
                        NornerenLog.Error(e.Message);
                        throw new SaveDataFailedException("save application setting failed.");
                    }
                }
            }
        }

        private string ConfigFilePath
        {
            get
            {
                var directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZALNODOR");
                var infoDir = new DirectoryInfo(directory);
                if (!infoDir.Exists) infoDir.Create();
                var file = "app.config";
                return Path.Combine(directory, file);
            }
        }

        public int? GetLatestOpenedProjectId()
        {
            // An empty stored value means no project has been recorded; a non-numeric one is
            // logged and also reported as null.
            if (String.IsNullOrEmpty(Settings.Default.LatestOpenProjectId))
            {
                return null;
            }

            if (int.TryParse(Settings.Default.LatestOpenProjectId, out int projectId))
            {
                return projectId;
            }

            NornerenLog.Error("Invalid ProjectId.");
            return null;
        }

        public void SaveLatestOpenedProjectId()
        {
            // With no project open, the stored value becomes an empty string, which
            // GetLatestOpenedProjectId reads back as null.
            Settings.Default.LatestOpenProjectId = ApplicationPersistant.Instance.Config.LatestOpenProject?.ToString() ?? "";
            Settings.Default.Save();
        }

        public int GetDeleteConditionEarlierThan()
        {
            return Settings.Default.DeleteConditionEarlierThan;
        }
        public DateTime GetDeleteConditionEarlierThanToDate()
        {
            // Maps the stored code to a cutoff counted back from today's midnight: 1 is three
            // months, 2 six months, 3 one year. Any other code, such as 0, gives
            // DateTime.MinValue, so no date falls before it.
            var deleteCondition = GetDeleteConditionEarlierThan();
            if (deleteCondition == 1)
                return DateTime.Today.AddMonths(-3);
            if (deleteCondition == 2)
                return DateTime.Today.AddMonths(-6);
            if (deleteCondition == 3)
                return DateTime.Today.AddYears(-1);
            return DateTime.MinValue;
        }

        public void SaveDeleteConditionEarlierThan(int type)
        {
            // The code is stored as given; only 1, 2 and 3 produce a cutoff in
            // GetDeleteConditionEarlierThanToDate.
            Settings.Default.DeleteConditionEarlierThan = type;
            Settings.Default.Save();
        }

        public async Task<Admin> GetAutoLoginAccount()
        {
            // Only the stored id is used for the lookup; the stored password is not consulted
            // here.
            if (Settings.Default.AutoLogin)
            {
                return await new SqliteAdminRepository().GetAsync(Settings.Default.AutoLoginId);
            }
            else
            {
                return null;
            }
        }

        public void SaveAutoLoginAccount(Admin admin)
        {
            // Passing null disables auto-login and resets the stored id to 0 and the password to
            // null; a non-null admin stores its Id and Password.
            Settings.Default.AutoLogin = admin != null;
            Settings.Default.AutoLoginId = admin?.Id ?? 0;
            Settings.Default.AutoLoginPassword = admin != null ? admin.Password : null;
            Settings.Default.Save();
        }

    }

}
