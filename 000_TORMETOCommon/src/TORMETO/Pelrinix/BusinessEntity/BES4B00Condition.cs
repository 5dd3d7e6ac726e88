/*
 * Holds the print conditions for the purchase summary: the purchase-date range, the
 * department-group selection, the tax and supplier modes, switches for which payment kinds are
 * counted and which amount columns and product attributes are shown, and the display and print
 * widths for names. The grouping keys Key1 to Key3 come from BEPelrinixConditionBase, and the
 * constructor only moves Key3 to the date item. The read-only properties re-read the keys on every
 * get, so they always reflect the keys as last set. InjiTypeSyohin tells whether any key is the
 * product item, the three lot properties share IsLotKey, and Clone returns a typed copy.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入集計表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES4B00Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>既定の列のキー３は画面の候補の先頭（日付）です。</summary>
        public BES4B00Condition()
        {
            // Only Key3 is changed here; Key1 and Key2 keep what the base constructor gave them.
            // The property initializers above, such as the payment-kind switches set to true, have
            // already run before this body.
            this.Key3 = KomokuID.Day;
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

        /// <summary>伝区ごとに集計するなら true（伝区計なら false）</summary>
        public bool IsDenkuGoto { get; set; }

        /// <summary>掛買を集計するなら true</summary>
        public bool IsKakeGai { get; set; } = true;

        /// <summary>現金を集計するなら true</summary>
        public bool IsGenkin { get; set; } = true;

        /// <summary>カードを集計するなら true</summary>
        public bool IsCard { get; set; } = true;

        /// <summary>その他を集計するなら true</summary>
        public bool IsOther { get; set; } = true;

        /// <summary>内製を集計するなら true</summary>
        public bool IsNaisei { get; set; } = true;

        /// <summary>契約を集計するなら true</summary>
        public bool IsKeiyaku { get; set; } = true;

        /// <summary>仕入を出すなら true</summary>
        public bool IsShire { get; set; } = true;

        /// <summary>入荷数を出すなら true</summary>
        public bool IsNyukaSu { get; set; } = true;

        /// <summary>返品を出すなら true</summary>
        public bool IsHenpin { get; set; }

        /// <summary>返品数を出すなら true</summary>
        public bool IsHenpinSu { get; set; }

        /// <summary>訂正・値引を出すなら true</summary>
        public bool IsTeiseiNebiki { get; set; }

        /// <summary>雑仕入を出すなら true</summary>
        public bool IsZatsuShire { get; set; }

        /// <summary>純仕入高を出すなら true</summary>
        public bool IsJunShire { get; set; } = true;

        /// <summary>純仕入数を出すなら true</summary>
        public bool IsJunShireSu { get; set; }

        /// <summary>諸雑費を出すなら true</summary>
        public bool IsSyozapi { get; set; }

        /// <summary>取引合計を出すなら true</summary>
        public bool IsTorihikiGokei { get; set; }

        /// <summary>平均単価を出すなら true</summary>
        public bool IsHeikinTanka { get; set; }

        /// <summary>消費税を出すなら true</summary>
        public bool IsSyohizei { get; set; }

        /// <summary>商品項目１を出すなら true</summary>
        public bool IsSyohinKomoku1 { get; set; }

        /// <summary>商品項目２を出すなら true</summary>
        public bool IsSyohinKomoku2 { get; set; }

        /// <summary>商品項目３を出すなら true</summary>
        public bool IsSyohinKomoku3 { get; set; }

        /// <summary>仕入項目１を出すなら true</summary>
        public bool IsShireKomoku1 { get; set; }

        /// <summary>仕入項目２を出すなら true</summary>
        public bool IsShireKomoku2 { get; set; }

        /// <summary>仕入項目３を出すなら true</summary>
        public bool IsShireKomoku3 { get; set; }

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

        /// <summary>表示桁数（Chokusosaki）</summary>
        public int ChokusosakiDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Chokusosaki）</summary>
        public int ChokusosakiWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（Key3KikakuKataban）</summary>
        public int Key3KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>印字桁数（Key3KikakuKataban）</summary>
        public int Key3KikakuKatabanWidthDigits { get; set; } = 20;

        /// <summary>表示桁数（KikakuKataban）</summary>
        public int KikakuKatabanDisplayDigits { get; set; } = 20;

        /// <summary>表示桁数（Project）</summary>
        public int ProjectDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Project）</summary>
        public int ProjectWidthDigits { get; set; } = 40;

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

        /// <summary>商品版（キーのどれかが商品で、数量を出す）なら true</summary>
        public override bool InjiTypeSyohin
        {
            // Returns true when any of the three keys equals KomokuID.Syohin. For example, Key1
            // None, Key2 Syohin and Key3 Day gives true, which selects the product layout with
            // quantity columns. Because this is an override, base-class code that reads
            // InjiTypeSyohin gets this three-key test.
            get { return this.Key1 == KomokuID.Syohin || this.Key2 == KomokuID.Syohin || this.Key3 == KomokuID.Syohin; }
        }

        /// <summary>キー１がロット（ロットNo・有効期限）なら true</summary>
        public bool Key1ContainsLotKey
        {
            // Recomputed from Key1 on each read; it turns true once Key1 is set to LOT_NO or
            // LOT_YUKOKIGEN.
            get { return IsLotKey(this.Key1); }
        }

        /// <summary>キー２がロットなら true</summary>
        public bool Key2ContainsLotKey
        {
            // Same test applied to Key2, the heading key.
            get { return IsLotKey(this.Key2); }
        }

        /// <summary>キー３がロットなら true</summary>
        public bool Key3ContainsLotKey
        {
            // Same test applied to Key3, the key each detail row is grouped by.
            get { return IsLotKey(this.Key3); }
        }

        /// <summary>
        /// The single place that decides what counts as a lot key. All three KeyNContainsLotKey
        /// properties call it, so adding another lot item here changes all of them together.
        /// </summary>
        private static bool IsLotKey(KomokuID key)
        {
            // Both the lot number and the lot expiry count as lot keys; any other item, including
            // None, gives false.
            return key == KomokuID.LOT_NO || key == KomokuID.LOT_YUKOKIGEN;
        }

        /// <summary>複製を返します。</summary>
        public new BES4B00Condition Clone()
        {
            // The new modifier hides the base Clone, so a caller holding a BEPelrinixConditionBase
            // reference gets the base method and its return type. The cast only narrows the base
            // result to this condition.
            return (BES4B00Condition)base.Clone();
        }
    }
}
