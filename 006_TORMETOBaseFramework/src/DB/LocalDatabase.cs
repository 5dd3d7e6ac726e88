/*
 * Keeps a per-data-area local cache database in step with the server database and answers queries
 * against it. Synchronize creates the local database and its tables. Then, inside one exclusive
 * batch, it compares each table's stored update count with the server-side sync record and either
 * rebuilds the table, replays logged changes in OR-joined batches, or leaves it alone. Whether any
 * of this runs depends on CacheBehavior, which is read once from configuration into a static field
 * and can be overridden through an AppDomain slot that Suspend sets and Resume restores. Queries
 * and scalar reads go through a lazily created Sqlite engine against the currently connected data
 * area, and WriteSyncLog records server-side changes for later incremental replay.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DbCommand;
using TORMETO.BaseFramework.Globalization;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// PCA商魂のローカルデータベースを操作するクラスです。
    /// </summary>
    public class LocalDatabase : IDatabaseReader
    {
        #region フィールド
        /// <summary>
        /// Configured cache behavior, loaded on the first CacheBehavior read and then shared by
        /// every instance in the AppDomain; null means it has not been loaded yet.
        /// </summary>
        private static LocalCacheBehavior? s_CacheBehavior;
        /// <summary>
        /// Business-process context captured at construction. It may be null, in which case every
        /// data-area operation throws from GetCurrentDataArea.
        /// </summary>
        private BPContext m_Context;
        /// <summary>
        /// Created on first use by the DbEngine property, so constructing an instance opens
        /// nothing.
        /// </summary>
        private LightweightDbEngine m_DbEngine;
        /// <summary>
        /// Table and column definitions for this application and catalog. Synchronize loads the
        /// requested tables into it before any table is created.
        /// </summary>
        private TableDefs m_TableDefs;
        /// <summary>
        /// True between Suspend and Resume. It makes repeated Suspend calls and unmatched Resume
        /// calls no-ops.
        /// </summary>
        private static bool s_Suspending;
        /// <summary>
        /// The AppDomain override that was in effect when Suspend ran, possibly null, so that
        /// Resume can put it back.
        /// </summary>
        private static LocalCacheBehavior? s_SuspendedCacheBehavior;
        #endregion

        #region プロパティ
        /// <summary>
        /// アプリケーションIDを取得します。
        /// </summary>
        private string AppId { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 既定のデータベース指定を行うLocalDatabaseのコンストラクタです。
        /// </summary>
        public LocalDatabase() : this(null)
        {
        }

        /// <summary>
        /// 指定のデータベース指定を行うLocalDatabaseのコンストラクタです。
        /// </summary>
        public LocalDatabase(string tableCatalog)
        {
            // The app id comes from the context when one is present, otherwise from the server
            // configuration.
            this.m_Context = CallContextAccessor.GetBPContext();
            if (this.m_Context != null)
            {
                this.AppId = this.m_Context.AppId;
            }
            else
            {
                using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer())
                {
                    this.AppId = reader.AppId;
                }
            }

            // The parameterless constructor passes a null catalog here.
            this.m_TableDefs = TableDefs.Create(this.AppId, tableCatalog);
        }
        #endregion

        #region DbEngine 参照
        /// <summary>
        /// 軽量データベースエンジンのオブジェクトを取得します。
        /// </summary>
        private LightweightDbEngine DbEngine
        {
            get
            {
                // Lazy creation; the AppId is copied in right away so the engine works for the
                // same application as this instance.
                if (this.m_DbEngine == null)
                {
                    this.m_DbEngine = new Sqlite();
                    this.m_DbEngine.AppId = this.AppId;
                }

                return this.m_DbEngine;
            }
        }
        #endregion

        #region CacheBehavior 参照・更新
        /// <summary>
        /// ローカルキャッシュの動作タイプを取得します。
        /// </summary>
        public LocalCacheBehavior CacheBehavior
        {
            get
            {
                // Loaded only once from the settings, so later changes to the settings are not
                // picked up by this property afterwards.
                if (!LocalDatabase.s_CacheBehavior.HasValue)
                {
                    // 設定ファイルから取得
                    bool webServiceEnvironment = false;
                    if (this.m_Context != null)
                    {
                        // The web-service flag can only be known with a context; without one it
                        // stays false.
                        webServiceEnvironment = this.m_Context.Session.WebServiceEnvironment;
                    }

                    using (ApplicationConfigReader reader = ApplicationConfigReader.FromServerWithUserSettings(
                        this.AppId, webServiceEnvironment))
                    {
                        LocalDatabase.s_CacheBehavior = reader.LocalDatabase;
                    }
                }

                // A configured CreateNewDb cannot be overridden. Any other setting yields to a
                // value stored in the AppDomain slot, which is how Suspend forces NoUseCache for
                // every instance.
                if (LocalDatabase.s_CacheBehavior.Value != LocalCacheBehavior.CreateNewDb)
                {
                    var behaviorSetting = AppDomain.CurrentDomain.GetData("LocalCacheBehavior");
                    if (behaviorSetting != null)
                    {
                        // The slot holds a boxed LocalCacheBehavior, as written by
                        // SetCacheBehavior.
                        return (LocalCacheBehavior)behaviorSetting;
                    }
                }

                return LocalDatabase.s_CacheBehavior.Value;
            }
        }
        #endregion

        #region Synchronize
        /// <summary>
        /// データの同期を実行します。
        /// </summary>
        /// <param name="syncType">同期タイプです。</param>
        /// <param name="tableName">対象とするメインテーブル名です。</param>
        /// <param name="subTableNames">対象とするサブテーブル名の列です。</param>
        public int Synchronize(DataSyncType syncType, string tableName, params string[] subTableNames)
        {
            // Only ReuseCache goes on to synchronize. CreateNewDb drops the current local database
            // and reports 0 rows, and NoUseCache or any other value does nothing and returns 0.
            switch (this.CacheBehavior)
            {
                case LocalCacheBehavior.ReuseCache:
                    {
                        break;
                    }
                case LocalCacheBehavior.CreateNewDb:
                    {
                        // Null makes DropDatabase use the currently connected data area.
                        this.DropDatabase(null);
                        return 0;
                    }
                case LocalCacheBehavior.NoUseCache:
                default:
                    {
                        return 0;
                    }
            }

            // Runs an action under a stopwatch that is stopped in finally, so an exception from
            // the action still ends the timing and then propagates to the caller.
            Action<string, Action> time = (actionName, action) =>
                {
                    Stopwatch timer = Stopwatch.StartNew();
                    try
                    {
                        action.Invoke();
                    }
                    finally
                    {
                        timer.Stop();
                    }
                };

            // Throws here when there is no context or no connected data area, before any timed
            // step starts.
            string dataArea = this.GetCurrentDataArea();
            int affected = 0;
            time("Method Total            ", () =>
                {
                    if (this.m_Context == null)
                    {
                        throw new TormetoDBException("業務プロセスコンテキストが null のため、データの同期を実行できません。");
                    }

                    // A false result is turned into an exception so that no later step runs
                    // against a database that was not created.
                    time("CreateDatabase          ", () =>
                                                          {
                                                              if (!this.CreateDatabase(dataArea))
                                                              {
                                                                  throw new TormetoDBException("ローカルデータベースの作成に失敗しました。");
                                                              }
                                                          });

                    // The main table comes first, followed by the sub-tables in the given order;
                    // duplicate names are not removed.
                    var tableNames = new List<string>();
                    tableNames.Add(tableName);
                    tableNames.AddRange(subTableNames);

                    // Definitions must be loaded before CreateTable, which asks m_TableDefs for
                    // each table's command files.
                    time("LoadTableDefinition     ", () =>
                                                          {
                                                              tableNames.ForEach(table => this.m_TableDefs.Load(table));
                                                          });

                    time("CreateTable             ", () =>
                                                          {
                                                              tableNames.ForEach(table => this.CreateTable(dataArea, table));
                                                          });

                    time("CreateDefaultSyncChanges", () =>
                                                          {
                                                              this.DbEngine.CreateDefaultSyncChanges(
                                                                  dataArea, syncType, tableNames);
                                                          });

                    time("SynchronizeAllTables    ", () =>
                                                          {
                                                              // The total across all tables is captured from
                                                              // inside the lambda and returned once the outer
                                                              // timing completes.
                                                              affected = this.SynchronizeAllTables(dataArea, syncType,
                                                                  tableNames);
                                                          });
                });

            return affected;
        }

        /// <summary>
        /// ローカルテーブルの全件置き換えを実行します。
        /// </summary>
        /// <param name="dataArea">対象とするデータ領域の名称です。<paramref name="tableNames"/> に含まれるすべてのテーブルが前提です。</param>
        /// <param name="syncType">同期タイプです。</param>
        /// <param name="tableNames">対象とするメインテーブル・サブテーブルの列です。</param>
        /// <returns>影響を受けた行数を返します。</returns>
        private int SynchronizeAllTables(string dataArea, DataSyncType syncType, List<string> tableNames)
        {
            // データ領域内のすべての相対テーブルを一括して同期する
            int affected = 0;
            // Stays empty for Reborn, so every Find below yields null for that sync type.
            List<BESyncChanges> beSyncChangesList = new List<BESyncChanges>();

            DASyncLocal da = new DASyncLocal(dataArea);
            // The requested type can be downgraded here. Refreshed or Incremental becomes Reborn
            // when the sync table is missing, and Incremental becomes Refreshed when only the log
            // table is missing.
            if (syncType == DataSyncType.Refreshed || syncType == DataSyncType.Incremental)
            {
                // 同期テーブルの存在確認不可な場合は、再同期の同期タイプ対応不可な可能性が非常に高いため
                // 問題の早期発見を兼ねて、再同期を行わない不変始動にしておく
                if (!da.ExistsSyncLocalTable())
                {
                    syncType = DataSyncType.Reborn;
                }

                // 同期ログがない場合は不変始動する（同期ログが実行した1回目の再同期で不変始動しないように注意する）
                if (syncType == DataSyncType.Incremental && !da.ExistsSyncLocalLogTable())
                {
                    syncType = DataSyncType.Refreshed;
                }
            }

            // Server-side sync records are read once, before the exclusive batch. Tables without a
            // record get an empty one below.
            List<BESyncLocal> beSyncLocals = da.GetSyncLocals(tableNames);
            // All per-table updates for the data area run inside one exclusive batch on the
            // engine.
            this.DbEngine.ExecuteBatchExclusive(dataArea, () =>
            {
                // ここでは並行して同一テーブルを同期することはない

                // １．ローカルキャッシュのSyncChangesを取得
                if (syncType == DataSyncType.Refreshed || syncType == DataSyncType.Incremental)
                {
                    // Local SyncChanges rows are only needed when the decision compares update
                    // counts.
                    beSyncChangesList = this.DbEngine.GetSyncChangesList(tableNames);
                }

                foreach (var tableName in tableNames)
                {
                    // ２．同期すべき内容を確認する
                    BESyncChanges beSyncChanges = beSyncChangesList.Find(delegate(BESyncChanges c)
                    {
                        return c.TableName == tableName;
                    });

                    // ３．相対側から更新日付を取得してローカルキャッシュに書き込む
                    BESyncLocal beSyncLocal = beSyncLocals.Find(delegate(BESyncLocal l)
                    {
                        return l.TableName == tableName;
                    });
                    // A table with no server-side record is treated as empty, so SynchronizeTable
                    // always receives a non-null entity.
                    if (beSyncLocal == null)
                    {
                        beSyncLocal = BESyncLocal.FromEmpty(tableName);
                    }

                    // ４．相対側とローカルキャッシュの更新日付を比較して、SyncChangesに相対側の値を書き込む
                    affected += SynchronizeTable(syncType, beSyncChanges, beSyncLocal);
                }
            });

            return affected;
        }

        /// <summary>
        /// ローカルテーブルの更新を実行します。
        /// </summary>
        /// <param name="syncType">同期タイプです。</param>
        /// <param name="beSyncChanges">SyncChanges テーブルの値を格納した Entity オブジェクトです。</param>
        /// <param name="beSyncLocal">SyncLocal テーブルの値を格納した Entity オブジェクトです。</param>
        /// <returns>影響を受けた行数を返します。</returns>
        private int SynchronizeTable(DataSyncType syncType, BESyncChanges beSyncChanges, BESyncLocal beSyncLocal)
        {
            // Reborn always rebuilds. Refreshed rebuilds when there is no local record or its last
            // update count differs from the server's. Incremental rebuilds when there is no local
            // record or the server table is not flagged Incremental; otherwise it replays logs
            // since the locally recorded update time. Equal counts leave the table untouched and
            // return 0. Example: local count 7, server count 9, Incremental flag set, so
            // UpdateChangedCache runs from the local LastUpdateTime.
            int affected = 0;
            string tableName = beSyncLocal.TableName;

            switch (syncType)
            {
                case DataSyncType.Reborn:
                    affected = this.RecreateCache(tableName, syncType, beSyncLocal);
                    break;

                case DataSyncType.Refreshed:
                    if (beSyncChanges == null || beSyncChanges.LastUpdateCount != beSyncLocal.UpdateCount)
                    {
                        affected = this.RecreateCache(tableName, syncType, beSyncLocal);
                    }
                    break;

                case DataSyncType.Incremental:
                    if (beSyncChanges == null)
                    {
                        // （ローカルキャッシュのSyncChangesが空のことはまずないとは思うが、）
                        // ローカルキャッシュのSyncChangesが空ならキャッシュは完全に作成されていないので再作成する
                        affected = this.RecreateCache(tableName, syncType, beSyncLocal);
                    }
                    else if (beSyncChanges.LastUpdateCount != beSyncLocal.UpdateCount)
                    {
                        if (!beSyncLocal.Incremental)
                        {
                            // 相対のテーブルが被ログ管理であったらログがなくログによる既存のローカルテーブルの更新ができないため再作成する
                            affected = this.RecreateCache(tableName, syncType, beSyncLocal);
                        }
                        else
                        {
                            // ローカルキャッシュのSyncChangesに値があり内容が相対側と違うとき、かつ、相対側のSyncLocalがIncremental
                            // 相対側でキャッシュされた段階の更新日付を渡し、ログがあるキャッシュはログを取り出してから更新し、ログが無いキャッシュは再作成する
                            affected = this.UpdateChangedCache(tableName, beSyncLocal, beSyncChanges.LastUpdateTime);
                        }
                    }
                    break;
            }

            return affected;
        }

        /// <summary>
        /// ローカルテーブルを再作成します。
        /// </summary>
        /// <param name="tableName">対象テーブル名です。</param>
        /// <param name="syncType">同期タイプです。</param>
        /// <param name="beSyncLocal">SyncLocal テーブルの値を格納した Entity オブジェクトです。</param>
        /// <returns>影響を受けた行数を返します。</returns>
        private int RecreateCache(string tableName, DataSyncType syncType, BESyncLocal beSyncLocal)
        {
            // Column definitions must already be loaded, which Synchronize does before this runs.
            List<TableColumnDef> columnDefs = this.m_TableDefs.FindColumnDefs(tableName);

            // Null criteria clears the whole local table before a full copy with the same null
            // criteria.
            this.DbEngine.DeleteTableRecords(tableName, null);
            int affected = this.ReplicateCache(tableName, null, columnDefs);

            // The local SyncChanges row is rewritten from the server record only after the copy,
            // so a failure during the copy never records the new count.
            this.DbEngine.UpdateSyncChanges(BESyncChanges.FromSyncLocal(tableName, syncType, beSyncLocal));

            return affected;
        }

        /// <summary>
        /// ローカルテーブルを変更内容で更新します。
        /// </summary>
        /// <param name="tableName">対象テーブル名です。</param>
        /// <param name="beSyncLocal">SyncLocal テーブルの値を格納した Entity オブジェクトです。</param>
        /// <param name="cacheUpdateTime">キャッシュ時の更新日付です。</param>
        /// <returns>影響を受けた行数を返します。</returns>
        private int UpdateChangedCache(string tableName, BESyncLocal beSyncLocal, DateTime cacheUpdateTime)
        {
            // Logs are fetched for the window between the locally cached update time and the
            // server's current update time.
            DASyncLocal da = new DASyncLocal(this.GetCurrentDataArea());
            List<BESyncLocalLog> beSyncLocalLogs = da.GetSyncLocalLogs(tableName, cacheUpdateTime, beSyncLocal.UpdateTime);
            List<TableColumnDef> columnDefs = this.m_TableDefs.FindColumnDefs(tableName);

            // 更新・削除はまとめて削除処理（件数が多い可能性が高い抽出・削除をbulk-copy的に一括実行した方がよいため）
            int deleteUnitCount = 100;

            // 追加はまとめてSELECTして登録処理（個別に登録するとSQLが大量になるため、件数が多い可能性が高い抽出・登録をBulk INSERT形式で一括実行した方がよいため）
            int insertUnitCount = 1000;

            int affected = 0;

            // ログによる更新（更新・削除するのをログ取得→削除するのをログ取得で実行：ログの取得でDELETE文に相対の1秒以内のDB更新が滞留しブロックするため、下半分を先に）
            var targetLogsForDelete = beSyncLocalLogs.Where(beLog => beLog.CommandType == SyncCommandType.Update || beLog.CommandType == SyncCommandType.Delete);
            // Runs first: rows named by update and delete logs are removed, in groups of 100
            // distinct criteria.
            this.BatchSyncForLogs(targetLogsForDelete, deleteUnitCount,
                criterias =>
                {
                    // 変更された行をターゲットとしたレコードを対象に削除を実行
                    affected += this.DbEngine.DeleteTableRecords(tableName, criterias);
                });

            // ログによる更新（追加・更新するのをログ取得→登録するのをログ取得で実行：ログの取得でINSERT文に相対の1秒以内のDB更新が滞留しブロックするため、削除が終わってから）
            var targetLogsForInsert = beSyncLocalLogs.Where(beLog => beLog.CommandType == SyncCommandType.Insert || beLog.CommandType == SyncCommandType.Update);
            // Replication setup is paired with CleanupReplication in finally, so cleanup also runs
            // when a copy throws.
            this.DbEngine.PrepareReplication(tableName, columnDefs);
            try
            {
                // Second pass: rows named by insert and update logs are copied from the server in
                // groups of 1000. An updated row is therefore first deleted above and then copied
                // back in its new form.
                this.BatchSyncForLogs(targetLogsForInsert, insertUnitCount,
                    criterias =>
                    {
                        // 変更された行をターゲットとしたレコードを対象に置き換え
                        affected += this.ReplicateCache(tableName, criterias, columnDefs);
                    });
            }
            finally
            {
                this.DbEngine.CleanupReplication();
            }

            // Recorded as Incremental after both passes, so the next comparison starts from the
            // server's current count.
            this.DbEngine.UpdateSyncChanges(BESyncChanges.FromSyncLocal(tableName, DataSyncType.Incremental, beSyncLocal));

            return affected;
        }

        /// <summary>
        /// ログによる同期を一定単位で実行します。
        /// </summary>
        /// <param name="beSyncLocalLogs">ログの内容です。</param>
        /// <param name="blockCount">同期単位の件数です。</param>
        /// <param name="synchronize">同期を行うコールバックメソッドです。</param>
        private void BatchSyncForLogs(IEnumerable<BESyncLocalLog> beSyncLocalLogs, int blockCount, Action<string> synchronize)
        {
            // A single log without a criteria turns the whole run into one call with null. The
            // callers pass that on as whole-table criteria, the same form RecreateCache uses.
            if (beSyncLocalLogs.Any(beLog => string.IsNullOrEmpty(beLog.Criteria)))
            {
                // キーの値が特定できないログがある
                synchronize.Invoke(null);
                return;
            }

            int count = 0;
            var del = new StringBuilder();
            // Capacity is only a size hint built from the first criteria. For example, a
            // 6-character criteria and a block of 100 reserve (6 + 10) * 100 = 1600 characters.
            if (beSyncLocalLogs.Any())
            {
                del.Capacity = (beSyncLocalLogs.First().Criteria.Length + 10) * blockCount;
            }

            // Duplicate criteria are sent once. Each one is wrapped in parentheses and joined with
            // OR, so with a block of 2 and criteria a, b, c the callback gets "(a) OR (b)" and
            // then "(c)".
            foreach (string criteria in beSyncLocalLogs.Select(log => log.Criteria).Distinct())
            {
                if (0 < count)
                {
                    del.Append(" OR ");
                }
                del.AppendFormat("({0})", criteria);
                count++;

                if (blockCount <= count)
                {
                    // WHERE 句の終端まで達した
                    synchronize.Invoke(del.ToString());

                    // Reset after each full block so the next group starts without a leading OR.
                    del.Length = 0;
                    count = 0;
                }
            }

            // Sends the final partial block; an empty log list sends nothing at all.
            if (0 < count)
            {
                // WHERE 句の終端まで達した
                synchronize.Invoke(del.ToString());
            }
        }

        /// <summary>
        /// ローカルテーブルにデータベースのデータを複製します。
        /// </summary>
        /// <param name="tableName">対象テーブル名です。</param>
        /// <param name="criteria">WHERE句の条件です。</param>
        /// <param name="columnDefs">ローカルキャッシュを作る指定のテーブルのフィールドの定義です。</param>
        /// <returns>影響を受けた行数を返します。</returns>
        private int ReplicateCache(string tableName, string criteria, List<TableColumnDef> columnDefs)
        {
            int affected = 0;

            // The engine builds the SELECT for the given columns, restricted by the criteria when
            // one is given.
            string query = this.DbEngine.MakeSelectPhrase(tableName, criteria, columnDefs);

            // Rows are read from the server database through Database, and the reader is handed to
            // the engine to write locally. The reader is disposed once the copy ends.
            var db = new Database();
            using (IDataReader reader = db.ExecuteReader(query, CommandBehavior.Default))
            {
                affected = this.DbEngine.ReplicateTableRecords(tableName, criteria, columnDefs, reader);
            }

            return affected;
        }
        #endregion

        #region IsSynchronized
        /// <summary>
        /// 指定のテーブルが最新の内容となる同期がされているかどうかを示す値を返します。
        /// </summary>
        /// <param name="tableName">対象とするメインテーブル名です。</param>
        public bool IsSynchronized(string tableName)
        {
            // Any behavior other than ReuseCache means the cache is not used, so the answer is
            // false without touching the local database.
            if (this.CacheBehavior != LocalCacheBehavior.ReuseCache)
            {
                return false;
            }

            string dataArea = this.GetCurrentDataArea();
            // Checked first, so a missing local database yields false instead of reaching the
            // engine.
            if (!this.ExistsDatabase(dataArea))
            {
                return false;
            }

            return this.DbEngine.IsTableSynchronized(dataArea, tableName);
        }
        #endregion

        #region WriteSyncLog
        /// <summary>
        /// ローカルデータベース同期用ログを取得するフラグを立てるメソッドです。
        /// </summary>
        /// <param name="tableName">対象とするテーブル名です。</param>
        /// <remarks>
        /// このメソッドは自動では呼び出しません。
        /// 必要に応じて、業務プロセスの制御で明示的に呼び出してください。
        /// </remarks>
        public void WriteSyncLog(string tableName)
        {
            // Validation runs before the behavior check, so bad arguments throw even under
            // CreateNewDb.
            if (string.IsNullOrEmpty(tableName))
            {
                throw new TormetoDBException("tableName に null または 空文字列が指定されています。");
            }

            // Synchronize drops the database under CreateNewDb, so no log is written; NoUseCache
            // still writes it.
            if (this.CacheBehavior == LocalCacheBehavior.CreateNewDb)
            {
                return;
            }

            DASyncLocal da = new DASyncLocal(this.GetCurrentDataArea());
            da.WriteSyncLog(tableName);
        }

        /// <summary>
        /// ローカルデータベース同期用テーブルの更新内容を記録するメソッドです。
        /// </summary>
        /// <param name="tableName">対象とするテーブル名です。</param>
        /// <param name="commandType">ローカルデータベース側に伝達すべき相対側での変更内容です。</param>
        /// <param name="criteria">相対側での更新対象となる行を相対側の特定するキーで表す条件文です。</param>
        /// <remarks>
        /// このメソッドは自動では呼び出しません。
        /// 必要に応じて、業務プロセスの制御で明示的に呼び出してください。
        /// </remarks>
        public void WriteSyncLog(string tableName, SyncCommandType commandType, string criteria)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new TormetoDBException("tableName に null または 空文字列が指定されています。");
            }

            // Unlike the table-only overload, each logged change needs a criteria identifying the
            // affected rows, which BatchSyncForLogs later joins with OR.
            if (string.IsNullOrEmpty(criteria))
            {
                throw new TormetoDBException("criteria に null または 空文字列が指定されています。");
            }

            if (this.CacheBehavior == LocalCacheBehavior.CreateNewDb)
            {
                return;
            }

            DASyncLocal da = new DASyncLocal(this.GetCurrentDataArea());
            da.WriteSyncLog(tableName, commandType, criteria);
        }

        /// <summary>
        /// ローカルデータベース同期用テーブルの更新内容を記録するメソッドです。
        /// </summary>
        /// <param name="tableName">対象とするテーブル名です。</param>
        /// <param name="commandType">ローカルデータベース側に伝達すべき相対側での変更内容です。</param>
        /// <param name="criterias">相対側での更新対象となる行を相対側の特定するキーで表す条件文の列です。</param>
        /// <remarks>
        /// このメソッドは自動では呼び出しません。
        /// 必要に応じて、業務プロセスの制御で明示的に呼び出してください。
        /// </remarks>
        public void WriteSyncLog(string tableName, SyncCommandType commandType, IEnumerable<string> criterias)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                throw new TormetoDBException("tableName に null または 空文字列が指定されています。");
            }

            if (criterias == null)
            {
                throw new TormetoDBException("criterias に null が指定されています。");
            }

            // Every element must be non-empty, and one bad element rejects the whole list before
            // anything is written. An empty list passes validation.
            if (criterias.Any(c => string.IsNullOrEmpty(c)))
            {
                throw new TormetoDBException("criterias の要素の値に null または 空文字列が指定されています。");
            }

            if (this.CacheBehavior == LocalCacheBehavior.CreateNewDb)
            {
                return;
            }

            DASyncLocal da = new DASyncLocal(this.GetCurrentDataArea());
            da.WriteSyncLog(tableName, commandType, criterias);
        }
        #endregion

        #region CreateDatabase / DropDatabase / ExistsDatabase / GetLocalDbId
        /// <summary>
        /// データベースを作成します。データベースが既にあるときは失敗します。
        /// </summary>
        /// <param name="dataArea">対象のデータ領域の名前です。</param>
        public bool CreateDatabase(string dataArea)
        {
            // An empty name falls back to the connected data area, as in DropDatabase,
            // ExistsDatabase and GetLocalDbId.
            if (string.IsNullOrEmpty(dataArea))
            {
                dataArea = this.GetCurrentDataArea();
            }

            // インデックスの大文字小文字の違いが、相対と差異が出るローカルキャッシュに
            // 大文字小文字を判別しない指定の相対側のインデックスが作成されるようになるが、
            // 商魂での通常作成時と同じ挙動の稀な差異のため動作障害にならないと想定できるため放置
            Func<DatabaseCollationType> getDatabaseCollation = () =>
            {
                // Case-sensitive unless the server collation name contains "_CI_AS" in any letter
                // case.
                DatabaseCollationType result = DatabaseCollationType.Decisive;
                string collation = DADatabaseManagerFactory.Instance.CreateDADatabaseManager().GetDatabaseCollation(dataArea);
                if (collation.IndexOf("_CI_AS", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // CI: Case Insensitive
                    result = DatabaseCollationType.Indecisive;
                }
                return result;
            };

            // バッチ DB 前提で取得しているところを呼び出し先で Close される前に取得する
            Func<BESystemInfo> getSystemInfo = () =>
            {
                // システム領域(データ領域がない)を使うように接続する
                this.m_Context.OpenSystemSession();
                // The session is switched to the system area for the lookup and closed in finally,
                // whether the checks pass or throw.
                try
                {
                    // The data-area record is looked up by the context's unit id and the data-area
                    // name.
                    BECommonDataArea beDataArea = DACommonFactory.Instance.CreateDACommonDataArea().SelectOne(this.m_Context.UnitId, dataArea);
                    if (beDataArea == null)
                    {
                        throw new TormetoDBException("対象となるデータ領域情報を取得できないため、ローカルデータベースの初期データが作成できません。");
                    }
                    // The loaded definitions' data version must equal the data area's; any
                    // difference stops creation.
                    if (VersionSettings.Compare(this.m_TableDefs.DataVersion, beDataArea.DataVersion) != 0)
                    {
                        throw new TormetoDBException("データ領域 '" + dataArea + "' のデータバージョンが最新でないため、ローカルデータベースの初期データが作成できません。");
                    }
                    // The local system info takes the data area's local database id, while its own
                    // data version is fixed.
                    return new BESystemInfo()
                    {
                        LocalDbId = beDataArea.LocalDbId,
                        DataVersion = "1.0",
                    };
                }
                finally
                {
                    this.m_Context.CloseSession();
                }
            };

            // Both callbacks are passed to the engine without being called; the engine decides
            // whether and when to run them.
            return this.DbEngine.CreateDatabase(dataArea, getDatabaseCollation, getSystemInfo);
        }

        /// <summary>
        /// 指定のデータベースを削除します。
        /// </summary>
        /// <param name="dataArea">対象のデータ領域の名前です。</param>
        public bool DropDatabase(string dataArea)
        {
            if (string.IsNullOrEmpty(dataArea))
            {
                dataArea = this.GetCurrentDataArea();
            }

            return this.DbEngine.DropDatabase(dataArea);
        }

        /// <summary>
        /// 指定のデータベースが存在するかどうかを調べます。
        /// </summary>
        /// <param name="dataArea">対象のデータ領域の名前です。</param>
        public bool ExistsDatabase(string dataArea)
        {
            if (string.IsNullOrEmpty(dataArea))
            {
                dataArea = this.GetCurrentDataArea();
            }

            return this.DbEngine.ExistsDatabase(dataArea);
        }

        /// <summary>
        /// ローカルデータベースIDを取得します。
        /// </summary>
        /// <param name="dataArea">対象のデータ領域の名前です。</param>
        /// <param name="dbFound">指定のデータベースが発見できたかどうかを伝達する値を格納する変数を表す参照です。</param>
        /// <returns>指定のデータベースが見つからない場合は、空の ID が取得されます。</returns>
        /// <remarks>
        /// マスタコンバート等作成したデータベースを差し替えることがあるため、Lightweight 側で毎回取得する。
        /// （以前は１レコード取得だけのためのDB接続を行うコストを抑えるためにローカルキャッシュに保持）
        /// </remarks>
        public Guid GetLocalDbId(string dataArea, out bool dbFound)
        {
            // The out parameter must be assigned before anything can throw; the engine call sets
            // its final value.
            dbFound = false;
            if (string.IsNullOrEmpty(dataArea))
            {
                dataArea = this.GetCurrentDataArea();
            }
            return this.DbEngine.GetLocalDbId(dataArea, out dbFound);
        }

        /// <summary>
        /// 現在接続しているデータ領域の名称を取得します。
        /// </summary>
        private string GetCurrentDataArea()
        {
            // Used by every data-area operation. It throws when there is no context or the context
            // is not connected; otherwise the context's database name serves as the data-area
            // name.
            if (this.m_Context == null || !this.m_Context.IsDataAreaConnected)
            {
                throw new TormetoDBException("いずれかのデータ領域に接続されていないため、データの同期を実行できません。");
            }

            return this.m_Context.DatabaseName;
        }
        #endregion

        #region CreateTable
        /// <summary>
        /// テーブルを作成します。テーブルが既にあるときは失敗します。
        /// </summary>
        /// <param name="dataArea">対象のデータ領域の名前です。</param>
        /// <param name="tableName">対象テーブルの名前です。</param>
        private void CreateTable(string dataArea, string tableName)
        {
            // The engine gets a callback that fetches the table's command files from the loaded
            // definitions, so Load must already have run for this table.
            this.DbEngine.CreateTable(dataArea, tableName, table => this.m_TableDefs.GetDbCommandFiles(table));
        }
        #endregion

        #region ExecuteReader / ExecuteScalar
        /// <summary>
        /// ストアドプロシージャを呼び出し、結果を取得する為のDataReaderオブジェクトを生成します。
        /// </summary>
        /// <param name="query">実行する問い合わせ文です。</param>
        /// <param name="behavior">結果の取得方法です。</param>
        public IDataReader ExecuteReader(string query, CommandBehavior behavior)
        {
            return this.ExecuteReader(query, null, behavior);
        }

        /// <summary>
        /// ストアドプロシージャを呼び出し、結果を取得する為のDataReaderオブジェクトを生成します。
        /// </summary>
        /// <param name="query">実行する問い合わせ文です。</param>
        /// <param name="parameters">データベースへ送信するパラメータの列です。</param>
        /// <param name="behavior">結果の取得方法です。</param>
        public IDataReader ExecuteReader(string query, IDbDataParameter[] parameters, CommandBehavior behavior)
        {
            // Queries always run against the connected data area, which must exist in the context.
            string dataArea = this.GetCurrentDataArea();

            //LBD分析のログ機能を使用するため、実行だけ全情報を取得する
            behavior = this.DbEngine.CommandBehavior;

            // By this point the caller's behavior argument has been replaced by the engine's own
            // CommandBehavior.
            IDataReader reader = this.DbEngine.ExecuteAction
                (dataArea, query, command => command.ExecuteReader(behavior), parameters);

            return reader;
        }

        /// <summary>
        /// 単一の値を返させる問い合わせを実行します。結果が複数のRowやColumnの場合は先頭のみ使用し他は無視します。
        /// </summary>
        /// <param name="query">実行する問い合わせ文です。</param>
        public object ExecuteScalar(string query)
        {
            return this.ExecuteScalar(query, null);
        }

        /// <summary>
        /// 単一の値を返させる問い合わせを実行します。結果が複数のRowやColumnの場合は先頭のみ使用し他は無視します。
        /// </summary>
        /// <param name="query">実行する問い合わせ文です。</param>
        /// <param name="parameters">データベースへ送信するパラメータの列です。</param>
        public object ExecuteScalar(string query, IDbDataParameter[] parameters)
        {
            string dataArea = this.GetCurrentDataArea();

            // Same path as ExecuteReader, but returning only the first column of the first row.
            object result = this.DbEngine.ExecuteAction
                (dataArea, query, command => command.ExecuteScalar(), parameters);

            // COUNT関数は常に64ビット整数を返すことになっているが既存資産修正を避ける。
            if (result is Int64)
            {
                // Narrows COUNT results to Int32 when the query begins with SELECT COUNT(, keeping
                // the type existing callers expect.
                const string SelectCountFunction = "selectcount(";

                // Only the first 15 characters (12 plus 3) are examined, after removing spaces, so
                // up to three spaces may appear. Example: "SELECT COUNT(*) FROM T" gives "SELECT
                // COUNT(*)", then "SELECTCOUNT(*)", which matches.
                int front = Math.Min(SelectCountFunction.Length + 3, query.Length);

                if (query.Substring(0, front).Replace(" ", string.Empty).
                        StartsWith(SelectCountFunction, StringComparison.OrdinalIgnoreCase))
                {
                    // Convert.ToInt32 throws OverflowException for counts above Int32.MaxValue.
                    return Convert.ToInt32(result);
                }
            }

            return result;
        }
        #endregion

        #region Suspend/Resume
        /// <summary>
        /// ローカルデータベースの利用を一時的に終了します。
        /// </summary>
        public static void Suspend()
        {
            if (s_Suspending)
            {
                return;
            }

            // Reads the configuration fresh rather than the cached s_CacheBehavior, and does
            // nothing unless it says ReuseCache.
            var behavior = LocalDatabase.GetConfigCacheBehavior();
            // ローカルキャッシュ参照が既に利用できない状態なら何もしない
            if (behavior != LocalCacheBehavior.ReuseCache)
            {
                return;
            }
            s_Suspending = true;

            // Saves the current AppDomain override, which may be null, before forcing NoUseCache
            // for every instance.
            s_SuspendedCacheBehavior = LocalDatabase.GetCacheBehavior();
            // 終了した場合はキャッシュを利用しないようにする
            LocalDatabase.SetCacheBehavior(LocalCacheBehavior.NoUseCache);
            
        }

        /// <summary>
        /// ローカルデータベースの利用を終了したのに続けて、ローカルデータベースの利用を再開します。
        /// </summary>
        public static void Resume()
        {
            if (!s_Suspending)
            {
                return;
            }

            // Restores the saved override; a saved null clears the slot so the configured value
            // applies again.
            LocalDatabase.SetCacheBehavior(s_SuspendedCacheBehavior);

            s_Suspending = false;
            s_SuspendedCacheBehavior = null;
        }

        private static LocalCacheBehavior? GetCacheBehavior()
        {
            // Returns null when the slot is empty.
            return AppDomain.CurrentDomain.GetData("LocalCacheBehavior") as LocalCacheBehavior?;
        }

        private static void SetCacheBehavior(LocalCacheBehavior? cacheBehavior)
        {
            // Stores the boxed enum value, or null to remove the override.
            AppDomain.CurrentDomain.SetData("LocalCacheBehavior", cacheBehavior.HasValue ? (object)cacheBehavior.Value : null);
        }

        private static LocalCacheBehavior GetConfigCacheBehavior()
        {
            // Resolves the app id the same way the constructor does. The reader call below passes
            // no web-service flag, unlike the one in CacheBehavior.
            string appId;
            var context = CallContextAccessor.GetBPContext();
            if (context != null)
            {
                appId = context.AppId;
            }
            else
            {
                using (ApplicationConfigReader reader = ApplicationConfigReader.FromServer())
                {
                    appId = reader.AppId;
                }
            }

            // 設定ファイルから取得
            using (ApplicationConfigReader reader = ApplicationConfigReader.FromServerWithUserSettings(appId))
            {
                return reader.LocalDatabase;
            }
        }
        #endregion

        #region Lock 検出テスト
        /// <summary>
        /// Debug flag set by Lock; while it is set, ValidateLocalQueryExecutable throws.
        /// </summary>
        private static bool s_Locking;

        /// <summary>
        /// Conditional("DEBUG") removes calls to these methods from builds without DEBUG, so the
        /// lock check exists only in debug builds.
        /// </summary>
        [Conditional("DEBUG")]
        public static void Lock()
        {
            s_Locking = true;
        }

        [Conditional("DEBUG")]
        public static void Unlock()
        {
            s_Locking = false;
        }

        [Conditional("DEBUG")]
        internal static void ValidateLocalQueryExecutable(string dataArea, string query)
        {
            // When locked, throws with the data area and the query in the message; otherwise it
            // returns without effect.
            if (s_Locking)
            {
                var msg = new StringBuilder();
                msg.AppendLine("ローカルDBが利用できないようにロックされている状況で、恐らく意図していないクエリーが実行されました。");
                msg.AppendLine("データ領域の自動コンバートや、データバージョンの更新を伴うリカバリを実行中にローカルDBを参照するのはとても危険です。");
                msg.AppendLine("デバッグ版ではこのような呼び出しをエラーとするので実装を再検討してください。");
                msg.AppendLine("【参考】Report9://0000-2018-22-00045/ データ領域に対する自動コンバート中のローカルキャッシュアクセスを防止する");
                msg.AppendLine("データ領域：" + dataArea);
                msg.Append("クエリー：" + query);
                throw new TormetoDBException(msg.ToString());
            }
        }
        #endregion
    }
}
