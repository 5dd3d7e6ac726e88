/*
 * Holds the print conditions of the shipment detail list. These are the date and slip-number
 * ranges, the key items, output switches for columns, and print and frame widths in half-width
 * digits. Key2 drives the layout: InjiTypeSyohin is recomputed from it on every read, and
 * CanUseDenkei is its negation. Changing Key2 therefore switches between the product layout and
 * the destination layout with its slip totals.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 出荷明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES2300Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>コンストラクタ。集計項目１は「なし」、集計項目２は出荷先別から始めます。</summary>
        public BES2300Condition()
        {
            // New conditions start with no Key1 grouping and destinations as Key2. This gives the
            // destination layout with slip totals until Key2 is changed.
            this.Key1 = KomokuID.None;
            this.Key2 = KomokuID.Syukasaki;
        }

        /// <summary>出荷日（開始）</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>出荷日（終了）</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>伝票No（開始。0 は指定なし）</summary>
        public int CalcNoFrom { get; set; }

        /// <summary>伝票No（終了。0 は指定なし）</summary>
        public int CalcNoTo { get; set; }

        /// <summary>出力の種類</summary>
        public OutputCategoryType OutputCategoryType { get; set; }

        /// <summary>商品別の様式（集計項目２が商品またはロット）なら true。出荷先別の様式なら false</summary>
        public bool InjiTypeSyohin
        {
            // This set is Syohin, Lot and LotLimit, unlike the base property. It hides rather than
            // overrides the base property, so code holding a BEPelrinixConditionBase reference
            // gets the base's test instead.
            get { return this.Key2 == KomokuID.Syohin || this.Key2 == KomokuID.Lot || this.Key2 == KomokuID.LotLimit; }
        }

        /// <summary>伝票計を使う（出荷先別の様式）なら true。伝票計の行は合計（金額＋消費税）を出します</summary>
        public bool CanUseDenkei
        {
            // Example: Key2 = Lot makes InjiTypeSyohin true and this false, so no slip-total rows
            // are used.
            get { return !this.InjiTypeSyohin; }
        }

        /// <summary>部門・担当者を出力するなら true</summary>
        public bool IsBmnTan { get; set; }

        /// <summary>倉庫を出力するなら true</summary>
        public bool IsSoko { get; set; }

        /// <summary>商品コードを出力するなら true</summary>
        public bool IsScd { get; set; }

        /// <summary>ロットNoを出力するなら true</summary>
        public bool IsLotNo { get; set; }

        /// <summary>有効期限を出力するなら true</summary>
        public bool IsLotYukoKigen { get; set; }

        /// <summary>入数・箱数を出力するなら true</summary>
        public bool IsIriHako { get; set; }

        /// <summary>単位を出力するなら true</summary>
        public bool IsTani { get; set; }

        /// <summary>金額を出力するなら true（伝票計・キーの計・期間合計の金額行も出します）</summary>
        public bool IsKingaku { get; set; } = true;

        /// <summary>備考を出力するなら true</summary>
        public bool IsBiko { get; set; }

        /// <summary>商品名２を出力するなら true</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>規格・型番を出力するなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>カラーを出力するなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出力するなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>プロジェクトを出力するなら true</summary>
        public bool IsProject { get; set; }

        /// <summary>出荷先の名前の印字桁数（半角の桁数。印字桁数の画面で変えます）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 30;

        /// <summary>商品名の印字桁数</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 30;

        /// <summary>商品名２の印字桁数</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 30;

        /// <summary>規格・型番の印字桁数</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>出荷先の名前の枠の桁数</summary>
        public int TorihikisakiWidthDigits { get; set; } = 30;

        /// <summary>商品名の枠の桁数</summary>
        public int SyohinMeiWidthDigits { get; set; } = 30;

        /// <summary>複製します。</summary>
        public new BES2300Condition Clone()
        {
            // Hides the base Clone with a typed result, so callers get a BES2300Condition without
            // casting.
            return (BES2300Condition)base.Clone();
        }
    }
}
