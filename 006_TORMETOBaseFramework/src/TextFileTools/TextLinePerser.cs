/*
 * Splits delimited lines for TextFileReader character by character, tracking whether it is inside
 * a quoted item.
 */
using System.Collections.Generic;
using System.Text;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// カンマ・タブ区切りの行を項目に分けます。ダブルクォートで囲んだ項目は区切り文字を含められ、"" は " を表します。
    /// 区切り文字がないときは行全体を 1 項目にします。
    /// </summary>
    public class TextLinePerser : TextLineParserCore
    {
        private readonly TextFileSeparator m_Separator;

        public TextLinePerser(TextFileSeparator separator)
        {
            m_Separator = separator;
        }

        public override string[] Parse(string line)
        {
            if (line == null)
            {
                return new string[0];
            }
            char separator;
            switch (m_Separator)
            {
                case TextFileSeparator.Comma:
                    separator = ',';
                    break;
                case TextFileSeparator.Tab:
                    separator = '\t';
                    break;
                default:
                    // Any separator other than comma or tab, fixed length included, returns the
                    // whole line as one item.
                    return new[] { line };
            }

            var items = new List<string>();
            var item = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    // Inside quotes a doubled quote adds one quote and skips the second, so "a""b"
                    // gives a"b; a single quote ends quoting, and later characters up to the next
                    // separator join the same item.
                    if (c == '"')
                    {
                        if (i + 1 < line.Length && line[i + 1] == '"')
                        {
                            item.Append('"');
                            i++;
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        item.Append(c);
                    }
                }
                else if (c == '"' && item.Length == 0)
                {
                    // A quote opens quoting only at the start of an item; elsewhere it is kept as
                    // a literal character.
                    quoted = true;
                }
                else if (c == separator)
                {
                    items.Add(item.ToString());
                    item.Clear();
                }
                else
                {
                    item.Append(c);
                }
            }
            // The last item is added after the loop, so 'a,b,' gives three items with the last one
            // empty, and an empty line gives one empty item.
            items.Add(item.ToString());
            return items.ToArray();
        }
    }
}
