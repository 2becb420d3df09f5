using System;
using System.Runtime.InteropServices;

namespace HtmlComponent.Html
{
    /// <summary>
    /// DOCHOSTUIINFO: how the host wants the browser to look and behave.
    /// </summary>
    [StructLayout(LayoutKind.Sequential), ComVisible(true)]
    public class DocumentHostInfo
    {
        /// <summary>
        /// The callee reads Size to know the structure's layout, so it must equal the marshalled
        /// size. Field order must match the native structure.
        /// </summary>
        [MarshalAs(UnmanagedType.U4)] public int Size = Marshal.SizeOf(typeof(DocumentHostInfo));
        [MarshalAs(UnmanagedType.I4)] public int Flags;
        [MarshalAs(UnmanagedType.I4)] public int DoubleClick;
        /// <summary>
        /// Pointers to host-supplied strings, zero when the host supplies none.
        /// </summary>
        public IntPtr HostCss;
        public IntPtr HostNamespace;
    }

    /// <summary>
    /// RECT.
    /// </summary>
    [StructLayout(LayoutKind.Sequential), ComVisible(true)]
    public class WindowsRect
    {
        /// <summary>
        /// Field order must match the native RECT. Right and Bottom lie just outside the area.
        /// </summary>
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// MSG.
    /// </summary>
    [StructLayout(LayoutKind.Sequential), ComVisible(true)]
    public class WindowsMessage
    {
        public IntPtr Handle;
        public int Message;
        public IntPtr WParam;
        public IntPtr LParam;
        public int Time;
        public int X;
        public int Y;
    }

    /// <summary>
    /// FORMATETC: a clipboard format with its target device, aspect and storage medium.
    /// </summary>
    [StructLayout(LayoutKind.Sequential), ComVisible(true)]
    public class FORMATETC
    {
        public short cfFormat;
        /// <summary>
        /// A zero ptd means device-independent data.
        /// </summary>
        public IntPtr ptd;
        public int dwAspect;
        public int lindex;
        public int tymed;
    }
}
