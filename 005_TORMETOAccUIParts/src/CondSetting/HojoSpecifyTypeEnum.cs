namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 補助指定方法
    /// </summary>
    public enum HojoSpecifyTypeEnum
    {
        /// <summary>
        ///補助科目付き指定
        /// </summary>
        HojoAtKmkSpecify = 0,
        /// <summary>
        ///補助科目のみ指定
        /// </summary>
        HojoSpecify = 1,
    }
}
