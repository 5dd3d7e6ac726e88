/*
 * Carries the settings a report run is given: order-date and number ranges, a bumon group
 * selection with its calc type, a large set of boolean switches, and digit counts for names and
 * kikaku text. Only the constructor, the two range checks and Clone hold logic. Every other member
 * is a plain property that starts at false, zero, or the initializer value shown. The constructor
 * fixes Key2 to KomokuID.Torihikisaki, and Clone returns a typed copy through the base class.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 受注明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH3200Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>既定のキー２は画面の候補の先頭（得意先）です（候補に「なし」はありません）。</summary>
        public BEH3200Condition()
        {
            // Runs after the base constructor and after every property initializer, so this
            // assignment replaces any Key2 default the base class sets.
            this.Key2 = KomokuID.Torihikisaki;
        }

        public string BumonGroup { get; set; }

        public BumonGroupCalcType BumonGroupCalc { get; set; }

        public int BumonGroupId { get; set; }

        public IntDate CalcDateFrom { get; set; }

        public IntDate CalcDateTo { get; set; }

        public int CalcNoFrom { get; set; }

        public int CalcNoTo { get; set; }

        public bool CanUseDenkei { get; set; }

        public bool IsArari { get; set; }

        public bool IsBaika { get; set; }

        public bool IsBaitan { get; set; }

        public bool IsBiko { get; set; }

        public bool IsBmnTan { get; set; }

        /// <summary>受注日の指定がなければ true</summary>
        public bool IsCalcDateEmpty
        {
            // Both ends must be empty for true. A half-open range, for example CalcDateFrom set
            // and CalcDateTo empty, returns false and counts as specified.
            get { return this.CalcDateFrom.IsEmpty() && this.CalcDateTo.IsEmpty(); }
        }

        public bool IsColor { get; set; }

        public bool IsGenka { get; set; }

        public bool IsGenkaZeiRitsu { get; set; }

        public bool IsGokei { get; set; }

        public bool IsHachuMark { get; set; }

        public bool IsHyo { get; set; }

        public bool IsIriHako { get; set; }

        public bool IsJucKingaku { get; set; }

        public bool IsJucNo2 { get; set; }

        public bool IsJucZandaka { get; set; }

        public bool IsJucZansu { get; set; }

        public bool IsKikaku { get; set; }

        public bool IsLotNo { get; set; }

        public bool IsLotYukoKigen { get; set; }

        public bool IsMno { get; set; }

        public bool IsNMark { get; set; }

        /// <summary>納期の指定がなければ true</summary>
        public bool IsNokiDateEmpty
        {
            // Same two-ended rule as IsCalcDateEmpty, applied to NokiDateFrom and NokiDateTo.
            get { return this.NokiDateFrom.IsEmpty() && this.NokiDateTo.IsEmpty(); }
        }

        public bool IsProject { get; set; }

        public bool IsRitu { get; set; }

        public bool IsSKomoku1 { get; set; }

        public bool IsSKomoku2 { get; set; }

        public bool IsSKomoku3 { get; set; }

        public bool IsScd { get; set; }

        public bool IsSize { get; set; }

        public bool IsSoko { get; set; }

        public bool IsSyohinMei2 { get; set; }

        public bool IsTani { get; set; }

        public bool IsTaniKubun { get; set; }

        public bool IsTaniKubun1JucZansu { get; set; }

        public bool IsTaniKubun1JuchusuTani { get; set; }

        public bool IsTekiyo { get; set; }

        public bool IsUKomoku1 { get; set; }

        public bool IsUKomoku2 { get; set; }

        public bool IsUKomoku3 { get; set; }

        public bool IsYms { get; set; }

        public bool IsZei { get; set; }

        public bool IsZeiRitsu { get; set; }

        public bool IsZeiRitsuBetsuUchiwake { get; set; }

        public bool IsZeikomiGenkaMark { get; set; }

        public bool IsZeikomiKingakuMark { get; set; }

        /// <summary>
        /// Property initializers give 20 here and 30 for the name digit counts below, so a new
        /// instance starts at these values rather than at zero.
        /// </summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        public IntDate NokiDateFrom { get; set; }

        public IntDate NokiDateTo { get; set; }

        public AcceptOrderType OutputOrderType { get; set; }

        public int SyohinMei2DisplayDigits { get; set; } = 30;

        public int SyohinMeiDisplayDigits { get; set; } = 30;

        public int SyohinMeiWidthDigits { get; set; } = 30;

        public int TorihikisakiDisplayDigits { get; set; } = 30;

        public int TorihikisakiWidthDigits { get; set; } = 30;

        /// <summary>複製を返します。</summary>
        public new BEH3200Condition Clone()
        {
            // Declared with new, so it hides the base Clone rather than overriding it: a call
            // through a base-typed reference runs the base method and gets the untyped result. The
            // cast throws InvalidCastException if base.Clone returns any other runtime type.
            return (BEH3200Condition)base.Clone();
        }
    }
}
