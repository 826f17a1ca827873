/*
 * Contract for asynchronously creating a user from a User model.
 */
using Models.Models;
using System.Threading.Tasks;

namespace Services.Interfaces
{
    public interface IUser
    {
        Task<object> createUser(User user);
    }
}
