/*
 * Provides one shared lookup for images, icons and strings that first asks an
 * application-registered manager and falls back to the common manager. The instance is built when
 * the type is first used. Its constructor sets the UI culture of the current thread and installs
 * the DevExpress localizer. Init registers the instance with the data and explorer infrastructure
 * services.
 */
using DORVERIO.Developer.Common.App.Properties;
using DORVERIO.Developer.Common.App.Services.ResourceManagers;
using System;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace DORVERIO.Developer.Common.App.Services
{
    public class ResourceService : IResourceManager
    {
        /// <summary>
        /// Created by the static initializer, so the constructor runs once, on the thread that
        /// first touches the type.
        /// </summary>
        private static readonly ResourceService _resourceManager = new ResourceService();

        private IResourceManager _appResourceManager;

        private ResourceService()
        {
            // Only the current thread's UI culture changes; CreateSpecificCulture turns a neutral
            // name such as "de" into a specific one such as "de-DE".
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(GlobalStateManager.CurrentLanguage);                      

            LocalizerService localizer = new LocalizerService();
            // Makes DevExpress controls take their texts from LocalizerService.
            Localizer.Active = localizer;
        }

        public static ResourceService Manager
        {
            get { return _resourceManager; }
        }

        public void Init()
        {
            Infrastructure.Data.Services.ResourceService.RegisterService(this);
            Infrastructure.Explorer.Services.ResourceService.RegisterService(this);
        }

        #region Public Methods
        /// <summary>
        /// A later call replaces the earlier manager; passing null reverts lookups to the common
        /// manager.
        /// </summary>
        public void Register(IResourceManager manager)
        {
            _appResourceManager = manager;
        }

        #endregion

        #region  Properties
        protected static IResourceManager CommonManager
        {
            get { return CommonResourceManager.Instance; }
        }

        protected IResourceManager AppManager
        {
            // With no application manager registered this is the common manager, so a miss queries
            // the common manager twice.
            get { return _appResourceManager ?? CommonManager; }
        }

        #endregion

        #region IResourceManager members

        /// <summary>
        /// Application manager first; a null result falls back to the common manager, which may
        /// also return null. The other image and icon overloads follow the same chain.
        /// </summary>
        public Image GetImage(Enum resource)
        {
            Image image = AppManager.GetImage(resource);
            if (image == null)
            {
                image = CommonManager.GetImage(resource);
            }
            return image;
        }

        public Image GetImage(string name)
        {
            Image image = AppManager.GetImage(name);
            if (image == null)
            {
                image = CommonManager.GetImage(name);
            }
            return image;
        }

        public Icon GetIcon(Enum resource)
        {
            var icon = AppManager.GetIcon(resource);
            if (icon == null)
            {
                icon = CommonManager.GetIcon(resource);
            }
            return icon;
        }

        public Icon GetIcon(string name)
        {
            var icon = AppManager.GetIcon(name);
            if (icon == null)
            {
                icon = CommonManager.GetIcon(name);
            }
            return icon;
        }

        /// <summary>
        /// Same fallback chain, then the name itself when both managers return null, so a missing
        /// string shows its key instead of null.
        /// </summary>
        public string GetString(EResourceType resourceType, string name, params object[] args)
        {
            string result = AppManager.GetString(resourceType, name, args);
            if (result == null)
            {
                result = CommonManager.GetString(resourceType, name, args);
            }
            if (result == null)
            {
                result = name;
            }
            return result;
        }

        /// <summary>
        /// Each read returns a new helper.
        /// </summary>
        public IResourceHelper ResourceHelper
        {
            get { return new ResourceHelper(); }
        }

        /// <summary>
        /// Unlike the string-named overload, this one returns null when neither manager has the
        /// resource.
        /// </summary>
        public string GetString(EResourceType resourceType, Enum resource, params object[] args)
        {
            string result = AppManager.GetString(resourceType, resource, args);
            if (result == null)
            {
                result = CommonManager.GetString(resourceType, resource, args);
            }
            return result;
        }

        /// <summary>
        /// These shortcuts fix the resource type to message, label or menu.
        /// </summary>
        public static string GetMessageText(Enum resource)
        {
            return ResourceService.Manager.GetString(EResourceType.Message, resource);
        }

        public static string GetMessageText(Enum resource, params Object[] args)
        {
            return ResourceService.Manager.GetString(EResourceType.Message, resource, args);
        }

        public static string GetLabelText(Enum resource)
        {
            return ResourceService.Manager.GetString(EResourceType.Label, resource);
        }

        public static string GetMenuText(Enum resource)
        {
            return ResourceService.Manager.GetString(EResourceType.Menu, resource);
        }

        #endregion        
    }
}
