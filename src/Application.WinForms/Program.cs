/*
 * Starts the desktop application: registers a customer model and two views with the shared MVC
 * manager, then hands that manager to the main controller and runs a message loop that has no main
 * form. Models and views are registered before the controller is built and run, and the
 * controller's ApplicationExited event is what ends the loop.
 */
using System;
using System.Windows.Forms;
using DDay.MVC;
using BusinessObjects;
using Model.DB;

namespace Application.WinForms {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            IMVCManager mvcManager = MVCManager.Current;
            SetupModels(mvcManager);
            SetupViews(mvcManager);
            Controller.MainController mainController = new Controller.MainController(mvcManager);
            mainController.ApplicationExited += new EventHandler(mainController_ApplicationExited);
            mainController.Run();
            // Running without a form keeps the loop alive when windows close, so shutdown comes
            // from the ApplicationExited handler.
            System.Windows.Forms.Application.Run();
        }

        static void mainController_ApplicationExited(object sender, EventArgs e) {
            System.Windows.Forms.Application.Exit();
        }

        static void SetupModels(IMVCManager mvcManager) {
            mvcManager.SetModel(MVCNames.Customer, new CustomerModel(mvcManager));
        }

        static void SetupViews(IMVCManager mvcManager) {
            // The same MVCNames key can be used for both a model and a view, as Customer is here.
            mvcManager.SetView(MVCNames.Main, new View.WinForms.Views.MainView(mvcManager));
            mvcManager.SetView(MVCNames.Customer, new View.CustomerView(mvcManager));
        }
    }
}
