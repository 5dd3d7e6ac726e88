/*
 * One rate period of an exchange rate record: the parent ExchangeRateId, a ForeignCurrencyId, the
 * StartDate–EndDate range as IntDate values, a MonthRangeId and the decimal Rate.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 為替レートの期間ごとのレート
    /// </summary>
    [Serializable]
    public class BEExchangeRateEntry : BusinessEntityBase, ICloneable
    {
        /// <summary>為替レートID</summary>
        public int ExchangeRateId { get; set; }

        /// <summary>外貨ID</summary>
        public int ForeignCurrencyId { get; set; }

        /// <summary>適用開始日</summary>
        public IntDate StartDate { get; set; }

        /// <summary>適用終了日</summary>
        public IntDate EndDate { get; set; }

        /// <summary>月度ID</summary>
        public int MonthRangeId { get; set; }

        /// <summary>レート</summary>
        public decimal Rate { get; set; }

        /// <summary>複製</summary>
        public new BEExchangeRateEntry Clone()
        {
            // Copies through base.Clone and casts the result to this type. ICloneable callers
            // reach the same method through the explicit implementation below.
            return (BEExchangeRateEntry)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
