/*
 * Raised when a model name is absent or holds a value not of the requested type.
 */
using System;

namespace DDay.MVC
{
	public class ModelNotFoundException : Exception
	{
		/* Class Methods */
		#region Constructors
		public ModelNotFoundException()
		{}

		public ModelNotFoundException(string msg)
			: base("'" + msg + "' Model was not found!")
		{}
		#endregion
	}
}
