using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// ログテキストを定義します。
    /// </summary>
    internal static class LogText
    {
        /// <summary>
        /// 受入ファイルを削除
        /// </summary>
        public const string TransferedFileDelete = "受入ファイルを削除";

        /// <summary>
        ///　受入ファイルの削除に失敗
        /// </summary>
        public const string TransferedFileDeleteFailure = "受入ファイルの削除に失敗";

        /// <summary>
        /// 読込エラーファイルを削除
        /// </summary>
        public const string ErrorFileDelete = "読込エラーファイルを削除";
        /// <summary>
        /// 読込エラーファイルの削除に失敗
        /// </summary>
        public const string ErrorFileDeleteFailure = "読込エラーファイルの削除に失敗";

        /// <summary>
        ///　Opログファイル
        /// </summary>
        public const string OpLogDetailFile = "ファイル";

        /// <summary>
        /// [{0}]データを[{1}]から受入開始
        /// </summary>
        public const string TransferStartFilePathFormat = "[{0}]データを[{1}]から受入開始";

        /// <summary>
        /// [{0}]データを[{1}]から受入終了
        /// </summary>
        public const string TransferEndFilePathFormat = "[{0}]データを[{1}]から受入終了";

        /// <summary>
        /// EBNext2DX 連携フォルダから受入開始
        /// </summary>
        public const string TransferStartEBnextFolder = "EBNext2DX 連携フォルダから受入開始";

        /// <summary>
        ///  EBNext2DX 連携フォルダから受入終了
        /// </summary>
        public const string TransferEndEBnextFolder = "EBNext2DX 連携フォルダから受入終了";
    }
}
