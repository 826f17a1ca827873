using Microsoft.EntityFrameworkCore;
using Models;
using Models.Models;
using Services.Common;
using Services.Interfaces;
using System;
using System.Threading.Tasks;


namespace Services.Repositories
{
    public class FileRepo : GenericCRUD<Models.Models.File>, IFile
    {
        private readonly AppDBContext _db;

        public FileRepo(AppDBContext db) : base(db) { _db = db; }

        
        /// <summary>
        /// Finds by primary key and gives null when no row matches. A failing lookup throws to the
        /// caller.
        /// </summary>
        public async Task<Models.Models.File> getFile(int id) {
            try
            {
                return await _db.File.FindAsync(id);
            }
            catch(Exception) {
                throw;
            }
        
        }


    }
}
