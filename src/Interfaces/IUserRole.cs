/*
 * Contract for asynchronously fetching all user-role records, or one by id.
 */
using System.Threading.Tasks;

namespace Services.Interfaces
{
    public interface IUserRole
    {
        Task<object> getAllUserRole();
        Task<object> getUserRoleByID(int id);
    }
}
