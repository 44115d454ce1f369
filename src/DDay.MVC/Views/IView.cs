/*
 * Marks a view that can look up both views and models.
 */
namespace DDay.MVC
{
	public interface IView : IViewRetrievable, IModelRetrievable
	{
	}
}
