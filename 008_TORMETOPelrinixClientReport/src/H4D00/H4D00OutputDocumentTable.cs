/*
 * Gives each non-API H4D00 record one template name in RowType rather than a list of extra rows,
 * and falls back to the base for API output. Detail rows are chosen from per-record checks
 * (HasSyohinMei2Row, HasKikakuRow), while total rows are chosen from the first header condition's
 * flags and m_Gyosu. Each non-API SetAnyRowType call appends its row kind to AnyGyoTypes. At print
 * time, MultiCell items Gyo1 to Gyo4 read those entries by position through GetGyoKubun.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
	/// <summary>
	/// Excelによるマージ出力
	/// </summary>
	internal class H4D00OutputDocumentTable : H4D00OutputDocumentBase
	{
		private readonly int m_Gyosu;

		public H4D00OutputDocumentTable(int gyosu)
		{
			m_Gyosu = gyosu;
		}

		protected override void SetMeisaiRowType(DocumentContext context)
		{
			var header = context.Header as List<BEH4D00Condition>;
			var record = context.Record as H4D00OutputEntity;
			var condition = header[0];
			// Only a SyohinMei key leads to the SyohinMei2 and Kikaku variants. Any other key, or
			// API output, uses RowDefault.
			if (OutputType.API == context.OutputType || condition.Key2 != KomokuID.SyohinMei)
			{
				record.RowType = "RowDefault";
			}
			else if (HasSyohinMei2Row(condition, record.SyohinMei2) && HasKikakuRow(condition, record))
			{
				// 品名１行、規格１行表示
				record.RowType = "RowDefault_Syohin";
			}
			else if (HasSyohinMei2Row(condition, record.SyohinMei2))
			{
				record.RowType = "RowSyohinMei2";
			}
			else if (HasKikakuRow(condition, record))
			{
				record.RowType = "RowKikakuKataban";
			}
			else
			{
				record.RowType = "RowDefault";
			}
		}

		protected override void SetAnyRowType(DocumentContext context, BEH4D00.GyoKubunType gyoKubun)
		{
			if (OutputType.API == context.OutputType)
			{
				base.SetAnyRowType(context, gyoKubun);
				return;
			}

			var outputEntity = context.Record as H4D00OutputEntity;
			var header = context.Header as List<BEH4D00Condition>;

			var condition = header[0];
			// True only for a SyohinMei key with IsSyohinMei2 and at least one of IsKikaku,
			// IsColor or IsSize.
			var hasSyohinMei2 = condition.Key2 == KomokuID.SyohinMei && condition.IsSyohinMei2 && (condition.IsKikaku || condition.IsColor || condition.IsSize);
			// For example, m_Gyosu 2 with hasSyohinMei2 gives oneRow true and the "_Syohin"
			// totals. m_Gyosu 3 gives plain totals.
			var oneRow = m_Gyosu <= 2 & hasSyohinMei2;
			switch (outputEntity.DataKubun)
			{
				//単品合計
				case BEH4D00.DataKubunType.Tanpin:
				case BEH4D00.DataKubunType.Tanpin_ChuKei:
					if (hasSyohinMei2)
					{
						outputEntity.RowType = "RowDefault_Syohin";
					}
					else if (condition.Key2 == KomokuID.SyohinMei && (condition.IsKikaku || condition.IsColor || condition.IsSize))
					{
						outputEntity.RowType = "RowKikakuKataban";
					}
					else if (condition.Key2 == KomokuID.SyohinMei && condition.IsSyohinMei2)
					{
						outputEntity.RowType = "RowSyohinMei2";
					}
					else
					{
						outputEntity.RowType = "RowDefault";
					}
					break;
				//キー１計
				case BEH4D00.DataKubunType.Key1_Kei:
					outputEntity.RowType = !oneRow
						? "RowKey1Total"
						: "RowKey1Total_Syohin";
					break;
				//期間計
				case BEH4D00.DataKubunType.Kikan_Kei:
					outputEntity.RowType = !oneRow
						? "RowKikanTotal"
						: "RowKikanTotal_Syohin";
					break;
			}
			// Appended for every DataKubun, including ones that match no case, so entry n feeds
			// the Gyo item read at index n.
			outputEntity.AnyGyoTypes.Add(gyoKubun);
		}

		protected override void OnBeginItemPrint(DocumentContext context)
		{
			base.OnBeginItemPrint(context);

			// Gyo項目を印刷した段数を保持する
			if (context.Item.OutputClass == OutputClass.MultiCell && context.Item.Name.Contains("Gyo"))
			{
				var outputEntity = context.Record as H4D00OutputEntity;
				// The column is resolved from ColumnName here, while the item Name selects the Gyo
				// slot.
				int startRetsuNo = GetRetsuNo(outputEntity, context.Item.ColumnName);
				SetGyoData(context, DataHelper.GetData(outputEntity, startRetsuNo));
			}
		}

		private void SetGyoData(DocumentContext context, BEH4D00Data data)
		{
			if (null == data)
				return;

			var outputEntity = context.Record as H4D00OutputEntity;
			if ("Gyo1" == context.Item.Name)
			{
				// With m_Gyosu 1, Gyo1 stays empty and Gyo2 takes index 0. Otherwise Gyo1 through
				// Gyo4 take indexes 0 to 3.
				if (m_Gyosu > 1)
					SetValue(context, data, GetGyoKubun(outputEntity, 0));
			}
			else if ("Gyo2" == context.Item.Name)
			{
				if (1 == m_Gyosu)
					SetValue(context, data, GetGyoKubun(outputEntity, 0));
				else
					SetValue(context, data, GetGyoKubun(outputEntity, 1));
			}
			else if ("Gyo3" == context.Item.Name)
			{
				// 3、4行目は値が入っていない場合がある
				SetValue(context, data, GetGyoKubun(outputEntity, 2));
			}
			else if ("Gyo4" == context.Item.Name)
			{
				SetValue(context, data, GetGyoKubun(outputEntity, 3));
			}
		}

		private BEH4D00.GyoKubunType GetGyoKubun(H4D00OutputEntity outputEntity, int dan)
		{
			if (null == outputEntity)
				return BEH4D00.GyoKubunType.Default;

			// An index outside AnyGyoTypes falls back to Default, so Gyo3 and Gyo4 print as
			// Default when fewer row kinds were recorded.
			if (0 > dan || dan >= outputEntity.AnyGyoTypes.Count)
				return BEH4D00.GyoKubunType.Default;

			return outputEntity.AnyGyoTypes[dan];
		}
	}
}
