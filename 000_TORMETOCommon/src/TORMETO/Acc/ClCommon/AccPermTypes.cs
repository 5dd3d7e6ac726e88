namespace TORMETO.Acc.ClCommon
{
    /// <summary>
    /// 会計の処理の権限の種類（ClientProcessInfo.HasPermission の PermType の名前）です。
    /// </summary>
    public static class AccPermTypes
    {
        /// <summary>出力（印刷・ファイル出力）</summary>
        public const string Output = "output";
    }
}
