/*
 * Stores and reads Administrator rows, opening a new AppDBConnection for each call. The read
 * methods pass the first three columns by position to the Admin constructor, reading the first one
 * as a 16-bit integer. Id 1 is refused by both delete and update before the database is touched.
 * Those two methods return 0 when exactly one row changed and negative codes otherwise.
 */
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.exception;
using ZALNODOR.src.infrastructure.log;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Threading.Tasks;

namespace ZALNODOR.src.infrastructure.db
{
    class SqliteAdminRepository : AdminRepository
    {
        public async Task<Admin> CreateAsync(string name, string password)
        {
            using (var db = new AppDBConnection())
            {

                try
                {
                    // A null name or password is stored as an empty string.
                    var result = await db.ExecuteAsync("insert into Administrator (name, password) values(@name, @password)",
                        new SQLiteParameter("@name", name ?? ""),
                        new SQLiteParameter("@password", password ?? ""));

                    // Any affected count other than 1 returns null without looking the row up.
                    if (result != 1)
                        return null;
                }
                catch (System.Data.SQLite.SQLiteException ex)
                {
                    // SQLite result code 19 is a constraint violation, which is reported as
                    // AlreadyExistException. Other SQLite errors are thrown on unchanged.
                    if (ex.ErrorCode == 19)
                    {
                        throw new AlreadyExistException();
                    }

                    throw ex; // 再スロー
                }


                // The row is read back by name so the returned Admin carries the stored id. If
                // several rows share the name, the first one read is returned.
                return await GetAsync(name);
            }
        }

        public async Task<int> AdminCountWithoutDefaultAsync()
        {
            using (var db = new AppDBConnection())
            {
                // The row named 'admin' is excluded from the count. A null or unparsable result
                // becomes 0.
                var result = await db.ExecuteScalar("select count(*) from Administrator where name != 'admin'");

                if (result == null)
                    return 0;

                var resultStr = result.ToString();
                NornerenLog.Info(resultStr);

                return int.TryParse(resultStr, out var count) ? count : 0;
            }
        }

        public async Task<int> DeleteAsync(Admin target)
        {
            //1は削除不可
            if (target.Id == 1)
                return -1;

            using (var db = new AppDBConnection())
            {
                var result = await db.ExecuteAsync($"delete from Administrator" +
                    $" where {"id"} = {target.Id}");

                // Returns 0 when exactly one row was deleted, and -1 when none or more than one
                // were.
                return result == 1 ? 0 : -1;
            }
        }

        public async Task<List<Admin>> GetAsync()
        {
            var adminList = new List<Admin>();

            using (var db = new AppDBConnection())
            {
                var reader = await db.ExecuteGetRowsAsync($"select * from Administrator");

                while (reader.Read())
                {
                    var admin = new Admin(reader.GetInt16(0), reader.GetString(1), reader.GetString(2));
                    adminList.Add(admin);
                }

                reader.Close();

                return adminList;
            }
        }

        public async Task<Admin> GetAsync(string userName)
        {
            using (var db = new AppDBConnection())
            {
                var reader = await db.ExecuteGetRowsAsync("select * from Administrator where name = @name",
                    new SQLiteParameter("@name", userName ?? ""));

                // Returns null when no row matches the name.
                if (!reader.HasRows)
                    return null;

                // Only the first matching row is used.
                reader.Read(); // 1行だけ読む
                var admin = new Admin(reader.GetInt16(0), reader.GetString(1), reader.GetString(2));
                reader.Close();

                return admin;
            }
        }

        public async Task<Admin> GetAsync(int id)
        {
            using (var db = new AppDBConnection())
            {
                var reader = await db.ExecuteGetRowsAsync($"select * from Administrator" +
                    $" where {"id"} = {id}");

                if (!reader.HasRows)
                    return null;

                reader.Read(); // 1行だけ読む
                var admin = new Admin(reader.GetInt16(0), reader.GetString(1), reader.GetString(2));
                reader.Close();

                return admin;
            }
        }

        public async Task<int> UpdateAsync(Admin target)
        {
            // 1は変更不可
            if (target.Id == 1)
                return -2;

            using (var db = new AppDBConnection())
            {
                var result = await db.ExecuteAsync($"update Administrator " +
                    $"set password = @password, name = @name " +
                    $"where {"id"} = {target.Id}",
                    new SQLiteParameter("@password", target.Password ?? ""),
                    new SQLiteParameter("@name", target.UserName ?? ""));

                return result == 1 ? 0 : -1;
            }
        }
    }
}
