/*
 * Supplies the PostgreSQL-specific pieces of a backup on the second SaaS database. These are a
 * double-quoted table name and two catalog queries. The queries list the constraint name and
 * column name for each column in the table's primary key and unique constraints within the current
 * schema.
 */
using System.Security.Permissions;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// SaaSのバックアップ実装
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class Saas2Backup : NpgBackup
    {
        protected override string EscapedTableName
        {
            get
            {
                return DbTableKey.EscapeName(this.TableName, "\"", "\"", true);
            }
        }

        protected override string PrimaryKeySchemaQuery()
        {
            // The table name is embedded as a SQL literal, so single quotes are doubled. It is
            // also lowercased, so it matches pg_class.relname only when the table is stored under
            // its lowercase name. contype 'p' selects primary keys, and results are ordered by
            // column name.
            return @"
SELECT
  ConTable.conname AS KeyName, -- 制約名
  KeyCol.attname AS ColumnName -- カラム名
FROM
  pg_constraint AS ConTable
  INNER JOIN pg_attribute AS KeyCol ON (KeyCol.attrelid = ConTable.conrelid AND KeyCol.attnum = ANY(ConTable.conkey))
WHERE
  conrelid = (SELECT oid FROM pg_class
              WHERE relnamespace = (SELECT oid FROM pg_namespace WHERE nspname = current_schema())
              AND relname = '" + this.TableName.ToLower().Replace("'", "''") + @"')
  AND contype = 'p'
ORDER BY KeyCol.attname ASC, KeyCol.attnum ASC;
";
        }

        protected override string UniqueKeySchemaQuery()
        {
            // Same query with contype 'u', which selects unique constraints instead of primary
            // keys.
            return @"
SELECT
  ConTable.conname AS KeyName, -- 制約名
  KeyCol.attname AS ColumnName -- カラム名
FROM
  pg_constraint AS ConTable
  INNER JOIN pg_attribute AS KeyCol ON (KeyCol.attrelid = ConTable.conrelid AND KeyCol.attnum = ANY(ConTable.conkey))
WHERE
  conrelid = (SELECT oid FROM pg_class
              WHERE relnamespace = (SELECT oid FROM pg_namespace WHERE nspname = current_schema())
             AND relname = '" + this.TableName.ToLower().Replace("'", "''") + @"')
  AND contype = 'u'
ORDER BY KeyCol.attname ASC, KeyCol.attnum ASC;
";
        }
    }
}
