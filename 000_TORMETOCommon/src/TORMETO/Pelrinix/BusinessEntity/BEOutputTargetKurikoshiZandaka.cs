/*
 * Supplies the carried-forward balance column (A) of a balance report, with the fixed name
 * KurikoshiZandaka and title 繰越残高.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高表の繰越残高（A）の列です。
    /// </summary>
    [Serializable]
    public class BEOutputTargetKurikoshiZandaka : IBalanceOutputTarget
    {

        /// <summary>列の名前</summary>
        public string Name { get { return "KurikoshiZandaka"; } }

        /// <summary>見出し</summary>
        public string Title { get { return "繰越残高"; } }

        /// <summary>行のこの列の金額を返します。</summary>
        public decimal GetValue(BEBalance balance)
        {
            // Returns the stored amount as is; a null balance throws NullReferenceException.
            return balance.KurikoshiZandaka;
        }
    }
}
