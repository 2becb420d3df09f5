/*
 * Runs a three-stage flow for choosing a table: the user enters a server and credentials, Connect
 * hands the form itself to the handler to load databases, picking a database asks the handler to
 * load its tables, and picking a table enables OK. Which stage the dialog is in lives only in the
 * Enabled flags of the connection panel, the database panel, the table combo and the Connect,
 * Disconnect and OK buttons, so every handler that changes stage sets several of them together.
 * The literal "<-- Select -->" marks a combo with no real choice and is compared against when a
 * table is picked. After the dialog closes, the selection is read through the view properties,
 * with RowLimit 0 meaning all rows.
 */
#region Using statements

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Common.UI.Services;
using ResourceService = DORVERIO.Developer.Infrastructure.Data.Services.ResourceService;

#endregion //Using statements

namespace DORVERIO.Developer.Common.UI.Forms
{
    /// <summary>
    /// Represents the dialog window used to open tables.
    /// </summary>
    public partial class OpenTableDialog : BaseForm, IOpenTableDialogView, IDatabaseConnectable
    {
        //Instance variables
        private IOpenTableDialogHandler _openTableDialogHandler;

        /// <summary>
        /// Constructs an OpenTableDialog object.
        /// </summary>
        /// <param name="openTableDialogHandler">The IOpenTableDialogHandler object used for processing.</param>
        public OpenTableDialog(IOpenTableDialogHandler openTableDialogHandler)
        {
            //Required to designer support
            InitializeComponent();

            // The handler is kept for every later load and browse call made through Presenter.
            _openTableDialogHandler = openTableDialogHandler;

            //Apply display resources
            ApplyResources();
        }

        /// <summary>
        /// Applies the appropriate resources to the display.
        /// </summary>
        private void ApplyResources()
        {
            //Configure buttons
            buttonConnect.Text = ResourceService.GetLabelText(ETextResource.ButtonConnect);
            // This runs after InitializeComponent, so these texts replace the ones set there; the
            // password label ends up with LabelUserSqlPassword rather than the designer's
            // LabelPassword.
            lblPwd.Text = ResourceService.GetLabelText(ETextResource.LabelUserSqlPassword);
            lblLoginName.Text = ResourceService.GetLabelText(ETextResource.LabelUserLoginName);
            lblDatabase.Text = ResourceService.GetLabelText(ETextResource.LabelDatabase);
            buttonCancel.Text = ResourceService.GetLabelText(ETextResource.ButtonCancel);
            buttonOK.Text = ResourceService.GetLabelText(ETextResource.ButtonOk);
            buttonDisconnect.Text = ResourceService.GetLabelText(ETextResource.ButtonDisconnect);
            lblTable.Text = ResourceService.GetLabelText(ETextResource.LabelTable);
            grpConnectUsing.Text = ResourceService.GetLabelText(ETextResource.GroupBoxConnectUsing);
            lblWindowsAuthentication.Text = ResourceService.GetLabelText(ETextResource.RadioButtonUserWindowsLogin);
            lblSqlAuthentication.Text = ResourceService.GetLabelText(ETextResource.RadioButtonUserSqlPassword);
            grpSelectDBAndTable.Text = ResourceService.GetLabelText(ETextResource.GroupBoxSelectDatabaseAndTable);
            labelControlRow.Text = ResourceService.GetLabelText(ETextResource.LabelRows);
            lblServer.Text = ResourceService.GetLabelText(ETextResource.LabelServer);
            //Configure window display
            Text = ResourceService.GetLabelText(ETextResource.OpenTableDialogTitle);
        }

        /// <summary>
        /// Gets the current Open Table dialog handler.
        /// </summary>
        private IOpenTableDialogHandler Presenter
        {
            get { return _openTableDialogHandler; }
        }

