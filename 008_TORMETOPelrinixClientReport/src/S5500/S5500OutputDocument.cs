/*
 * Two output documents for the S5500 report, chosen by ReportController.GetOutputDocument:
 * S5500OutputDocument for the normal layout and S5500OutputDocumentTable for the tabular one.
 * After each record is written, the normal document inserts extra rows based on the current record
 * and the next one. The tabular document inserts none, and neither document inserts rows for Excel
 * output.
 */
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S5500
{
    /// <summary>
	/// 買掛金元帳（総括）の印刷ドキュメントです。
	/// </summary>
    /// <remarks>
    /// 帳票デザイン不良障害対応（買掛金元帳）
    /// 明細行にヘルプからの画面キャプチャが表示される問題を解消するのため、コメントを非表示にする
    /// </remarks>
    internal class S5500OutputDocument : S5500OutputDocumentBase
	{
		/// <summary>
		/// Nothing is done before a record is written; only the after-record hook adds rows.
		/// </summary>
		protected override void OnBeforeRecordOutput( TORMETO.OutputTools.DocumentContext context )
		{
		}

		protected override void OnAfterRecordOutput( TORMETO.OutputTools.DocumentContext context )
		{
			//Excel出力の場合は表示専用の次行出力の処理は不要
            if (context.OutputType == OutputType.Excel)
			{
                // Excel output gets no inserted rows, matching ReportController, which also drops
                // Key2 heading rows for Excel.
                return;
			}

            // Both casts use as. When the next record is null or not an S5500OutputEntity,
            // nextEntity is null and the blank-row checks below are skipped.
            S5500OutputEntity entityRow = context.Record as S5500OutputEntity;
            S5500OutputEntity nextEntity = context.PeekNextRecord() as S5500OutputEntity;

            if (entityRow.DataKubun == BES5500.DataKubunType.Detail)   //明細行の時は、空白の行を出力
            {

                // For a detail row, one copy is inserted for each entry in AnyRowTypes, with
                // RowType set to that entry. The copy constructor clears the copy's own
                // AnyRowTypes.
                entityRow.AnyRowTypes.ForEach(
                    delegate(string type)
                    {
                        InsertRow( new S5500OutputEntity(entityRow) { RowType = type } );
                    }
                );

                //明細行、且つ、区分が"残高"、且つ、次の行が明細行の時
                //区切るための空白の行を出力
                if (nextEntity != null)
                {
                    if (entityRow.DataKubun == BES5500.DataKubunType.Detail 
                        && entityRow.SJFlg == BESeikyuZandaka.SJFlgType.Zandaka 
                        && nextEntity.DataKubun == BES5500.DataKubunType.Detail)
                    {
                        // A blank separator row follows a detail row whose SJFlg is Zandaka when
                        // the next record is also a detail row.
                        InsertRow( new S5500OutputEntity( entityRow ) { RowType = "RowBlank" } );
                    }
                }


            }
            else if ( entityRow.DataKubun == BES5500.DataKubunType.Key2Total )
            {
                if ( nextEntity != null )
                {
                    // キー２別合計行のとき次の行がキー２名称行か、
                    // 明細行のときは、キー区切用空白の行を出力
                    if ( nextEntity.DataKubun == BES5500.DataKubunType.Key2 
                        || nextEntity.DataKubun == BES5500.DataKubunType.Detail )
                    {
                        // After a Key2Total row, a blank row separates it from a following Key2
                        // heading or detail row. No blank row is added before Key1 or Total rows,
                        // or after the last record.
                        InsertRow( new S5500OutputEntity( entityRow ) { RowType = "RowBlank" } );
                    }
                }
            }

		}

	}

    /// ----------------------------------------------------------------
    /// <summary>
    /// 表形式可変帳票の出力結果を格納するDocumentクラスです。
    /// </summary>
    /// ----------------------------------------------------------------
    internal class S5500OutputDocumentTable : S5500OutputDocumentBase
    {
        /// ----------------------------------------------------------------
        /// <summary>
        /// 出力データの出力直前に呼び出されます。
        /// </summary>
        /// <param name="context">
        /// 出力情報を含む実行コンテキスト。
        /// </param>
        /// ----------------------------------------------------------------
        protected override void OnBeforeRecordOutput(TORMETO.OutputTools.DocumentContext context)
        {
  
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// 出力データの出力直後に呼び出されます。
        /// </summary>
        /// <param name="context">
        /// 出力情報を含む実行コンテキスト。
        /// </param>
        /// ----------------------------------------------------------------
        protected override void OnAfterRecordOutput(TORMETO.OutputTools.DocumentContext context)
        {
            //Excel出力の場合は表示専用の次行出力の処理は不要
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }
        }
    }
}
