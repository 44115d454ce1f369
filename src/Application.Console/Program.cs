/*
 * Starts the console application by taking the shared MVC manager, registering one customer model
 * and the main and customer views under MVCNames keys, then passing the manager to a
 * MainController and running it.
 */
using System;

using DDay.MVC;

using BusinessObjects;
using Controller;
using Model.DB;
using View;
using View.Console;

namespace Application.Console
{
    class Program
    {
        static void Main(string[] args)
        {
            IMVCManager mvcManager = MVCManager.Current;

            // Models and views are registered before the controller is created and run.
            SetupModels(mvcManager);
            SetupViews(mvcManager);

            MainController mainController = new MainController(mvcManager);
            mainController.Run();
        }

        private static void SetupModels(IMVCManager mvcManager)
        {
            mvcManager.SetModel(MVCNames.Customer, new CustomerModel(mvcManager));
        }

        private static void SetupViews(IMVCManager mvcManager)
        {
            mvcManager.SetView(MVCNames.Main, new MainView(mvcManager));
            mvcManager.SetView(MVCNames.Customer, new CustomerView(mvcManager));
        }
    }
}
