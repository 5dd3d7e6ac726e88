/*
 * Inner padding for a layout. The four-value constructor takes left, right, top, bottom rather
 * than the more common left, top, right, bottom.
 */
using System;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// OutputDesignLayout用内側余白（MarginF と同じ引数順：左、右、上、下）
    /// </summary>
    public class PaddingF
    {
        public PaddingF()
        {
        }

        public PaddingF(float left, float right, float top, float bottom)
        {
            this.Left = left;
            this.Right = right;
            this.Top = top;
            this.Bottom = bottom;
        }

        public float Left { get; set; }
        public float Right { get; set; }
        public float Top { get; set; }
        public float Bottom { get; set; }

        /// <summary>
        /// MemberwiseClone copies the four floats, so the copy is independent; the result is typed
        /// object and needs a cast.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
