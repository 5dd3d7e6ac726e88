namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 四半期を拡張するクラス
    /// </summary>
    public static class QuarterModeEx
    {
        /// <summary>
        /// 文字列（列挙値の表示名: 第１四半期 など）に変換する
        /// </summary>
        /// <param name="quarterMode">拡張対象</param>
        /// <returns>文字列に変換された四半期</returns>
        public static string ToStringEx(this QuarterMode quarterMode)
        {
            return TermTool.GetEnumFieldText(quarterMode);
        }
    }
}
