/*
 * Contract for setting and removing named models, with an event reporting each change.
 */
using System;

namespace DDay.MVC
{
	public interface IModelAssignable
	{
		/* Events */
		event EventHandler<CollectionChangedEventArgs> ModelChanged;

		/* Methods */
    void SetModel(string modelName, object model);
    void RemoveModel(string modelName);
	}
}
