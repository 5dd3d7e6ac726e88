/*
 * Maps database management onto PostgreSQL schemas for the cloud deployment. A database is created
 * and dropped as a schema, listed from pg_namespace and counted there by name. Folder and file
 * path lookups return null, and adding a server role throws NotSupportedException. Schema names
 * pass through CheckSchemaName before they are written into CREATE and DROP statements.
 * ToNativeDbType picks the native type name through one of two client libraries, chosen by
 * DatabaseFactory.SaasClientType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.SaasClient;
using TORMETO.SaasClient2;
using TORMETO.BaseFramework.DataAccess.Gateway;

namespace TORMETO.BaseFramework.DataAccess
{
    /// <summary>
    /// データベースのデータアクセスレイヤです。
    /// </summary>
    [ExceptionContext("データベース", "DADBM000900", ServerLayerType.DataAccess)]
    [LoggingContext]
    [SessionContext(SessionMode.FullAuto)]
    internal class DADatabaseManagerSaaS : DADatabaseManagerPostgres
    {
        /// <summary>
        /// 新しいデータベースのデータアクセスレイヤを作成します。
        /// </summary>
        /// <returns>データベースインス タンス。</returns>
        public DADatabaseManagerSaaS()
            : base() { }
        /// <summary>
        /// 新しいデータベースのデータアクセスレイヤを作成します。
        /// </summary>
        /// <param name="db">データベースレイヤ。</param>
        /// <returns>データベースインス タンス。</returns>
        public DADatabaseManagerSaaS(IDatabase db)
            : base(db) { }

        /// <summary>
        /// デフォルトのデータフォルダのパスを取得します。
        /// </summary>
        /// <returns>フォルダパス。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public override string GetDefaultDataFolderPath()
        {
            // SaaSでは、デフォルトのデータフォルダは存在しないので空を返す
            return null;
        }

        /// <summary>
        /// 指定したデータベースのデータファイルのパスを取得します。
        /// </summary>
        /// <param name="databaseName">データベース名。</param>
        /// <returns>ファイルパス。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public override string GetDataFilePath(string databaseName)
        {
            // SaaSでは、データベースは存在しないので空を返す
            return null;
        }

        /// <summary>
        /// SQL文を実行してデータベースを作成します。
        /// </summary>
        /// <param name="beDatabase">データベースエンティティ。</param>
        [MethodExceptionAttribute(ExceptionVerbType.Create)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public override void CreateDatabase(BEDatabase beDatabase)
        {
            // A fresh Database instance runs the statement rather than the one given to the
            // constructor.
            Database database = new Database();

            // スキーマを作成する
            string schemaCreateCommand = string.Format("CREATE SCHEMA {0}", CheckSchemaName(beDatabase.Name)); // 　スキーマ名の大文字・小文字が区別されるのでNameを変更しない

            // SQLを実行する
            database.ExecuteCommand(schemaCreateCommand);
        }

        /// <summary>
        /// SQL文を実行してデータベースを削除します。
        /// </summary>
        /// <param name="databaseName">データベース名。</param>
        [MethodExceptionAttribute(ExceptionVerbType.Delete)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public override void DropDatabase(string databaseName)
        {
            // DROP SCHEMA with CASCADE also removes every object inside the schema, so the whole
            // data set of that database goes with it.
            Database database = new Database();

            // スキーマを削除する
            string schemaDropCommand = string.Format("DROP SCHEMA {0} CASCADE", CheckSchemaName(databaseName)); // 　スキーマ名の大文字・小文字が区別されるのでNameを変更しない

            // SQLを実行する
            database.ExecuteCommand(schemaDropCommand);
        }

        /// <summary>
        /// データベース一覧を取得します。
        /// </summary>
        /// <returns>検索結果。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public override List<string> SelectDatabases()
        {
            var databaseNames = new List<string>();

            // SQLの生成
            StringBuilder query = new StringBuilder();
            // The query leaves out PostgreSQL's pg-prefixed system schemas as well as public and
            // information_schema, so only the remaining schemas are listed.
            Database database = new Database();

            /* スキーマを一覧を取得する */
            query.Append("SELECT nspname FROM pg_namespace WHERE nspname NOT LIKE 'pg_%' AND nspname NOT IN ('public', 'information_schema')");

            using (var reader = database.ExecuteReader(query.ToString(), CommandBehavior.Default))
            {
                while (reader.Read() == true)
                {
                    // Names are upper-cased as they are read, while SelectDatabaseCount matches on
                    // the LowerName form of the given name.
                    databaseNames.Add(reader.GetString(0).ToUpper());
                }
            }

            return databaseNames;
        }

        /// <summary>
        /// データベースの数を取得します。
        /// </summary>
        /// <param name="databaseName">データベース名。</param>
        /// <returns>検索件数。</returns>
        [MethodExceptionAttribute(ExceptionVerbType.Select)]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public override int SelectDatabaseCount(string databaseName)
        {
            var database = new Database();
            // The master database is reported as existing without querying the server.
            if (databaseName == DatabaseSession.MasterDatabaseName)
            {
                return 1;
            }

            /* スキーマを一覧を取得 */
            string select_statement = "SELECT COUNT(*) FROM pg_namespace WHERE nspname NOT LIKE 'pg_%' AND nspname NOT IN ('public', 'information_schema')";
            var database_parameter =
                new WhereQueryBuilder(select_statement);
            // 63 is PostgreSQL's limit on identifier length; the schema name is compared after
            // passing through LowerName.
            database_parameter.AppendString("nspname", LowerName(databaseName), 63);

            // The count is converted to int whatever numeric type the provider returns.
            return Convert.ToInt32(database.ExecuteScalar(database_parameter.ToString(), database_parameter.GetParameterArray()));
        }

        /// <summary>
        /// サーバーロールを追加します。
        /// </summary>
        /// <param name="serverLoginName"> サーバーログイン名 </param>
        /// <param name="serverRole"> サーバーロール名 </param>
        [MethodExceptionAttribute(ExceptionVerbType.Execute, Subject = "サーバーロールの追加")]
        [TransactionSupportAttribute(TransactionMode.Supported)]
        public override int AddServerRole(string serverLoginName, string serverRole)
        {
            // SaaSはサーバーロール未サポート
            throw new NotSupportedException("クラウド版でサーバーロールはサポートされていません。");
        }

        /// <summary>
        /// スキーマ名が識別子として使用できる文字だけで構成されていることを確認します。
        /// </summary>
        /// <param name="name">スキーマ名。</param>
        /// <returns>スキーマ名。</returns>
        private static string CheckSchemaName(string name)
        {
            // A null or empty name fails, as does any character other than a letter, digit or
            // underscore. A valid name is returned unchanged, so it can be formatted straight into
            // the statement.
            bool valid = string.IsNullOrEmpty(name) == false;
            if (valid)
            {
                foreach (char c in name)
                {
                    if (char.IsLetterOrDigit(c) == false && c != '_')
                    {
                        valid = false;
                        break;
                    }
                }
            }

            if (valid == false)
            {
                throw new ArgumentException("スキーマ名に使用できない文字が含まれています。", "name");
            }

            return name;
        }

        protected override string ToNativeDbType(DbType dbType)
        {
            // With the first client library the type goes through SaasClientFactory's mapping;
            // otherwise Saas2Parameter gives the PostgreSQL type name directly.
            if (DatabaseFactory.SaasClientType == SaasClientType.SaasClient)
            {
                return this.ToNativeDbType_SaasClient(dbType);
            }
            else
            {
                return Saas2Parameter.DbTypeToPostgreSqlType(dbType);
            }
        }

        private string ToNativeDbType_SaasClient(DbType dbType)
        {
            var type = SaasClientFactory.ToSaasDbType(dbType);

            if (type == SaasDbType.Decimal || type == SaasDbType.Money)
            {
                // Decimal and Money both map to numeric with precision 19 and scale 4.
                return "numeric (19, 4)"; // decimal(19,4)
            }

            // Any other type uses its SaasDbType member name in lower case.
            return type.ToString().ToLower(); // c#はbooleanで認識されてしまうため
        }
    }
}
