namespace DDay.MVC
{
  /// <remarks>
  /// Both Controller and MVCManager implement IModelRetrievable.  This allows requesting models from a Controller or 
  /// from MVCManager.Current.
  /// </remarks>
  public interface IModelRetrievable
  {
    /* Methods : Public */
    bool TryGetModel<T>(string modelName, out T targetModel);
    /// <summary>
    /// ModelCollection passes a null context here, so view-restricted types are refused.
    /// </summary>
    T GetModel<T>(string modelName);
  }
}
