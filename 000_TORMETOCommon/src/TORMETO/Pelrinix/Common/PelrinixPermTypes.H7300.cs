namespace TORMETO.Pelrinix.Common
{
    public static partial class PelrinixPermTypes
    {
        /// <summary>印刷（プレビュー・印刷設定を含む）</summary>
        public const string PrintExec = "PrintExec";

        /// <summary>請求書（PDF）の出力</summary>
        public const string ExecInvoice = "ExecInvoice";
    }
}
