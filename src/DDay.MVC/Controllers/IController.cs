/*
 * Controller contract: model and view lookup plus access to the owning manager.
 */
namespace DDay.MVC
{
	public interface IController : IModelRetrievable,  IViewRetrievable
	{
		/* Methods : Public */
    IMVCManager GetManager();
	}
}
