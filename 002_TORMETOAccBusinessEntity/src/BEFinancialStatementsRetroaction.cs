/*
 * One retroactive adjustment on a financial statement, giving a KmkId with separate decimal debit
 * and credit amounts.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 決算書の遡及修正額
    /// </summary>
    [Serializable]
    public class BEFinancialStatementsRetroaction : BusinessEntityBase, ICloneable
    {
        /// <summary>科目ID</summary>
        public int KmkId { get; set; }

        /// <summary>借方金額</summary>
        public decimal DrMoney { get; set; }

        /// <summary>貸方金額</summary>
        public decimal CrMoney { get; set; }

        /// <summary>複製</summary>
        public new BEFinancialStatementsRetroaction Clone()
        {
            // Casts the copy from base.Clone to this type. The explicit ICloneable.Clone forwards
            // here, so both entry points give the same result.
            return (BEFinancialStatementsRetroaction)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
