/*
 * Defines one item and runs its validators over the item text, adding the column number and item
 * name to each error and passing it to the reader that owns the schema collection.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// テキスト ファイルの項目の定義（項目名、列番号、固定長の桁数、検証）です。
    /// </summary>
    public class TextItemSchema
    {
        private readonly List<TextItemValidator> m_Validators = new List<TextItemValidator>();

        public TextItemSchema()
        {
        }

        public TextItemSchema(string itemName, TextItemType textItemType)
        {
            this.ItemName = itemName;
            this.TextItemType = textItemType;
        }

        public string ItemName { get; set; }

        public TextItemType TextItemType { get; set; }

        /// <summary>列番号（1 から）</summary>
        public int ColumnNumber { get; set; }

        /// <summary>固定長のときの桁数（全角を 2、半角を 1 と数えます）</summary>
        public int ItemLength { get; set; }

        /// <summary>項目の検証</summary>
        public List<TextItemValidator> Validators
        {
            // Callers add validators to this list directly; they run in list order.
            get { return m_Validators; }
        }

        /// <summary>エラーを受け取るリーダー（スキーマの集まりに加えたときに決まります）</summary>
        internal TextFileErrorHandler ErrorHandler { get; set; }

        /// <summary>text をすべての検証にかけ、通ったとき true を返します。エラーはリーダーに集めます。</summary>
        public bool ValidateTextItem(string text)
        {
            bool valid = true;
            // All validators run even after one fails, so one item can report several errors; an
            // empty item with a RequiredValidator and a NumericValidator gets only the required
            // error, because the numeric one lets empty through by default.
            foreach (TextItemValidator validator in m_Validators)
            {
                TextFileError error = validator.Validate(text);
                if (error == null)
                {
                    continue;
                }
                valid = false;
                error.ColumnNumber = this.ColumnNumber;
                error.ItemName = this.ItemName;
                // A schema not added through TextItemSchemaCollection has no handler, so its
                // errors show only as a false result.
                if (this.ErrorHandler != null)
                {
                    this.ErrorHandler.ReportError(error);
                }
            }
            return valid;
        }
    }
}
