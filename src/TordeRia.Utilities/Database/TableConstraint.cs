/*
 * Turns ADO.NET constraints from a filled DataSet schema into read-only descriptions. The abstract
 * base keeps the constraint name. The foreign-key variant records its local columns, its related
 * columns and the related table name. The unique variant records its columns and whether it is the
 * primary key. All name lists are built once at construction and are not tied to the DataSet
 * constraint afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using TordeRia.Utilities.Logging;

namespace TordeRia.Utilities.Database
{
	public abstract class TableConstraint
	{
		public abstract ReadOnlyCollection<String> FieldNames
		{
			get;
		}
		public String Name
		{
			get
			{
				return name_;
			}
		}

		private String name_;

		/// <summary>
		/// Only the constraint name is read here; the base keeps no reference to the Constraint
		/// object.
		/// </summary>
		protected TableConstraint(Constraint constraint)
		{
			name_ = constraint.ConstraintName;
		}
	}

	public class ForeignKeyTableConstraint : TableConstraint
	{
		public override ReadOnlyCollection<String> FieldNames
		{
			get
			{
				return fieldsNames_;
			}
		}
		public String ForeignTableName
		{
			get
			{
				return foreignTableName_;
			}
		}
		public ReadOnlyCollection<String> ForeignFieldNames
		{
			get
			{
				return foreignFieldsNames_;
			}
		}

		private ReadOnlyCollection<String> fieldsNames_;
		private String foreignTableName_;
		private ReadOnlyCollection<String> foreignFieldsNames_;

		public ForeignKeyTableConstraint(ForeignKeyConstraint constraint)
			: base(constraint)
		{
			// Local and related columns are listed in the order the constraint gives them, so
			// index i of FieldNames pairs with index i of ForeignFieldNames.
			var fieldNames = new List<String>();
			foreach (var foreignKeyColumn in constraint.Columns)
				fieldNames.Add(foreignKeyColumn.ColumnName);
			fieldsNames_ = new ReadOnlyCollection<String>(fieldNames);

			var foreignFieldNames = new List<String>();
			foreach (var foreignKeyColumn in constraint.RelatedColumns)
				foreignFieldNames.Add(foreignKeyColumn.ColumnName);
			foreignFieldsNames_ = new ReadOnlyCollection<String>(foreignFieldNames);

			foreignTableName_ = constraint.RelatedTable.TableName;
		}
	}

	public class UniqueTableConstraint : TableConstraint
	{
		public override ReadOnlyCollection<String> FieldNames
		{
			get
			{
				return fieldsNames_;
			}
		}
		public Boolean IsPrimaryKey
		{
			get
			{
				return isPrimaryKey_;
			}
		}

		private ReadOnlyCollection<String> fieldsNames_;
		private Boolean isPrimaryKey_;

		public UniqueTableConstraint(UniqueConstraint constraint)
			: base(constraint)
		{
			// The column names are copied into a private list and exposed only through a
			// ReadOnlyCollection wrapper, so callers cannot change them.
			var fieldNames = new List<String>();
			foreach (var uniqueFieldColumn in constraint.Columns)
				fieldNames.Add(uniqueFieldColumn.ColumnName);
			fieldsNames_ = new ReadOnlyCollection<String>(fieldNames);

			isPrimaryKey_ = constraint.IsPrimaryKey;
		}
	}
}
