/*
 * Fixed-size tuples of one to seven elements built on PTupleBase. Each constructor passes its
 * arguments to the base constructor, which copies them into a read-only list of objects. Each
 * ItemN property reads slot N-1 of that list and casts it back to its type parameter. Equality,
 * hashing, ordering and ToString all come from PTupleBase, so two tuples are equal only when they
 * are the same closed generic type with equal items. The element count chosen here also sets how
 * many hash bits each item gets in PTupleBase.GetHashCode.
 */
using BF = TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// A one-element tuple; with a single item, PTupleBase gives that item the whole 32-bit hash.
    /// </summary>
    public class PTuple<T1> : PTupleBase
    {
        public T1 Item1
        {
            // The stored object is unboxed or cast back to T1, so a null stored for a reference
            // type comes back as null.
            get { return (T1)Items[0]; }
        }

        public PTuple(T1 item1)
            : base(item1)
        {
            // The base constructor has already stored the arguments; this check requires the
            // stored count to match this class's arity and throws TormetoArgumentException
            // otherwise.
            if (Size != 1)
            {
                throw new BF.TormetoArgumentException("要素数が不正です。");
            }
        }

    }


    public class PTuple<T1, T2> : PTupleBase
    {
        public T1 Item1
        {
            get { return (T1)Items[0]; }
        }

        public T2 Item2
        {
            get { return (T2)Items[1]; }
        }

        public PTuple(T1 item1, T2 item2)
            : base(item1, item2)
        {
            if (Size != 2)
            {
                throw new BF.TormetoArgumentException("要素数が不正です。");
            }
        }

    }


    /// <summary>
    /// Three elements: PTupleBase gives each item 32 / 3 = 10 hash bits.
    /// </summary>
    public class PTuple<T1, T2, T3> : PTupleBase
    {
        public T1 Item1
        {
            get { return (T1)Items[0]; }
        }

        public T2 Item2
        {
            get { return (T2)Items[1]; }
        }

        public T3 Item3
        {
            get { return (T3)Items[2]; }
        }

        public PTuple(T1 item1, T2 item2, T3 item3)
            : base(item1, item2, item3)
        {
            if (Size != 3)
            {
                throw new BF.TormetoArgumentException("要素数が不正です。");
            }
        }

    }


    public class PTuple<T1, T2, T3, T4> : PTupleBase
    {
        public T1 Item1
        {
            get { return (T1)Items[0]; }
        }

        public T2 Item2
        {
            get { return (T2)Items[1]; }
        }

        public T3 Item3
        {
            get { return (T3)Items[2]; }
        }

        public T4 Item4
        {
            get { return (T4)Items[3]; }
        }

        /// <summary>すべての項目が既定値の組です。</summary>
        public PTuple()
            : this(default(T1), default(T2), default(T3), default(T4))
        {
        }

        /// <summary>
        /// The parameterless constructor also reaches this one, passing default(T1) through
        /// default(T4); for example, PTuple&lt;int, string, int, string&gt; gets (0, null, 0,
        /// null).
        /// </summary>
        public PTuple(T1 item1, T2 item2, T3 item3, T4 item4)
            : base(item1, item2, item3, item4)
        {
            if (Size != 4)
            {
                throw new BF.TormetoArgumentException("要素数が不正です。");
            }
        }

    }


    /// <summary>
    /// Five elements get 32 / 5 = 6 hash bits each, so only the low 6 bits of each item's hash
    /// survive.
    /// </summary>
    public class PTuple<T1, T2, T3, T4, T5> : PTupleBase
    {
        public T1 Item1
        {
            get { return (T1)Items[0]; }
        }

        public T2 Item2
        {
            get { return (T2)Items[1]; }
        }

        public T3 Item3
        {
            get { return (T3)Items[2]; }
        }

        public T4 Item4
        {
            get { return (T4)Items[3]; }
        }

        public T5 Item5
        {
            get { return (T5)Items[4]; }
        }

        public PTuple(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5)
            : base(item1, item2, item3, item4, item5)
        {
            if (Size != 5)
            {
                throw new BF.TormetoArgumentException("要素数が不正です。");
            }
        }

    }


    public class PTuple<T1, T2, T3, T4, T5, T6> : PTupleBase
    {
        public T1 Item1
        {
            get { return (T1)Items[0]; }
        }

        public T2 Item2
        {
            get { return (T2)Items[1]; }
        }

        public T3 Item3
        {
            get { return (T3)Items[2]; }
        }

        public T4 Item4
        {
            get { return (T4)Items[3]; }
        }

        public T5 Item5
        {
            get { return (T5)Items[4]; }
        }

        public T6 Item6
        {
            get { return (T6)Items[5]; }
        }

        public PTuple(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6)
            : base(item1, item2, item3, item4, item5, item6)
        {
            if (Size != 6)
            {
                throw new BF.TormetoArgumentException("要素数が不正です。");
            }
        }

    }


    /// <summary>
    /// Seven elements is the largest arity here; each item keeps only 32 / 7 = 4 hash bits, so
    /// hashes of these tuples collide more often.
    /// </summary>
    public class PTuple<T1, T2, T3, T4, T5, T6, T7> : PTupleBase
    {
        public T1 Item1
        {
            get { return (T1)Items[0]; }
        }

        public T2 Item2
        {
            get { return (T2)Items[1]; }
        }

        public T3 Item3
        {
            get { return (T3)Items[2]; }
        }

        public T4 Item4
        {
            get { return (T4)Items[3]; }
        }

        public T5 Item5
        {
            get { return (T5)Items[4]; }
        }

        public T6 Item6
        {
            get { return (T6)Items[5]; }
        }

        public T7 Item7
        {
            get { return (T7)Items[6]; }
        }

        public PTuple(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7)
            : base(item1, item2, item3, item4, item5, item6, item7)
        {
            if (Size != 7)
            {
                throw new BF.TormetoArgumentException("要素数が不正です。");
            }
        }

    }
}
