/*
 * Manages rows of the Project table: creating, renaming, counting and listing them, each on its
 * own AppDBConnection. The project that is currently open lives in ApplicationPersistant rather
 * than the database, and GetOpened only returns that in-memory value.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALNODOR.src.domain;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.infrastructure.log;

namespace ZALNODOR.src.infrastructure.db
{
    class SqliteProjectRepository : ProjectRepository
    {
        public async Task<Project> CreateProjectAsync(string name)
        {

            using (var connection = new AppDBConnection())
            {
                var result = await connection.ExecuteAsync("insert into Project (name) values ('" + SqlText.Escape(name) + "')");

                // After a one-row insert, the new project is taken to be the last element of a
                // fresh GetProjectsAsync list read on a second connection. Any other count logs an
                // error and returns null.
                if (result == 1)
                {
                    var projects = await GetProjectsAsync();
                    return projects[projects.Count - 1];
                }
                NornerenLog.Error("Project create failed.");
                return null;
            }
        }

        private async Task<Project> GetLastInsertedAsync()
        {
            using (var connection = new AppDBConnection())
            {
                var dataReader = await connection.ExecuteGetRowsAsync("select * from Project where rowid = last_insert_rowid()");
                if (!dataReader.HasRows)
                {
                    return null;
                }
                Project project = null;
                while (dataReader.Read())
                {
                    project = new Project(dataReader.GetInt32(0), dataReader.GetString(1));
                    break;
                }
                dataReader.Close();
                return project;
            }
        }

        public async Task<int> GetProjectCountAsync()
        {
            using (var connection = new AppDBConnection())
            {
                var result = await connection.ExecuteScalar("select count(*) from Project");
                // A null scalar, or text that does not parse as an int, yields 0 rather than an
                // exception.
                if (result == null)
                {
                    return 0;
                }

                return int.TryParse(result.ToString(), out int intResult) ? intResult : 0;
            }
        }

        public async Task<int> UpdateProjectAsync(Project project)
        {
            using (var connection = new AppDBConnection())
            {
                var result = await connection.ExecuteAsync("update Project set " +
                    "name = '" + SqlText.Escape(project.Name) + "' " +
                    $"where id = {project.Id}"
                    );
                // Maps the affected count to a status: exactly one renamed row gives 0, and
                // anything else, such as an Id with no row, gives -1.
                return result == 1 ? 0 : -1;
            }
        }

        /// <summary>
        /// Lists all projects in the order SQLite returns them, with the id from column 0 and the
        /// name from column 1.
        /// </summary>
        public async Task<List<Project>> GetProjectsAsync()
        {
            var projects = new List<Project>();
            using (var connection = new AppDBConnection())
            {
                var reader = await connection.ExecuteGetRowsAsync("select * from Project");
                while (reader.Read())
                {
                    projects.Add(new Project(reader.GetInt16(0), reader.GetString(1)));
                }
            }
            return projects;
        }

        public Project GetOpened()
        {
            return ApplicationPersistant.Instance.CurrentProject;
        }
    }
}
