using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Popup listing the script's variables (filtered by the typed text) to jump to the line that defines one.
    /// </summary>
    public partial class GoToVariablePopup : BaseForm
    {
        /// <summary>
        /// Names in key order; the list shows them in this order.
        /// </summary>
        private readonly SortedList<string, int> _variables;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="variables">Variable names with the (0-based) editor line that defines them.</param>
        public GoToVariablePopup(SortedList<string, int> variables)
        {
            InitializeComponent();
            // A null list gives an empty popup with OK disabled.
            _variables = variables ?? new SortedList<string, int>();
            _buttonOK.Text = LabelText(ETextResource.OK, _buttonOK.Text);
            _buttonCancel.Text = LabelText(ETextResource.Cancel, _buttonCancel.Text);
            FillList();
        }

        /// <summary>
        /// Gets the line (1 is the first line) of the chosen variable, or 0 when none is chosen.
        /// </summary>
        public int LineNumber
        {
            get
            {
                string name = _listVariables.SelectedItem as string;
                int line;
                // Stored lines are 0-based and the result is 1-based, so 9 becomes 10. 0 means
                // nothing is chosen, never a line.
                return name != null && _variables.TryGetValue(name, out line) ? line + 1 : 0;
            }
        }

        private void FillList()
        {
            // Blanks around the filter are ignored; an empty filter lists every name.
            string filter = _txtFilter.Text.Trim();
            _listVariables.BeginUpdate();
            _listVariables.Items.Clear();
            foreach (string name in _variables.Keys)
            {
                // Case-insensitive substring match, so "cnt" matches "MaxCnt".
                if (filter.Length == 0 || name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    _listVariables.Items.Add(name);
                }
            }
            _listVariables.EndUpdate();
            // The first match is selected after each refill, so Enter takes the top match.
            if (_listVariables.Items.Count > 0)
            {
                _listVariables.SelectedIndex = 0;
            }
            // OK stays disabled while nothing matches.
            _buttonOK.Enabled = _listVariables.SelectedItem != null;
        }

        private void _txtFilter_TextChanged(object sender, EventArgs e)
        {
            FillList();
        }

        private void _txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and down move through the list while typing the filter.
            int count = _listVariables.Items.Count;
            // No item to move to.
            if (count == 0) return;
            if (e.KeyCode == Keys.Down)
            {
                // Stops at the ends without wrapping. Handled keeps the key from also acting in
                // the text box.
                _listVariables.SelectedIndex = Math.Min(count - 1, _listVariables.SelectedIndex + 1);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up)
            {
                _listVariables.SelectedIndex = Math.Max(0, _listVariables.SelectedIndex - 1);
                e.Handled = true;
            }
        }

        private void _listVariables_SelectedIndexChanged(object sender, EventArgs e)
        {
            _buttonOK.Enabled = _listVariables.SelectedItem != null;
        }

        private void _listVariables_DoubleClick(object sender, EventArgs e)
        {
            // A double-click with no item selected does nothing.
            if (_listVariables.SelectedItem == null) return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
