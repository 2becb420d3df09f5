/*
 * Builds and manages the script editor preferences group, which has three rows: a default folder
 * with a folder browser, a default template file with a file browser, and a default file type
 * combo. RenderGroup creates the controls inside the given layout group, fills them from the
 * handler and then loads the script file types into the combo. SaveState later records only the
 * values that differ from the handler. CanCommit checks the paths through the handler, and Commit
 * writes the saved values back to it. RenderGroup must run before SaveState or the DefaultLocation
 * and DefaultFileType properties, because they read the controls it creates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DORVERIO.ApplicationFramework.Common;
using DORVERIO.Developer.Common.UI.Forms.Preferences;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DevExpress.Utils;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Services;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Infrastructure.Data.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

namespace DORVERIO.Developer.Processor.UI.Forms.Preferences
{
  public partial class ScriptPreferenceGroup : PreferencesGroupBase, IPreferenceGroup, IDisposable
  {
    #region Construction

    /// <summary>
    /// Source of the current preference values and of path and template validation; it is read when
    /// controls are filled and written in Commit.
    /// </summary>
    readonly IScriptPreferenceHandler _handler;
    private TextEdit _textDefaultFilePath;
    private SimpleButton _btnBrowse;
    private DevExpress.XtraEditors.ComboBoxEdit _comboDefaultFileType;
    private TextEdit _textDefaulTemplate;
    private SimpleButton _btnBrowseDefault;
    /// <summary>
    /// Holds the script file type manager fetched in the constructor; GetFileTypeManager searches
    /// this list.
    /// </summary>
    private List<FileTypeManager> _fileTypeManagers;
    private ErrorProvider _errors;
    Template _temp;

    public ScriptPreferenceGroup(IScriptPreferenceHandler handler)
    {
      _handler = handler;
      _fileTypeManagers = new List<FileTypeManager> { StateManager.Instance.Application.GetFileTypeManager(EFileTypeManager.SptScript) };
      Id = new Guid("{3F2A7C61-5B0E-4D8E-9C41-2E6B7A9D1F05}");
    }

    public string Caption
    {
      get
      {
        return DORVERIO.Developer.Infrastructure.Data.Services.ResourceService.GetLabelText(ETextResource.FScriptEditor_Preferences_Tab_Caption);
      }
    }

    /// <summary>
    /// Collects a message for each path that the handler rejects. The default folder is always
    /// checked; the template path is checked only when its editor exists and has text, so an empty
    /// template passes. Returns false and hands out the list when any message was added; otherwise
    /// errors stays null. savedState is not read.
    /// </summary>
    public override bool CanCommit(IDictionary<string, object> savedState, out IEnumerable<string> errors)
    {
      errors = null;
      bool returnFlag = true;

      List<string> errorList = new List<string>();
      ValidatePathControl(_textDefaultFilePath, errorList, ResourceService.GetLabelText(ETextResource.FScriptEditor_Preferences_DefaultPath_Caption));

      if (_textDefaulTemplate != null)
        if (!string.IsNullOrEmpty(_textDefaulTemplate.Text))
          ValidatePathControl(_textDefaulTemplate, errorList, ResourceService.GetLabelText(ETextResource.FScriptEditor_Preferences_TemplatePath_Caption));

      if (errorList.Count > 0)
      {
        errors = errorList;
        returnFlag = false;
      }
      else
      {
        returnFlag = true;
      }


      return returnFlag;
    }


    /// <summary>
    /// Asks the handler to validate the control's text. On failure it focuses the control and
    /// selects the text so the user sees the bad entry, and it appends the caption followed by a
    /// fixed message. A null control counts as valid. CanCommit reads the list rather than this
    /// return value.
    /// </summary>
    bool ValidatePathControl(TextEdit pathControl, List<string> errorList, string name)
    {
      bool returnFlag = true;

      if (pathControl != null)
      {
        if (!_handler.ValidateTemplatePath(pathControl.Text))
        {
          pathControl.Focus();
          pathControl.SelectAll();
          errorList.Add(name + " The path specified is invalid and will not be used");
          returnFlag = false;
        }
      }
      return returnFlag;
    }

    /// <summary>
    /// Applies each entry found in the dictionary to the handler; a missing key leaves that handler
    /// value untouched. Keys are the States member names, such as "FilePath", and values are cast
    /// to string or FileType, so a value of another type throws InvalidCastException.
    /// </summary>
    public void Commit(IDictionary<string, object> savedState)
    {
      if (savedState == null) throw new ArgumentNullException("savedState");

      if (savedState.ContainsKey(States.FilePath.ToString()))
      {
        _handler.DefaultFileLocation = (string)savedState[States.FilePath.ToString()];
      }
      if (savedState.ContainsKey(States.DefaultTemplate.ToString()))
      {
        _handler.DefaultTemplateLocation = (string)savedState[States.DefaultTemplate.ToString()];
      }
      if (savedState.ContainsKey(States.DefaultFileType.ToString()))
      {
        _handler.DefaultFileType = (FileType)savedState[States.DefaultFileType.ToString()];
      }
    }

    /// <summary>
    /// Clears the container, then passes to the SaveState overload only the settings whose control
    /// value differs from the handler's current value. Example: a handler folder of C:\Scripts and
    /// a text box showing C:\Work give one entry for States.FilePath with C:\Work. This reads the
    /// template editor and the combo directly, so RenderGroup must have run first.
    /// </summary>
    public void SaveState(IDictionary<string, object> stateContainer)
    {
      if (stateContainer == null) throw new ArgumentNullException("stateContainer");

      stateContainer.Clear();

      if (string.IsNullOrEmpty(DefaultLocation))
      {
        if (DefaultLocation != _handler.DefaultFileLocation)
          SaveState(stateContainer, States.FilePath, DefaultLocation);
      }
      else
      {
        if (DefaultLocation != _handler.DefaultFileLocation)
          SaveState(stateContainer, States.FilePath, DefaultLocation);
      }

      if(string.IsNullOrEmpty(_textDefaulTemplate.Text))
      {
        if (_textDefaulTemplate.Text != _handler.DefaultTemplateLocation)
          SaveState(stateContainer, States.DefaultTemplate, _textDefaulTemplate.Text);
      }
      else
      {
        if (_textDefaulTemplate.Text != _handler.DefaultTemplateLocation)
          SaveState(stateContainer, States.DefaultTemplate, _textDefaulTemplate.Text);
      }

      // The null check comes first because the cast below would throw when unboxing a null
      // selection.
      if (_comboDefaultFileType.SelectedItem != null && !_handler.DefaultFileType.Equals(_comboDefaultFileType.SelectedItem))
        SaveState(stateContainer, States.DefaultFileType, (FileType)_comboDefaultFileType.SelectedItem);
    }

    /// <summary>
    /// Uses the main form font for the group caption when one is set, and stacks the rows
    /// vertically in the order folder, template, file type. SetFileType runs last because it needs
    /// the combo that AddDefaultFileType creates.
    /// </summary>
    public void RenderGroup(LayoutControlGroup groupControl)
    {
      if (groupControl == null) throw new ArgumentNullException("groupControl");

      if (FormMain.Instance.FontSet)
      {
        groupControl.AppearanceGroup.Font = FormMain.Instance.Font;
        groupControl.AppearanceGroup.Options.UseFont = true;
      }

      groupControl.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Vertical;

      AddFilePath(groupControl);
      AddDefaultTemplate(groupControl);
      AddDefaultFileType(groupControl);

      SetFileType();
    }

    /// <summary>
    /// Disposes any earlier template editor, so rendering again builds a fresh row. The text box
    /// and a 100-pixel browse button share a panel whose height is fixed to the text box height.
    /// The button docks right, and BringToFront makes the fill-docked text box dock last, so it
    /// takes only the space the button leaves.
    /// </summary>
    void AddDefaultTemplate(LayoutControlGroup groupControl)
    {
      if (_textDefaulTemplate != null)
      {
        _textDefaulTemplate.Dispose();
      }
      _textDefaulTemplate = new TextEdit();
      _textDefaulTemplate.StyleController = groupControl.Owner as IStyleController;
      _textDefaulTemplate.Text = _handler.DefaultTemplateLocation;
      _btnBrowseDefault = new SimpleButton();

      Panel panBtnSearch = new Panel();
      try
      {
        panBtnSearch.AutoSize = false;
        panBtnSearch.MaximumSize = new System.Drawing.Size(0, _textDefaulTemplate.Height);
        panBtnSearch.MinimumSize = new System.Drawing.Size(0, _textDefaulTemplate.Height);

        panBtnSearch.Controls.Add(_btnBrowseDefault);
        _btnBrowseDefault.Dock = DockStyle.Right;
        _btnBrowseDefault.Width = 100;
        panBtnSearch.Controls.Add(_textDefaulTemplate);
        _textDefaulTemplate.Dock = DockStyle.Fill;
        _textDefaulTemplate.BringToFront();
        _btnBrowseDefault.Text = ResourceService.GetLabelText(ETextResource.Global_Default_Browse_Caption);
        _btnBrowseDefault.Click += _btnBrowseDefault_Click;
        LayoutControlItem buttonLayout = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.FScriptEditor_Preferences_TemplatePath_Caption), panBtnSearch);
        // Once AddItem has taken the panel, the local is cleared, so the finally block disposes
        // the panel only if an exception happened before the layout received it.
        panBtnSearch = null;

        buttonLayout.TextLocation = Locations.Left;
      }
      finally
      {
        if (panBtnSearch != null)
          panBtnSearch.Dispose();
      }
    }

    /// <summary>
    /// Builds the default folder row in the same way as AddDefaultTemplate, starting from the
    /// handler's DefaultFileLocation and wiring the button to the folder dialog.
    /// </summary>
    void AddFilePath(LayoutControlGroup groupControl)
    {
      if (_textDefaultFilePath != null)
      {
        _textDefaultFilePath.Dispose();
      }
      _textDefaultFilePath = new TextEdit();
      _textDefaultFilePath.StyleController = groupControl.Owner as IStyleController;
      _textDefaultFilePath.Text = _handler.DefaultFileLocation;
      _btnBrowse = new SimpleButton();

      Panel panBtn = new Panel();
      try
      {
        panBtn.AutoSize = false;
        panBtn.MaximumSize = new System.Drawing.Size(0, _textDefaultFilePath.Height);
        panBtn.MinimumSize = new System.Drawing.Size(0, _textDefaultFilePath.Height);

        panBtn.Controls.Add(_btnBrowse);
        _btnBrowse.Dock = DockStyle.Right;
        _btnBrowse.Width = 100;
        panBtn.Controls.Add(_textDefaultFilePath);
        _textDefaultFilePath.Dock = DockStyle.Fill;
        _textDefaultFilePath.BringToFront();
        _btnBrowse.Text = ResourceService.GetLabelText(ETextResource.Global_Default_Browse_Caption);
        _btnBrowse.Click += _btnBrowse_Click;
        LayoutControlItem buttonLayout = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.FScriptEditor_Preferences_DefaultPath_Caption), panBtn);
        panBtn = null;

        buttonLayout.TextLocation = Locations.Left;
      }
      finally
      {
        if (panBtn != null)
          panBtn.Dispose();
      }
    }


    /// <summary>
    /// Creates the combo as a pick-only list with text editing disabled; SetFileType fills its
    /// items afterwards.
    /// </summary>
    void AddDefaultFileType(LayoutControlGroup groupControl)
    {
      if (_comboDefaultFileType != null)
      {
        _comboDefaultFileType.Dispose();
      }
      _comboDefaultFileType = new ComboBoxEdit();
      _comboDefaultFileType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
      _comboDefaultFileType.StyleController = groupControl.Owner as IStyleController;

      LayoutControlItem comboBoxLayout = groupControl.AddItem(ResourceService.GetLabelText(ETextResource.FScriptEditor_Preferences_DefaultFileType_Caption), _comboDefaultFileType);
      comboBoxLayout.TextLocation = Locations.Left;
    }

    /// <summary>
    /// Opens a folder dialog that starts at the current folder text. A chosen folder is kept only
    /// if the handler validates it; otherwise an error popup appears, focus returns to the text box
    /// and its text stays unchanged. Cancelling changes nothing.
    /// </summary>
    void _btnBrowse_Click(object sender, EventArgs e)
    {
      using (FolderBrowserDialog dialog = new FolderBrowserDialog())
      {
        dialog.Description = ResourceService.GetLabelText(ETextResource.FScriptEditor_Preferences_Tab_Caption);
        dialog.RootFolder = Environment.SpecialFolder.MyComputer;
        dialog.SelectedPath = DefaultLocation;

        if (dialog.ShowDialog() == DialogResult.OK)
        {
          if (_handler.ValidateTemplatePath(dialog.SelectedPath))
            DefaultLocation = dialog.SelectedPath;
          else
          {
            PopupService.Instance.PopupErrorOk("Please choose a different path.", "Invalid Path");
            _textDefaultFilePath.Focus();
          }
        }
      }
    }

    /// <summary>
    /// Lets the user pick a template file using the filter of the SptZipTemplate manager. The
    /// chosen file goes into the template box only when the handler's IsValidTemplate accepts it
    /// together with _temp; otherwise a warning is shown.
    /// </summary>
    void _btnBrowseDefault_Click(object sender, EventArgs e)
    {
      using (OpenFileDialog openFileDialog = new OpenFileDialog())
      {
        FileTypeManager fileManager = StateManager.Instance.Application.GetDefaultFileTypeManager(EFileTypeManager.SptZipTemplate);

        openFileDialog.Filter = fileManager.GetFilterString();

        // Forms the default type's extension in lower case with a leading dot, which
        // GetFilterIndex uses to preselect the matching filter.
        string extName = "." + FileTypeManager.DefaultFileType.ToString().ToLowerInvariant();

        openFileDialog.FilterIndex = FileTypeManager.GetFilterIndex(extName, openFileDialog);

        openFileDialog.Title = DORVERIO.Developer.Common.App.Services.ResourceService.GetLabelText(ETextResource.FEditor_File_Open_Title);

        openFileDialog.InitialDirectory = Directory.GetCurrentDirectory();
        // When the working directory is still the executable's own folder, the dialog starts in
        // the handler's default file location instead.
        if ( openFileDialog.InitialDirectory == Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName))
        {
          openFileDialog.InitialDirectory = _handler.DefaultFileLocation;
        }
        openFileDialog.ShowReadOnly = false;

        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          if (_handler.IsValidTemplate(openFileDialog.FileName, _temp))
            _textDefaulTemplate.Text = openFileDialog.FileName;
          else
          {
            PopupService.Instance.PopupWarningOk("Template File or Path is not valid and could not be opened.", "Warning");
            _textDefaulTemplate.Focus();
          }
        }
      }
    }

    #endregion

    /// <summary>
    /// Gets the default file location.
    /// </summary>
    /// <value>The default file location.</value>
    public string DefaultLocation
    {
      get
      {
        return _textDefaultFilePath.Text;
      }
      set
      {
        _textDefaultFilePath.Text = value;
      }
    }


    /// <summary>
    /// Gets or sets the default file type.
    /// </summary>
    /// <value>The default file type.</value>
    public FileType DefaultFileType
    {
      // Unboxes the combo selection, so a selected item must exist; SetFileType makes the first
      // selection.
      get
      {
        return (FileType)_comboDefaultFileType.SelectedItem;
      }
      set
      {
        // FileType.ALL is not looked up among the items: it selects the first item when the list
        // has any, and otherwise leaves the selection unchanged.
        if (value == FileType.ALL)
        {
          if (_comboDefaultFileType.Properties.Items.Count > 0)
            _comboDefaultFileType.SelectedIndex = 0;
        }
        else
          _comboDefaultFileType.SelectedItem = value;
      }
    }

    /// <summary>
    /// Copies the script manager's file types into an array and appends them to the combo. It then
    /// selects the handler's default type and reloads the folder text from the handler.
    /// </summary>
    void SetFileType()
    {
      ICollection<FileType> fileTypes = GetFileTypeManager(EFileTypeManager.SptScript).FileTypes;
      FileType[] types = new FileType[fileTypes.Count];
      fileTypes.CopyTo(types, 0);

      _comboDefaultFileType.Properties.Items.AddRange(types);

      DefaultFileType = _handler.DefaultFileType;
      DefaultLocation = _handler.DefaultFileLocation;
    }

    /// <summary>
    /// Returns the first manager whose Identifier matches. If none matches, it builds a new manager
    /// with the ALL identifier and the single type ALL, so the combo then offers only ALL.
    /// </summary>
    private FileTypeManager GetFileTypeManager(EFileTypeManager identifier)
    {
      foreach (FileTypeManager fileTypeManager in _fileTypeManagers)
      {
        if (fileTypeManager.Identifier == identifier)
        {
          return fileTypeManager;
        }
      }

      List<FileType> lst = new List<FileType> { FileType.ALL };
      return new FileTypeManager(lst, EFileTypeManager.ALL, StateManager.Instance);
    }

    #region IDisposable Members

    /// <summary>
    /// Set by the first Dispose call, so later calls do nothing.
    /// </summary>
    bool disposed_;

    /// <summary>
    /// Names of the settings passed to the SaveState overload; Commit builds its lookup keys with
    /// ToString, for example "DefaultTemplate".
    /// </summary>
    enum States
    {
      FilePath,
      DefaultTemplate,
      DefaultFileType
    }

    /// <summary>
    /// Releases the owned controls and _temp only when called from Dispose. From the finalizer,
    /// where disposing is false, it just marks the object as disposed, because other managed
    /// objects may already have been finalized.
    /// </summary>
    void Dispose(bool disposing)
    {
      if (!disposed_)
      {
        disposed_ = true;
        if (disposing)
        {
          if (_errors != null)
          {
            _errors.Dispose();
            _errors = null;
          }
          if (_textDefaultFilePath != null)
          {
            _textDefaultFilePath.Dispose();
            _textDefaultFilePath = null;
          }
          if (_btnBrowse != null)
          {
            _btnBrowse.Dispose();
            _btnBrowse = null;
          }
          if (_comboDefaultFileType != null)
          {
            _comboDefaultFileType.Dispose();
            _comboDefaultFileType = null;
          }
          if (_textDefaulTemplate != null)
          {
            _textDefaulTemplate.Dispose();
            _textDefaulTemplate = null;
          }
          if (_btnBrowseDefault != null)
          {
            _btnBrowseDefault.Dispose();
            _btnBrowseDefault = null;
          }
          if (_temp != null)
          {
            _temp.Dispose();
            _temp = null;
          }
        }
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // Once Dispose has released everything, the finalizer no longer needs to run.
      GC.SuppressFinalize(this);
    }

    ~ScriptPreferenceGroup()
    {
      Dispose(false);
    }
    #endregion
  }
}
