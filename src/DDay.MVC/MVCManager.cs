/*
 * Holds models and views in layers: two static stacks of collections, shared by every MVCManager
 * instance, whose top entries are the current ModelCollection and ViewCollection. PushState copies
 * the top layer into a new one; PopState discards the top layer and returns to the one beneath.
 * The manager attaches its private handlers only to the top collections and re-raises their
 * changes through its own ModelChanged and ViewChanged events, which ControllerBase listens to.
 * Set, remove and get calls go straight to the top collections; the constructor pushes a layer, so
 * each new instance adds one.
 */
using System;
using System.Collections.Generic;

namespace DDay.MVC
{
	public class MVCManager : IMVCManager
	{
		/* Class Methods */
    #region Constructors
	    public MVCManager()
	    {
		    // The forwarding handlers must exist before PushState, which attaches _ModelChangedEH
		    // and _ViewChangedEH to the new collections.
		    _ModelChangedEH += new EventHandler<CollectionChangedEventArgs>( ModelCollection_ModelChanged );
		    _ViewChangedEH += new EventHandler<CollectionChangedEventArgs>( ViewCollection_ViewChanged );
		    PushState();
	    }
    #endregion

    #region Functions
    /// <summary>
    /// Re-raises the collection's event with this manager as sender and the same event args.
    /// </summary>
    private void ViewCollection_ViewChanged( object sender, CollectionChangedEventArgs e )
    {
      if ( _ViewChanged != null )
        _ViewChanged( this, e );
    }
    private void ModelCollection_ModelChanged( object sender, CollectionChangedEventArgs e )
    {
      if ( _ModelChanged != null )
        _ModelChanged( this, e );
    }

		#region Methods : Class
    public static MVCManager Current
    {
      get
      {
        if (_Instance == null)
          _Instance = new MVCManager();
        return _Instance;
      }
    }
		#endregion

    public static void Push()
    {
      MVCManager.Current.PushState();
    }
    
    public static void Pop()
    {
      MVCManager.Current.PopState();
    }
        
		#region Methods : Public
    /// <summary>
    /// The new collections are subscribed before copying, so each copied entry raises Added through
    /// this manager; the previous top is unsubscribed, so only the newest layer reports changes.
    /// Entries are shared by reference, not cloned. Example: top {"a": x} gets a new top {"a": x}
    /// and one Added(a, x) event, which ControllerBase ignores if x is already wired.
    /// </summary>
    public void PushState()
    {
      // Peek only when non-empty: on the constructor's first call both stacks are empty and
      // nothing is copied.
      IModelCollection lastModelCollection = _Models.Count > 0 ? _Models.Peek() : null;
      IViewCollection lastViewCollection = _Views.Count > 0 ? _Views.Peek() : null;
      IModelCollection newModelCollection = new ModelCollection();
      IViewCollection newViewCollection = new ViewCollection();

      newModelCollection.ModelChanged += this._ModelChangedEH;
      newViewCollection.ViewChanged += this._ViewChangedEH;
      
      if ( lastModelCollection != null )
      {
        lastModelCollection.ModelChanged -= this._ModelChangedEH;
        foreach (string name in lastModelCollection.Names)
          newModelCollection.SetModel(name,lastModelCollection.GetModel<object>(name));
      }

      if ( lastViewCollection != null )
      {
        lastViewCollection.ViewChanged -= this._ViewChangedEH;
        foreach (string name in lastViewCollection.Names)
          newViewCollection.SetView(name,lastViewCollection.GetView<object>(name));
      }

      _Models.Push(newModelCollection);
      _Views.Push(newViewCollection);
    }
    
    /// <summary>
    /// Example: with layers base {"a": x} and top {"a": y}, popping drops the top and subscribes to
    /// base, and because "a" maps to a different object there, x is set again under "a", raising
    /// Removed(a, x) then Added(a, x) so listeners wire x. Names found only in the popped layer
    /// raise nothing.
    /// </summary>
    public void PopState()
    {
      IModelCollection lastModelCollection = _Models.Count > 0 ? _Models.Pop() : null;
      IViewCollection lastViewCollection = _Views.Count > 0 ? _Views.Pop() : null;
      
      // Popping the last layer would leave the stacks empty, so a fresh empty layer is pushed and
      // Peek below has a top; popping with one layer therefore leaves no models or views.
      if (_Models.Count == 0 || _Views.Count == 0)
        PushState();
          
      IModelCollection newModelCollection = _Models.Peek();
      IViewCollection newViewCollection = _Views.Peek();
      
      newModelCollection.ModelChanged += this._ModelChangedEH;
      newViewCollection.ViewChanged += this._ViewChangedEH;
      
      if ( lastModelCollection != null )
      {
        lastModelCollection.ModelChanged -= this._ModelChangedEH;
        foreach (string name in lastModelCollection.Names)
        {
          if (newModelCollection.ContainsModel(name) && !Object.ReferenceEquals(lastModelCollection.GetModel<object>(name),newModelCollection.GetModel<object>(name)))
            newModelCollection.SetModel(name,newModelCollection.GetModel<object>(name));
        }
      }

      if ( lastViewCollection != null )
      {
        lastViewCollection.ViewChanged -= this._ViewChangedEH;
        foreach (string name in lastViewCollection.Names)
        {
          if (newViewCollection.ContainsView(name) && !Object.ReferenceEquals(lastViewCollection.GetView<object>(name),newViewCollection.GetView<object>(name)))
            newViewCollection.SetView(name,newViewCollection.GetView<object>(name));
        }
      }
    }
		#endregion
    #endregion

