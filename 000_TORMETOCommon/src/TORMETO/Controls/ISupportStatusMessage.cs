namespace TORMETO.Controls
{
    /// <summary>
    /// ステータスバーに出す案内を持つコントロール
    /// </summary>
    public interface ISupportStatusMessage
    {
        /// <summary>標準の案内</summary>
        string GetStandardMessage();
    }
}
