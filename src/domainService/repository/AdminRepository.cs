/*
 * Contract for administrator accounts: create from a name and password, look up by user name,
 * update, and count accounts other than the default.
 */
using System.Threading.Tasks;
using ZALNODOR.src.domain.entity;

namespace ZALNODOR.src.domainService.repository
{
    public interface AdminRepository
    {
        Task<Admin> CreateAsync(string name, string password);
        Task<int> AdminCountWithoutDefaultAsync();
        Task<Admin> GetAsync(string userName);
        Task<int> UpdateAsync(Admin target);
    }
}
