/*
 * Holds one line's upload and add-link menu captions for the popup.
 */
namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の一覧のメニューに出す「アップロード」「リンクを追加」の行ごとの項目です。
    /// </summary>
    public class UploadLinkLineInfo
    {
        /// <summary>
        /// Values are fixed at construction. Line number 0 stands for the whole voucher.
        /// </summary>
        public UploadLinkLineInfo(int lineNumber, string uploadText, string linkText)
        {
            this.LineNumber = lineNumber;
            this.UploadText = uploadText;
            this.LinkText = linkText;
        }

        /// <summary>行番号（0 は伝票全体）</summary>
        public int LineNumber { get; private set; }

        /// <summary>アップロードのメニューの文言</summary>
        public string UploadText { get; private set; }

        /// <summary>リンクを追加のメニューの文言</summary>
        public string LinkText { get; private set; }
    }
}
