/*
 * Provides the SaaS-database parts of the recovery process for the second SaaS client. The table
 * name is wrapped in double-quote marks, and the copy step is a single INSERT INTO ... SELECT
 * statement that reads the same table from another database. Only the table-name escaping and the
 * copy query build SQL here.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Security.Permissions;
using System.Text;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// DatabaseRecoveryクラスの、Saasのデータベース固有処理を実装するクラスです。
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
    public class Saas2Recovery : DbRecovery
    {
        #region プロパティ
        /// <summary>
        /// テーブルのエスケープを実装します。
        /// </summary>
        protected override string EscapedTableName
        {
            // Passes a double quote as both the opening and the closing mark, so the name is
            // produced in double-quoted identifier form.
            get { return DbTableKey.EscapeName(this.TableName, "\"", "\"", true); }
        }
        #endregion

        #region メソッド
        #region Queryメソッド
        /// <summary>
        /// InsertIntoSelect文を実装します。
        /// </summary>
        /// <param name="sourceDatabase"></param>
        protected override string InsertIntoSelectQuery(string sourceDatabase, string[] columnNames)
        {
            StringBuilder sql = new StringBuilder();
            // Column names are joined exactly as given, with no escaping. The same list is used on
            // both sides, so target and source columns pair up by position.
            string columns = string.Join(", ", columnNames);
            // INSERT INTO テーブル (カラム) SELECT カラム FROM 移行元テーブル;
            sql.Append("INSERT INTO " + this.EscapedTableName + " (" + columns + ") ");
            // The source table is qualified as database.table. For example, columns id and name
            // with source old give INSERT INTO T (id, name) SELECT id, name FROM old.T; where T is
            // the escaped table name.
            sql.Append("SELECT " + columns + " FROM " + sourceDatabase + "." + this.EscapedTableName + ";");
            return sql.ToString();
        }

        protected override string AlterForeignKeyQuery(DbTableKey key)
        {
            throw new NotImplementedException();
        }

        protected override string AlterPrimaryKeyQuery(DbTableKey key)
        {
            throw new NotImplementedException();
        }

        protected override string AlterUniqueKeyQuery(DbTableKey key)
        {
            throw new NotImplementedException();
        }

        protected override string CreateIndexQuery(DbTableKey key)
        {
            throw new NotImplementedException();
        }

        protected override string CreateTableQuery(List<DbTableColumn> columns)
        {
            throw new NotImplementedException();
        }

        protected override string DropTableQuery()
        {
            throw new NotImplementedException();
        }
        #endregion
        #endregion
    }
}
