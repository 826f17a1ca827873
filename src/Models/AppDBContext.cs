/*
 * An Entity Framework Core context that maps each model class to a table, one DbSet per entity.
 * Its options, including the provider and connection, come from the caller: Program and the tests
 * both pass SQLite. EnsureCreated builds the tables from these sets.
 */
using Microsoft.EntityFrameworkCore;
using Models.Models;

namespace Models
{
    public class AppDBContext : DbContext
    {
        public AppDBContext(DbContextOptions<AppDBContext> options) : base(options) { }

        public DbSet<Course> Course { get; set; }
        public DbSet<Subject> Subject { get; set; }
        public DbSet<Exercise> Exercise { get; set; }
        public DbSet<File> File { get; set; }
        public DbSet<SectionHeader> SectionHeader { get; set; }
        public DbSet<UserSection> UserSection { get; set; }
        public DbSet<Topic> Topic { get; set; }
        public DbSet<SectionTopic> SectionTopic { get; set; }
        public DbSet<User> User { get; set; }
        public DbSet<Log> Log { get; set; }
        public DbSet<Role> Role { get; set; }
        public DbSet<Status> Status { get; set; }
        public DbSet<UserRole> UserRole { get; set; }
    }
}
