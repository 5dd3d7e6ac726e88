/*
 * Supplies SQL Server T-SQL text for the query hooks of DbRecovery: dropping a table if it exists,
 * recreating it, adding primary key, unique, index and foreign key constraints, and copying rows
 * from a table of the same name in another database. Table, key and column names are
 * bracket-escaped through DbTableKey helpers. ColumnQueryBuilder turns column definitions into the
 * CREATE TABLE body by queuing one "[name] [type] ..., " entry per column, in list order, and
 * joining them in ToString, which strips the trailing comma of the last entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Security.Permissions;
using TORMETO.BaseFramework.Event;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// SQLServerへの接続を復活するメカニズムを提供します。
    /// </summary>
	[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
    public sealed class SqlRecovery : DbRecovery, IDatabaseRecovery
    {
        /// <summary>
        /// エスケープ済みのテーブル名
        /// </summary>
        protected override string EscapedTableName
        {
            // Recomputed from TableName on each access.
            get { return EscapeDbObject(TableName); }
        }

        /// <summary>
        /// テーブルをドロップする文を返します。
        /// </summary>
        /// <returns>テーブルをドロップする文</returns>
        protected override string DropTableQuery()
        {
            // DatabaseVersion["majorversion"] must hold a boxed int, since the unboxing cast
            // throws otherwise; versions 8 and below use the older catalog query.
            string existsQuery;
            // SQL Serverの旧バージョンは、系統テーブルの参照方式が少し異なる
            // ここの旧バージョンとは、2000を指す
            if ((int)DatabaseVersion["majorversion"] <= 8) {
                // dboをオブジェクト修飾子として扱わないと、「シノニムを解決できない」
                // という誤解を生むエラーが発生する
                existsQuery = string.Format(
                        "IF EXISTS (SELECT * FROM dbo.sysobjects " +
                        "WHERE id = object_id(N'dbo.{0}') AND OBJECTPROPERTY(id, N'IsUserTable') = 1) ",
                        EscapedTableName);
            }
            else {
                // The newer query compares the unescaped TableName with sys.objects.name, whereas
                // the older one passes the escaped name to object_id.
                existsQuery = string.Format(
                        "IF EXISTS (SELECT * FROM sys.objects WHERE name = N'{0}' AND type = 'U') ", TableName);
            }

            // The existence check guards the DROP, so the statement succeeds whether or not the
            // table exists.
            return string.Format(
                    "{0}" + Environment.NewLine + "DROP TABLE {1}; ", existsQuery, EscapedTableName);
        }

        /// <summary>
        /// テーブルを作成する文を返します。
        /// </summary>
        /// <param name="columns">テーブル列の定義一覧</param>
        /// <returns>テーブルを作成する文</returns>
        protected override string CreateTableQuery(List<DbTableColumn> columns)
        {
            // The builder's ToString is what gets formatted in, producing one column definition
            // per line between the parentheses.
            return string.Format(
                "CREATE TABLE {0} (" + Environment.NewLine +
                "{1}" + Environment.NewLine +
                ")", EscapedTableName, new ColumnQueryBuilder(columns));
        }

        /// <summary>
        /// 主キークラスタを追加する文を返します。
        /// </summary>
        /// <param name="key">主キー定義</param>
        /// <returns>主キークラスタを追加する文</returns>
        protected override string AlterPrimaryKeyQuery(DbTableKey key)
        {
            // Key and column names are escaped with the same bracket rule as the table name.
            return string.Format(
                "ALTER TABLE {0} ADD CONSTRAINT {1} PRIMARY KEY ({2}) ",
                EscapedTableName, EscapeDbObject(key.KeyName), EscapeColumnNames(key.ColumnNames));
        }

        /// <summary>
        /// インデックスを作成する文を返します。
        /// </summary>
        /// <param name="key">インデックス定義</param>
        /// <returns>インデックスを作成する文</returns>
        protected override string CreateIndexQuery(DbTableKey key)
        {
            return string.Format(
                "CREATE INDEX {0} ON {1} ({2}) ",
                EscapeDbObject(key.KeyName), EscapedTableName, EscapeColumnNames(key.ColumnNames));
        }

        /// <summary>
        /// 一意性制約キー定義を追加する文を返します。
        /// </summary>
        /// <param name="key">一意性制約キー定義</param>
        /// <returns>一意性制約キー定義を追加する文</returns>
        protected override string AlterUniqueKeyQuery(DbTableKey key)
        {
            return String.Format(
                "ALTER TABLE {0} ADD CONSTRAINT {1} UNIQUE ({2}) ",
                EscapedTableName, EscapeDbObject(key.KeyName), EscapeColumnNames(key.ColumnNames));
        }

        /// <summary>
        /// 外部キー定義を追加する文を返します。
        /// </summary>
        /// <param name="key">外部キー定義</param>
        /// <returns>外部キー定義を追加する文</returns>
        protected override string AlterForeignKeyQuery(DbTableKey key)
        {
            // The object array is used because there are five arguments.
            return String.Format(
                    "ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2}) " +
                    "REFERENCES {3} ({4}) ",
                    new object[]{
                        EscapedTableName, EscapeDbObject(key.KeyName), EscapeColumnNames(key.ColumnNames),
                        EscapeDbObject(key.ReferenceTableName), EscapeColumnNames(key.ReferenceColumnNames)});
        }

        /// <summary>
        /// ほかDBにあるテーブルから、挿入を行う文を返します。
        /// </summary>
        /// <remarks>
        /// パフォーマンス向上のため、TABLOCKを指定します。
        /// </remarks>
        /// <param name="sourceDatabase">データソースとなるDatabase名</param>
        /// <param name="columnNames">列名一覧</param>
        /// <returns>挿入を行う文</returns>
        protected override string InsertIntoSelectQuery(string sourceDatabase, string[] columnNames)
        {
            StringBuilder builder = new StringBuilder();
            // The column names are bracket-escaped and joined, and the same list is
            // used for both the INSERT and the SELECT, so their order matches.
            string selectColumns = String.Join(", ",
                Array.ConvertAll<string, string>(columnNames, new Converter<string, string>(EscapeDbObject)));
            builder.AppendFormat("INSERT INTO {0} WITH (TABLOCK) ({1}) ", EscapedTableName, selectColumns);
            // The source table is read as sourceDatabase..[TableName], so it must have the same
            // name and columns in the default schema of that database.
            builder.AppendFormat("SELECT {0} FROM {1}..{2}", selectColumns, sourceDatabase, EscapedTableName);
            return builder.ToString();
        }

        /// <summary>
        /// SQL Serverのデータベースオブジェクト名をエスケープします。
        /// </summary>
        /// <param name="dbObject">エスケープ対象</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeDbObject(string dbObject)
        {
            // The final false argument is passed unchanged to DbTableKey.EscapeName for both
            // single names and column lists.
            return DbTableKey.EscapeName(dbObject, "[", "]", false);
        }

        /// <summary>
        /// SQL Serverのデータベースオブジェクト名（複数可）をエスケープします。
        /// </summary>
        /// <param name="columnNames">エスケープ対象。コンマ区切りの文字列。</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeColumnNames(string columnNames)
        {
            return DbTableKey.TranslateColumnNames(columnNames, "[", "]", false);
        }

        /// <summary>
        /// テーブルの列定義を文字列としてビルドします。
        /// </summary>
        internal sealed class ColumnQueryBuilder
        {
            /// <summary>
            /// キューに入っているクエリの順に、改行をおこないつつ
            /// 連結したクエリ文字列を返します。
            /// </summary>
            /// <returns>連結した文字列</returns>
            public override string ToString()
            {
                // At least one column must be queued: every entry ends with ", ", and only the
                // last two characters of the joined text are removed, so inner entries keep their
                // commas while an empty queue makes Remove throw.
                StringBuilder builder = new StringBuilder();
                bool firstLine = true;
                foreach (string query in m_QueryQueue) {
                    if (!firstLine)
                        builder.AppendLine();

                    builder.Append(query);
                    firstLine = false;
                }
                // SQL Serverで非常に重要な処理。
                // カンマを取り除く。
                return builder.Remove(builder.Length - 2, 2).ToString();
            }

            /// <summary>
            /// 列名の文字列をエスケープし、コンマで連結します。
            /// </summary>
            /// <param name="columnNames">エスケープ対象。コンマ区切りの文字列。</param>
            /// <returns>エスケープ済み文字列</returns>
            public static string Split(string columnNames)
            {
                // Applies the same bracket escaping as EscapeColumnNames in the outer class.
                return DbTableKey.TranslateColumnNames(columnNames, "[", "]", false);
            }

            /// <summary>
            /// 列定義からクエリを生成して、キューに追加します。
            /// </summary>
            /// <param name="column">テーブル列定義</param>
            /// <remarks>
            /// カンマ「, 」で終全体の末尾以外をとめる。
            /// キューの部分でなく、全体の文字列の末尾の文字を削る。
            /// ToStringのメソッドを参照。
            /// </remarks>
            private void AppendQueue(DbTableColumn column)
            {
                StringBuilder builder = new StringBuilder();

                // The type name comes from SqlClientFactory.ToSqlDbType, e.g. DbType.String gives
                // "[nvarchar]".
                builder.AppendFormat("[{0}] [{1}] ", column.Name, ToSqlDbType(column.DataType));

                if (!column.IsFixedLength()) {
                    // varchar等で、文字列サイズが0または10億以上の場合。
                    if (column.Length <= 0 || column.Length == Int32.MaxValue
                        || column.Length == 1073741823) {
                        // Length 0 or less, Int32.MaxValue or 1073741823 all become "(max)", while
                        // e.g. 50 gives "(50)", so a column reads "[Name] [nvarchar] (50) NULL, ".
                        builder.Append("(max) ");
                    } else {
                        builder.AppendFormat("({0}) ", column.Length);
                    }
                }

                // A collation is written only for string columns that have one set.
                if (column.IsStringType() && !string.IsNullOrEmpty(column.Collation)) {
                    builder.AppendFormat("COLLATE {0} ", column.Collation);
                }

                builder.AppendFormat("{0}, ", column.Nullable ? "NULL" : "NOT NULL");

                // ToStringでは、キューの文字をそのまま連結するので、このStringBuilderの文字のみで
                // カンマ「, 」の連結や末尾の削除は行ってはいけない。
                m_QueryQueue.Enqueue(builder.ToString());
            }

            /// <summary>
            /// System.Data.DbType型の値をSqlDbTypeに変換します。
            /// </summary>
            /// <param name="dbType">System.Data.DbType型の値</param>
            /// <returns>SqlDbType</returns>
            private static string ToSqlDbType(DbType dbType)
            {
                // Inherits the Int fallback, so unmapped types are written as "int".
                return SqlClientFactory.ToSqlDbType(dbType).ToString().ToLower();
            }

            /// <summary>
            /// A queue keeps the column definitions in the order they were added.
            /// </summary>
            private Queue<string> m_QueryQueue = new Queue<string>();

            /// <summary>
            /// DbTableColumnを受け取って、初期化します。
            /// </summary>
            /// <param name="column">DbTableColumn</param>
            public ColumnQueryBuilder(DbTableColumn column)
            {
                AppendQueue(column);
            }

            /// <summary>
            /// DbTableColumnのListを受け取って、初期化します。
            /// </summary>
            /// <param name="columns">DbTableColumnのList</param>
            public ColumnQueryBuilder(List<DbTableColumn> columns)
            {
                // Columns are queued in list order; columns must not be null.
                columns.ForEach(delegate(DbTableColumn column) { AppendQueue(column); });
            }
        }
    }
}
