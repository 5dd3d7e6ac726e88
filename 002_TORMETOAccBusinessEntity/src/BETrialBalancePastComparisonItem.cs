/*
 * Holds the amount and the ratio of one year column of a comparative statement row. Both are plain
 * stored values, read by the row through GetMoney and GetRatio; unlike the monthly item, nothing
 * is derived here. Validation always succeeds, and copying and cloning go through the base entity,
 * with a shallow clone.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 比較財務諸表項目
    /// </summary>
    [Serializable]
    public class BETrialBalancePastComparisonItem : BusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// 金額
        /// </summary>
        [ToStringParameter]
        public Decimal Money { get; set; }

        /// <summary>
        /// 割合
        /// </summary>
        public Decimal Ratio { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BETrialBalancePastComparisonItem() { }
        #endregion

        #region メソッド
        /// <summary>
        /// Entityにて発生したException情報を取得する
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        /// <summary>
        /// Entityにて発生したException情報を取得する
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// 指定したEntityのプロパティに情報をコピーする
        /// </summary>
        /// <param name="obj">コピー先となるBusinessEntityBase</param>
        public void CopyTo(BETrialBalancePastComparisonItem obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// Object.MemberwiseCloneをこのクラス用に変換
        /// </summary>
        /// <remarks>シャローコピーです</remarks>
        public new BETrialBalancePastComparisonItem Clone()
        {
            // Shallow clone through the base class.
            return (BETrialBalancePastComparisonItem)base.Clone();
        }
        #endregion
    }
}
