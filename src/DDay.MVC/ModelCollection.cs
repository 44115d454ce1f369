/*
 * Stores models by name in a dictionary and raises ModelChanged after each add or remove. Every
 * lookup first asks MVCUtil.RequireRights whether the context may request type T, then returns the
 * value only if the name exists and the value is a T; the context-free overloads pass a null
 * context.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DDay.MVC
{
	public class ModelCollection : IModelCollection
	{
		/* Class Methods */
    #region Constructors
		public ModelCollection()
		{
			_Models = new Dictionary<string, object>();
		}
    #endregion
    
    #region Methods
    protected void OnModelChanged(string modelName, object model, ChangeAction action)
		{
			if (_ModelChanged != null)
				_ModelChanged(this, new CollectionChangedEventArgs(modelName, model, action));
		}
    #endregion
    
    #region Methods : Public
    public virtual bool ContainsModel(string modelName)
		{
			return _Models.ContainsKey(modelName);
		}
    #endregion

		/* Properties */
    #region IModelCollection Members
    public virtual IEnumerable Items
    {
      // Items and Names return the dictionary's live Values and Keys, so changing the collection
      // while enumerating them throws InvalidOperationException.
      get { return _Models.Values; }
    }

    public virtual IEnumerable Names
    {
      get { return _Models.Keys; }
    }
    #endregion
    
		#region _Models
		private Dictionary<string, object> _Models;
		#endregion

    #region ModelChanged
    private EventHandler<CollectionChangedEventArgs> _ModelChanged;
    public event EventHandler<CollectionChangedEventArgs> ModelChanged
    {
      add { _ModelChanged += value; }
      remove { _ModelChanged -= value; }
    }
    #endregion
		
    /* Functions */
    #region IModelCollection Members
    public virtual void SetModel(string modelName, object model)
    {
      // Removing first means a replacement raises Removed for the old value then Added for the new
      // one, even for the same object: SetModel("a", x) twice gives Added(a, x), Removed(a, x),
      // Added(a, x).
      this.RemoveModel(modelName);
      _Models[modelName] = model;
      this.OnModelChanged(modelName, model, ChangeAction.Added);
    }

    public virtual void RemoveModel(string modelName)
    {
      if (this.ContainsModel(modelName))
      {
        // The value is read before removal so the Removed event can carry it.
        object model = _Models[modelName];
        _Models.Remove(modelName);
        this.OnModelChanged(modelName, model, ChangeAction.Removed);
      }
    }

    public bool TryGetModel<T>(string modelName, out T targetModel)
    {
      return this.TryGetModel<T>(null, modelName, out targetModel);
    }

    public virtual T GetModel<T>(string modelName)
    {
      return this.GetModel<T>(null, modelName);
    }
    #endregion
    
    #region IContextualModelRetrievable Members
    public bool TryGetModel<T>(object context, string modelName, out T targetModel)
    {
      // Only ObjectRestrictedException is swallowed; InvalidContextException and null-name errors
      // still propagate.
      try 
      {
        MVCUtil.RequireRights<T>(context, modelName);
        // A name mapped to null fails the is T test and is reported as missing.
        if (this.ContainsModel(modelName) && _Models[modelName] is T)
        {
          targetModel = (T)_Models[modelName];
          return true;
        }
      }
      catch (ObjectRestrictedException) {}
      targetModel = default(T);
      return false;
    }

    public T GetModel<T>(object context, string modelName)
    {
      MVCUtil.RequireRights<T>(context, modelName);
      if (this.ContainsModel(modelName) && _Models[modelName] is T)
        return (T)_Models[modelName];
      else
        throw new ModelNotFoundException(modelName);
    }
    #endregion
	}
}
