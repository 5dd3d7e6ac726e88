namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>
    /// A260で使用する定義を提供します
    /// </summary>
    public static class A260Define
    {
        #region 定数

        /// <summary>
        /// 表示用の行数
        /// </summary>
        public const int RowCount = 300;
        #endregion
    }
}
