/*
 * Runs the console program end to end: it loads the Application.Console assembly, invokes its
 * entry point with scripted standard input, and checks the captured output. Each input picks menu
 * entries by number and ends with 4, after which Main returns. Parallel test runs are disabled for
 * the whole assembly, because these tests swap the process-wide Console streams and share
 * MVCManager.Current.
 */
using System;
using System.IO;
using System.Reflection;
using DDay.MVC;
using Model;
using View;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ConsoleProgramTests
    {
        /// <summary>Runs the console program's Main with the given menu input and returns what it printed.</summary>
        private static string Run(string input, Action afterMain = null)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            try
            {
                // The assembly is loaded by name, and Main is invoked through reflection with an
                // empty args array.
                Assembly.Load("Application.Console").EntryPoint.Invoke(null, new object[] { new string[0] });
                if (afterMain != null)
                    afterMain();
            }
            finally
            {
                // Restoring the streams in finally keeps later tests from writing into a dead
                // StringWriter when Main throws.
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            return output.ToString();
        }

        private static string Row(long id, string name)
        {
            // The ID is right-aligned in four characters, so Row(6, "Ann May Lee") gives "   6:
            // Ann May Lee".
            return String.Format("{0,4}: {1}", id, name);
        }

        [Fact]
        public void ListShowsTheFiveCustomersWithIDs1To5()
        {
            string output = Run("3\n4\n");

            int at = 0;
            string[] names = { "John Smith", "Beth Richardson", "Amy Tyler", "Mark Fraklin", "Howard Whitehouse" };
            for (int i = 0; i < names.Length; i++)
            {
                // Each search starts from the previous match, so this checks order as well as
                // presence.
                at = output.IndexOf(Row(i + 1, names[i]), at);
                Assert.True(at >= 0, Row(i + 1, names[i]) + " missing or out of order in:\n" + output);
            }
        }

        [Fact]
        public void AddAsksAgainForAnEmptyFirstOrLastNameThenSavesWithTheNextID()
        {
            // The first attempt has no first name and the second has no last name, so the message
            // prints twice. The third attempt saves, and the new customer takes ID 6, after the
            // five listed customers.
            string output = Run("1\n\n\nLee\nAnn\n\n\nAnn\nMay\nLee\n3\n4\n");

            // Splitting on the message yields one more piece than it has occurrences.
            Assert.Equal(2, output.Split(new[] { "Please enter a first and last name." }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Ann May Lee was saved!", output);
            Assert.Contains(Row(6, "Ann May Lee"), output);
        }

        [Fact]
        public void DeletingAnUnknownIDSaysSo()
        {
            string output = Run("2\n99\n4\n");

            Assert.Contains("A customer could not be found with id '99'.", output);
        }

        [Fact]
        public void ConfirmedDeleteReachesTheModelThroughPatientController()
        {
            IMVCManager mvcManager = MVCManager.Current;

            // The callback runs after Main returns but while output is still captured, so the
            // deletion's message is recorded. It relies on Main having registered "Customer" on
            // MVCManager.Current.
            string output = Run("4\n", () => mvcManager.GetView<ICustomerView>("Customer").RequestDeleteCustomer(2));

            Assert.Contains("Beth Richardson was deleted!", output);
            ICustomerModelReadonly customerModel = mvcManager.GetModel<ICustomerModelReadonly>("Customer");
            Assert.Null(customerModel.GetCustomerByID(2));
            Assert.Equal(4, customerModel.GetAllCustomers().Length);
        }
    }
}
