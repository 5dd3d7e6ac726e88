namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEBudgetData のテーブル名・列名です（データアクセス層が SQL を組むときに読みます）。
    /// </summary>
    public partial class BEBudgetData
    {
        /// <summary>テーブル名</summary>
        public const string TableName = "BudgetData";
        /// <summary>列名</summary>
        public const string fld_CyuId = "CyuId";
        /// <summary>列名</summary>
        public const string fld_KmkId = "KmkId";
        /// <summary>列名</summary>
        public const string fld_ShoId = "ShoId";
    }
}
