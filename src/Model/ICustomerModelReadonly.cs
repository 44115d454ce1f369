/*
 * Read-only customer access: lookup by ID, listing all IDs, and events for saved and deleted
 * customers.
 */
using System;
using BusinessObjects;

namespace Model
{
    public interface ICustomerModelReadonly
    {
        event EventHandler<ObjectEventArgs<ICustomer>> CustomerSaved;
        event EventHandler<ObjectEventArgs<ICustomer>> CustomerDeleted;

        ICustomer GetCustomerByID(long customerID);
        long[] GetAllCustomers();
    }
}
