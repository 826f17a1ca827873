/*
 * Contract for asynchronously fetching the exercises that belong to one topic.
 */
using System.Threading.Tasks;

namespace Services.Interfaces
{
    public interface IExercise
    {
        Task<object> getExercisesByTopicId(int topicId);
    }
}
