/*
 * Supplies the SQL Server text of the metadata queries and the type mapping that the DbBackup base
 * class requests through overrides. Each query reads one table's columns, primary key, unique
 * keys, indexes or foreign keys from INFORMATION_SCHEMA or the system catalogs. TableName is
 * inserted as an N'...' literal after EscapeLiteral doubles its quotes. IndexSchemaQuery chooses
 * catalog views by server major version and leaves out indexes that back key constraints, which
 * the key queries already report. Under code access security, the class attribute demands
 * infrastructure permission from callers.
 */
using System;
using System.Data;
using System.Security.Permissions;

namespace TORMETO.BaseFramework.DB
{
	/// <summary>
	/// Microsoft SQL Serverのﾃｰﾌﾞﾙ情報をメタデータから取得します。
	/// </summary>
	[SecurityPermission(SecurityAction.Demand, Infrastructure=true)]
	public sealed class SqlBackup : DbBackup, IDatabaseBackup
	{
		/// <summary>
		/// SQLｽﾃｰﾄﾒﾝﾄで使用できるように、ｴｽｹｰﾌﾟされたﾃｰﾌﾞﾙ名を取得します。
		/// </summary>
		/// <value>SQLｽﾃｰﾄﾒﾝﾄで使用できるように、都度調整したﾃｰﾌﾞﾙ名</value>
		protected override string EscapedTableName
		{
			get
			{
				// Brackets are SQL Server's identifier delimiters, so the returned name can be
				// placed directly into statement text.
				return DbTableKey.EscapeName(this.TableName,
					"[", "]", false);
			}
		}

