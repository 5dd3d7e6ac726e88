namespace TORMETO.Pelrinix.Common
{
    public static partial class PelrinixPermTypes
    {
        /// <summary>印刷設定を開く（買掛金・未払金元帳 S7300）</summary>
        public const string OpenKoza = "OpenKoza";
    }
}
