/*
 * Marks a model: adds nothing to IModelRetrievable's lookup members.
 */
namespace DDay.MVC
{
	public interface IModel : IModelRetrievable
	{
	}
}
