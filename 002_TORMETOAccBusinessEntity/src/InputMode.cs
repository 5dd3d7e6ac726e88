namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 財務会計入力モード
    /// </summary>
    public enum InputMode
    {
        /// <summary>
        /// 新規入力
        /// </summary>
        New = 0,
        /// <summary>
        /// 修正入力
        /// </summary>
        Modify = 1,
        /// <summary>
        /// 照会
        /// </summary>
        Reference = 2
    }
}
