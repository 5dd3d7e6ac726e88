/*
 * Tabular SA800 document that replaces the base row-type choice. It uses three-line variants when
 * the second name line and at least one of kikaku, color or size are selected, and the output is
 * not Excel. It clears AnyRowTypes and never calls SetMeisaiRowType, so records carry no extra row
 * types.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
	internal class ReportOutputDocumentTable : SA800OutputDocumentBase
	{
		protected override void SetRowType(DocumentContext context)
		{
			SA800OutputEntity record = context.Record as SA800OutputEntity;

			BESA800Condition condition = (context.Header as List<BESA800Condition>)[0];
			// Example: IsSyohinMei2 with IsSize in print output gives true, while the same
			// settings in Excel output give false.
			bool is3Line = condition.IsSyohinMei2 &&
				(condition.IsKikaku || condition.IsColor || condition.IsSize) &&
				context.OutputType != OutputType.Excel;

			// Cleared on every call, so no extra row types from an earlier pass stay on the
			// record.
			record.AnyRowTypes.Clear();

			SA800OutputEntity.DataKubunType kubun = record.DataKubun;
			switch (kubun)
			{
				case SA800OutputEntity.DataKubunType.Key2:
					record.RowType = is3Line ? SA800RowType.RowKey2_3Line : SA800RowType.RowKey2;
					break;
				case SA800OutputEntity.DataKubunType.Key2Kei:
					record.RowType = is3Line ? SA800RowType.RowKey2Kei_3Line : SA800RowType.RowKey2Kei;
					break;
				case SA800OutputEntity.DataKubunType.Meisai:
					// Detail rows: Excel always uses RowDefault. Otherwise three-line comes first,
					// then the second name line alone, then kikaku, color or size alone, and
					// finally RowDefault.
					if (context.OutputType == OutputType.Excel)
					{
						// Excel出力はデフォルト行で出力
						record.RowType = SA800RowType.RowDefault;
					}
					else if (is3Line)
					{
						// ヨコに収まらない場合は３行
						record.RowType = SA800RowType.RowDefault_3Line;
					}
					else if (condition.IsSyohinMei2)
					{
						record.RowType = SA800RowType.RowDefault_SyohinMei2;
					}
					else if (condition.IsKikaku || condition.IsColor || condition.IsSize)
					{
						record.RowType = SA800RowType.RowDefault_Kikaku;
					}
					else
					{
						record.RowType = SA800RowType.RowDefault;
					}
					break;
				case SA800OutputEntity.DataKubunType.SokoKei:
					// 倉庫計
					record.RowType = is3Line ? SA800RowType.RowSokoKei_3Line : SA800RowType.RowSokoKei;
					break;
			}
		}
	}
}
