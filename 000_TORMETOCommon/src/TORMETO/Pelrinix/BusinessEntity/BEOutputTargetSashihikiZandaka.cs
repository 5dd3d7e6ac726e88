/*
 * Supplies the net balance column (A + B − C) of a balance report, with the fixed name
 * SashihikiZandaka and title 差引残高.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 残高表の差引残高（A＋B－C）の列です。
    /// </summary>
    [Serializable]
    public class BEOutputTargetSashihikiZandaka : IBalanceOutputTarget
    {

        /// <summary>列の名前</summary>
        public string Name { get { return "SashihikiZandaka"; } }

        /// <summary>見出し</summary>
        public string Title { get { return "差引残高"; } }

        /// <summary>行のこの列の金額を返します。</summary>
        public decimal GetValue(BEBalance balance)
        {
            // Returns the stored SashihikiZandaka; the A + B − C figure is not computed from the
            // other columns here.
            return balance.SashihikiZandaka;
        }
    }
}
