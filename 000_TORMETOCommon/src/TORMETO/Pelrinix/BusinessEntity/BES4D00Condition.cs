/*
 * Holds the print conditions for the purchase matrix, where key 1 and key 2 form the rows and the
 * values of key 3 form the columns. The conditions cover the date range, department group, tax and
 * supplier modes, amount unit and digit count, payment-kind switches, which bands and product
 * attributes to show, and name widths. The constructor sets the three starting keys. TaniEditType
 * turns the amount unit into a screen edit style, and CheckSyohin decides which items carry
 * quantities. Clone returns a typed copy.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入行列表の印刷条件です。キー１・キー２で行を、キー３の値で列を作ります。
    /// </summary>
    [Serializable]
    public class BES4D00Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>
        /// 既定のキーは画面の候補の先頭です（キー１はなし、キー２は集計科目、列のキー３は主担当者）。
        /// </summary>
        public BES4D00Condition()
        {
            // Key1 starts at KomokuID.Nothing, a different member from the None used as the
            // starting key in the ranking condition.
            this.Key1 = KomokuID.Nothing;
            // Rows are grouped by the aggregation-account item until the caller changes Key2.
            this.Key2 = KomokuID.ShukeiKamoku;
            // Columns start from the main-person-in-charge item, one column per value of that key.
            this.Key3 = KomokuID.SyuTantosha;
        }

        /// <summary>仕入日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>仕入日の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループの集計方法</summary>
        public BumonGroupCalcType BumonGroupCalc { get; set; }

        /// <summary>金額を税込・税抜のどちらで出すか</summary>
        public InKomiFlg InKomiFlg { get; set; }

        /// <summary>仕入先を仕入先・支払先のどちらで集計するか</summary>
        public InShireFlg InShireFlg { get; set; }

        /// <summary>集計する科目（仕入・仕入以外・両方を科目別に）</summary>
        public KmkFlg KmkFlg { get; set; }

        /// <summary>金額の出力単位</summary>
        public KingakuOutputTani OutputTani { get; set; }

        /// <summary>金額の出力桁数</summary>
        public KingakuOutputKeta OutputKeta { get; set; } = KingakuOutputKeta.Okuijo;

        /// <summary>画面での金額の編集方法（千円単位なら千円、そうでなければ桁区切り）</summary>
        public NumericEditType TaniEditType
        {
            // Recomputed from OutputTani on every read. Thousands maps to
            // NumericEditType.Thousands; any other unit maps to Normal.
            get { return this.OutputTani == KingakuOutputTani.Thousands ? NumericEditType.Thousands : NumericEditType.Normal; }
        }

        /// <summary>伝区ごとに集計するなら true（伝区計なら false）</summary>
        public bool IsDenkuGoto { get; set; }

        /// <summary>掛買を集計するなら true</summary>
        public bool IsKakekai { get; set; } = true;

        /// <summary>現金を集計するなら true</summary>
        public bool IsGenkin { get; set; } = true;

        /// <summary>カードを集計するなら true</summary>
        public bool IsCard { get; set; } = true;

        /// <summary>その他を集計するなら true</summary>
        public bool IsSonota { get; set; } = true;

        /// <summary>内製を集計するなら true</summary>
        public bool IsNaisei { get; set; } = true;

        /// <summary>契約を集計するなら true</summary>
        public bool IsKeiyaku { get; set; } = true;

        /// <summary>数量の段を出すなら true</summary>
        public bool IsSuryo { get; set; } = true;

        /// <summary>仕入金額の段を出すなら true</summary>
        public bool IsShire { get; set; } = true;

        /// <summary>商品コードを出すなら true</summary>
        public bool IsScd { get; set; } = true;

        /// <summary>商品名２を出すなら true</summary>
        public bool IsSyohinMei2 { get; set; }

        /// <summary>規格・型番を出すなら true</summary>
        public bool IsKikaku { get; set; }

        /// <summary>色を出すなら true</summary>
        public bool IsColor { get; set; }

        /// <summary>サイズを出すなら true</summary>
        public bool IsSize { get; set; }

        /// <summary>表示桁数（Bumon）</summary>
        public int BumonDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Bumon）</summary>
        public int BumonWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（KikakuKataban）</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>印字桁数（Sonota）</summary>
        public int SonotaWidthDigits { get; set; } = 14;

        /// <summary>印字桁数（SyohinInfo）</summary>
        public int SyohinInfoWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（SyohinKubun）</summary>
        public int SyohinKubunDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（SyohinKubun）</summary>
        public int SyohinKubunWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（SyohinMei2）</summary>
        public int SyohinMei2DisplayDigits { get; set; } = 40;

        /// <summary>表示桁数（SyohinMei）</summary>
        public int SyohinMeiDisplayDigits { get; set; } = 40;

        /// <summary>表示桁数（Tantosya）</summary>
        public int TantosyaDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Tantosya）</summary>
        public int TantosyaWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（Tekiyo）</summary>
        public int TekiyoDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Tekiyo）</summary>
        public int TekiyoWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（Torihikisaki）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>表示桁数（TorihikisakiKubun）</summary>
        public int TorihikisakiKubunDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（TorihikisakiKubun）</summary>
        public int TorihikisakiKubunWidthDigits { get; set; } = 40;

        /// <summary>印字桁数（Torihikisaki）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>項目が商品（数量を持つ項目）なら true</summary>
        public override bool CheckSyohin(KomokuID key)
        {
            // Returns true, by plain equality, for the product item and for the five
            // product-classification items SyohinKubun1 to SyohinKubun5. For example, a key of
            // SyohinKubun3 counts as a product, while Bumon does not. Because this overrides the
            // base check, base-class code asking whether a key is a product uses this list.
            return key == KomokuID.Shohin || key == KomokuID.SyohinKubun1 || key == KomokuID.SyohinKubun2 || key == KomokuID.SyohinKubun3
                || key == KomokuID.SyohinKubun4 || key == KomokuID.SyohinKubun5;
        }

        /// <summary>複製を返します。</summary>
        public new BES4D00Condition Clone()
        {
            // The new modifier hides the base Clone, so the typed result comes only from calls
            // through a BES4D00Condition reference.
            return (BES4D00Condition)base.Clone();
        }
    }
}
