/*
 * Adds blank separator rows after certain total records in non-Excel output. It peeks at the next
 * record without advancing and compares it with the current one. A separator is a copy of the
 * current record with RowType "RowBlank", added through InsertRow. Excel output gets none of these
 * rows.
 */
using System.Collections.Generic;
//使用クラスの参照
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S2500 {
    /// <summary>
    /// 一括払出明細表のドキュメントのクラスです。
    /// </summary>
    class S2500OutputDocument : S2500OutputDocumentBase {
        /// <summary>
        /// レコード出力前に発生するイベントです。
        /// </summary>
        /// <args name="context"></args>
        protected override void OnBeforeRecordOutput(DocumentContext context) { }

        /// <summary>
        /// レコード出力後に発生するイベントです。
        /// </summary>
        /// <args name="context"></args>
        protected override void OnAfterRecordOutput(DocumentContext context) {
            //区分によって、レイアウトデータを追加する
            //EXCEL以外
            if (context.OutputType == OutputType.Excel) {
                // Excel output returns here, so every blank row below is added only for the other
                // output types.
                return;
            }
            //出力情報
            List<BES2500Condition> conditions = context.Header as List<BES2500Condition>;
            S2500OutputEntity record = context.Record as S2500OutputEntity;

            //資材計の場合
            if (record.DataKubun == BES2500.DataKubunType.資材計) {
                // PeekNextRecord returns null on the last record, so no blank row is added after
                // the final 資材計.
                S2500OutputEntity nextRecord = context.PeekNextRecord() as S2500OutputEntity;
                //次のデータがある場合
                if (nextRecord != null) {
                    //次のデータは「詳細行」「品番計」の場合、
                    if (nextRecord.DataKubun == BES2500.DataKubunType.詳細行
                        || nextRecord.DataKubun == BES2500.DataKubunType.品番計) {
                        //改行
                        this.InsertRow(new S2500OutputEntity(record) { RowType = "RowBlank" });
                    }
                }
            }
            //品番計の場合
            else if (record.DataKubun == BES2500.DataKubunType.品番計
                && conditions[0].Key2 == KomokuID.製品コード) {
                // Consecutive 品番計 records are separated only when DenpyoNoSeihin or HeaderIDSeihin
                // differs. For example, DenpyoNoSeihin 100 followed by 101 gets a blank row, while
                // two records with 100 and the same HeaderIDSeihin stay adjacent.
                S2500OutputEntity nextRecord = context.PeekNextRecord() as S2500OutputEntity;
                if (nextRecord != null && nextRecord.DataKubun == BES2500.DataKubunType.品番計) {
                    if (nextRecord.DenpyoNoSeihin != record.DenpyoNoSeihin
                        || nextRecord.HeaderIDSeihin != record.HeaderIDSeihin) {
                        //改行
                        this.InsertRow(new S2500OutputEntity(record) { RowType = "RowBlank" });
                    }
                }
                // In this 製品コード layout, a 詳細行 that follows a 品番計 always gets a blank row before
                // it.
                if (nextRecord != null && nextRecord.DataKubun == BES2500.DataKubunType.詳細行) {
                    //改行
                    this.InsertRow(new S2500OutputEntity(record) { RowType = "RowBlank" });
                }
            }
        }

    }
}
