/*
 * Describes one column of a table schema: its name, data type, length, index, null, unique, system
 * and default settings, plus a back-reference to its owning TableDefinition. IsPrimaryKey,
 * IsIndexed, AllowDBNull and Unique read the table's PrimaryKey collection, so they need Table set
 * to a table whose PrimaryKey is non-null. Equality and hashing use only the field name. A static
 * helper maps a SupportedDataType to the CLR type that holds its values.
 */
using System;
using System.ComponentModel;
using TordeRia.Utilities;
using System.Xml.Serialization;

namespace TordeRia.Utilities.Database
{
	/// <summary>
	/// This class defines a database field.
	/// </summary>
	public class FieldDefinition : System.ICloneable
	{
		private TableDefinition table_;
		private string fieldName_;
		private SupportedDataType supportedDataType_;
		private int maxLength_;
		private bool isIndexed_;
		private bool allowDBNull_;
		private bool unique_;
		private bool isSystemField_;
		private object defaultValue_;

		/// <summary>
		/// Table is left out of XML serialization, so a deserialized field has a null Table until
		/// one is assigned, and the key-dependent getters cannot run before then.
		/// </summary>
		[XmlIgnore]
		public TableDefinition Table
		{
			get { return table_; }
			set { table_ = value; }
		}

		public string FieldName
		{
			get { return fieldName_; }
			set { fieldName_ = value; }
		}

		public SupportedDataType SupportedDataType
		{
			get { return supportedDataType_; }
			set { supportedDataType_ = value; }
		}

		public int MaxLength
		{
			get { return maxLength_; }
			set { maxLength_ = value; }
		}

		[XmlIgnore]
		public bool IsPrimaryKey
		{
			get 
			{
				// Only a single-column key counts here: with a two-column key {A, B}, field A
				// reports false even though it belongs to the key.
				if (table_.PrimaryKey.Count == 1)
					return table_.PrimaryKey.Contains(FieldName);
				else
					return false;
			}
			set
			{
				// Setting true replaces the whole key with just this field, and setting false
				// clears the key for the entire table, not just this field.
				if (value)
					table_.PrimaryKey = new System.Collections.ObjectModel.Collection<string>(new string[] { FieldName });
				else
					table_.PrimaryKey = null;
			}
		}

		public bool IsIndexed
		{
			get 
			{ 
				// A field that is the sole primary key reports indexed even when the stored flag
				// is false.
				if (isIndexed_)
					return true;
				else
					return IsPrimaryKey;
			}
			set { isIndexed_ = value; }
		}

		public bool AllowDBNull
		{
			get 
			{ 
				// Unlike IsPrimaryKey, this checks membership in a key of any size, so every
				// column of a composite key reports non-nullable.
				if (allowDBNull_)
					return !table_.PrimaryKey.Contains(fieldName_);
				else
					return false;
				
			}
			set { allowDBNull_ = value; }
		}

		public bool Unique
		{
			get 
			{ 
				// As with IsIndexed, a sole primary key field reports unique regardless of the
				// stored flag.
				if (unique_)
					return true;
				else
					return IsPrimaryKey;
			}
			set { unique_ = value; }
		}

		public bool IsSystemField
		{
			get { return isSystemField_; }
			set { isSystemField_ = value; }
		}

		public object DefaultValue
		{
			get { return defaultValue_; }
			set { defaultValue_ = value; }
		}

		/// <summary>
		/// Leaves Table and FieldName null, the type NotSupported and the length -1, so these are
		/// expected to be assigned afterwards.
		/// </summary>
		public FieldDefinition()
			: this(null, null, SupportedDataType.NotSupported, -1)
		{

		}

		protected internal FieldDefinition(TableDefinition table, string fieldName, SupportedDataType supportedDataType, int maxLength)
		{
			table_ = table;
			supportedDataType_ = supportedDataType;
			maxLength_ = maxLength;
			fieldName_ = fieldName;
		}

		public override bool Equals(object obj)
		{
			FieldDefinition fieldDef = obj as FieldDefinition;
			if(fieldDef != null)
				return fieldDef.FieldName.Equals(fieldName_);
			else
				return false;
		}

		public override int GetHashCode()
		{
			return FieldName.GetHashCode();
		}
		#region ICloneable Members

		public object Clone()
		{
			// Copies the raw backing fields rather than the derived getters, so a key field's
			// implied index and unique status is not stored in the clone; Table and DefaultValue
			// are shared references.
			return new FieldDefinition()
				{
					FieldName=this.fieldName_, 
					IsIndexed=this.isIndexed_, 
					SupportedDataType=this.supportedDataType_, 
					MaxLength=this.maxLength_,
					Unique=this.unique_,
					DefaultValue=this.defaultValue_,
					AllowDBNull=this.allowDBNull_,
					IsSystemField=this.isSystemField_,
					Table=this.table_
				};
		}

		#endregion

		public static Type GetSystemTypeForSupportedDataType(SupportedDataType dataType)
		{
			// The six string variants all map to String; any value not listed, including
			// NotSupported, falls back to Object.
			switch(dataType)
			{
				case SupportedDataType.AnsiString:
				case SupportedDataType.AnsiStringFixedLength:
				case SupportedDataType.AnsiText:
				case SupportedDataType.UnicodeString:
				case SupportedDataType.UnicodeStringFixedLength:
				case SupportedDataType.UnicodeText:
					return typeof(System.String);
				case SupportedDataType.Boolean:
					return typeof(System.Boolean);
				case SupportedDataType.Byte:
					return typeof(System.Byte);
				case SupportedDataType.Int16:
					return typeof(System.Int16);
				case SupportedDataType.Int32:
					return typeof(System.Int32);
				case SupportedDataType.Int64:
					return typeof(System.Int64);
				case SupportedDataType.Double:
					return typeof(System.Double);
				case SupportedDataType.Decimal:
					return typeof(System.Decimal);
				case SupportedDataType.DateTime:
					return typeof(System.DateTime);
				case SupportedDataType.BinaryData:
					return typeof(System.Byte[]);
				case SupportedDataType.Guid:
					return typeof(System.Guid);
				default:
					return typeof(System.Object);
			}
		}



	}
}
