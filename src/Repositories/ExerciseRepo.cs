/*
 * Returns the exercises whose TopicId equals the given id, wrapped in a Response, and no match
 * gives an empty list rather than an error. An exception becomes a MessageResponse holding the
 * inner exception's message when there is one, otherwise the outer message.
 */
using Microsoft.EntityFrameworkCore;
using Models;
using Models.Models;
using Services.Common;
using Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Services.Repositories
{
    public class ExerciseRepo : GenericCRUD<Exercise>, IExercise
    {
        private readonly AppDBContext _db;

        public ExerciseRepo(AppDBContext db) : base(db) { _db = db; }


        public async Task<object> getExercisesByTopicId(int topicId) {
            try
            {
                var data = await _db.Exercise.Where(x => x.TopicId == topicId).ToListAsync();
                return new Response<List<Exercise>>(data);
            }
            catch (Exception ex) {
                if (ex.InnerException != null)
                    return new MessageResponse<string>(ex.InnerException.Message);

                return new MessageResponse<string>(ex.Message);

            }
        }



    }
}
