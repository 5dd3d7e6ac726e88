/*
 * Names the eight detail-row cells, each a field word plus "Cell", such as "SaikenKingakuCell".
 * RiyosyaBango is the exception in wording: its value is "UserNoCell", so find it in templates by
 * that string rather than by the member name.
 */
namespace TORMETO.Pelrinix.Client.Report.S6800
{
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
        ///<summary>利用者番号</summary>
        internal const string RiyosyaBango = "UserNoCell";
        ///<summary>仕入先名</summary>
        internal const string ShiharaisakiMei = "ShiharaisakiMeiCell";
        ///<summary>請求金額</summary>
        internal const string SaikenKingaku = "SaikenKingakuCell";
        ///<summary>締日</summary>
        internal const string ShiharaiKijitsu = "ShiharaiKijitsuCell";
    }
}
