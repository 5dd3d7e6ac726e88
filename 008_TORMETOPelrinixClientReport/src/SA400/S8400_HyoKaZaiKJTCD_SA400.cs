/*
 * Declares string keys for a wide-format table: body cell names, column names, design-file row
 * types and footer cell names, all consts. Column and footer names are the cell text with a "Col"
 * or "Foot" prefix. Most design-file rows come as a plain name plus a "_3Line" twin.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;


namespace TORMETO.Pelrinix.Client.Report.SA400
{
    /// <summary>
    /// Values equal their member names except KariSyukasu, stored as "KariSyukaZansu". HyokaTanka
    /// takes the place that ZaikoTanka has in SA200.
    /// </summary>
    internal static class CellNames
    {
        public const string Key3 = "Key3";
        public const string KurikoshiZaiko = "KurikoshiZaiko";
        public const string Nyukasu = "Nyukasu";
        public const string Syukasu = "Syukasu";
        public const string Genpinsu = "Genpinsu";
        public const string KariSyukasu = "KariSyukaZansu";
        public const string Zaikosu = "Zaikosu";
        public const string HyokaTanka = "HyokaTanka";
        public const string ZaikoKingaku = "ZaikoKingaku";
        public const string HachuZansu = "HachuZansu";
        public const string JuchuZansu = "JuchuZansu";
        public const string ZaikoTsukisu = "ZaikoTsukisu";
        public const string LocationNo = "LocationNo";
    }

    /// <summary>
    /// Each value is "Col" plus the cell text, so HyokaTanka gives "ColHyokaTanka".
    /// </summary>
    internal static class ColumnNames
    { // ワイド形式
        #region Column Names ワイド形式
        public const string Key3 = "ColKey3";
        public const string KurikoshiZaiko = "ColKurikoshiZaiko";
        public const string Nyukasu = "ColNyukasu";
        public const string Syukasu = "ColSyukasu";
        public const string Genpinsu = "ColGenpinsu";
        public const string KariSyukasu = "ColKariSyukaZansu";
        public const string Zaikosu = "ColZaikosu";
        public const string HyokaTanka = "ColHyokaTanka";
        public const string ZaikoKingaku = "ColZaikoKingaku";
        public const string HachuZansu = "ColHachuZansu";
        public const string JuchuZansu = "ColJuchuZansu";
        public const string ZaikoTsukisu = "ColZaikoTsukisu";
        public const string LocationNo = "ColLocationNo";
        #endregion
    }
    #region Design File RowType
    // 商品,仕入先毎
    internal static class DesignFileRowType
    {
        // 品番 3行
        public const string RowKey2 = "RowKey2";
        /// <summary>
        /// The three-line variant appends "_3Line" to the row name. The default, Key2Kei and
        /// Key1Kei rows use the same suffix.
        /// </summary>
        public const string RowKey2_3Line = "RowKey2_3Line";

        // 明細
        public const string RowDefault = "RowDefault";
        /// <summary>
        /// Among the detail rows, only RowDefault has a "_3Line" twin. The rest hold their member
        /// names as values.
        /// </summary>
        public const string RowSyohinMei2 = "RowSyohinMei2";
        public const string RowKikakuKataban = "RowKikakuKataban";
        public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
        public const string RowDefault_Kikaku = "RowDefault_Kikaku";
        public const string RowDefault_3Line = "RowDefault_3Line";


        // 品番計
        public const string RowKey2Kei = "RowKey2Kei";
        public const string RowKey2Kei_3Line = "RowKey2Kei_3Line";

        // 仕入先計
        public const string RowKey1Kei = "RowKey1Kei";
        public const string RowKey1Kei_3Line = "RowKey1Kei_3Line";

        /// <summary>
        /// RowKeiLine has no "_3Line" variant.
        /// </summary>
        public const string RowKeiLine = "RowKeiLine";
    }
    #endregion 

    /// <summary>
    /// Footer names are "Foot" plus the cell text, plus FootCaption for the label. There is no
    /// footer name for Key3.
    /// </summary>
    internal static class FootCellNames
    {
        // ワイド形式
        #region Cell Names フッタ用ワイド形式
        public const string Caption = "FootCaption";
        public const string KurikoshiZaiko = "FootKurikoshiZaiko";
        public const string Nyukasu = "FootNyukasu";
        public const string Syukasu = "FootSyukasu";
        public const string Genpinsu = "FootGenpinsu";
        public const string KariSyukasu = "FootKariSyukaZansu";
        public const string Zaikosu = "FootZaikosu";
        public const string HyokaTanka = "FootHyokaTanka";
        public const string ZaikoKingaku = "FootZaikoKingaku";
        public const string HachuZansu = "FootHachuZansu";
        public const string JuchuZansu = "FootJuchuZansu";
        public const string ZaikoTsukisu = "FootZaikoTsukisu";
        public const string LocationNo = "FootLocationNo";
        #endregion
    }


}
