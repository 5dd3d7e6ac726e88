namespace TORMETO.Controls
{
    /// <summary>
    /// 暦の表示（和暦・西暦）
    /// </summary>
    public enum CalendarStyle
    {
        Default,
        Wareki,
        Seireki,
        WarekiOnly,
        SeirekiOnly,
    }
}
