namespace TORMETO.Pelrinix.Common
{
    public static partial class PelrinixPermTypes
    {
        /// <summary>帳票を出力（印刷・ファイル）する権限</summary>
        public const string Output = "Output";

        /// <summary>振込データなど、ほかのシステムに渡すファイルを作る権限</summary>
        public const string AutoJournalization = "AutoJournalization";

        /// <summary>印刷する権限（納品書発行の「印刷」の出力先）</summary>
        public const string Print = "Print";
    }
}
