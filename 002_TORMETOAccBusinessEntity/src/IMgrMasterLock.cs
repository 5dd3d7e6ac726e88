namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 管理部門マスタロック指定種別プロパティインターフェース
    /// </summary>
    public interface IMgrMasterLock
    {
        /// <summary>管理部門マスタロック</summary>
        MasterLockType MgrLockType { get; set; }
    }
}
