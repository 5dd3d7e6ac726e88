/*
 * Names the first-level total row cells of S4B00. Each value is "KeyRow1" followed by the literal
 * of the matching CellNames member, so Henpin gives "KeyRow1Kingaku2" and HeikinTanka gives
 * "KeyRow1HTanka". The members are the eighteen value fields of CellNames plus Caption. The prefix
 * is spelled "KeyRow1", not "KeiRow1" as in the class name.
 */
namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    /// <summary>計１行ではなく、計１挿入だけで表現される列も含む</summary>  
    static class KeiRow1CellNames
    {
        /// <summary>
        /// Its stem "Caption" has no matching member in CellNames, which uses "Key1Caption" for its
        /// heading cell.
        /// </summary>
        public const string Caption = "KeyRow1Caption";
        // 納品高
        public const string Shire = "KeyRow1Shire";
        // 返品高
        public const string Henpin = "KeyRow1Kingaku2";
        // 訂正値引
        public const string TeiseiNebiki = "KeyRow1Kingaku3";
        // 雑入高
        public const string ZatsuShire = "KeyRow1Kingaku4";
        // 純納品額
        public const string JunShire = "KeyRow1JynKin";
        // 諸雑費
        public const string Syozapi = "KeyRow1Kingaku5";
        // 取引小計
        public const string TorihikiGokei = "KeyRow1ToriKei";
        // 消費税
        public const string Syohizei = "KeyRow1Zei";
        // 品項目１
        public const string SyohinKomoku1 = "KeyRow1SKomoku1";
        // 品項目２
        public const string SyohinKomoku2 = "KeyRow1SKomoku2";
        // 品項目３
        public const string SyohinKomoku3 = "KeyRow1SKomoku3";
        // 受項目１
        public const string ShireKomoku1 = "KeyRow1UKomoku1";
        // 受項目２
        public const string ShireKomoku2 = "KeyRow1UKomoku2";
        // 受項目３
        public const string ShireKomoku3 = "KeyRow1UKomoku3";
        // 入荷数
        public const string Nyukasu = "KeyRow1Suryo1";
        // 返品数
        public const string Henpinsu = "KeyRow1Suryo2";
        // 純入り数
        public const string JunShiresu = "KeyRow1Jynsu";
        // 平均単価
        public const string HeikinTanka = "KeyRow1HTanka";
    }
}
