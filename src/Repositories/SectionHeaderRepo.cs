/*
 * Lists the sections a user is assigned to through UserSection, keeps only sections with StatusId
 * 1, and attaches each section's Course entity. The join and the filter run as one query, and the
 * courses are then read with one query per section. Results come back as a Response, and errors as
 * a MessageResponse with the innermost available message.
 */
using Microsoft.EntityFrameworkCore;
using Models;
using Models.Models;
using Models.ViewModels;
using Services.Common;
using Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Services.Repositories
{
    public class SectionHeaderRepo : GenericCRUD<SectionHeader>, ISectionHeader
    {
        private readonly AppDBContext _db;

        public SectionHeaderRepo(AppDBContext db) : base(db) { _db = db; }


        public async Task<object> getSectionsByUser(int userId) {
            try
            {


                // This is an inner join, so a UserSection row whose SectionId has no SectionHeader
                // is dropped. Two UserSection rows for the same user and section yield that
                // section twice.
                var result = await _db.UserSection.Join(
                    _db.SectionHeader, userSection => userSection.SectionId, section => section.Id, (userSection, section) => new { userSection, section })
                    .Where(x => x.userSection.UserId == userId && x.section.StatusId == 1)
                    .Select(x => new CourseSectionByUserViewModel
                    {
                        Id = x.section.Id,
                        Name = x.section.Name,
                        ImageUrl = x.section.ImageUrl,
                        CourseId = x.section.CourseId
                    }).ToListAsync();

                foreach (var item in result)
                { 
                    // When no course has this id, Course stays null on that item.
                    var data = await _db.Course.Where(x => x.Id == item.CourseId).SingleOrDefaultAsync();
                    item.Course = data;
                }


                return new Response<List<CourseSectionByUserViewModel>>(result);
            }
            catch (Exception ex) {
                if (ex.InnerException != null)
                    return new MessageResponse<string>(ex.InnerException.Message);

                return new MessageResponse<string>(ex.Message);

            }
        }





    }
}
