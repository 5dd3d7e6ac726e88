/*
 * Holds monthly totals for one target of a transfer calculation: prior-period balances, plus debit
 * and credit amounts with their tax. Money and TaxMoney are not stored. They are derived on each
 * read from the inherited DrCrMode, as that side's total minus the other side's. JournalClass and
 * Date are internal, so only code in the same assembly can set them. Copy and clone defer to the
 * base class.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 月次集計の集計対象情報。
    /// </summary>
    [Serializable()]
    public class BEInTranCalc : BECalcBase
    {
        #region プロパティ
        /// <summary>
        /// 振替種別を取得設定します。
        /// </summary>
        [ToStringParameter()]
        public InTranType InTranType { get; set; }

        /// <summary>
        /// 前期までの残高を取得設定します。
        /// </summary>
        [ToStringParameter()]
        public Decimal ZenZanMoney { get; set; }

        /// <summary>
        /// 前期までの消費税の残高を取得設定します。
        /// </summary>
        [ToStringParameter()]
        public Decimal ZenZanTaxMoney { get; set; }

        /// <summary>
        /// 借方金額を取得設定します。
        /// </summary>
        [ToStringParameter()]
        public Decimal DrMoney { get; set; }

        /// <summary>
        /// 借方消費税を取得設定します。
        /// </summary>
        [ToStringParameter()]
        public Decimal DrTaxMoney { get; set; }

        /// <summary>
        /// 貸方金額を取得設定します。
        /// </summary>
        [ToStringParameter()]
        public Decimal CrMoney { get; set; }

        /// <summary>
        /// 貸方消費税を取得設定します。
        /// </summary>
        [ToStringParameter()]
        public Decimal CrTaxMoney { get; set; }

        /// <summary>
        /// 金額を取得設定（読取専用）します。
        /// </summary>
        [ToStringParameter()]
        public Decimal Money
        {
            get
            {
                // Example: DrMoney 1000 and CrMoney 300 give 700 when DrCrMode is Dr and -700 when
                // it is Cr. Any other mode throws, so DrCrMode must be set before Money is read.
                switch (DrCrMode)
                {
                    case DrCrMode.Dr:
                        return DrMoney - CrMoney;
                    case DrCrMode.Cr:
                        return CrMoney - DrMoney;
                    default:
                        throw new InvalidOperationException("貸借区分が不正です。");
                }
            }
        }

        /// <summary>
        /// 消費税を取得設定（読取専用）します。
        /// </summary>
        [ToStringParameter()]
        public Decimal TaxMoney
        {
            get
            {
                // Tax follows the same rule: DrTaxMoney 80 and CrTaxMoney 20 give 60 on the Dr
                // side and -60 on the Cr side.
                switch (DrCrMode)
                {
                    case DrCrMode.Dr:
                        return DrTaxMoney - CrTaxMoney;
                    case DrCrMode.Cr:
                        return CrTaxMoney - DrTaxMoney;
                    default:
                        throw new InvalidOperationException("貸借区分が不正です。");
                }
            }
        }

        /// <summary>
        /// 振替仕訳種別を取得設定します。
        /// </summary>
        internal JournalClass JournalClass { get; set; }

        /// <summary>
        /// 振替取引日を取得設定します。
        /// </summary>
        internal TORMETO.BaseFramework.IntDate Date { get; set; }
        #endregion プロパティ

        #region クローン
        public void CopyTo(BEInTranCalc obj)
        {
            base.CopyTo(obj);
        }
        public new BEInTranCalc Clone()
        {
            return (BEInTranCalc)base.Clone();
        }
        #endregion
    }
}
