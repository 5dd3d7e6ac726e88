/*
 * Names the second-level total row cells of S4B00, with the same members as KeiRow1CellNames. Each
 * value is "KeyRow2" followed by the matching CellNames literal, so TorihikiGokei gives
 * "KeyRow2ToriKei". The digit in the prefix is the only difference from KeiRow1CellNames.
 */
namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    /// <summary>計２行ではなく、計２挿入だけで表現される列も含む</summary>    
    static class KeiRow2CellNames
    {
        /// <summary>
        /// "KeyRow2Caption" is the only literal here whose stem is not a CellNames value.
        /// </summary>
        public const string Caption = "KeyRow2Caption";
        // 納品高
        public const string Shire = "KeyRow2Shire";
        // 返品高
        public const string Henpin = "KeyRow2Kingaku2";
        // 訂正値引
        public const string TeiseiNebiki = "KeyRow2Kingaku3";
        // 雑入高
        public const string ZatsuShire = "KeyRow2Kingaku4";
        // 純納品額
        public const string JunShire = "KeyRow2JynKin";
        // 諸雑費
        public const string Syozapi = "KeyRow2Kingaku5";
        // 取引小計
        public const string TorihikiGokei = "KeyRow2ToriKei";
        // 消費税
        public const string Syohizei = "KeyRow2Zei";
        // 品項目１
        public const string SyohinKomoku1 = "KeyRow2SKomoku1";
        // 品項目２
        public const string SyohinKomoku2 = "KeyRow2SKomoku2";
        // 品項目３
        public const string SyohinKomoku3 = "KeyRow2SKomoku3";
        // 受項目１
        public const string ShireKomoku1 = "KeyRow2UKomoku1";
        // 受項目２
        public const string ShireKomoku2 = "KeyRow2UKomoku2";
        // 受項目３
        public const string ShireKomoku3 = "KeyRow2UKomoku3";
        // 入荷数
        public const string Nyukasu = "KeyRow2Suryo1";
        // 返品数
        public const string Henpinsu = "KeyRow2Suryo2";
        // 純入り数
        public const string JunShiresu = "KeyRow2Jynsu";
        // 平均単価
        public const string HeikinTanka = "KeyRow2HTanka";
    }
}
