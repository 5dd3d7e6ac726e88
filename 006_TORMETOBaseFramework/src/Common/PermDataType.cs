namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 権限の値の形です。
    /// </summary>
    public enum PermDataType
    {
        /// <summary>許可・禁止の選択。</summary>
        Choice = 0,
        /// <summary>値の入力。</summary>
        Value = 1,
    }
}
