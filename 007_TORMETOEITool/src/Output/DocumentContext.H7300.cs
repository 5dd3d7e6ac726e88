namespace TORMETO.OutputTools
{
    public partial class DocumentContext
    {
        /// <summary>プレビューの出力なら true（帳票の始めに出力エンジンが決めます）</summary>
        public bool IsPreview { get; set; }
    }
}
