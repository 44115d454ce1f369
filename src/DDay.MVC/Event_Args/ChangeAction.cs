/*
 * Kind of change a model or view collection reports through its event.
 */
namespace DDay.MVC
{
	public enum ChangeAction
	{
		Added,
		Removed
	}
}
