namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 口座詳細一覧形式区分
    /// </summary>
    public enum AccountFormOutType
    {
        /// <summary>
        /// 縦スタイルルール１を使用する形式
        /// </summary>        
        VerticalRule0 = 0,

        /// <summary>
        /// 縦スタイルルール２を使用する形式
        /// </summary>        
        VerticalRule1 = 1,

        /// <summary>
        /// 縦スタイルルール３を使用する形式
        /// </summary>        
        VerticalRule2 = 2,

        /// <summary>
        /// その他
        /// </summary>
        Other = 9,
    }
}
