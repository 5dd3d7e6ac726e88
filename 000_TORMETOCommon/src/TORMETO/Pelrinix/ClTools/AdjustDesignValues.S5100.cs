/*
 * Converts a row count at a chosen pitch into a design height, rounded to two decimals so stored
 * layout values stay compact.
 */
using System;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class AdjustDesignValues
    {
        /// <summary>
        /// 項目の位置・高さ（行数）を、指定の行の送りの高さ（帳票設計の単位、小数２桁に丸めます）にします。
        /// </summary>
        /// <param name="rows">行数</param>
        /// <param name="pitch">行の送り</param>
        public static float AdjustRowPitchValue(float rows, RowPitch pitch)
        {
            // For example, 1.5 rows multiplied by the pitch value are rounded to two decimal
            // places.
            return (float)Math.Round(SetRowValue(rows, pitch), 2);
        }
    }
}
