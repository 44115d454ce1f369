/*
 * Tests MainView wired up with the customer model, a customer view and MainController, and drives
 * it through its named controls. AnsweringMainView records the delete question and answers yes, so
 * deletion runs without a dialog. Controls are found by Name with a deep Controls.Find and pressed
 * with PerformClick. Each test builds a new CustomerModel and window, which is why IDs 1 to 5 are
 * expected at the start and the first added customer gets 6.
 */
using System.Linq;
using System.Windows.Forms;
using Controller;
using DDay.MVC;
using Model;
using Model.DB;
using View;
using View.WinForms.Views;
using Xunit;

namespace Tests
{
    /// <summary>The Windows Forms program's window, set up as Application.WinForms' Program does, under Xvfb.</summary>
    public class WindowTests : System.IDisposable
    {
        /// <summary>Answers the window's Yes/No question with Yes.</summary>
        private class AnsweringMainView : MainView
        {
            public string Question;
            public AnsweringMainView(IMVCManager mvcManager) : base(mvcManager) { }
            protected override bool AreYouSure(string msg)
            {
                Question = msg;
                return true;
            }
        }

        private IMVCManager _MVCManager = MVCManager.Current;
        private AnsweringMainView _MainView;
        private bool _Exited;

        public WindowTests()
        {
            // The model must be registered before MainView is constructed, because its constructor
            // reads "Customer" right away. The customer view is needed only on button clicks.
            _MVCManager.SetModel("Customer", new CustomerModel(_MVCManager));
            _MainView = new AnsweringMainView(_MVCManager);
            _MVCManager.SetView("Main", _MainView);
            _MVCManager.SetView("Customer", new CustomerView(_MVCManager));
            MainController mainController = new MainController(_MVCManager);
            // _Exited lets the close test observe ApplicationExited.
            mainController.ApplicationExited += delegate { _Exited = true; };
            mainController.Run();
        }

        public void Dispose()
        {
            _MainView.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            // Single throws if no control, or several controls, carry the name. Searching children
            // reaches the text boxes inside the FlowLayoutPanel.
            return (T)_MainView.Controls.Find(name, true).Single();
        }

        private string[] Rows()
        {
            // Each row becomes "ID: name", for example "6: Ann May Lee".
            return Find<ListView>("Customers").Items.Cast<ListViewItem>().Select(i => i.Text + ": " + i.SubItems[1].Text).ToArray();
        }

        private ICustomerModelReadonly CustomerModel
        {
            get { return _MVCManager.GetModel<ICustomerModelReadonly>("Customer"); }
        }

        private void Add(string first, string middle, string last)
        {
            Find<TextBox>("FirstName").Text = first;
            Find<TextBox>("MiddleName").Text = middle;
            Find<TextBox>("LastName").Text = last;
            Find<Button>("Add").PerformClick();
        }

        [Fact]
        public void ListsTheFiveCustomers()
        {
            Assert.Equal(new[] { "1: John Smith", "2: Beth Richardson", "3: Amy Tyler", "4: Mark Fraklin", "5: Howard Whitehouse" }, Rows());
        }

        [Fact]
        public void AddSavesTheCustomerAndListsIt()
        {
            Add("Ann", "May", "Lee");

            Assert.Equal("Ann May Lee", CustomerModel.GetCustomerByID(6).Name.ToString());
            Assert.Equal("6: Ann May Lee", Rows().Last());
        }

        [Fact]
        public void AddWithAnEmptyLastNameSavesNothing()
        {
            // A last name of " " trims to nothing, so the save is refused and five customers
            // remain.
            Add("Ann", "", " ");

            Assert.Equal(5, CustomerModel.GetAllCustomers().Length);
            Assert.Equal("Please enter a first and last name.", Find<Label>("Message").Text);
        }

        [Fact]
        public void DeleteAnsweredYesRemovesTheSelectedCustomer()
        {
            // Items["2"] finds the row by its key, which is the ID text.
            Find<ListView>("Customers").Items["2"].Selected = true;
            Find<Button>("Delete").PerformClick();

            Assert.Equal("Are you sure you want to delete 'Beth Richardson'?", _MainView.Question);
            Assert.Null(CustomerModel.GetCustomerByID(2));
            // The row disappears because CustomerDeleted reached MainView, not because the button
            // removed it.
            Assert.DoesNotContain("2: Beth Richardson", Rows());
        }

        [Fact]
        public void ClosingTheWindowRaisesApplicationExited()
        {
            _MainView.Close();

            Assert.True(_Exited);
        }
    }
}
