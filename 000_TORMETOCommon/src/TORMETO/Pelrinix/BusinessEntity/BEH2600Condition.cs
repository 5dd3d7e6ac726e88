/*
 * Holds the print conditions for the quotation summary report: a date range, department-group
 * settings, the tax-in or tax-out choice, column flags, and display and print digit counts. The
 * constructor sets the inherited Key3, and InjiTypeSyohin is read from that key, so Key3 alone
 * decides the quantity-versus-count mode. IsScd and the six contract, cancel and open-quotation
 * columns start true. The product-detail and item columns start false. Digit counts default to 40,
 * except 20 for KikakuKataban display and 14 for Sonota print.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積集計表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH2600Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>既定の列のキー３は画面の候補の先頭（得意先）です。</summary>
        public BEH2600Condition()
        {
            // Because Key3 starts as Tokuisaki, a new condition starts with InjiTypeSyohin false.
            // An object filled by binary deserialization does not run this constructor, so its
            // Key3 comes from the stored data instead.
            this.Key3 = KomokuID.Tokuisaki;
        }

        /// <summary>決定日（未決定の見積は見積日）の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>決定日（未決定の見積は見積日）の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループの集計方法</summary>
        public BumonGroupCalcType BumonGroupCalc { get; set; }

        /// <summary>金額を税込・税抜のどちらで出すか</summary>
        public InKomiFlg InKomiFlg { get; set; }

        /// <summary>数量を商品ごとに出す（キー３が商品）なら true。それ以外は件数を出します</summary>
        public bool InjiTypeSyohin
        {
            // Recomputed on every read and has no setter. It is declared without override, while
            // BEH2500Condition overrides the same base member. Here, then, the Key3 test is seen
            // only through a BEH2600Condition reference, and code holding the base type gets the
            // base class's result.
            get { return this.Key3 == KomokuID.Syohin; }
        }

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

        /// <summary>成約数を出すなら true</summary>
        public bool IsSeiyakusu { get; set; } = true;

        /// <summary>成約高を出すなら true</summary>
        public bool IsSeiyakudaka { get; set; } = true;

        /// <summary>キャンセル数を出すなら true</summary>
        public bool IsCancelsu { get; set; } = true;

        /// <summary>キャンセル高を出すなら true</summary>
        public bool IsCanceldaka { get; set; } = true;

        /// <summary>見積残数を出すなら true</summary>
        public bool IsMitsumoriZansu { get; set; } = true;

        /// <summary>見積残高を出すなら true</summary>
        public bool IsMitsumoriZandaka { get; set; } = true;

        /// <summary>商品項目１を出すなら true</summary>
        public bool IsSyohinKomoku1 { get; set; }

        /// <summary>商品項目２を出すなら true</summary>
        public bool IsSyohinKomoku2 { get; set; }

        /// <summary>商品項目３を出すなら true</summary>
        public bool IsSyohinKomoku3 { get; set; }

        /// <summary>売上項目１を出すなら true</summary>
        public bool IsUriageKomoku1 { get; set; }

        /// <summary>売上項目２を出すなら true</summary>
        public bool IsUriageKomoku2 { get; set; }

        /// <summary>売上項目３を出すなら true</summary>
        public bool IsUriageKomoku3 { get; set; }

        /// <summary>表示桁数（Bumon）</summary>
        public int BumonDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Bumon）</summary>
        public int BumonWidthDigits { get; set; } = 40;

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

        /// <summary>表示桁数（Torihikisaki）</summary>
        public int TorihikisakiDisplayDigits { get; set; } = 40;

        /// <summary>表示桁数（TorihikisakiKubun）</summary>
        public int TorihikisakiKubunDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（TorihikisakiKubun）</summary>
        public int TorihikisakiKubunWidthDigits { get; set; } = 40;

        /// <summary>印字桁数（Torihikisaki）</summary>
        public int TorihikisakiWidthDigits { get; set; } = 40;

        /// <summary>表示桁数（Yoken）</summary>
        public int YokenDisplayDigits { get; set; } = 40;

        /// <summary>印字桁数（Yoken）</summary>
        public int YokenWidthDigits { get; set; } = 40;

        /// <summary>複製を返します。</summary>
        public new BEH2600Condition Clone()
        {
            // Hides the base Clone with new; the cast throws InvalidCastException unless
            // base.Clone returns a BEH2600Condition.
            return (BEH2600Condition)base.Clone();
        }
    }
}
