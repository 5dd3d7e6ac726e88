namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>最後に出した出力条件の画面（出力方法の選択）を取り消したなら true</summary>
        public bool OutputCancel { get; protected set; }
    }
}
