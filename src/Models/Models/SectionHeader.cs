/*
 * Section entity; the tests expect getSectionsByUser to return only sections whose StatusId is 1.
 */
namespace Models.Models
{
    public class SectionHeader
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public int CourseId { get; set; }
        public int StatusId { get; set; }
    }
}
