/*
 * Gives static access to images, icons, message, label, error and menu strings, and a resource
 * helper, all through one registered resource manager. RegisterService has to run before lookups;
 * while no manager is stored, the image, icon and helper getters return null and the text getters
 * return an empty string instead of throwing.
 */
using DORVERIO.Developer.Common;
using System;
using System.Drawing;
namespace DORVERIO.Developer.Infrastructure.Data.Services
{
    public static class ResourceService
    {
        private static IResourceManager _service;

        /// <summary>
        /// Replaces any earlier manager; passing null sends every lookup back to its fallback
        /// value. No locking is done here, so registration belongs before concurrent use.
        /// </summary>
        public static void RegisterService(IResourceManager service)
        {
            _service = service;
        }

        public static Image GetImage(Enum resource)
        {
            Image image = null;
            if (_service != null)
            {
                image = _service.GetImage(resource);
            }
            return image;
        }

        public static Icon GetIcon(Enum resource)
        {
            Icon icon = null;
            if (_service != null)
            {
                icon = _service.GetIcon(resource);
            }
            return icon;
        }

        /// <summary>
        /// The message, label and error getters differ only in the resource type they pass to
        /// GetString along with the enum key and format args.
        /// </summary>
        public static string GetMessageText(Enum resource, params object[] args)
        {
            string value = String.Empty;
            if (_service != null)
            {
                value = _service.GetString(EResourceType.Message, resource, args);
            }
            return value;
        }

        public static string GetLabelText(Enum resource, params object[] args)
        {
            string value = String.Empty;
            if (_service != null)
            {
                value = _service.GetString(EResourceType.Label, resource, args);
            }
            return value;
        }

        public static string GetErrorText(Enum resource, params object[] args)
        {
            string value = String.Empty;
            if (_service != null)
            {
                value = _service.GetString(EResourceType.Error, resource, args);
            }
            return value;
        }

        /// <summary>
        /// Menu text is looked up by a string key with no format arguments, unlike the enum-keyed
        /// getters above.
        /// </summary>
        public static string GetMenuText(string key)
        {
            string value = String.Empty;
            if (_service != null)
            {
                value = _service.GetString(EResourceType.Menu, key);
            }
            return value;
        }

        /// <summary>
        /// Returns null when no manager is registered, so callers have to check for null before
        /// using the helper.
        /// </summary>
        public static IResourceHelper ResourceHelper
        {
            get
            {
                IResourceHelper resourceHelper = null;
                if (_service != null)
                {
                    resourceHelper = _service.ResourceHelper;
                }
                return resourceHelper;
            }
        }
    }
}
