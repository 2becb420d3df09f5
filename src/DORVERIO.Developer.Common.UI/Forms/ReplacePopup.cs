using System;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Popup to find and replace text.
    /// </summary>
    public partial class ReplacePopup : BaseForm
    {
        // The last search, offered again when the popup is reopened.
        private static string _lastFind = String.Empty;
        private static string _lastReplace = String.Empty;
        private static bool _lastMatchCase;
        private static bool _lastMatchWord;
        private static bool _lastRegularExpression;

        private readonly IReplacePopupHandler _handler;
        private readonly IResourceManager _resources;
        private bool _searchSelection;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="handler">Handler that finds and replaces in the active text editor.</param>
        /// <param name="resources">Resources for the captions.</param>
        public ReplacePopup(IReplacePopupHandler handler, IResourceManager resources)
        {
            InitializeComponent();
            _handler = handler;
            _resources = resources;
            // The fields keep the last search for the life of the process, and every popup shares
            // them.
            _txtFind.Text = _lastFind;
            _txtReplace.Text = _lastReplace;
            _chkCase.Checked = _lastMatchCase;
            _chkWholeWord.Checked = _lastMatchWord;
            _checkBoxRegularExpression.Checked = _lastRegularExpression;
            _txtFind.Select();
            // Enter runs Find Next and Esc closes the popup.
            AcceptButton = _buttonFindNext;
            CancelButton = _buttonCancel;
            ShowInTaskbar = false;
            ApplyResources();
            UpdateButtons();
        }

        /// <summary>
        /// Text to find
        /// </summary>
        public string FindText
        {
            get { return _txtFind.Text; }
            set { _txtFind.Text = value; }
        }

        /// <summary>
        /// Enables the Replace button: the current selection is a match that may be replaced.
        /// </summary>
        public bool ReplaceEnabled
        {
            // Stays disabled while there is no text to find, whatever value is given.
            set { _buttonReplace.Enabled = value && !String.IsNullOrEmpty(_txtFind.Text); }
        }

        /// <summary>
        /// Gets or sets whether Replace All works in the selected text only (the "In selection" box, offered for a selection of several lines).
        /// </summary>
        public bool SelectionEnabled
        {
            // A box that is checked but disabled counts as false.
            get { return _chkSelection.Enabled && _chkSelection.Checked; }
            set
            {
                // True both enables and checks the box; false clears and disables it. Checking it
                // also sets _searchSelection through CheckedChanged.
                _chkSelection.Enabled = value;
                _chkSelection.Checked = value;
                _searchSelection = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the next Find Next searches in the selected text.
        /// </summary>
        public bool SearchSelection
        {
            // True only while the "In selection" box is enabled and checked.
            get { return _searchSelection && SelectionEnabled; }
            set { _searchSelection = value; }
        }

        private void _buttonFindNext_Click(object sender, EventArgs e)
        {
            // Guards against empty text when Enter reaches this while the button is disabled.
            if (String.IsNullOrEmpty(_txtFind.Text)) return;
            _handler.FindNext(_txtFind.Text, _chkWholeWord.Checked, _chkCase.Checked, _checkBoxRegularExpression.Checked);
        }

        private void _buttonReplace_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(_txtFind.Text)) return;
            _handler.ReplaceNext(_txtFind.Text, _txtReplace.Text, _chkWholeWord.Checked, _chkCase.Checked, _checkBoxRegularExpression.Checked);
        }

        private void _buttonReplaceAll_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(_txtFind.Text)) return;
            _handler.ReplaceAll(_txtFind.Text, _txtReplace.Text, _chkWholeWord.Checked, _chkCase.Checked, _checkBoxRegularExpression.Checked);
        }

        private void _buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void _txtFind_TextChanged(object sender, EventArgs e)
        {
            // The selection no longer matches the text to find: find it again before replacing.
            _buttonReplace.Enabled = false;
            // Find Next and Replace All are enabled only while there is text to find.
            UpdateButtons();
        }

        private void _chkSelection_CheckedChanged(object sender, EventArgs e)
        {
            _searchSelection = _chkSelection.Checked;
        }

        private void UpdateButtons()
        {
            bool hasText = !String.IsNullOrEmpty(_txtFind.Text);
            _buttonFindNext.Enabled = hasText;
            _buttonReplaceAll.Enabled = hasText;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Saved only on close, so the next popup opens with these values.
            _lastFind = _txtFind.Text;
            _lastReplace = _txtReplace.Text;
            _lastMatchCase = _chkCase.Checked;
            _lastMatchWord = _chkWholeWord.Checked;
            _lastRegularExpression = _checkBoxRegularExpression.Checked;
            // The handler is told before base.OnClosed raises the Closed event.
            _handler.OnClose();
            base.OnClosed(e);
        }

        private string Label(ETextResource resource, string fallback)
        {
            // With no resources, or with a missing or empty string, the designer text is kept.
            string text = _resources == null ? null : _resources.GetString(EResourceType.Label, resource);
            return String.IsNullOrEmpty(text) ? fallback : text;
        }

        private void ApplyResources()
        {
            _lblFind.Text = Label(ETextResource.Find, _lblFind.Text);
            _chkWholeWord.Properties.Caption = Label(ETextResource.WholeWord, _chkWholeWord.Properties.Caption);
            _chkCase.Properties.Caption = Label(ETextResource.MatchCase, _chkCase.Properties.Caption);
            _checkBoxRegularExpression.Properties.Caption = Label(ETextResource.RegularExpression, _checkBoxRegularExpression.Properties.Caption);
            _buttonCancel.Text = Label(ETextResource.Close, _buttonCancel.Text);
        }
    }
}
