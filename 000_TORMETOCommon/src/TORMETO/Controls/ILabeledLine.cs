namespace TORMETO.Controls
{
    /// <summary>
    /// 見出し付きの横線（TormetoLabeledLine）風に描画できるコントロール。
    /// </summary>
    public interface ILabeledLine
    {
        /// <summary>見出し付きの横線風に描画するか</summary>
        bool LabeledLineVisible { get; set; }
    }
}
