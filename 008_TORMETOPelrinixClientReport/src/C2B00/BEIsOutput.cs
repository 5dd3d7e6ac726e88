namespace TORMETO.Pelrinix.Client.Report.C2B00
{
    /// <summary>
    /// 出力対象関数
    /// </summary>
    internal class BEIsOutput
    {
        /// <summary>出力対象顧客のみ</summary>
        public bool IsOutput { get; set; }
    }
}
