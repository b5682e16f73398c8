/*
 * Resets the shared test state so each test starts with no database file, default settings and no
 * open project or admin. It also builds the objects the view model tests need. The assembly
 * attribute turns off parallel test runs, because every test uses the one database file and the
 * ApplicationPersistant singleton. OpenNewProject calls Reset, then creates and opens a project,
 * so tests that use it also get a fresh database.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZALNODOR.Properties;
using ZALNODOR.src.domain;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.infrastructure.db;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZALNODOR.Tests
{
    /// <summary>
    /// 各テストを新しいDBファイルと初期設定から始める
    /// </summary>
    static class TestDb
    {
        /// <summary>
        /// The database lives under resources/db beside the running executable, which under dotnet
        /// test is the test host rather than the test assembly folder.
        /// </summary>
        public static string DbFile => Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "resources", "db", "zalnodor.db");

        public static void Reset()
        {
            // Pooled connections can keep the database file open, so they are cleared before the
            // file is deleted below.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            // AppDBConnection はDBを実行ファイル(dotnet test ではテストホスト)の隣に置くので、
            // そこにスキーマを用意する
            var schema = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "resources", "db", "schema.sql");
            var hostSchema = Path.Combine(Path.GetDirectoryName(DbFile), "schema.sql");
            Directory.CreateDirectory(Path.GetDirectoryName(DbFile));
            // The copy is skipped when both paths are the same folder, since File.Copy cannot copy
            // a file onto itself.
            if (Path.GetFullPath(schema) != Path.GetFullPath(hostSchema)) File.Copy(schema, hostSchema, true);
            // File.Delete does nothing when the file is missing, so the first run needs no check.
            File.Delete(DbFile);
            // Restores the default user settings, such as DeleteConditionEarlierThan, which some
            // tests change.
            Settings.Default.Reset();
            ApplicationPersistant.Instance.CurrentProject = null;
            ApplicationPersistant.Instance.CurrentAdmin = null;
        }

        /// <summary>TopView と同じリポジトリで作るメイン画面のビューモデル</summary>
        public static TopViewModel NewTopViewModel() => new TopViewModel(new SqliteMeasurerRepository(), new SqliteProjectRepository(),
            new SqliteMailSettingsRepository(), new SqliteMeasureRepository(), new DiskPictureRepository(),
            new ApplicationSettingRepositoryImpl(), null);

        /// <summary>新しいDBにプロジェクトを作って開く</summary>
        public static Project OpenNewProject(string name = "test")
        {
            Reset();
            // Result blocks on the async create, so this helper can stay synchronous.
            var project = new SqliteProjectRepository().CreateProjectAsync(name).Result;
            ApplicationPersistant.Instance.OpenProject(project);
            return project;
        }
    }
}
