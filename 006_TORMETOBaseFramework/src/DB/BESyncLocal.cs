/*
 * Entity for one table's row in the local sync management table: name, update count, incremental
 * flag and last update time. TableNameLength caps table names at 64. FromEmpty builds the row for
 * a table that has none yet.
 */
using System;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 同期ローカルDB管理テーブルのビジネスエンティティです。
    /// </summary>
    [Serializable]
    internal class BESyncLocal : BusinessEntityBase
    {

        #region 定数定義

        /// <summary>テーブル名の最大長</summary>
        public const int TableNameLength = 64;

        #endregion

        #region プロパティ

        /// <summary>テーブル名</summary>
        [ToStringParameter]
        public string TableName { get; set; }

        /// <summary>更新数</summary>
        [ToStringParameter]
        public int UpdateCount { get; set; }

        /// <summary>増分フラグ</summary>
        [ToStringParameter]
        public bool Incremental { get; set; }

        /// <summary>最終更新日時</summary>
        [ToStringParameter]
        public DateTime UpdateTime { get; set; }

        #endregion

        #region 空データから作成

        /// <summary>
        /// 空のデータでテーブル管理情報を作成する
        /// </summary>
        public static BESyncLocal FromEmpty(string tableName)
        {
            // Every field is set explicitly, giving count 0, not incremental and time DbEmpty.
            // This is the same starting point BESyncChanges.FromSyncLocal uses when no record
            // exists.
            BESyncLocal syncLocal = new BESyncLocal();

            // テーブル名
            syncLocal.TableName = tableName;
            // 更新数
            syncLocal.UpdateCount = 0;
            // 増分フラグ
            syncLocal.Incremental = false;
            // 最終更新日時
            syncLocal.UpdateTime = DateTimeExtension.DbEmpty;

            return syncLocal;
        }

        #endregion

    }
}
