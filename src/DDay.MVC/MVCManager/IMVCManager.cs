/*
 * Manager contract: assign, look up and host models and views, with layered state.
 */
namespace DDay.MVC
{
	public interface IMVCManager : IViewAssignable, IContextualViewRetrievable, IViewHost, IModelAssignable, IContextualModelRetrievable, IModelHost
	{
		/* Methods : Public */
		void PushState();
		void PopState();
	}
}
