/*
 * Builds the column names from the private prefix "Col" plus a field word, such as
 * "ColShiharaiKijitsu". Kotei alone is the literal "KoteiColumn".
 */
namespace TORMETO.Pelrinix.Client.Report.S6800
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
        /// Resolves to "ColCheck", which pairs with CellNames.Check, "CheckCell".
        /// </summary>
        internal const string Check = Prefix + "Check";

        internal const string KinyuKikanCode = Prefix + "KinyuKikanCode";

        internal const string KinyuKikanMei = Prefix + "KinyuKikanMei";

        internal const string YokinSyumoku = Prefix + "YokinSyumoku";

        internal const string ShiharaisakiMei = Prefix + "ShiharaisakiMei";

        internal const string SaikenKingaku = Prefix + "SaikenKingaku";

        internal const string ShiharaiKijitsu = Prefix + "ShiharaiKijitsu";
    }
}
