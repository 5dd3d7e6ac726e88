/*
 * Holds the balance-list print options. A new instance asks for three settled periods per payee
 * (Rireki3), leaves out payees with neither balance nor activity, and sets both name widths to 40.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払残高一覧表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES5500Condition : BEPelrinixConditionBase
    {
        /// <summary>支払先ごとに出す精算済みの期間の数</summary>
        public OutPutRireki OutPutRireki { get; set; } = OutPutRireki.Rireki3;

        /// <summary>残高も取引もない支払先も出すなら true</summary>
        public bool IsNothingRMS { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>表示桁数（Torihikisaki）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Torihikisaki）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>複製を返します。</summary>
        public new BES5500Condition Clone()
        {
            // The cast throws if the base copy is of another type.
            return (BES5500Condition)base.Clone();
        }
    }
}
