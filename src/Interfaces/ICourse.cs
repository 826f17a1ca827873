/*
 * Contract for asynchronously fetching every course as an untyped result.
 */
using System.Threading.Tasks;

namespace Services.Interfaces
{
    public interface ICourse
    {
        Task<object> getAllCourse();
    }
}
