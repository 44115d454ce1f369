/*
 * Raised when a view name is absent or its value is not of the requested type.
 */
using System;

namespace DDay.MVC
{
	public class ViewNotFoundException : Exception
	{
		/* Class Methods */
    #region Constructors
		public ViewNotFoundException()
		{}

		public ViewNotFoundException(string msg)
			: base("'" + msg + "' View was not found!")
		{}
    #endregion
	}
}
