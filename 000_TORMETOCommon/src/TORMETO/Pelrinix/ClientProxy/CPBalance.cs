/*
 * Client proxy for the balance reports. CalculateOutput copies the condition and runs BCBalance
 * through the base Invoke. LoadPelrinixApp makes sure the report always has at least one saved
 * condition to work with.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 残高表（仮受金・前受金・前払金の残高表）のクライアントプロキシです。
    /// </summary>
    public class CPBalance : CPPelrinixBase
    {
        /// <summary>
        /// 残高表の行を計算します。条件は集計条件の部分を写したものをビジネスコンポーネントに渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEBalance>> CalculateOutput(string callerId, BEBalanceCondition condition)
        {
            // CopyTo fills a fresh condition, so the business component never receives the
            // caller's object.
            BEBalanceCondition target = new BEBalanceCondition();
            condition.CopyTo(target);
            // The lambda captures the copy, not the caller's condition.
            return this.Invoke(callerId, () => new BCBalance().CalculateOutput(target));
        }

        /// <summary>
        /// 帳票の保存条件を読みます。保存がなければ、空の保存条件を一つ返します（残高表はいつも一つの条件を使います）。
        /// </summary>
        public override BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId)
        {
            BusinessEntityResult<List<BEAMC>> result = base.LoadPelrinixApp(callerId);
            // Only a successful result with a null or empty list is filled in. Errors pass through
            // unchanged.
            if (result.Status == BusinessStatus.Ok && (result.Target == null || result.Target.Count == 0))
            {
                // The substitute is a blank condition numbered 0.
                result.Target = new List<BEAMC>() { new BEAMC() { ConditionNo = 0 } };
            }
            return result;
        }
    }
}
