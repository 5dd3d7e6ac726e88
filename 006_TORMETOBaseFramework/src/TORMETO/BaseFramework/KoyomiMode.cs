namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 会社で使用する暦（DB には short で保存される）
    /// </summary>
    public enum KoyomiMode
    {
        /// <summary>和暦</summary>
        Wareki = 0,
        /// <summary>西暦</summary>
        Seireki = 1,
    }
}
