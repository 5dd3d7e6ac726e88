/*
 * Holds the conditions for printing customer address labels, on top of the shared label settings
 * in the base class. Customers are narrowed by billing period, with IsPrintedSeikyu limiting
 * output to those billed in it, by one of the five customer categories plus its code, by a code
 * range, and by up to twelve individually named codes. The period starts as IntDate.None and the
 * category kind as TokuisakiKubun1; every other member has no initializer, so the strings start
 * null rather than empty and the flags start false.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 宛名ラベル（得意先）の印刷条件です。タイトル１（H530001）は請求締日・主担当部門・得意先区分・得意先の範囲、
    /// タイトル２は検索項目１～５と得意先の個別指定で得意先を選びます（共通の項目は BEAtenaLabelConditionBase）。
    /// </summary>
    [Serializable]
    public class BEH5300Condition : BEAtenaLabelConditionBase
    {
        /// <summary>請求期間（開始）</summary>
        public IntDate SeikyuKikanFrom { get; set; } = IntDate.None;

        /// <summary>請求期間（終了）</summary>
        public IntDate SeikyuKikanTo { get; set; } = IntDate.None;

        /// <summary>請求期間に請求書を出した得意先だけを出すなら true</summary>
        public bool IsPrintedSeikyu { get; set; }

        /// <summary>得意先区分の種類（得意先区分１～５）</summary>
        public KomokuID SelectedTokuisakiKubun { get; set; } = KomokuID.TokuisakiKubun1;

        /// <summary>得意先区分コード</summary>
        public string TokuisakiKubun { get; set; }

        /// <summary>得意先コード（開始）</summary>
        public string TokuisakiFrom { get; set; }

        /// <summary>得意先コード（終了）</summary>
        public string TokuisakiTo { get; set; }

        /// <summary>請求先（自分が請求先の得意先）だけを出すなら true</summary>
        public bool OutputOnlySeikyu { get; set; }

        /// <summary>得意先の個別指定１</summary>
        public string TokuisakiKobetsu1 { get; set; }
        /// <summary>得意先の個別指定２</summary>
        public string TokuisakiKobetsu2 { get; set; }
        /// <summary>得意先の個別指定３</summary>
        public string TokuisakiKobetsu3 { get; set; }
        /// <summary>得意先の個別指定４</summary>
        public string TokuisakiKobetsu4 { get; set; }
        /// <summary>得意先の個別指定５</summary>
        public string TokuisakiKobetsu5 { get; set; }
        /// <summary>得意先の個別指定６</summary>
        public string TokuisakiKobetsu6 { get; set; }
        /// <summary>得意先の個別指定７</summary>
        public string TokuisakiKobetsu7 { get; set; }
        /// <summary>得意先の個別指定８</summary>
        public string TokuisakiKobetsu8 { get; set; }
        /// <summary>得意先の個別指定９</summary>
        public string TokuisakiKobetsu9 { get; set; }
        /// <summary>得意先の個別指定１０</summary>
        public string TokuisakiKobetsu10 { get; set; }
        /// <summary>得意先の個別指定１１</summary>
        public string TokuisakiKobetsu11 { get; set; }
        /// <summary>得意先の個別指定１２</summary>
        public string TokuisakiKobetsu12 { get; set; }

        /// <summary>複製を返します。</summary>
        public new BEH5300Condition Clone()
        {
            // Shadowing Clone with `new` means only callers holding a BEH5300Condition reference
            // get this typed result. The cast throws InvalidCastException if the base method
            // returns an object of a different runtime type.
            return (BEH5300Condition)base.Clone();
        }
    }
}
