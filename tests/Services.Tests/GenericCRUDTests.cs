/*
 * Runs GenericCRUD through SubjectRepo and RoleRepo on in-memory databases. The tests cover the
 * success messages and lookups, the "Registro no Existe" answer for an absent id, and what happens
 * when the database is lost.
 */
using Microsoft.EntityFrameworkCore;
using Models.Models;
using Services.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static Services.Tests.TestDb;

namespace Services.Tests
{
    public class GenericCRUDTests
    {
        [Fact]
        public async Task creates_lists_finds_updates_and_deletes()
        {
            var db = Create();
            var repo = new SubjectRepo(db);

            Assert.Equal("Creado Correctamente", Message(await repo.create(new Subject { Name = "Química" })));
            await repo.create(new Subject { Name = "Historia" });
            // "Historia" is the second insert into an empty table, so its id is 2.
            Assert.Equal("Historia", Data<Subject>(await repo.getById(2)).Name);

            Assert.Equal("Actualizado Correctamente", Message(await repo.update(new Subject { Id = 2, Name = "Arte" })));
            Assert.Equal("Eliminado Correctamente", Message(await repo.delete(1)));
            // Detaches tracked entities so the list built next reflects the stored rows rather
            // than instances already in memory.
            db.ChangeTracker.Clear();

            Assert.Equal(new[] { "Arte" }, Data<List<Subject>>(await repo.getAll()).Select(s => s.Name));
        }

        [Fact]
        public async Task answers_a_message_for_an_unknown_id_and_a_failing_database()
        {
            var db = Create();
            var repo = new RoleRepo(db);
            await repo.create(new Role { Name = "Admin" });

            Assert.Equal("Registro no Existe", Message(await repo.getById(9)));
            Assert.Equal("Registro no Existe", Message(await repo.update(new Role { Id = 9, Name = "x" })));
            Assert.Equal("Registro no Existe", Message(await repo.delete(9)));

            // Closing the only connection discards the in-memory database. EF reopens an empty one
            // on the next call, so its tables are gone.
            db.Database.GetDbConnection().Close();
            Assert.Contains("no such table", Message(await repo.getAll()));
            // A failing create sets IsError, while the failing getAll above answers only a
            // message.
            Assert.True(IsError(await repo.create(new Role { Name = "y" })));
        }
    }
}
