/*
 * Contract for projects: create by name, count, update, list all, and get the opened one, which
 * TopViewModel treats as none when null.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALNODOR.src.domain.entity;

namespace ZALNODOR.src.domainService.repository
{
    public interface ProjectRepository
    {
        Task<Project> CreateProjectAsync(string name);
        Task<int> GetProjectCountAsync();
        Task<int> UpdateProjectAsync(Project project);
        Task<List<Project>> GetProjectsAsync();
        Project GetOpened();
    }
}
