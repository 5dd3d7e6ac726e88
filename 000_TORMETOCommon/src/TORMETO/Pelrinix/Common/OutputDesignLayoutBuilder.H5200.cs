/*
 * Adds a constructor that parses design text into a layout marked as an Excel design. Adds a
 * switch that strips the header items when item names are not to be output.
 */
using System.IO;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Common
{
    public partial class OutputDesignLayoutBuilder
    {
        /// <summary>コンストラクタ。設計書の文字列を読んで、Excel 用の見栄え情報として直します。</summary>
        /// <param name="reader">設計書を読む StringReader</param>
        public OutputDesignLayoutBuilder(StringReader reader)
            : this(new OutputDesignLayout(reader), true)
        {
        }

        /// <summary>見出し（ヘッダー）の項目を除くなら true を渡します（Excel で項目名を出さないとき）。</summary>
        public void HideHeader(bool hide)
        {
            if (hide)
            {
                // The removal cannot be undone: calling again with false does not bring the header
                // items back.
                this.m_Layout.HeaderItems.Clear();
            }
        }
    }
}
