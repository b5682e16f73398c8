/*
 * Opens one SQLite connection per instance to resources/db/zalnodor.db beside the executable, and
 * runs schema.sql when the file did not exist yet. Each write call runs in its own transaction.
 * ExecuteAsync commits a single statement, while ExecuteAsyncAll commits a whole batch or rolls
 * all of it back. The read methods return a live reader or a scalar, so the instance must stay
 * undisposed until a returned reader has been read. Dispose closes the connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ZALNODOR.src.infrastructure.log;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;

namespace ZALNODOR.src.infrastructure.db
{
    /// <summary>
    /// DB接続オブジェクト。sqlite前提
    /// </summary>
    public class AppDBConnection : IDisposable
    {
        private SQLiteConnection _conn;
        private static string DB_NAME => "zalnodor.db";
        private static string DB_LOCATION_PATH => Path.Combine("resources", "db");

        public AppDBConnection()
        {
            // 実行ファイルのパスからDBファイルの場所を絶対パスで指定する
            var exeFile = new DirectoryInfo(Application.ExecutablePath);
            var dbFile = Path.Combine(exeFile.Parent.FullName, DB_LOCATION_PATH, DB_NAME);
            // This check must run before Open, because opening a missing SQLite file creates it,
            // after which the file would always exist.
            var isNewFile = !File.Exists(dbFile);
            var builder = new SQLiteConnectionStringBuilder()
            {
                DataSource = dbFile
                ,
                // DBに登録時の日時をフォーマットを指定する
                DateTimeFormatString = "yyyy/MM/dd HH:mm:ss"
            };

            this._conn = new SQLiteConnection();
            this._conn.ConnectionString = builder.ConnectionString;
            this._conn.Open();

            // 新しいDBファイルにはスキーマ(同じフォルダの schema.sql)のテーブルを作る
            if (isNewFile)
                using (var cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(exeFile.Parent.FullName, DB_LOCATION_PATH, "schema.sql")), this._conn))
                    cmd.ExecuteNonQuery();
        }

        public Task<int> ExecuteAsync(string query)
        {
            // An empty array adds no parameters.
            return ExecuteAsync(query, new SQLiteParameter[0]);
        }

        /// <summary>
        /// 更新系クエリを実行する。具体的には以下の通り
        /// insert, update, delete, create, alter
        /// 各種select はこのメソッドでは実行できない
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns>影響を受けたレコード数</returns>
        public async Task<int> ExecuteAsync(string query, params SQLiteParameter[] parameters)
        {
            NornerenLog.Debug($"exec {query}");
            var cmd = this._conn?.CreateCommand();

            // トランザクションを流れるごとにファイルへのアクセスが発生するので、特別な理由がない限りトランザクション、コミットは束ねること
            var tran = this._conn.BeginTransaction();
            cmd.Connection = this._conn;
            cmd.Transaction = tran;

            cmd.CommandText = query;
            // A null array skips adding parameters, so the query runs as written.
            if (parameters != null)
                cmd.Parameters.AddRange(parameters);
            try
            {
                // The commit happens only after the statement succeeds. Any exception rolls back
                // and is thrown on to the caller.
                var result = await cmd.ExecuteNonQueryAsync();
                tran.Commit();

                cmd.Dispose();
                tran.Dispose();

                return result;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                cmd.Dispose();
                tran.Dispose();
                throw ex;
            }
        }

        public async Task<int> ExecuteAsyncAll(string[] queries, Action<int> onUpdate = null)
        {
            // An empty batch returns 0 without starting a transaction.
            if (queries.Length == 0)
                return 0;

            NornerenLog.Debug($"exec queries -> {string.Join("\n", queries)}");

            var cmd = this._conn?.CreateCommand();

            // トランザクションを流れるごとにファイルへのアクセスが発生するので、特別な理由がない限りトランザクション、コミットは束ねること
            var tran = this._conn.BeginTransaction();
            cmd.Connection = this._conn;
            cmd.Transaction = tran;

            var changeCount = 0;
            // One command is reused and its text replaced for each statement. A failure at any
            // index rolls back the earlier statements too. For example, if the second of three
            // statements fails, the first one's changes are undone and onUpdate was called only
            // with 1.
            for (int i = 0; i < queries.Length; i++)
            {
                try
                {
                    cmd.CommandText = queries[i];
                    NornerenLog.Debug($"exec {queries[i]}");
                    var result = await cmd.ExecuteNonQueryAsync();
                    // Sums the affected rows over the batch. Statements touching 2 and then 3 rows
                    // return 5.
                    changeCount += result;
                    onUpdate?.Invoke(i + 1);
                }
                catch (Exception ex)
                {
                    tran.Rollback();

                    cmd.Dispose();
                    tran.Dispose();

                    throw ex;
                }
            }

            tran.Commit();

            cmd.Dispose();
            tran.Dispose();

            return changeCount;
        }

        public Task<DbDataReader> ExecuteGetRowsAsync(string query)
        {
            return ExecuteGetRowsAsync(query, new SQLiteParameter[0]);
        }

        /// <summary>
        /// 各種 select を実行する
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public async Task<DbDataReader> ExecuteGetRowsAsync(string query, params SQLiteParameter[] parameters)
        {
            NornerenLog.Debug($"exec {query}");
            // The command is disposed on return; the reader it returned stays readable until it is closed.
            using var cmd = this._conn?.CreateCommand();
            cmd.CommandText = query;
            if (parameters != null)
                cmd.Parameters.AddRange(parameters);

            // Errorが出た場合は上位へ投げる
            return await cmd.ExecuteReaderAsync();
        }

        public Task<object> ExecuteScalar(string query)
        {
            return ExecuteScalar(query, new SQLiteParameter[0]);
        }

        /// <summary>
        /// クエリの実行結果(先頭1行目の先頭列)を返す
        /// 存在しない場合はnullを返却する
        /// </summary>
        /// <param name="query"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public async Task<object> ExecuteScalar(string query, params SQLiteParameter[] parameters)
        {
            NornerenLog.Debug($"exec {query}");
            using var cmd = this._conn?.CreateCommand();
            cmd.CommandText = query;
            if (parameters != null)
                cmd.Parameters.AddRange(parameters);

            // Errorが出た場合は上位へ投げる
            return await cmd.ExecuteScalarAsync();
        }

        /// <summary>
        /// リソースを解放する
        /// </summary>
        public void Dispose()
        {
            this._conn?.Close();
            this._conn?.Dispose();
            GC.Collect();
        }


    }
}
