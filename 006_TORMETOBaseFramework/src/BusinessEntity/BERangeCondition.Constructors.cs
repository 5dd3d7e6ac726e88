/*
 * Adds constructors to BERangeCondition<T>: one with both ends included, and one that sets
 * inclusion for each end separately. For example, (1, 10) means 1 through 10, while (1, false, 10,
 * true) excludes 1.
 */
using System;

namespace TORMETO.BaseFramework
{
    public partial class BERangeCondition<T>
    {
        /// <summary>From から To まで（両端を含む）の範囲を作ります。</summary>
        public BERangeCondition(T? from, T? to)
            : this(from, true, to, true)
        {
        }

        /// <summary>From・To と、それぞれの端を含むかどうかを指定して範囲を作ります。</summary>
        public BERangeCondition(T? from, bool equalFrom, T? to, bool equalTo)
        {
            From = from;
            EqualFrom = equalFrom;
            To = to;
            EqualTo = equalTo;
        }
    }
}
