/*
 * Keeps one shared WinForms context menu and rebuilds its items each time it pops up, based on the
 * control it was opened on. Tree views get cut, copy, paste, rename and delete; tab controls get
 * save and close; the text editor gets its own text cut, copy and paste. Each item is a
 * ContextMenuElement built once, with a localized label and a command handler. Every element's
 * Click goes through one shared handler that runs that element's command handler. After each
 * rebuild, the elements in _contextMenuElements take their Checked, Enabled and Visible state from
 * their handlers. Dispose releases the menu and each element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.Services.ContextItems;
using DORVERIO.Developer.Common.App.CommandHandlers;
using System.Windows.Forms;
using DORVERIO.Developer.Processor.UI.Controls;

namespace DORVERIO.Developer.Processor.App.Services
{
  public class ContextMenuService : IDisposable
  {
    /// <summary>
    /// Created eagerly when the type is first used. The constructor is private, so Instance is the
    /// only way to reach the service.
    /// </summary>
    private static ContextMenuService _instance = new ContextMenuService();
    private bool disposed_;
    /// <summary>
    /// This one menu object is reused for every control; its items are cleared and refilled on each
    /// Popup.
    /// </summary>
    private ContextMenu _contextMenu = new ContextMenu();
    private ContextMenuElement _cutMenuElement;
    private ContextMenuElement _copyMenuElement;
    private ContextMenuElement _pasteMenuElement;
    private ContextMenuElement _cutTextMenuElement;
    private ContextMenuElement _copyTextMenuElement;
    private ContextMenuElement _pasteTextMenuElement;
    private ContextMenuElement _renameMenuElement;
    private ContextMenuElement _deleteMenuElement;
    private ContextMenuElement _closeDocumentMenuElement;
    private ContextMenuElement _saveMenuElement;
    /// <summary>
    /// The state refresh in UpdateContexMenuElements walks this list, not the menu's current items.
    /// Elements not added here keep whatever state they already have.
    /// </summary>
    private List<ContextMenuElement> _contextMenuElements = new List<ContextMenuElement> ();

    private ContextMenuService()
    {
      InitializeMenuElements();
      // Popup is raised before the menu is shown, so the item set can be chosen for the control
      // that was clicked.
      _contextMenu.Popup += new EventHandler(ContextMenu_Popup);
    }

    public static ContextMenuService Instance
    {
      get
      {
        return _instance;
      }
    }

    public ContextMenu ContextMenu 
    {
      get { return _contextMenu; }
    }


    private void InitializeMenuElements()
    {
      // The tree and text variants share a name and label and differ only in their command
      // handler. Which pair appears depends on the source control chosen in ContextMenu_Popup.
      _cutMenuElement = new ContextMenuElement("Cut", ResourceService.Manager.GetString(Common.EResourceType.UI, "Cut"), new CutCommandHandler());
      _copyMenuElement = new ContextMenuElement("Copy", ResourceService.Manager.GetString(Common.EResourceType.UI, "Copy"), new CopyCommandHandler());
      _pasteMenuElement = new ContextMenuElement("Paste", ResourceService.Manager.GetString(Common.EResourceType.UI, "Paste"), new PasteCommandHandler());
      _cutTextMenuElement = new ContextMenuElement("Cut", ResourceService.Manager.GetString(Common.EResourceType.UI, "Cut"), new CutTextCommandHandler());
      _copyTextMenuElement = new ContextMenuElement("Copy", ResourceService.Manager.GetString(Common.EResourceType.UI, "Copy"), new CopyTextCommandHandler());
      _pasteTextMenuElement = new ContextMenuElement("Paste", ResourceService.Manager.GetString(Common.EResourceType.UI, "Paste"), new PasteTextCommandHandler());
      _renameMenuElement = new ContextMenuElement("Rename", ResourceService.Manager.GetString(Common.EResourceType.UI, "Rename"), new BeginRenameCommandHandler());
      _deleteMenuElement = new ContextMenuElement("Delete", ResourceService.Manager.GetString(Common.EResourceType.UI, "Delete"), new DeleteCommandHandler());
      _closeDocumentMenuElement = new ContextMenuElement("Close", ResourceService.Manager.GetString(Common.EResourceType.UI, "Close"), new CloseCommandHandler());
      _saveMenuElement = new ContextMenuElement("Save", ResourceService.Manager.GetString(Common.EResourceType.UI, "Save"), new SaveCommandHandler());

     // All ten elements use the same handler, which dispatches through the sender, so a new
     // element only needs this subscription and a command handler.
     _cutMenuElement.Click += new EventHandler(_contextMenuElement_Click);
     _copyMenuElement.Click += new EventHandler(_contextMenuElement_Click);
     _pasteMenuElement.Click += new EventHandler(_contextMenuElement_Click);
     _cutTextMenuElement.Click += new EventHandler(_contextMenuElement_Click);
     _copyTextMenuElement.Click += new EventHandler(_contextMenuElement_Click);
     _pasteTextMenuElement.Click += new EventHandler(_contextMenuElement_Click);
     _renameMenuElement.Click += new EventHandler(_contextMenuElement_Click);
     _deleteMenuElement.Click += new EventHandler(_contextMenuElement_Click);
     _closeDocumentMenuElement.Click += new EventHandler(_contextMenuElement_Click);
     _saveMenuElement.Click += new EventHandler(_contextMenuElement_Click);

     _contextMenuElements.Add(_cutMenuElement);
     _contextMenuElements.Add(_copyMenuElement);
     _contextMenuElements.Add(_pasteMenuElement);
     _contextMenuElements.Add(_renameMenuElement);
     _contextMenuElements.Add(_deleteMenuElement);
     _contextMenuElements.Add(_closeDocumentMenuElement);
     _contextMenuElements.Add(_saveMenuElement);
    }

    /// <summary>
    /// The cast holds because only ContextMenuElement instances are subscribed to this handler.
    /// </summary>
    private void _contextMenuElement_Click(object sender, EventArgs e)
    {
      ((ContextMenuElement)sender).CommandHandler.Execute();
    }

    private void ContextMenu_Popup(object sender, EventArgs e)
    {
      // Without clearing, items from the previous popup would pile up, since the same menu serves
      // every control.
      _contextMenu.MenuItems.Clear();
      ContextMenu menu = (ContextMenu)sender;
      // SourceControl is the control the menu was opened on. The three type checks are
      // independent, so a control matching more than one type gets every matching group, appended
      // in this order.
      if (menu.SourceControl is TreeView)
      {
        // A MenuItem with the caption "-" is drawn by WinForms as a separator line. A new one is
        // created on every popup.
        _contextMenu.MenuItems.AddRange(new MenuItem[]  {   _cutMenuElement ,
                                                            _copyMenuElement ,
                                                            _pasteMenuElement ,
                                                            new MenuItem("-") ,
                                                            _renameMenuElement ,
                                                            _deleteMenuElement 
                                                        });
      }

      // Document tabs get only save and close.
      if (menu.SourceControl is DevExpress.XtraTab.XtraTabControl)
      {
        _contextMenu.MenuItems.AddRange(new MenuItem[]  {  _saveMenuElement,
                                                           _closeDocumentMenuElement
                                                        });
      }

      // The text editor uses the text-specific handlers rather than the tree ones.
      if (menu.SourceControl is ICSharpCode.TextEditor.TextEditorControl)
      {
        _contextMenu.MenuItems.AddRange(new MenuItem[]  {   _cutTextMenuElement,
                                                            _copyTextMenuElement,
                                                            _pasteTextMenuElement,
                                                        });
      }
      // Runs after the items are added, so the handlers set the state just before the menu is
      // shown.
      UpdateContexMenuElements();
    }
    
    private void UpdateContexMenuElements()
    {
      foreach (ContextMenuElement element in _contextMenuElements)
      {
        // Elements without a command handler keep their current Checked, Enabled and Visible
        // values.
        if (element.CommandHandler != null)
        {
          // Each handler receives the element itself, so one handler type can decide per element.
          element.Checked = element.CommandHandler.GetIsChecked(element);
          element.Enabled = element.CommandHandler.GetIsEnabled(element);
          element.Visible = element.CommandHandler.GetIsVisible(element);
        }
      }
    }
    
    /// <summary>
    /// disposed_ is set first, so later calls do nothing. When called from the finalizer (disposing
    /// false), the managed menu objects are left alone.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (!disposed_)
      {
        disposed_ = true;
        if (disposing)
        {
          if (_contextMenu != null)
          {
            _contextMenu.Dispose();
            _contextMenu = null;
          }
          if (_cutMenuElement != null)
          {
            _cutMenuElement.Dispose();
            _cutMenuElement = null;
          }
          if (_copyMenuElement != null)
          {
            _copyMenuElement.Dispose();
            _copyMenuElement = null;
          }
          if (_pasteMenuElement != null)
          {
            _pasteMenuElement.Dispose();
            _pasteMenuElement = null;
          }
          if (_cutTextMenuElement != null)
          {
            _cutTextMenuElement.Dispose();
            _cutTextMenuElement = null;
          }
          if (_copyTextMenuElement != null)
          {
            _copyTextMenuElement.Dispose();
            _copyTextMenuElement = null;
          }
          if (_pasteTextMenuElement != null)
          {
            _pasteTextMenuElement.Dispose();
            _pasteTextMenuElement = null;
          }
          if (_renameMenuElement != null)
          {
            _renameMenuElement.Dispose();
            _renameMenuElement = null;
          }
          if (_deleteMenuElement != null)
          {
            _deleteMenuElement.Dispose();
            _deleteMenuElement = null;
          }
          if (_closeDocumentMenuElement != null)
          {
            _closeDocumentMenuElement.Dispose();
            _closeDocumentMenuElement = null;
          }
          if (_saveMenuElement != null)
          {
            _saveMenuElement.Dispose();
            _saveMenuElement = null;
          }
        }
      }
    }

    /// <summary>
    /// Suppressing finalization after a full dispose stops the finalizer from running
    /// Dispose(false) again.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~ContextMenuService()
    {
      Dispose(false);
    }

  }
}
