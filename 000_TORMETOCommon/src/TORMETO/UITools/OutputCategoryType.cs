namespace TORMETO.UITools
{
    /// <summary>
    /// 条件を使う対象（印刷・保存か、入力・表示か）
    /// </summary>
    public enum OutputCategoryType
    {
        /// <summary>印刷・保存の対象</summary>
        OutputEnable,
        /// <summary>入力・表示の対象</summary>
        InputEnable,
    }
}
