namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// この画面を使う処理の ID です（A280 は一括配賦の画面、N220 は直接配賦の画面）。
    /// </summary>
    internal static class CustomProgramId
    {
        /// <summary>配賦伝票入力（一括配賦）</summary>
        public const string A280 = "A280";

        /// <summary>直接配賦の入力</summary>
        public const string N220 = "N220";
    }
}
