/*
 * Holds the print conditions for the unpaid sales detail report: the sales-date range, the
 * department group, a set of output switches, how consumption tax is shown, and the print widths
 * of the product and spec columns.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 未入金売上明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH6C00Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>
        /// BumonGroup has no initializer here, so it starts as null, unlike in BEH6F00Condition
        /// where it starts as an empty string.
        /// </summary>
        public string BumonGroup { get; set; }

        public int BumonGroupId { get; set; }

        /// <summary>売上日（開始）</summary>
        public IntDate CalcDateFrom { get; set; } = IntDate.None;

        /// <summary>売上日（終了）</summary>
        public IntDate CalcDateTo { get; set; } = IntDate.None;

        /// <summary>
        /// The Is… switches have no initializer and so start false; of the widths, spec starts at
        /// 20 and the three product-name widths start at 30.
        /// </summary>
        public bool IsBiko { get; set; }

        public bool IsBumon { get; set; }

        public bool IsColor { get; set; }

        /// <summary>売上伝票の合計金額を出力するなら true</summary>
        public bool IsGokeiKingaku { get; set; }

        public bool IsIrisu { get; set; }

        public bool IsKikaku { get; set; }

        /// <summary>納入先順に出力するなら true</summary>
        public bool IsNonyusakiJun { get; set; }

        /// <summary>入金済みの伝票も出力するなら true</summary>
        public bool IsNyukinZumi { get; set; }

        public bool IsScd { get; set; }

        public bool IsSeikyubi { get; set; }

        public bool IsSize { get; set; }

        public bool IsSyohinMei2 { get; set; }

        public bool IsTani { get; set; }

        public bool IsTanto { get; set; }

        /// <summary>規格・型番の印字桁数（半角の桁数）</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>消費税の出し方（伝票ごと・期間でまとめて・内税）</summary>
        public ZeiOutputType OutputSyohizei { get; set; }

        /// <summary>商品名２の印字桁数（半角の桁数）</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 30;

        /// <summary>商品名の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 30;

        /// <summary>商品名の枠の桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int SyohinMeiWidthDigits { get; set; } = 30;

        /// <summary>複製を返します。</summary>
        public new BEH6C00Condition Clone()
        {
            // Hides the base Clone so callers get a BEH6C00Condition; the cast throws if the base
            // returns an object of another type.
            return (BEH6C00Condition)base.Clone();
        }
    }
}