        /// <summary>
        /// Gets or sets the name of the SQL Server.
        /// </summary>
        public virtual string ServerName
        {
            get
            {
                return textBoxServer.Text;
            }
            set
            {
                textBoxServer.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected database name.
        /// </summary>
        public virtual string DatabaseName
        {
            get
            {
                // Returns the combo's display text, which after a reset is "" or "<-- Select -->"
                // rather than a database name.
                return comboBoxDatabase.Text;
            }
            set
            {
                comboBoxDatabase.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public virtual string UserName
        {
            get
            {
                return textBoxUserName.Text;
            }
            set
            {
                textBoxUserName.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        public virtual string Password
        {
            get
            {
                return textBoxPassword.Text;
            }
            set
            {
                textBoxPassword.Text = value;
            }
        }

        /// <summary>
        /// Gets the selected table name.
        /// </summary>
        public virtual string TableName
        {
            get
            {
                // Stays "" when nothing is selected or the selected item is not an
                // IDatabaseTableEntry, as happens when only placeholder text has been set.
                string tableName = "";
                //Determine selected item
                if (comboBoxTable.SelectedItem != null)
                {
                    IDatabaseTableEntry table = comboBoxTable.SelectedItem as IDatabaseTableEntry;
                    if (table != null)
                    {
                        tableName = table.Name;
                    }
                }
                return tableName;
            }
        }

        /// <summary>
        /// Gets or sets the SQL authentication state.
        /// </summary>
        public bool IsIntegratedAuthentication
        {
            get
            {
                // Index 0 is the first radio item, "Windows authentication"; any other index,
                // including -1 when nothing is chosen, counts as SQL Server authentication.
                return radioGroupAuthentication.SelectedIndex == 0;
            }
            set
            {
                radioGroupAuthentication.SelectedIndex = value ? 0 : 1;
            }
        }

        /// <summary>
        /// Gets the row limit value.
        /// </summary>
        public int RowLimit
        {
            get
            {
                int count = 0;
                // The spin edit is disabled while "All" is chosen, so 0 stands for no limit; with
                // "Top" and 250 entered this returns 250.
                if (spinEditRowLimit.Enabled == false)
                {
                    count = 0;
                }
                else
                {
                    // Decimal.ToInt32 drops any fraction toward zero and throws OverflowException
                    // outside the int range.
                    count = Decimal.ToInt32(spinEditRowLimit.Value);
                }                
                return count;
            }
            set
            {
                // The value is stored even while the spin edit is disabled, but the getter keeps
                // returning 0 until "Top" is chosen.
                spinEditRowLimit.Value = value;
            }
        }

        /// <summary>
        /// Sets the list of databases available within selected Server.
        /// </summary>
        public ICollection<string> Databases
        {
            set
            {
                //Validate
                if (value == null) throw new ArgumentNullException("value");

                //Clear items
                comboBoxDatabase.Properties.Items.Clear();
                // The old list and text are cleared first, so an old database name never lingers;
                // items are added in the collection's order, with duplicates kept.
                comboBoxDatabase.EditValue = "";

                //Load items
                foreach (string databaseName in value)
                {
                    comboBoxDatabase.Properties.Items.Add(databaseName);
                }
            }
        }

        /// <summary>
        /// Sets the list of Tables available within selected Database.
        /// </summary>
        public ICollection<IDatabaseTableEntry> Tables
        {
            set
            {
                //Validate
                if (value == null) throw new ArgumentNullException("value");

                //Clear items
                comboBoxTable.Properties.Items.Clear();
                
                //Load Items
                foreach (IDatabaseTableEntry database in value)
                {
                    // Unlike Databases, this setter leaves EditValue alone;
                    // comboBoxDatabase_SelectedIndexChanged sets the placeholder before the list
                    // is loaded.
                    comboBoxTable.Properties.Items.Add(database);
                }
            }
        }

        /// <summary>
        /// Works like TableName but returns the selected entry's Owner, or "" when no entry is
        /// selected.
        /// </summary>
        public string TableOwner
        {
            get
            { 
                string tableOwner = "";
                //Determine selected item
                if (comboBoxTable.SelectedItem != null)
                {
                    IDatabaseTableEntry table = comboBoxTable.SelectedItem as IDatabaseTableEntry;
                    if (table != null)
                    {
                        tableOwner = table.Owner;
                    }
                }
                return tableOwner;
            }
        }

        private void buttonConnect_Click(System.Object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            //Cache current database
            string currentDatabase = DatabaseName;

            //Dispaly all databases on server
            bool successLoadDatabases = Presenter.LoadDatabases(this);

            //Update display
            if (successLoadDatabases)
            {
                // Only on success does the dialog move to the database stage; on failure every
                // control keeps its state, so the user can edit the connection and try again.
                panelConnection.Enabled = false;
                buttonDisconnect.Enabled = true;
                buttonConnect.Enabled = false;
                panelDatabase.Enabled = true;

                // The name was cached before loading because the Databases setter clears
                // EditValue. If the new list still has it, it is put back; for example, "Sales"
                // chosen earlier but missing on the newly connected server gives the placeholder
                // and a disabled table combo.
                if (comboBoxDatabase.Properties.Items.Contains(currentDatabase) == false)
                {
                    //Reset selection
                    comboBoxDatabase.EditValue = "<-- Select -->";
                    comboBoxTable.Enabled = false;
                }
                else
                {
                    comboBoxDatabase.EditValue = currentDatabase;
                }
            }

            this.Cursor = Cursors.Default;
        }

        private void comboBoxDatabase_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Tables and OK are reset and disabled before loading, so a table from the previous
            // database can never be confirmed.
            this.Cursor = Cursors.WaitCursor;

            //Clear previous values
            comboBoxTable.Properties.Items.Clear();
            comboBoxTable.EditValue = "<-- Select -->";
            comboBoxTable.Enabled = false;
            buttonOK.Enabled = false;
            //load new values
            if (Presenter.LoadTables(this))
            {
                // The table combo becomes usable only when the handler reports success; otherwise
                // its text is blanked and OK stays disabled.
                comboBoxTable.Enabled = true;
            }
            else
            {
                buttonOK.Enabled = false;
                comboBoxTable.EditValue = "";
            }

            this.Cursor = Cursors.Default;
        }

        private void buttonServerBrowse_Click(object sender, EventArgs e)
        {
            // The handler receives the form itself, as with the other load calls.
            Presenter.BrowseForServer(this);
        }

        private void comboBoxTable_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // OK is enabled only for a real table choice; this handler never disables it, which is
            // left to a database change and to Disconnect.
            if (comboBoxTable.EditValue.ToString() != "<-- Select -->")
            {
                buttonOK.Enabled = true;
            }
        }

        private void textBoxUserName_TextChanged(System.Object sender, System.EventArgs e)
        {
            //Enable/disable connect button
            EnableConnect();
        }

        private void buttonDisconnect_Click(System.Object sender, System.EventArgs e)
        {
            // Returns to the connection stage. Only the table list is cleared, so the database
            // text survives and a later Connect can restore it.
            panelConnection.Enabled = true;
            panelDatabase.Enabled = false;
            buttonDisconnect.Enabled = false;
            buttonConnect.Enabled = true;
            buttonOK.Enabled = false;
            comboBoxTable.Properties.Items.Clear();
            comboBoxTable.EditValue = "<-- Select -->";
        }

        private void radioGroupAuthentication_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Windows authentication needs no credentials, so Connect is enabled at once. SQL
            // Server authentication enables Connect only when a user name is present, while an
            // empty password is accepted.
            if (radioGroupAuthentication.SelectedIndex == 0)
            {
                //Windows Authentication
                textBoxUserName.Enabled = false;
                textBoxPassword.Enabled = false;
                buttonConnect.Enabled = true;
            }
            else
            {
                //Sql Server authentication
                textBoxUserName.Enabled = true;
                textBoxPassword.Enabled = true;
                if (string.IsNullOrEmpty(textBoxUserName.Text))
                {
                    buttonConnect.Enabled = false;
                }
                else
                {
                    buttonConnect.Enabled = true;
                }
                
            }
        }

        private void EnableConnect()
        {
            // Called on every user name edit; the database list is cleared in both branches so a
            // list loaded under other credentials does not stay offered.
            if (!string.IsNullOrEmpty(textBoxUserName.Text))
            {
                buttonConnect.Enabled = true;
                comboBoxDatabase.Properties.Items.Clear();
            }
            else
            {
                buttonConnect.Enabled = false;
                comboBoxDatabase.Properties.Items.Clear();
            }
        }

        private void buttonOK_Click_1(object sender, EventArgs e)
        {
            // The result is set explicitly before closing so the caller sees OK for this button.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Mirrors the OK handler with Cancel; the designer also gives this button a Cancel
            // DialogResult.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void radioGroupRowNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "All": disabling the spin edit is what makes RowLimit return 0; "Top"
            // enables it so its value is used.
            if (radioGroupRowNumber.SelectedIndex == 0)
            {
                //All rows will be fetched
                spinEditRowLimit.Enabled = false;
            }
            else
            {
                //User will Enter the rows manualy
                spinEditRowLimit.Enabled = true;
            }
        }
    }
}
