/*
 * Contract for exchanging a username and password for a token, asynchronously.
 */
using Models.Models;
using System.Threading.Tasks;

namespace Services.Interfaces
{
    public interface IAuth
    {
        Task<object> getToken(string username, string password);
    }
}
