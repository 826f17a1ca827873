/*
 * Contract for asynchronously fetching the sections linked to one user id.
 */
using System.Threading.Tasks;

namespace Services.Interfaces
{
    public interface ISectionHeader
    {
        Task<object> getSectionsByUser(int userId);
    }
}
