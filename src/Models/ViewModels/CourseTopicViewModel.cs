/*
 * A topic as listed for a course. The tests expect hasTopicSection true with SectionId set for
 * linked topics, else false and 0.
 */
namespace Models.ViewModels
{
    public class CourseTopicViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public int SubjectId { get; set; }
        public bool hasTopicSection { get; set; }
        public int SectionId { get; set; }
    }
}
