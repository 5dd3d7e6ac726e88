/*
 * Splits fixed-length lines for TextFileReader by the widths of the schemas it was given.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// 固定長の行を、項目スキーマの列番号の順に各スキーマの桁数（全角を 2、半角を 1 と数えます）で切り出します。
    /// </summary>
    public class SpacedSeparatedLinePerser : TextLineParserCore
    {
        private readonly TextItemSchemaCollection m_Schemas;

        public SpacedSeparatedLinePerser(TextItemSchemaCollection schemas)
        {
            m_Schemas = schemas;
        }

        public override string[] Parse(string line)
        {
            var items = new List<string>();
            int position = 0;
            // Schemas with column 0 or less are skipped; their order in the collection does not
            // matter.
            foreach (TextItemSchema schema in m_Schemas.Where(schema => schema.ColumnNumber > 0).OrderBy(schema => schema.ColumnNumber))
            {
                // Stops once the line is used up, so a short line gives fewer items and
                // ValidateLine later reports the missing columns; with widths 4, 3, 5 and a line
                // of width 6 only two items are cut, at positions 0 and 4.
                if (position >= StringTool.GetStringLength(line))
                {
                    break;
                }
                items.Add(StringTool.GetSubString(line, position, schema.ItemLength));
                position += schema.ItemLength;
            }
            return items.ToArray();
        }
    }
}
