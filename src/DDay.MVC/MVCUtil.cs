/*
 * Decides whether a context may request an object of a given type, sorting types into static lists
 * by their restriction attributes as they are first seen. RequireRights returns when access is
 * allowed and throws otherwise; the collections call it before every lookup.
 */
using System;
using System.Collections.Generic;

namespace DDay.MVC
{
  public static class MVCUtil
  {
    static MVCUtil()
    {
      _CachedTypes = new List<Type>();
      _RestrictedFromViewTypes = new List<Type>();
      _RestrictedFromModelTypes = new List<Type>();
      _UnrestrictedMVCAccessTypes = new List<Type>();
    }

    #region Functions
    private static void CacheType( Type type )
    {
      // Inherited attributes count, since GetCustomAttributes is called with true.
      object[] attributes = type.GetCustomAttributes( true );
      foreach ( object attribute in attributes )
      {
        if ( attribute is RestrictedFromViewAttribute )
          _RestrictedFromViewTypes.Add( type );
        if ( attribute is RestrictedFromModelAttribute )
          _RestrictedFromModelTypes.Add( type );
        if ( attribute is UnrestrictedMVCAccessAttribute )
          _UnrestrictedMVCAccessTypes.Add( type );

        _CachedTypes.Add(type);
      }
    }

    /// <summary>
    /// Example: T marked RestrictedFromView with a null context: not a controller or manager, no
    /// context type, T is restricted from views and the context is not IModel, so
    /// ObjectRestrictedException is thrown.
    /// </summary>
    public static void RequireRights<T>(object context, string objectName)
    {
      // Controllers bypass every check; the manager itself is not accepted as a context.
      if ( context is IController )
        return;
      if ( context is IMVCManager )
        throw new InvalidContextException( context );

      Type cType = null;
      // A Type is accepted in place of an instance, so typeof(X) works as a context; a null
      // context has no type and skips the unrestricted check.
      if ( context is Type )
        cType = (Type)context;
      else if ( context != null )
        cType = context.GetType();

      if ( cType != null )
      {
        if ( !_CachedTypes.Contains( cType ) )
          CacheType( cType );

        if ( _UnrestrictedMVCAccessTypes.Contains( cType ) )
          return;
      }

      Type objType = typeof( T );
      if ( !_CachedTypes.Contains( objType ) )
        CacheType( objType );

      // Only the requested type T is checked, not the runtime type of the stored object.
      if ( _RestrictedFromViewTypes.Contains( objType ) )
      {
        if ( context == null || (!( context is IModel ) && !(context is IController)) )
          throw new ObjectRestrictedException( objectName, typeof( T ), context );
      }

      if ( _RestrictedFromModelTypes.Contains( objType ) )
      {
        if ( context is IModel )
          throw new ObjectRestrictedException( objectName, typeof( T ), context );
      }
    }
    #endregion

    #region Cached Variables
    private static List<Type> _CachedTypes;
    private static List<Type> _RestrictedFromViewTypes;
    private static List<Type> _RestrictedFromModelTypes;
    private static List<Type> _UnrestrictedMVCAccessTypes;
    #endregion
  }
}
