/*
 * Wraps one row of a provider's data-type schema table. The constructor copies every column value
 * of the row into a name-keyed dictionary and passes the row's type name to the supplied callback
 * to get the SupportedDataType, which can still be reassigned afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using TordeRia.Utilities.Logging;

namespace TordeRia.Utilities.Database
{
	public class DataTypeSchema
	{
		public String ProviderTypeName
		{
			get
			{
				return schema_[DbMetaDataColumnNames.TypeName] as String;
			}
		}
		public String DataTypeName
		{
			get
			{
				return schema_[DbMetaDataColumnNames.DataType] as String;
			}
		}
		public SupportedDataType SupportedType
		{
			get
			{
				return dbType_;
			}
			set
			{
				dbType_ = value;
			}
		}
		private SupportedDataType dbType_;
		private IDictionary<String, Object> schema_ = new Dictionary<String, Object>();

		internal DataTypeSchema(DataColumnCollection columns, DataRow schemaRow, SupportedTypeForProviderSpecificTypeCallback dbTypeConversion)
		{
			foreach (DataColumn column in columns)
				schema_.Add(column.ColumnName, schemaRow[column]);

			// The direct cast throws InvalidCastException if the row's type-name cell is DBNull.
			dbType_ = dbTypeConversion((String)schemaRow[columns[DbMetaDataColumnNames.TypeName]]);
		}
	}
}
