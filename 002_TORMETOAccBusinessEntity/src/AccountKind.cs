namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 預金種目
    /// </summary>
    public enum AccountKind
    {
        /// <summary>
        /// 普通
        /// </summary>
        [EnumFieldText("普通")]
        Ordinary = 1,

        /// <summary>
        /// 当座
        /// </summary>
        [EnumFieldText("当座")]
        Checking = 2,

        /// <summary>
        /// その他
        /// </summary>
        [EnumFieldText("その他")]
        Other = 9,
        Normal = Ordinary,
        Current = Checking,
        Others = Other,
        // S6700 の名前（別名・別の版の値）
        AccountKind_Ordinary = Ordinary,
        AccountKind_Checking = Checking,
        AccountKind_Other = Other,
    }
}
