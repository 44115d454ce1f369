/*
 * Keeps a controller's models and views wired to an IMVCManager and gives it model and view
 * lookups. The constructor builds two handlers, then sets the manager, whose setter subscribes
 * them to the manager's ModelChanged and ViewChanged events and wires every object already
 * present. Each later Added or Removed event goes through the handlers to OnModelChanged or
 * OnViewChanged. It then reaches the Internal methods, which record objects in _WiredUpModels and
 * _WiredUpViews so the overridable Wireup and Teardown hooks run at most once per object until it
 * is torn down. Lookups go to the manager with this controller as context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DDay.MVC
{
	public class ControllerBase : IController, INotifyPropertyChanged
	{
		/* Class Methods */
    #region Constructors
		public ControllerBase(IMVCManager mvcManager)
		{
			// Initialize must come first: the setter subscribes _ViewCollectionChanged and
			// _ModelCollectionChanged, and while they are still null that subscription adds
			// nothing, so no later change would reach this controller.
			this.Initialize();
      this.MVCManager = mvcManager;
		}
		
		private void Initialize()
		{
			_ViewCollectionChanged = new EventHandler<CollectionChangedEventArgs>(this._ViewCollection_ViewChanged);
			_ModelCollectionChanged = new EventHandler<CollectionChangedEventArgs>(this._ModelCollection_ModelChanged);
		}
    #endregion
    
    #region Methods : Public
    public IMVCManager GetManager()
    {
      return this.MVCManager;
    }
    #endregion

    #region Methods : Protected
    /// <summary>
    /// The name argument is unused here but reaches overrides; an override that skips the base call
    /// also skips the wired-list bookkeeping.
    /// </summary>
    protected virtual void OnViewChanged(string name, object obj, ChangeAction action)
    {
      switch (action)
      {
        case ChangeAction.Added:
          this.InternalWireupView(obj);
          break;
        case ChangeAction.Removed:
          this.InternalTeardownView(obj);
          break;
      }
    }

    protected virtual void OnModelChanged(string name, object obj, ChangeAction action)
    {
      switch (action)
      {
        case ChangeAction.Added:
          this.InternalWireupModel(obj);
          break;
        case ChangeAction.Removed:
          this.InternalTeardownModel(obj);
          break;
      }
    }
    
    /// <summary>
    /// Override points, empty here; each runs when an object enters or leaves the wired lists.
    /// </summary>
    protected virtual void WireupView(object view)
    {
    }

    protected virtual void TeardownView(object view)
    {
    }
    
    protected virtual void WireupModel(object model)
    {
    }

    protected virtual void TeardownModel(object model)
    {
    }
    #endregion
    
    #region Methods : Internal
    /// <summary>
    /// Tracking is by object, not by name: the same view set under two names is wired once, and the
    /// first Removed for either name tears it down.
    /// </summary>
    private void InternalWireupView(object view)
    {
      if (!_WiredUpViews.Contains(view))
      {
        _WiredUpViews.Add(view);
        this.WireupView(view);
      }
    }
    
    private void InternalTeardownView(object view)
    {
      if (_WiredUpViews.Contains(view))
      {
        _WiredUpViews.Remove(view);
        this.TeardownView(view);
      }
    }
    
    private void InternalWireupModel(object model)
    {
      if (!_WiredUpModels.Contains(model))
      {
        _WiredUpModels.Add(model);
        this.WireupModel(model);
      }
    }
    
    private void InternalTeardownModel(object model)
    {
      if (_WiredUpModels.Contains(model))
      {
        _WiredUpModels.Remove(model);
        this.TeardownModel(model);
      }
    }
    #endregion

    #region Notifications
    /// <summary>
    /// e.Key is the entry name from the collection; there names are Dictionary keys, which cannot
    /// be null.
    /// </summary>
    private void _ViewCollection_ViewChanged(object sender, CollectionChangedEventArgs e)
    {
      this.OnViewChanged(e.Key.ToString(), e.Object, e.Action);
    }
    private void _ModelCollection_ModelChanged(object sender, CollectionChangedEventArgs e)
    {
      this.OnModelChanged(e.Key.ToString(), e.Object, e.Action);
    }
    #endregion

		/* Properties */
		#region MVCManager
		private IMVCManager _MVCManager;
		private IMVCManager MVCManager
		{
			get { return _MVCManager; }
			// Replacing the manager tears down all of the old manager's objects and unsubscribes
			// before switching, so no hook fires for the old manager afterwards; a null value only
			// detaches.
			set
			{
				if (_MVCManager != null)
				{
					foreach (object obj in _MVCManager.ModelCollection.Items)
						this.InternalTeardownModel(obj);
					foreach (object obj in _MVCManager.ViewCollection.Items)
						this.InternalTeardownView(obj);
					_MVCManager.ViewChanged -= _ViewCollectionChanged;
					_MVCManager.ModelChanged -= _ModelCollectionChanged;
				}
				_MVCManager = value;
				// Models are wired before views; objects already in the wired lists are left
				// untouched by the Contains checks.
				if (_MVCManager != null)
				{
					_MVCManager.ViewChanged += _ViewCollectionChanged;
					_MVCManager.ModelChanged += _ModelCollectionChanged;
					foreach (object obj in _MVCManager.ModelCollection.Items)
						this.InternalWireupModel(obj);
					foreach (object obj in _MVCManager.ViewCollection.Items)
						this.InternalWireupView(obj);
				}
			}
		}
		#endregion

		#region _WiredUpViews
		private List<object> _WiredUpViews = new List<object>();
		#endregion

		#region _WiredUpModels
		private List<object> _WiredUpModels = new List<object>();
		#endregion

		#region _ViewCollectionChanged
		private EventHandler<CollectionChangedEventArgs> _ViewCollectionChanged;
		#endregion

		#region _ModelCollectionChanged
		private EventHandler<CollectionChangedEventArgs> _ModelCollectionChanged;
		#endregion
    
    #region PropertyChanged
    private PropertyChangedEventHandler _PropertyChangedEH;
    public event PropertyChangedEventHandler PropertyChanged
    {
      add { _PropertyChangedEH += value; }
      remove { _PropertyChangedEH -= value; }
    }
    
    protected void OnPropertyChanged(string propName)
    {
      if (_PropertyChangedEH != null)
      {
        _PropertyChangedEH(this, new PropertyChangedEventArgs(propName));
      }
    }
    #endregion

    /* Functions */
    #region IModelRetrievable Members
    public bool TryGetModel<T>(string modelName, out T targetModel)
    {
      // This controller is the context, and MVCUtil.RequireRights returns at once for an
      // IController, so controllers can fetch restricted types; with no manager the result is
      // false and a default value.
      if (this.MVCManager != null)
        return this.MVCManager.TryGetModel<T>(this, modelName, out targetModel);
      else
      {
        targetModel = default(T);
        return false;
      }
    }

    /// <summary>
    /// Without a manager the exception carries no model name.
    /// </summary>
    public T GetModel<T>(string modelName)
    {
      if (this.MVCManager != null)
        return this.MVCManager.GetModel<T>(this, modelName);
      else
        throw new ModelNotFoundException();
    }
    #endregion

    #region IViewRetrievable Members
    public bool TryGetView<T>(string viewName, out T targetView)
    {
      if (this.MVCManager != null)
        return this.MVCManager.TryGetView<T>(this, viewName, out targetView);
      else
      {
        targetView = default(T);
        return false;
      }
    }

    public T GetView<T>(string viewName)
    {
      if (this.MVCManager != null)
        return this.MVCManager.GetView<T>(this, viewName);
      else
        throw new ViewNotFoundException();
    }
    #endregion
		
	}
}
