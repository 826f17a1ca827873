/*
 * Log entity: an Id key, by EF convention, and a Name.
 */
namespace Models.Models
{
    public class Log
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
