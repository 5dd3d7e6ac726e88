using System;
using System.Windows.Forms;

namespace TORMETO.Controls
{
    /// <summary>
    /// ファンクションキーの修飾キー（値は Keys と同じ）
    /// </summary>
    [Flags]
    public enum FunctionModifierKeys
    {
        None = 0,
        Shift = Keys.Shift,
        Control = Keys.Control,
        Alt = Keys.Alt,
    }
}
