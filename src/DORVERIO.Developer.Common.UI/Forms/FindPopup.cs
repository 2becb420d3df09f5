/*
 * Collects a search text and search options, and passes each action to an IFindPopupHandler. The
 * options live in a static FindControlSettings, so the constructor restores the values from the
 * last FindPopup closed in the process, and OnClosed writes them back. After a successful MarkAll,
 * the _marked flag and a one-shot VisibleChanged subscription make the handler unmark when the
 * popup is hidden or closed. Captions are taken from ResourceService.
 */
using System;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;


using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

using DORVERIO.Developer.Common.UI.Forms.Helpers;
namespace DORVERIO.Developer.Common.UI.Forms
{
	/// <summary>
	/// Popup to find text.
	/// </summary>
	public partial class FindPopup : BaseForm
	{
	    /// <summary>
	    /// Static, so every instance shares it. It starts with all options off and no text.
	    /// </summary>
	    static FindControlSettings _findControlSettings = new FindControlSettings(false, false, false, false, "", "");

        private Form ThisForm { get { return this; } }
        

	    /// <summary>
        /// Texty to find
        /// </summary>
	    public string FindText
		{
			get { return _txtFind.Text; }
			set { _txtFind.Text = value; }
		}

		
	    private bool _marked;
	    readonly IFindPopupHandler _handler;

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="handler"></param>
		public FindPopup(IFindPopupHandler handler)
		{
			InitializeComponent();
			_handler = handler;
			_txtFind.Text = _findControlSettings.Text;
			_checkBoxRegularExpression.Checked = _findControlSettings.RegularExpression;
			_chkCase.Checked = _findControlSettings.MatchCase;
			_chkWholeWord.Checked = _findControlSettings.MatchWord;
			// Only the up button is set; checking it clears _rbDown, which otherwise stays checked
			// from the designer.
			_rbUp.Checked = _findControlSettings.SearchUp;
			_txtFind.Select();
			
			// Enter runs a search and Escape cancels.
			this.AcceptButton = _buttonFind;
			this.CancelButton = _buttonCancel;
			ShowInTaskbar = false;
			this.ApplyResources();
		}
		#endregion

		#region Event Handlers


		private void buttonfind_Click(object sender, EventArgs e)
		{
		    // An empty search text does nothing, and the handler is not called.
		    if (string.IsNullOrEmpty(_txtFind.Text)) return;
		    // After the first search the button reads Continue until the popup closes.
		    _buttonFind.Text = ResourceService.GetLabelText(ETextResource.Continue);
            _handler.FindNext(_txtFind.Text, _chkWholeWord.Checked, _chkCase.Checked, _rbUp.Checked, _checkBoxRegularExpression.Checked);
		}

		private void buttonMarkAll_Click(object sender, EventArgs e)
		{
		    if (string.IsNullOrEmpty(_txtFind.Text)) return;
		    // If MarkAll returns false, nothing is flagged for unmarking.
		    if (!_handler.MarkAll(_txtFind.Text, _chkWholeWord.Checked, _chkCase.Checked, _checkBoxRegularExpression.Checked)) return;
		    // Each successful click adds one subscription, and each subscription removes itself on
		    // the next visibility change.
		    VisibleChanged += ThisForm_VisibleChanged;
		    _marked = true;
		}

		void ThisForm_VisibleChanged(object sender, EventArgs e)
		{
		    UnMark();
		    VisibleChanged -= ThisForm_VisibleChanged;
		}


		private void buttonCancel_Click(object sender, EventArgs e)
		{
            // The handler gets Cancel before Close raises OnClosed, which then calls OnClose.
            _handler.Cancel();
			Close();
		}
		#endregion	


		#region Base Class Overrride
		/// <summary>
		/// Marks are cleared and settings saved before the handler's OnClose, so the next popup
		/// starts with these options.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			UnMark();
            _findControlSettings.Text = _txtFind.Text;
            _findControlSettings.RegularExpression = _checkBoxRegularExpression.Checked;
            _findControlSettings.MatchCase = _chkCase.Checked;
            _findControlSettings.MatchWord = _chkWholeWord.Checked;
            _findControlSettings.SearchUp = _rbUp.Checked;
            _handler.OnClose();
			base.OnClosed(e);
		}

	    private void UnMark()
	    {
	        // The handler is asked to unmark only when a MarkAll has succeeded.
	        if (!_marked) return;
	        _handler.UnmarkAll();
	    }

	    #endregion

		/// <summary>
		/// This runs last in the constructor, replacing designer captions. The find label and the
		/// find button share one text.
		/// </summary>
		private void ApplyResources()
		{
			_buttonFind.Text = ResourceService.GetLabelText(ETextResource.Find);
			_buttonCancel.Text = ResourceService.GetLabelText(ETextResource.Cancel);
            _lblFind.Text = ResourceService.GetLabelText(ETextResource.Find);
			_buttonMarkAll.Text = ResourceService.GetLabelText(ETextResource.MarkAll);
			_chkWholeWord.Properties.Caption = ResourceService.GetLabelText(ETextResource.WholeWord);
			_chkCase.Properties.Caption = ResourceService.GetLabelText(ETextResource.MatchCase);
			_gbDirection.Text = ResourceService.GetLabelText(ETextResource.Direction);
            _rbDown.Text = ResourceService.GetLabelText(ETextResource.Down);
			_rbUp.Text = ResourceService.GetLabelText(ETextResource.Up);
			_lblDirection.Text = ResourceService.GetLabelText(ETextResource.Direction);
			_checkBoxRegularExpression.Properties.Caption = ResourceService.GetLabelText(ETextResource.RegularExpression);
			this.Text = ResourceService.GetLabelText(ETextResource.FindTitle);
		}

	}
}
