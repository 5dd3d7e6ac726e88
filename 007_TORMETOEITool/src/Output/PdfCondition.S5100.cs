namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>印刷する最後のページ（全ページなら int.MaxValue）</summary>
        public int ToPage { get; set; } = int.MaxValue;
    }
}
