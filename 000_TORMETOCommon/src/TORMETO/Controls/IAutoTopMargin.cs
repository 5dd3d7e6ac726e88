namespace TORMETO.Controls
{
    /// <summary>
    /// 上余白を自動で取るコントロール（見出し付きの横線の上に間を空ける）。
    /// </summary>
    public interface IAutoTopMargin
    {
        /// <summary>上余白を自動で取るか</summary>
        bool AutoTopMargin { get; set; }
    }
}
