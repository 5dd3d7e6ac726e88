namespace TORMETO.Pelrinix.Common
{
    public static partial class PelrinixPermTypes
    {
        /// <summary>帳票を出力する権限（H5100 の名前）</summary>
        public const string Ripor = "Output";
    }
}
