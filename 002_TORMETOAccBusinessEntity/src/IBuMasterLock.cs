namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 部門マスタロック指定種別プロパティの宣言
    /// </summary>
    public interface IBuMasterLock
    {
        /// <summary>部門マスタロック</summary>
        MasterLockType BuLockType { get; set; }
    }
}   
