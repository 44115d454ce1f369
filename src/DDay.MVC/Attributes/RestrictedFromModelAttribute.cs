/*
 * Marker attribute: MVCUtil.RequireRights refuses requests for types carrying it from an IModel
 * context.
 */
using System;

namespace DDay.MVC
{
	[AttributeUsage( AttributeTargets.Interface | AttributeTargets.Class )]
	public class RestrictedFromModelAttribute : Attribute
	{
		/* Class Methods */
    #region Constructors
		public RestrictedFromModelAttribute()
		{ }
    #endregion
	}
}
