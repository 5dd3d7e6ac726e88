/*
 * Stores a single width at 96 dpi and returns it at the current screen scale, built on GetInt and
 * SetInt.
 */
namespace TORMETO.BaseFramework
{
    public partial class ProfileEntry
    {
        /// <summary>96dpi で保存した幅を今の解像度の幅にして返します。保存がないときは defaultValue。</summary>
        public int GetDpiInt(int defaultValue)
        {
            // int.MinValue marks a missing or unreadable value. A stored int.MinValue also falls
            // back to defaultValue.
            int saved = this.GetInt(int.MinValue);
            if (saved == int.MinValue)
            {
                return defaultValue;
            }
            return (int)(saved * GetDpiScale().Width);
        }

        /// <summary>今の解像度の幅を 96dpi での幅にして保存します。</summary>
        public void SetDpiInt(int value)
        {
            // Divides by the horizontal scale and truncates. At 120 dpi, 125 is stored as 100.
            this.SetInt((int)(value / GetDpiScale().Width));
        }
    }
}
