/*
 * A Windows Forms window that lists customers and lets the user add or delete them, reaching
 * everything else through the MVC manager. The constructor builds the controls first. It then
 * fetches the "Customer" read-only model, subscribes to its saved and deleted events, and fills
 * the list from it. Add and Delete never change the model directly: they send requests to the
 * "Customer" view, and the list changes only when the model's events come back. Every model and
 * view lookup passes this form to the manager as the requesting context.
 */
namespace View.WinForms.Views
{
	using BusinessObjects;
	using DDay.MVC;
	using Model;
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class MainView : Form, IMainView
	{
		#region Private Fields

		private IMVCManager _MVCManager;
		/// <summary>
		/// Each row's Name is its customer ID as text, which makes IDs usable as keys for lookup
		/// and removal.
		/// </summary>
		private ListView _CustomerList = new ListView();
		private TextBox _FirstName = new TextBox();
		private TextBox _MiddleName = new TextBox();
		private TextBox _LastName = new TextBox();
		private Button _AddButton = new Button();
		private Button _DeleteButton = new Button();
		private Label _Message = new Label();

		#endregion


		#region Constructors

		public MainView(IMVCManager mvcManager)
		{
			_MVCManager = mvcManager;
			// Controls must exist before WireupEvents runs, because it fills _CustomerList
			// straight away.
			InitializeControls();
			WireupEvents();
		}

		#endregion


		#region Private Methods

		private void InitializeControls()
		{
			Text = "Customers";
			ClientSize = new Size(560, 360);

			_CustomerList.Name = "Customers";
			_CustomerList.Dock = DockStyle.Fill;
			_CustomerList.View = System.Windows.Forms.View.Details;
			_CustomerList.FullRowSelect = true;
			_CustomerList.MultiSelect = false;
			_CustomerList.HideSelection = false;
			_CustomerList.Columns.Add("ID", 60);
			_CustomerList.Columns.Add("Name", 440);

			FlowLayoutPanel fields = new FlowLayoutPanel();
			fields.Dock = DockStyle.Bottom;
			fields.AutoSize = true;
			_FirstName.Name = "FirstName";
			_MiddleName.Name = "MiddleName";
			_LastName.Name = "LastName";
			// Name and Text both become "Add" through the chained assignment.
			_AddButton.Name = _AddButton.Text = "Add";
			_AddButton.Click += new EventHandler(AddButton_Click);
			_DeleteButton.Name = _DeleteButton.Text = "Delete";
			_DeleteButton.Click += new EventHandler(DeleteButton_Click);
			_Message.Name = "Message";
			_Message.AutoSize = true;
			fields.Controls.AddRange(new Control[] {
				NewLabel("First Name:"), _FirstName, NewLabel("Middle Name:"), _MiddleName, NewLabel("Last Name:"), _LastName,
				_AddButton, _DeleteButton, _Message });

			Controls.Add(_CustomerList);
			Controls.Add(fields);
		}

		private Label NewLabel(string text)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			return label;
		}

		private void WireupEvents()
		{
			ICustomerModelReadonly customerModel = GetModel<ICustomerModelReadonly>(MVCNames.Customer);
			customerModel.CustomerDeleted += new EventHandler<ObjectEventArgs<ICustomer>>(customerModel_CustomerDeleted);
			customerModel.CustomerSaved += new EventHandler<ObjectEventArgs<ICustomer>>(customerModel_CustomerSaved);

			// Customers already stored are loaded once here, and later changes arrive only through
			// the two handlers above. IDs whose lookup returns null are skipped.
			foreach (long id in customerModel.GetAllCustomers())
			{
				ICustomer customer = customerModel.GetCustomerByID(id);
				if (customer != null)
					ShowCustomer(customer);
			}
		}

		private void ShowCustomer(ICustomer customer)
		{
			string key = customer.ID.ToString();
			// A saved customer that is already listed gets its name cell updated, so no duplicate
			// row appears. For example, re-saving ID 3 rewrites the row keyed "3".
			if (_CustomerList.Items.ContainsKey(key))
				_CustomerList.Items[key].SubItems[1].Text = Convert.ToString(customer.Name);
			else
				_CustomerList.Items.Add(new ListViewItem(new string[] { key, Convert.ToString(customer.Name) }) { Name = key });
		}

		private void AddButton_Click(object sender, EventArgs e)
		{
			// Whitespace-only first or last names are rejected, while the middle name may be
			// empty. No ID is set on the new customer here.
			if (_FirstName.Text.Trim().Length == 0 || _LastName.Text.Trim().Length == 0)
			{
				_Message.Text = "Please enter a first and last name.";
				return;
			}

			Customer customer = new Customer
			{
				Name = new Name
				{
					FirstName = _FirstName.Text,
					MiddleName = _MiddleName.Text,
					LastName = _LastName.Text
				}
			};
			// The inputs and any earlier message are cleared before the request is sent.
			_FirstName.Text = _MiddleName.Text = _LastName.Text = _Message.Text = string.Empty;

			ICustomerView customerView = GetView<ICustomerView>(MVCNames.Customer);
			// The new row appears only when the model raises CustomerSaved.
			customerView.RequestSaveCustomer(customer);
		}

		private void DeleteButton_Click(object sender, EventArgs e)
		{
			if (_CustomerList.SelectedItems.Count == 0)
				return;

			// The selected item's Name is the ID text written by ShowCustomer, so parsing it
			// recovers the ID.
			long id = long.Parse(_CustomerList.SelectedItems[0].Name);
			ICustomerModelReadonly customerModel = GetModel<ICustomerModelReadonly>(MVCNames.Customer);
			// The customer is read only to put its name in the question. A null lookup ends
			// without asking.
			ICustomer customer = customerModel.GetCustomerByID(id);
			if (customer != null && AreYouSure("Are you sure you want to delete '" + customer.Name + "'?"))
			{
				ICustomerView customerView = GetView<ICustomerView>(MVCNames.Customer);
				customerView.RequestDeleteCustomer(id);
			}
		}

		#endregion


		#region Protected Methods

		/// <summary>
		/// Being virtual, this can be overridden so that it answers without showing a dialog.
		/// </summary>
		protected virtual bool AreYouSure(string msg)
		{
			return MessageBox.Show(this, msg, Text, MessageBoxButtons.YesNo) == DialogResult.Yes;
		}

		#endregion

		void customerModel_CustomerSaved(object sender, ObjectEventArgs<ICustomer> e)
		{
			ShowCustomer(e.Object);
		}
		void customerModel_CustomerDeleted(object sender, ObjectEventArgs<ICustomer> e)
		{
			// The row is found by the same ID key that ShowCustomer used.
			_CustomerList.Items.RemoveByKey(e.Object.ID.ToString());
		}

		#region IViewRetrievable Members
		/// <summary>
		/// All four lookups pass this form as the context of the request.
		/// </summary>
		public bool TryGetView<T>(string viewName, out T targetView)
		{
			return _MVCManager.TryGetView<T>(this, viewName, out targetView);
		}

		public T GetView<T>(string viewName)
		{
			return _MVCManager.GetView<T>(this, viewName);
		}
		#endregion

		#region IModelRetrievable Members
		public bool TryGetModel<T>(string modelName, out T targetModel)
		{
			return _MVCManager.TryGetModel<T>(this, modelName, out targetModel);
		}

		public T GetModel<T>(string modelName)
		{
			return _MVCManager.GetModel<T>(this, modelName);
		}
		#endregion
	}
}
