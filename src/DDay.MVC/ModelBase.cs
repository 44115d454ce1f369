/*
 * Base model that looks up other models through its manager, passing itself as an IModel context
 * so types marked RestrictedFromModel are refused.
 */
namespace DDay.MVC
{
	public class ModelBase : IModel
	{
		#region Constructors
		/* Class Methods */
		public ModelBase(IMVCManager mvcManager)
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
    #region IModelRetrievable Members
    public bool TryGetModel<T>(string modelName, out T targetModel)
    {
      // A restricted type makes this return false instead of throwing.
      return this.MVCManager.TryGetModel<T>(this, modelName, out targetModel);
    }

    public T GetModel<T>(string modelName)
    {
      return this.MVCManager.GetModel<T>(this, modelName);
    }
    #endregion
  }
}
