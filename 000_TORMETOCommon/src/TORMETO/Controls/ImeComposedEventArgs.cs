using System;

namespace TORMETO.Controls
{
    /// <summary>
    /// IME で確定した文字のイベントデータ
    /// </summary>
    public class ImeComposedEventArgs : EventArgs
    {
        public ImeComposedEventArgs(string resultText)
        {
            ResultText = resultText;
        }

        /// <summary>確定した文字</summary>
        public string ResultText { get; private set; }
    }
}
