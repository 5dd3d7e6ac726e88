/*
 * Gives the template column names, each being "Col" plus a field word, such as
 * "ColFurikomiKingaku". The one exception is Kotei, whose value is the literal "KoteiColumn".
 */
namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// テンプレートの名前と定義名で参照できる各列のリスト．
    /// </summary>
    static class ColumnNames
    {
        private const string Prefix = "Col";

        /// <summary>データ行のデフォルト工程列</summary>
        internal const string Kotei = "KoteiColumn";

        /// <summary>
        /// Resolves to "ColCheck". This is the column paired with CellNames.Check ("CheckCell"),
        /// since the two share the word after their prefix or before their suffix.
        /// </summary>
        internal const string Check = Prefix + "Check";

        internal const string KinyuKikanCode = Prefix + "KinyuKikanCode";

        internal const string KinyuKikanMei = Prefix + "KinyuKikanMei";

        internal const string YokinSyumoku = Prefix + "YokinSyumoku";

        internal const string ShiharaisakiMei = Prefix + "ShiharaisakiMei";

        internal const string FurikomiKingaku = Prefix + "FurikomiKingaku";

        internal const string Tesuryo = Prefix + "Tesuryo";

        internal const string Gokei = Prefix + "Gokei";

        internal const string Furikomi = Prefix + "Furikomi";

        internal const string Sonota = Prefix + "Sonota";
    }
}
