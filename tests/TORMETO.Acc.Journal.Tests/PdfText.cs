using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace TORMETO.Acc.Journal.Tests
{
    /// <summary>
    /// 帳票の PDF（PdfRenderer が書くもの）の文字を読み出します。ページの内容（zlib）を戻し、
    /// &lt;…&gt; Tj の文字（UCS2 の16進）を行ごとに並べます。
    /// </summary>
    internal static class PdfText
    {
        internal static string Read(string pdf)
        {
            byte[] bytes = File.ReadAllBytes(pdf);
            string raw = Encoding.GetEncoding(28591).GetString(bytes);
            var text = new StringBuilder();
            foreach (Match stream in Regex.Matches(raw, "/FlateDecode >>\nstream\n"))
            {
                int start = stream.Index + stream.Length + 2;   // zlib の見出し2バイトを飛ばす
                using (var deflate = new DeflateStream(new MemoryStream(bytes, start, bytes.Length - start), CompressionMode.Decompress))
                using (var reader = new StreamReader(deflate, Encoding.GetEncoding(28591)))
                {
                    foreach (Match tj in Regex.Matches(reader.ReadToEnd(), "<([0-9A-F]*)> Tj"))
                    {
                        string hex = tj.Groups[1].Value;
                        for (int i = 0; i + 4 <= hex.Length; i += 4)
                        {
                            text.Append((char)System.Convert.ToInt32(hex.Substring(i, 4), 16));
                        }
                        text.Append('\n');
                    }
                }
            }
            return text.ToString();
        }
    }
}
