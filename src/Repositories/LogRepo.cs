/*
 * Log repository that adds nothing to GenericCRUD beyond keeping its own context reference.
 */
using Microsoft.EntityFrameworkCore;
using Models;
using Models.Models;
using Services.Common;
using Services.Interfaces;


namespace Services.Repositories
{
    public class LogRepo : GenericCRUD<Log>, ILog
    {
        private readonly AppDBContext _db;

        public LogRepo(AppDBContext db) : base(db) { _db = db; }
    }
}
