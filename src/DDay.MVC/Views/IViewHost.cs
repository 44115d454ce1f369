/*
 * Exposes the view collection a host currently uses.
 */
namespace DDay.MVC
{
	public interface IViewHost
	{
		/* Properties */
    IViewCollection ViewCollection { get; }
	}
}
