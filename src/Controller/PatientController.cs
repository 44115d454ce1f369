/*
 * Connects customer views to the customer model. WireupView subscribes to a view's save and delete
 * requests, the handlers pass each event payload to the model found under MVCNames.Customer, and
 * TeardownView removes the same subscriptions.
 */
using System;
using DDay.MVC;
using View;
using Model;
using BusinessObjects;

namespace Controller
{
    public class PatientController : ControllerBase
    {
        public PatientController(IMVCManager mvcManager)
            : base(mvcManager)
        {
        }

        protected override void WireupView(object view)
        {
            base.WireupView(view);

            // Views of other types get only the base wiring, because the cast yields null.
            ICustomerView customerView = view as ICustomerView;

            if (customerView != null)
            {
                customerView.SaveCustomerRequested += new EventHandler<ObjectEventArgs<ICustomer>>(customerView_SaveCustomerRequested);
                customerView.DeleteCustomerRequested += new EventHandler<ObjectEventArgs<long>>(customerView_DeleteCustomerRequested);
            }
        }

        protected override void TeardownView(object view)
        {
            base.TeardownView(view);

            ICustomerView customerView = view as ICustomerView;

            if (customerView != null)
            {
                // Removing with a new delegate instance works because delegates compare equal by
                // target and method, so these match the ones added in WireupView.
                customerView.SaveCustomerRequested -= new EventHandler<ObjectEventArgs<ICustomer>>(customerView_SaveCustomerRequested);
                customerView.DeleteCustomerRequested -= new EventHandler<ObjectEventArgs<long>>(customerView_DeleteCustomerRequested);
            }
        }

        private void customerView_SaveCustomerRequested(object sender, ObjectEventArgs<ICustomer> e)
        {
            // The model is looked up on every request rather than stored, so each save goes to
            // whatever the manager returns for MVCNames.Customer at that time.
            ICustomerModel customerModel = GetModel<ICustomerModel>(MVCNames.Customer);
            customerModel.Save(e.Object);
        }

        private void customerView_DeleteCustomerRequested(object sender, ObjectEventArgs<long> e)
        {
            ICustomerModel customerModel = GetModel<ICustomerModel>(MVCNames.Customer);
            // Here the payload is a long identifier rather than a customer object.
            customerModel.Delete(e.Object);
        }
    }
}
