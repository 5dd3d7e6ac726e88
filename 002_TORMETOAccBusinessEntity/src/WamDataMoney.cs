namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 全社データ金額エンティティクラスのプロパティ
    /// </summary>
    public class WamDataMoney
    {
        #region プロパティ

        /// <summary>
        /// 内部取引計後金額
        /// </summary>
        public decimal Money { get; set; }

        /// <summary>
        /// 内部取引消去(管理会社間)金額
        /// </summary>
        public decimal InTranEliminationMgrMoney { get; set; }

        /// <summary>
        /// 内部取引消去(部門グループ間)金額
        /// </summary>
        public decimal InTranEliminationBuGroupMoney { get; set; }

        /// <summary>
        /// 内部取引消去(部門間)金額
        /// </summary>
        public decimal InTranEliminationBuMoney { get; set; }

        #endregion
    }
}
