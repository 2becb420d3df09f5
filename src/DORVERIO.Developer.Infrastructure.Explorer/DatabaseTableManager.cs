/*
 * Keeps the tables opened under a database object and hands validation and data loading to that
 * parent. Adding a table first removes any entry with the same name and owner. It then builds the
 * replacement inside a "job.OpenTableAdd" unit of work, which is committed whether or not
 * validation passes. Removal runs as its own "job.OpenTableRemove" unit, so replacing a table
 * produces two separate commits. Validation and filling both go to ParentDatabaseObject, the
 * object given to the constructor.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using System.Data;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    public class DatabaseTableManager : BaseCollection
    {
        #region Methods

        public DatabaseTableManager(DatabaseObject databaseObject)
            : base(databaseObject)
        {
        }

        public DatabaseObject ParentDatabaseObject
        {
            // Casts the base collection's Parent; the constructor passes a DatabaseObject to the
            // base, so this is the database these tables belong to.
            get { return (DatabaseObject)Parent; }
        }

        #region SelectableObject

        /// <summary>
        /// Returns its argument unchanged; this collection never substitutes a different object to
        /// select.
        /// </summary>
        public static IExplorer SelectableObject(IExplorer objectToSelect)
        {
            return objectToSelect;
        }

        #endregion

        #region NewTable

        public DatabaseTable AddTable(string tableName, string tableOwner)
        {
            // Delegates with a row limit of 0.
            return AddTable(tableName, tableOwner, 0);
        }


        public DatabaseTable AddTable(string tableName, string tableOwner, int rowLimit)
        {
            DatabaseTable existing = null;
            // A match needs both name and owner to be equal with case-sensitive string ==, so the
            // same name under another owner is kept.
            foreach (DatabaseTable checkTable in this)
            {
                if (checkTable.TableName == tableName && checkTable.TableOwner == tableOwner)
                {
                    existing = checkTable;
                }
            }
            if (existing != null)
            {
                // The old entry is removed before the new table is validated, so it stays gone
                // even when validation fails and null is returned.
                RemoveTable(existing);
            }
            WorkManager.Instance.Prepare("job.OpenTableAdd");
            DatabaseTable newTable = new DatabaseTable(tableName, tableOwner, rowLimit);
            bool created = false;
            try
            {
                if (ValidateTable(newTable))
                {
                    InternalAddObject(newTable);
                    created = true;
                }
            }
            finally
            {
                // Commit runs even when validation fails or throws, closing the job opened by
                // Prepare; a table that was never added is disposed here.
                WorkManager.Instance.Commit();
                if (!created) newTable.Dispose();
            }
            // Null means ValidateTable rejected the table.
            return created ? newTable : null;
        }

        #endregion

        #region RemoveTable

        /// <summary>
        /// Reomve the table
        /// </summary>
        /// <returns>Whether or not the removal was successful</returns>
        public bool RemoveTable(DatabaseTable databaseTable)
        {
            bool result = false;
            // A null table or one not in this list returns false without opening a job.
            if (databaseTable != null && List.Contains(databaseTable))
            {
                WorkManager.Instance.Prepare("job.OpenTableRemove");
                InternalRemoveObject(databaseTable);
                result = true;
                WorkManager.Instance.Commit();
            }
            else
            {
                return false;
            }
            return result;
        }

        #endregion

        #region ValidateTable

        /// <summary>
        /// The default lets the parent database object decide and passes this manager along with
        /// the table; subclasses can override it.
        /// </summary>
        protected virtual bool ValidateTable(DatabaseTable databaseTable)
        {
            return ParentDatabaseObject.ValidateTable(this, databaseTable);
        }

        #endregion

        #region FillDatabaseTable

        public virtual DataTable FillDatabaseTable(DatabaseTable databaseTable)
        {
            return ParentDatabaseObject.FillDatabaseTable(databaseTable);
        }

        #endregion

        #endregion
    }
}
