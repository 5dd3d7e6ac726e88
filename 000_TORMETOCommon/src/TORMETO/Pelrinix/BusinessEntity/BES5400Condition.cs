/*
 * Carries the options for printing the payment schedule: the payment-date range, how amounts are
 * shown, whether to add tax-rate breakdowns, which of the six payment types to print, the
 * department group and the name widths. The six type flags start true, so a new condition prints
 * every type until a caller clears some. Both digit widths start at 40.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払予定表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES5400Condition : BEPelrinixConditionBase, IPaymentKindCondition
    {
        /// <summary>支払予定日の範囲の始め</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>支払予定日の範囲の終わり</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>支払額の表示（支払種別ごとの列・支払予定額の列）</summary>
        public PaymentsDisplayType KingakuDisplayType { get; set; }

        /// <summary>税率ごとの内訳を出すなら true</summary>
        public bool IsZeiritsuUchiwake { get; set; }

        /// <summary>現金を出すなら true</summary>
        public bool IsGenkin { get; set; } = true;

        /// <summary>小切手を出すなら true</summary>
        public bool IsKogite { get; set; } = true;

        /// <summary>振込を出すなら true</summary>
        public bool IsFurikomi { get; set; } = true;

        /// <summary>手形を出すなら true</summary>
        public bool IsTegata { get; set; } = true;

        /// <summary>相殺を出すなら true</summary>
        public bool IsSosai { get; set; } = true;

        /// <summary>電子記録債務を出すなら true</summary>
        public bool IsDensai { get; set; } = true;

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>表示桁数（Torihikisaki）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Torihikisaki）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>複製を返します。</summary>
        public new BES5400Condition Clone()
        {
            // The new Clone hides the base method and casts its result, so a caller holding a
            // BES5400Condition gets a typed copy without a cast of its own.
            return (BES5400Condition)base.Clone();
        }
    }
}
