using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Journal情報構造体
    /// </summary>
    [Serializable]
    public class BEJournalId : TORMETO.BaseFramework.BusinessEntityBase, ICloneable
    {
        #region プロパティ
        /// <summary>
        /// JournalHeaderの主キー
        /// </summary>
        public int JournalHeaderId { get; set; }
        /// <summary>
        /// 選択行数
        /// </summary>
        public int JournalDataCount { get; set; }
        #endregion //プロパティ

        #region メソッド
        /// <summary>
        /// コピー先のオブジェクトに自身のプロパティをコピーする
        /// </summary>
        /// <param name="obj">コピー先のオブジェクト</param>
        public void CopyTo(BIJournalIdListResult obj)
        {
            // The target is typed as BIJournalIdListResult, not BEJournalId. The base-class copy
            // does the work.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトのコピーを作成する
        /// </summary>
        /// <returns>コピーのオブジェクト</returns>
        public new BEJournalId Clone()
        {
            // The base clone is of this entity's type.
            return (BEJournalId)base.Clone();
        }
        #endregion //メソッド
    }
}
