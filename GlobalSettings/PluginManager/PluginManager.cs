using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace GlobalSettings.PluginManager
{
    /// <summary>
    /// Finds the plug-ins (the IPlugin classes of the assemblies in the plugins folder beside the program) and runs their actions.
    /// </summary>
    public sealed class PluginManager
    {
        private static PluginManager _instance;
        private readonly List<IPlugin> _plugins = new List<IPlugin>();

        public static PluginManager Instance
        {
            get { return _instance ?? (_instance = new PluginManager()); }
        }

        public static string PluginFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins"); }
        }

        private PluginManager()
        {
            if (!Directory.Exists(PluginFolder)) return;
            foreach (var file in Directory.GetFiles(PluginFolder, "*.dll"))
            {
                try
                {
                    foreach (var type in Assembly.LoadFrom(file).GetTypes())
                    {
                        if (typeof(IPlugin).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                            _plugins.Add((IPlugin)Activator.CreateInstance(type));
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Plug-in {0} not loaded: {1}", file, ex.Message);
                }
            }
        }

        public IList<IPlugin> Plugins
        {
            get { return _plugins; }
        }

        /// <summary>
        /// Gets the internal names of the plug-ins found.
        /// </summary>
        public ArrayList getPluginList()
        {
            var list = new ArrayList();
            foreach (var plugin in _plugins) list.Add(plugin.InternalName);
            return list;
        }

        /// <summary>
        /// Runs an action of the plug-in with the given internal name; an empty list when there is no such plug-in.
        /// </summary>
        public List<string> PerformPluginAction(string internalName, string methodName, string[] pars)
        {
            foreach (var plugin in _plugins)
            {
                if (plugin.InternalName == internalName) return plugin.PerformPluginAction(methodName, pars);
            }
            return new List<string>();
        }
    }
}
