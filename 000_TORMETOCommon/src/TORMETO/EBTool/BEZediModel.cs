namespace TORMETO.EBTool
{
    /// <summary>
    /// 全銀EDIシステム（ZEDI）の金融EDI情報１件です。
    /// </summary>
    public class BEZediModel
    {
        /// <summary>EDI情報</summary>
        public BEEDIInf EDIInf { get; set; }

        /// <summary>EDI情報（EDIInf）</summary>
        public class BEEDIInf
        {
            /// <summary>支払企業の識別番号（法人番号）</summary>
            public string PayerID { get; set; }
        }
    }
}
