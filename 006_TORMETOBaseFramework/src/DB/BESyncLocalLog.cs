using System;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// 同期ローカルDBの更新を管理するテーブルのビジネスエンティティです。
    /// </summary>
    [Serializable]
    internal class BESyncLocalLog : BusinessEntityBase
    {

        #region 定数定義

        /// <summary>抽出条件の最大長</summary>
        public const int CriteriaLength = 256;

        #endregion

        #region プロパティ

        /// <summary>テーブル名</summary>
        [ToStringParameter]
        public string TableName { get; set; }

        /// <summary>コマンドの種類</summary>
        [ToStringParameter]
        public SyncCommandType CommandType { get; set; }

        /// <summary>抽出条件</summary>
        [ToStringParameter]
        public string Criteria { get; set; }

        /// <summary>最終更新日時</summary>
        [ToStringParameter]
        public DateTime UpdateTime { get; set; }

        #endregion

    }
}
