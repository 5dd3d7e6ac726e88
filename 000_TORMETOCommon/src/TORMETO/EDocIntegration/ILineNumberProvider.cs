using System.Collections.Generic;

namespace TORMETO.EDocIntegration
{
    /// <summary>
    /// 電子証憑の一覧が使う、伝票の行番号の情報です。
    /// </summary>
    public interface ILineNumberProvider
    {
        /// <summary>選べる行番号（0 は伝票全体）</summary>
        IEnumerable<int> GetLineNumbers();

        /// <summary>行番号の文言</summary>
        string FormatLineNumber(LineNumberFormatPurpose purpose, int lineNumber);

        /// <summary>行番号の列の見出し</summary>
        string LineNumberColumnHeader { get; }

        /// <summary>選んでいる行番号（null なら行を選んでいない）</summary>
        IEnumerable<int> GetSelectedLineNumbers();

        /// <summary>メニューに出すアップロード・リンク追加の項目</summary>
        IEnumerable<UploadLinkLineInfo> GetUploadLinkLines();
    }
}
