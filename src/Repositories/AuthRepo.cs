using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using Models;
using Services.Common;
using Services.Interfaces;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using System.Text;
using System.Threading.Tasks;

namespace Services.Repositories
{
    public class AuthRepo : IAuth
    {
        private readonly AppDBContext _db;
        private readonly string _key;

        /// <param name="key">The HMAC-SHA256 signing key, given by the caller: 16 bytes or more in UTF-8.</param>
        public AuthRepo(AppDBContext db, string key) { _db = db; _key = key; }

        /// <summary>
        /// When the username exists and the hash of the password matches the stored one, returns a
        /// Response holding a signed JWT with the user's id and username that expires in an hour.
        /// Otherwise returns a MessageResponse.
        /// </summary>
        public async Task<object> getToken(string username, string password)
        {
            try
            {
                var user = await _db.User.Where(x => x.Username == username).FirstOrDefaultAsync();
                if (user == null || user.Password != CommonMethods.HashPassword(password))
                    return new MessageResponse<string>("Usuario o Contraseña incorrectos");

                var token = new JwtSecurityToken(
                    claims: new[] { new Claim(JwtRegisteredClaimNames.Sub, user.Id.ToString()), new Claim(JwtRegisteredClaimNames.UniqueName, user.Username) },
                    expires: DateTime.UtcNow.AddHours(1),
                    signingCredentials: new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(_key)), SecurityAlgorithms.HmacSha256));
                return new Response<string>(new JwtSecurityTokenHandler().WriteToken(token));
            }
            catch (Exception ex)
            {
                return new MessageResponse<string>(ex.InnerException?.Message ?? ex.Message);
            }
        }
    }
}
