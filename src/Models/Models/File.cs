/*
 * File entity with only an Id key and a name.
 */
namespace Models.Models
{
    public class File
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
