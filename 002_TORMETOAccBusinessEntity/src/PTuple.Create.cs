/*
 * Factory methods build PTuple instances of one to seven values and let the compiler infer the
 * type arguments from the values passed, so callers need not write them out. Each overload only
 * forwards its arguments to the matching PTuple constructor and returns the new instance.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// PTuple を型引数の推論で作ります。
    /// </summary>
    public static class PTuple
    {
        /// <summary>1 個の値の PTuple を作ります。</summary>
        public static PTuple<T1> Create<T1>(T1 item1)
        {
            // For example, Create(5) infers T1 as int and returns a PTuple<int>.
            return new PTuple<T1>(item1);
        }

        /// <summary>2 個の値の PTuple を作ります。</summary>
        public static PTuple<T1, T2> Create<T1, T2>(T1 item1, T2 item2)
        {
            // Arguments keep their position: item1 is passed first and item2 second, so Create(1,
            // "a") gives a PTuple<int, string>.
            return new PTuple<T1, T2>(item1, item2);
        }

        /// <summary>3 個の値の PTuple を作ります。</summary>
        public static PTuple<T1, T2, T3> Create<T1, T2, T3>(T1 item1, T2 item2, T3 item3)
        {
            return new PTuple<T1, T2, T3>(item1, item2, item3);
        }

        /// <summary>4 個の値の PTuple を作ります。</summary>
        public static PTuple<T1, T2, T3, T4> Create<T1, T2, T3, T4>(T1 item1, T2 item2, T3 item3, T4 item4)
        {
            return new PTuple<T1, T2, T3, T4>(item1, item2, item3, item4);
        }

        /// <summary>5 個の値の PTuple を作ります。</summary>
        public static PTuple<T1, T2, T3, T4, T5> Create<T1, T2, T3, T4, T5>(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5)
        {
            return new PTuple<T1, T2, T3, T4, T5>(item1, item2, item3, item4, item5);
        }

        /// <summary>6 個の値の PTuple を作ります。</summary>
        public static PTuple<T1, T2, T3, T4, T5, T6> Create<T1, T2, T3, T4, T5, T6>(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6)
        {
            return new PTuple<T1, T2, T3, T4, T5, T6>(item1, item2, item3, item4, item5, item6);
        }

        /// <summary>7 個の値の PTuple を作ります。</summary>
        public static PTuple<T1, T2, T3, T4, T5, T6, T7> Create<T1, T2, T3, T4, T5, T6, T7>(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7)
        {
            // No overload here takes more than seven values.
            return new PTuple<T1, T2, T3, T4, T5, T6, T7>(item1, item2, item3, item4, item5, item6, item7);
        }
    }
}
