/*
 * Reads Topic rows by subject, by section or by course. Each method wraps the list in a Response
 * on success, or returns a MessageResponse with the inner or outer exception message on failure.
 * The course query is the involved one: it takes the topics linked to the course's sections
 * through SectionTopic, then appends the course subject's remaining topics, using two round trips
 * where the second excludes the ids found by the first.
 */
using Microsoft.EntityFrameworkCore;
using Models.Models;
using Models;
using Models.ViewModels;
using Services.Common;
using Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Services.Repositories
{
    public class TopicRepo : GenericCRUD<Topic>, ITopic
    {
        private readonly AppDBContext _db;

        public TopicRepo(AppDBContext db) : base(db) { _db = db; }

        public async Task<object> getTopicsBySubjectId(int subjectId) {
            try
            {
                var data = await _db.Topic.Where(x => x.SubjectId == subjectId).ToListAsync();
                return new Response<List<Topic>>(data);
            }
            catch (Exception ex) {
                if (ex.InnerException != null)
                    return new MessageResponse<string>(ex.InnerException.Message);

                return new MessageResponse<string>(ex.Message);

            }
        }

        /// <summary>
        /// Returns the topics linked through SectionTopic to the course's sections, with that
        /// SectionId, then the rest of the course subject's topics with hasTopicSection false and
        /// SectionId 0.
        /// </summary>
        public async Task<object> getTopicsByCourseId(int courseId)
        {
            try
            {

                // The left join followed by "sectionTopic != null" keeps only matched rows. A topic
                // linked to two sections therefore appears twice, once per SectionId.
                var lista = await (from topic in _db.Topic
                                   join st in _db.SectionTopic.Where(s => _db.SectionHeader.Any(h => h.Id == s.SectionId && h.CourseId == courseId)) on topic.Id equals st.TopicId
                                   into gj
                                   from sectionTopic in gj.DefaultIfEmpty()
                                   where sectionTopic != null
                                   select new CourseTopicViewModel
                                   {
                                       Id = topic.Id,
                                       Name = topic.Name,
                                       ImageUrl = topic.ImageUrl,
                                       SubjectId = topic.SubjectId,
                                       hasTopicSection=true,
                                       SectionId = sectionTopic.SectionId
                                   }
                                   ).ToListAsync();

                // lista is already in memory, so its ids go into this query as a constant list.
                // The Course.Any test limits candidates to the subject of the course with this id,
                // and when no such course exists nothing is appended. Example: course 5 has
                // subject 2 and sections 10 and 11, topic 1 is linked to both sections and topic 3
                // to section 10, and subject 2 has topics 1, 2 and 3. The result is (1,10),
                // (1,11), (3,10), then (2,0).
                var unlinkedTopics = await _db.Topic.Where(i => _db.Course.Any(c => c.Id == courseId && c.SubjectId == i.SubjectId) && !lista.Select(n => n.Id).Contains(i.Id)).Select(t=> new CourseTopicViewModel { 
                Id= t.Id,
                Name = t.Name,
                ImageUrl = t.ImageUrl,
                SubjectId = t.SubjectId,
                hasTopicSection = false,
                SectionId = 0
                
                }).ToListAsync();

                // Linked rows stay first. A linked topic from another subject also stays in the
                // list, since only the second query checks the subject.
                lista.AddRange(unlinkedTopics);

                return new Response<List<CourseTopicViewModel>>(lista);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    return new MessageResponse<string>(ex.InnerException.Message);

                return new MessageResponse<string>(ex.Message);

            }
        }

        /// <summary>
        /// Filters on Topic's own SectionId column rather than on SectionTopic, so its result can
        /// differ from the links that getTopicsByCourseId uses.
        /// </summary>
        public async Task<object> getTopicsBySectionId(int sectionId)
        {
            try
            {
                var data = await _db.Topic.Where(x => x.SectionId == sectionId).ToListAsync();
                return new Response<List<Topic>>(data);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                    return new MessageResponse<string>(ex.InnerException.Message);

                return new MessageResponse<string>(ex.Message);

            }
        }



    }
}
