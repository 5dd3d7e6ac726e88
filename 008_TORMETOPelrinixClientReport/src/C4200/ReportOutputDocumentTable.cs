/*
 * Picks the layout row name for each record of the tabular C4200 report from its DataKubun and the
 * first search condition, and expands CSV records into extra rows. When a record shows both
 * quantity and amount, printed output uses one combined row. CSV output instead sets a quantity
 * row as RowType and queues the matching amount row in AnyRowTypes, and OnAfterRecordOutput then
 * inserts one copy of the record for each queued name. The 3-line layouts are used only for
 * printed output, when Has3LineRow returns true for the condition.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.C4200
{
	class ReportOutputDocumentTable : C4200OutputDocumentBase
	{
		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			C4200OutputEntity dataRow;

			// Printed output inserts nothing here; in this class AnyRowTypes is filled only for
			// CSV, so CSV is the only case with rows to add.
			if (context.OutputType == TORMETO.BaseFramework.OutputType.CsvFile)
			{
				dataRow = context.Record as C4200OutputEntity;
				dataRow.AnyRowTypes.ForEach(
					type =>
					{
						this.InsertRow(
							new C4200OutputEntity(dataRow) { RowType = type });
					});
				return;
			}
		}

		protected override void SetRowType(DocumentContext context)
		{
			C4200OutputEntity dataRow = context.Record as C4200OutputEntity;
			// Requires the header to be a non-empty List<BEC4200Condition>; only its first
			// condition drives the layout choice.
			BEC4200Condition cond = (context.Header as List<BEC4200Condition>)[0];

			bool Is3LineRow = this.Has3LineRow(cond);

			// Both detail-layout flags require Key3 to be SyohinMei2, and IsSyohinMei2 is tested
			// first, so when both are set the SyohinMei2 layout wins.
			bool IsSyohinMei2 =
				cond.IsSyohinMei2 && cond.Key3 == KomokuID.SyohinMei2;

			bool IsKikaku =
				(cond.IsKikaku || cond.IsColor || cond.IsSize) && cond.Key3 == KomokuID.SyohinMei2;

			switch (dataRow.DataKubun)
			{
				// Each total case follows the same pattern. When quantity and amount are both
				// shown, printed output gets a Both row, or its 3Line variant when Is3LineRow is
				// set, while CSV gets a _Suryo row plus a queued _Kingaku row. Quantity only gives
				// _Suryo. Anything else, including InjiSuryo false while IsSuryo is true, gives
				// _Kingaku.
				case BEC4200.DataKubunType.KeyBreakMei1TotalOne:
					if (cond.InjiSuryo && cond.IsSuryo && cond.IsKingaku)
					{
						if (context.OutputType == TORMETO.BaseFramework.OutputType.CsvFile)
						{
							dataRow.RowType = "RowKey1Total_Suryo";
							dataRow.AnyRowTypes.Add("RowKey1Total_Kingaku");
						}
						else if (Is3LineRow)
						{
							dataRow.RowType = "RowKey1Total_3LineBoth";
						}
						else
						{
							dataRow.RowType = "RowKey1Total_Both";
						}
					}
					else if (cond.InjiSuryo && cond.IsSuryo && !cond.IsKingaku)
					{
						if (Is3LineRow && context.OutputType != TORMETO.BaseFramework.OutputType.CsvFile)
						{
							dataRow.RowType = "RowKey1Total_3LineSuryo";
						}
						else
						{
							dataRow.RowType = "RowKey1Total_Suryo";
						}
					}
					else
					{
						if (Is3LineRow && context.OutputType != TORMETO.BaseFramework.OutputType.CsvFile)
						{
							dataRow.RowType = "RowKey1Total_3LineKingaku";
						}
						else
						{
							dataRow.RowType = "RowKey1Total_Kingaku";
						}
					}
					break;
				// Key-1 break headers use the RowKey2 layouts, with the 3-line variant only for
				// non-CSV output.
				case BEC4200.DataKubunType.KeyBreakMei1:
					if (Is3LineRow && context.OutputType != TORMETO.BaseFramework.OutputType.CsvFile)
					{
						dataRow.RowType = "RowKey2_3Line";
					}
					else
					{
						dataRow.RowType = "RowKey2";
					}
					break;
				case BEC4200.DataKubunType.KeyBreakMei2TotalOne:
					if (cond.InjiSuryo && cond.IsSuryo && cond.IsKingaku)
					{
						if (context.OutputType == TORMETO.BaseFramework.OutputType.CsvFile)
						{
							dataRow.RowType = "RowKey2Total_Suryo";
							dataRow.AnyRowTypes.Add("RowKey2Total_Kingaku");
						}
						else if (Is3LineRow)
						{
							dataRow.RowType = "RowKey2Total_3LineBoth";
						}
						else
						{
							dataRow.RowType = "RowKey2Total_Both";
						}
					}
					else if (cond.InjiSuryo && cond.IsSuryo && !cond.IsKingaku)
					{
						if (Is3LineRow && context.OutputType != TORMETO.BaseFramework.OutputType.CsvFile)
						{
							dataRow.RowType = "RowKey2Total_3LineSuryo";
						}
						else
						{
							dataRow.RowType = "RowKey2Total_Suryo";
						}
					}
					else
					{
						if (Is3LineRow && context.OutputType != TORMETO.BaseFramework.OutputType.CsvFile)
						{
							dataRow.RowType = "RowKey2Total_3LineKingaku";
						}
						else
						{
							dataRow.RowType = "RowKey2Total_Kingaku";
						}
					}
					break;
				case BEC4200.DataKubunType.KikanTotalOne:
					if (cond.InjiSuryo && cond.IsSuryo && cond.IsKingaku)
					{
						if (context.OutputType == TORMETO.BaseFramework.OutputType.CsvFile)
						{
							dataRow.RowType = "RowKikanTotal_Suryo";
							dataRow.AnyRowTypes.Add("RowKikanTotal_Kingaku");
						}
						else if (Is3LineRow)
						{
							dataRow.RowType = "RowKikanTotal_3LineBoth";
						}
						else
						{
							dataRow.RowType = "RowKikanTotal_Both";
						}
					}
					else if (cond.InjiSuryo && cond.IsSuryo && !cond.IsKingaku)
					{
						if (Is3LineRow && context.OutputType != TORMETO.BaseFramework.OutputType.CsvFile)
						{
							dataRow.RowType = "RowKikanTotal_3LineSuryo";
						}
						else
						{
							dataRow.RowType = "RowKikanTotal_Suryo";
						}
					}
					else
					{
						if (Is3LineRow && context.OutputType != TORMETO.BaseFramework.OutputType.CsvFile)
						{
							dataRow.RowType = "RowKikanTotal_3LineKingaku";
						}
						else
						{
							dataRow.RowType = "RowKikanTotal_Kingaku";
						}
					}
					break;
				// Detail layouts are tried in this order: 3-line, SyohinMei2, Kikaku, then
				// default. CSV always uses the default _Suryo or _Kingaku names. For example, CSV
				// with InjiSuryo, IsSuryo and IsKingaku all set gives RowType RowDefault_Suryo and
				// AnyRowTypes [RowDefault_Kingaku], so the detail appears as two CSV rows.
				case BEC4200.DataKubunType.KikanMeisai:
				case BEC4200.DataKubunType.SetsuMeisai:
					if (cond.InjiSuryo && cond.IsSuryo && cond.IsKingaku)
					{
						if (context.OutputType == TORMETO.BaseFramework.OutputType.CsvFile)
						{
							dataRow.RowType = "RowDefault_Suryo";
							dataRow.AnyRowTypes.Add("RowDefault_Kingaku");
						}
						else if (Is3LineRow)
						{
							dataRow.RowType = "Row3Line_Both";
						}
						else if (IsSyohinMei2)
						{
							dataRow.RowType = "RowSyohinMei2_Both";
						}
						else if (IsKikaku)
						{
							dataRow.RowType = "RowKikakuKataban_Both";
						}
						else
						{
							dataRow.RowType = "RowDefault_Both";
						}
					}
					else if (cond.InjiSuryo && cond.IsSuryo && !cond.IsKingaku)
					{
						if (context.OutputType != TORMETO.BaseFramework.OutputType.CsvFile)
						{
							if (Is3LineRow)
							{
								dataRow.RowType = "Row3Line_Suryo";
							}
							else if (IsSyohinMei2)
							{
								dataRow.RowType = "RowSyohinMei2_Suryo";
							}
							else if (IsKikaku)
							{
								dataRow.RowType = "RowKikakuKataban_Suryo";
							}
							else
							{
								dataRow.RowType = "RowDefault_Suryo";
							}
						}
						else
						{
							dataRow.RowType = "RowDefault_Suryo";
						}
					}
					else
					{
						if (context.OutputType != TORMETO.BaseFramework.OutputType.CsvFile)
						{
							if (Is3LineRow)
							{
								dataRow.RowType = "Row3Line_Kingaku";
							}
							else if (IsSyohinMei2)
							{
								dataRow.RowType = "RowSyohinMei2_Kingaku";
							}
							else if (IsKikaku)
							{
								dataRow.RowType = "RowKikakuKataban_Kingaku";
							}
							else
							{
								dataRow.RowType = "RowDefault_Kingaku";
							}
						}
						else
						{
							dataRow.RowType = "RowDefault_Kingaku";
						}
					}
					break;
				// Other DataKubun values keep whatever RowType they already had.
				default:
					break;
			}
		}
	}
}
