/*
 * Derived repositories pass their context to the constructor and reuse these members. They all
 * share that one context, so an entity found or added by one call stays tracked for the next. Each
 * write saves at once with SaveChangesAsync. Callers get back an object and must check whether it
 * is a Response or a MessageResponse.
 */
using Microsoft.EntityFrameworkCore;
using Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Services.Common
{
    /// <summary>
    /// Create, list, find, update and delete for one entity, whose key is its int Id. Every member
    /// answers a Response with the data or a MessageResponse with the outcome; failures answer the
    /// inner exception's message if there is one, else the exception's own, marked IsError in create,
    /// update and delete.
    /// </summary>
    public class GenericCRUD<T> where T : class
    {
        /// <summary>
        /// The caller owns this context; nothing here disposes it.
        /// </summary>
        private readonly AppDBContext _db;

        public GenericCRUD(AppDBContext db) { _db = db; }

        public async Task<object> getAll()
        {
            try
            {
                return new Response<List<T>>(await _db.Set<T>().ToListAsync());
            }
            catch (Exception ex)
            {
                return new MessageResponse<string>(ex.InnerException?.Message ?? ex.Message);
            }
        }

        public async Task<object> getById(int id)
        {
            try
            {
                // FindAsync returns an already tracked entity without a query, and otherwise looks
                // up the primary key in the database.
                var data = await _db.Set<T>().FindAsync(id);
                if (data == null)
                    return new MessageResponse<string>("Registro no Existe");

                return new Response<T>(data);
            }
            catch (Exception ex)
            {
                return new MessageResponse<string>(ex.InnerException?.Message ?? ex.Message);
            }
        }

        public async Task<object> create(T entity)
        {
            try
            {
                await _db.AddAsync(entity);
                await _db.SaveChangesAsync();
                return new MessageResponse<string>("Creado Correctamente");
            }
            catch (Exception ex)
            {
                return new MessageResponse<string>(ex.InnerException?.Message ?? ex.Message, isError: true);
            }
        }

        public async Task<object> update(T entity)
        {
            try
            {
                // Reads the key through the change tracker's "Id" property, so this works for any
                // T with an Id. For example, update(new Subject { Id = 2, Name = "Arte" }) reads 2
                // and finds record 2.
                var data = await _db.Set<T>().FindAsync(_db.Entry(entity).Property("Id").CurrentValue);
                if (data == null)
                    return new MessageResponse<string>("Registro no Existe");

                // SetValues copies every property of the given entity onto the found one, nulls
                // included; EF marks only the values that differ as modified.
                _db.Entry(data).CurrentValues.SetValues(entity);
                await _db.SaveChangesAsync();
                return new MessageResponse<string>("Actualizado Correctamente");
            }
            catch (Exception ex)
            {
                return new MessageResponse<string>(ex.InnerException?.Message ?? ex.Message, isError: true);
            }
        }

        public async Task<object> delete(int id)
        {
            try
            {
                var data = await _db.Set<T>().FindAsync(id);
                if (data == null)
                    return new MessageResponse<string>("Registro no Existe");

                // Remove marks the row for deletion, and the save that follows deletes it.
                _db.Remove(data);
                await _db.SaveChangesAsync();
                return new MessageResponse<string>("Eliminado Correctamente");
            }
            catch (Exception ex)
            {
                return new MessageResponse<string>(ex.InnerException?.Message ?? ex.Message, isError: true);
            }
        }
    }
}
