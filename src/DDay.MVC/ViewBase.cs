/*
 * Base view that looks up views and models through its manager, passing itself as context so
 * MVCUtil.RequireRights judges each request by this view's type.
 */
namespace DDay.MVC
{
	public class ViewBase : IView
	{
		/* Class Methods */
		#region Constructors
		public ViewBase(IMVCManager mvcManager)
		{
			this.MVCManager = mvcManager;
		}
		#endregion

		/* Properties */
		#region MVCManager
		private IMVCManager _MVCManager;
		private IMVCManager MVCManager
		{
			get { return _MVCManager; }
			set { _MVCManager = value; }
		}
		#endregion

    /* Functions */
    #region IViewRetrievable Members
    public bool TryGetView<T>(string viewName, out T targetView)
    {
      return this.MVCManager.TryGetView<T>(this, viewName, out targetView);
    }

    public T GetView<T>(string viewName)
    {
      return this.MVCManager.GetView<T>(this, viewName);
    }
    #endregion

    #region IModelRetrievable Members
    /// <summary>
    /// Model lookups also go through the manager with this view as context, so the same restriction
    /// checks apply as for views.
    /// </summary>
    public bool TryGetModel<T>(string modelName, out T targetModel)
    {
      return this.MVCManager.TryGetModel<T>(this, modelName, out targetModel);
    }

    public T GetModel<T>(string modelName)
    {
      return this.MVCManager.GetModel<T>(this, modelName);
    }
    #endregion
  }
}
