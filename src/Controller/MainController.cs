/*
 * Starts the application: the constructor builds a PatientController over the same MVC manager and
 * saves five named customers to the customer model. Run then fetches and shows the main view, and
 * closing that view raises ApplicationExited.
 */
using System;
using DDay.MVC;
using Model;
using View;
using BusinessObjects;

namespace Controller
{
    public class MainController : ControllerBase
    {        
        /// <summary>
        /// Kept in a field so the patient controller built with the same manager stays referenced
        /// while this controller lives.
        /// </summary>
        PatientController _PatientController;
        public event EventHandler ApplicationExited;

        public MainController(IMVCManager mvcManager)
            : base(mvcManager)
        {
            _PatientController = new PatientController(mvcManager);
            AddFakeCustomers();
        }

        /// <summary>
        /// Each customer gets only a first and last name, and all five saves happen in the
        /// constructor, before Run shows any view.
        /// </summary>
        private void AddFakeCustomers()
        {
            ICustomerModel model = GetModel<ICustomerModel>(MVCNames.Customer);

            model.Save(new Customer() { Name = new Name() { FirstName = "John", LastName = "Smith" } });
            model.Save(new Customer() { Name = new Name() { FirstName = "Beth", LastName = "Richardson" } });
            model.Save(new Customer() { Name = new Name() { FirstName = "Amy", LastName = "Tyler" } });
            model.Save(new Customer() { Name = new Name() { FirstName = "Mark", LastName = "Fraklin" } });
            model.Save(new Customer() { Name = new Name() { FirstName = "Howard", LastName = "Whitehouse" } });
        }

        public void Run()
        {
            IMainView mainView = GetView<IMainView>(MVCNames.Main);            
            mainView.Show();
        }

        protected override void WireupView(object view)
        {
            base.WireupView(view);

            // The base hook receives views of any type, and the as-cast yields null for anything
            // that is not an IMainView. Only the main view gets the Closed handler.
            IMainView mainView = view as IMainView;

            if (mainView != null)
            {
                mainView.Closed += new EventHandler(mainView_Closed);
            }
        }

        void mainView_Closed(object sender, EventArgs e)
        {
            // Invoking a null delegate would throw, so the event fires only when something has
            // subscribed.
            if (ApplicationExited != null)           
                ApplicationExited(this, EventArgs.Empty);
            
        }
    }
}
