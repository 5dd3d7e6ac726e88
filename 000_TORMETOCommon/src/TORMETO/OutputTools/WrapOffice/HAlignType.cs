namespace TORMETO.OutputTools.WrapOffice
{
    /// <summary>
    /// セルの文字の横位置です（General は標準）。
    /// </summary>
    public enum HAlignType
    {
        General,
        Center,
    }
}
