namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 半期を拡張するクラス
    /// </summary>
    public static class HalfModeEx
    {
        /// <summary>
        /// 文字列（列挙値の表示名: 上半期 など）に変換する
        /// </summary>
        /// <param name="halfMode">拡張対象</param>
        /// <returns>文字列に変換された半期</returns>
        public static string ToStringEx(this HalfMode halfMode)
        {
            return TermTool.GetEnumFieldText(halfMode);
        }
    }
}
