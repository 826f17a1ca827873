/*
 * Contract for asynchronously looking up topics by subject, course or section id, each returning
 * an untyped result.
 */
using System.Threading.Tasks;

namespace Services.Interfaces
{
    public interface ITopic
    {
        Task<object> getTopicsBySubjectId(int subjectId);
        Task<object> getTopicsByCourseId(int courseId);
        Task<object> getTopicsBySectionId(int sectionId);
    }
}
