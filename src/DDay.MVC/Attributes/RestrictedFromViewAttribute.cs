/*
 * Marker attribute: MVCUtil.RequireRights lets only IModel or IController contexts request types
 * carrying it.
 */
using System;

namespace DDay.MVC
{
	[AttributeUsage( AttributeTargets.Interface | AttributeTargets.Class )]
	public class RestrictedFromViewAttribute : Attribute
	{
		/* Class Methods */
    #region Constructors
		public RestrictedFromViewAttribute()
		{ }
    #endregion
	}
}
