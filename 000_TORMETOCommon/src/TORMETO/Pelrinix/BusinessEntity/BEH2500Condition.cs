/*
 * Holds the print conditions for the quotation detail report: date and number ranges,
 * department-group settings, the three status filters, and many column flags and digit counts.
 * Only IsCancel, IsGokei, IsPledge and IsUnpledge start true; every other flag, CanUseDenkei
 * included, starts false.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH2500Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        public string BumonGroup { get; set; }

        public BumonGroupCalcType BumonGroupCalc { get; set; }

        public int BumonGroupId { get; set; }

        public IntDate CalcDateFrom { get; set; }

        public IntDate CalcDateTo { get; set; }

        public int CalcNoFrom { get; set; }

        public int CalcNoTo { get; set; }

        public bool CanUseDenkei { get; set; }

        /// <summary>商品別（別明細項目・キー２が商品）で出すなら true（得意先別なら false）</summary>
        public override bool InjiTypeSyohin
        {
            // Computed from the inherited Key2 on each read and has no setter, so setting Key2 to
            // KomokuID.Syohin turns it true. Because it overrides the base member, code holding a
            // base-class reference gets this result too.
            get { return this.Key2 == KomokuID.Syohin; }
        }

        public bool IsArari { get; set; }

        public bool IsBaika { get; set; }

        public bool IsBaitan { get; set; }

        public bool IsBiko { get; set; }

        public bool IsBmnTan { get; set; }

        public bool IsCancel { get; set; } = true;

        public bool IsColor { get; set; }

        public bool IsGenka { get; set; }

        public bool IsGenkaZeiRitsu { get; set; }

        public bool IsGokei { get; set; } = true;

        public bool IsHyo { get; set; }

        public bool IsIriHako { get; set; }

        public bool IsKeteibi { get; set; }

        public bool IsKikaku { get; set; }

        public bool IsMitNo2 { get; set; }

        public bool IsPledge { get; set; } = true;

        public bool IsProject { get; set; }

        public bool IsRitsu { get; set; }

        public bool IsSKomoku1 { get; set; }

        public bool IsSKomoku2 { get; set; }

        public bool IsSKomoku3 { get; set; }

        public bool IsScd { get; set; }

        public bool IsSize { get; set; }

        public bool IsSoko { get; set; }

        public bool IsSyohinMei2 { get; set; }

        public bool IsTani { get; set; }

        public bool IsTaniKubun { get; set; }

        public bool IsTaniKubun1SuryoTani { get; set; }

        public bool IsUKomoku1 { get; set; }

        public bool IsUKomoku2 { get; set; }

        public bool IsUKomoku3 { get; set; }

        public bool IsUnpledge { get; set; } = true;

        public bool IsYoken { get; set; }

        public bool IsZei { get; set; }

        public bool IsZeiRitsu { get; set; }

        public bool IsZeiRitsuBetsuUchiwake { get; set; }

        public bool IsZeikomiGenkaMark { get; set; }

        public bool IsZeikomiKingakuMark { get; set; }

        /// <summary>
        /// Digit counts start at 20 for KikakuKataban and at 30 for the product-name and customer
        /// columns, for both the display and the print widths.
        /// </summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        public int SyohinMei2DisplayDigits { get; set; } = 30;

        public int SyohinMeiDisplayDigits { get; set; } = 30;

        public int SyohinMeiWidthDigits { get; set; } = 30;

        public int TorihikisakiDisplayDigits { get; set; } = 30;

        public int TorihikisakiWidthDigits { get; set; } = 30;

        /// <summary>複製を返します。</summary>
        public new BEH2500Condition Clone()
        {
            // Gives a typed copy through the base Clone. The new modifier hides the base method,
            // and the cast throws InvalidCastException if the copy is of another type.
            return (BEH2500Condition)base.Clone();
        }
    }
}
