namespace TORMETO.OutputTools
{
    public partial class PdfCondition
    {
        /// <summary>PDF に帳票の定義の書体を埋め込まず、作成側の書体（カスタムフォント）で作るなら true</summary>
        public bool UseCustomFont { get; set; }
    }
}
