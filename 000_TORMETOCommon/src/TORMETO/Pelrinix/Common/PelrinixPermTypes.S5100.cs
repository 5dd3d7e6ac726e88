namespace TORMETO.Pelrinix.Common
{
    public static partial class PelrinixPermTypes
    {
        /// <summary>照会の設定（画面からの出力・プレビュー）の権限</summary>
        public const string 照会設定 = "Output";
    }
}
