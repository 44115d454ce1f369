/*
 * Model store contract: named lookup with context, plus enumeration of values and names.
 */
using System.Collections;

namespace DDay.MVC
{
	public interface IModelCollection : IModelAssignable, IContextualModelRetrievable
	{
		/* Methods : Public */
    bool ContainsModel(string modelName);
		IEnumerable Items { get; }
		IEnumerable Names { get; }
	}
}
