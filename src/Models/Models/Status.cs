/*
 * Status entity with an Id key and a Name.
 */
namespace Models.Models
{
    public class Status
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
