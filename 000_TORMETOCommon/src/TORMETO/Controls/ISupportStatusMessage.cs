namespace TORMETO.Controls
{
    /// <summary>
    /// ステータスバーに出す案内を持つコントロール
    /// </summary>
    public interface ISupportStatusMessage
    {
        /// <summary>標準の案内</summary>
        string GetStandardMessage();

        /// <summary>フォーカスを受け取る前に発生します（状態表示の案内を替えるため）</summary>
        event System.EventHandler PreEnter;
    }
}
