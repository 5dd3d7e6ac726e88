namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>
    /// 金融機関連携 科目の選択種別を定義します。
    /// </summary>
    public enum AccountSelectType
    {
        /// <summary>
        /// 全て
        /// </summary>
        All = 0,

        /// <summary>
        /// 手動
        /// </summary>
        Manual = 1

    }
}
