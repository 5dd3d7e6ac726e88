/*
 * Adds extra rows to the non-tabular H5500 report after each record is output. After a detail row
 * it inserts one copy per entry in the record's AnyRowTypes, plus a blank row when a
 * HidokiCodeTotal detail is followed by another detail. After a Key2 total it inserts a blank row
 * when the next record is a Key2 title or a detail. Excel output gets no inserted rows, and the
 * tabular variant adds none either; ReportController picks between the two by the IsTabular
 * setting.
 */
using System.Windows.Forms;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using Common = TORMETO.Pelrinix.ClientProxy;

namespace TORMETO.Pelrinix.Client.Report.H5500
{
    /// <summary>
    /// 出力時に使われるクラスです
    /// </summary>
    class H5500OutputDocument : H5500OutputDocumentBase
    {
        /// <summary>
        /// 明細を出力する直前にコールされるメソッド
        /// </summary>
        /// <param name="context">現在の行の文脈を指定する。</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// 明細を出力した直後にコールされるメソッド
        /// </summary>
        /// <param name="context">現在の行の文脈を指定する。</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            //Excelではブックマーク出力を行わないそのため以下の処理を行わない。
            if (context.OutputType == OutputType.Excel)
            {
                // Returns before any record is read, so no rule below applies to Excel output.
                return;
            }

            var currentRecord = context.Record as H5500OutputEntity;
            // next is checked for null before each look-ahead rule uses it, so the last record
            // never gets a blank row added from a look-ahead.
            var next = context.PeekNextRecord() as H5500OutputEntity;

            

            //出力時に増やしたい行がある場合は以下の処理を行う
            //明細を指定
            if (currentRecord.DataKubun == BEH5500.DataKubunType.Detail)
            {
                // Each entry becomes one copy of the current detail carrying that entry as its
                // RowType; an empty list inserts nothing.
                currentRecord.AnyRowTypes.ForEach(type =>
                {
                    //※InsertRowはほかのレコードの処理が終わったのち出力される。出力文脈は複雑になるためお避けしたい。1
                    base.InsertRow(new H5500OutputEntity(currentRecord) { RowType = type });
                });

                //Grp1合計またはキー２合計の後の行は常に空行にしたいかもしれないので、
                //ここにその条件を加える。
                //Grp1かキー２合計はデータ区分１０ではなく実際の出力はBEＨ５５００.SJFlgで行われる。

                if (next != null
                    && currentRecord.DataKubun == BEH5500.DataKubunType.Detail
                    && currentRecord.SJFlg == BESeikyuZandaka.SJFlgType.HidokiCodeTotal
                    && next.DataKubun == BEH5500.DataKubunType.Detail)
                {
                    // For example, a HidokiCodeTotal detail followed by an ordinary detail gets a
                    // blank row between them, but if it is followed by a Key2 total or is the last
                    // record, no row is added.
                    base.InsertRow(new H5500OutputEntity(currentRecord) { RowType = "RowBlank" });
                }
            }
            else if (currentRecord.DataKubun == BEH5500.DataKubunType.Key2Total)
            {
                //キー２小計の前に次データ区分がキー２見出しなら前明細行を追加する。
                if (next != null && (next.DataKubun == BEH5500.DataKubunType.Key2Title || next.DataKubun == BEH5500.DataKubunType.Detail))
                {
                    // A Key2 total followed by a Key1 total, a period total or nothing gets no
                    // blank row; only a following Key2 title or detail does.
                    base.InsertRow(new H5500OutputEntity(currentRecord) { RowType = "RowBlank" });
                }
            }
        }
    }

    /// <summary>
    /// 出力時に使われるクラスです
    /// </summary>
    class H5500OutputDocumentTable : H5500OutputDocumentBase
    {
        /// <summary>
        /// 明細を出力する直前にコールされるメソッド
        /// </summary>
        /// <param name="context">現在の行の文脈を指定する。</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// 明細を出力した直後にコールされるメソッド
        /// </summary>
        /// <param name="context">現在の行の文脈を指定する。</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            var outputType = context.OutputType;
        }
    }

 }
