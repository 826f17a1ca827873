/*
 * Lists every course as a CourseViewModel, then fills each view model's SubjectDesc from a
 * separate Subject lookup, one query per course. Success comes back as a Response wrapping the
 * list, and any exception comes back as a MessageResponse, so callers receive object and must
 * check which one they got.
 */
using Microsoft.EntityFrameworkCore;
using Models.ViewModels;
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
    public class CourseRepo : GenericCRUD<Course>, ICourse
    {
        private readonly AppDBContext _db;

        public CourseRepo(AppDBContext db) : base(db) { _db = db; }

        public async Task<object> getAllCourse() {
            try
            {
                var list = await _db.Course.Select(course => new CourseViewModel { 
                Id = course.Id,
                Name = course.Name,
                Description = course.Description,
                SubjectId = course.SubjectId
                }).ToListAsync();
                // The subject name is set on view models already in memory. An empty course table
                // skips this loop and yields an empty list.
                foreach (var item in list)
                {
             
                    var sub = await _db.Subject.Where(x => x.Id == item.SubjectId).FirstOrDefaultAsync();
                    item.SubjectDesc = sub.Name; 
 
                }
                return new Response<List<CourseViewModel>>(list);
            }
            catch (Exception ex) {
                if (ex.InnerException != null)
                    return new MessageResponse<string>(ex.InnerException.Message);

                return new MessageResponse<string>(ex.Message);

            }
        }



    }
}
