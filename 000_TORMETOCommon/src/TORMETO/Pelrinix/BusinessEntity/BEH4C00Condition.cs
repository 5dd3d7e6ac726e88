/*
 * Holds the print conditions for the sales ranking table. It combines the date range, department
 * group, and tax and customer modes it shares with the other sales conditions, the ranking rule,
 * which payment kinds to total, which columns to print, and the widths of each name column. The
 * ranking rule is Key4 (Key4Kijyun1 by default), TargetRankType (Joui, value 0, by default) and
 * MaxRank (10 by default), so a fresh condition ranks the top ten by the first criterion. The
 * constructor and InjiTypeSyohin both work on Key3.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上順位表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH4C00Condition : BEPelrinixConditionBase, IKikakuColorSizeCondition
    {
        /// <summary>既定の列のキー３は画面の候補の先頭（売上日）です。</summary>
        public BEH4C00Condition()
        {
            // C# runs property initializers and the base constructor before this body, so this
            // assignment replaces any Key3 the base sets. Key1 and Key2 keep whatever the base
            // gives them.
            this.Key3 = KomokuID.UriagebiKey;
        }

        /// <summary>順位の付け方</summary>
        public enum RankType
        {
            /// <summary>上位から</summary>
            Joui = 0,

            /// <summary>下位から</summary>
            Kai = 1,
        }

        /// <summary>売上日の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>売上日の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループの集計方法</summary>
        public BumonGroupCalcType BumonGroupCalc { get; set; }

        /// <summary>金額を税込・税抜のどちらで出すか</summary>
        public InKomiFlg InKomiFlg { get; set; }

        /// <summary>得意先を売上先・請求先のどちらで集計するか</summary>
        public InTokuiFlg InTokuiFlg { get; set; }

        /// <summary>順位の基準（Key4Kijyun1 売上、Key4Kijyun2 粗利益、Key4Kijyun3 数量）</summary>
        public KomokuID Key4 { get; set; } = KomokuID.Key4Kijyun1;

        /// <summary>上位・下位</summary>
        public RankType TargetRankType { get; set; }

        /// <summary>出す順位の数</summary>
        public short MaxRank { get; set; } = 10;

        /// <summary>基準が 0 以下の明細を順位に入れないなら true</summary>
        public bool IsExceptZeroOrUnderTarget { get; set; }

        /// <summary>伝区ごとに集計するなら true（伝区計なら false）</summary>
        public bool IsDenkuGoto { get; set; }

        /// <summary>数量を出す（キー３が商品）なら true</summary>
        public bool InjiTypeSyohin
        {
            // Only Key3 is checked, and only against the single SyohinKey member, so a product
            // item in Key1 or Key2 leaves this false; the summary condition, by contrast, checks
            // all three keys. The property is not marked override, so code that reads
            // InjiTypeSyohin through a BEPelrinixConditionBase reference gets the base version
            // rather than this one.
            get { return this.Key3 == KomokuID.SyohinKey; }
        }

        /// <summary>掛売上を集計するなら true</summary>
        public bool IsKakeUriage { get; set; } = true;

        /// <summary>現収を集計するなら true</summary>
        public bool IsGensyu { get; set; } = true;

        /// <summary>カードを集計するなら true</summary>
        public bool IsCard { get; set; } = true;

        /// <summary>その他を集計するなら true</summary>
        public bool IsOther { get; set; } = true;

        /// <summary>クレジット（決済）を集計するなら true</summary>
        public bool IsKessai { get; set; } = true;

        /// <summary>仮納品を集計するなら true</summary>
        public bool IsKariNohin { get; set; } = true;

        /// <summary>契約を集計するなら true</summary>
        public bool IsKeiyaku { get; set; } = true;

        /// <summary>数量を出すなら true</summary>
        public bool IsSuryo { get; set; } = true;

        /// <summary>粗利益を出すなら true</summary>
        public bool IsArarieki { get; set; } = true;

        /// <summary>売上の累計を出すなら true</summary>
        public bool IsUriageRuikei { get; set; } = true;

        /// <summary>粗利益の累計を出すなら true</summary>
        public bool IsArariRuikei { get; set; } = true;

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

        /// <summary>複製を返します。</summary>
        public new BEH4C00Condition Clone()
        {
            // The cast throws InvalidCastException unless base.Clone returns this class. Because
            // the method is declared new, a base-typed caller runs the base Clone instead.
            return (BEH4C00Condition)base.Clone();
        }
    }
}
