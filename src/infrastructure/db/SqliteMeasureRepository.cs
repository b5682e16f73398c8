/*
 * Reads and writes measurement records (alcohol value and unit, measurer details, location,
 * timing, checks and flags) in the Measure table, each scoped by a project id. Each public method
 * opens its own AppDBConnection. The exception is SaveAllAsync, which shares one connection with
 * SqliteMeasurerRepository.GetAsyncWithConnection to fill measurer details before writing. Writes
 * go through CreationQuery, which builds one REPLACE statement per record with the date stored as
 * 'yyyyMMdd HH:mm:ss' text. GetAllAsync parses that same format back and reads columns by
 * position. DeleteEarlierThanAsync turns a retention setting into a cutoff day, and
 * UpdateAlertToOff clears the alert flag for a whole project.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ZALNODOR.src.domain;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.exception;
using ZALNODOR.src.infrastructure.log;

namespace ZALNODOR.src.infrastructure.db
{
    class SqliteMeasureRepository : MeasureRepository
    {
        /// <summary>
        /// Returns the project's records, newest first. Columns are taken by position, so every
        /// index below must match the column order that select * yields for Measure. A row whose
        /// date text does not parse is logged and left out rather than failing the whole read.
        /// </summary>
        public async Task<List<MeasureData>> GetAllAsync(int projectId)
        {
            using (var connection = new AppDBConnection())
            {
                string query = $"select * from Measure where `project_id` = '{projectId}'";
                var result = await connection.ExecuteGetRowsAsync(query);
                var datas = new List<MeasureData>();
                while (await result.ReadAsync())
                {
                    // プロジェクトIDを読みこまない
                    string measurerId = result.GetString(5);
                    // The date must have exactly the 'yyyyMMdd HH:mm:ss' shape that CreationQuery
                    // writes; a value in any other shape goes to the else branch and the row is
                    // dropped.
                    if (DateTime.TryParseExact(result.GetString(4), "yyyyMMdd HH:mm:ss", CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime parsedDate))
                    {
                        // Only these four text columns are checked for NULL. CreationQuery writes
                        // a null property as an empty string literal rather than SQL NULL, so
                        // records saved through it come back here as "" and not as null.
                        string measurerName = result.IsDBNull(6) ? null : result.GetString(6);
                        string measurerRomaName = result.IsDBNull(7) ? null : result.GetString(7);
                        string vehicleNumber = result.IsDBNull(9) ? null : result.GetString(9);
                        string operatorName = result.IsDBNull(10) ? null : result.GetString(10);

                        float alcoholValue = result.GetFloat(1);
                        AlcoholUnit unit = result.GetInt32(2).FromInt();
                        int measureCount = result.GetInt32(15);
                        string senderMailAddress = result.GetString(3);
                        // Location text must split into exactly two comma-separated parts that
                        // both parse as double. Anything else, such as three parts or a
                        // non-numeric part, yields a null Location instead of an error.
                        var positions = result.GetString(8)?.Split(',');
                        Location? location = (positions?.Length == 2 && double.TryParse(positions[0], out double latitude) && double.TryParse(positions[1], out double longitude)) ? (Location?)new Location(latitude, longitude) : null;
                        // Both flags are stored as 0 or 1; any stored value other than 1 reads as
                        // false.
                        bool isNeedMaintenance = result.GetInt16(23) == 1;
                        bool isNeedAlert = result.GetInt16(22) == 1;

                        // This value and the second timing value below are read and discarded;
                        // only one of each pair is mapped onto MeasureData.
                        _ = result.GetString(11);
                        // Enum.ToObject does not check the stored number against the defined
                        // members, so an unknown code becomes an undefined MeasureTiming value
                        // rather than an exception.
                        var measureType = (MeasureTiming)Enum.ToObject(typeof(MeasureTiming), result.GetInt16(12));
                        _ = (MeasureTiming)Enum.ToObject(typeof(MeasureTiming), result.GetInt16(13));
                        var method = (MeasuringMethod)Enum.ToObject(typeof(MeasuringMethod), result.GetInt16(14));
                        short sicknessFatigueAndLackOfSleep = result.GetInt16(16);
                        short dailyCheck = result.GetInt16(17);
                        string instructions = result.GetString(18);
                        string otherInformation = result.GetString(19);
                        string trafficAndRoadConditions = result.GetString(20);
                        string notificationToSubstitute = result.GetString(21);

                        MeasureData data = new MeasureData(measurerId, parsedDate)
                        {
                            AlcoholValue = alcoholValue,
                            Unit = unit,
                            MeasureCount = measureCount,
                            SenderMailAddress = senderMailAddress,
                            Location = location,
                            IsNeedMaintenance = isNeedMaintenance,
                            IsNeedAlert = isNeedAlert,

                            MeasurerId = measurerId,
                            MeasurerName = measurerName,
                            MeasurerRomaName = measurerRomaName,
                            VehicleNumber = vehicleNumber,
                            OperatorName = operatorName,
                            MeasureType = measureType,
                            Method = method,
                            SicknessFatigueAndLackOfSleep = sicknessFatigueAndLackOfSleep,
                            DailyCheck = dailyCheck,
                            Instructions = instructions,
                            OtherInformation = otherInformation,
                            TrafficAndRoadConditions = trafficAndRoadConditions,
                            NotificationToSubstitute = notificationToSubstitute
                        };
                        datas.Add(data);
                    }
                    else
                    {
                        // The raw text is logged so the malformed row can be found; the loop then
                        // continues with the next row.
                        NornerenLog.Error("unexpected format date. " + result.GetString(4));
                    }
                }
                // Sorting happens in memory because the query has no order by. OrderByDescending
                // is stable, so records with equal dates keep their reading order.
                datas = datas.OrderByDescending(d => d.MeasureDate).ToList();
                return datas;
            }
        }

        /// <summary>
        /// Sets is_need_alert to 0 on every record of the project and returns the number of
        /// affected rows. Errors are logged before being rethrown to the caller.
        /// </summary>
        public async Task<int> UpdateAlertToOff(int projectId)
        {
            try
            {
                using (var connection = new AppDBConnection())
                {
                    string query = $"update Measure set `is_need_alert` = 0 where `project_id` = '{projectId}'";
                    return await connection.ExecuteAsync(query);
                }
            }
            catch (Exception ex)
            {
                NornerenLog.Error("error occuerred in update alert to off. cause => " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// count(*) comes back as an untyped scalar, which Convert.ToInt32 turns into an int; a
        /// null scalar would give 0.
        /// </summary>
        public async Task<int> GetCount(int projectId)
        {
            var query = $"select count(*) from Measure where `project_id` = '{projectId}'";
            using (var connection = new AppDBConnection())
            {
                return Convert.ToInt32(await connection.ExecuteScalar(query));
            }
        }

        /// <summary>
        /// deletionType selects the retention window, counted back from today's midnight: 0 deletes
        /// nothing and opens no connection, 1 keeps three months, 2 keeps six months and 3 keeps
        /// one year. Returns the number of deleted rows.
        /// </summary>
        public async Task<int> DeleteEarlierThanAsync(int projectId, int deletionType)
        {
            var builder = new StringBuilder();
            // 削除なし
            if (deletionType == 0)
            {
                return 0;
            }
            builder.Append("delete from Measure where ");
            // Any deletionType other than 1 to 3 keeps DateTime.MinValue, which formats as
            // '00010101'. The statement still runs, but compared as text it matches only dates
            // that sort at or before that value.
            var deleteTime = DateTime.MinValue;
            if (deletionType == 1)
            {
                // AddMonths clamps to the last valid day, e.g. three months back from the 31st of
                // a month lands on the 30th when the target month has 30 days.
                deleteTime = DateTime.Today.AddMonths(-3);
            }
            if (deletionType == 2)
            {
                deleteTime = DateTime.Today.AddMonths(-6);
            }
            if (deletionType == 3)
            {
                deleteTime = DateTime.Today.AddYears(-1);
            }
            // deleteTimeより前のレコードを消します
            builder.Append($"measure_date <= '{deleteTime:yyyyMMdd}' and ");
            // Stored dates carry a time after the 'yyyyMMdd' part while the cutoff is the bare
            // day. Compared as text, a record on the cutoff day itself sorts after that prefix and
            // is kept, so only earlier days are removed.
            builder.Append($"project_id = '{projectId}'");
            string query = builder.ToString();
            using (var connection = new AppDBConnection())
            {
                return await connection.ExecuteAsync(query);
            }

        }

        /// <summary>
        /// 測定データを一括保存する。
        /// </summary>
        /// <param name="measures"></param>
        /// <returns></returns>
        public async Task SaveAllAsync(int projectId, List<MeasureData> measures, bool isNeedUpdateMeasurer, Action<int> onUpdate)
        {
            // An empty list returns before any connection is opened or any measurer is looked up.
            if (measures.Count == 0)
            {
                return;
            }
            var measurerRepo = new SqliteMeasurerRepository();
            var queries = new string[measures.Count];
            try
            {
                // One connection serves both the per-record measurer lookups and the final batch,
                // so no extra connection is opened per record.
                using (var connection = new AppDBConnection())
                {
                    for (var i = 0; i < measures.Count; i++)
                    {
                        // The lookup uses the currently open project's id, not the projectId
                        // argument the rows are written under. When a measurer is found and
                        // isNeedUpdateMeasurer is set, the caller's MeasureData objects are
                        // changed in place with that measurer's name, roma name, car number and
                        // caller name.
                        var measurer = await measurerRepo.GetAsyncWithConnection(measures[i].MeasurerId, ApplicationPersistant.Instance.CurrentProject.Id, connection);
                        if (measurer != null && isNeedUpdateMeasurer)
                        {
                            measures[i].MeasurerName = measurer.Name;
                            measures[i].MeasurerRomaName = measurer.RomaName;
                            measures[i].VehicleNumber = measurer.CarNumber;
                            measures[i].OperatorName = measurer.CallerName;
                        }
                        // Every statement is built before any is executed, so a failing lookup
                        // throws before anything is written.
                        queries[i] = CreationQuery(projectId, measures[i]);
                    }
                    // ExecuteAsyncAll runs the whole batch and reports progress through onUpdate;
                    // its returned count is only logged.
                    var savedCount = await connection.ExecuteAsyncAll(queries, onUpdate);
                    NornerenLog.Info($"Save {savedCount} measures.");
                }
            }
            catch (Exception e)
            {
                // Failures are logged and rethrown, so the caller can tell that nothing was saved.
                NornerenLog.Error("Save failed. cause => " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Saves one record on its own connection. Any affected row count other than 1 is raised as
        /// DataCreationFailedException.
        /// </summary>
        public async Task SaveAsync(int projectId, MeasureData measure)
        {
            using (var connection = new AppDBConnection())
            {
                if (await connection.ExecuteAsync(CreationQuery(projectId, measure)) != 1)
                {
                    throw new DataCreationFailedException();
                }
            }
        }

        /// <summary>
        /// Builds a REPLACE statement, so a row that clashes with an existing one on the table's
        /// unique keys replaces it instead of failing. Every value, numbers included, is written as
        /// a quoted literal, and text goes through SqlText.Escape; a null property becomes ''. For
        /// example, OtherInformation it's is written as 'it''s'.
        /// </summary>
        private string CreationQuery(int projectId, MeasureData measure)
        {
            // The value list must stay in the same order as the column list. verifier_name and
            // operation_manager_name both receive OperatorName, and both timing columns receive
            // MeasureType.
            return "replace into Measure(" +
                "'project_id'," +
                "'alcohol_value'," +
                "'alcohol_unit'," +
                "'sender_mail', " +
                "'measure_date'," +
                "'measurer_id'," +
                "'measurer_name'," +
                "'measurer_roma_name'," +
                "'measurement_location', " +
                "'vehicle_number'," +
                "'verifier_name'," +
                "'operation_manager_name'," +
                "'measurement_type_1'," +
                "'measurerement_type_2'," +
                "'measurement_method'," +
                "'device_measurement_times'," +
                "'sickness_fatigue_and_lack_of_sleep'," +
                "'daily_check'," +
                "'instructions'," +
                "'other_information'," +
                "'traffic_and_road_conditions'," +
                "'notification_to_alternate_driver'," +
                "'is_need_maintenance', " +
                "'is_need_alert' " +
                $")  values (" +
                $"'{projectId}'," +
                $"'{measure.AlcoholValue}', " +
                $"'{(int)measure.Unit}', " +
                $"'" + SqlText.Escape(measure.SenderMailAddress) + "',  " +
                $"'" + measure.MeasureDate.ToString("yyyyMMdd HH:mm:ss") + "',  " +
                $"'" + SqlText.Escape(measure.MeasurerId) + "', " +
                $"'" + SqlText.Escape(measure.MeasurerName) + "', " +
                $"'" + SqlText.Escape(measure.MeasurerRomaName) + "'," +
                $"'" + SqlText.Escape(measure.Location?.SaveString) + "',  " +
                $"'" + SqlText.Escape(measure.VehicleNumber) + "', " +
                $"'" + SqlText.Escape(measure.OperatorName) + "', " +
                $"'" + SqlText.Escape(measure.OperatorName) + "'," +
                $" '{(int)measure.MeasureType}'," +
                $" '{(int)measure.MeasureType}'," +
                $" '{(int)measure.Method}'," +
                $"'{measure.MeasureCount}', " +
                $"'{measure.SicknessFatigueAndLackOfSleep}', " +
                $"'{measure.DailyCheck}', " +
                $"'" + SqlText.Escape(measure.Instructions) + "', " +
                $"'" + SqlText.Escape(measure.OtherInformation) + "', " +
                $"'" + SqlText.Escape(measure.TrafficAndRoadConditions) + "', " +
                $"'" + SqlText.Escape(measure.NotificationToSubstitute) + "', " +
                $"'{(measure.IsNeedMaintenance ? 1 : 0)}', " +
                $"'{(measure.IsNeedAlert ? 1 : 0)}' " +
                ")";
        }
    }
}
