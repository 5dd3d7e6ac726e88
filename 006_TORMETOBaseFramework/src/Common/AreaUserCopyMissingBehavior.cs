namespace TORMETO.BaseFramework
{
    /// <summary>領域ユーザーの複写で、複写先にいない（または無効な）利用者をどう扱うかです。</summary>
    public enum AreaUserCopyMissingBehavior
    {
        /// <summary>複写先に有効な領域ユーザーがいる利用者だけを複写します。</summary>
        None = 0,
        /// <summary>複写先にいない利用者も複写します。</summary>
        UserCopyMissing = 1,
    }
}
