/*
 * Course entity; Id is its key by convention, and SubjectId refers to a Subject's Id.
 */
namespace Models.Models
{
    public class Course
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int SubjectId { get; set; }
    }
}
