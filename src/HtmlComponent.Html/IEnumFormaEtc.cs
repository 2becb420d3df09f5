/*
 * Declares a bit-flag enum of data-notification stages and an IUnknown-based COM enumerator over
 * FORMATETC entries, whose PreserveSig methods return raw HRESULT ints in native vtable order.
 */
using System;
using System.Runtime.InteropServices;

namespace HtmlComponent.Html
{
    /// <summary>
    /// Each member is a distinct bit, so several can be OR-ed into one value.
    /// </summary>
    [Flags]
    public enum BSCFlags
    {
        BSCF_FIRSTDATANOTIFICATION = 0x0001,
        BSCF_INTERMEDIATEDATANOTIFICATION = 0x0002,
        BSCF_LASTDATANOTIFICATION = 0x0004,
        BSCF_DATAFULLYAVAILABLE = 0x0008,
        BSCF_AVAILABLEDATASIZEUNKNOWN = 0x0010,
    }

    /// <summary>
    /// The provider has defined
    /// </summary>
    [ComImport, Guid("00000103-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface IEnumFORMATETC
    {
        /// <summary>
        /// celt is the number of entries requested, and formatsFetched is marshaled in and out so
        /// the callee can write back how many it returned.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int NextFormat([In, MarshalAs(UnmanagedType.U4)] int celt, [Out] FORMATETC format, [In, Out, MarshalAs(UnmanagedType.LPArray)] int[] formatsFetched);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int Skip([In, MarshalAs(UnmanagedType.U4)] int celt);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int Reset();

        /// <summary>
        /// The new enumerator comes back in the first slot of the passed array.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I4)]
        int Clone([Out, MarshalAs(UnmanagedType.LPArray)] IEnumFORMATETC[] enumerator);
    }
}
