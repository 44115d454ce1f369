/*
 * Stores views by name in a dictionary and raises ViewChanged after each add or remove. Lookups
 * pass the context and type T to MVCUtil.RequireRights, then return the value only if the name
 * exists and holds a T; the overloads without a context use null.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DDay.MVC
{
	public class ViewCollection : IViewCollection
	{
		/* Class Methods */
    #region Constructors
		public ViewCollection()
		{
			_Views = new Dictionary<string,object>();
		}
    #endregion
    
    #region Methods
    protected void OnViewChanged(string viewName, object view, ChangeAction action)
		{
			if (_ViewChanged != null)
				_ViewChanged(this, new CollectionChangedEventArgs(viewName, view, action));
		}
    #endregion
    
		#region Methods : Public
		public virtual bool ContainsView(string viewName)
		{
			return _Views.ContainsKey(viewName);
		}
    #endregion
    
		/* Properties */
    #region IViewCollection Members
    public virtual IEnumerable Items
    {
      // Live dictionary views: modifying the collection while enumerating Items or Names throws
      // InvalidOperationException.
      get { return _Views.Values; }
    }

    public virtual IEnumerable Names
    {
      get { return _Views.Keys; }
    }
    #endregion
    
		#region _Views
		private Dictionary<string,object> _Views;
		#endregion
		
    #region ViewChanged
    private EventHandler<CollectionChangedEventArgs> _ViewChanged;
    public event EventHandler<CollectionChangedEventArgs> ViewChanged
    {
      add { _ViewChanged += value; }
      remove { _ViewChanged -= value; }
    }
    #endregion
    
    /* Functions */
    #region IViewCollection Members
    public virtual void SetView(string viewName, object view)
    {
      // Replacing a name raises Removed for the old view before Added for the new one, so
      // listeners can tear down before wiring.
      this.RemoveView(viewName);
      _Views[viewName] = view;
      this.OnViewChanged(viewName, view, ChangeAction.Added);
    }

    public virtual void RemoveView(string viewName)
    {
      if (this.ContainsView(viewName))
      {
        // Read before removal so the Removed event can report the old view.
        object view = _Views[viewName];
        _Views.Remove(viewName);
        this.OnViewChanged(viewName, view, ChangeAction.Removed);
      }
    }

    public virtual bool TryGetView<T>(string viewName, out T targetView)
    {
      return TryGetView<T>(null, viewName, out targetView);
    }

    public virtual T GetView<T>(string viewName)
    {
      return GetView<T>(null, viewName);
    }
    #endregion
    
    #region IContextualViewRetrievable Members
    public virtual bool TryGetView<T>(object context, string viewName, out T targetView)
    {
      // A refused type yields false; InvalidContextException and null-name errors are not caught.
      try 
      {
        MVCUtil.RequireRights<T>(context, viewName);
        // A name mapped to null fails the is T test and counts as not found.
        if (this.ContainsView(viewName) && _Views[viewName] is T)
        {
          targetView = (T)_Views[viewName];
          return true;
        }
      }
      catch (ObjectRestrictedException) {}
      targetView = default(T);
      return false;
    }

    public virtual T GetView<T>(object context, string viewName)
    {
      MVCUtil.RequireRights<T>(context, viewName);
      if (this.ContainsView(viewName) && _Views[viewName] is T)
        return (T)_Views[viewName];
      else
        throw new ViewNotFoundException(viewName);
    }
    #endregion
	}
}
