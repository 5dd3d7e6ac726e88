/*
 * Supplies the PostgreSQL catalog queries and type mapping behind the overridden DbBackup members,
 * for reading a table's columns, primary and unique keys, other indexes and foreign keys. Every
 * query restricts itself to current_schema() and matches the table name in lower case, since
 * PostgreSQL stores unquoted identifiers that way. Data type names from the columns query become
 * DbType values through the Npgsql type enum. Callers must hold the Infrastructure security
 * permission, which is demanded on the class.
 */
using System;
using System.Data;
using System.Security.Permissions;

using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// PostgreSQLに保存されたテーブルや、インデックスなどのスキーマ情報を作成するユーティリティです。
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
    public class NpgBackup : DbBackup, IDatabaseBackup
    {
        /// <summary>
        /// "field" などのようにエスケープ文字列で囲まれたテーブル名を返します。
        /// </summary>
        protected override string EscapedTableName
        {
            get
            {
                // The table name is wrapped in double quotes, PostgreSQL's identifier delimiter.
                return DbTableKey.EscapeName(this.TableName, "\"", "\"", true);
            }
        }

        /// <summary>
        /// 小文字でクエリーするための、小文字のテーブル名（もしくはエスケープ文字列で囲まれたテーブル名）を返します。
        /// </summary>
        private string LowerTableName
        {
            get
            {
                // A name containing a space is assumed to be already converted and is returned
                // unchanged. Any other name is lower-cased, so "Customer" becomes "customer".
                if (this.TableName.Contains(" "))
                {
                    // 既に変換済みとみなしてそのまま返す
                    return this.TableName;
                }
                return this.TableName.ToLower();
            }
        }

        #region テーブルバックアップ用クエリー

        /// <summary>
        /// テーブルのカラム情報の問い合わせ文を取得します。
        /// </summary>
        /// <returns>テーブルのカラム情報の問い合わせ文を返します。</returns>
        protected override string ColumnsSchemaQuery()
        {
            // Returns one row per column in ordinal order, with length, nullability and collation,
            // for the lower-cased name in the current schema.
            return string.Format(
                "SELECT column_name AS ColumnName, data_type AS DataType, character_maximum_length AS Length, is_nullable AS IsNullable, collation_name AS Collation " +
                "FROM information_schema.columns " +
                // テーブル指定にエスケープ文字列で囲みテーブル名そのままの指定がないのと、小文字に変換しているPostgreSQLで大小を同視して検索できることから、specific_schema ではなく、table_schema で、小文字化して指定する
                "WHERE table_schema = current_schema() AND table_name = '{0}' " +
                "ORDER BY table_name ASC, ordinal_position ASC", this.LowerTableName);
        }

        /// <summary>
        /// プライマリ キーのスキーマ情報を取得するクエリーを取得します。
        /// </summary>
        /// <returns>プライマリ キーのスキーマ情報を取得するクエリーを返します。</returns>
        protected override string PrimaryKeySchemaQuery()
        {
            // Joins the primary-key constraint with its columns, one row per key column. The ORDER
            // BY finds each column's position inside conkey, so a key declared on (b, a) returns b
            // first.
            return String.Format(
                "SELECT ConTable.conname AS KeyName, KeyCol.attname AS ColumnName " +
                "FROM pg_constraint AS ConTable INNER JOIN pg_attribute AS KeyCol ON (KeyCol.attrelid = ConTable.conrelid AND KeyCol.attnum = ANY(ConTable.conkey)) " +
                // PostgreSQLでは search_path に指定されたパスでテーブルを検索する仕様のためテーブルが存在しないというエラーが仕様通り発生しない別のスキーマでなく、pg_tables でスキーマ名 (nspname) が current_schema() であることを確認して使用するようにした
                "WHERE conrelid = (SELECT oid FROM pg_class WHERE relnamespace = (SELECT oid FROM pg_namespace WHERE nspname = current_schema()) AND relname = '{0}') AND contype = 'p' " +
                "ORDER BY (SELECT i FROM generate_series(array_lower(ConTable.conkey, 1), array_upper(ConTable.conkey, 1)) AS i WHERE ConTable.conkey[i] = KeyCol.attnum) ASC", this.LowerTableName);
        }

        /// <summary>
        /// ユニーク キーのスキーマ情報を取得するクエリーを取得します。
        /// </summary>
        /// <returns>ユニーク キーのスキーマ情報を取得するクエリーを返します。</returns>
        protected override string UniqueKeySchemaQuery()
        {
            // Same shape as the primary-key query but for unique constraints (contype 'u'), one
            // row per key column in key order.
            return String.Format(
                "SELECT ConTable.conname AS KeyName, KeyCol.attname AS ColumnName " +
                "FROM pg_constraint AS ConTable INNER JOIN pg_attribute AS KeyCol ON (KeyCol.attrelid = ConTable.conrelid AND KeyCol.attnum = ANY(ConTable.conkey)) " +
                // PostgreSQLでは search_path に指定されたパスでテーブルを検索する仕様のためテーブルが存在しないというエラーが仕様通り発生しない別のスキーマでなく、pg_tables でスキーマ名 (nspname) が current_schema() であることを確認して使用するようにした
                "WHERE conrelid = (SELECT oid FROM pg_class WHERE relnamespace = (SELECT oid FROM pg_namespace WHERE nspname = current_schema()) AND relname = '{0}') AND contype = 'u' " +
                "ORDER BY (SELECT i FROM generate_series(array_lower(ConTable.conkey, 1), array_upper(ConTable.conkey, 1)) AS i WHERE ConTable.conkey[i] = KeyCol.attnum) ASC", this.LowerTableName);
        }

        /// <summary>
        /// インデックスのスキーマ情報を取得するクエリーを取得します。
        /// </summary>
        /// <returns>インデックスのスキーマ情報を取得するクエリーを返します。</returns>
        protected override string IndexSchemaQuery()
        {
            // Lists non-primary indexes on the table, expanding each index's key vector into one
            // row per key column, ordered by key position. Indexes whose name equals any
            // constraint name are excluded, leaving those to the key queries. ColumnDesc is always
            // 0.
            return string.Format(
                "SELECT ix.tablename AS TableName, ic.indexrelid AS IndexId, ix.indexname AS IndexName, CASE WHEN ic.indisunique = True THEN 1 ELSE 0 END AS IndexUnique, c.attname AS ColumnName, 0 AS ColumnDesc " +
                "FROM pg_indexes ix " +
                "INNER JOIN pg_class AS tc ON (ix.tablename = tc.relname) " +
                "INNER JOIN pg_class AS ixc ON (ix.indexname = ixc.relname) " +
                "INNER JOIN pg_index AS ic ON (tc.oid = ic.indrelid AND ixc.oid = ic.indexrelid AND ic.indisprimary = False) " +
                "INNER JOIN (\tSELECT id AS indexrelid, a[i] AS indkey, i AS keyseq " +
                "FROM (\tSELECT id, t1.a, generate_series(array_lower(t1.a, 1), array_upper(t1.a, 1)) as i " +
                "FROM (\tSELECT indexrelid AS id, CAST(indkey AS int[]) AS a " +
                "FROM pg_index) AS t1) AS key_order) AS ic2 ON (ic.indexrelid = ic2.indexrelid) " +
                "INNER JOIN pg_attribute AS c ON (tc.oid = c.attrelid AND c.attnum = ic2.indkey) " +
                // pg_tables でスキーマ名 (nspname) が current_schema() であることを確認して使用するようにした
                "WHERE schemaname = current_schema() AND ix.tablename = '{0}' AND indexname NOT IN (SELECT conname FROM pg_constraint) " +
                "ORDER BY ic.indrelid, ic.indexrelid, ic2.keyseq",
                this.LowerTableName);
        }

        /// <summary>
        /// 外部キーのスキーマ情報を取得するクエリーを取得します。
        /// </summary>
        /// <returns>外部キーのスキーマ情報を取得するクエリーを返します。</returns>
        protected override string ForeignKeySchemaQuery()
        {
            // Each key column is joined with the referenced column at the same key position, so a
            // multi-column foreign key returns one row per column pair.
            return string.Format(
                "SELECT ConTable.Conname AS KeyName, KeyCol.attname AS ColumnName, RefCol.attname AS ReferenceColumnName, RefTable.relname AS ReferenceTableName " +
                "FROM pg_constraint AS ConTable INNER JOIN pg_attribute AS KeyCol ON (KeyCol.attrelid = ConTable.conrelid AND KeyCol.attnum = ANY(ConTable.conkey)) " +
                "INNER JOIN pg_attribute AS RefCol ON (RefCol.attrelid = ConTable.confrelid AND RefCol.attnum = ConTable.confkey[(SELECT i FROM generate_series(array_lower(ConTable.conkey, 1), array_upper(ConTable.conkey, 1)) AS i WHERE ConTable.conkey[i] = KeyCol.attnum)]) " +
                "INNER JOIN pg_class AS RefTable ON (RefTable.oid = ConTable.confrelid) " +
                // pg_tables でスキーマ名 (nspname) が current_schema() であることを確認して使用するようにした
                "WHERE conrelid = (SELECT oid FROM pg_class WHERE relnamespace = (SELECT oid FROM  pg_namespace WHERE nspname = current_schema()) AND relname = '{0}') AND contype = 'f' " +
                "ORDER BY KeyCol.attname ASC, KeyCol.attnum ASC, RefCol.attname ASC, RefCol.attnum ASC", this.LowerTableName);
        }

        /// <summary>
        /// データ型名を ADO.NET が提供している DbType 列挙体に変換します。
        /// DbType 列挙体に変換できない場合は ArgumentOutOfRangeException 例外が発生します。
        /// </summary>
        /// <param name="dataType">変換するデータ型名です。</param>
        /// <returns>変換した DbType 列挙体を返します。</returns>
        protected override DbType ToDbType(string dataType)
        {
            // Three multi-word names from information_schema are mapped explicitly. Any other name
            // is parsed case-insensitively as an NpgsqlDbType member, so "integer" becomes
            // Integer.
            try
            {
                NpgsqlTypes.NpgsqlDbType npgType;
                if (dataType == "character")
                {
                    npgType = NpgsqlTypes.NpgsqlDbType.Char;
                }
                else if (dataType == "character varying")
                {
                    npgType = NpgsqlTypes.NpgsqlDbType.Varchar;
                }
                else if (dataType == "timestamp without time zone")
                {
                    npgType = NpgsqlTypes.NpgsqlDbType.Timestamp;
                }
                else
                {
                    // A name that is not an enum member, such as one containing spaces, throws
                    // here.
                    npgType = (NpgsqlTypes.NpgsqlDbType)Enum.Parse(typeof(NpgsqlTypes.NpgsqlDbType), dataType, true);
                }
                // NpgsqlClientFactory performs the final mapping to DbType.
                return NpgsqlClientFactory.ToDbType(npgType);
            }
            catch
            {
                // Any failure in parsing or mapping is reported as ArgumentOutOfRangeException on
                // dataType, and the original exception is discarded.
                throw new ArgumentOutOfRangeException("dataType", "変換できない形式の引数が渡されました。");
            }
        }

        #endregion
    }
}
