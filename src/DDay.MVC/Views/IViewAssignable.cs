/*
 * Contract for setting and removing named views, with an event reporting each change.
 */
using System;

namespace DDay.MVC
{
	public interface IViewAssignable
	{
    /* Events */
    event EventHandler<CollectionChangedEventArgs> ViewChanged;

    /* Methods */
    void SetView(string viewName, object view);
    void RemoveView(string viewName);
	}
}
