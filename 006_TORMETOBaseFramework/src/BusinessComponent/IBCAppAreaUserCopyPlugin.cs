namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ［PlugIn］データ領域の利用者拡張 プラグインインターフェイス。
    /// </summary>
    public interface IBCAppAreaUserCopyPlugin
    {
        /// <summary>データ領域間で利用者を取り込む時に呼び出されます。
        /// BCCommonAreaUser.CopyUsers()の中から呼び出されます。
        /// </summary>
        /// <param name="beCondition">
        /// 【参照】コピー条件
        /// </param>
        BusinessResult OnAreaUsersCopying(BEAppAreaUserCopyCondition beCondition);
    }
}
