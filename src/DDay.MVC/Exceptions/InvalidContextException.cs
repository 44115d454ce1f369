/*
 * Raised when an IMVCManager is passed as a lookup context; the message names its type.
 */
using System;

namespace DDay.MVC
{
  public class InvalidContextException : Exception
  {
    public InvalidContextException( object context )
      : base("The context was invalid; you cannot use '" + context.GetType().Name + "' as a context.")
    {

    }
  }
}
