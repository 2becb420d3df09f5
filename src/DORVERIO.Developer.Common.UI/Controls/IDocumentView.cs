/*
 * Bundles the values a document tab view is set up with. TabViewInit holds the parent tab view,
 * its handler, a context menu and the document. DocumentViewInit adds the editor font and the
 * show-spaces and show-line-numbers flags. Both are plain holders: the constructors store
 * arguments unchecked, so nulls pass through, and every property can be reassigned after
 * construction.
 */
using System.Windows.Forms;
using System.Drawing;

namespace DORVERIO.Developer.Common.UI.Controls
{
    public class TabViewInit
    {
        #region Private Instance members

        private DocumentTabView _parent;
        private IDocumentViewHandler _documentViewHandler;
        private System.Windows.Forms.ContextMenu _contextMenu;
        private IExplorerView _document;

        #endregion

        public TabViewInit(DocumentTabView parent, IDocumentViewHandler documentViewHandler, System.Windows.Forms.ContextMenu contextMenu, IExplorerView document)
        {
            _parent = parent;
            _documentViewHandler = documentViewHandler;
            _contextMenu = contextMenu;
            _document = document;
        }

        #region Instance Accessors
        
        public DocumentTabView Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public IDocumentViewHandler DocumentViewHandler
        {
            get { return _documentViewHandler; }
            set { _documentViewHandler = value; }
        }

        public System.Windows.Forms.ContextMenu ContextMenu
        {
            get { return _contextMenu; }
            set { _contextMenu= value; }
        }

        public IExplorerView Document
        {
            get { return _document; }
            set { _document = value; }
        }

        #endregion
    }

    /// <summary>
    /// Extends the tab settings with display options. The base values go in through the constructor
    /// and are read back through the inherited properties.
    /// </summary>
    public class DocumentViewInit : TabViewInit
    {
        #region Instance members

        private Font _font;
        private bool _showSpaces;
        private bool _showLineNumbers;

        #endregion

        /// <summary>
        /// The argument order differs from the base: the document comes last, after the display
        /// options, so positional callers must keep it there.
        /// </summary>
        public DocumentViewInit(DocumentTabView parent, IDocumentViewHandler documentViewHandler, ContextMenu contextMenu, Font font, bool showSpaces, bool showLineNumbers, IExplorerView document) : base(parent, documentViewHandler, contextMenu, document)
        {
            _font = font;
            _showSpaces = showSpaces;
            _showLineNumbers = showLineNumbers;
        }

        #region Instance Accessors
        
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public bool ShowSpaces
        {
            get { return _showSpaces; }
            set { _showSpaces = value; }
        }

        public bool ShowLineNumbers
        {
            get { return _showLineNumbers; }
            set { _showLineNumbers = value; }
        }

        #endregion
    }
}
