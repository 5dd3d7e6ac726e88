namespace TORMETO.Acc.Client.Journal.N910
{
    /// <summary>
    /// 予算入力の表の列の幅（文字数）です。
    /// </summary>
    internal static class CellWidths
    {
        /// <summary>科目名（字下げの分は呼び出し側が足します）</summary>
        public const float Name = 27.0F;
    }
}
