/*
 * Holds lazily loaded schema for one table. Fields and constraints come from an empty "Where 1 =
 * 0" query passed to FillSchema, and each field's types are then filled in from the provider's
 * Columns schema collection. FullName must be set before either load, because both queries use it.
 * Its setter signals an event that Wait blocks on. The one-argument Load methods lock the
 * instance, skip the work if it is already done, and open their own connection inside
 * CustomDB.Retry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using TordeRia.Utilities.Logging;
using System.Globalization;

namespace TordeRia.Utilities.Database
{
	public class TableField
	{
		public SupportedDataType SupportedType
		{
			get
			{
				return supportedType_;
			}
			internal set
			{
				supportedType_ = value;
			}
		}
		public String ProviderSpecificType
		{
			get
			{
				return providerSpecificType_;
			}
			internal set
			{
				providerSpecificType_ = value;
			}
		}
		public String Name
		{
			get
			{
				return name_;
			}
		}
		public String DataTypeName
		{
			get
			{
				return dataTypeName_;
			}
		}
		public Int32 Length
		{
			get
			{
				return length_;
			}
		}
		public Boolean Nullable
		{
			get
			{
				return nullable_;
			}
		}
		public Boolean Unique
		{
			get
			{
				return unique_;
			}
		}
		
		private SupportedDataType supportedType_;
		private String providerSpecificType_;
		private String name_;	
		private String dataTypeName_;
		private Int32 length_;
		private Boolean nullable_;
		private Boolean unique_;

		public TableField(DataColumn column)
		{
			name_ = column.ColumnName;
			dataTypeName_ = column.DataType.FullName;
			// Only string columns keep a length, and only when MaxLength is between 1 and 999998.
			// For example, MaxLength 50 gives 50, while -1 or 999999 gives -1, which CheckTruncate
			// treats as no limit.
			length_ = dataTypeName_.Equals("System.String") && column.MaxLength > 0 && column.MaxLength < 999999 ? column.MaxLength : -1;
			nullable_ = column.AllowDBNull;
			unique_ = column.Unique;
		}
	}

	public class TableData : DisposableObject
	{
		public IEnumerable<TableField> Fields
		{
			get
			{
				foreach (var field in fields_.Values)
					yield return field;
			}
		}
		public IEnumerable<TableConstraint> Constraints
		{
			get
			{
				foreach (var constraint in constraints_.Values)
					yield return constraint;
			}
		}
		public String Name
		{
			get
			{
				return name_;
			}
		}
		public Boolean Found
		{
			get
			{
				return found_;
			}
			set
			{
				found_ = value;
			}
		}
		public String FullName
		{
			get
			{
				return fullName_;
			}
			set
			{
				fullName_ = value;
				// The event is manual-reset and is never reset, so one assignment, even of null,
				// releases every current and later Wait.
				fullNameFetched_.Set();
			}
		}
		public Boolean Populated
		{
			get
			{
				return populated_;
			}
			set
			{
				populated_ = value;
			}
		}
		
		private Dictionary<String, TableConstraint> constraints_;
		private Dictionary<String, TableField> fields_;
		private IActionsLog log_;
		private String name_;
		private Boolean found_;
		private String fullName_;
		private ManualResetEvent fullNameFetched_ = new ManualResetEvent(false);
		private Boolean populated_;

		public TableData(IActionsLog log, String name)
		{
			log_ = log;
			name_ = name;
		}

		/// <summary>
		/// Needs LoadFields first. Fields that are unknown or have Length -1 are left alone. Values
		/// are compared through their ToString text. For example, with Length 10, a 14-character
		/// value is replaced by its first 10 characters as a string. A null Value throws.
		/// </summary>
		public void CheckTruncate(String fieldName, DbParameter value)
		{
			var field = GetField(fieldName);
			if (field != null && field.Length > 0)
			{
				var fieldData = value.Value.ToString();
				if (fieldData.Length > field.Length)
				{
					log_.Write(Severity.Warning, "Table {0} , field {1} , data ({2}) truncated to {3} chars", Name, fieldName, fieldData, field.Length);
					value.Value = fieldData.Substring(0, field.Length);
				}
			}
		}
	  
		public TableField GetField(String fieldName)
		{
			TableField field;
			fields_.TryGetValue(fieldName, out field);
			return field;
		}

		/// <summary>
		/// The lock and the null check make repeated or concurrent calls load only once.
		/// </summary>
		public void LoadConstraints(CustomDB customDB)
		{
			DbConnection db = null;
			customDB.Retry(ref db, delegate()
			{
				lock (this)
				{
					if (constraints_ != null)
					{
						return;
					}

					using (db = customDB.CreateConnection())
					{
						db.Open();

						LoadConstraints(customDB, db);
					}
				}
			});
		}

		public void LoadConstraints(CustomDB customDB, DbConnection db)
		{
			// "Where 1 = 0" returns no rows, so FillSchema reads only column and key metadata.
			// fullName_ must already be set, or the query names no table.
			var adapter = customDB.CreateDataAdapter(String.Format(CultureInfo.InvariantCulture, "Select * from {0} Where 1 = 0", fullName_), db);
			var dataSet = new DataSet();
			dataSet.Locale = CultureInfo.InvariantCulture;
			adapter.FillSchema(dataSet, SchemaType.Mapped);
			// Only foreign-key and unique constraints are kept. Lookup is case-insensitive, and a
			// repeated constraint name makes Add throw.
			constraints_ = new Dictionary<String, TableConstraint>(StringComparer.OrdinalIgnoreCase);
			foreach (Constraint constraint in dataSet.Tables[0].Constraints)
			{
				TableConstraint databaseConstraint = null;

				var databaseFieldConstraint = constraint as ForeignKeyConstraint;
				if (databaseFieldConstraint != null)
				{
					databaseConstraint = new ForeignKeyTableConstraint(databaseFieldConstraint);
				}
				else
				{
					var uniqueFieldConstraint = constraint as UniqueConstraint;
					if (uniqueFieldConstraint != null)
					{
						databaseConstraint = new UniqueTableConstraint(uniqueFieldConstraint);
					}
				}

				if (databaseConstraint != null)
				{
					constraints_.Add(databaseConstraint.Name, databaseConstraint);
				}
			}
		}

		public void LoadFields(CustomDB customDB)
		{
			DbConnection db = null;
			customDB.Retry(ref db, delegate()
			{
				lock (this)
				{
					if (fields_ != null)
					{
						return;
					}

					using (db = customDB.CreateConnection())
					{
						db.Open();

						LoadFields(customDB, db);
					}
				}
			});
		}

		public void LoadFields(CustomDB customDB, DbConnection db)
		{
			var adapter = customDB.CreateDataAdapter(String.Format(CultureInfo.InvariantCulture, "Select * from {0} Where 1 = 0", fullName_), db);
			var dataSet = new DataSet();
			dataSet.Locale = CultureInfo.InvariantCulture;
			adapter.FillSchema(dataSet, SchemaType.Mapped);
			var fields = new Dictionary<String, TableField>(StringComparer.OrdinalIgnoreCase);

			foreach (DataColumn column in dataSet.Tables[0].Columns)
			{
				var field = new TableField(column);
				fields.Add(field.Name, field);
			}

			// Slot 2 of the restriction array is set to Name, not FullName, to limit the Columns
			// collection to this table. Each returned column must already exist in fields, or the
			// indexer throws.
			var restrictions = customDB.GetColumnsCollectionRestrictions();
			restrictions[2] = Name;
			using (var schemaTable = db.GetSchema("Columns", restrictions))
			{
				foreach (DataRow schemaRow in schemaTable.Rows)
				{
					var field = fields[schemaRow[schemaTable.Columns["COLUMN_NAME"].Ordinal] as String];

					field.ProviderSpecificType = schemaRow[schemaTable.Columns[customDB.ProviderSpecificTypeNameField].Ordinal] as String;
					field.SupportedType = customDB.GetSupportedTypeForProviderSpecificType(field.ProviderSpecificType);
				}
			}
			// fields_ is assigned only after enrichment succeeds, so a failed load leaves it null
			// and the next call tries again.
			fields_ = fields;
		}

		/// <summary>
		/// If FullName is never set, this waits forever.
		/// </summary>
		public void Wait()
		{
			fullNameFetched_.WaitOne();
		}

		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				if (fullNameFetched_ != null)
					fullNameFetched_.Close();
			}
			base.Dispose(disposing);
		}
	}
}
