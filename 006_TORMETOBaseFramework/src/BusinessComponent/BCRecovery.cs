/*
 * Restores per-table backup files into the logged-on data area over a series of calls that share a
 * random recovery key. BeginRecovery checks the condition, creates a work folder and stores a
 * RecoveryState in the static s_Recoveries dictionary. The table calls and ConfigureAllTables find
 * that state through GetState and fail with code ...001 when the key is unknown. Blocks are
 * appended to one .bak file per table. ImportTable validates that file against the data hash,
 * imports it and records the table name, and ConfigureAllTables checks the recorded names against
 * the tables now present. EndRecovery drops the state and deletes the folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Hub;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// BC:リカバリ（<see cref="BCBackup"/> が作ったテーブルごとのバックアップファイルを、ログオン中のデータ領域に戻します）
    /// </summary>
    /// <remarks>
    /// 手順: BeginRecovery（鍵を受け取る）→ InitializeDatabase → テーブルごとに AppendTableBlock（繰り返し）・ImportTable・CleanupTable
    /// → ConfigureAllTables → EndRecovery → WriteLog。受け取ったブロックは作業フォルダー（一時フォルダーの TORMETO\Recovery\鍵）に置きます。
    /// </remarks>
    [ExceptionContext("リカバリ", "BCREC", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    public class BCRecovery : BusinessComponentBase, IBCRecovery, IBCRecoveryInternal
    {
        /// <summary>
        /// Prefix of every method code and error code in this class; for example, BeginRecovery's
        /// method code is BCREC010 and its attribute ErrCode is BCREC010900.
        /// </summary>
        internal const string Code = "BCREC";
        /// <summary>
        /// Suffix added to each method code to form the ErrCode of its MethodException attribute.
        /// </summary>
        internal const string ExpErrCode = "900";

        /// <summary>
        /// Data kept between calls for one recovery: the condition given to BeginRecovery, which is
        /// handed to each IDatabaseRecovery, and the names of the tables imported or replicated so
        /// far.
        /// </summary>
        private sealed class RecoveryState
        {
            public BEBackupCondition Condition;
            public readonly List<string> ImportedTables = new List<string>();
        }

        /// <summary>
        /// Static, so entries outlive component instances for the whole process; entries are added
        /// only by BeginRecovery and removed only by EndRecovery.
        /// </summary>
        private static readonly ConcurrentDictionary<string, RecoveryState> s_Recoveries = new ConcurrentDictionary<string, RecoveryState>();

        [MethodException(ExceptionVerbType.Execute, Subject = "リカバリの開始", ErrCode = Code + "010" + ExpErrCode)]
        public BIRecoveryResult BeginRecovery(BEBackupCondition beCondition)
        {
            var result = new BIRecoveryResult();
            var m = new BCMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            m.Target = beCondition;
            m.MethodCode = Code + "010";
            m.Constraints.Add(new ExceptionConstraintNotNull());
            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            // On a null condition or when no data area is logged on, the method returns before any
            // key, folder or state is created.
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // The "N" format gives 32 hex digits with no hyphens, so the key can be used directly
            // as a folder name under Recovery.
            string recoveryKey = Guid.NewGuid().ToString("N");
            // The folder is created before the state is registered, so a failure while creating it
            // leaves no registered key behind.
            Tool.CreateDirectory(GetWorkDirectory(recoveryKey));
            s_Recoveries[recoveryKey] = new RecoveryState { Condition = beCondition };
            result.RecoveryKey = recoveryKey;
            return result;
        }

        /// <summary>ログオン中のデータ領域のすべてのテーブルの行を消します。</summary>
        [MethodException(ExceptionVerbType.Erase, Subject = "リカバリ先のデータ", ErrCode = Code + "020" + ExpErrCode)]
        public BusinessResult InitializeDatabase(string recoveryKey)
        {
            var result = new BusinessResult();
            if (this.GetState(result, recoveryKey, Code + "020") == null)
            {
                return result;
            }
            // A transaction is opened before rows are deleted; the delete covers every table the
            // database manager lists, not only the tables in the backup.
            this.OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            DADatabaseManager daDatabaseManager = DADatabaseManagerFactory.Instance.CreateDADatabaseManager();
            daDatabaseManager.DeleteAllRows(daDatabaseManager.SelectAllTables());
            return result;
        }

        [MethodException(ExceptionVerbType.Update, Subject = "リカバリのブロック", ErrCode = Code + "030" + ExpErrCode)]
        public BIRecoveryResult AppendTableBlock(string recoveryKey, string tableName, byte[] dataBlock)
        {
            var result = new BIRecoveryResult();
            if (this.GetState(result, recoveryKey, Code + "030") == null)
            {
                return result;
            }
            // Append mode creates the file on the first block and adds each later block to its
            // end, so blocks must arrive in order. DataSize is the file's total length: blocks of
            // 4096 and 1000 bytes report 4096 and then 5096.
            string file = GetTableFile(recoveryKey, tableName);
            using (var stream = new FileStream(file, FileMode.Append, FileAccess.Write))
            {
                stream.Write(dataBlock, 0, dataBlock.Length);
                result.DataSize = stream.Length;
            }
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "テーブルのリカバリ", ErrCode = Code + "040" + ExpErrCode)]
        public BusinessResult ImportTable(string recoveryKey, string tableName, string dataHash)
        {
            var result = new BusinessResult();
            RecoveryState state = this.GetState(result, recoveryKey, Code + "040");
            if (state == null)
            {
                return result;
            }
            this.OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);

            // A null recovery means DbRecovery.Create has nothing for this database server; the
            // error code is the method code plus 500, for example BCREC040500.
            IDatabaseRecovery recovery = this.CreateRecovery(result, state, Code + "040");
            if (recovery == null)
            {
                return result;
            }
            recovery.DataHash = dataHash;
            string file = GetTableFile(recoveryKey, tableName);
            BusinessBoolResult valid = recovery.ValidateBackupFile(file);
            // An error status and a false value both reject the file. The table is then neither
            // imported nor recorded, and the validation result is kept as InnerResult.
            if (valid.Status == BusinessStatus.Error || !valid.BusinessValue)
            {
                result.SetErrorInfo(Code + "040002", string.Format("テーブル '{0}' のバックアップファイルが壊れているか、暗号化のパスワードが違います。", tableName));
                result.InnerResult = valid;
                return result;
            }
            recovery.Execute(tableName, file);
            // The name is recorded only after Execute returns, so ConfigureAllTables checks only
            // the tables that were actually imported or replicated.
            state.ImportedTables.Add(tableName);
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "テーブルの複製", ErrCode = Code + "050" + ExpErrCode)]
        public BusinessResult ReplicateTable(string recoveryKey, string tableName)
        {
            var result = new BusinessResult();
            RecoveryState state = this.GetState(result, recoveryKey, Code + "050");
            if (state == null)
            {
                return result;
            }
            this.OpenDataSession(SessionBehavior.OpenIfNot, TransactionBehavior.Begin);
            IDatabaseRecovery recovery = this.CreateRecovery(result, state, Code + "050");
            if (recovery == null)
            {
                return result;
            }
            // No work file or hash is involved here; the table is recorded in the same list as an
            // imported one.
            recovery.Replicate(tableName);
            state.ImportedTables.Add(tableName);
            return result;
        }

        [MethodException(ExceptionVerbType.Erase, Subject = "テーブルのリカバリファイル", ErrCode = Code + "060" + ExpErrCode)]
        public BusinessResult CleanupTable(string recoveryKey, string tableName)
        {
            var result = new BusinessResult();
            if (this.GetState(result, recoveryKey, Code + "060") == null)
            {
                return result;
            }
            // File.Delete does not throw for a missing file, so a repeated call, or a call for a
            // table that received no blocks, still succeeds.
            File.Delete(GetTableFile(recoveryKey, tableName));
            return result;
        }

        /// <summary>戻したテーブルがすべてデータ領域にあることを確かめます。</summary>
        [MethodException(ExceptionVerbType.Check, Subject = "リカバリしたテーブル", ErrCode = Code + "070" + ExpErrCode)]
        public BusinessResult ConfigureAllTables(string recoveryKey)
        {
            var result = new BusinessResult();
            RecoveryState state = this.GetState(result, recoveryKey, Code + "070");
            if (state == null)
            {
                return result;
            }
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            List<string> tables = DADatabaseManagerFactory.Instance.CreateDADatabaseManager().SelectAllTables();
            // The match ignores case, so a table recorded as "Item" counts as present when the
            // database lists "ITEM"; a name recorded twice appears twice in the message.
            List<string> missing = state.ImportedTables
                .Where(x => !tables.Any(t => string.Equals(t, x, StringComparison.OrdinalIgnoreCase)))
                .ToList();
            if (0 < missing.Count)
            {
                result.SetErrorInfo(Code + "070001", "リカバリしたテーブルがデータ領域にありません: " + string.Join(", ", missing));
            }
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "リカバリの終了", ErrCode = Code + "080" + ExpErrCode)]
        public BusinessResult EndRecovery(string recoveryKey)
        {
            var result = new BusinessResult();
            RecoveryState removed;
            // The key is not checked against the registered states, so this call can clean up
            // after a failed step; for an unknown key it only tries to delete the folder.
            if (recoveryKey != null)
            {
                s_Recoveries.TryRemove(recoveryKey, out removed);
                Tool.DeleteDirectory(GetWorkDirectory(recoveryKey), true);
            }
            return result;
        }

        [MethodException(ExceptionVerbType.Update, Subject = "リカバリの操作履歴", ErrCode = Code + "090" + ExpErrCode)]
        [OperationLogEntry(OperationLogType.RestoreOrRecover, "データ領域[@DataArea]をリカバリ（@Summary）", SystemArea = true)]
        public BusinessResult WriteLog(string databaseName, string backupSummary)
        {
            var result = new BusinessResult();
            // Only sets the @DataArea and @Summary values that the OperationLogEntry template of
            // this method refers to; no recovery key or state is used.
            this.OpenSystemSession(SessionBehavior.OpenIfNot);
            BPContext context = CallContextAccessor.GetBPContext();
            context.SetOpLogSummary("@DataArea", databaseName);
            context.SetOpLogSummary("@Summary", backupSummary);
            return result;
        }

        /// <summary>e-ドキュメントのライブラリはこの環境から使えないので、エラーの結果を返します。</summary>
        public Task<BusinessResult<EDocRecoveryFolderInfo>> DownloadFromEDocAsync(string endpoint, string backupFolderNodeId, ICustomAuthorizer authorizer, CancellationToken cancellationToken)
        {
            // Always completes synchronously with error BCREC100500 and ignores every parameter.
            var result = new BusinessResult<EDocRecoveryFolderInfo>();
            result.SetErrorInfo(Code + "100500", "e-ドキュメントのサービスに接続できないため、バックアップをダウンロードできません。");
            return Task.FromResult(result);
        }

        private IDatabaseRecovery CreateRecovery(BusinessResult result, RecoveryState state, string methodCode)
        {
            IDatabaseRecovery recovery = DbRecovery.Create();
            if (recovery == null)
            {
                result.SetErrorInfo(methodCode + "500", "このデータベースサーバーの種類はリカバリできません。");
                return null;
            }
            // Each call builds a new recovery object that carries the condition from
            // BeginRecovery, including its encryption settings.
            recovery.BackupCondition = state.Condition;
            return recovery;
        }

        private RecoveryState GetState(BusinessResult result, string recoveryKey, string methodCode)
        {
            RecoveryState state;
            // The null key is tested first because ConcurrentDictionary.TryGetValue throws on a
            // null key. The error code is the method code plus 001, for example BCREC030001.
            if (recoveryKey == null || !s_Recoveries.TryGetValue(recoveryKey, out state))
            {
                result.SetErrorInfo(methodCode + "001", "リカバリが開始されていません。");
                return null;
            }
            return state;
        }

        private static string GetWorkDirectory(string recoveryKey)
        {
            // The key becomes the last folder name in the relative path Recovery\<key> under the
            // work root.
            return Tool.GetWorkDirectory(Path.Combine("Recovery", recoveryKey), false);
        }

        private static string GetTableFile(string recoveryKey, string tableName)
        {
            // Each table maps to one file named after it, so Item becomes Item.bak. The same table
            // name therefore points to the same file in AppendTableBlock, ImportTable and
            // CleanupTable.
            return Path.Combine(GetWorkDirectory(recoveryKey), tableName + ".bak");
        }
    }
}