		/* Properties */
    #region ModelCollection
    public IModelCollection ModelCollection
    {
      get { return _Models.Peek(); }
      // Replaces the top layer in place and moves the forwarding handler to the new collection; no
      // Added or Removed events are raised for the entries of either collection, so listeners are
      // not rewired.
      set
      {
        _Models.Pop().ModelChanged -= this._ModelChangedEH;
        value.ModelChanged += this._ModelChangedEH;
        _Models.Push( value );
      }
    }
    #endregion

    #region ViewCollection
    public IViewCollection ViewCollection
    {
      get { return _Views.Peek(); }
      set
      {
        _Views.Pop().ViewChanged -= this._ViewChangedEH;
        value.ViewChanged += this._ViewChangedEH;
        _Views.Push( value );
      }
    }
    #endregion

    #region _Instance
    private static MVCManager _Instance;
    #endregion

		#region _Views
		/// <summary>
		/// Static, so all MVCManager instances share one stack of view layers; the top is the
		/// current view collection.
		/// </summary>
		private static Stack<IViewCollection> _Views = new Stack<IViewCollection>();
		#endregion

		#region _Models
		/// <summary>
		/// Shared model layers, kept in step with _Views by PushState and PopState.
		/// </summary>
		private static Stack<IModelCollection> _Models = new Stack<IModelCollection>();
		#endregion
    
    #region ModelChanged
    /// <summary>
    /// _ModelChangedEH is the handler this manager attaches to collections; _ModelChanged holds
    /// outside subscribers of ModelChanged.
    /// </summary>
    private EventHandler<CollectionChangedEventArgs> _ModelChangedEH;
    private EventHandler<CollectionChangedEventArgs> _ModelChanged;
    public event EventHandler<CollectionChangedEventArgs> ModelChanged
    {
      add { _ModelChanged += value; }
      remove { _ModelChanged -= value; }
    }
    #endregion
    
    #region ViewChanged
    private EventHandler<CollectionChangedEventArgs> _ViewChangedEH;
    private EventHandler<CollectionChangedEventArgs> _ViewChanged;
    public event EventHandler<CollectionChangedEventArgs> ViewChanged
    {
      add { _ViewChanged += value; }
      remove { _ViewChanged -= value; }
    }
    #endregion
    
    /* Functions */
    #region IModelAssignable Members
    public void SetModel(string modelName, object model)
    {
      // Acts on the top layer only; lower layers keep their values, which PopState brings back.
      this.ModelCollection.SetModel(modelName, model);
    }

    public void RemoveModel(string modelName)
    {
      this.ModelCollection.RemoveModel(modelName);
    }
    #endregion

    #region IModelRetrievable Members
    /// <summary>
    /// ModelCollection passes a null context for these overloads, so types marked
    /// RestrictedFromView cannot be fetched this way: GetModel throws ObjectRestrictedException and
    /// TryGetModel returns false.
    /// </summary>
    public bool TryGetModel<T>(string modelName, out T targetModel)
    {
      return ModelCollection.TryGetModel<T>(modelName, out targetModel);
    }

    public T GetModel<T>(string modelName)
    {
      return ModelCollection.GetModel<T>(modelName);
    }
    #endregion

    #region IContextualModelRetrievable Members
    /// <summary>
    /// The context is checked by MVCUtil.RequireRights in the collection; passing an IMVCManager
    /// throws InvalidContextException.
    /// </summary>
    public bool TryGetModel<T>(object context, string modelName, out T targetModel)
    {
      return ModelCollection.TryGetModel<T>(context, modelName, out targetModel);
    }

    public T GetModel<T>(object context, string modelName)
    {
      return ModelCollection.GetModel<T>(context, modelName);
    }
    #endregion

    #region IViewAssignable Members
    public void SetView(string viewName, object view)
    {
      this.ViewCollection.SetView(viewName, view);
    }

    public void RemoveView(string viewName)
    {
      this.ViewCollection.RemoveView(viewName);
    }
    #endregion

    #region IViewRetrievable Members
    public bool TryGetView<T>(string viewName, out T targetView)
    {
      return ViewCollection.TryGetView<T>(viewName, out targetView);
    }

    public T GetView<T>(string viewName)
    {
      return ViewCollection.GetView<T>(viewName);
    }
    #endregion

    #region IContextualViewRetrievable Members
    public bool TryGetView<T>(object context, string viewName, out T targetView)
    {
      return ViewCollection.TryGetView<T>(context, viewName, out targetView);
    }

    public T GetView<T>(object context, string viewName)
    {
      return ViewCollection.GetView<T>(context, viewName);
    }
    #endregion
	}
}
