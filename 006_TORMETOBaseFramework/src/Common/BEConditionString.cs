/*
 * Holds one string search condition with a column length fixed at construction; SetEqual turns it
 * into a single-value match.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.Common
{
    /// <summary>
    /// 文字列の検索条件 1 項目です。演算子、比較する値または値の並び、列の文字数を持ちます。
    /// </summary>
    [Serializable]
    public class BEConditionString
    {
        public BEConditionString(int length)
        {
            // Length has a private setter, so it cannot change after construction; Operator starts
            // at WhereQueryOperator's default value.
            Length = length;
        }

        public WhereQueryOperator Operator { get; set; }
        public string Value { get; set; }
        public List<string> Collection { get; set; }

        /// <summary>比較する列の文字数。</summary>
        public int Length { get; private set; }

        /// <summary>値と等しいものを探す条件にします。</summary>
        public void SetEqual(string value)
        {
            this.Operator = WhereQueryOperator.Equal;
            this.Value = value;
            this.Collection = null;
        }
    }
}
