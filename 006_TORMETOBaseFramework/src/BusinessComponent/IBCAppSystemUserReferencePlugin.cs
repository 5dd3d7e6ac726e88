namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// システム利用者参照拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppSystemUserReferencePlugin
    {
        /// <summary>システム利用者を参照するサブシステムで拡張処理を行う場合はここでおこなってください。
        /// BCCommonDataArea.CleanupForSystemUserの中から呼び出しています。
        /// </summary>
        /// <param name="beSystemUser">
        /// 【参照】システム利用者
        /// </param>
        BusinessResult OnCleanupSystemUserReference(BECommonSystemUser beSystemUser);
    }
}