		private static string EscapeLiteral(string value)
		{
			// For example, a'b becomes a''b. A null stays null, and string.Format then inserts an
			// empty string in its place.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// ﾃｰﾌﾞﾙのｶﾗﾑ情報を取得するSQLﾃｷｽﾄを返します。
		/// </summary>
		/// <returns>ﾃｰﾌﾞﾙのｶﾗﾑ情報を取得するSQLﾃｷｽﾄ</returns>
		protected override string ColumnsSchemaQuery()
		{
			{
				// The results are ordered by ORDINAL_POSITION, so columns come back in definition
				// order. CHARACTER_MAXIMUM_LENGTH is null for non-character types and -1 for max
				// types.
				return string.Format(
					"SELECT "
						+ "COLUMN_NAME AS ColumnName, DATA_TYPE AS DataType, "
						+ "CHARACTER_MAXIMUM_LENGTH AS Length, "
						+ "IS_NULLABLE AS IsNullable, COLLATION_NAME AS Collation "
						+ "FROM INFORMATION_SCHEMA.COLUMNS "
						+ "WHERE TABLE_NAME = N'{0}' ORDER BY TABLE_NAME ASC, ORDINAL_POSITION ASC"
                    , EscapeLiteral(TableName)
                    );
			}
		}

        protected override string PrimaryKeySchemaQuery()
        {
            // Constraints are joined by name, and results are sorted by constraint and then
            // ordinal, so the columns of a composite key come back in key order.
            return String.Format(
                "SELECT Key1.CONSTRAINT_NAME AS KeyName, " 
                + "Key1.COLUMN_NAME AS ColumnName " 
                + "FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS Key1 " 
                + "INNER JOIN INFORMATION_SCHEMA.TABLE_CONSTRAINTS AS Table1 " 
                + "ON (Key1.CONSTRAINT_NAME = Table1.CONSTRAINT_NAME) " 
                + "WHERE Key1.TABLE_NAME = N'{0}' AND Table1.CONSTRAINT_TYPE = N'PRIMARY KEY' " 
                + "ORDER BY Key1.CONSTRAINT_NAME ASC, Key1.ORDINAL_POSITION ASC",
                EscapeLiteral(TableName)); 
		}

        protected override string UniqueKeySchemaQuery()
        {
            // This has the same shape as the primary key query but filters on UNIQUE. Several
            // unique constraints arrive grouped by name, each in column order.
            return string.Format(
                "SELECT Key1.CONSTRAINT_NAME AS KeyName, " 
                + "Key1.COLUMN_NAME AS ColumnName " 
                + "FROM INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS Key1 " 
                + "INNER JOIN INFORMATION_SCHEMA.TABLE_CONSTRAINTS AS Table1 " 
                + "ON (Key1.CONSTRAINT_NAME = Table1.CONSTRAINT_NAME) " 
                + "WHERE Key1.TABLE_NAME = N'{0}' AND Table1.CONSTRAINT_TYPE = N'UNIQUE' " 
                + "ORDER BY Key1.CONSTRAINT_NAME ASC, Key1.ORDINAL_POSITION ASC",
                EscapeLiteral(TableName)); 
		}

        protected override string IndexSchemaQuery()
        {
            // The version value is unboxed directly to int, so it must have been stored as an int;
            // any other boxed type throws InvalidCastException.
            if ((int)DatabaseVersion["majorversion"] <= 8)
            {  // SQL Server 2000以下
                // indid values from 1 to 254 skip the heap entry 0 and the text/image entry 255.
                // In this catalog, objects of type K cover both primary key and unique
                // constraints, so the NOT IN subquery drops every key-backed index.
                return string.Format(
                    "SELECT o.name AS TableName, " 
                    + "ix.indid AS IndexId, ix.name AS IndexName, " 
                    + "INDEXPROPERTY(o.id, ix.name, 'IsUnique') AS IndexUnique, " 
                    + "c.name AS ColumnName, INDEXKEY_PROPERTY(o.id, ix.indid, ic.keyno, 'IsDescending') AS ColumnDesc " 
                    + "FROM sysindexes AS ix " 
                    + "INNER JOIN sysobjects AS o ON (ix.id = o.id AND o.type = 'U') " 
                    + "INNER JOIN sysindexkeys AS ic ON (o.id = ic.id AND ix.indid = ic.indid) " 
                    + "INNER JOIN syscolumns AS c ON (o.id = c.id AND ic.colid = c.colid) " 
                    + "WHERE o.name = N'{0}' AND (ix.indid >= 1 AND ix.indid < 255) " 
                    // 統計情報を外す
                    + "AND INDEXPROPERTY(o.id, ix.name, 'IsStatistics') = 0 " 
                    // 一意制約を外す
                    + "AND ix.name NOT IN " 
                    + "(SELECT name FROM sysobjects WHERE type = 'K' and parent_obj = ix.id) " 
                    + "ORDER BY o.id, ix.indid, ic.keyno",
                    EscapeLiteral(TableName)); 
            }
            else
            {  // SQL Server 2005以上
                // Index type 1 or 2 keeps only clustered and nonclustered indexes, and
                // is_ms_shipped = 0 drops system tables. The bit flags are cast to int so both
                // branches return the same column types.
                return string.Format(
                    "SELECT o.name AS TableName, " 
                    + "ix.index_id AS IndexId, ix.name AS IndexName, " 
                    + "CAST(ix.is_unique AS int) AS IndexUnique, " 
                    + "c.name AS ColumnName, CAST(ic.is_descending_key AS int) AS ColumnDesc " 
                    + "FROM sys.indexes AS ix " 
                    + "INNER JOIN sys.objects AS o " 
                    + "ON (ix.object_id = o.object_id AND o.type = 'U' AND o.is_ms_shipped = 0) " 
                    + "INNER JOIN sys.index_columns AS ic ON (o.object_id = ic.object_id AND ix.index_id = ic.index_id) " 
                    + "INNER JOIN sys.columns AS c ON (o.object_id = c.object_id AND ic.column_id = c.column_id) " 
                    + "WHERE o.name = N'{0}' AND ix.index_id >= 1 AND ix.type IN (1, 2) " 
                    // PRIMARY KEYを外す
                    + "AND ix.is_primary_key = 0 " 
                    // 一意制約を外す
                    + "AND ix.is_unique_constraint = 0 "
                    + "ORDER BY ix.object_id, ix.index_id, ic.key_ordinal",
                    EscapeLiteral(TableName));
            }
		}

		/// <summary>
		/// ﾃｰﾌﾞﾙの外部ｷｰ情報を取得するSQLﾃｷｽﾄを返します。
		/// </summary>
		/// <returns>ﾃｰﾌﾞﾙの外部ｷｰ情報を取得するSQLﾃｷｽﾄ</returns>
		protected override string ForeignKeySchemaQuery()
		{
			{
				// Referenced columns are joined through the unique constraint the foreign key
				// points at, so each key column pairs with the column at its position in that constraint,
				// ordered by position.
				return string.Format(
					"SELECT "
						+ "KeyCol.CONSTRAINT_NAME AS KeyName, KeyCol.COLUMN_NAME AS ColumnName, "
						+ "RefCol.COLUMN_NAME AS ReferenceColumnName,"
						+ "RefCol.TABLE_NAME AS ReferenceTableName "
						+ "FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS AS Table1 "
						+ "INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS KeyCol "
						+ "ON (Table1.CONSTRAINT_NAME = KeyCol.CONSTRAINT_NAME) "
						+ "INNER JOIN INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS AS FKey "
						+ "ON (Table1.CONSTRAINT_NAME = FKey.CONSTRAINT_NAME) "
						+ "INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS RefCol "
						+ "ON (FKey.UNIQUE_CONSTRAINT_NAME = RefCol.CONSTRAINT_NAME "
						+ "AND KeyCol.ORDINAL_POSITION = RefCol.ORDINAL_POSITION) "
						+ "WHERE Table1.TABLE_NAME = N'{0}' "
						+ "ORDER BY KeyCol.CONSTRAINT_NAME ASC, KeyCol.ORDINAL_POSITION ASC, "
						+ "RefCol.TABLE_NAME ASC, RefCol.ORDINAL_POSITION ASC"
					, EscapeLiteral(TableName)
				);
			}
		}

		/// <summary>
		/// SqlClientDataAccessのｺﾝﾄﾛｰﾙが使えるように、引数をDbTypeにして返します。
		/// </summary>
		/// <param name="dataType">ﾃﾞｰﾀ型</param>
		/// <returns>SqlClientDataAccessのｺﾝﾄﾛｰﾙが使えるように、引数をDbTypeにしたもの</returns>
		/// <exception cref="ArgumentOutOfRangeException">変換できない形式の引数が渡された場合にｽﾛｰされます</exception>
		protected override DbType ToDbType(string dataType)
		{
			try
			{
				// Parsing ignores case, so nvarchar maps to SqlDbType.NVarChar. A name with no
				// enum member, such as numeric, throws and is caught below.
				return SqlClientFactory.ToDbType((SqlDbType)Enum.Parse(typeof(SqlDbType), dataType, true));
			}
			catch
			{
				// Any exception, including one from the conversion call, is replaced by this one,
				// and the original is not kept as an inner exception.
				throw new ArgumentOutOfRangeException("dataType", "変換できない形式の引数が渡されました。");
			}
		}
	}
}
