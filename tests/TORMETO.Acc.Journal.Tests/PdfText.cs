/*
 * Reads text and layout back out of report PDFs for tests by finding each "/FlateDecode >>" stream
 * header in the file, inflating the compressed bytes that follow it, and scanning the drawing
 * commands with regular expressions. Read, OffPage, Spans, Content and Rows each repeat this scan
 * on their own and share no state, so they can be called in any order. OffPage, Spans and Rows
 * count each compressed stream as one page, in file order. Number parses the numeric operands.
 */
using System.IO;
using System.Linq;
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
            // Code page 28591 is ISO-8859-1, which maps every byte to exactly one char, so a match
            // index in raw is also the byte offset into bytes.
            string raw = Encoding.GetEncoding(28591).GetString(bytes);
            var text = new StringBuilder();
            foreach (Match stream in Regex.Matches(raw, "/FlateDecode >>\nstream\n"))
            {
                int start = stream.Index + stream.Length + 2;   // zlib の見出し2バイトを飛ばす
                // Raw deflate data marks its own end, so handing over the whole rest of the file
                // is enough; the bytes after the compressed data are not read.
                using (var deflate = new DeflateStream(new MemoryStream(bytes, start, bytes.Length - start), CompressionMode.Decompress))
                using (var reader = new StreamReader(deflate, Encoding.GetEncoding(28591)))
                {
                    // Each Tj operand becomes one output line; an empty <> still adds an empty
                    // line.
                    foreach (Match tj in Regex.Matches(reader.ReadToEnd(), "<([0-9A-F]*)> Tj"))
                    {
                        string hex = tj.Groups[1].Value;
                        // Every four hex digits are one UTF-16 code unit, e.g. 0041 gives A;
                        // leftover digits short of four are dropped.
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

        /// <summary>
        /// 帳票の PDF で、ページ（MediaBox）からはみ出す文字（ページ番号:文字）。字の幅は全角が字の大きさ、半角（U+00FF まで、半角カナ）がその半分です。
        /// </summary>
        internal static System.Collections.Generic.List<string> OffPage(string pdf)
        {
            byte[] bytes = File.ReadAllBytes(pdf);
            string raw = Encoding.GetEncoding(28591).GetString(bytes);
            // One [width, height] pair per MediaBox in file order; boxes[page] pairs the n-th
            // compressed stream with the n-th MediaBox, so the file needs at least as many boxes
            // as streams.
            var boxes = Regex.Matches(raw, @"/MediaBox \[0 0 ([0-9.]+) ([0-9.]+)\]").Cast<Match>().Select(m => new[] { Number(m.Groups[1]), Number(m.Groups[2]) }).ToList();
            var off = new System.Collections.Generic.List<string>();
            int page = 0;
            foreach (Match stream in Regex.Matches(raw, "/FlateDecode >>\nstream\n"))
            {
                int start = stream.Index + stream.Length + 2;
                using (var deflate = new DeflateStream(new MemoryStream(bytes, start, bytes.Length - start), CompressionMode.Decompress))
                using (var reader = new StreamReader(deflate, Encoding.GetEncoding(28591)))
                {
                    // Only text whose font size, character spacing, horizontal scale and Td move
                    // are written in exactly this order is checked; other Tj operands are skipped.
                    foreach (Match tj in Regex.Matches(reader.ReadToEnd(), "([0-9.]+) Tf ([-0-9.]+) Tc ([0-9.]+) Tz ([-0-9.]+) ([-0-9.]+) Td <([0-9A-F]*)> Tj"))
                    {
                        string hex = tj.Groups[6].Value;
                        string text = string.Concat(Enumerable.Range(0, hex.Length / 4).Select(i => (char)System.Convert.ToInt32(hex.Substring(i * 4, 4), 16)));
                        // Each char counts half or full font size plus Tc, and the sum is scaled
                        // by Tz percent: size 10, Tc 1, Tz 50 and "AB" give (5+1)*2*50/100 = 6.
                        double width = text.Sum(c => (c <= '\u00FF' || (c >= '\uFF61' && c <= '\uFF9F') ? 0.5 : 1) * Number(tj.Groups[1]) + Number(tj.Groups[2])) * Number(tj.Groups[3]) / 100;
                        double x = Number(tj.Groups[4]), y = Number(tj.Groups[5]);
                        // The right edge gets 1pt of slack; y is only the baseline, so glyph
                        // height is not tested against the top.
                        if (x < 0 || x + width > boxes[page][0] + 1 || y < 0 || y > boxes[page][1])
                        {
                            off.Add((page + 1) + ":" + text);
                        }
                    }
                }
                // The page advances once per stream, even when no text in it matched.
                page++;
            }
            return off;
        }

        /// <summary>
        /// 帳票の PDF の文字の並び（Tj）ごとに、ページ（0 から）、字のある左端と右端（前後の空白を除く）、下端、文字（前後の空白を除く）。字の幅は OffPage と同じに数えます。
        /// </summary>
        internal static System.Collections.Generic.List<System.Tuple<int, double, double, double, string>> Spans(string pdf)
        {
            byte[] bytes = File.ReadAllBytes(pdf);
            var spans = new System.Collections.Generic.List<System.Tuple<int, double, double, double, string>>();
            int page = 0;
            foreach (Match stream in Regex.Matches(Encoding.GetEncoding(28591).GetString(bytes), "/FlateDecode >>\nstream\n"))
            {
                int start = stream.Index + stream.Length + 2;
                using (var deflate = new DeflateStream(new MemoryStream(bytes, start, bytes.Length - start), CompressionMode.Decompress))
                using (var reader = new StreamReader(deflate, Encoding.GetEncoding(28591)))
                {
                    foreach (Match tj in Regex.Matches(reader.ReadToEnd(), "([0-9.]+) Tf ([-0-9.]+) Tc ([0-9.]+) Tz ([-0-9.]+) ([-0-9.]+) Td <([0-9A-F]*)> Tj"))
                    {
                        string hex = tj.Groups[6].Value;
                        string text = string.Concat(Enumerable.Range(0, hex.Length / 4).Select(i => (char)System.Convert.ToInt32(hex.Substring(i * 4, 4), 16)));
                        // Same width rule as OffPage, kept as a function so the leading blanks and
                        // the trimmed text can be measured apart.
                        System.Func<string, double> width = part => part.Sum(c => (c <= '\u00FF' || (c >= '\uFF61' && c <= '\uFF9F') ? 0.5 : 1) * Number(tj.Groups[1]) + Number(tj.Groups[2])) * Number(tj.Groups[3]) / 100;
                        // Leading blanks shift the left edge: size 10 and "  AB" put left at x+10
                        // and the right edge at left+10.
                        double left = Number(tj.Groups[4]) + width(text.Substring(0, text.Length - text.TrimStart().Length));
                        // Tuple is (page, left, right, baseline y, trimmed text).
                        spans.Add(System.Tuple.Create(page, left, left + width(text.Trim()), Number(tj.Groups[5]), text.Trim()));
                    }
                }
                page++;
            }
            return spans;
        }

        /// <summary>帳票の PDF のページの内容（描く命令）を、ページの順につなげて返します。</summary>
        internal static string Content(string pdf)
        {
            byte[] bytes = File.ReadAllBytes(pdf);
            var content = new StringBuilder();
            foreach (Match stream in Regex.Matches(Encoding.GetEncoding(28591).GetString(bytes), "/FlateDecode >>\nstream\n"))
            {
                int start = stream.Index + stream.Length + 2;
                using (var deflate = new DeflateStream(new MemoryStream(bytes, start, bytes.Length - start), CompressionMode.Decompress))
                using (var reader = new StreamReader(deflate, Encoding.GetEncoding(28591)))
                {
                    // Pages are joined with no separator between their command texts.
                    content.Append(reader.ReadToEnd());
                }
            }
            return content.ToString();
        }

        private static double Number(Group group)
        {
            // Invariant culture keeps "12.5" parsing the same whatever the machine's culture.
            return double.Parse(group.Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 帳票の PDF の文字を、ページの上の行から順に、行ごとに左から空白で区切って並べます（Td の位置で行を分けます）。
        /// </summary>
        internal static System.Collections.Generic.List<string> Rows(string pdf)
        {
            byte[] bytes = File.ReadAllBytes(pdf);
            string raw = Encoding.GetEncoding(28591).GetString(bytes);
            var rows = new System.Collections.Generic.List<string>();
            foreach (Match stream in Regex.Matches(raw, "/FlateDecode >>\nstream\n"))
            {
                int start = stream.Index + stream.Length + 2;
                using (var deflate = new DeflateStream(new MemoryStream(bytes, start, bytes.Length - start), CompressionMode.Decompress))
                using (var reader = new StreamReader(deflate, Encoding.GetEncoding(28591)))
                {
                    var items = new System.Collections.Generic.List<System.Tuple<double, double, string>>();
                    // This pattern needs only the Td move and the Tj, so it also picks up text
                    // without the Tf/Tc/Tz prefix.
                    foreach (Match tj in Regex.Matches(reader.ReadToEnd(), "([-0-9.]+) ([-0-9.]+) Td <([0-9A-F]*)> Tj"))
                    {
                        string hex = tj.Groups[3].Value;
                        var chars = new StringBuilder();
                        for (int i = 0; i + 4 <= hex.Length; i += 4)
                        {
                            chars.Append((char)System.Convert.ToInt32(hex.Substring(i, 4), 16));
                        }
                        // Stored as (y, x, text) so Item1 drives the vertical sort and Item2 the
                        // left-to-right order.
                        items.Add(System.Tuple.Create(double.Parse(tj.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture),
                            double.Parse(tj.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), chars.ToString().Trim()));
                    }
                    // 同じ行の文字は、字の大きさで下端が少しずれても（行の高さより十分小さい 4pt まで）一つの行にします
                    var row = new System.Collections.Generic.List<System.Tuple<double, double, string>>();
                    // Rows are grouped per page, top first; the trailing double.MinValue entry is
                    // always more than 4pt below, so it flushes the last real row and is itself
                    // never emitted.
                    foreach (var item in items.OrderByDescending(item => item.Item1).Concat(new[] { System.Tuple.Create(double.MinValue, 0d, string.Empty) }))
                    {
                        // The gap is measured from the row's first, highest item, not the previous
                        // one: 700, 697 and 695 share a row, while 700 then 695 starts a new one.
                        if (row.Count > 0 && row[0].Item1 - item.Item1 > 4)
                        {
                            // Cells are ordered by Td x and joined with single spaces.
                            rows.Add(string.Join(" ", row.OrderBy(cell => cell.Item2).Select(cell => cell.Item3)));
                            row.Clear();
                        }
                        row.Add(item);
                    }
                }
            }
            return rows;
        }
    }
}
