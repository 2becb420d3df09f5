/*
 * Shows open documents as tabs, with one XtraTabControl per explorer manager; all of them are
 * stacked in this control and only the active one is brought to the front. Each open view is
 * mapped to its tab page, while the handler builds the page contents and opens, closes and selects
 * views. The handler also supplies temporary placeholder views so that a manager's tab control is
 * not left empty. Select and OpenFile switch the current manager and swap its extra controls in
 * and out. Font and display options are stored here and pushed to every open DocumentView through
 * a private event, and a case-insensitive path-to-text cache can be filled from open .var text
 * documents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;

namespace DORVERIO.Developer.Common.UI.Controls
{
  public class DocumentTabView : DORVERIOUserControl, IDocumentTabView
  {
    #region Declarations

    /// <summary>
    /// Nesting depth of BeginSelect/EndSelect; the tab controls enter update mode only when the
    /// depth goes from 0 to 1 and leave it only when it returns to 0.
    /// </summary>
    private int _selectingLevel;

    /// <summary>
    /// Header visibility used by SetTabVisibility whenever the current manager does not set
    /// ShowTabsOverride.
    /// </summary>
    private bool tabVisibility = true;
    /// <summary>
    /// The tab control currently in front. It stays null until the constructor finds the default
    /// manager's control, and Select only switches it to a control that has pages.
    /// </summary>
    private DevExpress.XtraTab.XtraTabControl _activeTabControl;
    private readonly IExplorerManager _defaultManager;
    private IExplorerManager _currentManager;
    private readonly IDocumentTabViewHandler _documentTabViewHandler;

    /// <summary>
    /// The page's Tag points back to the same view, which lets close, select and Select map a page
    /// back to its view.
    /// </summary>
    private readonly Dictionary<IExplorerView, XtraTabPage> _viewToTabPage =
      new Dictionary<IExplorerView, XtraTabPage>();

    /// <summary>
    /// Several managers can share one tab control: OpenFile points a manager that has no control of
    /// its own at the default manager's control when the default manager can share with it.
    /// </summary>
    private readonly Dictionary<IExplorerManager, XtraTabControl> _managerToTabControl =
      new Dictionary<IExplorerManager, XtraTabControl>();

    /// <summary>
    /// Placeholder views returned by the handler's Initialize. RemoveView adds a new one when a
    /// control becomes empty, and OpenFile closes one once a real document joins it.
    /// </summary>
    private readonly ICollection<IExplorerView> _tempViews;
    /// <summary>
    /// Keys compare case-insensitively, so paths that differ only in case share one entry.
    /// </summary>
    private readonly Dictionary<string, string> _texts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    private const string _untitled = "untitled";
    private const string _varExtension = ".var";
    private Font _currentFont;
    private bool _showLineNumbers;
    private bool _showSpaces;

    #endregion

    #region Properties

    public bool TabVisibility
    {
      get { return tabVisibility; }
      set
      {
        tabVisibility = value;
        SetTabVisibility();
      }
    }

    public DocumentView GetSelectedOpenDocumentView
    {
      get { return SelectedTabPageControl as DocumentView; }
    }

    private Control SelectedTabPageControl
    {
      get
      {
        if (_activeTabControl == null)
        {
          return null;
        }
        XtraTabPage xtraTabPage = _activeTabControl.SelectedTabPage;
        if (xtraTabPage == null)
        {
          return null;
        }
        ControlCollection controlsInTabControl = xtraTabPage.Controls;
        if (controlsInTabControl == null || controlsInTabControl.Count == 0)
        {
          return null;
        }
        return controlsInTabControl[0];
      }
    }

    public Dictionary<IExplorerView, XtraTabPage> OpenViews
    {
      get { return _viewToTabPage;}
    }

    #endregion

    #region Constructors

    /// <summary>
    /// The dictionary is read only after the handler's Initialize has run. If Initialize leaves
    /// entries but none for the default manager, the indexer throws KeyNotFoundException.
    /// </summary>
    public DocumentTabView(IExplorerManager selectedManager, ICollection<IExplorerManager> availableTabs, IDocumentTabViewHandler documentTabViewHandler, Font currentFont, bool showLineNumbers, bool showSpaces)
    {
      _currentFont = currentFont;
      _showLineNumbers = showLineNumbers;
      _showSpaces = showSpaces;
      _defaultManager = selectedManager;
      _currentManager = selectedManager;
      _documentTabViewHandler = documentTabViewHandler;

      InitializeComponent();
      
      _tempViews = _documentTabViewHandler.Initialize(this, availableTabs, _defaultManager);
      if (_defaultManager != null && _managerToTabControl.Count > 0)
      {
        _activeTabControl = _managerToTabControl[_defaultManager];
      }
    }

    /// <summary>
    /// Each new control stays hidden until OpenFile puts its first page in. If any step before
    /// Controls.Add throws, the finally block disposes the control; clearing the local afterwards
    /// hands ownership to Controls, so finally skips it. Adding the same manager twice makes
    /// Dictionary.Add throw, and the new control is then disposed.
    /// </summary>
    public void AddManager(IExplorerManager manager)
    {
      if (manager == null) throw new ArgumentNullException("manager");
      XtraTabControl tabControl = new XtraTabControl();
      try
      {
        tabControl.AppearancePage.Header.Font = Font;
        tabControl.Dock = DockStyle.Fill;
        tabControl.HeaderButtons = TabButtons.Next |
                                   TabButtons.Prev |
                                   TabButtons.Close;
        tabControl.Visible = false;
        tabControl.SelectedPageChanged += tabcontrol_SelectedPageChanged;
        tabControl.GotFocus += tabcontrol_GotFocus;
        tabControl.Enter += tabcontrol_Enter;
        tabControl.CloseButtonClick += tabcontrol_CloseButtonClick;
        tabControl.DoubleClick += new EventHandler(tabControl_DoubleClick);
        tabControl.Click += new EventHandler(tabControl_Click);
        tabControl.MouseUp += new MouseEventHandler(tabControl_MouseUp);
        tabControl.Name = manager.Name;
        _managerToTabControl.Add(manager, tabControl);
        Controls.Add(tabControl);
        tabControl = null;
      }
      finally
      {
        if (tabControl != null)
          tabControl.Dispose();
      }
    }

    /// <summary>
    /// Selects the new or existing page by default.
    /// </summary>
    public bool AddView(IExplorerView doc, ContextMenu contextMenu)
    {
      return AddView(doc, contextMenu, true);
    }

    public bool AddView(IExplorerView doc, ContextMenu contextMenu, bool select)
    {
      bool retval = false;
      if (doc != null)
      {
        retval = OpenFile(doc, contextMenu, select);
      }
      return retval;
    }

    /// <summary>
    /// Returns true for any non-null manager, even one that was never registered, and only detaches
    /// its tab control from this control.
    /// </summary>
    public bool RemoveManager(IExplorerManager tab)
    {
      bool retval = false;
      if (tab != null)
      {
        if (_managerToTabControl.ContainsKey(tab))
        {
          Controls.Remove(_managerToTabControl[tab]);
          _managerToTabControl.Remove(tab);
        }
        retval = true;
      }
      return retval;
    }

    /// <summary>
    /// A temporary view that is the only page on its control is left in place, but the method still
    /// returns true. If the control ends up empty, the handler is asked for a new placeholder for
    /// the view's manager, falling back to the default manager when it can share. The view's
    /// manager must be registered, or the indexer throws.
    /// </summary>
    public bool RemoveView(IExplorerView doc)
    {
      bool retval = false;
      if (doc != null && _viewToTabPage.ContainsKey(doc))
      {
        DevExpress.XtraTab.XtraTabControl tabControl = _managerToTabControl[doc.Manager];

        // Example: one page that is a temp view gives a count of 1, which is not greater than 1,
        // and Contains returns true, so nothing is removed.
        if (tabControl.TabPages.Count > 1 || !_tempViews.Contains(doc))
        {
          XtraTabPage tabPage = _viewToTabPage[doc];
          foreach (Control control in tabPage.Controls)
          {
            DocumentView docView = control as DocumentView;
            if (docView != null)
            {
              // Unsubscribe before disposing so that a later RefreshAllTabs does not call into a
              // disposed view.
              OnUIChange -= docView.RefreshDocument;
            }

            control.Dispose();
          }

          tabPage.Controls.Clear();
          tabControl.TabPages.Remove(tabPage);
          tabPage.Tag = null;
          tabPage.Dispose();
          tabPage = null;
          _viewToTabPage.Remove(doc);
          SetTabVisibility();

          if (_tempViews.Contains(doc))
          {
            _tempViews.Remove(doc);
          }
        }


        if (tabControl.TabPages.Count == 0)
        {
          IExplorerView tempView = _documentTabViewHandler.OpenTemporaryView(doc.Manager);

          if (tempView == null && _defaultManager.CanShareWith(doc.Manager))
          {
            tempView = _documentTabViewHandler.OpenTemporaryView(_defaultManager);
          }

          if (tempView != null)
          {
            _tempViews.Add(tempView);
          }
        }
        retval = true;
      }
      return retval;
    }

    /// <summary>
    /// The new name is written first, and " *" is appended when the view is dirty. Example: the
    /// page shows "a.txt *", newValue is "a.txt" and the view is dirty, so the text resets to
    /// "a.txt" and then becomes "a.txt *" again; the star is never doubled. Returns true if the
    /// text changed or the view is dirty.
    /// </summary>
    public bool UpdateViewName(IExplorerView view, string newValue)
    {
      bool retval = false;
      if (view != null && _viewToTabPage.ContainsKey(view))
      {
        XtraTabPage tabPage =
          _viewToTabPage[view];

        if (tabPage != null)
        {
          if (tabPage.Text != newValue)
          {
            tabPage.Text = newValue;
            retval = true;
          }
          if (view.IsDirty)
          {
            tabPage.Text += " *";
            retval = true;
          }
        }
      }
      return retval;
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Accepts a manager, a node (its manager is used) or a view, and wraps all work in
    /// BeginSelect/EndSelect so that tab control updates are batched and navigation is refreshed
    /// once.
    /// </summary>
    public void Select(IExplorer item)
    {
      bool selected = false;

      BeginSelect();

      IExplorerManager manager = item as IExplorerManager;
      XtraTabControl tabControl;
      if (manager == null)
      {
        IExplorerNode node = item as IExplorerNode;
        if (node != null)
        {
          manager = node.Manager;
        }
      }

      if (manager != null && _managerToTabControl.TryGetValue(manager, out tabControl))
      {
        IExplorerManager oldExplorerManager = _currentManager;
        _currentManager = manager;
        if (tabControl != null)
        {
          IExplorerView view = item as IExplorerView;
          // When the control is already active and a view was given, only the page changes.
          if (tabControl == _activeTabControl && view != null)
          {
            SetSelectedTabPage(view);
          }
          else
          {
            // A control with no pages never becomes active. In that case the view, if one was
            // given, is still selected against the old active control.
            if (tabControl != _activeTabControl && tabControl.TabPages.Count > 0)
            {
              _activeTabControl = tabControl;
              _activeTabControl.BringToFront();

              // With no view given, the control's selected page is used, and the first page is
              // picked when none is selected, so a view can still be resolved.
              if (view == null)
              {
                if (_activeTabControl.SelectedTabPageIndex < 0 &&
                    _activeTabControl.TabPages.Count > 0)
                  _activeTabControl.SelectedTabPageIndex = 0;

                if (_activeTabControl.SelectedTabPageIndex >= 0)
                  view = _activeTabControl.SelectedTabPage.Tag as IExplorerView;
              }
            }

            if (view != null)
            {
              if (_viewToTabPage.ContainsKey(view))
              {
                SetSelectedTabPage(view);
              }
              else
              {
                // The view is not open on any page, so the handler is asked to open it.
                _documentTabViewHandler.OpenView(view);
              }
            }
          }

          // The new manager's extra controls are added only when it has children, each control
          // only once, and with the main form's font when one has been set.
          if (manager.ExtraControls != null)
          {
            if (manager.Children.Count > 0)
            {
              foreach (Control control in manager.ExtraControls)
              {
                if (!Controls.Contains(control))
                {
                  if (Forms.FormMain.Instance.FontSet)
                    control.Font = Forms.FormMain.Instance.Font;
                  control.Visible = true;
                  control.BringToFront();
                  Controls.Add(control);
                }
              }
            }

          }

          // The old manager's extra controls are removed only if the manager actually changed,
          // because SetExtraControls compares the old manager with the now-updated
          // _currentManager.
          SetExtraControls(oldExplorerManager);
          selected = view != null;
        }
      }

      if (selected)
      {
        SetTabVisibility();
      }

      EndSelect();
    }

    private void BeginSelect()
    {
      // Only the outermost call begins updates, so nested selects do not stack BeginUpdate calls.
      if (++_selectingLevel == 1)
      {
        foreach (XtraTabControl tabControl in _managerToTabControl.Values)
        {
          tabControl.BeginUpdate();
        }
      }
    }

    private void EndSelect()
    {
      // Only the outermost call ends updates and refreshes navigation, which needs a non-null
      // default manager.
      if (--_selectingLevel == 0)
      {
        foreach (XtraTabControl tabControl in _managerToTabControl.Values)
        {
          tabControl.EndUpdate();
        }
        _defaultManager.RefreshNavigation();
      }
    }
    /// <summary>
    /// A right-click on a page header opens the default manager's context popup. The hit test uses
    /// client coordinates from e, while the popup position comes from Control.MousePosition in
    /// screen coordinates.
    /// </summary>
    void tabControl_MouseUp(object sender, MouseEventArgs e)
    {
      XtraTabControl tabControl = sender as XtraTabControl;

      if ((tabControl != null && _defaultManager != null) && _defaultManager.ContextService != null)
      {
        Point p = Control.MousePosition;
        if (e.Button == MouseButtons.Right)
        {

          XtraTabHitInfo info = tabControl.CalcHitInfo(new Point(e.X, e.Y));
          if (info.HitTest == XtraTabHitTest.PageHeader)
          {
            _defaultManager.ContextService.ExecutePopup(sender, p);
          }
        }
      }
    }
    void tabControl_DoubleClick(object sender, EventArgs e)
    {
    }

    void tabControl_Click(object sender, EventArgs e)
    {
      FocusOnTabPage(SelectedTabPageControl);
    }

    /// <summary>
    /// Focuses the first child of the page's control, such as the inner document, or the control
    /// itself when it has no children.
    /// </summary>
    private static void FocusOnTabPage(Control tabPageControl)
    {
      if (tabPageControl != null)
      {
        if (tabPageControl.Controls.Count > 0)
        {
          tabPageControl.Controls[0].Focus();
        }
        else
        {
          tabPageControl.Focus();
        }
      }
    }

    /// <summary>
    /// Closing is delegated to the handler; this method does not remove the page itself.
    /// </summary>
    private void tabcontrol_CloseButtonClick(object sender, EventArgs e)
    {
      XtraTabControl tabControl = sender as XtraTabControl;
      if ((tabControl != null) && (tabControl.SelectedTabPage != null))
      {
        IExplorerView explorerView = tabControl.SelectedTabPage.Tag as IExplorerView;
        if (explorerView != null)
        {
          _documentTabViewHandler.CloseView(explorerView);
        }
      }
    }

    /// <summary>
    /// A page change marks the view as selected only when the active control has focus, while
    /// GotFocus and Enter always do. Events from controls that are not active are dropped in
    /// SetSelectedView.
    /// </summary>
    private void tabcontrol_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
    {
      SetSelectedView(sender, _activeTabControl != null && _activeTabControl.ContainsFocus);
    }

    private void tabcontrol_GotFocus(object sender, EventArgs e)
    {
      SetSelectedView(sender, true);
    }

    private void tabcontrol_Enter(object sender, EventArgs e)
    {
      SetSelectedView(sender, true);
    }

    #region HandleAppOptions Event

    /// <summary>
    /// Each DocumentView placed on a page subscribes its RefreshDocument when it is created and
    /// unsubscribes before it is disposed.
    /// </summary>
    private event EventHandler<UIChangeEventArgs> OnUIChange;

    private void FireOnUIChange(Font normalFont, bool showSpaces, bool showLineNumbers, params object[] args)
    {
      if (OnUIChange != null)
      {
        OnUIChange(this, new UIChangeEventArgs(normalFont, showSpaces, showLineNumbers, args));
      }
    }

    #endregion

    /// <summary>
    /// The argument is the previous manager. Its extra controls are removed only when it differs
    /// from _currentManager, and in that case it must be non-null.
    /// </summary>
    private void SetExtraControls(IExplorerManager manager)
    {
      if (_currentManager != manager)
      {
        if (manager.ExtraControls != null)
        {
          foreach (Control control in manager.ExtraControls)
          {
            if (Controls.Contains(control))
            {
              Controls.Remove(control);
            }
          }
        }
      }
    }

    /// <summary>
    /// Makes the document's manager current and borrows the default manager's control when that
    /// manager has none of its own and the default can share. An already open document is only
    /// selected, and rebuilt if it is flagged for refresh. Otherwise a new page is created. Returns
    /// true only when a page was added; an unregistered manager that cannot share gets nothing.
    /// </summary>
    protected bool OpenFile(IExplorerView document, ContextMenu contextMenu, bool select)
    {
      if (document == null) throw new ArgumentNullException("document");

      bool retval = false;
      IExplorerManager oldExplorerManager = _currentManager;
      _currentManager = document.Manager;
      if (!_managerToTabControl.ContainsKey(document.Manager))
      {
        if (_defaultManager.CanShareWith(document.Manager))
        {
          _managerToTabControl[document.Manager] = _managerToTabControl[_defaultManager];
        }
      }

      if (_viewToTabPage.ContainsKey(document))
      {
        if (select)
        {
          SetSelectedTabPage(document);
        }

        if(document.MustRefreshOnNextSelect)
        {
          RefreshView(document, contextMenu);
        }
      }
      else if (_managerToTabControl.ContainsKey(document.Manager))
      {
        XtraTabControl tabControl = _managerToTabControl[document.Manager];
        if (tabControl != null)
        {
          tabControl.BeginUpdate();
          XtraTabPage tabPage = new XtraTabPage();
         
          _viewToTabPage.Add(document, tabPage);

          DocumentViewInit viewInit = new DocumentViewInit(this, null, contextMenu, _currentFont, _showSpaces, _showLineNumbers, document);
          UserControl uc = _documentTabViewHandler.CreateUserControl(viewInit);
          DocumentView docView = uc as DocumentView;
          if (docView != null)
          {
            OnUIChange += docView.RefreshDocument;
          }

          uc.Dock = DockStyle.Fill;
          // Ampersands are doubled so that a name such as "A&B" displays literally instead of
          // marking a mnemonic.
          tabPage.Name = document.ShortDisplayName.Replace("&", "&&");
          tabPage.Tooltip = document.LongDisplayName.Replace("&", "&&");
          tabPage.Text = document.ShortDisplayName.Replace("&", "&&");
          tabPage.Tag = document;
          tabPage.ContextMenu = contextMenu;
          // The control is sized to the page's client area before it is docked.
          uc.Width = tabPage.ClientSize.Width;
          uc.Height = tabPage.ClientSize.Height;
          tabPage.Controls.Add(uc);
          uc.Dock = DockStyle.Fill;
          // Inserting at index 0 places the newest document first.
          tabControl.TabPages.Insert(0, tabPage);
          if (select)
          {
            tabControl.SelectedTabPage = tabPage;
          }

          // AddManager creates the control hidden, so it appears with its first page.
          if (!tabControl.Visible)
          {
            tabControl.Visible = true;
          }

          if (select)
          {
            tabControl.BringToFront();
            FocusOnTabPage(uc);
          }

          SetSizes(uc);
          // The handler resizes the currently selected page's control, not necessarily the one
          // that raised the event.
          uc.SizeChanged += tabPageControl_SizeChanged;

          retval = true;

          tabControl.EndUpdate();
        }
      }

      // Close initial temp view.
      if (_managerToTabControl.ContainsKey(document.Manager) &&
          _managerToTabControl[document.Manager].TabPages.Count == 2 &&
          _tempViews != null)
      {
        // A count of 2 means the new page plus one placeholder. The first closable, clean temp
        // view on the same control that cannot be closed from the menu is closed. The break
        // matters because removing from _tempViews during the foreach would break the enumeration.
        // Every temp view's manager must be registered.
        foreach (IExplorerView view in _tempViews)
        {
          if (_managerToTabControl[view.Manager] == _managerToTabControl[document.Manager] &&
              CanCloseView(view) &&
              !view.IsDirty &&
              !view.CanCloseFromMenu)
          {
            _documentTabViewHandler.CloseView(view);
            _tempViews.Remove(view);
            break;
          }
        }
      }

      // A control named "Jobs" (AddManager copies the manager's name) keeps one document. When a
      // second page exists, the first other view on it is removed. The break avoids continuing to
      // enumerate _viewToTabPage after RemoveView has changed it.
      if (_managerToTabControl.ContainsKey(document.Manager) && _managerToTabControl[document.Manager].Name == "Jobs" && _managerToTabControl[document.Manager].TabPages.Count > 1)
      {
        foreach (IExplorerView view in _viewToTabPage.Keys)
        {
          if (_managerToTabControl[view.Manager] == _managerToTabControl[document.Manager] &&
              view != document)
          {
            RemoveView(view);
            break;
          }
        }
      }

      if (select)
      {
        SetTabVisibility();
      }

      // Passes the manager that was current before this call.
      SetExtraControls(oldExplorerManager);

      return retval;
    }

    void tabPageControl_SizeChanged(object sender, EventArgs e)
    {
      UserControl uc = SelectedTabPageControl as UserControl;
      if (uc != null)
        SetSizes(uc);
    }

    /// <summary>
    /// The inner user control is set to the outer control's client size. Its first child is first
    /// grown, never shrunk, to at least that width and height, and then its client size is set to
    /// match, so both share the same reference size.
    /// </summary>
    private static void SetSizes(UserControl uc)
    {
      if (uc != null && uc.Controls.Count > 0)
      {
        UserControl docUserControl = uc.Controls[0] as UserControl;
        if (docUserControl != null && docUserControl.Controls.Count > 0)
        {
          // We set the width/height on the user control
          // so the reference points will match.
          // Then we adjust the other sizes to use the reference point.
          docUserControl.Width = uc.ClientSize.Width;
          docUserControl.Height = uc.ClientSize.Height;
          Control docControl = docUserControl.Controls[0];
          if (docControl != null)
          {
            if (docControl.Width < docUserControl.Width)
            {
              docControl.Width = docUserControl.Width;
            }

            if (docControl.Height < docUserControl.Height)
            {
              docControl.Height = docUserControl.Height;
            }
            docControl.ClientSize = docUserControl.ClientSize;
          }
        }
      }
    }

    /// <summary>
    /// Lets SetSelectedTabPage defer the page change through BeginInvoke.
    /// </summary>
    private delegate void ExecuteSetSelectedTabPage(XtraTabPage page);

    void DoSetSelectedTabPage(XtraTabPage page)
    {
      _activeTabControl.SelectedTabPage = page;
    }
    /// <summary>
    /// Acts only when the view is open and its page is not already selected, and always on
    /// _activeTabControl, so the page should belong to that control. Without focus, the change is
    /// posted to the message loop; BeginInvoke throws InvalidOperationException while no window
    /// handle exists, and the page is then set at once.
    /// </summary>
    private void SetSelectedTabPage(IExplorerView document)
    {
      XtraTabPage tabPage;
      if (document != null &&
          _viewToTabPage.TryGetValue(document, out tabPage) &&
          _activeTabControl.SelectedTabPage != tabPage)
      {
        if (!_activeTabControl.ContainsFocus)
        {
          try
          {
            BeginInvoke(new ExecuteSetSelectedTabPage(DoSetSelectedTabPage), new object[] { tabPage });
            return;
          }
          catch (InvalidOperationException)
          {
          }
        }
        DoSetSelectedTabPage(tabPage);
      }

    }

    /// <summary>
    /// Tells the handler which view the active control shows; events from other controls are
    /// ignored.
    /// </summary>
    private void SetSelectedView(object sender, bool makeSelected)
    {
      if (_activeTabControl != null &&
          sender == _activeTabControl &&
          _activeTabControl.SelectedTabPage != null)
      {
        _documentTabViewHandler.SetSelectedView(
          _activeTabControl.SelectedTabPage.Tag as IExplorerView,
          makeSelected);
      }
    }

    public void SetTabsLocation(TabHeaderLocation location)
    {
      // Applies to every registered control, so a shared control is visited once for each manager
      // that points to it.
      foreach (DevExpress.XtraTab.XtraTabControl tabControl in _managerToTabControl.Values)
      {
        tabControl.HeaderLocation = location;
      }
    }

    /// <summary>
    /// Returns "Top" when there is no active control or when headers are not explicitly shown and
    /// there is no override. Example: with ShowTabHeader set to False and no override, the result
    /// is "Top" whatever HeaderLocation holds. Otherwise it returns the name of the enum value.
    /// </summary>
    public string GetTabsLocation()
    {
      string location = "Top";
      if (_activeTabControl != null &&
        (_activeTabControl.ShowTabHeader == DefaultBoolean.True ||
        _currentManager.ShowTabsOverride))
      {
        location = _activeTabControl.HeaderLocation.ToString();
      }
      return location;
    }

    /// <summary>
    /// The values are stored first so that pages created later use them; the event then updates
    /// pages that already exist.
    /// </summary>
    public void RefreshAllTabs(Font font, bool showSpaces, bool showLineNumbers, params object[] args)
    {
      _currentFont = font;
      _showSpaces = showSpaces;
      _showLineNumbers = showLineNumbers;

      FireOnUIChange(font, showSpaces, showLineNumbers, args);
    }

    /// <summary>
    /// ShowTabsOverride hides headers whatever TabVisibility says. Only the active control is
    /// updated, so the others pick up the setting when this runs again after they become active.
    /// </summary>
    private void SetTabVisibility()
    {
      if (_currentManager.ShowTabsOverride)
      {
        _activeTabControl.ShowTabHeader = DefaultBoolean.False;
      }
      else
      {
        DefaultBoolean showTab = tabVisibility ? DefaultBoolean.True : DefaultBoolean.False;

        if (_activeTabControl != null)
        {
          _activeTabControl.ShowTabHeader = showTab;
        }
      }
    }

    /// <summary>
    /// Null and non-temporary views are always closable. A temp view is closable only if its
    /// control has more than one page; for example, a lone placeholder gives false.
    /// </summary>
    public bool CanCloseView(IExplorerView view)
    {
      bool retval = true;

      if (view != null)
      {

        if (_tempViews.Contains(view))
        {
          if (view.Manager != null && _managerToTabControl.ContainsKey(view.Manager))
          {
            retval = _managerToTabControl[view.Manager].TabPages.Count > 1;
          }
        }
      }
      return retval;
    }

    /// <summary>
    /// Returns false when the view is not open or its first page control is not a DocumentView;
    /// otherwise it returns the result of DocumentView.Clear.
    /// </summary>
    public bool ClearView(IExplorerView view)
    {
      bool retval = false;
      if (view != null && _viewToTabPage.ContainsKey(view) && _viewToTabPage[view].Controls.Count > 0)
      {
        DocumentView docView = _viewToTabPage[view].Controls[0] as DocumentView;
        if (docView != null)
        {
          retval = docView.Clear();
        }
      }
      return retval;
    }

    public DocumentView GetOpenDocumentView(IExplorerView view)
    {
      DocumentView docView = null;
      if (view != null && _viewToTabPage.ContainsKey(view))
      {
        XtraTabPage tabPage = _viewToTabPage[view];
        if (tabPage != null && tabPage.Controls != null && tabPage.Controls.Count > 0)
        {
          docView = tabPage.Controls[0] as DocumentView;
        }
      }
      return docView;
    }

    /// <summary>
    /// Rebuilds the page's control with the current font and options, unsubscribing and disposing
    /// the old controls first. Clearing MustRefreshOnNextSelect stops OpenFile from rebuilding it
    /// again.
    /// </summary>
    public bool RefreshView(IExplorerView view, ContextMenu contextMenu)
    {
      bool retval = false;
      if (view != null && _viewToTabPage.ContainsKey(view))
      {
        XtraTabPage tabPage = _viewToTabPage[view];
        if (tabPage != null)
        {
          foreach (Control control in tabPage.Controls)
          {
            DocumentView oldDocView = control as DocumentView;
            if (oldDocView != null)
            {
              OnUIChange -= oldDocView.RefreshDocument;
            }

            control.Dispose();
          }
          tabPage.Controls.Clear();
          DocumentViewInit viewInit = new DocumentViewInit(this, null, contextMenu, _currentFont, _showSpaces, _showLineNumbers, view);
          UserControl uc = _documentTabViewHandler.CreateUserControl(viewInit);
          DocumentView docView = uc as DocumentView;
          if (docView != null)
          {
            OnUIChange += docView.RefreshDocument;
          }

          uc.Width = tabPage.ClientSize.Width;
          uc.Height = tabPage.ClientSize.Height;
          uc.Dock = DockStyle.Fill;
          tabPage.Controls.Add(uc);

          SetSizes(uc);
          view.MustRefreshOnNextSelect = false;
          retval = true;
        }
      }
      return retval;
    }


    /// <summary>
    /// Rebuilds the cache from open views whose path is not "untitled" in any case and whose
    /// extension is .var, storing each TextDocumentView's text by path. Dictionary.Add throws if
    /// two such entries share a path regardless of case.
    /// </summary>
    public void StoreTexts()
    {
      _texts.Clear();
      TextDocumentView var = null;

      foreach (KeyValuePair<IExplorerView, XtraTabPage> kv in _viewToTabPage)
      {
        string path = kv.Key.Path;
        if (!path.Equals(_untitled, StringComparison.OrdinalIgnoreCase))
        {
          if (_varExtension.Equals(Path.GetExtension(path), StringComparison.OrdinalIgnoreCase))
          {
            foreach (Control ctrl in kv.Value.Controls)
            {
              var = ctrl as TextDocumentView;
              if (var != null)
              {
                _texts.Add(path, var.Text);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Inserts the entry or overwrites an existing one.
    /// </summary>
    public void StoreText(string key, string value)
    {
      if (_texts.ContainsKey(key))
        _texts[key] = value;
      else
        _texts.Add(key, value);
    }


    /// <summary>
    /// A path with no entry yields an empty string.
    /// </summary>
    public string GetText(string path)
    {
      string retval;

      if (!_texts.TryGetValue(path, out retval))
        retval = string.Empty;

      return retval;
    }

    public void ClearTexts()
    {
      _texts.Clear();
    }

    #endregion

    #region Component Designer generated code

    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // DocumentTabView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "DocumentTabView";
      this.Size = new System.Drawing.Size(691, 540);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
