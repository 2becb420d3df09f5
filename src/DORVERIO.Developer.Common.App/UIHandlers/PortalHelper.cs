using System.IO;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    /// <summary>
    /// <see cref="T:PortalHelper"/> validates file names and paths.
    /// </summary>
    public static class PortalHelper
    {
        /// <summary>
        /// Text with leading or trailing whitespace is invalid. Otherwise any character from
        /// invalidChars makes it invalid. An empty string is valid, and null text throws at Trim.
        /// </summary>
        private static bool IsValid(string text, char[] invalidChars)
        {
            bool valid = true;
            if (text.Trim() != text)
            {
                valid = false;
            }
            else
            {
                foreach (char character in text)
                {
                    foreach (char invalidChar in invalidChars)
                    {
                        if (character == invalidChar)
                        {
                            valid = false;
                        }
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Checks whether the supplied text is a valid file name.
        /// </summary>
        /// <param name="text">The file name to check.</param>
        /// <returns><c>true</c> if the file name is valid; otherwise <c>false</c>.</returns>
        public static bool IsValidFileName(string text)
        {
            char[] invalidChars = (new string(Path.GetInvalidFileNameChars()) + "\"<>|:*?\\/").ToCharArray(); // the Windows set too: the program joins paths with backslashes
            return IsValid(text, invalidChars);
        }

        /// <summary>
        /// Checks whether the supplied text is a valid path.
        /// </summary>
        /// <param name="text">The path to check.</param>
        /// <returns><c>true</c> if the path is valid; otherwise <c>false</c>.</returns>
        public static bool IsValidPath(string text)
        {
            // Only the platform's invalid path characters are checked, so ':', '\\' and '/' pass
            // here though IsValidFileName rejects them.
            char[] invalidChars = Path.GetInvalidPathChars();
            return IsValid(text, invalidChars);
        }
    }
}
