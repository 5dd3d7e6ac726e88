namespace TORMETO.Acc.UIParts.CodeSet
{
    /// <summary>
    /// 摘要条件の種別
    /// </summary>
    public enum ConditionRemType
    {
        /// <summary>
        /// 摘要文字列1
        /// </summary>
        RemString1 = 0,

        /// <summary>
        /// 摘要文字列2
        /// </summary>
        RemString2 = 1
    }
}
