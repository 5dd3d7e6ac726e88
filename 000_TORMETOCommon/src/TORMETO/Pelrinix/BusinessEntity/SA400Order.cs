using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 商品別・在庫一覧表の並び（BESA400Condition.Order）です。
    /// SA400 のファイルは同じ並びを KomokuID（Key137/StockNo、Key138/SokoNo）、BESA400Condition.SortOrder、
    /// BESA400.SortOrderType、PelrinixOrderType、Order の名前で呼ぶので、どの呼び名も
    /// 137（倉庫別・商品順）か 138（商品・分類別・倉庫順）にそろえて比べます。
    /// </summary>
    [Serializable]
    public struct SA400Order : IEquatable<SA400Order>
    {
        /// <summary>倉庫別・商品（分類）順</summary>
        public const int SokoBetsu = 137;
        /// <summary>商品（分類）別・倉庫順</summary>
        public const int SyohinBetsu = 138;

        private readonly int m_Value;

        private SA400Order(int value)
        {
            m_Value = value;
        }

        /// <summary>数値の並びから作ります。</summary>
        public static implicit operator SA400Order(int value)
        {
            if (value == (int)KomokuID.Key137 || value == (int)KomokuID.StockNo)
            {
                return new SA400Order(SokoBetsu);
            }
            if (value == (int)KomokuID.Key138 || value == (int)KomokuID.SokoNo)
            {
                return new SA400Order(SyohinBetsu);
            }
            return new SA400Order(value);
        }

        /// <summary>項目IDの並びから作ります。</summary>
        public static implicit operator SA400Order(KomokuID value)
        {
            return (int)value;
        }

        /// <summary>数値（137 か 138）にします。</summary>
        public static explicit operator int(SA400Order value)
        {
            return value.m_Value;
        }

        /// <summary>同じ並びなら true。</summary>
        public static bool operator ==(SA400Order left, SA400Order right)
        {
            return left.m_Value == right.m_Value;
        }

        /// <summary>違う並びなら true。</summary>
        public static bool operator !=(SA400Order left, SA400Order right)
        {
            return left.m_Value != right.m_Value;
        }

        /// <inheritdoc/>
        public bool Equals(SA400Order other)
        {
            return m_Value == other.m_Value;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return obj is SA400Order && Equals((SA400Order)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return m_Value;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return m_Value.ToString();
        }
    }

    /// <summary>
    /// 商品別・在庫一覧表の並びの印刷での呼び名（在庫＝倉庫別・商品順、作業＝商品別・倉庫順）です。
    /// </summary>
    public static class PelrinixOrderType
    {
        /// <summary>倉庫別・商品順</summary>
        public const KomokuID Zaiko = KomokuID.Key137;
        /// <summary>商品（分類）別・倉庫順</summary>
        public const KomokuID Sagyo = KomokuID.Key138;
    }
}
