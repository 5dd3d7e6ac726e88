/*
 * Saves enums by name, and converts sizes between the current screen scale and 96 dpi. GetDpiScale
 * measures the screen each time it is called.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.BaseFramework
{
    public partial class ProfileEntry
    {
        /// <summary>列挙型の値を名前で保存します（<see cref="GetEnum{T}"/> で読めます）。</summary>
        public void SetEnum<T>(T value) where T : struct
        {
            // An undefined numeric value is written as its number. An alias shares its value with
            // another name, so the name written may differ from the one passed.
            m_Element.Value = value.ToString();
        }

        /// <summary>画面の解像度によらない大きさ（96dpi での大きさ）で保存した大きさを、今の解像度の大きさにして返します。読めないときは Size.Empty。</summary>
        public Size GetDpiSize()
        {
            return this.GetDpiSize(Size.Empty);
        }

        /// <summary>96dpi で保存した大きさを今の解像度の大きさにして返します。読めないときは defaultValue。</summary>
        public Size GetDpiSize(Size defaultValue)
        {
            // A stored "0,0" counts as empty, just like unreadable text, and gives defaultValue.
            Size saved = this.GetSize(Size.Empty);
            if (saved.IsEmpty)
            {
                return defaultValue;
            }
            SizeF scale = GetDpiScale();
            return new Size((int)(saved.Width * scale.Width), (int)(saved.Height * scale.Height));
        }

        /// <summary>今の解像度の大きさを 96dpi での大きさにして保存します。</summary>
        public void SetDpiSize(Size value)
        {
            SizeF scale = GetDpiScale();
            // Truncating division. At scale 1.5, 1000×700 is stored as 666×466.
            this.SetSize(new Size((int)(value.Width / scale.Width), (int)(value.Height / scale.Height)));
        }

        /// <summary>
        /// Divides the device dpi by 96, so 96 dpi gives 1.0 and 144 dpi gives 1.5. A temporary
        /// Control and its Graphics are created and disposed on every call.
        /// </summary>
        private static SizeF GetDpiScale()
        {
            using (Control control = new Control())
            using (Graphics graphics = control.CreateGraphics())
            {
                return new SizeF(graphics.DpiX / 96f, graphics.DpiY / 96f);
            }
        }
    }
}
