namespace TORMETO.Pelrinix.ClTools
{
    public partial class OutputConditionEx
    {
        /// <summary>「出力件数合計行」を指定できる帳票なら true（請求一覧表が設定します）</summary>
        public bool OutputTotalRowEnabled { get; set; }
    }
}
