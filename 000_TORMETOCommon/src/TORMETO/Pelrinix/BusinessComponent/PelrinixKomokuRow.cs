/*
 * Holds one report detail line's codes, names, dates and amounts as public fields, with no
 * behaviour of its own. Whoever builds the row fills the fields; the dates are yyyyMMdd integers
 * and the codes are strings.
 */
namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 帳票の明細の１行が持つコードと値です。計算はこれ（を継承した明細）を PelrinixKomokuResolver に渡して、キー・出力範囲の項目を求めます。
    /// 名称が空なら、項目の名称はマスターから読みます。
    /// </summary>
    internal class PelrinixKomokuRow
    {
        public string TokuisakiCode;
        public string TokuisakiMei1;
        public string TokuisakiMei2;
        /// <summary>請求先（空なら得意先マスターの請求先、それも空なら得意先）</summary>
        public string SeikyusakiCode;
        /// <summary>直送先（納入先）</summary>
        public string ChokusosakiCode;
        public string ShiresakiCode;
        public string ShiresakiMei1;
        public string ShiresakiMei2;
        /// <summary>支払先（空なら仕入先マスターの支払先、それも空なら仕入先）</summary>
        public string ShiharaisakiCode;
        public string SyohinCode;
        public string SyohinMei;
        public string SyohinMei2;
        public string KikakuKataban;
        public string Color;
        public string Size;
        /// <summary>明細（伝票）の部門（担当部門）</summary>
        public string BumonCode;
        public string TantosyaCode;
        public string SokoCode;
        public string LotNo;
        /// <summary>ロットの有効期限（yyyyMMdd。0 はなし）</summary>
        public int LotLimit;
        /// <summary>明細の日付（売上日・仕入日・受注日…、yyyyMMdd）</summary>
        public int Hizuke;
        /// <summary>納期（yyyyMMdd。0 はなし）</summary>
        public int Noki;
        /// <summary>
        /// Holds the voucher number as an int, while DenpyoNo2 keeps the second number as text.
        /// </summary>
        public int DenpyoNo;
        /// <summary>伝票No２（受注No２・売上No２・仕入No２…）</summary>
        public string DenpyoNo2;
        public string ProjectCode;
        public string Biko;
        public string Tekiyo;
        /// <summary>要件（見積の要件）</summary>
        public string Yoken;
        /// <summary>税率（百分率）</summary>
        public decimal ZeiRitsu;
        /// <summary>
        /// These three product values are decimals, unlike the string codes above.
        /// </summary>
        public decimal SyohinKomoku1;
        public decimal SyohinKomoku2;
        public decimal SyohinKomoku3;
    }
}
