/*
 * Lookup overloads that take a context checked against type restrictions.
 */
namespace DDay.MVC
{
	public interface IContextualModelRetrievable : IModelRetrievable
	{
    bool TryGetModel<T>(object context, string modelName, out T targetModel);
    T GetModel<T>(object context, string modelName);
	}
}
