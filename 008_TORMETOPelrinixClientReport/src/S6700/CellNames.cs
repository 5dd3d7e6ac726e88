/*
 * Defines two classes of cell names for the transfer list's detail rows. Each value is a field
 * word followed by "Cell", such as "TesuryoCell" or "KinyuKikanCodeCell".
 */
namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// Ten names cover the check mark, bank code and bank name, deposit type, supplier name,
    /// transfer amount, fee, total, transfer kind and the other column. Each value is spelled as a
    /// complete string.
    /// </summary>
    static class CellNames
    {
        /// <summary>
        /// セルの名称に付加する接尾語
        /// </summary>
        private const string Suffix = "Cell";

        /// <summary>印</summary>
        internal const string Check = "CheckCell";
        /// <summary>金融機関コード</summary>
        internal const string KinyuKikanCode = "KinyuKikanCodeCell";
        ///<summary>金融機関名称</summary>
        internal const string KinyuKikanMei = "KinyuKikanMeiCell";
        ///<summary>預金種目</summary>
        internal const string YokinSyumoku = "YokinSyumokuCell";
        ///<summary>仕入先名</summary>
        internal const string ShiharaisakiMei = "ShiharaisakiMeiCell";
        ///<summary>振込金額</summary>
        internal const string FurikomiKingaku = "FurikomiKingakuCell";
        ///<summary>手数料</summary>
        internal const string Tesuryo = "TesuryoCell";
        ///<summary>合計</summary>
        internal const string Gokei = "GokeiCell";
        ///<summary> 振込区分</summary>
        internal const string Furikomi = "FurikomiCell";
        ///<summary> その他</summary>
        internal const string Sonota = "SonotaCell";
    }

    /// <summary>
    /// Holds exactly the same ten strings as CellNames, member for member, so a lookup through
    /// either class reaches the same cell. Editing a value in one class does not change the other,
    /// so keep the two classes in step if code relies on them matching.
    /// </summary>
    static class CellNames2
    {
        /// <summary>
        /// セルの名称に付加する接尾語
        /// </summary>
        private const string Suffix = "Cell";

        /// <summary>印</summary>
        internal const string Check = "CheckCell";
        /// <summary>金融機関コード</summary>
        internal const string KinyuKikanCode = "KinyuKikanCodeCell";
        ///<summary>金融機関名称</summary>
        internal const string KinyuKikanMei = "KinyuKikanMeiCell";
        ///<summary>預金種目</summary>
        internal const string YokinSyumoku = "YokinSyumokuCell";
        ///<summary>仕入先名</summary>
        internal const string ShiharaisakiMei = "ShiharaisakiMeiCell";
        ///<summary>振込金額</summary>
        internal const string FurikomiKingaku = "FurikomiKingakuCell";
        ///<summary>手数料</summary>
        internal const string Tesuryo = "TesuryoCell";
        ///<summary>合計</summary>
        internal const string Gokei = "GokeiCell";
        ///<summary> 振込区分</summary>
        internal const string Furikomi = "FurikomiCell";
        ///<summary> その他</summary>
        internal const string Sonota = "SonotaCell";
    }
}
