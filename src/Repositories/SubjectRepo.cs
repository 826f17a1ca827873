/*
 * Subject repository that adds nothing to GenericCRUD beyond keeping its own context reference.
 */
using Microsoft.EntityFrameworkCore;
using Models;
using Models.Models;
using Services.Common;
using Services.Interfaces;

namespace Services.Repositories
{
    public class SubjectRepo : GenericCRUD<Subject>, ISubject
    {
        private readonly AppDBContext _db;

        public SubjectRepo(AppDBContext db) : base(db) { _db = db; }
    }
}
