/*
 * Names the S4B00 columns as string constants, each starting with "Col". Members cover Key3 and
 * all eighteen value fields of CellNames, from Shire to HeikinTanka. The literals follow their own
 * spelling, such as "ColShiredaka" for Shire and "ColNebikidaka" for TeiseiNebiki.
 */
namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    static class ColumnNames
    {
        /// <summary>
        /// Written with a lower-case k after "Col", unlike the other values, so a case-sensitive
        /// match must use "Colkey3" exactly as written.
        /// </summary>
        public const string Key3 = "Colkey3";
        // 納品高
        public const string Shire = "ColShiredaka";
        // 返品高
        public const string Henpin = "ColHenpindaka";
        // 訂正値引
        public const string TeiseiNebiki = "ColNebikidaka";
        // 雑入高
        public const string ZatsuShire = "ColZatsuShiredaka";
        // 純納品額
        public const string JunShire = "ColJunShiredaka";
        // 諸雑費
        public const string Syozapi = "ColSyozapi";
        // 取引小計
        public const string TorihikiGokei = "ColTorihikiGokei";
        // 消費税
        public const string Syohizei = "ColSyohizei";
        // 品項目１
        public const string SyohinKomoku1 = "ColSyohinKomoku1";
        // 品項目２
        public const string SyohinKomoku2 = "ColSyohinKomoku2";
        // 品項目３
        public const string SyohinKomoku3 = "ColSyohinKomoku3";
        // 受項目１
        public const string ShireKomoku1 = "ColShireKomoku1";
        // 受項目２
        public const string ShireKomoku2 = "ColShireKomoku2";
        // 受項目３
        public const string ShireKomoku3 = "ColShireKomoku3";
        // 入荷数
        public const string Nyukasu = "ColNyukasu";
        // 返品数
        public const string Henpinsu = "ColHenpinsu";
        // 純入り数
        public const string JunShiresu = "ColJunShiresu";
        // 平均単価
        public const string HeikinTanka = "ColHeikinTanka";
    }
}
