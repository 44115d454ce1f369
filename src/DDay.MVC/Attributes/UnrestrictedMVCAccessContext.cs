/*
 * Ready-made context whose type carries UnrestrictedMVCAccess, so passing it skips restriction
 * checks.
 */
namespace DDay.MVC
{
	[UnrestrictedMVCAccess]
	public class UnrestrictedMVCAccessContext
	{
		/* Class Methods */
    #region Constructors
		public UnrestrictedMVCAccessContext()
		{ }
    #endregion
	}
}
