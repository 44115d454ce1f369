/*
 * Marks context types that MVCUtil.RequireRights lets request any model or view.
 */
using System;

namespace DDay.MVC
{
	public class UnrestrictedMVCAccessAttribute : Attribute
	{
		/* Class Methods */
    #region Constructors
		public UnrestrictedMVCAccessAttribute()
		{ }
    #endregion
	}
}
