using System;

using DDay.MVC;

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

            SetupModels(mvcManager);
            SetupViews(mvcManager);

            MainController mainController = new MainController(mvcManager);
            mainController.Run();
        }

        private static void SetupModels(IMVCManager mvcManager)
        {
            mvcManager.SetModel("Customer", new CustomerModel(mvcManager));
        }

        private static void SetupViews(IMVCManager mvcManager)
        {
            mvcManager.SetView("Main", new MainView(mvcManager));
            mvcManager.SetView("Customer", new CustomerView(mvcManager));
        }
    }
}
