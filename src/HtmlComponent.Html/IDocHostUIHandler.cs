/*
 * Declares an IUnknown-based COM interface, identified by its GUID, whose callbacks cover context
 * menus, UI display, window activation, accelerators, option keys, drop targets, URL translation
 * and data-object filtering. Every method is PreserveSig, so its int result is the HRESULT itself.
 * The declaration order matters, because interop maps methods to native vtable slots in that
 * order.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.OLE.Interop;

namespace HtmlComponent.Html
{
    /// <summary>
    /// The provider has defined
    /// </summary>
    [ComImport, Guid("BD3F23C0-D43E-11CF-893B-00AA00BDCE1A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface IDocHostUIHandler
    {
        /// <summary>
        /// Without PreserveSig, interop would hide the HRESULT, turn the int into an out value and
        /// map failure codes to exceptions.
        /// </summary>
        [PreserveSig]
        int ShowContextMenu([In, MarshalAs(UnmanagedType.U4)] int id, [In] POINT pt, [In, MarshalAs(UnmanagedType.Interface)] object reserved1, [In, MarshalAs(UnmanagedType.Interface)] object reserved2);

        [PreserveSig]
        int GetHostInfo([In, Out] DocumentHostInfo info);

        [PreserveSig]
        int ShowUI([In, MarshalAs(UnmanagedType.I4)] int id, [In, MarshalAs(UnmanagedType.Interface)] IOleInPlaceActiveObject activeObject, [In, MarshalAs(UnmanagedType.Interface)] IOleCommandTarget commandTarget, [In, MarshalAs(UnmanagedType.Interface)] IOleInPlaceFrame frame, [In, MarshalAs(UnmanagedType.Interface)] IOleInPlaceUIWindow doc);

        [PreserveSig]
        int HideUI();

        [PreserveSig]
        int UpdateUI();

        [PreserveSig]
        int EnableModeless([In, MarshalAs(UnmanagedType.Bool)] bool enable);

        [PreserveSig]
        int OnDocWindowActivate([In, MarshalAs(UnmanagedType.Bool)] bool activate);

        [PreserveSig]
        int OnFrameWindowActivate([In, MarshalAs(UnmanagedType.Bool)] bool activate);

        /// <summary>
        /// WindowsRect and WindowsMessage are passed into native calls, so their field layout must
        /// match the native structures the caller supplies.
        /// </summary>
        [PreserveSig]
        int ResizeBorder([In] WindowsRect rect, [In] IOleInPlaceUIWindow doc, [In] bool frameWindow);

        [PreserveSig]
        int TranslateAccelerator([In] WindowsMessage msg, [In] ref Guid group, [In, MarshalAs(UnmanagedType.I4)] int id);

        [PreserveSig]
        int GetOptionKeyPath([Out, MarshalAs(UnmanagedType.LPArray)] string[] key, [In, MarshalAs(UnmanagedType.U4)] int keyOption);

        /// <summary>
        /// Results come back through the out parameters here and below, since the int return only
        /// carries the status code.
        /// </summary>
        [PreserveSig]
        int GetDropTarget([In, MarshalAs(UnmanagedType.Interface)]  IDropTarget dropTarget, [Out, MarshalAs(UnmanagedType.Interface)] out IDropTarget foundDropTarget);

        [PreserveSig]
        int GetExternal([Out, MarshalAs(UnmanagedType.Interface)] out object dispatch);

        /// <summary>
        /// Both URLs are marshaled as null-terminated UTF-16 strings, and the returned string is
        /// allocated as native memory for the caller to free.
        /// </summary>
        [PreserveSig]
        int TranslateUrl([In, MarshalAs(UnmanagedType.U4)] int translate, [In, MarshalAs(UnmanagedType.LPWStr)] string urlIn, [Out, MarshalAs(UnmanagedType.LPWStr)] out string urlOut);

        [PreserveSig]
        int FilterDataObject([In, MarshalAs(UnmanagedType.Interface)] IDataObject dataObject, [Out, MarshalAs(UnmanagedType.Interface)] out IDataObject newDataObject);
    }
}
