namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>帳票定義の文字に指定したフォントを使うなら true（カラーの様式）。false なら標準のフォントです。</summary>
        public bool UseCustomFont { get; set; }
    }
}
