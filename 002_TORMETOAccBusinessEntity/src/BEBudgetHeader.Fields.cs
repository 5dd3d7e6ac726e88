namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEBudgetHeader のテーブル名・列名です（データアクセス層が SQL を組むときに読みます）。
    /// </summary>
    public partial class BEBudgetHeader
    {
        /// <summary>テーブル名</summary>
        public const string TableName = "BudgetHeader";
        /// <summary>列名</summary>
        public const string fld_ApprovalAreaUserId1 = "ApprovalAreaUserId1";
        /// <summary>列名</summary>
        public const string fld_ApprovalAreaUserId2 = "ApprovalAreaUserId2";
        /// <summary>列名</summary>
        public const string fld_ApprovalAreaUserId3 = "ApprovalAreaUserId3";
        /// <summary>列名</summary>
        public const string fld_ApprovalAreaUserId4 = "ApprovalAreaUserId4";
        /// <summary>列名</summary>
        public const string fld_ApprovalAreaUserId5 = "ApprovalAreaUserId5";
        /// <summary>列名</summary>
        public const string fld_ApprovalDateTime1 = "ApprovalDateTime1";
        /// <summary>列名</summary>
        public const string fld_ApprovalDateTime2 = "ApprovalDateTime2";
        /// <summary>列名</summary>
        public const string fld_ApprovalDateTime3 = "ApprovalDateTime3";
        /// <summary>列名</summary>
        public const string fld_ApprovalDateTime4 = "ApprovalDateTime4";
        /// <summary>列名</summary>
        public const string fld_ApprovalDateTime5 = "ApprovalDateTime5";
        /// <summary>列名</summary>
        public const string fld_ApprovalRank = "ApprovalRank";
        /// <summary>列名</summary>
        public const string fld_BuId = "BuId";
        /// <summary>列名</summary>
        public const string fld_BudgetDate = "BudgetDate";
        /// <summary>列名</summary>
        public const string fld_BudgetNumber = "BudgetNumber";
        /// <summary>列名</summary>
        public const string fld_BudgetRegisterState = "BudgetRegisterState";
        /// <summary>列名</summary>
        public const string fld_InputAreaUserId = "InputAreaUserId";
        /// <summary>列名</summary>
        public const string fld_MgrId = "MgrId";
        /// <summary>列名</summary>
        public const string fld_NpcBudgetType = "NpcBudgetType";
        /// <summary>列名</summary>
        public const string fld_UpdateTime = "UpdateTime";
        /// <summary>列名</summary>
        public const string fld_id = "Id";
    }
}
