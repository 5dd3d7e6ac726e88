/*
 * FindOrder clones the S3800 condition and has a new BCS3800 read the matching order slips from
 * that clone through the inherited Invoke, keyed by the caller id.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 注文書（S3800）のクライアントプロキシです（発注伝票の読み出し、保存条件の読み書き）。
    /// </summary>
    public class CPS3800 : CPPelrinixBase
    {
        /// <summary>
        /// 条件の発注伝票を注文書にして読みます。条件はビジネスコンポーネントに複製して渡します（注文書の印字の設定は選ぶ条件に使いません）。
        /// </summary>
        public virtual BusinessEntityResult<List<BEOrder>> FindOrder(string callerId, BES3800Condition condition, BEOrderCondition orderCondition)
        {
            // Clone's result is cast back to BES3800Condition, so any other runtime type throws
            // InvalidCastException here, before Invoke runs.
            BES3800Condition target = (BES3800Condition)condition.Clone();
            return this.Invoke(callerId, () => new BCS3800().FindOrder(target));
        }
    }
}
