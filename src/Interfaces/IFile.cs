/*
 * Contract for asynchronously fetching one File model by its integer id.
 */
using System.Threading.Tasks;

namespace Services.Interfaces
{
    public interface IFile
    {
        Task<Models.Models.File> getFile(int id);
    }
}
