/*
 * Formats the stock summary report records (BESA400) for three outputs: a paged print document, a
 * variant that also serves table output, and a text output. Each record is wrapped in
 * SA400OutputEntity, which copies the business entity's values and also carries the chosen row
 * template name and a list of extra row templates. The print document fills that list for each
 * detail row. It then uses the list to decide whether the whole group fits on the page, and
 * afterwards inserts those rows, blank spacer rows and ruled lines after the record. The other two
 * classes choose row templates, or adjust item values and number formats, from the first search
 * condition and the record's data kind.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;


namespace TORMETO.Pelrinix.Client.Report.SA400
{
    public class SA400OutputEntity : BESA400, IPelrinixBookMarkOutputEntity
    {
		/// <summary>
		/// Names of extra row templates to print under a detail row. SetMeisaiRowType fills it, and
		/// both record hooks read it.
		/// </summary>
		private readonly List<string> m_AnyRowTypes = new System.Collections.Generic.List<string>();

		public SA400OutputEntity(BESA400 target)
		{
			// Copies the source entity's values into this wrapper, so inserted copies print the
			// same data as the record they came from.
			target.CopyTo(this);
		}
        #region IPelrinixBookMarkOutputEntity メンバ

		/// <summary>
		/// The bookmark is keyed on the first key's code and name. The second bookmark name is
		/// always empty.
		/// </summary>
		public string BookMarkCode { get { return Key1Code; } }

		public string BookMarkMei1 { get { return Key1Mei; } }

		public string BookMarkMei2 { get { return string.Empty; } }

		#endregion

		public string Key2Title { get; set; }

		public string Key2KeiCaption { get; set; }

		public string Key1KeiCaption { get; set; }

		public string Key3CodeMei { get; set; }

		public string KikakuColorSize { get; set; }

		public string Key3CodeMei1 { get; set; }

		public string Key3CodeMei2 { get; set; }

		public string RowType { get; set; }

		internal List<string> AnyRowTypes { get { return this.m_AnyRowTypes; } }
    }

	class ReportOutputDocument : TORMETO.Pelrinix.Client.Report.SA400.SA400OutputDocumentBase
	{
		protected override void SetMeisaiRowType(DocumentContext context)
		{
			BESA400Condition cond = (context.Header as List<BESA400Condition>)[0];
			SA400OutputEntity dataRow = context.Record as SA400OutputEntity;
			// Product mode holds when stock management is off or the order is by stock. Extra rows
			// are added only in this mode, and only when the third key is the product.
			bool isSyohinMode = cond.SysInfo.ZaikoKanri == RevOnOffType.Off || cond.Order == PelrinixOrderType.Zaiko;

			if (isSyohinMode)
			{
				if (cond.Key3 == KomokuID.Syohin && this.HasSyohinMei2Row(cond, dataRow.SyohinMei2))
				{
					// 商品名２が入っている
					dataRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
				}
				if (isSyohinMode && cond.Key3 == KomokuID.Syohin && this.HasKikakuRow(cond, dataRow))
				{
					dataRow.AnyRowTypes.Add("RowDefault_Kikaku");
				}
			}
		}

		protected override void OnBeforeRecordOutput(DocumentContext context)
		{
			if (context.OutputType == OutputType.toTable)
			{
				return;
			}

			SA400OutputEntity dataRow = context.Record as SA400OutputEntity;

			if (dataRow.DataKubun == BESA400.DataKubunType.Meisai)
			{
				// Builds a new list, so adding the main RowType here does not put it into
				// AnyRowTypes. OnAfterRecordOutput replays that list as inserted rows, and the
				// main row would otherwise be printed again.
				List<string> printableRows = new List<string>(dataRow.AnyRowTypes);
				printableRows.Add(dataRow.RowType);

				// The check covers the main row and every extra row together, so a product's lines
				// are not split across a page break. If they do not fit, NextPage is set and
				// nothing is inserted here.
				if (!context.IsPrintAbleRow(printableRows))
				{
					//印字不可
					context.NextPage = true;
					return;
				}
			}
			else if (dataRow.DataKubun == BESA400.DataKubunType.Key2Kei)
			{
				// A ruled line is inserted after each category subtotal (InsertRow adds the row
				// after this one) so the total is set apart from the rows that follow. The
				// warehouse total gets none: the page breaks after it, and a line there would open
				// the next page under the previous warehouse's heading.
				InsertRow(new SA400OutputEntity(dataRow) { RowType = "RowKeiLine" });
			}
		}

		protected override void OnBeginItemPrint(DocumentContext context)
		{
			base.OnBeginItemPrint(context);

			if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
			{
				return;
			}

			if (context.Item.OutputClass == OutputClass.Value)
			{
				if (context.Item.Name == "Key3Title")
				{
					// 行ヘッダ項目- 集計対象文字列の編集
					string text = string.Empty;
					List<BESA400Condition> conditions = context.Header as List<BESA400Condition>;
					bool isSyohinMode = conditions[0].SysInfo.ZaikoKanri == RevOnOffType.Off || conditions[0].Order == PelrinixOrderType.Zaiko;
					if (isSyohinMode)
					{
						if (conditions[0].Key3 == KomokuID.Syohin)
						{
							// The product label gets 5 + 1 = 6 leading spaces.
							text = new string(' ', 5 + 1) + "商  品";
						}
						else
						{
							// The indent grows with the product category code width. For example,
							// SyohinKubunKeta 4 gives 2 + 4 = 6 spaces before the category name.
							// The warehouse label below uses SokoKeta the same way.
							text = new string(' ', 2 + conditions[0].SysInfo.SyohinKubunKeta) +
								KomokuEdit.EditBunruiId(conditions[0].Key3, conditions[0].SysInfo, true);
						}
					}
					else
					{
						text = new string(' ', 2 + conditions[0].SysInfo.SokoKeta) + "倉      庫";
					}
					context.Item.Value = text;
				}
				else if (context.Item.Name == "ZaikosuCaption2")
				{
					// 集計対象文字列の編集
					List<BESA400Condition> conditions = context.Header as List<BESA400Condition>;
					if (conditions[0].IsKariSyukaZansu)
					{
						// When IsKariSyukaZansu is set, the caption shows F as D+E. Otherwise it
						// shows F followed by three spaces.
						context.Item.Value = "F(D+E)";
					}
					else
					{
						context.Item.Value = "F   ";
					}
				}
			}
		}

		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			if (context.OutputType == OutputType.toTable)
			{
				return;
			}

			List<BESA400Condition> conds = context.Header as List<BESA400Condition>;
			SA400OutputEntity dataRow = context.Record as SA400OutputEntity;
			SA400OutputEntity nextDataRow = context.PeekNextRecord() as SA400OutputEntity;

			if (dataRow.DataKubun == BESA400.DataKubunType.Meisai)
			{
				// Each extra row is inserted as a copy of this record with only RowType changed,
				// so every template prints the same values.
				dataRow.AnyRowTypes.ForEach(delegate(string type)
				{
					InsertRow(new SA400OutputEntity(dataRow) { RowType = type });
				});

				// RowMargin 1 turns spacing on. A blank row goes only between two consecutive
				// detail rows, so none appears before a total or after the last record (next is
				// null).
				if (conds[0].RowMargin == 1)
				{
					// 0:なし 1:あり
					if (nextDataRow != null && nextDataRow.DataKubun == BESA400.DataKubunType.Meisai)
					{
						// 次が明細行   
						InsertRow(new SA400OutputEntity(dataRow) { RowType = "RowBlank" });
					}
				}
			}
			else if (dataRow.DataKubun == BESA400.DataKubunType.Key2 || dataRow.DataKubun == BESA400.DataKubunType.Key2Kei)
			{
				// After a Key2 heading or Key2 total, a blank row is inserted only when a detail
				// row or another Key2 heading follows. No blank row is added at the end of the
				// data.
				if (nextDataRow != null)
				{
					if (nextDataRow.DataKubun == BESA400.DataKubunType.Meisai ||
						nextDataRow.DataKubun == BESA400.DataKubunType.Key2)
					{
						// 空行
						InsertRow(new SA400OutputEntity(dataRow) { RowType = "RowBlank" });
					}
				}
			}
		}
	}

	class ReportOutputDocumentTable : TORMETO.Pelrinix.Client.Report.SA400.SA400OutputDocumentBase
	{
		protected override void SetRowType(DocumentContext context)
		{
			// Table output keeps the base class's row types unchanged.
			if (context.OutputType == OutputType.toTable)
			{
				base.SetRowType(context);
				return;
			}

			SA400OutputEntity dataRow = context.Record as SA400OutputEntity;
			BESA400Condition cond = (context.Header as List<BESA400Condition>)[0];
			// Three-line mode requires all of these: product mode, the third key is the product,
			// the second product name is on, and at least one of spec, color or size is on. In
			// that mode every row kind switches to its _3Line template.
			bool isSyohin3LineMode = (cond.SysInfo.ZaikoKanri == RevOnOffType.Off || cond.Order == PelrinixOrderType.Zaiko) &&
						cond.Key3 == KomokuID.Syohin &&
						cond.IsSyohinMei2 &&
						(cond.IsKikaku || cond.IsColor || cond.IsSize);

			// DataKubun values without a case keep whatever RowType they already have.
			switch (dataRow.DataKubun)
			{
				case BESA400.DataKubunType.Key2:
					dataRow.RowType = isSyohin3LineMode ? "RowKey2_3Line" : "RowKey2";
					break;
				// Detail rows are checked in this order: three-line mode, then stock management
				// ordered by Sagyo (always RowDefault), then spec/color/size, then the second name
				// alone. For example, product mode with Key3 Syohin, IsColor on and IsSyohinMei2
				// off gives RowKikakuKataban.
				case BESA400.DataKubunType.Meisai:
					// 明細行
					if (isSyohin3LineMode)
					{
						dataRow.RowType = "RowDefault_3Line";
					}
					else if (cond.SysInfo.ZaikoKanri == RevOnOffType.On && cond.Order == PelrinixOrderType.Sagyo)
					{
						// 作業区分であれば仕入先セルが次の行に進まないように空白項目を用意する
						dataRow.RowType = "RowDefault";
					}
					else if (cond.Key3 == KomokuID.Syohin && (cond.IsKikaku || cond.IsColor || cond.IsSize))
					{
						// 商品で規格が出力されたときは、規格明細行へ
						dataRow.RowType = "RowKikakuKataban";
					}
					else if (cond.Key3 == KomokuID.Syohin && cond.IsSyohinMei2)
					{
						dataRow.RowType = "RowSyohinMei2";
					}
					else
					{
						dataRow.RowType = "RowDefault";
					}
					break;
				case BESA400.DataKubunType.Key2Kei:
					dataRow.RowType = isSyohin3LineMode ? "RowKey2Kei_3Line" : "RowKey2Kei";
					break;
				case BESA400.DataKubunType.Key1Kei:
					dataRow.RowType = isSyohin3LineMode ? "RowKey1Kei_3Line" : "RowKey1Kei";
					break;
			}
		}

		protected override void OnBeginItemPrint(DocumentContext context)
		{
			base.OnBeginItemPrint(context);

			if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
			{
				return;
			}

			if (context.Item.OutputClass == OutputClass.Value)
			{
				if (context.Item.Name == "Key3Title")
				{
					// 行ヘッダ項目- 集計対象文字列の編集
					string text = string.Empty;
					List<BESA400Condition> conditions = context.Header as List<BESA400Condition>;
					bool isSyohinMode = conditions[0].SysInfo.ZaikoKanri == RevOnOffType.Off || conditions[0].Order == PelrinixOrderType.Zaiko;
					if (isSyohinMode)
					{
						if (conditions[0].Key3 == KomokuID.Syohin)
						{
							// Unlike the print document, labels here have no leading spaces
							// computed from code widths.
							text = "商      品";
						}
						else
						{
							text = KomokuEdit.EditBunruiId(conditions[0].Key3, conditions[0].SysInfo, true);
						}
					}
					else
					{
						text = "倉      庫";
					}
					context.Item.Value = text;
				}
				else if (context.Item.Name == "ZaikosuCaption2")
				{
					// 集計対象文字列の編集
					List<BESA400Condition> conditions = context.Header as List<BESA400Condition>;
					if (conditions[0].IsKariSyukaZansu)
					{
						context.Item.Value = "F(D+E)";
					}
					else
					{
						// Plain "F" with no trailing spaces, unlike the print caption.
						context.Item.Value = "F";
					}
				}
			}
		}
	}
	class ReportOutputDocumentText : TORMETO.OutputTools.OutputDocument
	{
		protected override void OnBeginItem(DocumentContext context)
		{
			// This class reads a single condition from ClientState, not the header list used by
			// the other two classes.
			BESA400Condition cond = context.ClientState as BESA400Condition;
			SA400OutputEntity dataRow = context.Record as SA400OutputEntity;
			// Stock mode here means stock management is on and the order is by stock, which is not
			// the same test as product mode.
			bool isZaikoMode = cond.SysInfo.ZaikoKanri == RevOnOffType.On && cond.Order == PelrinixOrderType.Zaiko;
			bool isKeiLine = dataRow.DataKubun == BESA400.DataKubunType.Key1Kei || dataRow.DataKubun == BESA400.DataKubunType.Key2Kei;

			if (!string.IsNullOrEmpty(context.Item.Name))
			{
				if (context.Item.Name == "Key1Code")
				{
					// With warehouse-item calculation in stock mode, the warehouse code is blanked
					// and the name is replaced by the fixed total label.
					if (isZaikoMode && cond.CalcType == SokoCalcType.SokoKoumoku)
					{
						// 倉庫コード
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "Key1Mei")
				{
					if (isZaikoMode && cond.CalcType == SokoCalcType.SokoKoumoku)
					{
						// 倉庫名
						context.Item.Value = "倉庫計";
					}
				}
				else if (context.Item.Name == "Key3Mei")
				{
					if (dataRow.DataKubun == BESA400.DataKubunType.Key2Kei)
					{
						// 大分類名
						context.Item.Value = "【" + StringTool.PadRightSpace(dataRow.Key2KeiCaption, 10) + "計】";
					}
					else if (dataRow.DataKubun == BESA400.DataKubunType.Key1Kei)
					{
						// 集計文字
						context.Item.Value = "【" + StringTool.PadRightSpace(dataRow.Key1KeiCaption, 10) + "計】";
					}
				}
				else if (context.Item.Name == "DataKubun")
				{
					// Cast to int so the text holds the numeric kind rather than the enum name.
					context.Item.Value = (int)dataRow.DataKubun;
				}
				else if (context.Item.Name == "KikakuKataban" || context.Item.Name == "Color" || context.Item.Name == "Size")
				{
					// In product mode, spec, color and size are cleared on total lines, which have
					// no single item to describe.
					if ((cond.SysInfo.ZaikoKanri == RevOnOffType.Off || cond.Order == PelrinixOrderType.Zaiko) && isKeiLine)
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "Nyukasu" || context.Item.Name == "Syukasu" || context.Item.Name == "Genpinsu" || context.Item.Name == "KariSyukasu" || context.Item.Name == "Zaikosu" || context.Item.Name == "KurikoshiZaiko" || context.Item.Name == "HachuZansu" || context.Item.Name == "JuchuZansu")
				{
					// 小数桁指定
					context.Item.Format = "{0:f" + dataRow.MaxSuryoKeta + "}";
				}
				else if (context.Item.Name == "HyokaTanka")
				{
					// Unit price prints only on detail rows, using TankaKeta decimals. On total
					// rows it is blanked.
					if (dataRow.DataKubun == BESA400.DataKubunType.Meisai)
					{
						context.Item.Format = "{0:f" + dataRow.TankaKeta + "}";
					}
					else
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "ZaikoKingaku")
				{
					// 金額
					context.Item.Format = "{0:0}";
				}
				else if (context.Item.Name == "ZaikoTsukisu")
				{
					// 在庫月数
					context.Item.Format = "{0:f1}";
				}
			}
		}
	}
}
