/*
 * Holds the cell names of the S4B00 layout as string constants: key cells for three key levels and
 * their names, followed by amount, item and quantity cells. Values are short and often differ from
 * the member name. For example, Henpin is "Kingaku2", JunShire is "JynKin" and HeikinTanka is
 * "HTanka", so check the literal when matching a layout name.
 */
namespace TORMETO.Pelrinix.Client.Report.S4B00
{
    /// <summary>
    /// KeiRow1CellNames and KeiRow2CellNames reuse these literals behind a "KeyRow1" or "KeyRow2"
    /// prefix. Changing a value here breaks that correspondence unless both classes change with it.
    /// </summary>
    static class CellNames
    {
        // 表見出し
        public const string Key1Caption = "Key1Caption";
        // 仕入先コード
        public const string Key1 = "Key1";
        // 仕入先名１
        public const string Key1Mei1 = "Key1Mei1";
        // 仕入先名２
        public const string Key1Mei2 = "Key1Mei2";
        // 品目コード
        public const string Key2 = "Key2";
        // 品目名
        public const string Key2Mei1 = "Key2Mei1";
        // 品目名２
        public const string Key2Mei2 = "Key2Mei2";
        // 工程番号
        public const string Key3 = "Key3";
        // 工程名
        public const string Key3Mei1 = "Key3Mei1";
        // 工程名２
        public const string Key3Mei2 = "Key3Mei2";
        // 納品高
        public const string Shire = "Shire";
        // 返品高
        public const string Henpin = "Kingaku2";
        // 訂正値引
        public const string TeiseiNebiki = "Kingaku3";
        // 雑入高
        public const string ZatsuShire = "Kingaku4";
        // 純納品額
        public const string JunShire = "JynKin";
        // 諸雑費
        public const string Syozapi = "Kingaku5";
        // 取引小計
        public const string TorihikiGokei = "ToriKei";
        // 消費税
        public const string Syohizei = "Zei";
        // 品項目１
        public const string SyohinKomoku1 = "SKomoku1";
        // 品項目２
        public const string SyohinKomoku2 = "SKomoku2";
        // 品項目３
        public const string SyohinKomoku3 = "SKomoku3";
        // 受項目１
        public const string ShireKomoku1 = "UKomoku1";
        // 受項目２
        public const string ShireKomoku2 = "UKomoku2";
        // 受項目３
        public const string ShireKomoku3 = "UKomoku3";
        // 入荷数
        public const string Nyukasu = "Suryo1";
        // 返品数
        public const string Henpinsu = "Suryo2";
        // 純入り数
        public const string JunShiresu = "Jynsu";
        // 平均単価
        public const string HeikinTanka = "HTanka";
    }
}
