/*
 * Cell names, a base text height and column names for the H2300 report. The structure is the same
 * as H2200, except that the single MitsumoriNo pair is replaced by two pairs, GokeiMitsumoriNo and
 * MitsumoriCount, each with a Blank-prefixed twin. That gives five Blank pairs here against four
 * in H2200. The column set is identical to H2200's, value for value, so neither of the new items
 * has a column entry.
 */
namespace TORMETO.Pelrinix.Client.Report.H2300
{
    /// <summary>
    /// セルの名前を表現する文字列フィールド定義
    /// </summary>
    internal static class CellNames
    {
        public const string IsOutput = "IsOutput";
        public const string BlankMitsumoribi = "BlankMitsumoribi";
        public const string Mitsumoribi = "Mitsumoribi";
        /// <summary>
        /// First of the two pairs that replace H2200's MitsumoriNo pair; the Blank twin comes just
        /// before the plain value.
        /// </summary>
        public const string BlankGokeiMitsumoriNo = "BlankGokeiMitsumoriNo";
        public const string GokeiMitsumoriNo = "GokeiMitsumoriNo";
        /// <summary>
        /// Second pair, again with a Blank twin; neither count value has a column counterpart
        /// below.
        /// </summary>
        public const string BlankMitsumoriCount = "BlankMitsumoriCount";
        public const string MitsumoriCount = "MitsumoriCount";
        public const string BlankTokuisakiCode = "BlankTokuisakiCode";
        public const string TokuisakiCode = "TokuisakiCode";
        /// <summary>
        /// The address and name cells have 1 and 2 variants, while ColumnNames below refers only to
        /// the 1 variants.
        /// </summary>
        public const string Jyusyo1 = "Jyusyo1";
        public const string Jyusyo2 = "Jyusyo2";
        public const string TokuisakiMei1 = "TokuisakiMei1";
        public const string TokuisakiMei2 = "TokuisakiMei2";
        public const string Yoken = "Yoken";
        public const string ZeinukiGokei = "ZeinukiGokei";
        public const string ZeikomiGokei = "ZeikomiGokei";
        public const string Keisyo = "Keisyo";
        public const string YubinBango = "YubinBango";
        public const string BlankYubinBango = "BlankYubinBango";
        public const string Tel = "Tel";
        public const string Fax = "Fax";
        public const string SenpoTantousyaMei = "SenpoTantousyaMei";
    }

    /// <summary>
	/// セルの文字サイズ基準値を表現する浮動小数フィールド定義
	/// </summary>
    internal static class CellTextHeight
    {
        /// <summary>
        /// Base text height of 1.0, the same value as in H2200 and H3200.
        /// </summary>
        public const float DefCellHeight = 1.0f;
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// The same eight column values as H2200; Kotei is the only one with the "Column" suffix
        /// instead of the "Col" prefix.
        /// </summary>
        public const string Kotei = "KoteiColumn";              //工程
        public const string TokuisakiCode = "ColTokuisakiCode";  //得意先コード
        /// <summary>
        /// Points at the first name variant, "ColTokuisakiMei1", as Jyusyo below points at
        /// "ColJyusyo1".
        /// </summary>
        public const string TokuisakiMei = "ColTokuisakiMei1";  //得意先名
        public const string Yoken = "ColYokenmei";              //用件名
        public const string SenpoTantousyaMei = "ColSenpoTantousyaMei"; //先方担当者名
        public const string Tel = "ColTel";                    //ＴＥＬ
        public const string YubinBango = "ColYubinBango";        //郵便番号
        public const string Jyusyo = "ColJyusyo1";            //住所
    }
}
