namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 預金種目を拡張するクラス
    /// </summary>
    public static class AccountKindEx
    {
        /// <summary>
        /// 文字列（普通・当座・その他）に変換する
        /// </summary>
        /// <param name="accountKind">拡張対象</param>
        /// <returns>文字列に変換された預金種目（ほかの値は空）</returns>
        public static string ToStringEx(this AccountKind accountKind)
        {
            return accountKind.GetEnumFieldText() ?? string.Empty;
        }
    }
}
