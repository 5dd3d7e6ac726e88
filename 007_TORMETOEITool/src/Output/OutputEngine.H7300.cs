namespace TORMETO.OutputTools
{
    public partial class OutputEngine
    {
        /// <summary>帳票の終わりで用紙を送るなら true（連続用紙の帳票）。帳票の終わりの DocumentContext.FeedPaper になります。</summary>
        public bool UseFeedPaper { get; set; }
    }
}
