/*
 * Raised by MVCUtil.RequireRights when a context may not request a type; keeps the name, requested
 * type and context for callers. TryGetModel and TryGetView catch it and return false.
 */
using System;

namespace DDay.MVC
{
  public class ObjectRestrictedException : Exception
  {
    #region Properties
    private string _ObjectName;
    public string ObjectName
    {
      get { return this._ObjectName; }
      protected set { this._ObjectName = value; }
    }

    private Type _RequestedType;
    public Type RequestedType
    {
      get { return this._RequestedType; }
      protected set { this._RequestedType = value; }
    }

    private object _Context;
    public object Context
    {
      get { return this._Context; }
      protected set { this._Context = value; }
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Example: name "Orders" with a null context gives "'Orders' is not accessible from your
    /// current context."; a non-null context puts its type name after "from a".
    /// </summary>
    public ObjectRestrictedException( string objectName, Type requestedType, object context )
      : base( "'" + objectName + "' is not accessible" + (context != null ? " from a " + context.GetType().Name : " from your current context") + "." )
    {
      this.ObjectName = objectName;
      this.RequestedType = requestedType;
      this.Context = context;
    }
    #endregion
  }
}
