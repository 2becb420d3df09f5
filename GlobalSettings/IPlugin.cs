using System.Collections.Generic;

namespace GlobalSettings
{
    /// <summary>
    /// A plug-in of the program, found by the plug-in manager in the plugins folder beside the program.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }
        string InternalName { get; }
        string Version { get; }
        string Description { get; }
        List<string> PerformPluginAction(string methodName, string[] pars);
    }
}
