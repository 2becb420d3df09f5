using System;
using System.Collections.Generic;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Data
{
    /// <summary>
    /// TemplateService is a singleton class that is a service object used to retrieve templates.
    /// </summary>
    public class TemplateService
    {
        /// <summary>
        /// Read whenever the requested path gives no template, so it must be set before GetTemplate
        /// first meets a path that fails.
        /// </summary>
        public static ITemplateDefault TemplateDefault { get; set; } //used when the desired template doesnt load and a template is needed
        /// <summary>
        /// Last path announced, or "default"; a message is written only when it changes, so
        /// repeated requests stay quiet.
        /// </summary>
        private string _activeTemplate = String.Empty;

        /// <summary>
        /// Cache of already loaded templates
        /// </summary>
        private readonly Dictionary<string, Template> _templates = new Dictionary<string, Template>();
        private static readonly TemplateService _instance = new TemplateService();
        
        public static TemplateService Instance
        {
            get
            {
                return _instance;
            }
        }

        private TemplateService()
        {
        }

        /// <summary>
        /// Returns a new copy of the cached template, or null for a null, empty or unloadable path;
        /// the caller owns the copy.
        /// </summary>
        private Template GetTemplateFromCache(string path)
        {
            Template t = null;

            bool copySuccess = false;
            try
            {
                if (path != null && _templates.ContainsKey(path))
                {
                    //return a copy because the template is saved in a colleciton on the output manager
                    t = new Template(_templates[path]);
                    if(_activeTemplate != path)
                    {
                        ScreenLogger.Instance.Write(String.Format("Using template {0}", path));
                    }
                    _activeTemplate = path;
                }
                else
                {
                    if (!String.IsNullOrEmpty(path))
                    {
                        Template loadAttempt;
                        if (TemplateIO.GetTemplateFromPath(path, out loadAttempt))
                        {
                            _templates.Add(path, loadAttempt);

                            //return a copy because the template is saved in a colleciton on the output manager
                            t = null;
                            t = new Template(_templates[path]);
                            if (_activeTemplate != path)
                            {
                                ScreenLogger.Instance.Write(String.Format("Using template {0}", path));
                            }
                            _activeTemplate = path;
                        }
                    }
                }
                copySuccess = true;
            }
            finally
            {
                // copySuccess is false here only when an exception escaped after the copy was
                // made; the copy is disposed before the exception propagates.
                if (!copySuccess)
                    if (t != null)
                        t.Dispose();
            }
            return t;
        }

        /// <summary>
        /// Tries the requested path, then the application default, then the built-in template. show
        /// only governs the message for the built-in one.
        /// </summary>
        public ITemplate GetTemplate(string path, bool show)
        { //get a copy of the template is passing a value using this
            Template t = GetTemplateFromCache(path);
            if (t == null)
            {
                //if nothing is found at a specific template location then use what the application default is
                t = GetTemplateFromCache(TemplateDefault.TemplatePath);
            }
            if (t == null)
            {
                //if nothing is found even in the default template directory then use a hard coded factory default template
                t = new Template();
                bool copySuccess = false;
                try
                {
                    if (show)
                    {
                        if (_activeTemplate != "default")
                        {
                            ScreenLogger.Instance.Write("Using factory default template");
                        }
                        _activeTemplate = "default";
                    }
                    copySuccess = true;
                }
                finally
                {
                    if (!copySuccess)
                        t.Dispose();
                }
            }
            return t;
        }

        /// <summary>
        /// Copies already handed out are separate and stay usable. _activeTemplate is kept, so
        /// reloading the same path logs nothing.
        /// </summary>
        public void ClearCache()
        {
            _templates.Clear();
        }
    }
}
