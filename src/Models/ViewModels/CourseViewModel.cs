/*
 * A course with SubjectDesc holding its subject's name, as the tests expect getAllCourse to fill
 * it.
 */
namespace Models.ViewModels
{
    public class CourseViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int SubjectId { get; set; }
        public string SubjectDesc { get; set; }
    }
}
