/*
 * Holds four float page margins, with a constructor that zeroes them, one that sets them, and a
 * Clone that makes a shallow copy; since every field is a float, the clone does not share state
 * with the original.
 */
using System;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// OutputDesignLayout用余白表現構造体
    /// </summary>
    public class MarginF
    {
        /// <summary>
        /// Margins are stored exactly as given; no unit conversion or range check is done, so
        /// negative values are kept.
        /// </summary>
        private float m_Left;           // 左余白
        private float m_Right;          // 右余白
        private float m_Top;            // 上余白
        private float m_Bottom;         // 下余白

        /// <summary>
        /// Sets all four margins to zero through the properties.
        /// </summary>
        public MarginF()
        {
            this.Left = 0;
            this.Right = 0;
            this.Top = 0;
            this.Bottom = 0;
        }

        /// <summary>
        /// The parameters come in the order left, right, top, bottom rather than clockwise, so
        /// callers passing four values must follow this order.
        /// </summary>
        public MarginF(float left,
                        float right,
                        float top,
                        float bottom)
        {
            this.Left = left;
            this.Right = right;
            this.Top = top;
            this.Bottom = bottom;
        }

        /// <summary>
        /// 左余白
        /// </summary>
        public float Left
        {
            get
            {
                return this.m_Left;
            }

            set
            {
                this.m_Left = value;
            }
        }

        /// <summary>
        /// 右余白
        /// </summary>
        public float Right
        {
            get
            {
                return this.m_Right;
            }

            set
            {
                this.m_Right = value;
            }
        }

        /// <summary>
        /// 上余白
        /// </summary>
        public float Top
        {
            get
            {
                return this.m_Top;
            }

            set
            {
                this.m_Top = value;
            }
        }

        /// <summary>
        /// 下余白
        /// </summary>
        public float Bottom
        {
            get
            {
                return this.m_Bottom;
            }

            set
            {
                this.m_Bottom = value;
            }
        }

        /// <summary>
        /// コピーメソッド
        /// </summary>
        /// <returns>Copyされているインスタンス</returns>
        public Object Clone()
        {
            // The copy is returned as object, so callers cast it back to MarginF.
            MarginF margin = new MarginF();
            // 表面的コピー
            return this.MemberwiseClone();
        }
    }
}
