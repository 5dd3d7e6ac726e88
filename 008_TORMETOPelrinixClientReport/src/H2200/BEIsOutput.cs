namespace TORMETO.Pelrinix.Client.Report.H2200
{
    /// <summary>
    /// 一覧の一行（見積書）を出力するかどうかです。
    /// </summary>
    internal class BEIsOutput
    {
        /// <summary>出力するなら true</summary>
        public bool IsOutput { get; set; }
    }
}
