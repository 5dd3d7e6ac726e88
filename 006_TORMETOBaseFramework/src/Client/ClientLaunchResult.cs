/*
 * Outcome of launching a client. OK, Succeeded and Normal alias Success, and AlreadyOpenedList
 * shares its value with AlreadyRunningAndUpdated.
 */
namespace TORMETO.BaseFramework
{
    /// <summary>
    /// クライアントの起動結果です。
    /// </summary>
    public enum ClientLaunchResult
    {
        /// <summary>起動した</summary>
        Success,
        /// <summary>起動前の確認で起動を中止した</summary>
        AbortLaunch,
        /// <summary>メニューにないか表示されない処理</summary>
        NotFound,
        /// <summary>メインフォームを作成できなかった</summary>
        Failed,
        // 他の版の名前
        OK = Success,
        /// <summary>
        /// Aliases share their targets' values, so == treats them as equal and a switch cannot list
        /// both.
        /// </summary>
        Succeeded = Success,

        // H7300 の名前（別名・別の版の値）：起動済みのプログラムに新しい起動情報を渡した
        AlreadyRunningAndUpdated = 12911,
        // S7300 の名前（別名・別の版の値）：起動した、起動済みの一覧に新しい起動情報を渡した
        Normal = Success,
        AlreadyOpenedList = AlreadyRunningAndUpdated,
    }
}
