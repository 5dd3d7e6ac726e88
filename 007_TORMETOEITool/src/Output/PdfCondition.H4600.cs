namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>PDF に利用者の選んだ書体（自由書式の書体）を使うなら true（カラーの自由書式で使います）</summary>
        public bool UseCustomFont { get; set; }
    }
}
