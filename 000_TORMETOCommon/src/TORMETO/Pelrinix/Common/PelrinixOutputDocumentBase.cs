/*
 * Adds per-record hooks to the output engine's begin and end callbacks and lets subclasses splice
 * extra rows into the output. InsertRow puts each row in two lists. One list marks rows the engine
 * will hand back later, matched by reference. The other holds rows not yet given to the engine.
 * Rows added while a record begins go ahead of it, and the record is remembered so its hooks do
 * not run twice when it comes back. Rows added later go after it, and a page break can be moved to
 * follow the last of them.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の出力ドキュメントの基本クラスです（印刷条件の型を問わないもの）。レコードごとに行の種類を決め、
    /// 項目ごとに印刷用と Excel 用の処理を分け、行の差し込み・改ページ・プレビューからの印刷を扱います。
    /// </summary>
    public abstract class PelrinixOutputDocumentBase : OutputDocument
    {
        /// <summary>InsertRow で差し込んだ行（まだ出力していないもの）</summary>
        private readonly List<object> m_InsertedRows = new List<object>();

        /// <summary>レコードの処理中に InsertRow で差し込まれ、まだ読み手に渡していない行（差し込んだ順）</summary>
        private readonly List<object> m_PendingRows = new List<object>();

        /// <summary>前に行を差し込んだため後で出力するレコードと、その行の種類</summary>
        private object m_PreparedRecord;
        /// <summary>
        /// Set with m_PreparedRecord only when a record placed rows ahead of itself; the saved type
        /// is reused when the engine returns to that record, because SetRowType does not run again
        /// then.
        /// </summary>
        private string m_PreparedRowType;

        /// <summary>改ページするレコードが後に差し込んだ行の最後（その行を出力してから改ページします）</summary>
        private object m_NextPageAfterRow;

        /// <summary>
        /// レコードの出力を始めるとき、行の種類を決めて出力エンジンに渡します。
        /// InsertRow で差し込んだ行は、その行の RowType で出力し、レコードの処理（SetRowType・OnBeforeRecordOutput など）は呼びません。
        /// SetRowType・OnBeforeRecordOutput で差し込んだ行はレコードの前に出力し、レコードはその後に（処理を繰り返さずに）出力します。
        /// </summary>
        protected override void OnBeginRecord(DocumentContext context)
        {
            base.OnBeginRecord(context);
            // Only the objects passed to InsertRow take this path; they skip SetRowType and the
            // before-output hooks and must carry their own RowType.
            if (this.IsInsertedRow(context.Record))
            {
                context.RowType = ((IPelrinixOutputEntity)context.Record).RowType;
                return;
            }
            // Reached when the record that placed rows ahead of itself comes back after them;
            // running the hooks again here would insert the same rows again, and the record itself
            // would never be output.
            if (ReferenceEquals(context.Record, this.m_PreparedRecord))
            {
                context.RowType = this.m_PreparedRowType;
                return;
            }
            this.m_PendingRows.Clear();
            this.SetRowType(context);
            IPelrinixOutputEntity entity = context.Record as IPelrinixOutputEntity;
            // A non-empty RowType on the entity overrides what SetRowType put in the context; a
            // null or empty one, or a record that is not an IPelrinixOutputEntity, keeps the
            // context value.
            if (entity != null && !string.IsNullOrEmpty(entity.RowType))
            {
                context.RowType = entity.RowType;
            }
            this.OnBeforeRecordOutput(context);
            if (this.m_PendingRows.Count > 0)
            {
                this.m_PreparedRecord = context.Record;
                this.m_PreparedRowType = context.RowType;
                // Each row is inserted at the current position, so walking backwards keeps
                // InsertRow order: with A then B added, B goes in first and A lands ahead of it.
                for (int i = this.m_PendingRows.Count - 1; i >= 0; i--)
                {
                    context.InsertCurrentRecord(this.m_PendingRows[i]);
                }
                this.m_PendingRows.Clear();
                // Re-read after the inserts so the row type matches the record the context now
                // holds; the cast needs that record to be an IPelrinixOutputEntity.
                context.RowType = ((IPelrinixOutputEntity)context.Record).RowType;
            }
        }

        /// <summary>レコードの出力が終わったら OnAfterRecordOutput を呼びます。</summary>
        protected override void OnEndRecord(DocumentContext context)
        {
            base.OnEndRecord(context);
            if (this.IsInsertedRow(context.Record))
            {
                this.m_InsertedRows.RemoveAll(row => ReferenceEquals(row, context.Record));
                // The OR keeps any break already requested; a break deferred by the record that
                // inserted this row takes effect here.
                context.NextPage = context.NextPage || ReferenceEquals(context.Record, this.m_NextPageAfterRow);
            }
            else
            {
                if (ReferenceEquals(context.Record, this.m_PreparedRecord))
                {
                    this.m_PreparedRecord = null;
                }
                // OnEndRecordOutput runs before OnAfterRecordOutput, and InsertRow calls from the
                // latter fill the pending list used just below.
                this.OnEndRecordOutput(context);
                this.OnAfterRecordOutput(context);
                if (this.NeedToNextPage(context))
                {
                    // レコードが後に差し込んだ行（OnAfterRecordOutput）はそのレコードのページに出力します
                    this.m_NextPageAfterRow = this.m_PendingRows.Count > 0 ? this.m_PendingRows[this.m_PendingRows.Count - 1] : null;
                    // Example: OnAfterRecordOutput adds A and B and NeedToNextPage is true, so
                    // this record sets no break, B is remembered, and the break is set when B
                    // ends. With no added rows the break is set now.
                    context.NextPage = this.m_PendingRows.Count == 0;
                }
            }
            // Pending rows go after the current record, or after an inserted row whose item hooks
            // called InsertRow, walked backwards to keep InsertRow order.
            for (int i = this.m_PendingRows.Count - 1; i >= 0; i--)
            {
                context.InsertRecord(this.m_PendingRows[i]);
            }
            this.m_PendingRows.Clear();
        }

        /// <summary>項目の出力を始めるとき、出力先により OnBeginItemExcel か OnBeginItemPrint を呼びます。</summary>
        protected override void OnBeginItem(DocumentContext context)
        {
            base.OnBeginItem(context);
            this.OnBeginItemCommon(context);
            // Only Excel output takes the Excel path; every other output type goes to
            // OnBeginItemPrint, after the common step.
            if (context.OutputType == OutputType.Excel)
            {
                this.OnBeginItemExcel(context);
            }
            else
            {
                this.OnBeginItemPrint(context);
            }
        }

        /// <summary>レコードを出力する前の処理（行の種類を決めた後。改ページの準備など）</summary>
        protected virtual void OnBeforeRecordOutput(DocumentContext context)
        {
        }

        /// <summary>レコードを出力した後の処理（OnAfterRecordOutput の前）</summary>
        protected virtual void OnEndRecordOutput(DocumentContext context)
        {
        }

        /// <summary>出力したレコード（とその後に差し込んだ行）の後で改ページするなら true を返します。</summary>
        protected virtual bool NeedToNextPage(DocumentContext context)
        {
            return false;
        }

        /// <summary>項目を出力する前の、印刷と Excel に共通の処理（OnBeginItemExcel・OnBeginItemPrint の前）</summary>
        protected virtual void OnBeginItemCommon(DocumentContext context)
        {
        }

        /// <summary>レコードの行の種類（IPelrinixOutputEntity.RowType）を決めます。</summary>
        protected virtual void SetRowType(DocumentContext context)
        {
        }

        /// <summary>
        /// 出力中の数値の項目の書式を、小数部の桁数に合わせます（桁区切りあり。例：2 桁なら ZZZ,ZZZ,ZZ9.99）。
        /// </summary>
        protected void SetDigitFormat(DocumentContext context, int digits)
        {
            // With digits 2 this gives "ZZZ,ZZZ,ZZZ,ZZ9.99"; zero or a negative count gives the
            // integer form with no decimal point.
            context.Item.Format = "ZZZ,ZZZ,ZZZ,ZZ9" + (digits > 0 ? "." + new string('9', digits) : string.Empty);
        }

        /// <summary>印刷・PDF の項目を出力する前の処理</summary>
        protected virtual void OnBeginItemPrint(DocumentContext context)
        {
        }

        /// <summary>
        /// Excel の項目を出力する前の処理
        /// </summary>
        protected virtual void OnBeginItemExcel(DocumentContext context)
        {
        }

        /// <summary>レコードを出力した後の処理</summary>
        protected virtual void OnAfterRecordOutput(DocumentContext context)
        {
        }

        /// <summary>
        /// 行を差し込みます（項目の処理だけを通して出力されます）。SetRowType・OnBeforeRecordOutput からは出力中のレコードの前に、
        /// それ以外からは後に、差し込んだ順に出力されます。
        /// </summary>
        protected void InsertRow(IPelrinixOutputEntity entity)
        {
            // Marking lets the begin and end callbacks recognise the row; queuing makes the next
            // begin or end of a record hand it to the engine.
            this.m_InsertedRows.Add(entity);
            this.m_PendingRows.Add(entity);
        }

        private bool IsInsertedRow(object record)
        {
            return this.m_InsertedRows.Exists(row => ReferenceEquals(row, record));
        }

        /// <summary>出力中の待機画面の状態（取り消しを見ます）</summary>
        public WaitContext WaitContext { get; set; }
    }
}
