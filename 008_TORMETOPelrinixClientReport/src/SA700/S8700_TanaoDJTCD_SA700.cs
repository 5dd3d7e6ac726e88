/*
 * Declares a default Excel sheet name, design-file row types and two sets of item names, all
 * consts. Apart from the sheet name, every value equals its member name.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;


namespace TORMETO.Pelrinix.Client.Report.SA700
{
    internal static class Define
    {
        /// <summary>Excelのシート名の初期値</summary>
        public const string ExcelSheetName = "棚卸表";
    }

    #region Excelの行の名前
    /// <summary>
    /// The Key2, default, Key2Total and SokoTotal rows each have a "_3Line" twin; RowSyohinMei2 and
    /// RowKikakuKataban do not.
    /// </summary>
    internal static class DesignFileRowType
    {
        // 品番単位3行
        public const string RowKey2 = "RowKey2";
        public const string RowKey2_3Line = "RowKey2_3Line";

        // 商品一覧明細表行
        public const string RowDefault = "RowDefault";
        public const string RowDefault_3Line = "RowDefault_3Line";
        public const string RowSyohinMei2 = "RowSyohinMei2";
        public const string RowKikakuKataban = "RowKikakuKataban";

        // 品番単位計3行
        public const string RowKey2Total = "RowKey2Total";
        public const string RowKey2Total_3Line = "RowKey2Total_3Line";


        // 行1つ
        public const string RowSokoTotal = "RowSokoTotal";
        public const string RowSokoTotal_3Line = "RowSokoTotal_3Line";

    }
    #endregion

    #region 描画クラスで使用するRowTypeクラス
    /// <summary>
    /// TaniCaption and LotNo also appear in ItemNames with the same text. The two classes are
    /// separate, so changing one leaves the other as it was.
    /// </summary>
    internal static class ExcelItemNames
    {
        public const string KikakuKatabanCaption = "KikakuKatabanCaption";
        public const string ColorCaption = "ColorCaption";
        public const string SizeCaption = "SizeCaption";
        public const string TaniCaption = "TaniCaption";
        public const string LotNo = "LotNo";
        public const string LotYukoKigen = "LotYukoKigen";
    }
    #endregion

    #region コントロールの要素名

    internal static class ItemNames
    {
        public const string TitleOther = "TitleOther";
        public const string SokoTitle = "SokoTitle";
        public const string TaniCaption = "TaniCaption";
        public const string LotCaption = "LotCaption";
        public const string SyohinCodeMei = "SyohinCodeMei";
        public const string SyohinMei2 = "SyohinMei2";

        /// <summary>
        /// One combined name covers KikakuKataban, Color and Size here, while ExcelItemNames has
        /// three separate captions for them.
        /// </summary>
        public const string KikakuKataban_Color_Size = "KikakuKataban_Color_Size";
        public const string LotNo = "LotNo";

        public const string Suryo = "Suryo";
        public const string HyokaTanka = "HyokaTanka";
        public const string Kingaku = "Kingaku";
    }

    #endregion

}
