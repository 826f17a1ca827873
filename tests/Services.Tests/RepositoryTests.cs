/*
 * Each test seeds an in-memory database directly through the context, calls one repository query
 * and checks the answer with TestDb's helpers. The expected values rely on SQLite giving ids 1, 2,
 * 3 in insertion order unless an Id is set by hand. Reading the seeds against the assertions shows
 * which rows each query must keep or drop, and in what order.
 */
using Models.Models;
using Models.ViewModels;
using Services.Common;
using Services.Repositories;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using static Services.Tests.TestDb;

namespace Services.Tests
{
    public class RepositoryTests
    {
        [Fact]
        public async Task getAllCourse_gives_each_course_its_subject_name()
        {
            var db = Create();
            db.Subject.AddRange(new Subject { Name = "Matemática" }, new Subject { Name = "Física" });
            // The courses point at those ids: Álgebra at 1, which is Matemática, and Mecánica at
            // 2, which is Física.
            db.Course.AddRange(new Course { Name = "Álgebra", SubjectId = 1 }, new Course { Name = "Mecánica", SubjectId = 2 });
            await db.SaveChangesAsync();

            var list = Data<List<CourseViewModel>>(await new CourseRepo(db).getAllCourse());

            Assert.Equal(new[] { "Álgebra:Matemática", "Mecánica:Física" }, list.Select(c => c.Name + ":" + c.SubjectDesc));
        }

        [Fact]
        public async Task getAllCourse_answers_a_message_when_a_subject_is_missing()
        {
            var db = Create();
            db.Subject.Add(new Subject { Name = "Matemática" });
            // No subject has Id 9. The test expects a MessageResponse with some text for the whole
            // list, rather than a list that drops this course.
            db.Course.AddRange(new Course { Name = "Álgebra", SubjectId = 1 }, new Course { Name = "Huérfano", SubjectId = 9 });
            await db.SaveChangesAsync();

            Assert.NotEmpty(Message(await new CourseRepo(db).getAllCourse()));
        }

        [Fact]
        public async Task getExercisesByTopicId_lists_only_that_topics_exercises()
        {
            var db = Create();
            // e1 and e3 share TopicId 1; they are expected in insertion order.
            db.Exercise.AddRange(new Exercise { Name = "e1", TopicId = 1 }, new Exercise { Name = "e2", TopicId = 2 }, new Exercise { Name = "e3", TopicId = 1 });
            await db.SaveChangesAsync();

            var list = Data<List<Exercise>>(await new ExerciseRepo(db).getExercisesByTopicId(1));

            Assert.Equal(new[] { "e1", "e3" }, list.Select(e => e.Name));
        }

        [Fact]
        public async Task getFile_finds_by_id_and_gives_null_for_none()
        {
            var db = Create();
            db.File.AddRange(new File { Name = "a.pdf" }, new File { Name = "b.pdf" });
            await db.SaveChangesAsync();
            var repo = new FileRepo(db);

            // getFile answers the entity itself, not a Response, and null for an absent id.
            Assert.Equal("b.pdf", (await repo.getFile(2)).Name);
            Assert.Null(await repo.getFile(9));
        }

        [Fact]
        public async Task getSectionsByUser_lists_the_users_active_sections_with_their_course()
        {
            var db = Create();
            db.Course.AddRange(new Course { Name = "Álgebra" }, new Course { Name = "Mecánica" });
            // User 1 has sections 1 (A, status 1, course 2) and 2 (B, status 2); section 3 belongs
            // to user 2. Only A is both the user's and active, and its course 2 is Mecánica.
            db.SectionHeader.AddRange(new SectionHeader { Name = "A", CourseId = 2, StatusId = 1 },
                new SectionHeader { Name = "B", CourseId = 1, StatusId = 2 }, new SectionHeader { Name = "C", CourseId = 1, StatusId = 1 });
            db.UserSection.AddRange(new UserSection { UserId = 1, SectionId = 1 }, new UserSection { UserId = 1, SectionId = 2 },
                new UserSection { UserId = 2, SectionId = 3 });
            await db.SaveChangesAsync();

            var list = Data<List<CourseSectionByUserViewModel>>(await new SectionHeaderRepo(db).getSectionsByUser(1));

            Assert.Equal("A:Mecánica", Assert.Single(list.Select(s => s.Name + ":" + s.Course.Name)));
        }

        [Fact]
        public async Task getTopicsBySubjectId_and_getTopicsBySectionId_filter_topics()
        {
            var db = Create();
            // t1 and t2 share subject 1; t1 and t3 share section 1.
            db.Topic.AddRange(new Topic { Name = "t1", SubjectId = 1, SectionId = 1 }, new Topic { Name = "t2", SubjectId = 1, SectionId = 2 },
                new Topic { Name = "t3", SubjectId = 2, SectionId = 1 });
            await db.SaveChangesAsync();
            var repo = new TopicRepo(db);

            Assert.Equal(new[] { "t1", "t2" }, Data<List<Topic>>(await repo.getTopicsBySubjectId(1)).Select(t => t.Name));
            Assert.Equal(new[] { "t1", "t3" }, Data<List<Topic>>(await repo.getTopicsBySectionId(1)).Select(t => t.Name));
        }

