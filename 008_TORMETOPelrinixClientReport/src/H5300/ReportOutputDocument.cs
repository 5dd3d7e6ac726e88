/*
 * Concrete output document for the H5300 report. It records whether test data is being printed and
 * does no work before or after each record beyond the item handling inherited from
 * H5300OutputDocumentBase.
 */
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H5300
{
    /// <summary>
    /// H5300:[沖縄貨物運送 指定代引送状管理表]帳票出力Documentクラスです
    /// </summary>
    internal class ReportOutputDocument : H5300OutputDocumentBase
    {
        /// <summary>
        /// 帳票出力Documentクラスコンストラクター
        /// </summary>
        public ReportOutputDocument(bool isTestData)
        {
            IsTestData = isTestData;
        }

        /// <summary>
        /// 出力アイテムをバインドする前に呼ばれます
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// Left empty, like the before-record hook.
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
        }
    }
}
