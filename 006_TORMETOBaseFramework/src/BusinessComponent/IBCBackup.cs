using System.Threading;
using System.Threading.Tasks;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// バックアップのビジネスロジック参照インターフェイス。<br/>
    /// </summary>
    public interface IBCBackup
    {
        /// <summary>バックアップを開始する</summary>
        BIBackupResult BeginBackup(BEBackupCondition beCondition);

        /// <summary>バックアップ用のテーブルをすべて探す</summary>
        BIBackupResult FindAllTables(string backupKey);

        /// <summary>指定したテーブルをバックアップ用に変換する</summary>
        BIBackupResult ExportTable(string backupKey, string tableName);

        /// <summary>指定したデータ領域のブロックを受け取る</summary>
        BIBackupResult GetTableBlock(string backupKey, string tableName, long dataOffset, long dataSize);

        /// <summary>テーブルの中からバックアップしないデータを抽出して削除する</summary>
        BusinessResult CleanupTable(string backupKey, string tableName);

        /// <summary>バックアップ終了処理(成功も失敗も)</summary>
        BusinessResult EndBackup(string backupKey);

        /// <summary>バックアップログ記録</summary>
        BusinessResult WriteLog(string databaseName);

        /// <summary>EDocライブラリへアップロード</summary>
        Task<BusinessResult<EDocBackupNodeInfo>> UploadToEDocAsync(BEBackupEDocCondition condition, Hub.ICustomAuthorizer authorizer, CancellationToken cancellationToken);
    }
}
