namespace TORMETO.Controls
{
    /// <summary>
    /// 利用者が幅を変えられる表の単位（列・セル）です。幅 TextWidth は文字数です。
    /// </summary>
    public interface ResizableUnit
    {
        /// <summary>幅（文字数）</summary>
        float TextWidth { get; set; }
    }
}
