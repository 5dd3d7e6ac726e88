using System;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 帳票などから仕訳の画面を起動するときに渡す、表示する伝票とその行です。
    /// </summary>
    [Serializable]
    public class KickInfoJournal
    {
        /// <summary>伝票ヘッダーID</summary>
        public int JournalHeaderId { get; set; }

        /// <summary>起動元で選んでいた行番号（1 から。0 は指定なし）</summary>
        public int LineNumber { get; set; }
    }
}
