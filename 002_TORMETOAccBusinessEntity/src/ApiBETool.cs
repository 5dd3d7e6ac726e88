/*
 * Turns optional API filter values into WhereQueryConvertResult objects that say whether and how a
 * query should filter: by a set, by one value, or not at all.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;

    public static class ApiBETool
    {
        /// <summary>
        /// 検索条件変換（Int32型 何れかの検索条件）
        /// </summary>
        /// <param name="single"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public static WhereQueryConvertResult<Int32> ConvertWhereInt32(Int32? single, List<Int32> list)
        {
            var result = new WhereQueryConvertResult<Int32>();
            // A non-empty list wins and the single value is ignored; e.g. single 5 with list [1,2]
            // yields EqualOrMember over [1,2].
            if (null != list && 0 < list.Count)
            {
                result.Operator = WhereQueryOperator.EqualOrMember;
                result.Collection = list;
            }
            else
            {
                // Null and 0 both mean no filter, so single 5 gives Equal 5 while null or 0 gives
                // None with the empty Collection from the constructor.
                if (!single.HasValue) { single = 0; }
                if (0 != single.Value)
                {
                    result.Operator = WhereQueryOperator.Equal;
                    result.Single = single.Value;
                }
                else
                {
                    result.Operator = WhereQueryOperator.None;
                }
            }
            return result;
        }
        /// <summary>
        /// 検索条件変換（string型）
        /// </summary>
        /// <param name="single"></param>
        /// <returns></returns>
        public static WhereQueryConvertResult<string> ConvertWhereString(string single)
        {
            var result = new WhereQueryConvertResult<string>();
            // Only null or empty means no filter; a whitespace-only string still becomes an Equal
            // condition.
            if ( !string.IsNullOrEmpty(single))
            {
                result.Operator = WhereQueryOperator.Equal;
                result.Single = single;
            }
            else
            {
                result.Operator = WhereQueryOperator.None;
            }
            return result;
        }
    }
}
