/*
 * Shared helpers for the tests: one builds a context on a private in-memory SQLite database with
 * its schema. The others unwrap a repository answer, failing the test if it is not the expected
 * Response or MessageResponse.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Models;
using Xunit;

namespace Services.Tests
{
    static class TestDb
    {
        /// <summary>A context on a new in-memory SQLite database, open for the test's life.</summary>
        public static AppDBContext Create()
        {
            var connection = new SqliteConnection("DataSource=:memory:");
            // Opened here and left open: EF would otherwise open and close it per operation, and
            // SQLite drops an in-memory database when its last connection closes.
            connection.Open();
            var db = new AppDBContext(new DbContextOptionsBuilder<AppDBContext>().UseSqlite(connection).Options);
            db.Database.EnsureCreated();
            return db;
        }

        /// <summary>
        /// Assert.IsType fails the test when the answer is of another type, for example a
        /// MessageResponse where data was expected.
        /// </summary>
        public static T Data<T>(object answer) => Assert.IsType<Response<T>>(answer).Data;

        public static string Message(object answer) => Assert.IsType<MessageResponse<string>>(answer).Message;

        public static bool IsError(object answer) => Assert.IsType<MessageResponse<string>>(answer).IsError;
    }
}
