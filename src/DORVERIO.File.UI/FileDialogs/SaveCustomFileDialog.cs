using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DORVERIO.File.UI.FileDialogs
{
	/// <summary>
	/// A save-file dialog with an encoding choice: the system save dialog picks the file, then this window asks for the text encoding.
	/// </summary>
	public partial class SaveCustomFileDialog : XtraForm
	{
		/// <summary>
		/// Owned by this form and disposed with it.
		/// </summary>
		private readonly SaveFileDialog _saveFileDialog = new SaveFileDialog();

		public SaveCustomFileDialog()
		{
			InitializeComponent();

			// The order here is the list order; item 0, Encoding.Default, is the initial choice.
			// Both UTF-8 variants are listed, since Equals tells them apart by the signature.
			AddEncoding(Encoding.Default);
			AddEncoding(new UTF8Encoding(true));
			AddEncoding(new UTF8Encoding(false));
			AddEncoding(Encoding.Unicode);
			AddEncoding(Encoding.BigEndianUnicode);
			AddEncoding(Encoding.ASCII);
			_comboBoxEditEncoding.SelectedIndex = 0;
		}

		/// <summary>
		/// Gets the system save dialog; set its filter, file name and folder before <see cref="ShowDialog(IWin32Window)"/>.
		/// </summary>
		public SaveFileDialog SaveFileDialog
		{
			get { return _saveFileDialog; }
		}

		/// <summary>
		/// Gets or sets where the encoding window is shown (centred on the owner or on the screen).
		/// </summary>
		public AddOnWindowLocation FileDialogStartLocation { get; set; }

		/// <summary>
		/// Gets or sets the encoding to save the text with (the choice shown, then the user's choice).
		/// </summary>
		public Encoding TextEncoding
		{
			get
			{
				var item = _comboBoxEditEncoding.SelectedItem as EncodingItem;
				// Falls back to Encoding.Default when nothing is selected.
				return item != null ? item.Encoding : Encoding.Default;
			}
			set
			{
				if (value == null) throw new ArgumentNullException(nameof(value));
				// An encoding not yet listed is appended so that it can be selected.
				_comboBoxEditEncoding.SelectedItem = FindEncoding(value) ?? AddEncoding(value);
			}
		}

		/// <summary>
		/// Shows the system save dialog and, when a file was chosen, the encoding choice; OK when both were accepted.
		/// </summary>
		public new DialogResult ShowDialog(IWin32Window owner)
		{
			DialogResult result = owner == null ? _saveFileDialog.ShowDialog() : _saveFileDialog.ShowDialog(owner);
			// When the system dialog is cancelled, the encoding window is never shown.
			if (result != DialogResult.OK) return result;

			_labelFileName.Text = Path.GetFileName(_saveFileDialog.FileName);
			// Centred on the owner only when Parent is chosen and an owner is given; otherwise on
			// the screen.
			StartPosition = FileDialogStartLocation == AddOnWindowLocation.Parent && owner != null
				? FormStartPosition.CenterParent
				: FormStartPosition.CenterScreen;

			return owner == null ? base.ShowDialog() : base.ShowDialog(owner);
		}

		private EncodingItem FindEncoding(Encoding encoding)
		{
			EncodingItem samePage = null;
			foreach (EncodingItem item in _comboBoxEditEncoding.Properties.Items)
			{
				// An exact match wins. Otherwise the first item with the same code page is used,
				// e.g. a UTF8Encoding that throws on invalid bytes maps to the first 65001 item,
				// the one with a signature.
				if (item.Encoding.Equals(encoding)) return item;
				if (samePage == null && item.Encoding.CodePage == encoding.CodePage) samePage = item;
			}
			return samePage;
		}

		private EncodingItem AddEncoding(Encoding encoding)
		{
			foreach (EncodingItem item in _comboBoxEditEncoding.Properties.Items)
			{
				if (item.Encoding.Equals(encoding)) return item;
			}

			// The suffix keeps the two UTF-8 items from showing the same text.
			string text = encoding is UTF8Encoding && encoding.GetPreamble().Length == 0
				? encoding.EncodingName + " without signature"
				: encoding.EncodingName;
			var newItem = new EncodingItem(encoding, text);
			_comboBoxEditEncoding.Properties.Items.Add(newItem);
			return newItem;
		}

		/// <summary>
		/// The combo box shows ToString, so _text is the display text.
		/// </summary>
		private sealed class EncodingItem
		{
			private readonly string _text;

			public EncodingItem(Encoding encoding, string text)
			{
				Encoding = encoding;
				_text = text;
			}

			public Encoding Encoding { get; }

			public override string ToString()
			{
				return _text;
			}
		}
	}
}
