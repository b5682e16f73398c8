/*
 * Contract for a project's measurers, addressed by a string id together with a project id: create,
 * fetch one or all, count, delete, bulk save and update. Optional name, romanized name, car number
 * and call manager arguments default to null, and TopViewModel passes the current time as
 * UpdateAsync's timestamp.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALNODOR.src.domain;

namespace ZALNODOR.src.domainService.repository
{
    public interface MeasurerRepository
    {
        Task CreateAsync(string id, int projectId, string name, string nameRoma = null, string carNumber = null, string callManagerName = null);
        Task DeleteAsync(int projectId, Measurer measurer);
        Task<List<Measurer>> GetAllAsync(int projectId);
        Task<Measurer> GetAsync(string id, int projectId);
        Task<int> GetCount(int projectId);
        Task SaveAllAsync(Measurer[] measurers, Action<int> onProgress);
        Task UpdateAsync(string id, int projectId, DateTime createdTime, string name = null, string nameRoma = null, string carNumber = null, string callManagerName = null);
    }
}
