/*
 * Keeps customers in memory, keyed by ID, and gives new customers IDs from a counter on their
 * first save. Save and Delete change the dictionary first and then raise CustomerSaved or
 * CustomerDeleted, so handlers see the updated store. Lookups return null for unknown IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DDay.MVC;
using BusinessObjects;

namespace Model.DB
{
    public class CustomerModel : ModelBase, ICustomerModel
    {
        #region Member Variables
        private Dictionary<long, ICustomer> _Customers = new Dictionary<long, ICustomer>();
        private long _LastCustomerID = 0;

        public event EventHandler<ObjectEventArgs<ICustomer>> CustomerSaved;
        public event EventHandler<ObjectEventArgs<ICustomer>> CustomerDeleted;
        #endregion

        public CustomerModel(IMVCManager mvcManager) : base(mvcManager)
        {
        }

        public void Save(ICustomer customer)
        {
            // An ID of -1 marks an unsaved customer; the pre-increment hands out 1, 2, 3 and so
            // on. Any other ID adds or replaces the entry at that key.
            if (customer.ID == -1)
                customer.ID = ++_LastCustomerID;
            _Customers[customer.ID] = customer;
            OnCustomerSaved(customer);
        }

        public void Delete(long customerID)
        {
            if(_Customers.ContainsKey(customerID))
            {
                ICustomer c = _Customers[customerID];
                // The entry is removed before the event, so a handler calling GetCustomerByID gets
                // null.
                _Customers.Remove(customerID);
                OnCustomerDeleted(c);
            }
        }

        protected void OnCustomerSaved(ICustomer customer)
        {
            if (CustomerSaved != null)
                CustomerSaved(this, new ObjectEventArgs<ICustomer>(customer));
        }

        protected void OnCustomerDeleted(ICustomer customer)
        {
            if (CustomerDeleted != null)
                CustomerDeleted(this, new ObjectEventArgs<ICustomer>(customer));
        }

        public ICustomer GetCustomerByID(long customerID)
        {
            if (_Customers.ContainsKey(customerID))
                return _Customers[customerID];
            else
                return null;
        }

        public long[] GetAllCustomers()
        {
            // Returns a snapshot array, so later saves or deletes don't change it.
            return new List<long>(_Customers.Keys).ToArray();
        }
    }
}
