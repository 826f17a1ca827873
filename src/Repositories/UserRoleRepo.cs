/*
 * Repository for UserRole rows that exposes GenericCRUD's getAll and getById under role-specific
 * names, and inherits create, update and delete.
 */
using Models;
using Models.Models;
using Services.Common;
using Services.Interfaces;
using System.Threading.Tasks;

namespace Services.Repositories
{
    public class UserRoleRepo : GenericCRUD<UserRole>, IUserRole
    {
        public UserRoleRepo(AppDBContext db) : base(db) { }

        public Task<object> getAllUserRole() => getAll();

        public Task<object> getUserRoleByID(int id) => getById(id);
    }
}
