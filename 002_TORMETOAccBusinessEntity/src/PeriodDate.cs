using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 期間を表すエンティティクラス
    /// </summary>
    [Serializable]
    public class PeriodDate : BusinessEntityBase
    {
        /// <summary>
        /// 期間開始
        /// </summary>
        public IntDate DateFrom { get; set; }

        /// <summary>
        /// 期間終了
        /// </summary>
        public IntDate DateTo { get; set; }

        /// <summary>
        /// 自身の複製を作成するメソッド（シャロー コピー）
        /// </summary>
        /// <param name="obj">コピー先の自身の参照</param>
        public void CopyTo(PeriodDate obj)
        {
            // Copying is left to BusinessEntityBase. DateFrom and DateTo are not checked against
            // each other anywhere in this class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身の複製を作成するメソッド（シャロー コピー）
        /// </summary>
        /// <returns>自身の複製</returns>
        public new PeriodDate Clone()
        {
            // This hides the base Clone so callers get a PeriodDate without casting.
            return (PeriodDate)base.Clone();
        }

    }
}
