/*
 * Kinds of program setting targets. Normal and ProgramConfig equal None (0), and ProgramPermission
 * equals Func (4).
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// プログラム設定の対象の種類です。
    /// </summary>
    public enum ProgramTargetType
    {
        None = 0,
        /// <summary>通常プログラム（メニュー設定から登録した処理。処理権限を持ち、排他の補正の対象）</summary>
        Normal = None,
        Internal = 2,
        Task = 3,
        Func = 4,
        /// <summary>処理権限構成から登録した機能（機能 ID。処理権限の対象として Func と読まれる）</summary>
        ProgramPermission = Func,
        ProgramLock = 6,
        ProgramConfig = Normal,
        ExternalLock = 8,
        Ploe = 9,
    }
}
