/*
 * Contract for a name split into first, middle and last parts.
 */
namespace BusinessObjects
{
    public interface IName
    {
        string FirstName { get; set; }
        string MiddleName { get; set; }
        string LastName { get; set; }
    }
}
