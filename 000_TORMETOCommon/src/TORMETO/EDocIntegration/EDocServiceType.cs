namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の保存先のサービスの種別です。
    /// </summary>
    public enum EDocServiceType
    {
        /// <summary>連携していない</summary>
        None = 0,
        /// <summary>電子書類の管理サービス</summary>
        EDocument = 1,
    }
}
