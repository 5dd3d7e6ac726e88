/*
 * Name strings for the C4200 report in six parallel sets: plain cell names, column names made by
 * putting "Col" before each cell name, and four footer-row sets made by putting "Foot1" to "Foot4"
 * before it. Each set has eleven members in the same order, and the footer sets use Caption where
 * the other two use Key3. Because the sets line up item by item, a new item needs an entry with
 * the same suffix in all six classes to keep them aligned.
 */
namespace TORMETO.Pelrinix.Client.Report.C4200
{
    /// <summary>
    /// セルの名前を表現する文字列フィールド定義
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// Each value here matches its member name exactly, so CellNames.Juchu is "Juchu"; the
        /// other five classes derive their values from these stems.
        /// </summary>
        public const string Key3 = "Key3";
        public const string Mitsumori = "Mitsumori";
        public const string Juchu = "Juchu";
        public const string Uriage = "Uriage";
        public const string Nyukin = "Nyukin";
        public const string Hachu = "Hachu";
        public const string Shire = "Shire";
        public const string Shiharai = "Shiharai";
        public const string Syuka = "Syuka";
        public const string Sabun = "Sabun";
        public const string Riekiritsu = "Riekiritsu";
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// Each value is "Col" plus the matching CellNames value; for example, Sabun gives "Col" +
        /// "Sabun" = "ColSabun".
        /// </summary>
        public const string Key3 = "ColKey3";
        public const string Mitsumori = "ColMitsumori";
        public const string Juchu = "ColJuchu";
        public const string Uriage = "ColUriage";
        public const string Nyukin = "ColNyukin";
        public const string Hachu = "ColHachu";
        public const string Shire = "ColShire";
        public const string Shiharai = "ColShiharai";
        public const string Syuka = "ColSyuka";
        public const string Sabun = "ColSabun";
        public const string Riekiritsu = "ColRiekiritsu";
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class Foot1CellNames
    {
        /// <summary>
        /// The first footer row puts Caption where Key3 would be; the other ten values are "Foot1"
        /// plus the CellNames stem, for example "Foot1Riekiritsu".
        /// </summary>
        public const string Caption = "Foot1Caption";
        public const string Mitsumori = "Foot1Mitsumori";
        public const string Juchu = "Foot1Juchu";
        public const string Uriage = "Foot1Uriage";
        public const string Nyukin = "Foot1Nyukin";
        public const string Hachu = "Foot1Hachu";
        public const string Shire = "Foot1Shire";
        public const string Shiharai = "Foot1Shiharai";
        public const string Syuka = "Foot1Syuka";
        public const string Sabun = "Foot1Sabun";
        public const string Riekiritsu = "Foot1Riekiritsu";
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class Foot2CellNames
    {
        /// <summary>
        /// Second footer set, the same eleven items as Foot1CellNames with the "Foot2" prefix, so
        /// Juchu here is "Foot2Juchu".
        /// </summary>
        public const string Caption = "Foot2Caption";
        public const string Mitsumori = "Foot2Mitsumori";
        public const string Juchu = "Foot2Juchu";
        public const string Uriage = "Foot2Uriage";
        public const string Nyukin = "Foot2Nyukin";
        public const string Hachu = "Foot2Hachu";
        public const string Shire = "Foot2Shire";
        public const string Shiharai = "Foot2Shiharai";
        public const string Syuka = "Foot2Syuka";
        public const string Sabun = "Foot2Sabun";
        public const string Riekiritsu = "Foot2Riekiritsu";
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class Foot3CellNames
    {
        /// <summary>
        /// Third footer set with the "Foot3" prefix; its member names match Foot1CellNames and
        /// Foot2CellNames one to one.
        /// </summary>
        public const string Caption = "Foot3Caption";
        public const string Mitsumori = "Foot3Mitsumori";
        public const string Juchu = "Foot3Juchu";
        public const string Uriage = "Foot3Uriage";
        public const string Nyukin = "Foot3Nyukin";
        public const string Hachu = "Foot3Hachu";
        public const string Shire = "Foot3Shire";
        public const string Shiharai = "Foot3Shiharai";
        public const string Syuka = "Foot3Syuka";
        public const string Sabun = "Foot3Sabun";
        public const string Riekiritsu = "Foot3Riekiritsu";
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class Foot4CellNames
    {
        /// <summary>
        /// Fourth footer set with the "Foot4" prefix, completing the four footer rows whose members
        /// mirror ColumnNames apart from Caption.
        /// </summary>
        public const string Caption = "Foot4Caption";
        public const string Mitsumori = "Foot4Mitsumori";
        public const string Juchu = "Foot4Juchu";
        public const string Uriage = "Foot4Uriage";
        public const string Nyukin = "Foot4Nyukin";
        public const string Hachu = "Foot4Hachu";
        public const string Shire = "Foot4Shire";
        public const string Shiharai = "Foot4Shiharai";
        public const string Syuka = "Foot4Syuka";
        public const string Sabun = "Foot4Sabun";
        public const string Riekiritsu = "Foot4Riekiritsu";
    }
}
