/*
 * Declares P/Invoke bindings for asking the shell for a file's icon through SHGetFileInfo and for
 * releasing the returned handle with DestroyIcon. It also declares the SHFILEINFO struct that the
 * call fills.
 */
using System;
using System.Runtime.InteropServices;

namespace DORVERIO.Developer.Common.App.UIHandlers.Helpers
{
    internal static class Win32
    {
        public const uint SHGFI_ICON = 0x100;     // get icon
        public const uint SHGFI_LARGEICON = 0x0;    // get large icon
        public const uint SHGFI_SMALLICON = 0x1;    // get small icon

        /// <summary>
        /// pszPath is marshalled as UTF-16. cbSizeFileInfo is the byte size of SHFILEINFO,
        /// typically Marshal.SizeOf of the struct.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        /// <summary>
        /// An hIcon returned with SHGFI_ICON belongs to the caller and must be freed here, or the
        /// icon handle leaks.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool DestroyIcon(IntPtr hIcon);
    }

    /// <summary>
    /// CharSet.Auto resolves to Unicode on current Windows, matching the import. The 260- and
    /// 80-character inline buffers then line up with the native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    };
}
