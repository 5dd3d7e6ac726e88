/*
 * Concrete S5300 output document. The constructor sets IsTestData from its argument, and both
 * record-output hooks are overridden with empty bodies that do not call the base versions.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S5300
{
    /// <summary>
    /// 請求書発行マスタの帳票描画クラス
    /// </summary>
    class ReportOutputDocument : S5300OutputDocumentBase
    {


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ReportOutputDocument(bool isTestData)
        {
            IsTestData = isTestData;
        }

        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
        }
    }
}
