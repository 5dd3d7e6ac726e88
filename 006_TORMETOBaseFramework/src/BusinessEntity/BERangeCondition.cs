using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 値型の範囲条件です。From・To の指定がない側は範囲を限りません。既定では両端を含みます。
    /// </summary>
    [Serializable]
    public partial class BERangeCondition<T> : BusinessEntityBase where T : struct
    {
        public BERangeCondition()
        {
            EqualFrom = true;
            EqualTo = true;
        }

        public T? From { get; set; }
        public T? To { get; set; }

        /// <summary>From を含むとき true。</summary>
        public bool EqualFrom { get; set; }

        /// <summary>To を含むとき true。</summary>
        public bool EqualTo { get; set; }

        /// <summary>From も To も指定がないとき true。</summary>
        public bool IsEmpty()
        {
            return !From.HasValue && !To.HasValue;
        }
    }
}
