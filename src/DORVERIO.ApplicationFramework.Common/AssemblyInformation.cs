/*
 * Exposes an assembly's name, version, details and file path as read-only strings.
 */
using System;

namespace DORVERIO.ApplicationFramework.Common
{
    public interface IAssemblyInformation
    {
        string Name { get; }
        string Version { get; }
        string Details { get; }
        string FileLocation { get; }
    }
}
