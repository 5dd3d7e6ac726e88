/*
 * Holds the H4G00 report's name strings: cell names, color keys, column names, Japanese text
 * constants and caption cell names. ColumnNames pairs with CellNames identifier for identifier,
 * each column value being Col plus the cell value, so Tokuisaki yields TokuisakiKey and
 * ColTokuisakiKey. ColorNames keeps one comma-separated list of Japanese labels beside five ASCII
 * keys. DesignCellNames names the caption cells for the TokuisakiKubun and SyohinKubun fields
 * among others. All members are consts.
 */
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
    /// <summary>
    /// Several values differ from the identifier: the Kubun entries add Code, Tokuisaki and Syohin
    /// add Key, and TelNo and FAXNo hold KaisyaTel and KaisyaFax.
    /// </summary>
    internal static class CellNames
    {
        internal const string Tokuisaki = "TokuisakiKey";
        internal const string TokuisakiKubun1 = "TokuisakiKubun1Code";
        internal const string TokuisakiKubun2 = "TokuisakiKubun2Code";
        internal const string TokuisakiKubun3 = "TokuisakiKubun3Code";
        internal const string TokuisakiKubun4 = "TokuisakiKubun4Code";
        internal const string TokuisakiKubun5 = "TokuisakiKubun5Code";
        internal const string YubinBango = "YubinBango";
        internal const string Jyusyo1 = "Jyusyo1";
        internal const string Jyusyo2 = "Jyusyo2";
        internal const string TelNo = "KaisyaTel";
        internal const string FAXNo = "KaisyaFax";
        internal const string SeikyusakiCode = "SeikyusakiCode";
        internal const string Syohin = "SyohinKey";
        internal const string MasterKubun = "MasterKubun";
        internal const string Irisu = "Irisu";
        internal const string SyohinKubun1 = "SyohinKubun1Code";
        internal const string SyohinKubun2 = "SyohinKubun2Code";
        internal const string SyohinKubun3 = "SyohinKubun3Code";
        internal const string SyohinKubun4 = "SyohinKubun4Code";
        internal const string SyohinKubun5 = "SyohinKubun5Code";
        internal const string SyuShiresakiCode = "SyuShiresakiCode";
    }

    /// <summary> Excelで色を代入する際の文字列で必要な定義</summary> 
    internal static class ColorNames
    {
        /// <summary>
        /// Split on commas, this gives a positional list in which the empty entries hold places.
        /// Adding or removing one comma moves every later label to a new index.
        /// </summary>
        public const string ColorItemName = "罫線,タイトル行,明細行,,別名,毎名,,,,,,,,,,";
        /// <summary>
        /// These five keys are plain ASCII words, separate from the labels in ColorItemName.
        /// </summary>
        public const string Line = "Line";
        public const string Title = "Title";
        public const string Detail = "Detail";
        public const string Key2 = "Key2";
        public const string Key1 = "Key1";
    }

    /// <summary>
    /// Each internal value is Col followed by the CellNames value of the same identifier; for
    /// example, TelNo's KaisyaTel becomes ColKaisyaTel.
    /// </summary>
    internal static class ColumnNames
    {
        private const string Col = "Col";
        internal const string Tokuisaki = "ColTokuisakiKey";
        internal const string TokuisakiKubun1 = "ColTokuisakiKubun1Code";
        internal const string TokuisakiKubun2 = "ColTokuisakiKubun2Code";
        internal const string TokuisakiKubun3 = "ColTokuisakiKubun3Code";
        internal const string TokuisakiKubun4 = "ColTokuisakiKubun4Code";
        internal const string TokuisakiKubun5 = "ColTokuisakiKubun5Code";
        internal const string YubinBango = "ColYubinBango";
        internal const string Jyusyo1 = "ColJyusyo1";
        internal const string Jyusyo2 = "ColJyusyo2";
        internal const string TelNo = "ColKaisyaTel";
        internal const string FAXNo = "ColKaisyaFax";
        internal const string SeikyusakiCode = "ColSeikyusakiCode";
        internal const string Syohin = "ColSyohinKey";
        internal const string MasterKubun = "ColMasterKubun";
        internal const string Irisu = "ColIrisu";
        internal const string SyohinKubun1 = "ColSyohinKubun1Code";
        internal const string SyohinKubun2 = "ColSyohinKubun2Code";
        internal const string SyohinKubun3 = "ColSyohinKubun3Code";
        internal const string SyohinKubun4 = "ColSyohinKubun4Code";
        internal const string SyohinKubun5 = "ColSyohinKubun5Code";
        internal const string SyuShiresakiCode = "ColSyuShiresakiCode";
    }

    /// <summary>
    /// Unlike the other classes, Define holds Japanese text rather than ASCII names.
    /// </summary>
    internal static class Define
    {
        public const string Code = "コード";
        public const string Mei = "名";
        public const string ExcelSheetName = "無実績一覧表";
    }

    /// <summary>
    /// Most entries end in Caption; Key1Title, Uriagebi and MasterKubun do not. Uriagebi holds
    /// TitleOther, a value unrelated to its identifier.
    /// </summary>
    internal static class DesignCellNames
    {
        internal const string Key1Title = "Key1Title";
        internal const string Uriagebi = "TitleOther";
        internal const string TokuisakiKubun1Caption = "TokuisakiKubun1Caption";
        internal const string TokuisakiKubun2Caption = "TokuisakiKubun2Caption";
        internal const string TokuisakiKubun3Caption = "TokuisakiKubun3Caption";
        internal const string TokuisakiKubun4Caption = "TokuisakiKubun4Caption";
        internal const string TokuisakiKubun5Caption = "TokuisakiKubun5Caption";
        /// <summary>
        /// This entry is declared public, unlike its neighbours, but inside an internal class it is
        /// still visible only within the assembly.
        /// </summary>
        public const string MasterKubun = "MasterKubun";
        internal const string IrisuCaption = "IrisuCapition";
        internal const string SyohinKubun1Caption = "SyohinKubun1Caption";
        internal const string SyohinKubun2Caption = "SyohinKubun2Caption";
        internal const string SyohinKubun3Caption = "SyohinKubun3Caption";
        internal const string SyohinKubun4Caption = "SyohinKubun4Caption";
        internal const string SyohinKubun5Caption = "SyohinKubun5Caption";
        internal const string KikakuKatabanCaption = "KikakuKatabanCaption";
        internal const string ColorCaption = "ColorCaption";
        internal const string SizeCaption = "SizeCaption";
    }
}
