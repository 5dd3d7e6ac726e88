/*
 * Wraps the sort order of the per-product stock list as a small value type that can be compared.
 * The conversions from int and KomokuID fold the KomokuID codes listed in the int conversion onto
 * 137 or 138. This lets orders written as numbers or as item IDs compare equal with == or Equals
 * when they mean the same order. Numbers that match none of those codes are kept unchanged.
 * Equality, hashing and ToString all use the one stored int.
 */
using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品別在庫一覧表の並び（BESA200Condition.Order）です。
    /// SA200 のファイルは同じ並びを KomokuID（Code/SokoJun/Z_SO_KEY、CodeMasterName/SyohinJun/Z_SYO_KEY）、
    /// 数値（137、138、(int)KomokuID.Z_SO_KEY）で呼ぶので、どの呼び名も 137（倉庫別・商品順）か 138（商品別・倉庫順）にそろえて比べます。
    /// 商品別・在庫一覧表（SA400 の BESA400Condition.Order）も同じ二つの並びで、KomokuID.StockNo（倉庫別）、KomokuID.SokoNo（商品別）とも呼びます。
    /// </summary>
    [Serializable]
    public struct SA200Order : IEquatable<SA200Order>
    {
        /// <summary>倉庫別・商品順</summary>
        public const int SokoBetsu = 137;
        /// <summary>商品別・倉庫順</summary>
        public const int SyohinBetsu = 138;

        /// <summary>
        /// Holds 137, 138, or an unmatched raw number. default(SA200Order) holds 0, which equals
        /// neither order.
        /// </summary>
        private readonly int m_Value;

        private SA200Order(int value)
        {
            m_Value = value;
        }

        /// <summary>数値の並びから作ります。</summary>
        public static implicit operator SA200Order(int value)
        {
            // Example: KomokuID.SokoJun folds to 137, and the plain number 137 also stays 137, so
            // both compare equal afterwards.
            if (value == (int)KomokuID.Z_SO_KEY || value == (int)KomokuID.Code || value == (int)KomokuID.SokoJun || value == (int)KomokuID.Key137
                || value == (int)KomokuID.StockNo)
            {
                return new SA200Order(SokoBetsu);
            }
            if (value == (int)KomokuID.Z_SYO_KEY || value == (int)KomokuID.CodeMasterName || value == (int)KomokuID.SyohinJun || value == (int)KomokuID.Key138
                || value == (int)KomokuID.SokoNo)
            {
                return new SA200Order(SyohinBetsu);
            }
            // Any other number passes through as it is, so an unknown order equals only the same
            // number.
            return new SA200Order(value);
        }

        /// <summary>項目IDの並びから作ります。</summary>
        public static implicit operator SA200Order(KomokuID value)
        {
            // Converts through the int operator, so KomokuID values are folded exactly like raw
            // numbers.
            return (int)value;
        }

        /// <summary>数値（137 か 138）にします。</summary>
        public static explicit operator int(SA200Order value)
        {
            return value.m_Value;
        }

        /// <summary>同じ並びなら true。</summary>
        public static bool operator ==(SA200Order left, SA200Order right)
        {
            return left.m_Value == right.m_Value;
        }

        /// <summary>違う並びなら true。</summary>
        public static bool operator !=(SA200Order left, SA200Order right)
        {
            return left.m_Value != right.m_Value;
        }

        /// <inheritdoc/>
        public bool Equals(SA200Order other)
        {
            return m_Value == other.m_Value;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            // A boxed int or KomokuID is not an SA200Order, so it compares unequal here even if it
            // would fold to the same order.
            return obj is SA200Order && Equals((SA200Order)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Using the stored number as the hash keeps hashing consistent with equality.
            return m_Value;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return m_Value.ToString();
        }
    }
}
