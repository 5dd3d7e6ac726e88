/*
 * Carries one budget-summary result: budget type, carried-forward amount and summed amount, on top
 * of BECalcBase. The CopyTo and Clone methods delegate to the base class and only give typed
 * signatures.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
	/// 予算の集計結果エンティティの名称です。
    /// </summary>
    [Serializable()]
    public class BEBudgetCalc : BECalcBase
    {
        /// <summary>
        /// 内容を他のオブジェクトに複写します。
        /// </summary>
        /// <param name="obj">複写先のオ ブジェクト</param>
        public void CopyTo(BEBudgetCalc obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 内容を複写したオブジェクトを返します。
        /// </summary>
        /// <returns>オブジェクト</returns>
        public new BEBudgetCalc Clone()
        {
            // new hides the base Clone; the cast relies on base.Clone returning a BEBudgetCalc.
            return (BEBudgetCalc)base.Clone();
        }

        #region プロパティ
        /// <summary>
        /// 予算区分を取得、設定します。
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameter()]
        public NpcBudgetType BudgetType
        {
            set;
            get;
        }

        /// <summary>
        /// 前回繰越金額を設定、取得します。
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameter()]
        public decimal ZenZanMoney
        {
            set;
            get;
        }

        /// <summary>
        /// 集計金額を設定、取得します。
        /// </summary>
        [TORMETO.BaseFramework.ToStringParameter()]
        public decimal Money
        {
            set;
            get;
        }
        #endregion

    }
}
