namespace TORMETO.Controls
{
    /// <summary>
    /// サイズ変更の対象
    /// </summary>
    public enum ResizedTarget
    {
        Column,
        Cell,
        Header,
        Body,
    }
}
