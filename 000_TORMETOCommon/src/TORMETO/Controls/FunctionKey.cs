using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// ファンクションキー（値は Keys と同じ）
    /// </summary>
    public enum FunctionKey
    {
        None = 0,
        F1 = Keys.F1, F2 = Keys.F2, F3 = Keys.F3, F4 = Keys.F4, F5 = Keys.F5, F6 = Keys.F6,
        F7 = Keys.F7, F8 = Keys.F8, F9 = Keys.F9, F10 = Keys.F10, F11 = Keys.F11, F12 = Keys.F12,
    }
}
