/*
 * Contract for a project's stored measurements: load all, count, save one or many, turn alerts
 * off, and delete rows older than a retention type. Bulk save reports progress through a callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZALNODOR.src.domain.entity;

namespace ZALNODOR.src.domainService.repository
{
    public interface MeasureRepository
    {
        Task<List<MeasureData>> GetAllAsync(int projectId);
        Task<int> UpdateAlertToOff(int projectId);
        Task<int> GetCount(int projectId);
        Task<int> DeleteEarlierThanAsync(int projectId, int deletionType);
        Task SaveAllAsync(int projectId, List<MeasureData> measures, bool isNeedUpdateMeasurer, Action<int> onUpdate);
        Task SaveAsync(int projectId, MeasureData measure);
    }
}
