/*
 * Holds, as string constants, the names of the detail items in the H6C00 print and Excel layouts;
 * the value of each constant is the same text as its identifier. The constants after the Excel
 * marker name items of the Excel layout. The class is internal and static, so it only supplies
 * names and keeps no state.
 */
namespace TORMETO.Pelrinix.Client.Report.H6C00
{
    /// <summary>
    /// 印刷・Excel の書式（TORMETO.Pelrinix.H6C00.OutputDesign / ExcelDesign）の明細の項目の名前です。
    /// </summary>
    internal static class H6C00GroupItemName
    {
        /// <summary>伝票の入金済みマーク</summary>
        public const string DenpyoMark = "DenpyoMark";
        /// <summary>明細の入金済みマーク</summary>
        public const string MeisaiMark = "MeisaiMark";
        public const string Uriagebi = "Uriagebi";
        public const string Seikyubi = "Seikyubi";
        public const string Bumon_Tanto_Tekiyo = "Bumon_Tanto_Tekiyo";
        public const string SyohinMei = "SyohinMei";
        public const string SyohinMei2 = "SyohinMei2";
        public const string Kikaku_Color_Size = "Kikaku_Color_Size";
        public const string Irisu = "Irisu";
        public const string Hakosu = "Hakosu";
        public const string Suryo = "Suryo";
        public const string Tani = "Tani";
        public const string Tanka = "Tanka";
        public const string Uriage = "Uriage";
        /// <summary>税込・非課税の識別マーク</summary>
        public const string ShikibetsuMark = "ShikibetsuMark";
        /// <summary>伝票の消費税等の名前</summary>
        public const string TaxMei = "TaxMei";
        /// <summary>キー１の計の見出し</summary>
        public const string Key1TotalCaption = "Key1TotalCaption";
        /// <summary>得意先の見出し</summary>
        public const string Key2Title = "Key2Title";
        /// <summary>納入先の見出し</summary>
        public const string Key3Title = "Key3Title";
        // Excel の項目
        public const string Key1TotalMei = "Key1TotalMei";
        public const string Key2Code = "Key2Code";
        public const string Key2Mei1 = "Key2Mei1";
        public const string Key2Mei2 = "Key2Mei2";
        public const string Key3Code = "Key3Code";
        public const string Key3Mei2 = "Key3Mei2";
        public const string DataKubun = "DataKubun";
        public const string KeyTotalMei = "KeyTotalMei";
    }
}
