/*
 * Keeps a process-wide cache, for an SQLite setup, that maps each table name to the script entries
 * listed for it in an XML catalog, and rebuilds column definitions with key flags from those
 * scripts. Create builds the single instance once. When no catalog is given it derives the catalog
 * file name from the application ID, and InitializeSettings resolves the script folder and data
 * version. A table must go through Load before Find, FindColumnDefs or GetDbCommandFiles can see
 * it; those methods read the cached entries and open each listed script file under the
 * application's script folder. TableColumnDef copies a parsed column and adds a unique-key flag
 * and a constraint name.
 */
using TORMETO.BaseFramework.DbCommand;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// テーブルの列定義情報です。
    /// </summary>
    internal class TableColumnDef : DdlTableColumn
    {
        /// <summary>
        /// 列の複合に基づいた一意キーであることを表します。
        /// </summary>
        public bool UniqueKey { get; set; }

        /// <summary>
        /// 一意キー、または、主キーの制約名です。
        /// </summary>
        public string KeyName { get; set; }

        /// <summary>
        /// <see cref="DdlTableColumn"/> クラスのインスタンスからのメンバーの値でインスタンスを初期化する。
        /// </summary>
        /// <param name="column"><see cref="DdlTableColumn"/> のインスタンス。</param>
        public TableColumnDef(DdlTableColumn column)
        {
            // Copies the five base column values; UniqueKey stays false and KeyName stays null
            // until FindColumnDefs sets them.
            Name = column.Name;
            DataType = column.DataType;
            Length = column.Length;
            Nullable = column.Nullable;
            Default = column.Default;
        }

        /// <summary>
        /// このオブジェクトに対して人間が判読可能な文字列表現を作成します。
        /// </summary>
        /// <returns>
        /// 人間が判読可能な文字列表現。
        /// </returns>
        public override string ToString()
        {
            // Extends the base text with the key flag, so the result is the base string followed
            // by " UniqueKey=True" or " UniqueKey=False".
            return string.Format("{0} UniqueKey={1}", base.ToString(), UniqueKey);
        }
    }

    /// <summary>
    /// 各テーブルの定義情報を管理するクラスです。
    /// </summary>
    /// <remarks>
    /// SQLite特有のクラスです。PostgreSQLや、SQL Serverのようにデータベースの定義情報を参照する
    /// 仕組みがないため、このクラスで定義情報を管理しています。
    /// </remarks>
    internal class TableDefs
    {
        #region メンバ定義

        /// <summary>
        /// Single shared instance, filled once by Create while holding s_SyncLock.
        /// </summary>
        private static TableDefs s_Singleton;

        /// <summary>
        /// Lock object guarding the one-time construction in Create.
        /// </summary>
        private static object s_SyncLock = new Object();

        /// <summary>
        /// アプリケーションＩＤです。
        /// </summary>
        private string AppId { get; set; }

        /// <summary>
        /// テーブルの定義情報を管理するスクリプトフォルダの相対パスを含むファイル名です。
        /// </summary>
        private string TableCatalog { get; set; }

        /// <summary>
        /// テーブルの定義情報を管理している製品フォルダです。
        /// </summary>
        private string AppScriptDirectory { get; set; }

        /// <summary>
        /// テーブル定義を取得するバージョンです。
        /// </summary>
        internal string DataVersion { get; set; }

        /// <summary>
        /// テーブルの定義情報を保持するインスタンスを生成します。
        /// </summary>
        /// <param name="appId">アプリケーションＩＤ。</param>
        /// <param name="catalog">
        /// テーブルの定義情報が格納されたカタログファイル（相対パスを含む）名。
        /// null または 空文字列の場合、アプリケーションＩＤから算出します。
        /// </param>
        /// <returns>テーブルの定義情報を保持するインスタンス。</returns>
        public static TableDefs Create(string appId, string catalog)
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops a thread that waited on the lock from building a second one.
            // Arguments passed after the first successful call are ignored, and the existing
            // instance is returned.
            if (s_Singleton == null)
            {
                lock (s_SyncLock)
                {
                    if (s_Singleton == null)
                    {
                        var self = new TableDefs();
                        // With no catalog but an application ID, the name comes from
                        // TableCatalogFileNameFormat with the ID filled in; an explicit catalog is
                        // used as given.
                        if (String.IsNullOrEmpty(catalog) &&
                            !String.IsNullOrEmpty(appId))
                        {
                            catalog = string.Format(BECommonDataAreaSetup.TableCatalogFileNameFormat, appId);
                        }
                        self.AppId = appId;
                        self.TableCatalog = catalog;
                        // Settings are resolved before the instance is stored in s_Singleton, so
                        // the stored instance already has its script folder and data version.
                        self.InitializeSettings();

                        s_Singleton = self;
                    }
                }
            }
            return s_Singleton;
        }

        /// <summary>
        /// テーブル名をキーとする定義情報の Map です。
        /// </summary>
        private Dictionary<string, List<BEDatabaseScriptCondition>> m_TableDefs
            = new Dictionary<string, List<BEDatabaseScriptCondition>>();

        #endregion

        #region 公開メソッド

        /// <summary>
        /// テーブルの定義情報を読み込みます。
        /// </summary>
        /// <param name="tableName">読み込むテーブルの名前。</param>
        public void Load(string tableName)
        {
            // The folder and the catalog file are checked on every call, even for a table that is
            // already cached.
            if (!Directory.Exists(AppScriptDirectory))
            {
                throw new TormetoDBException("テーブル情報が格納された製品別のスクリプトフォルダが見つかりませんでした。");
            }

            string catalogPath = Path.Combine(AppScriptDirectory, TableCatalog);
            if (!File.Exists(catalogPath))
            {
                throw new TormetoDBException("テーブル情報が格納されたカタログファイルが見つかりませんでした。");
            }

            // m_TableDefs also serves as the lock for every read and write of the cache, shared
            // with Find.
            lock (m_TableDefs)
            {
                // Each table is resolved only once; later Load calls for the same name leave the
                // cached list untouched, even if the catalog file has changed since.
                if (!m_TableDefs.ContainsKey(tableName))
                {
                    XmlDocument catalog = new XmlDocument();
                    ScriptUtility.LoadCatalogDocument(catalog, catalogPath);

                    // Entries are selected from the catalog by data version and table name, and
                    // only those whose file is recognized as a DbCommand file are kept. If none
                    // remain, the table is not cached and an exception is thrown.
                    var files = ScriptUtility.FindScriptFiles(catalog, null, DataVersion, tableName);
                    files = files.Where(x => DbCommandFileCatalog.IsDbCommandFile(x.FileName)).ToList();

                    if (files == null || files.Count == 0)
                    {
                        throw new TormetoDBException(string.Format("テーブル '{0}' の定義情報が取得できませんでした。", tableName));
                    }
                    m_TableDefs[tableName] = files;
                }
            }
        }

        /// <summary>
        /// 読み込まれている定義情報を検索します。
        /// </summary>
        /// <param name="tableName">検索するテーブルの定義名。</param>
        /// <returns>テーブルの定義情報のリスト。存在しない場合は null。</returns>
        public List<BEDatabaseScriptCondition> Find(string tableName)
        {
            lock (m_TableDefs)
            {
                // Returns the cached list itself, so any change a caller makes to it shows up in
                // every later lookup.
                if (!m_TableDefs.ContainsKey(tableName))
                {
                    return null;
                }

                return m_TableDefs[tableName];
            }
        }

        /// <summary>
        /// テーブル定義情報を解析して、テーブル列定義情報を検索します。
        /// </summary>
        /// <param name="tableName">検索するテーブルの定義名。</param>
        /// <returns>テーブルの定義情報のリスト。存在しない場合は null。</returns>
        public List<TableColumnDef> FindColumnDefs(string tableName)
        {
            // Works only for tables already passed to Load; any other name gives null.
            List<BEDatabaseScriptCondition> definitions = Find(tableName);
            if (definitions == null)
                return null;

            var tableColumns = new List<DdlTableColumn>();
            AlterTableConstraintCommand primaryKey = null;
            var uniqueKeys = new Dictionary<string, AlterTableConstraintCommand>();
            var uniqueKeyOrder = new List<string>();
            // Script files are processed in catalog order. Each file adds its column definitions
            // to the shared tableColumns list and replays its constraint commands for this table.
            foreach (var item in definitions)
            {
                var builder = new TORMETO.BaseFramework.DbCommand.DbCommandFile();
                builder.Load(System.IO.Path.Combine(AppScriptDirectory, item.FileName));
                builder.CollectColumnDefines(tableName, tableColumns);

                var alterConstraintCommands = builder.AlterTableCosntraintCommands.FindAll(
                    command => command.TableName == tableName
                    );
                if (alterConstraintCommands != null)
                {
                    foreach (var alterConstraintCommand in alterConstraintCommands)
                    {
                        var name = alterConstraintCommand.ConstraintName;

                        // Later files override earlier ones: a primary key command replaces any
                        // earlier one, and a dropping command clears it.
                        if (DdlCommand.MatchAny(alterConstraintCommand.ConstraintType, "primary key"))
                        {
                            primaryKey = alterConstraintCommand.Drop
                                           ? null : alterConstraintCommand;
                        }
                        else if (DdlCommand.MatchAny(alterConstraintCommand.ConstraintType, "unique"))
                        {
                            if (!alterConstraintCommand.Drop)
                            {
                                // Unique keys are stored by constraint name, and uniqueKeyOrder
                                // records where each name first appeared; a drop never removes a
                                // name from that list. Example: add A, add B, drop A gives the
                                // order [A, B] with only B still live, so B is chosen below.
                                // Re-adding A later puts it back ahead of B.
                                uniqueKeys[name] = alterConstraintCommand;

                                if (uniqueKeyOrder.IndexOf(name) < 0)
                                    uniqueKeyOrder.Add(name);
                            }
                            else
                            {
                                uniqueKeys.Remove(name);
                            }
                        }
                    }
                }
            }

            // テーブルスキーマ定義ファイルで主キーを定義している場合は
            // 無条件にその定義を優先する。
            List<DdlTableColumnName> keys = null;
            string foundKeyName = null;
            if (primaryKey != null)
            {
                keys = primaryKey.ColumnNames;
                foundKeyName = primaryKey.ConstraintName;
            }
            // 一意キーの定義を使うにも、どの一意キーを採用するか
            // 実際にテーブルを確認し、結合キーを調べてマッチさせたいが、いまは難しい。
            // そこで、現状の実データベースの状態とはズレてしまうかもしれないが、
            // 最初に出てきたキーを使用することにする。
            // （転送で配置するテーブルと一緒に更新するテーブルスキーマファイルからロードする場合は、
            // 一般的に、キーは一つしかないし、複数あってもカタログファイルからのロード順で
            // 最初にロードされたキーを使用するか、最初に定義されたキーを使用することが多いと考えられる。）
            else
            {
                // Walks the names in order of first appearance and takes the first one still
                // present in uniqueKeys, skipping names that were dropped.
                foreach (var keyName in uniqueKeyOrder)
                {
                    AlterTableConstraintCommand uniqueKey;
                    if (uniqueKeys.TryGetValue(keyName, out uniqueKey))
                    {
                        keys = uniqueKey.ColumnNames;
                        foundKeyName = uniqueKey.ConstraintName;
                        break;
                    }
                }
            }

            var columns = new List<TableColumnDef>();
            foreach (var tableColumn in tableColumns)
            {
                var columnDef = new TableColumnDef(tableColumn);

                // A column is flagged when its name equals any column name in the chosen key. With
                // no primary or unique key, every flag stays false and KeyName stays null.
                if (keys != null &&
                    keys.Exists(key => key.Name == columnDef.Name))
                {
                    columnDef.UniqueKey = true;
                }

                columns.Add(columnDef);
            }

            columns[0].KeyName = foundKeyName; // pgsql実装に合わせて、最初の列にのみ格納する
            return columns;
        }

        /// <summary>
        /// テーブル定義情報を解析して、テーブル定義スクリプトファイル情報を取得します。
        /// </summary>
        /// <param name="tableName">検索するテーブルの定義名。</param>
        /// <returns>テーブルの定義情報のリスト。存在しない場合は null。</returns>
        public List<DbCommandFile> GetDbCommandFiles(string tableName)
        {
            // Unlike Find, a table that was never loaded raises an exception instead of returning
            // null.
            var scripts = this.Find(tableName);
            if (scripts == null)
                throw new TormetoDBException(string.Format("テーブル '{0}' の作成時に、その定義情報が見つかりませんでした。", tableName));

            var files = new List<DbCommandFile>();
            foreach (var script in scripts)
            {
                var file = new DbCommandFile();
                // Every call parses each listed file again, in the cached order.
                file.Load(Path.Combine(AppScriptDirectory, script.FileName));
                files.Add(file);
            }
            return files;
        }

        #endregion

        /// <summary>
        /// デフォルトコンストラクタです。
        /// </summary>
        private TableDefs()
        {
        }

        /// <summary>
        /// 基本情報（スクリプトフォルダなど）を初期化します。
        /// </summary>
        private void InitializeSettings()
        {
            // Returns early if either value is already set; on a freshly built instance both are
            // empty, so the lookups below run.
            if (!String.IsNullOrEmpty(this.AppScriptDirectory) ||
                !String.IsNullOrEmpty(this.DataVersion))
                return;

            var scriptDirectory = Tool.FindScriptDirectory();
            // AppScriptDirectory is the script root joined with the application ID. It stays unset
            // when either part is empty, which makes Load fail its folder check.
            if (!string.IsNullOrEmpty(scriptDirectory) &&
                !string.IsNullOrEmpty(this.AppId))
            {
                this.AppScriptDirectory = Path.Combine(scriptDirectory, AppId);
            }

            // DataVersion is read from the version settings file only when that file exists;
            // otherwise it stays null and is passed that way to the catalog search.
            if (VersionSettings.Exists())
            {
                var setting = VersionSettings.FromFile();
                this.DataVersion = setting.AreaDataVersion;
            }
        }
    }
}
