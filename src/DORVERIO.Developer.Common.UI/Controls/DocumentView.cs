/*
 * Base for a document shown inside a tab page: subclasses supply the inner control and the
 * document and implement printing and clipboard commands. The base class answers whether edit and
 * find commands are enabled, keeps undo counts capped at the handler's MaxUndoActions, and applies
 * font changes in RefreshDocument, which DocumentTabView subscribes to its UI change event.
 * Changes to the content mark the document dirty only once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor;

namespace DORVERIO.Developer.Common.UI.Controls
{
  public abstract class DocumentView : UserControl
  {

    #region Declarations

    private int _countActions;
    private int _actionsRemaining;
    private readonly IDocumentViewHandler _documentViewHandler;

    #endregion

    #region Public Properties
    /// <summary>
    /// This property should always return the user control that contains the entire document.
    /// </summary>
    public abstract UserControl DocumentControl { get; }

    public abstract IExplorerView Document { get; }

    public bool EditCommandsEnabled { get; protected set; }

    /// <summary>
    /// A text editor with an empty selection gives false; every other case falls back to
    /// EditCommandsEnabled.
    /// </summary>
    public bool SelectedTextCommandsEnabled
    {
      get
      {
        bool? commandsEnabled = null;
        TextEditorControl textControl = DocumentControl as TextEditorControl;
        if (textControl != null)
        {
          if (textControl.ActiveTextAreaControl.SelectionManager.SelectedTextLength == 0)
          {
            commandsEnabled = false;
          }
        }

        if (!commandsEnabled.HasValue)
        {
          commandsEnabled = EditCommandsEnabled;
        }

        return commandsEnabled.Value;
      }
    }

    /// <summary>
    /// Uses the editor's text length for a text editor and DocumentControl.Text for any other
    /// control, so DocumentControl must be non-null.
    /// </summary>
    public bool FindCommandsEnabled
    {
      get
      {

        TextEditorControl textControl = DocumentControl as TextEditorControl;
        if (textControl != null)
          return textControl.TextLength > 0;

        return DocumentControl.Text.Length > 0;

      }
    }

    public int CountUndoActions
    {
      get { return _countActions; }
      // A non-zero value adds the difference to ActionsRemaining, while zero resets the count and
      // leaves the remaining count alone. Example: going from 3 to 5 adds 2.
      set
      {
        if (value != 0)
        {
          ActionsRemaining += value - _countActions;
        }
        _countActions = value;
      }
    }
    public int ActionsRemaining
    {
      // Capped again on read in case MaxUndoActions has shrunk since the last set.
      get
      {
        if (_actionsRemaining > MaxUndoActions)
        {
          _actionsRemaining = MaxUndoActions;
        }
        return _actionsRemaining;
      }
      set
      {
        _actionsRemaining = value;
        if (_actionsRemaining > MaxUndoActions)
        {
          _actionsRemaining = MaxUndoActions;
        }
      }
    }
    public int TrueActionsRemaining
    {
      // Example: remaining 10 and count 4 give 10 - 4 + 1 = 7; count 0 gives 10; remaining 1
      // always gives 1. The result is capped at MaxUndoActions.
      get
      {
        int retval = 0;
        if (_actionsRemaining == 1)
        {
          retval = 1;
        }
        else
        {
          retval = _actionsRemaining - _countActions + (_countActions > 0 ? 1 : 0);
        }
        return Math.Min(retval, MaxUndoActions);
      }

    }
    public int MaxUndoActions { get { return _documentViewHandler.MaxUndoActions; } }
    /// <summary>
    /// Always empty, so FindCommandsEnabled's fallback reads the inner control's Text rather than
    /// this one's.
    /// </summary>
    public override string Text
    {
      get
      {
        return string.Empty;
      }
    }
    public virtual bool GoToCommandEnabled { get { return false; } }

    public Font CurrentFont
    {
      // Without an inner control, a new Arial 10 font is created on every call.
      get
      {
        if (DocumentControl != null)
        {
          return DocumentControl.Font;
        }
        return new Font("Arial", 10);
      }

    }
    #endregion

    #region Constructor

    protected DocumentView(IDocumentViewHandler documentViewHandler)
    {
      InitializeComponent();
      _documentViewHandler = documentViewHandler;
    }
    #endregion

    #region Commands

    public abstract void Print(PrinterSettings settings);
    public virtual bool Save()
    {
      return true;
    }
    public virtual bool SaveAs(IExplorerView saveTo, Encoding textEncoding)
    {
      return true;
    }
    public abstract void CopySelection();
    public abstract void CutSelection();
    public abstract void PasteSelection();
    public abstract void DeleteSelection();
    public virtual bool Clear()
    {
      return true;
    }
    #endregion

    #region HandleAppOptions Event

    /// <summary>
    /// Applies the event's font, or Arial 10 when it is null, together with a 3D border and fill
    /// docking. The space and line-number options are not used here.
    /// </summary>
    public virtual void RefreshDocument(object sender, UIChangeEventArgs e)
    {
      if (e == null) throw new ArgumentNullException("e");
      if (DocumentControl != null)
      {
        Font normalFont = e.NormalFont;
        if (normalFont == null)
        {
          normalFont = new Font("Arial", 10);
        }
        DocumentControl.Font = normalFont;
        DocumentControl.BorderStyle = BorderStyle.Fixed3D;
        DocumentControl.Dock = DockStyle.Fill;
      }
    }

    #endregion

    protected void OnDocumentChanged()
    {
      // Calls MakeDirty only on the first change while the document is clean.
      if (!Document.IsDirty)
      {
        Document.MakeDirty();
      }
    }

    #region Component Designer generated code
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Also disposes each child control directly, in addition to the designer components.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
        if (Controls.Count > 0)
        {
          foreach (Control control in Controls)
          {
            control.Dispose();
          }
        }
      }
      base.Dispose(disposing);
    }

    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // DocumentView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "DocumentView";
      this.Size = new System.Drawing.Size(372, 337);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
