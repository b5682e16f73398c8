/*
 * Contract for loading and storing a picture keyed by project, string id and timestamp.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;

namespace ZALNODOR.src.domainService.repository
{
    public interface PictureRepository
    {
        Task<Image> GetAsync(int projectId, string id, DateTime date);
        Task SaveAsync(byte[] data, int projectId, string id, DateTime date);
    }
}
