/*
 * Runs the commands of a database command file through DADatabaseManager. The file is loaded, its
 * AllCommands are walked in order, and each command is dispatched by its concrete type. A command
 * runs only when it matches targetOperation. When a constraint, foreign key or index is being
 * created, the catalog also decides whether it is created. Drops, table creation and column
 * changes do not consult the catalog.
 */
using System;
using System.IO;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DbCommand;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// <para>データベースコマンドファイルのコマンドを実行するクラスです。</para>
    /// </summary>
    internal class DbCommandRunner
    {
        /// <summary>
        /// <para>制約やインデックスの作成可否を判定するカタログです。</para>
        /// </summary>
        private DbCommandFileCatalog Catalog { get; }

        /// <summary>
        /// <para>当クラスから呼び出すデータアクセスクラスです。</para>
        /// </summary>
        private DADatabaseManager DataAccess { get; }

        /// <summary>
        /// <para>
        /// <c>DbCommandRunner</c> クラスの新しいインスタンスを初期化します。
        /// </para>
        /// </summary>
        /// <param name="catalog">作成可否を判定するカタログです。</param>
        public DbCommandRunner(DbCommandFileCatalog catalog = null)
            : this(catalog, DADatabaseManagerFactory.Instance.CreateDADatabaseManager())
        {
        }

        /// <summary>
        /// <para>
        /// 指定されたデータアクセスクラスを使用する
        /// <c>DbCommandRunner</c> クラスの新しいインスタンスを初期化します。
        /// </para>
        /// </summary>
        /// <param name="catalog">作成可否を判定するカタログです。</param>
        /// <param name="dataAccess">データアクセスクラスです。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="dataAccess" /> が <c>null</c> です。
        /// </exception>
        internal DbCommandRunner(DbCommandFileCatalog catalog, DADatabaseManager dataAccess)
        {
            // Only the data access class is required. A null catalog is allowed and replaced
            // below.
            if (dataAccess == null) throw new ArgumentNullException("dataAccess");

            // DbCommandFileCatalog.Null stands in for a missing catalog, so Catalog is never null
            // in the methods below.
            Catalog = catalog ?? DbCommandFileCatalog.Null;
            this.DataAccess = dataAccess;
        }

        /// <summary>
        /// <para>指定されたデータベースコマンドファイルを読み込んで実行します。</para>
        /// </summary>
        /// <param name="dbCommandFilePath">データベースコマンドファイルのパスです。</param>
        /// <param name="targetOperation">実行対象の操作です。<c>null</c> の場合はすべて実行します。</param>
        /// <param name="catalogFileName">カタログ上のファイル名です。</param>
        /// <returns>業務完了結果です。</returns>
        public BusinessResult ExecuteFile(string dbCommandFilePath, string targetOperation, string catalogFileName)
        {
            // Null or empty paths throw ArgumentNullException. A missing file throws
            // ArgumentException with the path in the message.
            if (string.IsNullOrEmpty(dbCommandFilePath)) throw new ArgumentNullException("dbCommandFilePath");
            if (!File.Exists(dbCommandFilePath))
            {
                throw new ArgumentException("指定されたデータベースコマンドファイル '" + dbCommandFilePath + "' は存在しません。");
            }

            DbCommandFile dbCommandFile = new DbCommandFile();
            // The whole file is loaded before any command runs.
            dbCommandFile.Load(dbCommandFilePath);
            return ExecuteFile(dbCommandFile, targetOperation, catalogFileName);
        }

        /// <summary>
        /// <para>指定されたデータベースコマンドファイルのすべてのコマンドを実行します。</para>
        /// </summary>
        /// <param name="dbCommandFile">データベースコマンドファイルです。</param>
        /// <param name="targetOperation">実行対象の操作です。<c>null</c> の場合はすべて実行します。</param>
        /// <param name="catalogFileName">カタログ上のファイル名です。</param>
        /// <returns>業務完了結果です。</returns>
        public BusinessResult ExecuteFile(DbCommandFile dbCommandFile, string targetOperation, string catalogFileName)
        {
            if (dbCommandFile == null) throw new ArgumentNullException("dbCommandFile");

            // The result is created and returned without being changed. An exception from any
            // command ends the loop, so later commands in the file do not run.
            BusinessResult result = new BusinessResult();
            foreach (DdlCommand command in dbCommandFile.AllCommands)
            {
                // Commands run in the order AllCommands yields them.
                ExecuteCommand(command, targetOperation, catalogFileName);
            }

            return result;
        }

        /// <summary>
        /// <para>コマンドの種類に応じて処理を振り分けて実行します。</para>
        /// </summary>
        /// <param name="command">実行するコマンドです。</param>
        /// <param name="targetOperation">実行対象の操作です。</param>
        /// <param name="catalogFileName">カタログ上のファイル名です。</param>
        private void ExecuteCommand(DdlCommand command, string targetOperation, string catalogFileName)
        {
            if (command == null) throw new ArgumentNullException("command");

            // The order of these checks matters. A foreign key command is an
            // AlterTableConstraintCommand, so it is tested for first inside the constraint branch.
            CreateTableCommand createTableCommand = command as CreateTableCommand;
            if (createTableCommand != null)
            {
                if (MatchOperation(targetOperation, "table"))
                {
                    ExecuteCreateTableCommand(createTableCommand);
                }
                return;
            }

            AlterTableConstraintCommand constraintCommand = command as AlterTableConstraintCommand;
            if (constraintCommand != null)
            {
                // A foreign key command matches only the "foreign key" operation, never its
                // ConstraintType. Other constraints match on their own ConstraintType.
                AlterTableForeignKeyCommand foreignKeyCommand = constraintCommand as AlterTableForeignKeyCommand;
                if (foreignKeyCommand != null)
                {
                    if (MatchOperation(targetOperation, "foreign key"))
                    {
                        ExecuteForeignKeyCommand(foreignKeyCommand, catalogFileName);
                    }
                }
                else if (MatchOperation(targetOperation, constraintCommand.ConstraintType))
                {
                    ExecuteConstraintCommand(constraintCommand, catalogFileName);
                }
                return;
            }

            // Index creation and index drops are both selected by the "index" operation.
            CreateIndexCommand createIndexCommand = command as CreateIndexCommand;
            if (createIndexCommand != null)
            {
                if (MatchOperation(targetOperation, "index"))
                {
                    ExecuteCreateIndexCommand(createIndexCommand, catalogFileName);
                }
                return;
            }

            DropIndexCommand dropIndexCommand = command as DropIndexCommand;
            if (dropIndexCommand != null)
            {
                if (MatchOperation(targetOperation, "index"))
                {
                    ExecuteDropIndexCommand(dropIndexCommand);
                }
                return;
            }

            // A command of any other type matches none of these branches and is skipped without
            // error.
            AlterTableColumnCommand columnCommand = command as AlterTableColumnCommand;
            if (columnCommand != null)
            {
                if (MatchOperation(targetOperation, "column"))
                {
                    ExecuteTableColumnCommand(columnCommand);
                }
            }
        }

        /// <summary>
        /// <para>実行対象の操作が受け入れ可能な操作のいずれかに一致するかを判定します。</para>
        /// </summary>
        /// <param name="target">実行対象の操作です。<c>null</c> の場合は常に一致します。</param>
        /// <param name="acceptables">受け入れ可能な操作です。</param>
        /// <returns>一致する場合は <c>true</c> です。</returns>
        private static bool MatchOperation(string target, params string[] acceptables)
        {
            // A null target runs everything. An empty string is not treated as null and goes to
            // MatchAny.
            if (target == null) return true;

            return DdlCommand.MatchAny(target, acceptables);
        }

        /// <summary>
        /// <para>テーブル作成コマンドを実行します。</para>
        /// </summary>
        /// <param name="command">テーブル作成コマンドです。</param>
        private void ExecuteCreateTableCommand(CreateTableCommand command)
        {
            if (command == null) throw new ArgumentNullException("command");

            this.DataAccess.CreateTable(command);
        }

        /// <summary>
        /// <para>制約の追加または削除コマンドを実行します。</para>
        /// </summary>
        /// <param name="command">制約コマンドです。</param>
        /// <param name="fileName">カタログ上のファイル名です。</param>
        private void ExecuteConstraintCommand(AlterTableConstraintCommand command, string fileName)
        {
            if (command == null) throw new ArgumentNullException("command");

            // Drops skip the catalog and always run.
            if (command.Drop)
            {
                this.DataAccess.DropTableConstraint(command);
                return;
            }

            // Creation runs only if the catalog allows this file, table, constraint type and name.
            // Otherwise the command is skipped silently.
            if (!Catalog.CanCreate(fileName, command.TableName, command.ConstraintType, command.ConstraintName)) return;

            this.DataAccess.AlterTableConstraint(command);
        }

        /// <summary>
        /// <para>外部キーの追加または削除コマンドを実行します。</para>
        /// </summary>
        /// <param name="command">外部キーコマンドです。</param>
        /// <param name="fileName">カタログ上のファイル名です。</param>
        private void ExecuteForeignKeyCommand(AlterTableForeignKeyCommand command, string fileName)
        {
            if (command == null) throw new ArgumentNullException("command");

            if (command.Drop)
            {
                this.DataAccess.DropTableConstraint(command);
                return;
            }

            // Same catalog check as for other constraints. An allowed foreign key is created with
            // AlterTableForeignKey instead.
            if (!Catalog.CanCreate(fileName, command.TableName, command.ConstraintType, command.ConstraintName)) return;

            this.DataAccess.AlterTableForeignKey(command);
        }

        /// <summary>
        /// <para>インデックス作成コマンドを実行します。</para>
        /// </summary>
        /// <param name="command">インデックス作成コマンドです。</param>
        /// <param name="fileName">カタログ上のファイル名です。</param>
        private void ExecuteCreateIndexCommand(CreateIndexCommand command, string fileName)
        {
            if (command == null) throw new ArgumentNullException("command");

            // Indexes are checked in the catalog under the type "index", using the index name.
            if (!Catalog.CanCreate(fileName, command.TableName, "index", command.IndexName)) return;

            this.DataAccess.CreateIndex(command);
        }

        /// <summary>
        /// <para>インデックス削除コマンドを実行します。</para>
        /// </summary>
        /// <param name="command">インデックス削除コマンドです。</param>
        private void ExecuteDropIndexCommand(DropIndexCommand command)
        {
            if (command == null) throw new ArgumentNullException("command");

            // Index drops skip the catalog and always run.
            this.DataAccess.DropIndex(command);
        }

        /// <summary>
        /// <para>列の追加または変更コマンドを実行します。</para>
        /// </summary>
        /// <param name="command">列コマンドです。</param>
        private void ExecuteTableColumnCommand(AlterTableColumnCommand command)
        {
            if (command == null) throw new ArgumentNullException("command");

            // Only the verbs "add" and "alter" are handled. Any other verb does nothing.
            if (DdlCommand.MatchAny(command.Verb, "add"))
            {
                this.DataAccess.AddColumns(command);
                return;
            }

            if (DdlCommand.MatchAny(command.Verb, "alter"))
            {
                this.DataAccess.AlterColumns(command);
            }
        }
    }
}