        [Fact]
        public async Task getTopicsByCourseId_lists_topics_linked_to_the_course_once_per_section_then_the_subjects_rest()
        {
            var db = Create();
            db.Course.AddRange(new Course { SubjectId = 1 }, new Course { SubjectId = 2 });
            // Ids 5, 6 and 7 are set by hand so the SectionTopic rows can refer to them. Sections
            // 5 and 6 belong to course 1, and 7 to course 2.
            db.SectionHeader.AddRange(new SectionHeader { Id = 5, CourseId = 1 }, new SectionHeader { Id = 6, CourseId = 1 }, new SectionHeader { Id = 7, CourseId = 2 });
            db.Topic.AddRange(new Topic { Name = "t1", SubjectId = 1 }, new Topic { Name = "t2", SubjectId = 1 }, new Topic { Name = "t3", SubjectId = 1 },
                new Topic { Name = "t4", SubjectId = 2 });
            // For course 1, whose subject is 1, t1 is linked through sections 5 and 6, so it is
            // expected twice. t3 is linked only through course 2's section, so here it counts as
            // unlinked with SectionId 0, like t2. t4 belongs to subject 2 and is absent.
            db.SectionTopic.AddRange(new SectionTopic { TopicId = 1, SectionId = 5 }, new SectionTopic { TopicId = 3, SectionId = 7 },
                new SectionTopic { TopicId = 1, SectionId = 6 });
            await db.SaveChangesAsync();

            var list = Data<List<CourseTopicViewModel>>(await new TopicRepo(db).getTopicsByCourseId(1));

            Assert.Equal(new[] { "t1:5:True", "t1:6:True" },
                list.Take(2).Select(t => t.Name + ":" + t.SectionId + ":" + t.hasTopicSection).OrderBy(s => s));
            Assert.Equal(new[] { "t2:0:False", "t3:0:False" }, list.Skip(2).Select(t => t.Name + ":" + t.SectionId + ":" + t.hasTopicSection));
        }

        [Fact]
        public async Task createUser_stores_the_hash_of_the_password()
        {
            var db = Create();
            var repo = new UserRepo(db);

            Assert.Equal("Creado Correctamente", Message(await repo.createUser(new User { Username = "ana", Password = "uno" })));
            await repo.createUser(new User { Username = "luis", Password = "dos" });
            // Id 1 is already taken, so the save fails on the key and createUser is expected to
            // answer IsError.
            Assert.True(IsError(await repo.createUser(new User { Id = 1, Username = "otra", Password = "tres" })));

            Assert.Equal(new[] { CommonMethods.HashPassword("uno"), CommonMethods.HashPassword("dos") }, db.User.Select(u => u.Password));
            // A SHA-256 hash is 32 bytes, which is 64 lower-case hex characters; no plain password
            // is stored.
            Assert.All(db.User, u => Assert.Matches("^[0-9a-f]{64}$", u.Password));
        }

        [Fact]
        public async Task updateUser_rehashes_only_a_new_password_and_refuses_an_unknown_id()
        {
            var db = Create();
            var repo = new UserRepo(db);
            await repo.createUser(new User { Username = "ana", Password = "uno", StatusID = 1 });
            await repo.createUser(new User { Username = "luis", Password = "dos", StatusID = 1 });
            var stored = CommonMethods.HashPassword("uno");

            // An absent id gets "Usuario no Existe", not GenericCRUD's "Registro no Existe".
            Assert.Equal("Usuario no Existe", Message(await repo.updateUser(new User { Id = 9, Password = "x" })));
            // A user with no password is expected to fail with IsError.
            Assert.True(IsError(await repo.updateUser(new User { Id = 2, Username = "luis2" })));
            // Passing the stored hash back is expected to keep it unchanged rather than hash it
            // again.
            Assert.Equal("Actualizado Correctamente", Message(await repo.updateUser(new User { Id = 1, Username = "ana2", Password = stored })));
            Assert.Equal(stored, db.User.Find(1).Password);
            // The update sets no StatusID, yet the test expects the stored 1 to remain.
            Assert.Equal(1, db.User.Find(1).StatusID);

            // A new plain password "tres" is expected to be stored as its hash.
            await repo.updateUser(new User { Id = 1, Username = "ana3", Password = "tres" });
            db.ChangeTracker.Clear();
            Assert.Equal(new[] { "ana3:" + CommonMethods.HashPassword("tres"), "luis:" + CommonMethods.HashPassword("dos") },
                db.User.OrderBy(u => u.Id).Select(u => u.Username + ":" + u.Password));
        }
    }
}
