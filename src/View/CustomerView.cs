/*
 * Turns calls to save or delete a customer into events for subscribers. Each public Request method
 * passes its argument to a protected On method. That method wraps it in ObjectEventArgs and raises
 * the matching event, with this view as sender.
 */
using System;
using DDay.MVC;
using BusinessObjects;

namespace View
{
   public class CustomerView : ViewBase, ICustomerView
   {
      public event EventHandler<ObjectEventArgs<ICustomer>> SaveCustomerRequested;
      public event EventHandler<ObjectEventArgs<long>> DeleteCustomerRequested;
      
      #region Constructor

      public CustomerView(IMVCManager mvcManager) : base(mvcManager)
      {
      }

      #endregion

      #region Protected methods

      protected void OnSaveCustomerRequested(ICustomer customer)
      {
         // Raising is skipped when nothing subscribes, because invoking a null event throws
         // NullReferenceException.
         if (SaveCustomerRequested != null)
         {
            SaveCustomerRequested(this, new ObjectEventArgs<ICustomer>(customer));
         }
      }

      protected void OnDeleteCustomerRequested(long customerID)
      {
         if (DeleteCustomerRequested != null)
         {
            // The ID is forwarded as given, and zero or negative values are not checked here.
            DeleteCustomerRequested(this, new ObjectEventArgs<long>(customerID));
         }
      }

      #endregion

      #region Public methods

      public void RequestSaveCustomer(ICustomer customer)
      {
         OnSaveCustomerRequested(customer);
      }

      public void RequestDeleteCustomer(long customerID)
      {
         OnDeleteCustomerRequested(customerID);
      }

      #endregion
   }
}
