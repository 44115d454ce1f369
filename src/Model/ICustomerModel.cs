/*
 * Adds saving a customer and deleting one by ID to read-only access.
 */
using BusinessObjects;

namespace Model
{
    public interface ICustomerModel : ICustomerModelReadonly
    {
        void Save(ICustomer customer);
        void Delete(long customerID);
    }
}
