namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 注意のメッセージです。
    /// </summary>
    public static partial class ExclamationMessage
    {
        /// <summary>起動ユーザに管理のロックがあるとき</summary>
        public const string StartUpExistLockMgr = "利用できない管理があるため、処理を起動できません。";

        /// <summary>起動ユーザに部門のロックがあるとき</summary>
        public const string StartUpExistLockBu = "利用できない部門があるため、処理を起動できません。";
    }
}
