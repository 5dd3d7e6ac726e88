/*
 * Maps a PaperKind to its paper size in whole millimetres, in portrait for every kind except the
 * two rotated envelopes, and returns Size.Empty for kinds not listed. Millimetre kinds pass
 * through FromMillimeter and inch kinds through FromInch, and both round to whole numbers.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace TORMETO.UITools
{
    /// <summary>
    /// 用紙の扱い
    /// </summary>
    public static class PrinterTool
    {
        /// <summary>用紙の大きさ（ミリ、縦置き。出力エンジンはミリとして帳票設計単位に換算します）。扱わない用紙は Size.Empty。</summary>
        public static Size PaperSizeFromPeperKind(PaperKind kind)
        {
            switch (kind)
            {
                case PaperKind.A3: return FromMillimeter(297, 420);
                case PaperKind.A4: return FromMillimeter(210, 297);
                case PaperKind.A5: return FromMillimeter(148, 210);
                case PaperKind.B4: return FromMillimeter(257, 364);
                case PaperKind.B5: return FromMillimeter(182, 257);
                // Inch sizes are converted at 25.4 mm per inch and rounded, so Letter at 8.5 × 11
                // in becomes 216 × 279 mm and Legal becomes 216 × 356 mm.
                case PaperKind.Letter: return FromInch(8.5, 11);
                case PaperKind.Legal: return FromInch(8.5, 14);
                case PaperKind.JapanesePostcard: return FromMillimeter(100, 148);
                case PaperKind.JapaneseEnvelopeChouNumber3: return FromMillimeter(120, 235);
                case PaperKind.JapaneseEnvelopeChouNumber4: return FromMillimeter(90, 205);
                // The rotated envelope kinds swap width and height, so these two are the only
                // landscape results.
                case PaperKind.JapaneseEnvelopeChouNumber3Rotated: return FromMillimeter(235, 120);
                case PaperKind.JapaneseEnvelopeChouNumber4Rotated: return FromMillimeter(205, 90);
                // Size.Empty is 0 × 0, so callers can test IsEmpty to detect a kind that isn't
                // handled.
                default: return Size.Empty;
            }
        }

        private static Size FromMillimeter(double width, double height)
        {
            // Rounds to the nearest millimetre with Math.Round's default midpoint-to-even rule;
            // every listed millimetre size is already whole, so those values pass through
            // unchanged.
            return new Size((int)System.Math.Round(width), (int)System.Math.Round(height));
        }

        private static Size FromInch(double width, double height)
        {
            // Multiplies by 25.4 before rounding, so fractional inches such as 8.5 still end up as
            // a whole millimetre value.
            return new Size((int)System.Math.Round(width * 25.4), (int)System.Math.Round(height * 25.4));
        }
    }
}
