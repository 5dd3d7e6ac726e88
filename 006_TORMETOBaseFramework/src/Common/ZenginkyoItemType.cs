namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 全銀協の文字に直す項目の種類です。
    /// </summary>
    public enum ZenginkyoItemType
    {
        /// <summary>レコードに書く項目（英小文字は大文字に直します）</summary>
        Normal,

        /// <summary>登録された項目（英小文字は直さず、使えない文字のままにします）</summary>
        Input,
    }
}
