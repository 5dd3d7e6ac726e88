/*
 * Generates the PostgreSQL statements that the DbRecovery base class runs to rebuild a table:
 * drop, create with columns, primary, unique and foreign keys, indexes, and a copy of rows from
 * another database. Every identifier goes through EscapeDbObject or EscapeColumnNames with double
 * quote delimiters. The table reference always comes from EscapedTableName, so all statements
 * agree on one name. Column types come from NpgsqlClientFactory.ToNpgsqlDbType, the same mapping
 * the provider uses for parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security;
using System.Security.Permissions;
using System.Text;

namespace TORMETO.BaseFramework.DB {
    /// <summary>
    /// PostgreSQL 用のテーブル復旧処理です。
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class NpgRecovery : DbRecovery, IDatabaseRecovery {

        /// <summary>
        /// Yields "schema"."table" when the escaped schema is non-empty, and only the quoted table
        /// name otherwise; m_Schema starts as an empty string.
        /// </summary>
        protected override string EscapedTableName {
            get {
                string schema = EscapeDbObject(m_Schema);
                string tableName = EscapeDbObject(TableName);
                if (string.IsNullOrEmpty(schema)) {
                    return tableName;
                }
                return string.Format("{0}.{1}", schema, tableName);
            }
        }

        #region CreateQueries

        protected override string DropTableQuery() {
            // IF EXISTS keeps the drop from failing when the table is absent, and CASCADE also
            // removes objects that depend on it, such as foreign keys declared in other tables.
            return string.Format("DROP TABLE IF EXISTS {0} CASCADE;", EscapedTableName);
        }

        protected override string CreateTableQuery(List<DbTableColumn> columns) {
            return string.Format("CREATE TABLE {0} (" + Environment.NewLine + "{1}" + Environment.NewLine + ");", EscapedTableName, CreateColumnsQueryBlock(columns));
        }

        /// <summary>
        /// Each column becomes its escaped name, its type, an optional "(length) " and NULL or NOT
        /// NULL, followed by ", ", with a line break before every column except the first; a
        /// non-nullable String column Code of length 10 gives the escaped Code, then varchar (10)
        /// NOT NULL.
        /// </summary>
        private string CreateColumnsQueryBlock(List<DbTableColumn> columns) {
            StringBuilder columnsQuery = new StringBuilder();
            bool isFirst = true;
            foreach (DbTableColumn column in columns) {
                if (!isFirst) {
                    columnsQuery.AppendLine();
                }

                // カラム名の指定
                columnsQuery.AppendFormat("{0} {1} ", EscapeDbObject(column.Name), ToNativeDbType(column.DataType));

                // Lengthフィールドの指定
                if (!column.IsFixedLength() && 0 < column.Length && column.DataType != DbType.Binary) {
                    // Length is written only for variable-length, non-binary columns with a
                    // positive length; a zero or negative length leaves the type unsized.
                    columnsQuery.AppendFormat("({0}) ", column.Length);
                }

                // Nullフィールドの指定
                columnsQuery.AppendFormat("{0}, ", column.Nullable ? "NULL" : "NOT NULL");

                if (isFirst) {
                    isFirst = false;
                }
            }
            // 末尾のカンマと空白を削除
            columnsQuery.Remove(columnsQuery.Length - 2, 2).ToString();

            // The trailing ", " of the last column was cut just above, so the block ends with NULL
            // or NOT NULL; that trim assumes at least one column was written.
            return columnsQuery.ToString();
        }

        /// <summary>
        /// Maps through the provider's DbType table and lowercases the enum name, so Int32 becomes
        /// "integer" and String "varchar"; Numeric and Money are replaced by the fixed "numeric
        /// (19, 4)" so decimal columns keep four fraction digits.
        /// </summary>
        protected virtual string ToNativeDbType(DbType dbType) {
            NpgsqlTypes.NpgsqlDbType npDbType = NpgsqlClientFactory.ToNpgsqlDbType(dbType);
            switch (npDbType) {
                case NpgsqlTypes.NpgsqlDbType.Money: // FALLTHRU
                case NpgsqlTypes.NpgsqlDbType.Numeric:
                    return NpgsqlClientFactory.MoneyColumnDbType;
                default:
                    return npDbType.ToString().ToLower();
            }
        }

        protected override string AlterPrimaryKeyQuery(DbTableKey key) {
            return string.Format("ALTER TABLE {0} ADD CONSTRAINT {1} PRIMARY KEY ({2});"
                                , EscapedTableName
                                , EscapeDbObject(key.KeyName)
                                , EscapeColumnNames(key.ColumnNames));
        }

        protected override string CreateIndexQuery(DbTableKey key)
        {
            string sIndexName = key.KeyName;
            // A name not starting with IX_ (any case) is rebuilt from the table and key names with
            // spaces turned into underscores: table "Order Detail" and key "ByDate" give
            // IX_Order_Detail_ByDate, while a key named ix_date is kept as it stands.
            if(!sIndexName.StartsWith("IX_", StringComparison.OrdinalIgnoreCase)){
                // 頭の文字列が"IX_"で始まっていなかったら、"IX_"を付与しておく
                sIndexName = string.Format("IX_{0}_{1}", TableName.Replace(' ', '_'), sIndexName.Replace(' ', '_'));
            }

            return string.Format("CREATE INDEX {0} ON {1} ({2});"
                               , EscapeDbObject(sIndexName)
                               , EscapedTableName
                               , EscapeColumnNames(key.ColumnNames));
        }

        protected override string AlterUniqueKeyQuery(DbTableKey key) {
            return string.Format("ALTER TABLE {0} ADD CONSTRAINT {1} UNIQUE ({2});"
                                , EscapedTableName
                                , EscapeDbObject(key.KeyName)
                                , EscapeColumnNames(key.ColumnNames));
        }

        /// <summary>
        /// The referenced table is escaped on its own, without the schema that EscapedTableName
        /// adds to this table.
        /// </summary>
        protected override string AlterForeignKeyQuery(DbTableKey key) {
            return string.Format("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2}) REFERENCES {3} ({4});"
                                , EscapedTableName
                                , EscapeDbObject(key.KeyName)
                                , EscapeColumnNames(key.ColumnNames)
                                , EscapeDbObject(key.ReferenceTableName)
                                , EscapeColumnNames(key.ReferenceColumnNames));
        }

        /// <summary>
        /// The column list is escaped once and reused in both the INSERT and the SELECT, so values
        /// land in matching columns by position.
        /// </summary>
        protected override string InsertIntoSelectQuery(string sourceDatabase, string[] columnNames) {
            StringBuilder query = new StringBuilder();
            // Column names are quoted, like in the other queries.
            string columns = string.Join(", ", Array.ConvertAll<string, string>(columnNames, EscapeDbObject));

            query.AppendFormat("INSERT INTO {0} ({1}) ", EscapedTableName, columns);
            // sourceDatabase is written as given in front of the same table reference; columns A
            // and B with source src give INSERT INTO "T" ("A", "B") SELECT "A", "B" FROM src."T";.
            query.AppendFormat("SELECT {0} FROM {1}.{2};", columns, sourceDatabase, EscapedTableName);

            return query.ToString();
        }

        #endregion CreateQueries

        /// <summary>
        /// Currency is treated as Decimal before the base class maps it, in line with the
        /// provider's parameter handling.
        /// </summary>
        protected override DbType TranslateDbType(DbType dbType) {
            switch(dbType) {
                case DbType.Currency:
                    return DbType.Decimal;

                default:
                    return base.TranslateDbType(dbType);
            }
        }

        /// <summary>
        /// Double quotes are PostgreSQL's identifier delimiters, which keep the name's case and
        /// allow reserved words.
        /// </summary>
        private static string EscapeDbObject(string dbObject) {
            return DbTableKey.EscapeName(dbObject, "\"", "\"", true);
        }

        /// <summary>
        /// Applies the same delimiters to every name in a column list string, as used in key and
        /// index definitions.
        /// </summary>
        private static string EscapeColumnNames(string columnNames) {
            return DbTableKey.TranslateColumnNames(columnNames, "\"", "\"", true);
        }

        private string m_Schema = string.Empty;
    }
}
