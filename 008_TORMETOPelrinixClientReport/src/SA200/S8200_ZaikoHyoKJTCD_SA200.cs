/*
 * Declares string keys for a wide layout: CellNames for body cells, ColumnNames for columns, and
 * two footer sets, FootCellNames and FootCellNames2. The four classes share one member list, and
 * each set puts its own prefix, "Col", "Foot" or "Foot2", in front of the cell text. Only the
 * footer sets add a Caption. All members are consts, so their literals are compiled into the code
 * that uses them.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA200
{
    /// <summary>
    /// Values equal their member names except KariSyukasu, whose value is "KariSyukaZansu". The
    /// prefixed sets keep that longer form.
    /// </summary>
    internal static class CellNames
    {
        // ワイド形式
        #region Cell Names ワイド形式
        public const string Key3 = "Key3";
        public const string KurikoshiZaiko = "KurikoshiZaiko";
        public const string Nyukasu = "Nyukasu";
        public const string Syukasu = "Syukasu";
        public const string Genpinsu = "Genpinsu";
        public const string KariSyukasu = "KariSyukaZansu";
        public const string Zaikosu = "Zaikosu";
        public const string ZaikoTanka = "ZaikoTanka";
        public const string ZaikoKingaku = "ZaikoKingaku";
        public const string HachuZansu = "HachuZansu";
        public const string JuchuZansu = "JuchuZansu";
        public const string ZaikoTsukisu = "ZaikoTsukisu";
        public const string LocationNo = "LocationNo";
        #endregion
    }

    /// <summary>
    /// Each value is "Col" plus the CellNames value: ZaikoKingaku gives "ColZaikoKingaku" and
    /// KariSyukasu gives "ColKariSyukaZansu".
    /// </summary>
    internal static class ColumnNames
    {
        // ワイド形式
        #region Column Names ワイド形式
        private const string ColCap = "Col";

        public const string Key3 = "ColKey3";
        public const string KurikoshiZaiko = "ColKurikoshiZaiko";
        public const string Nyukasu = "ColNyukasu";
        public const string Syukasu = "ColSyukasu";
        public const string Genpinsu = "ColGenpinsu";
        public const string KariSyukasu = "ColKariSyukaZansu";
        public const string Zaikosu = "ColZaikosu";
        public const string ZaikoTanka = "ColZaikoTanka";
        public const string ZaikoKingaku = "ColZaikoKingaku";
        public const string HachuZansu = "ColHachuZansu";
        public const string JuchuZansu = "ColJuchuZansu";
        public const string ZaikoTsukisu = "ColZaikoTsukisu";
        public const string LocationNo = "ColLocationNo";
        #endregion
    }

    /// <summary>
    /// Footer names are "Foot" plus the cell text, with KariSyukasu again stored as
    /// "FootKariSyukaZansu". FootCaption names a label cell that has no body counterpart.
    /// </summary>
    internal static class FootCellNames
    {
        // ワイド形式
        #region Cell Names フッタ用ワイド形式
        private const string FootCap = "Foot";

        public const string Caption = "FootCaption";
        public const string KurikoshiZaiko = "FootKurikoshiZaiko";
        public const string Nyukasu = "FootNyukasu";
        public const string Syukasu = "FootSyukasu";
        public const string Genpinsu = "FootGenpinsu";
        public const string KariSyukasu = "FootKariSyukaZansu";
        public const string Zaikosu = "FootZaikosu";
        public const string ZaikoTanka = "FootZaikoTanka";
        public const string ZaikoKingaku = "FootZaikoKingaku";
        public const string HachuZansu = "FootHachuZansu";
        public const string JuchuZansu = "FootJuchuZansu";
        public const string ZaikoTsukisu = "FootZaikoTsukisu";
        public const string LocationNo = "FootLocationNo";
        #endregion
    }
    /// <summary>
    /// Second footer set, prefixed "Foot2". Because "Foot2..." also begins with "Foot", a check on
    /// the "Foot" prefix alone matches both sets, so compare whole values to tell them apart.
    /// </summary>
    internal static class FootCellNames2
    {
        // ワイド形式(商品、規格、カラーごと。)
        #region Cell Names フッタ用ワイド形式
        private const string FootCap = "Foot2";

        public const string Caption = "Foot2Caption";
        public const string KurikoshiZaiko = "Foot2KurikoshiZaiko";
        public const string Nyukasu = "Foot2Nyukasu";
        public const string Syukasu = "Foot2Syukasu";
        public const string Genpinsu = "Foot2Genpinsu";
        public const string KariSyukasu = "Foot2KariSyukaZansu";
        public const string Zaikosu = "Foot2Zaikosu";
        public const string ZaikoTanka = "Foot2ZaikoTanka";
        public const string ZaikoKingaku = "Foot2ZaikoKingaku";
        public const string HachuZansu = "Foot2HachuZansu";
        public const string JuchuZansu = "Foot2JuchuZansu";
        public const string ZaikoTsukisu = "Foot2ZaikoTsukisu";
        public const string LocationNo = "Foot2LocationNo";
        #endregion

    }

}
