namespace TORMETO.OutputTools.WrapOffice
{
    /// <summary>
    /// グラフの書式です。
    /// </summary>
    public class GraphStyle
    {
        /// <summary>軸の文字の大きさ（ポイント）</summary>
        public int AxisFontSize { get; set; }
    }
}
