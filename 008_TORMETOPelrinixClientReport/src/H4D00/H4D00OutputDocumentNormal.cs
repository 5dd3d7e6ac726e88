/*
 * Lays out the non-API rows of each H4D00 record by appending template row names to AnyRowTypes
 * and row kinds to AnyGyoTypes, based on the record's DataKubun, the Key2 of the first header
 * condition and the m_Gyosu count given at construction; for API output it uses the base
 * behaviour. SetAnyRowType runs once per row kind. The first call only fills GyoKubun, and later
 * calls add the extra rows. Around output, a "RowTotalLine" entity is inserted for Key1_Kei and
 * Kikan_Kei records, and a "RowBlank" entity between consecutive Tanpin or Tanpin_ChuKei records.
 * OnBeginItemPrint fills MultiCell items named with "Data" from the matching column data, using
 * the record's GyoKubun.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
	/// <summary>
	/// Excelによるマージ出力
	/// </summary>
	internal class H4D00OutputDocumentNormal : H4D00OutputDocumentBase
	{
		/// <summary>
		/// Picks the SyohinMei layout branch in SetAnyRowType: 1, 2, or 3 and above. Zero or
		/// negative adds no row for that key.
		/// </summary>
		private readonly int m_Gyosu;

		public H4D00OutputDocumentNormal(int gyosu)
		{
			m_Gyosu = gyosu;
		}

		protected override void SetAnyRowTypes(DocumentContext context)
		{
			base.SetAnyRowTypes(context);

			if (OutputType.API == context.OutputType)
				return;

			var header = context.Header as List<BEH4D00Condition>;
			var outputEntity = context.Record as H4D00OutputEntity;
			// Only the first header condition is consulted.
			var condition = header[0];
			// Runs after the base has filled the lists, so the dummy row is added only when the
			// base added no row type.
			if (condition.Key2 == KomokuID.TokuisakiMei2 && outputEntity.AnyRowTypes.Count == 0)
			{
				// 前行処理がないと明細が表示されないため、
				// 得意先名２では、明細を表示しないが、ダミーの明細行を表示する
				outputEntity.AnyGyoTypes.Add(BEH4D00.GyoKubunType.Default);
				outputEntity.AnyRowTypes.Add("RowDefault_Key2Mei2");
			}
		}

		protected override void SetAnyRowType(DocumentContext context, BEH4D00.GyoKubunType gyoKubun)
		{
			if (OutputType.API == context.OutputType)
			{
				base.SetAnyRowType(context, gyoKubun);
				return;
			}

			var header = context.Header as List<BEH4D00Condition>;
			var outputEntity = context.Record as H4D00OutputEntity;
			var condition = header[0];

			if (outputEntity.DataKubun == BEH4D00.DataKubunType.Tanpin
				|| outputEntity.DataKubun == BEH4D00.DataKubunType.Tanpin_ChuKei)
			{
				// Set before the GyoKubun check, so every Tanpin-kind call overwrites RowType with
				// the same value.
				outputEntity.RowType = "RowDefault_Key2Mei1";
			}

			// The first row kind is kept in GyoKubun, and only later ones go to the lists. For
			// calls with A, B and C, GyoKubun is A and AnyGyoTypes gains B and C, plus any padding
			// Default entries.
			if (outputEntity.GyoKubun == BEH4D00.GyoKubunType.Default)
			{
				outputEntity.GyoKubun = gyoKubun;
			}
			else
			{
				outputEntity.AnyGyoTypes.Add(gyoKubun);
				if (outputEntity.DataKubun == BEH4D00.DataKubunType.Tanpin_ChuKei
					|| outputEntity.DataKubun == BEH4D00.DataKubunType.Tanpin)
				{
					//単品合計
					bool hasKikaku = HasKikakuRow(condition, outputEntity);
					var hasSyohin = HasSyohinMei2Row(condition, outputEntity.SyohinMei2);
					if (condition.Key2 == KomokuID.SyohinMei)
					{
						// With m_Gyosu 1, one call can add both rows. An extra Default row kind
						// keeps AnyGyoTypes in step with the two rows.
						if (m_Gyosu == 1)
						{
							if (hasSyohin)
							{
								outputEntity.AnyRowTypes.Add("RowSyohinMei2");
							}
							// 規格・型番・色・サイズ
							if (hasKikaku)
							{
								outputEntity.AnyRowTypes.Add("RowKikakuKataban");
							}
							if (hasSyohin & hasKikaku)
							{
								// 単品合計では、左側の行と右側のテーブルで行を同じにする
								outputEntity.AnyGyoTypes.Add(BEH4D00.GyoKubunType.Default);
							}
						}
						else if (m_Gyosu == 2)
						{
							// 品名２行、規格２行
							if (hasSyohin)
							{
								// With m_Gyosu 2, exactly one of the four flag combinations
								// applies. Only the both-true case adds two rows and a padding
								// Default.
								if (hasKikaku)
								{
									outputEntity.AnyRowTypes.Add("RowSyohinMei2");
									outputEntity.AnyRowTypes.Add("RowKikakuKataban");
									// 単品合計では、左側の行と右側のテーブルで行を同じにする
									outputEntity.AnyGyoTypes.Add(BEH4D00.GyoKubunType.Default);
								}
							}
							if (hasSyohin && !hasKikaku)
							{
								outputEntity.AnyRowTypes.Add("RowSyohinMei2");
							}
							if (!hasSyohin && hasKikaku)
							{
								outputEntity.AnyRowTypes.Add("RowKikakuKataban");
							}
							if (!hasSyohin && !hasKikaku)
							{
								outputEntity.AnyRowTypes.Add("RowDefault");
							}
						}
						else if (m_Gyosu >= 3)
						{
							// 品名２行、規格２行
							if (hasSyohin)
							{
								// With m_Gyosu 3 or more, each call adds exactly one row, and the
								// current row count sets its position. With both flags, the first
								// extra call adds RowSyohinMei2, the second RowKikakuKataban, and
								// any later call RowDefault.
								if (hasKikaku)
								{
									// 単品合計では、左側の行と右側のテーブルで行を同じにする
									if (outputEntity.AnyRowTypes.Count == 0)
									{
										outputEntity.AnyRowTypes.Add("RowSyohinMei2");
									}
									else if (outputEntity.AnyRowTypes.Count == 1)
									{
										outputEntity.AnyRowTypes.Add("RowKikakuKataban");
									}
									else
									{
										outputEntity.AnyRowTypes.Add("RowDefault");
									}
								}
							}
							if (!hasSyohin && !hasKikaku)
							{
								outputEntity.AnyRowTypes.Add("RowDefault");
							}
							// This is the only-SyohinMei2 case. The first extra row shows it and
							// later rows are RowDefault.
							if (hasSyohin && !hasKikaku)
							{
								if (outputEntity.AnyRowTypes.Count == 0)
								{
									outputEntity.AnyRowTypes.Add("RowSyohinMei2");
								}
								else
								{
									outputEntity.AnyRowTypes.Add("RowDefault");
								}
							}
							if (!hasSyohin)
							{
								if (hasKikaku)
								{
									if (outputEntity.AnyRowTypes.Count == 0)
									{
										outputEntity.AnyRowTypes.Add("RowKikakuKataban");
									}
									else
									{
										outputEntity.AnyRowTypes.Add("RowDefault");
									}
								}
							}
						}
					}
					else
					{
						// For a TokuisakiMei2 key, the Key2Mei2 row is used only while no row type
						// exists yet.
						if (condition.Key2 == KomokuID.TokuisakiMei2
							&& !outputEntity.AnyRowTypes.Any())
						{
							outputEntity.AnyRowTypes.Add("RowDefault_Key2Mei2");
						}
						else
						{
							outputEntity.AnyRowTypes.Add("RowDefault");
						}
					}

				}
				else if (outputEntity.DataKubun == BEH4D00.DataKubunType.Key1_Kei)
				{
					// Total records get their own row type, and a separator line is inserted
					// before them in OnBeforeRecordOutput.
					outputEntity.AnyRowTypes.Add("RowKey1Total2");
				}
				else if (outputEntity.DataKubun == BEH4D00.DataKubunType.Kikan_Kei)
				{
					outputEntity.AnyRowTypes.Add("RowKikanTotal2");
				}
			}
		}

		protected override void OnBeginItemPrint(DocumentContext context)
		{
			base.OnBeginItemPrint(context);

			// Data項目を印刷した段数を保持する
			if (context.Item.OutputClass == OutputClass.MultiCell && context.Item.Name.Contains("Data"))
			{
				var outputEntity = context.Record as H4D00OutputEntity;
				// The column is resolved from the item name, and DataHelper returns that column's
				// data for this record.
				var startRetsuNo = GetRetsuNo(outputEntity, context.Item.Name);
				var data = DataHelper.GetData(outputEntity, startRetsuNo);
				SetValue(context, data, outputEntity.GyoKubun);
			}
		}

		protected override void OnBeforeRecordOutput(DocumentContext context)
		{
			var outputEntity = context.Record as H4D00OutputEntity;
			if (OutputType.API != context.OutputType)
			{
				if (outputEntity.DataKubun == BEH4D00.DataKubunType.Key1_Kei
					|| outputEntity.DataKubun == BEH4D00.DataKubunType.Kikan_Kei)
				{
					// The inserted entity is built from the current record but rendered with the
					// line template.
					InsertRow(new H4D00OutputEntity(outputEntity) { RowType = "RowTotalLine" });
				}
			}
		}

		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			base.OnAfterRecordOutput(context);

			if (OutputType.API == context.OutputType)
				return;

			var header = context.Header as List<BEH4D00Condition>;
			var outputEntity = context.Record as H4D00OutputEntity;
			var condition = header[0];
			// 単品合計のキー１まで出力した直後
			if (outputEntity.DataKubun == BEH4D00.DataKubunType.Tanpin_ChuKei
				|| outputEntity.DataKubun == BEH4D00.DataKubunType.Tanpin)
			{
				// With m_Gyosu 1 and a TokuisakiMei2 key, no blank separator is inserted.
				if (condition.Key2 == KomokuID.TokuisakiMei2 && m_Gyosu == 1)
				{
					return;
				}
				else if (condition.Key2 == KomokuID.SyohinMei && m_Gyosu == 1)
				{
					// With m_Gyosu 1, an extra row already separates the records, so no blank row
					// is added.
					if (outputEntity.AnyRowTypes.Contains("RowSyohinMei2")
						|| outputEntity.AnyRowTypes.Contains("RowKikakuKataban"))
					{
						return;
					}
				}

				//次のタグを確認して挿入を判断する
				var nextOutputEntity = context.PeekNextRecord() as H4D00OutputEntity;
				// At the last record, PeekNextRecord yields nothing and no blank row follows.
				if (null != nextOutputEntity)
				{
					if (nextOutputEntity.DataKubun == BEH4D00.DataKubunType.Tanpin
						|| nextOutputEntity.DataKubun == BEH4D00.DataKubunType.Tanpin_ChuKei)
					{
						// A blank row goes only between two Tanpin-kind records. A following total
						// or other record gets none.
						InsertRow(new H4D00OutputEntity(outputEntity) { RowType = "RowBlank" });
						return;
					}
				}
			}
		}
	}
}
