/*
 * Defines the table of managed callbacks that the native engine calls while a job runs, and the
 * delegate signatures it calls them through. DiamondProxy fills one struct with its own methods,
 * and DiamondUser passes it by reference to RegisterUser3, where each delegate field is marshalled
 * as a function pointer. Incoming strings arrive as UTF-16 pointers and are copied into managed
 * strings. The two string-returning delegates hand their result back as a BSTR.
 */
using System.Runtime.InteropServices;

namespace DORVERIO.Developer.Infrastructure.Diamond
{
    /// <summary>
    /// As a struct without a layout attribute it has sequential layout, so the native side reads
    /// the function pointers by position. Reordering or inserting fields changes which callback
    /// each slot reaches.
    /// </summary>
    public struct DiamondCallback
    {
        public WriteDiamondError DiamondError;
        public WriteDiamondLogCom DiamondLogCom;
        public WriteDiamondLogLine DiamondLogline;
        public DiamondNewPage DiamondPage;
        public DiamondNewLine DiamondLine;
        public DiamondPrintData DiamondPrint;
        public DiamondStartProgress DiamondSProgress;
        public DiamondNotifyProgress DiamondNProgress;
        public DiamondEndProgress DiamondEProgress;
        public DiamondGetArgument DiamondGetArg;
        public DiamondEndExecution DiamondEExecution;
        public DiamondXmlParse DiamondXMLP;
        public DiamondXmlVars DiamondXMLV;
        public DiamondXmlOutput DiamondXMLO;
        public DiamondExecuteVars DiamondExecVars;
    }

    public delegate void WriteDiamondError([In, MarshalAs(UnmanagedType.LPWStr)] string error);
    public delegate void WriteDiamondLogCom([MarshalAs(UnmanagedType.I4)] int level, [In, MarshalAs(UnmanagedType.LPWStr)] string data);
    public delegate void WriteDiamondLogLine([MarshalAs(UnmanagedType.I4)] int level, [In, MarshalAs(UnmanagedType.LPWStr)] string errorLine, [MarshalAs(UnmanagedType.I4)] int fileType, [In, MarshalAs(UnmanagedType.LPWStr)] string fileName);
    public delegate void DiamondNewPage();
    public delegate void DiamondNewLine([MarshalAs(UnmanagedType.I4)] int line);
    public delegate void DiamondStartProgress();
    public delegate void DiamondNotifyProgress([MarshalAs(UnmanagedType.U4)] int position, [MarshalAs(UnmanagedType.U4)] int previousPosition, [MarshalAs(UnmanagedType.U4)] int totalSize);
    public delegate void DiamondEndProgress();
    [return: MarshalAs(UnmanagedType.BStr)]
    public delegate string DiamondGetArgument([MarshalAs(UnmanagedType.I4)] int argumentIndex);
    /// <summary>
    /// DiamondProxy reads data as dataSize UTF-16 characters, not bytes.
    /// </summary>
    public delegate void DiamondPrintData([MarshalAs(UnmanagedType.I4)] int dataSize, System.IntPtr data);
    public delegate void DiamondEndExecution([MarshalAs(UnmanagedType.I4)] int status);
    public delegate void DiamondXmlParse([In, MarshalAs(UnmanagedType.LPWStr)] string xmlParse);
    public delegate void DiamondXmlVars([In, MarshalAs(UnmanagedType.LPWStr)] string xmlVars);
    public delegate void DiamondXmlOutput([In, MarshalAs(UnmanagedType.LPWStr)] string xmlOutput);
    [return: MarshalAs(UnmanagedType.BStr)]
    public delegate string DiamondExecuteVars([In, MarshalAs(UnmanagedType.LPWStr)] string path);
}
