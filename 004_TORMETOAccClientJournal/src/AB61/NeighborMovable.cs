/*
 * Immutable pair of flags saying whether moving to the previous and to the next neighbor is
 * allowed, with value equality. Both Equals overloads and the == and != operators reduce to
 * comparing Previous and Next. GetHashCode mixes the same two fields, so equal values always hash
 * alike.
 */
using SystemBase = System;

using Client = TORMETO.Acc.Client.Journal;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>隣への移動可否情報</summary>
    public struct NeighborMovable : SystemBase.IEquatable<NeighborMovable>
    {
        /// <summary>前への移動可否</summary>
        public bool Previous { get; }
        /// <summary>次への移動可否</summary>
        public bool Next { get; }
        /// <summary>コンストラクタ</summary>
        /// <param name="previous">前への移動可否</param>
        /// <param name="next">次への移動可否</param>
        public NeighborMovable(bool previous, bool next)
        {
            this.Previous = previous;
            this.Next = next;
        }
        /// <summary>このインスタンスが指定されたオブジェクトと等しいかどうかを示す値を返します。</summary>
        /// <param name="obj">このインスタンスと比較するオブジェクト</param>
        /// <return>objパラメータとこのインスタンスが等しい場合はtrue。それ以外の場合は、false。</return>
        public override bool Equals(object obj)
        {
            // Any object that is not a NeighborMovable, null included, is unequal; a boxed
            // NeighborMovable is unboxed and handed to the typed overload.
            if (obj is NeighborMovable == false) { return false; }
            return this.Equals((NeighborMovable)obj);
        }
        /// <summary>このインスタンスが指定された<see cref="NeighborMovable"/>オブジェクトと等しいかどうかを示す値を返します。</summary>
        /// <param name="other">このインスタンスと比較する<see cref="NeighborMovable"/>オブジェクト</param>
        /// <return>objパラメータとこのインスタンスが等しい場合はtrue。それ以外の場合は、false。</return>
        public bool Equals(NeighborMovable other)
        {
            // Field-by-field comparison, so only four distinct values exist; for example (true,
            // false) equals only another (true, false).
            return this.Previous == other.Previous && this.Next == other.Next;
        }
        /// <summary>2つのオブジェクトが等しいかどうかを示す値を返します。</summary>
        /// <param name="arg1">比較する<see cref="NeighborMovable"/>オブジェクト</param>
        /// <param name="arg2">比較する<see cref="NeighborMovable"/>オブジェクト</param>
        /// <return>arg1とarg2が等しい場合はtrue。それ以外の場合は、false。</return>
        public static bool operator ==(NeighborMovable arg1, NeighborMovable arg2)
        {
            return arg1.Equals(arg2);
        }
        /// <summary>2つのオブジェクトが等しくないかどうかを示す値を返します。</summary>
        /// <param name="arg1">比較する<see cref="NeighborMovable"/>オブジェクト</param>
        /// <param name="arg2">比較する<see cref="NeighborMovable"/>オブジェクト</param>
        /// <return>arg1とarg2が等しくない場合はtrue。それ以外の場合は、false。</return>
        public static bool operator !=(NeighborMovable arg1, NeighborMovable arg2)
        {
            // Defined as the negation of Equals so that == and != can never disagree.
            return arg1.Equals(arg2) == false;
        }
        /// <summary>指定したキーのハッシュ関数として機能します。</summary>
        /// <return>指定したキーのハッシュ値</return>
        public override int GetHashCode()
        {
            // The type hash is the same for every instance, so only the two flags vary the result;
            // with true hashing to 1 and false to 0, (true, true) and (false, false) both reduce
            // to the type hash alone.
            return unchecked(this.GetType().GetHashCode()
                           ^ this.Previous.GetHashCode()
                           ^ this.Next.GetHashCode());
        }
    }
}
