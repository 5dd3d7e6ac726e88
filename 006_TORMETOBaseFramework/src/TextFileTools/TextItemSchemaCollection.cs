/*
 * Schema list that links each added schema to the owning reader's error list.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// リーダーの項目スキーマの集まりです。加えた項目スキーマの検証のエラーはリーダーに集まります。
    /// </summary>
    public class TextItemSchemaCollection : List<TextItemSchema>
    {
        private readonly TextFileErrorHandler m_Owner;

        public TextItemSchemaCollection(TextFileErrorHandler owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// This hides List.Add rather than overriding it, so schemas added by AddRange, Insert or
        /// through a List reference get no error handler.
        /// </summary>
        public new void Add(TextItemSchema schema)
        {
            schema.ErrorHandler = m_Owner;
            base.Add(schema);
        }
    }
}
