/*
 * Declares no members, so implementing it requires nothing of a type.
 */
namespace Services.Interfaces
{
    public interface ISubject
    {
    }
}
