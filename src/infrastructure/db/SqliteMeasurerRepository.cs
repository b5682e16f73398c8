/*
 * Stores measurer master records in the Measurer table, looked up by id together with a project
 * id. Each method opens its own AppDBConnection except GetAsyncWithConnection, which runs on a
 * connection its caller owns and keeps open, as the measure repository's bulk save does.
 * CreateAsync inserts and reports duplicates, while SaveAllAsync uses REPLACE to overwrite
 * existing rows. Text passes through SqlText.Escape, and timestamps are DateTime.Now in its
 * default string form. The readers map columns by position in three places, so a column change
 * must be made in each of them.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ZALNODOR.src.domain;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.exception;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.infrastructure.log;

namespace ZALNODOR.src.infrastructure.db
{
    class SqliteMeasurerRepository : MeasurerRepository
    {

        /// <summary>
        /// 測定者を保存する。
        /// </summary>
        /// <param name="id"></param>
        /// <param name="projectId"></param>
        /// <param name="name"></param>
        /// <param name="nameRoma"></param>
        /// <param name="carNumber"></param>
        /// <param name="callManagerName"></param>
        /// <returns></returns>
        public async Task CreateAsync(string id, int projectId, string name, string nameRoma = null, string carNumber = null, string callManagerName = null)
        {
            using (var connection = new AppDBConnection())
            {
                // Optional arguments left null become '' in the row, because Escape returns null
                // and interpolation writes it as nothing. Both created-time and update-time get
                // DateTime.Now formatted with the current culture's default pattern.
                var query = "INSERT into Measurer" +
                    "('id','project-id','name','name-kana-initials','car-number','call-manager-name','created-time','update-time') " +
                    $"values ('{SqlText.Escape(id)}', '{projectId}', '{SqlText.Escape(name)}', '{SqlText.Escape(nameRoma)}', '{SqlText.Escape(carNumber)}', '{SqlText.Escape(callManagerName)}', '{DateTime.Now}', '{DateTime.Now}')";

                try
                {
                    await connection.ExecuteAsync(query);
                }
                catch (SQLiteException e)
                {
                    // Error code 19 is reported as DataAlreadyExistsException without logging. Any
                    // other SQLite code is logged with its message and stack trace and turned into
                    // DataCreationFailedException.
                    if (e.ErrorCode == 19)
                    {
                        throw new DataAlreadyExistsException();
                    }
                    NornerenLog.Error(e.ErrorCode.ToString());
                    NornerenLog.Error(e.Message);
                    NornerenLog.Error(e.StackTrace);
                    throw new DataCreationFailedException();
                }
                catch (Exception e)
                {
                    // Non-SQLite failures are wrapped the same way, so a failing statement reaches
                    // callers only as one of these two exception types.
                    NornerenLog.Error(e.Message);
                    NornerenLog.Error(e.StackTrace);
                    throw new DataCreationFailedException();
                }
            }
        }

        /// <summary>
        /// Deletes the measurer with this Id only within projectId. A missing row is not an error,
        /// since the affected count is ignored.
        /// </summary>
        public async Task DeleteAsync(int projectId, Measurer measurer)
        {
            var query = "delete from Measurer " +
                $"where `project-id` = '{projectId}' and " +
                "`id` = '" + SqlText.Escape(measurer.Id) + "'";
            using (var connection = new AppDBConnection())
            {
                await connection.ExecuteAsync(query);
            }
        }

        /// <summary>
        /// Returns every measurer of the project, or an empty list when there are none. The mapping
        /// is by position: 0 id, 2 name, 3 roma name, 4 caller name, 5 car number. The same mapping
        /// is repeated in GetAsync and GetAsyncWithConnection.
        /// </summary>
        public async Task<List<Measurer>> GetAllAsync(int projectId)
        {
            var measurers = new List<Measurer>();
            using (var connection = new AppDBConnection())
            {
                var query = $"select * from Measurer where `project-id` = '{projectId}'";
                var result = await connection.ExecuteGetRowsAsync(query);

                while (result.Read())
                {
                    // プロジェクトIDは読みこまない
                    var measurer = new Measurer(result.GetString(0), result.GetString(2))
                    {
                        CallerName = result.GetString(4),
                        RomaName = result.GetString(3),
                        CarNumber = result.GetString(5)
                    };
                    measurers.Add(measurer);
                }
                return measurers;
            }

        }

        /// <summary>
        /// A null or empty id returns null without touching the database. Otherwise the first
        /// matching row is returned, or null when nothing matches.
        /// </summary>
        public async Task<Measurer> GetAsync(string id, int projectId)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            var query = "select * from Measurer where " +
                $"`project-id` = '{projectId}' and " +
                $"id = '{SqlText.Escape(id)}'";
            using (var connection = new AppDBConnection())
            {
                var result = await connection.ExecuteGetRowsAsync(query);
                if (result.HasRows)
                {
                    while (result.Read())
                    {
                        return new Measurer(result.GetString(0), result.GetString(2))
                        {
                            // プロジェクトIDは読みこまない
                            CallerName = result.GetString(4),
                            RomaName = result.GetString(3),
                            CarNumber = result.GetString(5)
                        };
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Performs the same lookup as GetAsync but on the caller's connection, which this method
        /// neither opens nor closes. SqliteMeasureRepository.SaveAllAsync calls it once per record.
        /// </summary>
        public async Task<Measurer> GetAsyncWithConnection(string id, int projectId, AppDBConnection connection)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            var query = "select * from Measurer where " +
                    $"`project-id` = '{projectId}' and " +
                    $"id = '{SqlText.Escape(id)}'";

            // The reader is disposed on return, since the caller's connection stays open.
            using var result = await connection.ExecuteGetRowsAsync(query);

            if (result.HasRows)
            {
                while (result.Read())
                {
                    return new Measurer(result.GetString(0), result.GetString(2))
                    {
                        // プロジェクトIDは読みこまない
                        CallerName = result.GetString(4),
                        RomaName = result.GetString(3),
                        CarNumber = result.GetString(5)
                    };
                }
            }

            return null;
        }

        public async Task<int> GetCount(int projectId)
        {
            // The hyphenated column is quoted with double quotes here and with backticks in the
            // other queries; SQLite accepts both for the same column.
            var query = $"select count(*) from Measurer where " +
                $"\"project-id\" = '{projectId}'";
            using (var connection = new AppDBConnection())
            {
                return Convert.ToInt32(await connection.ExecuteScalar(query));
            }
        }

        /// <summary>
        /// Requires an open project with a non-default Id, checked before any connection is opened,
        /// and writes every measurer under that project's id. Each measurer is its own statement,
        /// and progress is reported after each one with the running count (1, 2, 3...). The first
        /// failure stops the loop and is rethrown as DataCreationFailedException; statements that
        /// already ran are not undone here.
        /// </summary>
        public async Task SaveAllAsync(Measurer[] measurers, Action<int> onProgress)
        {
            if (ApplicationPersistant.Instance.CurrentProject == null || ApplicationPersistant.Instance.CurrentProject.Id == default)
            {
                throw new ProjectNotOpenedException();
            }
            using (var connection = new AppDBConnection())
            {
                var measurerCount = 0;
                foreach (var measurer in measurers)
                {
                    try
                    {
                        // REPLACE overwrites a measurer that clashes with an existing row, and
                        // sets both timestamps to now.
                        var query = "REPLACE into Measurer" +
                                 "('id','project-id','name','name-kana-initials','car-number','call-manager-name','created-time','update-time') " +
                                 $"values ('{SqlText.Escape(measurer.Id)}', '{ApplicationPersistant.Instance.CurrentProject.Id}', '{SqlText.Escape(measurer.Name)}', '{SqlText.Escape(measurer.RomaName)}', '{SqlText.Escape(measurer.CarNumber)}', '{SqlText.Escape(measurer.CallerName)}', '{DateTime.Now}', '{DateTime.Now}')";

                        await connection.ExecuteAsync(query);
                        onProgress?.Invoke(++measurerCount);
                    }
                    catch (Exception)
                    {
                        throw new DataCreationFailedException();
                    }
                }
            }
        }

        /// <summary>
        /// Writes only the arguments that are not null, and always sets update-time to now.
        /// </summary>
        public async Task UpdateAsync(string id, int projectId, DateTime createdTime, string name = null, string nameRoma = null, string carNumber = null, string callManagerName = null)
        {
            using (var connection = new AppDBConnection())
            {
                var builder = new StringBuilder();
                builder.Append("update Measurer set ");
                builder.Append($"'update-time' = '{DateTime.Now}'");
                // The separating comma is added only when at least one optional assignment
                // follows, which keeps a lone update-time assignment valid.
                if (name != null || nameRoma != null || carNumber != null || callManagerName != null)
                {
                    builder.Append(",");
                }
                if (name != null)
                {
                    builder.Append("'name' =" + "'" + SqlText.Escape(name) + "', ");
                }
                if (nameRoma != null)
                {
                    builder.Append("'name-kana-initials' = " + "'" + SqlText.Escape(nameRoma) + "', ");
                }
                if (carNumber != null)
                {
                    builder.Append("'car-number' = " + "'" + SqlText.Escape(carNumber) + "', ");
                }
                if (callManagerName != null)
                {
                    builder.Append("'call-manager-name' = " + "'" + SqlText.Escape(callManagerName) + "' ");
                }
                // Each assignment leaves a trailing ", " (or " " for the last one), and TrimEnd
                // strips it. For example, name A with carNumber B gives "set 'update-time' =
                // '…','name' ='A', 'car-number' = 'B'" before the where clause. With no optional
                // values, the closing quote of update-time stops the trim.
                var assignments = builder.ToString().TrimEnd(' ', ',');
                builder.Clear().Append(assignments).Append(" ");
                // Limits the update to the row with this id inside the given project.
                builder.Append($"where " +
                    "\"id\" = '" + SqlText.Escape(id) + "' and " +
                    $"\"project-id\" = {projectId}"
                    );

                var query = builder.ToString();
                await connection.ExecuteAsync(query);
            }
        }
    }
}
