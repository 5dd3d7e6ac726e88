/*
 * Gives derived range controls protected access to the start and end code text boxes so they can
 * configure those boxes directly.
 */
namespace TORMETO.Controls
{
    public partial class TormetoRangeCodeSet
    {
        /// <summary>開始コードの入力欄（派生した範囲欄が設定を渡すため）</summary>
        protected TormetoTextBox FromTextBox
        {
            get { return m_FromTextBox; }
        }

        /// <summary>終了コードの入力欄（派生した範囲欄が設定を渡すため）</summary>
        protected TormetoTextBox ToTextBox
        {
            get { return m_ToTextBox; }
        }
    }
}
