/*
 * User entity. Password holds the SHA-256 hex hash the repositories store. StatusID is nullable,
 * so a user may have no status.
 */
namespace Models.Models
{
    public class User
    {
        public int Id { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public int? StatusID { get; set; }
    }
}
