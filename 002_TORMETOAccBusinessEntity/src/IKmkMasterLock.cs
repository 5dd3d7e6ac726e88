namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目マスタロック指定種別プロパティのインターフェース
    /// </summary>
    public interface IKmkMasterLock
    {
        /// <summary>科目マスタロック</summary>
        MasterLockType KmkLockType { get; set; }
    }
}
