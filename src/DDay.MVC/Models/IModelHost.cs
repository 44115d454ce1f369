/*
 * Exposes the model collection a host currently uses.
 */
namespace DDay.MVC
{
	public interface IModelHost
	{
		/* Properties */
    IModelCollection ModelCollection { get; }
	}
}
