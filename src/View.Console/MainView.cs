/*
 * Runs a console menu that lets a user add, delete and list customers. Save and delete requests go
 * to a customer view, and data is read from a read-only customer model. The constructor subscribes
 * to the model's saved and deleted events, whose handlers print only after Show has set the shown
 * flag. Show starts the menu, and each choice other than exit calls ShowMain again, so the loop
 * continues by recursion until option 4 is entered.
 */
namespace View.Console
{
	using BusinessObjects;
	using DDay.MVC;
	using Model;
	using System;

	public class MainView : ViewBase, IMainView
	{
		#region Private Fields

		private EventHandler _Closed;
		/// <summary>
		/// Stays false until Show runs, so model events raised before the menu appears print
		/// nothing; nothing here sets it back to false.
		/// </summary>
		private bool _IsShown = false;

		#endregion


		#region Constructors

		public MainView(IMVCManager mvcManager)
			: base(mvcManager) 
		{
			// Because events are wired in the constructor, the customer model must already be
			// available from the manager when this view is built.
			WireupEvents();
		}

		#endregion


		#region Private Methods

		private void WireupEvents()
		{
			ICustomerModelReadonly customerModel = GetModel<ICustomerModelReadonly>(MVCNames.Customer);
			customerModel.CustomerDeleted += new EventHandler<ObjectEventArgs<ICustomer>>(customerModel_CustomerDeleted);
			customerModel.CustomerSaved += new EventHandler<ObjectEventArgs<ICustomer>>(customerModel_CustomerSaved);
		}



		private void ShowMenu()
		{
			Console.WriteLine("Choose an option:");
			Console.WriteLine("1. Add a new customer");
			Console.WriteLine("2. Delete a customer");
			Console.WriteLine("3. View a list of customers");
			Console.WriteLine("4. Exit");
		}

		/// <summary>
		/// Any input that is not a whole number makes this call itself again, adding a stack frame
		/// per bad entry; numbers outside the menu range are returned unchanged.
		/// </summary>
		private int GetNumberOption()
		{
			Console.Write("=> ");
			int number;
			if (Int32.TryParse(Console.ReadLine(), out number))
				return number;

			return GetNumberOption();
		}

		private void AddNewCustomer()
		{
			IName name = GetName();
			Customer customer = new Customer
			{
				Name = name
			}; 

			ICustomerView customerView = GetView<ICustomerView>(MVCNames.Customer);
			customerView.RequestSaveCustomer(customer);
		}

		private bool AreYouSure(string msg)
		{
			Console.Write(msg + " (Y/N):");
			ConsoleKeyInfo key = Console.ReadKey();
			Console.WriteLine();

			// Only the Y key confirms, with or without shift, since ConsoleKey names the key; any
			// other key declines.
			if (key.Key == ConsoleKey.Y) return true;
			else return false;
		}

		private void DeleteCustomer()
		{
			Console.WriteLine("Please enter the ID of the customer to delete:");
			// The int result widens to long, so IDs beyond int range cannot be entered here.
			long id = GetNumberOption();

			ICustomerModelReadonly customerModel = GetModel<ICustomerModelReadonly>(MVCNames.Customer);
			ICustomer customer = customerModel.GetCustomerByID(id);
			if (customer != null)
			{
				if (AreYouSure("Are you sure you want to delete '" + customer.Name + "'?"))
				{
					var customerView = GetView<ICustomerView>(MVCNames.Customer);
					customerView.RequestDeleteCustomer(id);
				}
			}
			else
			{
				Console.WriteLine("A customer could not be found with id '" + id + "'.");
			}
		}

		private IName GetName()
		{
			Console.WriteLine("Please enter a name for the customer.");
			Console.Write("First Name: ");
			string first = Console.ReadLine();
			Console.Write("Middle Name: ");
			string middle = Console.ReadLine();
			Console.Write("Last Name: ");
			string last = Console.ReadLine();

			// The middle name may be blank, but first and last must contain a non-space character;
			// otherwise all three are asked again by recursion.
			if (first.Trim().Length == 0 || last.Trim().Length == 0)
			{
				Console.WriteLine("Please enter a first and last name.");
				return GetName();
			}

			return new Name
			{
				FirstName = first,
				MiddleName = middle,
				LastName = last
			};
		}

		private void ShowCustomerList()
		{
			Console.WriteLine("================================");
			Console.WriteLine("|          Customers           |");
			Console.WriteLine("================================");
			ICustomerModelReadonly customerModel = GetModel<ICustomerModelReadonly>(MVCNames.Customer);

			foreach (long id in customerModel.GetAllCustomers())
			{
				ICustomer customer = customerModel.GetCustomerByID(id);
				// IDs whose lookup returns null are skipped rather than printed.
				if (customer != null)
				{
					// {0,4} right-aligns the ID in four columns, so ID 7 prints as three spaces,
					// then 7, a colon and the name.
					Console.WriteLine(String.Format("{0,4}: {1}", customer.ID, customer.Name));
				}
			}
		}

		private void ShowMain(bool prefixNewline)
		{
			if (prefixNewline) Console.WriteLine();

			ShowMenu();
			// Choices 1 to 3 act and then recurse with a leading blank line. Choice 4 returns,
			// unwinding every earlier ShowMain call. Any other number redraws the menu without a
			// blank line.
			switch (GetNumberOption())
			{
				case 1:
					AddNewCustomer();
					ShowMain(true);
					break;
				case 2:
					DeleteCustomer();
					ShowMain(true);
					break;
				case 3:
					ShowCustomerList();
					ShowMain(true);
					break;
				case 4:
					break;
				default:
					ShowMain(false);
					break;
			}
		}

		#endregion

		void customerModel_CustomerSaved(object sender, ObjectEventArgs<ICustomer> e)
		{
			if (_IsShown) 
				Console.WriteLine(e.Object.Name + " was saved!");
		}
		void customerModel_CustomerDeleted(object sender, ObjectEventArgs<ICustomer> e)
		{
			if (_IsShown) 
				Console.WriteLine(e.Object.Name + " was deleted!");
		}

		public event EventHandler Closed
		{
			add { _Closed += value; }
			remove { _Closed -= value; }
		}
		protected void OnClosed()
		{
			if (_Closed != null) _Closed(this, EventArgs.Empty);
		}

		public void Show()
		{
			_IsShown = true;
			ShowMain(false);
		}

		/// <summary>
		/// Closes this IView (and underlying object).
		/// </summary>
		public void Close()
		{
			// Does no console cleanup; it only notifies subscribers of Closed.
			OnClosed();
		}
	}
}
