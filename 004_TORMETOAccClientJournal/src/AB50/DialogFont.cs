namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// ダイアローグのフォントを定義します
    /// </summary>
    internal static class DialogFont
    {
        /// <summary>
        /// 文字列の最大サイズ
        /// </summary>
        public const float MaximumSize = 10f;
    }
}
