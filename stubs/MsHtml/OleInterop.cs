// Stand-in for Microsoft.VisualStudio.OLE.Interop: own code written from this program's callers; not the vendor's library.
namespace Microsoft.VisualStudio.OLE.Interop
{
    public struct POINT { public int x; public int y; }

    public interface IDataObject { }
    public interface IDropTarget { }
    public interface IOleCommandTarget { }
    public interface IOleInPlaceActiveObject { }
    public interface IOleInPlaceFrame { }
    public interface IOleInPlaceUIWindow { }
}
