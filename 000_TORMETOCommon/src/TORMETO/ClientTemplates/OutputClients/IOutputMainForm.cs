using System.Windows.Forms;

namespace TORMETO.ClientTemplates.OutputClients
{
    /// <summary>
    /// 出力（印刷・プレビュー・ファイル出力）をするメイン画面。出力の処理はこの画面を親にダイアログを出し、終わると閉じさせる。
    /// </summary>
    public interface IOutputMainForm : IWin32Window
    {
        /// <summary>画面を閉じる</summary>
        void Close();
    }
}
