namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 暦の表示方式です。
    /// </summary>
    public enum KoyomiMode
    {
        Seireki = 0,
        Wareki = 1,
        Drop = Seireki,
    }
}
