using System;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// 移動ボタンのEnable状態を表現する
    /// </summary>
    public struct NeighborMovable : IEquatable<NeighborMovable>
    {
        /// <summary>
        /// 前に移動ボタンが有効か
        /// </summary>
        public bool Previous
        {
            get;
        }

        /// <summary>
        /// 次に移動ボタンが有効か
        /// </summary>
        public bool Next
        {
            get;
        }

        /// <summary>
        /// 前の位置
        /// </summary>
        public int PreviousIndex
        {
            get;
        }

        /// <summary>
        /// 次の位置
        /// </summary>
        public int NextIndex
        {
            get;
        }


        /// <summary>
        /// リスト個数
        /// </summary>
        public int Listcount
        {
            get;
        }


        /// <summary>
        /// 新規入力か
        /// </summary>
        public bool IsNewInput
        {
            // This is the only settable member. As this is a struct, setting it on a copy leaves
            // the original unchanged.
            get; set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NeighborMovable(bool previous, bool next, int previousIndex, int nextIndex, int listcount, bool isNewInput)
        {
            // A struct constructor must assign every auto-property.
            Previous = previous;
            Next = next;
            PreviousIndex = previousIndex;
            NextIndex = nextIndex;
            Listcount = listcount;
            IsNewInput = isNewInput;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to the current
        /// <see cref="T:System.Object" />.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object" /> is equal to the current
        /// <see cref="T:System.Object" />; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Null or another type gives false. A boxed NeighborMovable is compared by button
            // states.
            if (!(obj is NeighborMovable moveable))
            {
                return false;
            }

            return Equals(moveable);
        }

        /// <summary>
        /// 比較
        /// </summary>
        public bool Equals(NeighborMovable other)
        {
            // Only the two button states are compared. Positions, list count and the new-input
            // flag are ignored, so states differing only in those are equal.
            return Previous == other.Previous
                && Next == other.Next;
        }

        /// <summary>
        /// Equality operator
        /// </summary>
        public static bool operator ==(NeighborMovable arg1, NeighborMovable arg2)
        {
            return arg1.Equals(arg2);
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        public static bool operator !=(NeighborMovable arg1, NeighborMovable arg2)
        {
            return !arg1.Equals(arg2);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal values get equal hash codes. The type
            // hash is the same for every instance.
            return GetType().GetHashCode()
                ^ Previous.GetHashCode()
                ^ Next.GetHashCode();
        }
    }
}
