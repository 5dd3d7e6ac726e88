namespace TORMETO.Acc.BusinessEntity {

    /// <summary>
    /// マスタ区分
    /// </summary>
    internal enum BUDGetMasterType {

        /// <summary>部門マスタ</summary>
        Mgr = 0,

        /// <summary>部門グループマスタ</summary>
        MgrGroup = 1,

        /// <summary>科目マスタ</summary>
        Bu = 2,

        /// <summary>科目グループマスタ</summary>
        BuGroup = 3,

    }

}
