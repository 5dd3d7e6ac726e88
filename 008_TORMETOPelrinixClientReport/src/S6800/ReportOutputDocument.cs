using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S6800
{
    internal class ReportOutputDocument : S6800OutputDocumentBase
    {
        /// <summary>
        /// Empty hook; record output needs no preparation here.
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            var type = context.OutputType;

        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            var header = context.Header;

            //excel出力の際は空行を出力するための処理を行わない
            if (context.OutputType == OutputType.Excel) { return; }

            //空の行を挿入
            var prevEntity = context.Record as S6800OutputEntity;
            // A blank row copied from the current record is inserted after every record except the
            // last one.
            if (context.PeekNextRecord() is S6800OutputEntity)
            {
                base.InsertRow(new S6800OutputEntity(prevEntity)
                { RowType = "RowBlank" });
            }
        }





    }
}
