namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 帳票の数値の書式（Z はゼロなら空白の桁、9 はゼロも出す桁、カンマ区切り）です。
    /// </summary>
    public static class Format
    {
        /// <summary>数量（整数７桁）</summary>
        public const string FORMAT_SURYO_DATI_7 = "Z,ZZZ,ZZ9";

        /// <summary>単価（整数７桁）</summary>
        public const string FORMAT_TANKA_DATI_7 = "Z,ZZZ,ZZ9";

        /// <summary>金額（整数１３桁）</summary>
        public const string FORMAT_KINGAKU_DATI_13 = "Z,ZZZ,ZZZ,ZZZ,ZZ9";
    }
}
