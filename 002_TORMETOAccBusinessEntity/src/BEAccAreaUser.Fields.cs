namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEAccAreaUser のテーブル名・列名です（データアクセス層が SQL を組むときに読みます）。
    /// </summary>
    public partial class BEAccAreaUser
    {
        /// <summary>テーブル名</summary>
        public const string TableName = "AccAreaUser";
        /// <summary>列名</summary>
        public const string fld_YosanApprovalRight = "YosanApprovalRight";
        /// <summary>列名</summary>
        public const string fld_id = "Id";
    }
}
