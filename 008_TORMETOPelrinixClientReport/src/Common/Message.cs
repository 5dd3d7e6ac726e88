using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.Common
{
    /// <summary>
    /// 帳票プログラムが状態表示に出す文言です。
    /// </summary>
    internal static class Message
    {
        /// <summary>画面表示の計算を取り消したとき</summary>
        public const string ViewCanceled = Messages.OperationCanceled;
    }
}
