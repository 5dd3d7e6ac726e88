/*
 * Adds per-record hooks to the S5100 report output: before each non-CSV record, the current
 * record, previous record and header are fetched from the context.
 */
using System.Drawing.Printing;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Client.Report.S5100;
using TORMETO.OutputTools;


namespace TORMETO.Pelrinix.Client.Report.S5100
{
    class ReportOutputDocument : S5100OutputDocumentBase
    {
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // CSV output returns here, so no per-record preparation happens for CSV records.
            if (context.OutputType == TORMETO.BaseFramework.OutputType.CSV)
            {
                return;
            }

            //１レコード毎の出力時、レコード毎の前処理、会社情報等の取得例
            var record = context.Record;

            // 一つ前のレコードを取得する
            var prevRecord = context.PeekPreviousRecord();

            //ヘッダー情報を得る
            var header = context.Header;
          
        }
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            //処理なし
        }
    }
}
