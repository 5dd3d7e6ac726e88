/*
 * Runs a backup session under a key. BeginBackup stores the condition in a static dictionary under
 * a new GUID key and creates a work folder for it. Later calls check the key against that
 * dictionary before exporting a table to a file, returning byte ranges of the file or deleting it.
 * EndBackup drops the key and the folder. The static dictionary is shared by every instance, so a
 * session can span separate component objects.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// BC:バックアップ（ログオン中のデータ領域のテーブルを 1 つずつバックアップファイルに変換し、ブロックに分けて渡します）
    /// </summary>
    /// <remarks>
    /// 手順: BeginBackup（鍵を受け取る）→ FindAllTables → テーブルごとに ExportTable・GetTableBlock・CleanupTable → EndBackup → WriteLog。
    /// 変換したファイルは作業フォルダー（一時フォルダーの TORMETO\Backup\鍵）に置き、EndBackup で消します。
    /// </remarks>
    [ExceptionContext("バックアップ", "BCBAK", ServerLayerType.BusinessComponent)]
    [LoggingContext]
    [SessionContext(SessionMode.SemiAuto)]
    [OperationLogContext]
    public class BCBackup : BusinessComponentBase, IBCBackup, IBCBackupInternal
    {
        internal const string Code = "BCBAK";
        internal const string ExpErrCode = "900";

        /// <summary>
        /// Entries stay until EndBackup removes them.
        /// </summary>
        private static readonly ConcurrentDictionary<string, BEBackupCondition> s_Backups = new ConcurrentDictionary<string, BEBackupCondition>();

        [MethodException(ExceptionVerbType.Execute, Subject = "バックアップの開始", ErrCode = Code + "010" + ExpErrCode)]
        public BIBackupResult BeginBackup(BEBackupCondition beCondition)
        {
            var result = new BIBackupResult();
            var m = new BCMethodContext(result);
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            m.Target = beCondition;
            m.MethodCode = Code + "010";
            m.Constraints.Add(new ExceptionConstraintNotNull());
            m.Constraints.Add(new ExceptionConstraintAreaLoggedOn());
            // When a constraint fails, no key is issued and no folder is created.
            if (m.CheckConstraints().Status == BusinessStatus.Error)
            {
                return result;
            }

            // Format "N" gives 32 hex digits with no hyphens, usable as one folder name.
            string backupKey = Guid.NewGuid().ToString("N");
            // The folder is created before the key is registered, so any key that passes CheckKey
            // already has its folder.
            Tool.CreateDirectory(GetWorkDirectory(backupKey));
            s_Backups[backupKey] = beCondition;
            result.BackupKey = backupKey;
            return result;
        }

        [MethodException(ExceptionVerbType.Find, Subject = "バックアップするテーブル", ErrCode = Code + "020" + ExpErrCode)]
        public BIBackupResult FindAllTables(string backupKey)
        {
            var result = new BIBackupResult();
            if (!this.CheckKey(result, backupKey, Code + "020"))
            {
                return result;
            }
            this.OpenDataSession(SessionBehavior.OpenIfNot);
            result.TableNames = DADatabaseManagerFactory.Instance.CreateDADatabaseManager().SelectAllTables();
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "テーブルのバックアップ", ErrCode = Code + "030" + ExpErrCode)]
        public BIBackupResult ExportTable(string backupKey, string tableName)
        {
            var result = new BIBackupResult();
            if (!this.CheckKey(result, backupKey, Code + "030"))
            {
                return result;
            }
            this.OpenDataSession(SessionBehavior.OpenIfNot);

            IDatabaseBackup backup = DbBackup.Create();
            // Create returns null when there is no backup support for the current database server
            // type.
            if (backup == null)
            {
                result.SetErrorInfo(Code + "030500", "このデータベースサーバーの種類はバックアップできません。");
                return result;
            }
            backup.Condition = s_Backups[backupKey];
            string backupFile = GetTableFile(backupKey, tableName);
            BusinessIntResult exported = backup.Execute(tableName, backupFile);
            result.RowCount = exported.BusinessValue;
            result.DataHash = backup.DataHash;
            // DataSize is the exported file's length, which the caller needs to work out block
            // offsets.
            result.DataSize = new FileInfo(backupFile).Length;
            return result;
        }

        [MethodException(ExceptionVerbType.Get, Subject = "バックアップのブロック", ErrCode = Code + "040" + ExpErrCode)]
        public BIBackupResult GetTableBlock(string backupKey, string tableName, long dataOffset, long dataSize)
        {
            var result = new BIBackupResult();
            if (!this.CheckKey(result, backupKey, Code + "040"))
            {
                return result;
            }
            using (var stream = new FileStream(GetTableFile(backupKey, tableName), FileMode.Open, FileAccess.Read))
            {
                stream.Position = dataOffset;
                // The length is clipped to the rest of the file. For a 1000-byte file, offset 800
                // and size 500 give 200 bytes, and offset 1200 gives Max(0, -200) = 0, an empty
                // block.
                var block = new byte[Math.Max(0L, Math.Min(dataSize, stream.Length - dataOffset))];
                int read = 0;
                while (read < block.Length)
                {
                    // Read can return fewer bytes than asked, so the loop repeats until the block
                    // is full.
                    read += stream.Read(block, read, block.Length - read);
                }
                result.DataBlock = block;
            }
            return result;
        }

        [MethodException(ExceptionVerbType.Erase, Subject = "テーブルのバックアップファイル", ErrCode = Code + "050" + ExpErrCode)]
        public BusinessResult CleanupTable(string backupKey, string tableName)
        {
            var result = new BusinessResult();
            if (!this.CheckKey(result, backupKey, Code + "050"))
            {
                return result;
            }
            // No error if the file is already gone, as long as its folder still exists.
            File.Delete(GetTableFile(backupKey, tableName));
            return result;
        }

        [MethodException(ExceptionVerbType.Execute, Subject = "バックアップの終了", ErrCode = Code + "060" + ExpErrCode)]
        public BusinessResult EndBackup(string backupKey)
        {
            var result = new BusinessResult();
            BEBackupCondition removed;
            // The key is not checked. A null key does nothing, an unknown key still has its folder
            // path deleted, and the result is always a success.
            if (backupKey != null)
            {
                s_Backups.TryRemove(backupKey, out removed);
                Tool.DeleteDirectory(GetWorkDirectory(backupKey), true);
            }
            return result;
        }

        [MethodException(ExceptionVerbType.Update, Subject = "バックアップの操作履歴", ErrCode = Code + "070" + ExpErrCode)]
        [OperationLogEntry(OperationLogType.RestoreOrRecover, "データ領域[@DataArea]をバックアップ", SystemArea = true)]
        public BusinessResult WriteLog(string databaseName)
        {
            var result = new BusinessResult();
            this.OpenSystemSession(SessionBehavior.OpenIfNot);
            // Supplies the @DataArea value used by the OperationLogEntry message on this method.
            CallContextAccessor.GetBPContext().SetOpLogSummary("@DataArea", databaseName);
            return result;
        }

        /// <summary>e-ドキュメントのライブラリはこの環境から使えないので、エラーの結果を返します。</summary>
        public Task<BusinessResult<EDocBackupNodeInfo>> UploadToEDocAsync(BEBackupEDocCondition condition, Hub.ICustomAuthorizer authorizer, CancellationToken cancellationToken)
        {
            // Always completes at once with an error result.
            var result = new BusinessResult<EDocBackupNodeInfo>();
            result.SetErrorInfo(Code + "080500", "e-ドキュメントのサービスに接続できないため、バックアップをアップロードできません。");
            return Task.FromResult(result);
        }

        private bool CheckKey(BusinessResult result, string backupKey, string methodCode)
        {
            // The null check comes first because ConcurrentDictionary throws on a null key.
            if (backupKey == null || !s_Backups.ContainsKey(backupKey))
            {
                result.SetErrorInfo(methodCode + "001", "バックアップが開始されていません。");
                return false;
            }
            return true;
        }

        private static string GetWorkDirectory(string backupKey)
        {
            return Tool.GetWorkDirectory(Path.Combine("Backup", backupKey), false);
        }

        internal static string GetTableFile(string backupKey, string tableName)
        {
            // One file per table, named after the table with ".bak", inside the session's folder.
            return Path.Combine(GetWorkDirectory(backupKey), tableName + ".bak");
        }
    }
}
