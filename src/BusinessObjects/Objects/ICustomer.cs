/*
 * Contract for a customer: a settable name plus the ID from IIDObject.
 */
namespace BusinessObjects
{
    public interface ICustomer : IIDObject
    {
        IName Name { get; set; }
    }
}
