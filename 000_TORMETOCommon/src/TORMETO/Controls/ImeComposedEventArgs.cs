using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// IME で確定した文字のイベントデータ
    /// </summary>
    public class ImeComposedEventArgs : EventArgs
    {
        public ImeComposedEventArgs(string composedText)
        {
            ComposedText = composedText;
        }

        /// <summary>確定した文字</summary>
        public string ComposedText { get; private set; }
    }
}
