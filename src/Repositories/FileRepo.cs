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
        /// Finds by primary key and gives null when no row matches. Gives a new empty File if the
        /// lookup throws.
        /// </summary>
        public async Task<Models.Models.File> getFile(int id) {
            try
            {
                return await _db.File.FindAsync(id);
            }
            catch(Exception) {
                return new Models.Models.File();
            }
        
        }


    }
}
