/*
 * Reads and writes positions and bounds that are stored as comma-separated integers at 96 dpi,
 * converting them to and from the current screen scale from GetDpiScale. Reading parses the stored
 * text with GetInts and multiplies by the scale. Writing divides by the scale and stores the
 * result with SetInts.
 */
using System.Drawing;
using System.Globalization;

namespace TORMETO.BaseFramework
{
    public partial class ProfileEntry
    {
        /// <summary>96dpi で "X,Y" の形で保存した位置を今の解像度の位置にして返します。読めないときは defaultValue。</summary>
        public Point GetDpiPoint(Point defaultValue)
        {
            // Null comes back when the text does not hold exactly two integers, so the caller gets
            // defaultValue.
            int[] values = this.GetInts(2);
            if (values == null)
            {
                return defaultValue;
            }
            SizeF scale = GetDpiScale();
            // The int cast truncates. At 144 dpi the scale is 1.5, so a stored "10,20" becomes
            // (15,30).
            return new Point((int)(values[0] * scale.Width), (int)(values[1] * scale.Height));
        }

        /// <summary>今の解像度の位置を 96dpi での位置にして保存します。</summary>
        public void SetDpiPoint(Point value)
        {
            SizeF scale = GetDpiScale();
            // Dividing reverses GetDpiPoint. At scale 1.5, (15,30) is stored as "10,20". At 120
            // dpi, 9 / 1.25 = 7.2 truncates to 7.
            this.SetInts((int)(value.X / scale.Width), (int)(value.Y / scale.Height));
        }

        /// <summary>96dpi で "X,Y,幅,高さ" の形で保存した位置と大きさを今の解像度にして返します。読めないときは Rectangle.Empty。</summary>
        public Rectangle GetDpiBounds()
        {
            // Four parts are required. "0,0,800" fails and gives Rectangle.Empty.
            int[] values = this.GetInts(4);
            if (values == null)
            {
                return Rectangle.Empty;
            }
            SizeF scale = GetDpiScale();
            // Both the position and the size are scaled. At scale 1.25, "8,8,800,600" becomes
            // (10,10,1000,750).
            return new Rectangle((int)(values[0] * scale.Width), (int)(values[1] * scale.Height),
                (int)(values[2] * scale.Width), (int)(values[3] * scale.Height));
        }

        /// <summary>今の解像度の位置と大きさを 96dpi での値にして保存します。</summary>
        public void SetDpiBounds(Rectangle value)
        {
            SizeF scale = GetDpiScale();
            this.SetInts((int)(value.X / scale.Width), (int)(value.Y / scale.Height),
                (int)(value.Width / scale.Width), (int)(value.Height / scale.Height));
        }

        /// <summary>日付（yyyyMMdd の数）を返します。読めないときは defaultValue。</summary>
        public IntDate GetInt(IntDate defaultValue)
        {
            return new IntDate(this.GetInt((int)defaultValue));
        }

        /// <summary>日付を yyyyMMdd の数で保存します。</summary>
        public void SetInt(IntDate value)
        {
            this.SetInt((int)value);
        }

        /// <summary>
        /// Splits the stored text on commas and parses every part with the invariant culture. The
        /// result is null when the part count differs from count or when any part is not an
        /// integer.
        /// </summary>
        private int[] GetInts(int count)
        {
            // An empty element yields one empty part, which fails the count check.
            string[] parts = (m_Element.Value ?? string.Empty).Split(',');
            if (parts.Length != count)
            {
                return null;
            }
            int[] values = new int[count];
            for (int i = 0; i < count; i++)
            {
                // The parse writes straight into the result array. One bad part discards the whole
                // value.
                if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]))
                {
                    return null;
                }
            }
            return values;
        }

        private void SetInts(params int[] values)
        {
            string[] parts = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // The invariant culture keeps the stored text free of culture-specific digits and
                // signs, so GetInts can read it back.
                parts[i] = values[i].ToString(CultureInfo.InvariantCulture);
            }
            m_Element.Value = string.Join(",", parts);
        }
    }
}
