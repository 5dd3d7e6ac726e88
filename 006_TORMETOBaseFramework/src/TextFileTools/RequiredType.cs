namespace TORMETO.BaseFramework.TextFileTools
{
    /// <summary>
    /// 項目の入力の要否です。
    /// </summary>
    public enum RequiredType
    {
        /// <summary>必須</summary>
        Must,
        /// <summary>暫定（入力がなくてもよい）</summary>
        Zantei,
    }
}
