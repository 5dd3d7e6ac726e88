/*
 * Holds one table's sync state for comparison against stored sync records: table name, sync type,
 * update count and last update time. The constructor starts the count at -1 and the time at
 * DateTimeExtension.DbEmpty. FromSyncLocal replaces both values. It copies a stored BESyncLocal
 * record when there is one; otherwise it marks a first sync with count 0 and an empty time.
 */
using System;

namespace TORMETO.BaseFramework.DB
{
    [Serializable]
    internal class BESyncChanges : BusinessEntityBase
    {

        #region プロパティ

        /// <summary>テーブル名</summary>
        [ToStringParameter]
        public string TableName { get; set; }

        /// <summary>同期種別</summary>
        [ToStringParameter]
        public DataSyncType SyncType { get; set; }

        /// <summary>更新数</summary>
        [ToStringParameter]
        public int LastUpdateCount { get; set; }

        /// <summary>最終更新日時</summary>
        [ToStringParameter]
        public DateTime LastUpdateTime { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BESyncChanges()
        {
            // 更新数
            this.LastUpdateCount = -1;
            // 最終更新日時
            this.LastUpdateTime = DateTimeExtension.DbEmpty;
        }

        #region テーブル同期管理結果から作成

        /// <summary>
        /// 同期ローカルDBのデータから作成します
        /// </summary>
        public static BESyncChanges FromSyncLocal(string tableName, DataSyncType syncType, BESyncLocal beSyncLocal)
        {
            // The -1 from the constructor never reaches the caller, because both branches below
            // overwrite the count and the time.
            BESyncChanges beState = new BESyncChanges();

            // When a record exists, the table name comes from the record rather than the tableName
            // argument. syncType is the only value taken from the caller on this branch.
            if (beSyncLocal != null)
            {
                // SyncLocalから作成
                beState.TableName = beSyncLocal.TableName;
                // 同期種別
                beState.SyncType = syncType;
                // 更新数
                beState.LastUpdateCount = beSyncLocal.UpdateCount;
                // 最終更新日時
                beState.LastUpdateTime = beSyncLocal.UpdateTime;
            }
            else
            {
                // 同期テーブルに未登録の場合は初回同期とする
                beState.TableName = tableName;
                // 同期種別
                beState.SyncType = syncType;
                // 更新数
                beState.LastUpdateCount = 0;
                // 最終更新日時
                beState.LastUpdateTime = DateTimeExtension.DbEmpty;
            }

            return beState;
        }

        #endregion

    }
}
