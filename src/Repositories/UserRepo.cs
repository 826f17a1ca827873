/*
 * Creates and updates User rows and hashes passwords with CommonMethods.HashPassword before
 * storing them. Both methods save at once and report the outcome as a MessageResponse. A caught
 * exception yields one flagged with isError true that carries the exception's own message.
 */
using Microsoft.EntityFrameworkCore;
using Models;
using Models.Models;
using Services.Common;
using Services.Interfaces;
using System;
using System.Linq;
using System.Threading.Tasks;


namespace Services.Repositories
{
    public class UserRepo : GenericCRUD<User>, IUser
    {
        private readonly AppDBContext _db;

        public UserRepo(AppDBContext db) : base(db) { _db = db; }



        public async Task<object> createUser(User user)
        {
            try
            {
                // The caller's User object is changed in place, so its Password holds the hash
                // even if the save then fails.
                user.Password = CommonMethods.HashPassword(user.Password);
                await _db.AddAsync(user);
                await _db.SaveChangesAsync();
                return new MessageResponse<string>("Creado Correctamente");
            }
            catch (Exception ex)
            {
                return new MessageResponse<string>(ex.Message, isError: true);
            }
        }

        public async Task<object> updateUser(User user)
        {
            try
            {

                var data = await _db.User.Where(x => x.Id == user.Id).FirstOrDefaultAsync();
                if (data == null)
                {
                    return new MessageResponse<string>("Usuario no Existe");
                }

                // Rehashes only when the incoming value differs from the stored value and its hash
                // also differs from it. A client that sends back the stored hash therefore leaves
                // Password unchanged.
                if (data.Password != user.Password && !CommonMethods.HashPassword(user.Password).Equals(data.Password))
                {
                    data.Password = CommonMethods.HashPassword(user.Password);
                }
                // A null StatusID keeps the current status, while Username, the names and Email
                // are copied as given, nulls included.
                data.StatusID = user.StatusID.HasValue ? user.StatusID : data.StatusID;
                data.Username = user.Username;
                data.FirstName = user.FirstName;
                data.LastName = user.LastName;
                data.Email = user.Email;

                _db.Update(data);
                await _db.SaveChangesAsync();

                return new MessageResponse<string>("Actualizado Correctamente");
            }
            catch (Exception ex)
            {
                return new MessageResponse<string>(ex.Message, isError: true);
            }
        }



    }
}
