using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Lists the unsaved documents with check boxes and saves the chosen ones before they are closed.
    /// Returns Yes (chosen ones saved), No (close without saving) or Cancel.
    /// </summary>
    public partial class SaveDialog : BaseForm
    {
        private readonly ICommandHandler _saveHandler;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dirtyDocuments">The unsaved documents.</param>
        /// <param name="saveHandler">Saves the document it is given as first argument (the SaveCommandHandler).</param>
        public SaveDialog(ICollection<IExplorerView> dirtyDocuments, ICommandHandler saveHandler)
        {
            InitializeComponent();
            _saveHandler = saveHandler;
            if (dirtyDocuments != null)
            {
                foreach (IExplorerView view in dirtyDocuments)
                {
                    if (view != null && view.IsDirty)
                    {
                        _listDocuments.Items.Add(new DocumentItem(view), true);
                    }
                }
            }
            _buttonCancel.Text = LabelText(ETextResource.Cancel, _buttonCancel.Text);
        }

        /// <summary>
        /// Gets whether there is an unsaved document to ask about.
        /// </summary>
        public bool CanShow
        {
            get { return _listDocuments.Items.Count > 0; }
        }

        private void _buttonSave_Click(object sender, EventArgs e)
        {
            var chosen = new List<DocumentItem>();
            foreach (DocumentItem item in _listDocuments.CheckedItems)
            {
                chosen.Add(item);
            }

            bool allSaved = true;
            foreach (DocumentItem item in chosen)
            {
                _saveHandler.Execute(item.View);
                // A view that Save As replaced by the saved file is closed: its document was saved.
                if (item.View.IsDirty && item.View.IsOpen)
                {
                    allSaved = false;
                }
                else
                {
                    _listDocuments.Items.Remove(item);
                }
            }

            // A document that is still unsaved (save failed or Save As cancelled) keeps the dialog open.
            if (allSaved)
            {
                DialogResult = DialogResult.Yes;
                Close();
            }
        }

        private void _buttonDontSave_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// List entry that shows a document by its name.
        /// </summary>
        private sealed class DocumentItem
        {
            public DocumentItem(IExplorerView view) { View = view; }

            public IExplorerView View { get; private set; }

            public override string ToString()
            {
                string name = View.LongDisplayName;
                return String.IsNullOrEmpty(name) ? View.ShortDisplayName : name;
            }
        }
    }
}
