namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 複写種別（0:初回表示 1:複写 2:再表示）
    /// </summary>
    public enum DuplicationType
    {
        /// <summary>
        /// 初回表示
        /// </summary>
        Init = 0,
        /// <summary>
        /// 複写
        /// </summary>
        Copy = 1,
        /// <summary>
        /// 再表示
        /// </summary>
        ReInit = 2,
    }
}
