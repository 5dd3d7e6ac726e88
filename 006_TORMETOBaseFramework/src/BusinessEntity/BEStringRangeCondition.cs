/*
 * Range filter on strings where either bound may be left open. Validate is always true because
 * GetInvalidMessage has nothing to check.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 文字列の範囲条件です。From・To が空の側は範囲を限りません。既定では両端を含みます。
    /// </summary>
    [Serializable]
    public class BEStringRangeCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// Both ends start inclusive, so new BEStringRangeCondition("A", "C") matches "A" and "C"
        /// unless EqualFrom or EqualTo is cleared afterwards.
        /// </summary>
        public BEStringRangeCondition()
        {
            EqualFrom = true;
            EqualTo = true;
        }

        /// <summary>From・To を指定して、両端を含む範囲を作ります。</summary>
        public BEStringRangeCondition(string from, string to)
            : this()
        {
            // Chaining to this() first keeps the inclusive defaults for ranges built with bounds.
            From = from;
            To = to;
        }

        public string From { get; set; }
        public string To { get; set; }
        public bool EqualFrom { get; set; }
        public bool EqualTo { get; set; }

        /// <summary>From も To も空のとき true。</summary>
        public bool IsEmpty()
        {
            // null and "" both count as an open side, so a range of ("", null) is empty.
            return string.IsNullOrEmpty(From) && string.IsNullOrEmpty(To);
        }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }
    }
}
