/*
 * Declares a recovery session. BeginRecovery takes a backup condition, and each later step through
 * EndRecovery takes a recoveryKey string. Those steps cover database initialization, table data
 * appended as byte blocks, import with a data hash, replication, cleanup and configuration of all
 * tables. WriteLog takes a database name instead of the key. DownloadFromEDocAsync is the only
 * asynchronous member and accepts a CancellationToken.
 */
using System.Threading.Tasks;
using System.Threading;
using TORMETO.Hub;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBCRecovery
    {
        BIRecoveryResult BeginRecovery(BEBackupCondition beCondition);
        BusinessResult InitializeDatabase(string recoveryKey);
        BIRecoveryResult AppendTableBlock(string recoveryKey, string tableName, byte[] dataBlock);
        BusinessResult ImportTable(string recoveryKey, string tableName, string dataHash);
        BusinessResult ReplicateTable(string recoveryKey, string tableName);
        BusinessResult CleanupTable(string recoveryKey, string tableName);
        BusinessResult ConfigureAllTables(string recoveryKey);
        BusinessResult EndRecovery(string recoveryKey);
        BusinessResult WriteLog(string databaseName, string backupSummary);

        /// <summary>
        /// EDocから対象のバックアップフォルダを読み込みます
        /// </summary>
        /// <param name="endpoint">接続先</param>
        /// <param name="backupFolderNodeId">バックアップフォルダノードID</param>
        /// <param name="authorizer">認証情報</param>
        /// <param name="cancellationToken">キャンセルトークン</param>
        /// <returns>バックアップ情報のフォルダ情報</returns>
        Task<BusinessResult<EDocRecoveryFolderInfo>> DownloadFromEDocAsync(string endpoint, string backupFolderNodeId, ICustomAuthorizer authorizer, CancellationToken cancellationToken);
    }
}
