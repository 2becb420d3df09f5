/*
 * Provides one shared resource manager for this module, whose resource sets are all looked up
 * under the base name passed to ResourceManagerBase.
 */
namespace DORVERIO.Developer.Common.App.Services
{
    public sealed class CommonResourceManager : ResourceManagerBase
    {
        #region Instance Variable  

        static readonly CommonResourceManager _instance = new CommonResourceManager();

        public static CommonResourceManager Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion Instance Variable  

        #region Constructor  

        /// <summary>
        /// Private, so Instance is the only way to obtain one.
        /// </summary>
        CommonResourceManager()
            : base("DORVERIO.Developer.Common.App.Properties")
        {
        }

        #endregion Constructor  
    }
}
