/*
 * View store contract: named lookup with context, plus enumeration of values and names.
 */
using System.Collections;

namespace DDay.MVC
{
	public interface IViewCollection : IViewAssignable, IContextualViewRetrievable
	{
		/* Methods : Public */
    bool ContainsView(string viewName);
		IEnumerable Items { get; }
		IEnumerable Names { get; }
	}
}
