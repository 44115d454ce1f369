/*
 * View lookup overloads that take a context checked against restrictions.
 */
namespace DDay.MVC
{
	public interface IContextualViewRetrievable : IViewRetrievable
	{
    bool TryGetView<T>(object context, string viewName, out T targetView);
    T GetView<T>(object context, string viewName);
	}
}
