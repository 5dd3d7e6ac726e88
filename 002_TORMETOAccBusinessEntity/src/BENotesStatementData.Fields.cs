namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BENotesStatementData のテーブル名・列名です（データアクセス層が SQL を組むときに読みます）。
    /// </summary>
    public partial class BENotesStatementData
    {
        /// <summary>列名</summary>
        public const string CN_BU_GROUP_ID = "BuGroupId";
        /// <summary>列名</summary>
        public const string CN_BU_ID = "BuId";
        /// <summary>列名</summary>
        public const string CN_COLUMN_NUMBER = "ColumnNumber";
        /// <summary>列名</summary>
        public const string CN_DATA_TYPE = "DataType";
        /// <summary>列名</summary>
        public const string CN_ID = "Id";
        /// <summary>列名</summary>
        public const string CN_LINE_NUMBER = "LineNumber";
        /// <summary>列名</summary>
        public const string CN_LINE_TYPE = "LineType";
        /// <summary>列名</summary>
        public const string CN_MGR_ID = "MgrId";
        /// <summary>列名</summary>
        public const string CN_MONEY = "Money";
        /// <summary>列名</summary>
        public const string CN_NOTES_STATEMENT_HEADER_ID = "NotesStatementHeaderId";
        /// <summary>列名</summary>
        public const string CN_NUMERIC = "Numeric";
        /// <summary>列名</summary>
        public const string CN_PAPER_DIV_TYPE = "PaperDivType";
        /// <summary>列名</summary>
        public const string CN_TEXT = "Text";
        /// <summary>列名</summary>
        public const string CN_UPDATE_TIME = "UpdateTime";
        /// <summary>テーブル名</summary>
        public const string ThisTypeName = "NotesStatementData";
    }
}
