/*
 * Tests token signing and UserRole lookups, each on its own in-memory database from TestDb.Create.
 * The token test checks that a signed token validates with the same key and carries the username.
 * It also checks that a wrong password and an unknown user both get the same refusal.
 */
using Microsoft.IdentityModel.Tokens;
using Models.Models;
using Services.Repositories;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using static Services.Tests.TestDb;

namespace Services.Tests
{
    public class AuthAndUserRoleTests
    {
        /// <summary>
        /// Well over 16 UTF-8 bytes, as the HMAC-SHA256 key needs; the same string both signs and
        /// validates the token.
        /// </summary>
        const string Key = "una clave de prueba de treinta y dos bytes o más";

        [Fact]
        public async Task getToken_signs_a_token_for_the_right_password_only()
        {
            var db = Create();
            await new UserRepo(db).createUser(new User { Username = "ana", Password = "uno" });
            await new UserRepo(db).createUser(new User { Username = "luis", Password = "dos" });
            var auth = new AuthRepo(db, Key);

            var token = Data<string>(await auth.getToken("luis", "dos"));
            // ValidateToken checks the signature and the lifetime. Issuer and audience checks are
            // off because getToken sets neither.
            var principal = new JwtSecurityTokenHandler().ValidateToken(token, new TokenValidationParameters
            {
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(Key)),
                ValidateIssuer = false,
                ValidateAudience = false
            }, out _);

            // The handler maps the unique_name claim to the name claim by default, so
            // Identity.Name yields the username.
            Assert.Equal("luis", principal.Identity.Name);
            Assert.Equal("Usuario o Contraseña incorrectos", Message(await auth.getToken("luis", "uno")));
            Assert.Equal("Usuario o Contraseña incorrectos", Message(await auth.getToken("pedro", "dos")));
        }

        [Fact]
        public async Task getAllUserRole_lists_them_and_getUserRoleByID_finds_one()
        {
            var db = Create();
            // SQLite gives these rows ids 1 and 2 in insertion order, so id 2 is the row with
            // RoleId 3.
            db.UserRole.AddRange(new UserRole { UserId = 1, RoleId = 1 }, new UserRole { UserId = 2, RoleId = 3 });
            await db.SaveChangesAsync();
            var repo = new UserRoleRepo(db);

            Assert.Equal(new[] { 1, 3 }, Data<List<UserRole>>(await repo.getAllUserRole()).Select(r => r.RoleId));
            Assert.Equal(3, Data<UserRole>(await repo.getUserRoleByID(2)).RoleId);
        }
    }
}
