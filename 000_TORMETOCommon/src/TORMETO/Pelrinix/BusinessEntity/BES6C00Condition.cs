/*
 * Holds the print conditions of the spot and customer check list. These cover the purchase-date
 * range, the department group (kept as both an ID and a code), ordering by arrival destination,
 * and whether paid slips are included. A set of flags switches individual columns on or off. It
 * implements IKikakuColorSizeCondition, so it can be passed wherever that interface is expected.
 * The print widths default to 30 half-width digits for the item name, its frame and item name 2,
 * and to 20 for spec and model. All flags start false and BumonGroup starts null.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// スポット／得意先別チェックリストの印刷条件です。
    /// </summary>
    [Serializable]
    public class BES6C00Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>仕入日（開始）</summary>
        public IntDate CalcDateFrom { get; set; } = IntDate.None;

        /// <summary>仕入日（終了）</summary>
        public IntDate CalcDateTo { get; set; } = IntDate.None;

        /// <summary>部門グループのID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループのコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>入荷先順に出力するなら true</summary>
        public bool IsNyukasakiJun { get; set; }

        /// <summary>支払済の伝票も出力するなら true</summary>
        public bool IsShiharaiZumi { get; set; }

        /// <summary>合計金額を出力するなら true</summary>
        public bool IsGokeiKingaku { get; set; }

        /// <summary>消費税の出力</summary>
        public ZeiOutputType OutputSyohizei { get; set; }

        /// <summary>商品コードを出力するなら true</summary>
        public bool IsScd { get; set; }

        /// <summary>商品名２を出力するなら true</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>規格・型番を出力するなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>カラーを出力するなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出力するなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>入数・箱数を出力するなら true</summary>
        public bool IsIrisu { get; set; }

        /// <summary>単位を出力するなら true</summary>
        public bool IsTani { get; set; }

        /// <summary>部門を出力するなら true</summary>
        public bool IsBumon { get; set; }

        /// <summary>担当者を出力するなら true</summary>
        public bool IsTanto { get; set; }

        /// <summary>精算日を出力するなら true</summary>
        public bool IsSeisanbi { get; set; }

        /// <summary>備考を出力するなら true</summary>
        public bool IsBiko { get; set; }

        /// <summary>商品名の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 30;

        /// <summary>商品名の枠の桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int SyohinMeiWidthDigits { get; set; } = 30;

        /// <summary>商品名２の印字桁数（半角の桁数）</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 30;

        /// <summary>規格・型番の印字桁数（半角の桁数）</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>複製します。</summary>
        public new BES6C00Condition Clone()
        {
            // Hides the base Clone with a typed result, so callers need no cast. A call through a
            // BEPelrinixConditionBase reference still gets the base version, and the cast assumes
            // base.Clone keeps this runtime type.
            return (BES6C00Condition)base.Clone();
        }
    }
}
