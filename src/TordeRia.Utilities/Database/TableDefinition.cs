/*
 * Describes a table through code or XML serialization: a name, ordered field definitions,
 * primary-key column names and a read-only flag. FieldDefinitionCollection keeps each field's
 * Table back-reference pointing at its owner, whether a field is inserted, replaced or the whole
 * collection is assigned. Clone builds a new definition with cloned fields and copied key names.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace TordeRia.Utilities.Database
{
	public class TableDefinition : ICloneable
	{
		public String TableName
		{
			get
			{
				return tableName_;
			}
			set
			{
				tableName_ = value;
			}
		}
		[XmlArray(ElementName = "Fields")]
		[XmlArrayItem(ElementName = "Field", Type = typeof(FieldDefinition))]
		public virtual FieldDefinitionCollection Fields
		{
			get
			{
				return fields_;
			}
			// Assigning the collection re-points every field it holds at this table. A null value
			// throws at the Table assignment.
			set
			{
				fields_ = value;
				fields_.Table = this;
			}
		}
		public Collection<String> PrimaryKey
		{
			get
			{
				return primaryKey_;
			}
			set
			{
				primaryKey_ = value;
			}
		}
		public Boolean IsReadOnly
		{
			get
			{
				return readOnly_;
			}
			set
			{
				readOnly_ = value;
			}
		}

		private String tableName_;
		private FieldDefinitionCollection fields_;
		private Collection<String> primaryKey_ = new Collection<String>();
		private Boolean readOnly_;

		public TableDefinition()
			: this(null)
		{
		}

		public TableDefinition(String tableName)
		{
			tableName_ = tableName;
			fields_ = new FieldDefinitionCollection(this);
		}

		public FieldDefinition AddField(String fieldName, SupportedDataType type)
		{
			return AddField(fieldName, type, -1);
		}

		public FieldDefinition AddField(String fieldName, SupportedDataType type, Int32 maxLength)
		{
			var fieldDefinition = new FieldDefinition(this, fieldName, type, maxLength);
			// Duplicates are found through FieldDefinition equality, so that equality decides what
			// counts as the same field.
			if (fields_.Contains(fieldDefinition))
				throw new TableDefinitionException(String.Format(CultureInfo.InvariantCulture, "Duplicate Field {0} in Table {1}", fieldName, tableName_));
			fields_.Add(fieldDefinition);
			return fieldDefinition;
		}

		public Object Clone()
		{
			// The cloned fields go through Fields.Add, so InsertItem points them at the new table
			// instead of the source table.
			TableDefinition result = new TableDefinition(tableName_);
			foreach (var column in Fields)
				result.Fields.Add((FieldDefinition)column.Clone());
			foreach (var column in primaryKey_)
				result.PrimaryKey.Add(column);
			result.IsReadOnly = readOnly_;
			return result;
		}
	}

	public class FieldDefinitionCollection : Collection<FieldDefinition>
	{
		internal TableDefinition Table
		{
			get
			{
				return table_;
			}
			set
			{
				table_ = value;
				foreach (FieldDefinition column in this)
					column.Table = value;
			}
		}

		private TableDefinition table_;

		public FieldDefinitionCollection()
			: this(null)
		{
		}

		internal FieldDefinitionCollection(TableDefinition table)
		{
			table_ = table;
		}

		/// <summary>
		/// Every insertion path of Collection, including Add, passes through here, so a field moved
		/// from another collection loses its old Table.
		/// </summary>
		protected override void InsertItem(Int32 index, FieldDefinition item)
		{
			item.Table = Table;
			base.InsertItem(index, item);
		}

		protected override void SetItem(Int32 index, FieldDefinition item)
		{
			item.Table = Table;
			base.SetItem(index, item);
		}
	}
}
