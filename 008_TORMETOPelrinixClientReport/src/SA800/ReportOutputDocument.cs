/*
 * Non-tabular SA800 document. For each detail row, SetMeisaiRowType records extra row types for
 * the second name line and the kikaku line. OnBeforeRecordOutput uses them to test whether the row
 * and its extra lines fit on the page, and OnAfterRecordOutput inserts them after the row,
 * followed by an optional blank row. A rule line is inserted for Key2Kei and SokoKei totals, and a
 * blank row follows Key2 rows and Key2 totals when a detail or Key2 row comes next. Excel output
 * skips all of these insertions.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
	internal class ReportOutputDocument : SA800OutputDocumentBase
	{
		protected override void SetMeisaiRowType(DocumentContext context)
		{
			// The condition is the first element of the header list.
			BESA800Condition condition = (context.Header as List<BESA800Condition>)[0];
			SA800OutputEntity record = context.Record as SA800OutputEntity;

			// An extra line is added only when the item is enabled and the record has text for it,
			// so empty values add no line.
			if (condition.IsSyohinMei2 && !PelrinixStringTool.IsNullOrEmpty(record.SyohinMei2))
			{
				// 商品名２行目
				record.AnyRowTypes.Add(SA800RowType.RowDefault_SyohinMei2);
			}
			// Added after the name line, so inserted rows follow that order.
			if ((condition.IsKikaku || condition.IsColor || condition.IsSize) &&
					!PelrinixStringTool.IsNullOrEmpty(record.KikakuColorSizeItem)
				)
			{
				record.AnyRowTypes.Add(SA800RowType.RowDefault_Kikaku);
			}
		}

		protected override void OnBeforeRecordOutput(DocumentContext context)
		{
			// Excel出力では「改ページ時行出力」をしない
			if (context.OutputType == OutputType.Excel)
			{
				return;
			}
			SA800OutputEntity record = context.Record as SA800OutputEntity;

			SA800OutputEntity.DataKubunType kubun = record.DataKubun;
			switch (kubun)
			{
				case SA800OutputEntity.DataKubunType.Meisai:
					// 次のページに送られる場合の改ページ時行出力
					List<string> types = new List<string>(record.AnyRowTypes);
					// Copying first keeps AnyRowTypes unchanged, because OnAfterRecordOutput later
					// inserts exactly those rows.
					types.Add(record.RowType);

					// When the main row plus its extra rows cannot all be printed on the current
					// page, NextPage is set.
					if (!context.IsPrintAbleRow(types))
					{
						context.NextPage = true;
					}
					break;
				// Both total kinds get a copy of the record inserted with the RowKeiLine type.
				case SA800OutputEntity.DataKubunType.Key2Kei:
				case SA800OutputEntity.DataKubunType.SokoKei:
					// 線
					this.InsertRow(new SA800OutputEntity(record) { RowType = SA800RowType.RowKeiLine });
					break;
			}
		}

		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			// Excel出力では「改ページ時行出力」をしない
			if (context.OutputType == OutputType.Excel)
			{
				return;
			}
			BESA800Condition condition = (context.Header as List<BESA800Condition>)[0];
			SA800OutputEntity dataRow = context.Record as SA800OutputEntity;

			SA800OutputEntity.DataKubunType kubun = dataRow.DataKubun;
			switch (kubun)
			{
				case SA800OutputEntity.DataKubunType.Meisai:
					// 商品名２行目
					dataRow.AnyRowTypes.ForEach((string type) =>
						{
							// Each extra row is a copy of the detail record with its own row type,
							// inserted in the order it was added.
							this.InsertRow(new SA800OutputEntity(dataRow) { RowType = type });
						});

					// 行区分
					if (condition.RowMargin == 1)
					{
						// Only a RowMargin of 1 adds a blank row after each detail block.
						this.InsertRow(new SA800OutputEntity(dataRow) { RowType = SA800RowType.RowBlank });
					}
					break;
				case SA800OutputEntity.DataKubunType.Key2:
				case SA800OutputEntity.DataKubunType.Key2Kei:
					// 次が明細または区分１の場合スペースを開ける
					SA800OutputEntity nextRow = context.PeekNextRecord() as SA800OutputEntity;
					// PeekNextRecord gives null after the last record, so no trailing blank row is
					// added.
					if (nextRow != null &&
							(nextRow.DataKubun == SA800OutputEntity.DataKubunType.Meisai ||
							nextRow.DataKubun == SA800OutputEntity.DataKubunType.Key2))
					{
						this.InsertRow(new SA800OutputEntity(dataRow) { RowType = SA800RowType.RowBlank });
					}
					break;
			}
		}
	}
}
