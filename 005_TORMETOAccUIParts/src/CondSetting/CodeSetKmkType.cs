namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// マスタ選択コントロールの勘定科目が使用する情報を指定する
    /// </summary>
    public enum CodeSetKmkType
    {
        /// <summary>
        /// 勘定科目
        /// </summary>
        Kmk,

        /// <summary>
        /// 引当金科目
        /// </summary>
        Reserve,
    }
}
