using System;
using System.Collections.Generic;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BIConfirmInputJournalDataListの戻り値定義
    /// </summary>
    [Serializable]
    public class BIJournalIdListResult : TORMETO.BaseFramework.BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BIJournalIdListResult()
        {
            // IdList starts as an empty list, so callers can add to it without a null check.
            this.IdList = new List<BEJournalId>();
        }

        /// <summary>
        /// Journal情報構造体のリスト
        /// </summary>
        public List<BEJournalId> IdList { get; set; }

        /// <summary>
        /// 前残
        /// </summary>
        public decimal ZenZan { get; set; }

        /// <summary>
        /// 借方発生
        /// </summary>
        public decimal DrOccur { get; set; }

        /// <summary>
        /// 貸方発生
        /// </summary>
        public decimal CrOccur { get; set; }

        /// <summary>
        /// 部門管理
        /// </summary>
        public MgrBuCondition MgrBu { get; set; }

        /// <summary>
        /// コピー先のオブジェクトに自身のプロパティをコピーする
        /// </summary>
        /// <param name="obj">コピー先のオブジェクト</param>
        public void CopyTo(BIJournalIdListResult obj)
        {
            // Property copying is left entirely to the base class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトのコピーを作成する
        /// </summary>
        /// <returns>コピーのオブジェクト</returns>
        public new BIJournalIdListResult Clone()
        {
            // The base clone is cast back to this type.
            return (BIJournalIdListResult)base.Clone();
        }
    }
}
