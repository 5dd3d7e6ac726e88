namespace TORMETO.Subscription
{
    /// <summary>
    /// ライセンス管理のライセンスの利用状況です。
    /// </summary>
    public enum LMLicenseUsageStatus
    {
        /// <summary>利用できる</summary>
        OK,
        /// <summary>上限を超えて利用している（猶予中）</summary>
        Exceeded,
        /// <summary>ライセンス管理サーバーが利用を拒否した</summary>
        Refused,
    }
}
