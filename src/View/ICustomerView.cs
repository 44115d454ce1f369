/*
 * Customer view contract where callers request a save or delete and the view reports each request
 * through its matching event.
 */
using System;
using DDay.MVC;
using BusinessObjects;

namespace View
{
   [RestrictedFromModel]
   public interface ICustomerView : IView
   {
      event EventHandler<ObjectEventArgs<ICustomer>> SaveCustomerRequested;
      event EventHandler<ObjectEventArgs<long>> DeleteCustomerRequested;

      void RequestSaveCustomer(ICustomer customer);
      void RequestDeleteCustomer(long customerID);
   }
}
