/*
 * Print layout for H3300 that keeps each detail record together with its extra rows. Before a
 * detail record is output, it checks that the main row and all queued AnyRowTypes rows still fit,
 * and requests a new page if not. After output, it inserts one copy of the record per queued row
 * type, and a blank row between a Key2Total and a following Calced or detail record. Database
 * output skips both hooks.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H3300 {
    /// <summary>
    /// レポート：受注残高一覧表の出力物定義クラス
    /// </summary>
    internal class ReportOutputDocument : H3300OutputDocumentBase {
        /// <summary>
        /// レコードを出力する直前
        /// </summary>
        protected override void OnBeforeRecordOutput (DocumentContext context) {
            if (context.OutputType == OutputType.DataBase) {
                return;
            }

            H3300OutputEntity data = context.Record as H3300OutputEntity;

            if (data.DataKubun == BEH3300.DataKubunType.MeisaiWait || data.DataKubun == BEH3300.DataKubunType.MeisaiReserve) {
                var types = new System.Collections.Generic.List<string> (data.AnyRowTypes);
                types.Add (data.RowType);
                // IsPrintAbleRow receives the extra types first and the main RowType last, e.g.
                // RowSyohinMei2, RowKikakuKataban, RowDefault_Syohin.
                if (!context.IsPrintAbleRow (types)) {
                    context.NextPage = true;
                }
            }
        }

        /// <summary>
        /// レコードを出力した直後
        /// </summary>
        protected override void OnAfterRecordOutput (DocumentContext context) {
            if (context.OutputType == OutputType.DataBase) {
                return;
            }

            H3300OutputEntity dataRow = context.Record as H3300OutputEntity;
            if (dataRow.DataKubun == BEH3300.DataKubunType.Key2Total) {
                H3300OutputEntity nextData = context.PeekNextRecord () as H3300OutputEntity;
                if (nextData != null) {
                    if (nextData.DataKubun == BEH3300.DataKubunType.Calced
                        || nextData.DataKubun == BEH3300.DataKubunType.MeisaiWait
                        || nextData.DataKubun == BEH3300.DataKubunType.MeisaiReserve) {
                        // The blank row is a copy of the total record with RowType RowBlank,
                        // inserted only when a next record exists.
                        base.InsertRow (new H3300OutputEntity (dataRow) { RowType = "RowBlank" });
                    }    
                }
            } else if (dataRow.DataKubun == BEH3300.DataKubunType.MeisaiWait || dataRow.DataKubun == BEH3300.DataKubunType.MeisaiReserve) {
                // Rows are inserted in list order, so a record queued with RowSyohinMei2 and
                // RowKikakuKataban gets those two lines in that order.
                dataRow.AnyRowTypes.ForEach ((string type) => {
                    base.InsertRow (new H3300OutputEntity (dataRow) { RowType = type });
                });
            }
        }
    }
}
