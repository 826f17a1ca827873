/*
 * A section as answered for a user, carrying its whole Course entity along with CourseId.
 */
using Models.Models;

namespace Models.ViewModels
{
    public class CourseSectionByUserViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public int CourseId { get; set; }
        public Course Course { get; set; }
    }
}
