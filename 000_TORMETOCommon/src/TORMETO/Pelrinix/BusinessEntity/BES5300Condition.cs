/*
 * Extends the address-label condition for suppliers. It adds a settlement period, a flag that
 * limits output to suppliers paid in that period, a supplier class choice and class code, a code
 * range, a payees-only flag, and twelve single-supplier picks. The period starts as IntDate.None
 * and the class choice as ShiresakiKubun1, while the string fields start as null. The twelve picks
 * are separate properties, not a list, so code that reads or clears them must name each one from
 * ShiresakiKobetsu1 to ShiresakiKobetsu12.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 宛名ラベル（仕入先）の印刷条件です。タイトル１（S530001）は支払締日・主担当部門・仕入先区分・仕入先の範囲、
    /// タイトル２は検索項目１～５と仕入先の個別指定で仕入先を選びます（共通の項目は BEAtenaLabelConditionBase）。
    /// </summary>
    [Serializable]
    public class BES5300Condition : BEAtenaLabelConditionBase
    {
        /// <summary>精算期間（開始）</summary>
        public IntDate SeisanKikanFrom { get; set; } = IntDate.None;

        /// <summary>精算期間（終了）</summary>
        public IntDate SeisanKikanTo { get; set; } = IntDate.None;

        /// <summary>精算期間に支払のあった仕入先だけを出すなら true</summary>
        public bool IsPrintedShiharai { get; set; }

        /// <summary>仕入先区分の種類（仕入先区分１～５）</summary>
        public KomokuID SelectedShiresakiKubun { get; set; } = KomokuID.ShiresakiKubun1;

        /// <summary>仕入先区分コード</summary>
        public string ShiresakiKubun { get; set; }

        /// <summary>仕入先コード（開始）</summary>
        public string ShiresakiFrom { get; set; }

        /// <summary>仕入先コード（終了）</summary>
        public string ShiresakiTo { get; set; }

        /// <summary>支払先（自分が支払先の仕入先）だけを出すなら true</summary>
        public bool OutputOnlyShiharai { get; set; }

        /// <summary>仕入先の個別指定１</summary>
        public string ShiresakiKobetsu1 { get; set; }
        /// <summary>仕入先の個別指定２</summary>
        public string ShiresakiKobetsu2 { get; set; }
        /// <summary>仕入先の個別指定３</summary>
        public string ShiresakiKobetsu3 { get; set; }
        /// <summary>仕入先の個別指定４</summary>
        public string ShiresakiKobetsu4 { get; set; }
        /// <summary>仕入先の個別指定５</summary>
        public string ShiresakiKobetsu5 { get; set; }
        /// <summary>仕入先の個別指定６</summary>
        public string ShiresakiKobetsu6 { get; set; }
        /// <summary>仕入先の個別指定７</summary>
        public string ShiresakiKobetsu7 { get; set; }
        /// <summary>仕入先の個別指定８</summary>
        public string ShiresakiKobetsu8 { get; set; }
        /// <summary>仕入先の個別指定９</summary>
        public string ShiresakiKobetsu9 { get; set; }
        /// <summary>仕入先の個別指定１０</summary>
        public string ShiresakiKobetsu10 { get; set; }
        /// <summary>仕入先の個別指定１１</summary>
        public string ShiresakiKobetsu11 { get; set; }
        /// <summary>仕入先の個別指定１２</summary>
        public string ShiresakiKobetsu12 { get; set; }

        /// <summary>複製を返します。</summary>
        public new BES5300Condition Clone()
        {
            // new hides the base Clone, and the cast throws InvalidCastException if base.Clone
            // returns another type.
            return (BES5300Condition)base.Clone();
        }
    }
}
