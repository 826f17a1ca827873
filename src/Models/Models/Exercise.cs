/*
 * Exercise entity keyed by Id; getExercisesByTopicId filters on TopicId.
 */
namespace Models.Models
{
    public class Exercise
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int TopicId { get; set; }
    }
}
