namespace DDay.MVC
{
  /// <remarks>
  /// Both Controller and MVCManager implement IViewRetrievable.  This allows requesting views from a Controller or 
  /// from MVCManager.Current.
  /// </remarks>
  public interface IViewRetrievable
  {
    /// <summary>
    /// ViewCollection passes a null context here, so view-restricted types are refused.
    /// </summary>
    bool TryGetView<T>(string viewName, out T targetView);
    T GetView<T>(string viewName);
  }
}
