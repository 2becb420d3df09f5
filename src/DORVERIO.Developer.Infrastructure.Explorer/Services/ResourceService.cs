using System;
using System.Drawing;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Explorer.Services
{
    /// <summary>
    /// Defines a basic way to serve up resources through a registered resource manager.
    /// </summary>
    public static class ResourceService
    {
        /// <summary>
        /// One global manager. Registering again replaces it, and registering null makes every
        /// getter fall back.
        /// </summary>
        private static IResourceManager _service;

        /// <summary>
        /// Registers a ResourceManager.
        /// </summary>
        public static void RegisterService(IResourceManager service)
        {
            _service = service;
        }

        /// <summary>
        /// Returns the image resource.
        /// </summary>
        /// <param name="resource">Resource used to retrieve the image instance.</param>
        /// <returns>An image instance from the resource.</returns>
        public static Image GetImage(Enum resource)
        {
            // Returns null when no manager is registered.
            Image image = null;
            if (_service != null)
            {
                image = _service.GetImage(resource);
            }

            return image;
        }

        /// <summary>
        /// Gets the icon resource.
        /// </summary>
        /// <param name="resource">Resource used to retrieve the icon instance.</param>
        /// <returns>An icon instnace from the resource.</returns>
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
        /// Retrieves resource from message.
        /// </summary>
        /// <param name="resource">Resource used to get text.</param>
        /// <param name="args">Arguments associated with message.</param>
        /// <returns>Message string from resource.</returns>
        public static string GetMessageText(Enum resource, params object[] args)
        {
            // Returns an empty string, never null, when no manager is registered. The string
            // getters below behave the same way.
            string text = String.Empty;
            if (_service != null)
            {
                text = _service.GetString(EResourceType.Message, resource, args);
            }

            return text;
        }

        /// <summary>
        /// Retrieves resource from label.
        /// </summary>
        /// <param name="resource">Resource used to get text.</param>
        /// <param name="args">Arguments associated with label.</param>
        /// <returns>Label string from resource.</returns>
        public static string GetLabelText(Enum resource, params object[] args)
        {
            string text = String.Empty;
            if (_service != null)
            {
                text = _service.GetString(EResourceType.Label, resource, args);
            }

            return text;
        }

        /// <summary>
        /// Retrieves resource from error.
        /// </summary>
        /// <param name="resource">Resource used to get text.</param>
        /// <param name="args">Arguments associated with error.</param>
        /// <returns>Error string from resource.</returns>
        public static string GetErrorText(Enum resource, params object[] args)
        {
            string text = String.Empty;
            if (_service != null)
            {
                text = _service.GetString(EResourceType.Error, resource, args);
            }

            return text;
        }
    }
}
