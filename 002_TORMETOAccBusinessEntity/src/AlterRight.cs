namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 変更権限
    /// </summary>
    public enum AlterRight
    {
        /// <summary>
        /// 権限なし
        /// </summary>
        [EnumFieldText("権限なし")]
        None = 0,

        /// <summary>
        /// 全ての仕訳
        /// </summary>
        [EnumFieldText("全ての仕訳")]
        All = 1,

        /// <summary>
        /// 自分入力仕訳のみ
        /// </summary>
        [EnumFieldText("自分入力仕訳のみ")]
        Oneself = 2
    }
}
