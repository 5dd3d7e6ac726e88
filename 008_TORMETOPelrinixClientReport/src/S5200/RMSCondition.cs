using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S5200 {
    /// <summary>
    /// Holds the closing day and the detail period a report run covers; it only carries values and
    /// checks none of them.
    /// </summary>
    internal class RMSCondition
    {
        #region Properties

        /// <summary>
        /// 対象の請求締日
        /// </summary>
        public int SeisanShimebi { get; set; }

        /// <summary>
        /// 対象の請求締名
        /// </summary>
        public string SeisanShimebiMei { get; set; }

        /// <summary>
        /// 対象の請求明細期間開始日
        /// </summary>
        public IntDate SeisanKikanFrom { get; set; }

        /// <summary>
        /// 対象の請求明細期間終了日
        /// </summary>
        public IntDate SeisanKikanTo { get; set; }

        #endregion
    }
}
