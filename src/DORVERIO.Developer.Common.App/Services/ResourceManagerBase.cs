/*
 * Loads seven named resource sets for a module and serves images, icons and formatted strings from
 * them. The constructor builds each set's base name from the module name plus a fixed suffix and
 * probes each set once. A set that fails the probe is kept as null, and lookups on a null set
 * return null instead of throwing. Enum-based lookups turn the enum member's name into the
 * resource key and then call the string-based overloads.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;


namespace DORVERIO.Developer.Common.App.Services
{
    public abstract class ResourceManagerBase : IResourceManager
    {
        #region Declarations

        private readonly ResourceManager _imagesResourceManager;
        private readonly ResourceManager _menuTextResourceManager;
        private readonly ResourceManager _messageTextResourceManager;
        private readonly ResourceManager _labelTextResourceManager;
        private readonly ResourceManager _errorTextResourceManager;
        private readonly ResourceManager _progressTextResourceManager;
        private readonly ResourceManager _commandListResourceManager;

        #endregion Declarations

        #region Constructor

        /// <summary>
        /// The sets are looked up in the assembly of the method calling this constructor, which for
        /// a derived class is the derived constructor. Example: moduleName
        /// "DORVERIO.Developer.Common.App.Properties" gives
        /// "DORVERIO.Developer.Common.App.Properties.MenuTextResource" for menu text.
        /// </summary>
        protected ResourceManagerBase(string moduleName)
        {
            var callingAssembly = Assembly.GetCallingAssembly();
            _imagesResourceManager = LoadResource(moduleName + ".ImageResource", callingAssembly);
            _menuTextResourceManager = LoadResource(moduleName + ".MenuTextResource", callingAssembly);
            _messageTextResourceManager = LoadResource(moduleName + ".MessageTextResource", callingAssembly);
            _labelTextResourceManager = LoadResource(moduleName + ".LabelTextResource", callingAssembly);
            _errorTextResourceManager = LoadResource(moduleName + ".ErrorTextResource", callingAssembly);
            _progressTextResourceManager = LoadResource(moduleName + ".ProgressTextResource", callingAssembly);
            _commandListResourceManager = LoadResource(moduleName + ".CommandResource", callingAssembly);
        }

        /// <summary>
        /// ResourceManager reads nothing until it is first asked, so one GetString call forces it
        /// to load. If the resources cannot be found, it throws (for example
        /// MissingManifestResourceException) and the manager is dropped. A key that is merely
        /// absent returns null and does not throw.
        /// </summary>
        private static ResourceManager LoadResource(string baseName, Assembly assembly)
        {
            var resourceManager = new ResourceManager(baseName, assembly);
            try
            {
                resourceManager.GetString("test");
            }
            catch (Exception)
            {
                resourceManager = null;
            }
            return resourceManager;
        }
        #endregion Constructor

        #region Image

        /// <summary>
        /// Only enum types accepted by IsValidEnum are looked up; any other type is logged as fatal
        /// and yields null. The key is the member's name, so a member named Open looks up the image
        /// "Open".
        /// </summary>
        public Image GetImage(Enum resource)
        {
            if (resource == null)
                throw new ArgumentNullException("resource");

            Image image = null;
            if (IsValidEnum(resource))
            {
                string imageName = Enum.GetName(resource.GetType(), resource);
                image = GetImage(imageName);
            }
            else
            {
                GlobalStateManager.Logger.Fatal("GetString request with invalid enum type: " + resource, new object[]{});
            }
            return image;
        }

        /// <summary>
        /// Returns null when the image set failed to load, when the key is absent, or when the
        /// stored object is not an Image.
        /// </summary>
        public Image GetImage(String name)
        {
            Image image = null;

            if (_imagesResourceManager != null)
            {
                image = _imagesResourceManager.GetObject(name) as Image;
            }

            return image;
        }

        public Icon GetIcon(Enum resource)
        {
            if (resource == null)
                throw new ArgumentNullException("resource");

            Icon icon = null;
            if (IsValidEnum(resource))
            {
                string imageName = Enum.GetName(resource.GetType(), resource);
                icon = GetIcon(imageName);
            }
            else
            {
                GlobalStateManager.Logger.Fatal("GetString request with invalid enum type: " + resource, new object[]{});
            }
            return icon;
        }

        /// <summary>
        /// Icons come from the same image resource set as images. An entry stored as an Image
        /// rather than an Icon yields null here.
        /// </summary>
        public Icon GetIcon(String name)
        {
            Icon icon = null;

            if (_imagesResourceManager != null)
            {
                icon = _imagesResourceManager.GetObject(name) as Icon;
            }
            
            return icon;
        }

        #endregion Image

        #region Text

        /// <summary>
        /// An unknown resourceType or an unloaded set leaves text null. Formatting happens only
        /// when text was found and args is non-empty, and it uses the invariant culture: "Copying
        /// {0} of {1}" with args 3 and 10 gives "Copying 3 of 10". A placeholder index beyond the
        /// args makes String.Format throw FormatException.
        /// </summary>
        public string GetString(EResourceType resourceType, string name, params object[] args)
        {
            string text = null;

            switch (resourceType)
            {
                case EResourceType.MenuText:
                    if (_menuTextResourceManager != null)
                    {
                        text = _menuTextResourceManager.GetString(name);
                    }
                    break;
                case EResourceType.MessageText:
                    if (_messageTextResourceManager != null)
                    {
                        text = _messageTextResourceManager.GetString(name);
                    }
                    break;
                case EResourceType.LabelText:
                    if (_labelTextResourceManager != null)
                    {
                        text = _labelTextResourceManager.GetString(name);
                    }
                    break;
                case EResourceType.ErrorText:
                    if (_errorTextResourceManager != null)
                    {
                        text = _errorTextResourceManager.GetString(name);
                    }
                    break;
                case EResourceType.Progress:
                    if (_progressTextResourceManager != null)
                    {
                        text = _progressTextResourceManager.GetString(name);
                    }
                    break;
                case EResourceType.Command:
                    if (_commandListResourceManager != null)
                    {
                        text = _commandListResourceManager.GetString(name);
                    }
                    break;
            }

            if (text != null && args != null && args.Length > 0)
            {
                text = String.Format(System.Globalization.CultureInfo.InvariantCulture, text, args);
            }

            return text;
        }

        /// <summary>
        /// Creates a new helper object on every read.
        /// </summary>
        public IResourceHelper ResourceHelper
        {
            get
            {
                return new ResourceManagers.ResourceHelper();
            }
        }


        /// <summary>
        /// Uses the same enum check as GetImage. The member name becomes the key passed, with args,
        /// to the string overload.
        /// </summary>
        public String GetString(EResourceType resourceType, Enum resource, params object[] args)
        {
            if (resource == null)
                throw new ArgumentNullException("resource");

            string text = null;
            if (IsValidEnum(resource))
            {
                string name = Enum.GetName(resource.GetType(), resource);
                text = GetString(resourceType, name, args);
            }
            else
            {
                GlobalStateManager.Logger.Fatal("GetString request with invalid enum type: " + resource, new object[]{});
            }
            return text;
        }

        /// <summary>
        /// Derived managers can override this to accept their own enum types. The base accepts
        /// ETextResource and EImageResource for every lookup, whether text or image.
        /// </summary>
        protected virtual bool IsValidEnum(Enum resource)
        {
            return resource is ETextResource || resource is EImageResource;
        }

        #endregion Text
    }
}
