/*
 * Holds one document: its URL (a file path before upload), its state and the voucher line it
 * belongs to, with 0 meaning the whole voucher.
 */
using System;

namespace TORMETO.EDocIntegration.Models
{
    /// <summary>
    /// 電子証憑（ドキュメント）の 1 件です。保存先の URL（またはファイルのパス）、状態、伝票の行番号を持ちます。
    /// </summary>
    [Serializable]
    public class DocumentItem
    {
        /// <summary>
        /// Leaves the line number at 0, which links the document to the whole voucher.
        /// </summary>
        public DocumentItem(string url, DocumentItemState state)
            : this(url, state, 0)
        {
        }

        /// <summary>
        /// No argument is checked, so a null url or any int line number is accepted.
        /// </summary>
        public DocumentItem(string url, DocumentItemState state, int lineNumber)
        {
            this.Url = url;
            this.State = state;
            this.LineNumber = lineNumber;
        }

        /// <summary>保存先の URL（アップロード前はファイルのパス）</summary>
        public string Url { get; set; }

        /// <summary>状態</summary>
        public DocumentItemState State { get; set; }

        /// <summary>伝票の行番号（0 は伝票全体）</summary>
        public int LineNumber { get; set; }
    }
}
