/*
 * SectionTopic repository with no methods of its own. It only passes the context to GenericCRUD
 * and keeps a reference to it.
 */
using Microsoft.EntityFrameworkCore;
using Models;
using Models.Models;
using Services.Common;
using Services.Interfaces;

namespace Services.Repositories
{
    public class SectionTopicRepo : GenericCRUD<SectionTopic>, ISectionTopic
    {
        private readonly AppDBContext _db;

        public SectionTopicRepo(AppDBContext db) : base(db) { _db = db; }






    }
}
