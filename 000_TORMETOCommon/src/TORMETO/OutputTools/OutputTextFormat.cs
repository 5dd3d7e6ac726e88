/*
 * Column list and encoding for TextFileCreator. Items sets the column order and the header
 * captions, and Encoding is what the file is written in, code page 932 unless changed. Items can
 * be edited but never replaced.
 */
using System.Collections.Generic;
using System.Text;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// テキスト ファイルの書式（項目の並びと文字コード）です。
    /// </summary>
    public class OutputTextFormat
    {
        public OutputTextFormat()
        {
            this.Items = new List<TextItem>();
            this.Encoding = Encoding.GetEncoding(932);
        }

        /// <summary>項目の並び（出力する列の順）</summary>
        public List<TextItem> Items { get; private set; }

        /// <summary>文字コード（既定はシフト JIS）</summary>
        public Encoding Encoding { get; set; }
    }
}
