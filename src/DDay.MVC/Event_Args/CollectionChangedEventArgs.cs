/*
 * Event data for collection changes: the collections put the entry name in Key, the stored object
 * in Object and Added or Removed in Action; for Removed, Object is the value that was taken out.
 */
using System;

namespace DDay.MVC
{
	public class CollectionChangedEventArgs : EventArgs
	{
		/* Class Methods */
		#region Constructors
		public CollectionChangedEventArgs(object key, object obj, ChangeAction action)
		{
			this.Key = key;
			this.Object = obj;
			this.Action = action;
		}
		#endregion

		/* Properties */
		#region Key
		private object _Key;
		
		public virtual object Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		#endregion

		#region Object
		private object _Object;
		
		public virtual object Object
		{
			get { return _Object; }
			set { _Object = value; }
		}
		#endregion

		#region Action
		private ChangeAction _Action;
		
		public virtual ChangeAction Action
		{
			get { return _Action; }
			set { _Action = value; }
		}
		#endregion
	}
}
