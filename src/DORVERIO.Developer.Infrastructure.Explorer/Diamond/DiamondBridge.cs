/*
 * Resolves a caller-supplied path against the process's current working directory, rejects any
 * result outside it, and returns what OpenItemService.GetItemContent gives for the resolved path.
 */
using System;
using System.IO;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Explorer.Services;

namespace DORVERIO.Developer.Infrastructure.Explorer.Diamond
{
    /// <summary>
    /// Bridge class to communicate with Diamond.
    /// </summary>
    public class DiamondBridge : MarshalByRefObject, IDiamondBridge
    {
        public string GetVar(string path)
        {
            if (path == null) throw new ArgumentNullException("path");

            string baseDirectory = Path.GetFullPath(Environment.CurrentDirectory);
            // GetFullPath collapses ".." segments, and Combine returns path unchanged when it is
            // rooted, so "..\x" or an absolute path elsewhere both fail the check below.
            string fullPath = Path.GetFullPath(Path.Combine(baseDirectory, path));

            if (!IsWithinDirectory(fullPath, baseDirectory))
            {
                throw new ArgumentException("The path must be located in the working directory.", "path");
            }

            return OpenItemService.GetItemContent(fullPath);
        }

        private static bool IsWithinDirectory(string fullPath, string baseDirectory)
        {
            // The added separator stops a sibling like "C:\work2" matching base "C:\work", and it
            // also rejects the base directory itself.
            string prefix = baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)
                ? baseDirectory
                : baseDirectory + Path.DirectorySeparatorChar;

            return fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }
    }
}
