namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BENotesStatementItem のテーブル名・列名です（データアクセス層が SQL を組むときに読みます）。
    /// </summary>
    public partial class BENotesStatementItem
    {
        /// <summary>列名</summary>
        public const string BU_GROUP_ID_FIELD = "BuGroupId";
        /// <summary>列名</summary>
        public const string BU_ID_FIELD = "BuId";
        /// <summary>列名</summary>
        public const string HOJO_ID_FIELD = "HojoId";
        /// <summary>列名</summary>
        public const string ID_FIELD = "Id";
        /// <summary>列名</summary>
        public const string ITEM_NUMBER_FIELD = "ItemNumber";
        /// <summary>列名</summary>
        public const string KIND_FIELD = "Kind";
        /// <summary>列名</summary>
        public const string KMK_ID_FIELD = "KmkId";
        /// <summary>列名</summary>
        public const string MGR_ID_FIELD = "MgrId";
        /// <summary>列名</summary>
        public const string NOTES_STATEMENT_HEADER_ID_FIELD = "NotesStatementHeaderId";
        /// <summary>列名</summary>
        public const string PAPER_DIV_TYPE_FIELD = "PaperDivType";
        /// <summary>列名</summary>
        public const string SHO_ID_FIELD = "ShoId";
        /// <summary>列名</summary>
        public const string UPDATE_TIME_FIELD = "UpdateTime";
    }
}
