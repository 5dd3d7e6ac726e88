/*
 * Holds the string names for the H5300 output: property cells, address and contact cells, column
 * names and row-type keys. Several values come in pairs, with a Blank-prefixed name next to the
 * plain one, such as BlankYubinBango and YubinBango or BlankOutputCount and OutputCount.
 */
namespace TORMETO.Pelrinix.Client.Report.H5300 {
    /// <summary>
    /// セル名定義クラス
    /// </summary>
    internal static class CellNames {

        #region プロパティセル名
        /// <summary>
        /// These property names carry neither a Cell suffix nor a Col prefix. Their literal text
        /// equals the member name.
        /// </summary>
        public const string IsOutput = "IsOutput";      // 出力条件
        public const string BlankOutputCount = "BlankOutputCount";      // 改ぺーじ用出力枚数
        public const string OutputCount = "OutputCount";      // 出力用枚数
        public const string BlankTokuisakiCode = "BlankTokuisakiCode"; // プロパティ用得意先コード
        #endregion

        #region その他
        public const string TokuisakiCode = "TokuisakiCode";      // 得意先コード
        public const string Jyusyo1 = "Jyusyo1";             // 住所1
        public const string Jyusyo2 = "Jyusyo2";             // 住所2
        /// <summary>
        /// Names and addresses are split into numbered pairs, 1 and 2, which ColumnNames below
        /// refers to only by their first half.
        /// </summary>
        public const string TokuisakiMei1 = "TokuisakiMei1";        // 得意先名1
        public const string TokuisakiMei2 = "TokuisakiMei2";        // 得意先名2
        public const string Keisyo = "Keisyo";              // 敬称
        public const string YubinBango = "YubinBango";         // 郵便番号
        public const string BlankYubinBango = "BlankYubinBango";  // 新規ページ用郵便番号
        public const string Tel = "Tel";                 // TEL番号
        public const string Fax = "Fax";                 // FAX番号
        public const string SenpoTantousyaMei = "SenpoTantousyaMei";    // 先方担当者
        #endregion

    }

    /// <summary>
    /// セル高さ規程定義
    /// </summary>
    internal static class CellTextHeight {
        public const float DefCellHeight = 1.0F;
    }

    /// <summary>
    /// 欄間名定義
    /// </summary>
    internal static class ColumnNames {
        /// <summary>
        /// Kotei puts Column at the end, giving KoteiColumn, while every other column here starts
        /// with Col.
        /// </summary>
        public const string Kotei = "KoteiColumn";               // 工程
        public const string TokuisakiCode = "ColTokuisakiCode";  // 得意先コード 
        /// <summary>
        /// TokuisakiMei and Jyusyo point at the first of the numbered cells, ColTokuisakiMei1 and
        /// ColJyusyo1. No column names the second ones.
        /// </summary>
        public const string TokuisakiMei = "ColTokuisakiMei1";     // 得意先名
        public const string SenpoTantousyaMei = "ColSenpoTantousyaMei";  // 先方担当者
        public const string Tel = "ColTel";                // TEL
        public const string YubinBango = "ColYubinBango";        // 郵便番号
        public const string Jyusyo = "ColJyusyo1";             // 住所
    }

    /// <summary>
    /// 行種別定義
    /// </summary>
    internal static class FormatRowType {
        /// <summary>
        /// Row-type values here have no Row prefix, unlike the RowKey2-style keys of other reports.
        /// Nomal maps to Default.
        /// </summary>
        public const string Nomal = "Default";
        public const string Key2Title = "Key2Title";
        public const string Key2Total = "Key2Total";
        public const string Key1Total = "Key1Total";
        public const string Total = "Total";
    }


}
