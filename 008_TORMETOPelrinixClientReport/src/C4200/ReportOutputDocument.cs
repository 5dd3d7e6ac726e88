/*
 * Handles paging and adds rows around each record of the printed C4200 report. Before a detail
 * record prints, it checks that the record and all of its extra row types fit on the page, and
 * forces a page break if they do not. After a record prints, it inserts the extra rows, or a blank
 * separator row after a key-2 total. CSV output skips the paging check and only inserts the extra
 * rows.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.C4200
{
	class ReportOutputDocument : C4200OutputDocumentBase
	{
		protected override void OnBeforeRecordOutput(DocumentContext context)
		{
			if (context.OutputType == OutputType.CsvFile)
			{
				return;
			}

			C4200OutputEntity dataRow = context.Record as C4200OutputEntity;

			if (dataRow.DataKubun == BEC4200.DataKubunType.KikanMeisai ||
				dataRow.DataKubun == BEC4200.DataKubunType.SetsuMeisai
				)
			{
				// The copy lets RowType be added without changing the record's own AnyRowTypes,
				// which OnAfterRecordOutput still reads afterwards.
				var dataRows = new List<string>(dataRow.AnyRowTypes);
				dataRows.Add(dataRow.RowType);

				// すべての行が印刷範囲内に入らない場合は次のページに行く
				if (!context.IsPrintAbleRow(dataRows))
				{
					context.NextPage = true;
				}
			}
		}

		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			C4200OutputEntity dataRow = context.Record as C4200OutputEntity;

			if (context.OutputType == OutputType.CsvFile)
			{
				dataRow.AnyRowTypes.ForEach(
					type =>
					{
						this.InsertRow(
							new C4200OutputEntity(dataRow) { RowType = type });
					});
				return;
			}

			C4200OutputEntity nextRow = context.PeekNextRecord() as C4200OutputEntity;

			if (dataRow.DataKubun == BEC4200.DataKubunType.KeyBreakMei2TotalOne)
			{
				// The null check covers the last record; a blank row separates a key-2 total only
				// from a following key-1 break or detail record.
				if (nextRow != null
					&& (nextRow.DataKubun == BEC4200.DataKubunType.KeyBreakMei1
					|| nextRow.DataKubun == BEC4200.DataKubunType.KikanMeisai
					|| nextRow.DataKubun == BEC4200.DataKubunType.SetsuMeisai)
					)
				{
					this.InsertRow(
						new C4200OutputEntity(dataRow) { RowType = "RowBlank" });
				}
			}
			else if (dataRow.DataKubun == BEC4200.DataKubunType.KikanMeisai ||
					 dataRow.DataKubun == BEC4200.DataKubunType.SetsuMeisai
					 )
			{
				dataRow.AnyRowTypes.ForEach(
					type =>
					{
						this.InsertRow(
							new C4200OutputEntity(dataRow) { RowType = type });
					});
			}
		}
	}
}
