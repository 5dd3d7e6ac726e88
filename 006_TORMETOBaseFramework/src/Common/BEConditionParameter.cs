/*
 * Holds one value-type search condition. Both range ends start inclusive, and SetEqual switches
 * the condition to a single-value match.
 */
using System;
using System.Collections.Generic;

namespace TORMETO.BaseFramework.Common
{
    /// <summary>
    /// 値型の検索条件 1 項目です。演算子と、比較する値または値の並びを持ちます。
    /// Between では Collection の 2 つの値を範囲の下端・上端とし、EqualFrom・EqualTo で端を含むかを決めます。
    /// </summary>
    [Serializable]
    public class BEConditionParameter<T> where T : struct
    {
        public BEConditionParameter()
        {
            EqualFrom = true;
            EqualTo = true;
        }

        public WhereQueryOperator Operator { get; set; }
        public T Value { get; set; }
        public List<T> Collection { get; set; }
        public bool EqualFrom { get; set; }
        public bool EqualTo { get; set; }

        /// <summary>値と等しいものを探す条件にします。</summary>
        public void SetEqual(T value)
        {
            this.Operator = WhereQueryOperator.Equal;
            this.Value = value;
            // Collection is cleared so a list left from an earlier setup does not linger beside
            // the single value; EqualFrom and EqualTo are left as they were.
            this.Collection = null;
        }
    }
}
