/*
 * Fills in the cells of the H2400 report as the base class walks through pages, records and items
 * via the overridden hooks. It also sets sheet names and row types, inserts blank spacer rows and
 * decides page breaks, judging from the current record, its neighbours and the header conditions.
 * Every header access reads only the first BEH2400Condition in the list, and a missing or empty
 * list throws. The Common and Print item hooks read records as H2400OutputEntity, while the Excel
 * hook reads them as BEH2400. Excel output never gets spacer rows or page breaks.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H2400
{
	/// <summary>
	/// 
	/// </summary>
	internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BEH2400Condition>
	{
		/// <summary>
		/// 
		/// </summary>
		private readonly OutputConditionEx m_OutputCondition;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="outputCondition"></param>
		public ReportOutputDocument(OutputConditionEx outputCondition)
		{
			// Only OtherOutputCondition.IsTabular is read from this later, to turn off the spacer
			// rows.
			this.m_OutputCondition = outputCondition;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginPage(DocumentContext context)
		{
			base.OnBeginPage(context);

			if (context.OutputType == OutputType.Excel)
			{
				// The name is reset on every page before the suffix is added, so suffixes never
				// pile up; Key3 equal to 品番 chooses the first suffix and any other Key3 chooses
				// the second.
				context.SheetName = "見積一覧表";
				// The direct cast throws unless Header is a List<BEH2400Condition>, and indexing
				// throws if the list is empty.
				if (((List<BEH2400Condition>)context.Header)[0].Key3 == KomokuID.品番)
				{
					context.SheetName += "(見積日別一覧)";
				}
				else
				{
					context.SheetName += "(得意先別一覧)";
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="context"></param>
		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			// Blank spacer rows are only added to non-Excel output that is not tabular.
			if (context.OutputType == OutputType.Excel || this.m_OutputCondition.OtherOutputCondition.IsTabular)
			{
				return;
			}

			H2400OutputEntity current = (H2400OutputEntity)context.Record;
			// next is null on the last record, so nothing is inserted after the final row.
			H2400OutputEntity next = context.PeekNextRecord() as H2400OutputEntity;

			if (current.DataKubun == BEH2400.DataKubunType.Key2Total && next != null)
			{
				// A Key2Total followed by a new Key2 header or a detail row gets a blank row
				// copied from current with RowType "RowBlank"; a Key2Total followed by another
				// total gets none.
				if (next.DataKubun == BEH2400.DataKubunType.Key2 || next.DataKubun == BEH2400.DataKubunType.Default)
				{
					this.InsertRow(new H2400OutputEntity(current) { RowType = "RowBlank" });
				}
			}

			// A Key3Total gets a blank row only when a detail row follows; it gets none before
			// another total or a Key2 header.
			if (current.DataKubun == BEH2400.DataKubunType.Key3Total
				&& next != null && next.DataKubun == BEH2400.DataKubunType.Default)
			{
				this.InsertRow(new H2400OutputEntity(current) { RowType = "RowBlank" });
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginItemCommon(DocumentContext context)
		{
			// Nameless items keep whatever value they already have.
			if (string.IsNullOrEmpty(context.Item.Name))
			{
				return;
			}
			List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
			H2400OutputEntity current = (H2400OutputEntity)context.Record;
			context.PeekPreviousRecord();

			if (context.Item.OutputClass == OutputClass.File)
			{
				if (context.Item.Name == "Title")
				{
					context.Item.Value = cond[0].Title;
				}
				else if (context.Item.Name == "Key1Title")
				{
					// When Key1 is Empty the Key1Title item is left unchanged.
					if (cond[0].Key1 != KomokuID.Empty)
					{
						string bunrui = KomokuEdit.EditBunruiId(cond[0].Key1, cond[0].SysInfo, true);
						string cord = string.Empty;

						// 部門グループコード
						if (cond[0].Key1 == KomokuID.部門グループ)
						{
							// 部門グループ codes are formatted from BumonKeta, and every other key goes
							// through EditCode with the key and SysInfo.
							cord = KomokuEdit.EditFormBumonGroupCode(cond[0].SysInfo.BumonKeta, current.Key1Code, current.Key1Mei1);
						}
						else
						{
							cord = KomokuEdit.EditCode(cond[0].Key1, cond[0].SysInfo, current.Key1Code, current.Key1Mei1);
						}

						// The result is the key caption, a full-width colon, then the formatted
						// code and name taken from the current record.
						context.Item.Value = bunrui + "：" + cord;
					}
				}
				else if (context.Item.Name == "Key3Title")
				{
					context.Item.Value = KomokuEdit.EditBunruiId(cond[0].Key3, cond[0].SysInfo, true);
				}
				else if (context.Item.Name == "TitleOther")
				{
					// The period text is built from CalcDateFrom and CalcDateTo using the Nengo
					// setting.
					string str = KomokuEdit.EditDateFromTo(cond[0].SysInfo.Nengo, cond[0].CalcDateFrom, cond[0].CalcDateTo);

					context.Item.Value = str;
				}
			}


			if (context.Item.OutputClass == OutputClass.PrintSpec)
			{
				if (context.Item.Name == "Key2Title")
				{
					// The Key2 header gets "■" followed by the code and name; an Empty Key2 leaves
					// the item as it is.
					if (cond[0].Key2 != KomokuID.Empty)
					{
						// 部門グループコード
						if (cond[0].Key2 == KomokuID.部門グループ)
						{
							context.Item.Value = "■" + KomokuEdit.EditFormBumonGroupCode(cond[0].SysInfo.BumonKeta, current.Key2Code, current.Key2Mei1);
						}
						else
						{
							context.Item.Value = "■" + KomokuEdit.EditCode(cond[0].Key2, cond[0].SysInfo, current.Key2Code, current.Key2Mei1);
						}
					}
				}
				else if (context.Item.Name == "Key3TotalCaption")
				{
					context.Item.Value = KomokuEdit.EditBunruiId(cond[0].Key3, cond[0].SysInfo, true);
				}
				else if (context.Item.Name == "Key2TotalCaption")
				{
					context.Item.Value = KomokuEdit.EditBunruiId(cond[0].Key2, cond[0].SysInfo, true);
				}
				else if (context.Item.Name == "Key1TotalCaption")
				{
					context.Item.Value = KomokuEdit.EditBunruiId(cond[0].Key1, cond[0].SysInfo, true);
				}

				else if (context.Item.Value == null)
				{
					// プロパティからの対象項目データの取得
					MemberInfo mi = typeof(H2400OutputEntity).GetProperty(context.Item.Name);
					// Any other PrintSpec item that still has no value is read by reflection from
					// the public property of the same name on the record; when no such property
					// exists the value stays null. UseMinusColor is set only on these reflected
					// values.
					if (mi != null)
					{
						context.Item.Value = ((PropertyInfo)mi).GetValue(current, null);
						context.Item.UseMinusColor = true;
					}
				}
			}
		}

		/// <summary>
		/// Print-only item hook that blanks values repeated from the previous detail row and picks
		/// the Keteibi date format from KeteiMark.
		/// </summary>
		protected override void OnBeginItemPrint(DocumentContext context)
		{
			List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
			H2400OutputEntity current = (H2400OutputEntity)context.Record;
			H2400OutputEntity prev = context.PeekPreviousRecord() as H2400OutputEntity;
			if (prev == null)
			{
				// When there is no previous record, prev becomes an entity built from a new
				// BEH2400, so the comparisons below never dereference null.
				prev = new H2400OutputEntity(new BEH2400());
			}

			if (context.Item.OutputClass == OutputClass.PrintSpec)
			{
				if (context.Item.Name == "Key3CodeMei1" || context.Item.Name == "Key3Mei2")
				{
					// This is the width of the code column; for example, a TokuisakiKeta of 6
					// gives 8. Each text is passed to GetDisplayDigitText with
					// TorihikisakiDisplayDigits plus this width.
					int print_digits = cond[0].SysInfo.TokuisakiKeta + 2;
					// In customer grouping, a detail row with the same customer as the previous
					// detail row does not repeat the code and name, except on the first record of
					// a page. The exception is an all-zero
					// customer code: its name is still printed, indented past the code column.
					if (cond[0].Key3 == KomokuID.得意先 && prev.DataKubun == BEH2400.DataKubunType.Default
						&& prev.TokuisakiCode == current.TokuisakiCode && !context.PageFirstRecord)
					{
                        // The all-zero code is built to the configured length; for example, a
                        // TokuisakiKeta of 6 compares against "000000".
                        if (current.TokuisakiCode == new string('0', cond[0].SysInfo.TokuisakiKeta))
                        {
							if (context.Item.Name == "Key3CodeMei1")
							{
								// Mei1 is indented by print_digits spaces and Mei2 by four more,
								// the same offset that the non-repeated Mei2 line uses below.
								context.Item.Value = KomokuEdit.GetDisplayDigitText(new string(' ', print_digits) + current.TokuisakiMei1, cond[0].TorihikisakiDisplayDigits + print_digits);
							}
							else
							{
								context.Item.Value = KomokuEdit.GetDisplayDigitText(new string(' ', print_digits + 4) + current.TokuisakiMei2, cond[0].TorihikisakiDisplayDigits + print_digits);
							}
						}
                        else
                        {
							// Both Format and Value are cleared so that a repeated code and name
							// print as empty.
							context.Item.Format = "";
							context.Item.Value = "";
						}

						return;
					}

					if (context.Item.Name == "Key3CodeMei1")
					{
						// The code is always formatted as a 得意先 code, whatever Key3 is.
						string val = KomokuEdit.EditCode(KomokuID.得意先, cond[0].SysInfo, current.TokuisakiCode, current.TokuisakiMei1);
						context.Item.Value = KomokuEdit.GetDisplayDigitText(val, cond[0].TorihikisakiDisplayDigits + print_digits);
					}
					else
					{
						string val = new string(' ', print_digits + 4) + current.TokuisakiMei2;
						context.Item.Value = KomokuEdit.GetDisplayDigitText(val, cond[0].TorihikisakiDisplayDigits + print_digits);
					}
				}
				else if (context.Item.Name == "Mitsumoribi")
				{
					// Under a 品番 Key3, a Mitsumoribi equal to the previous detail row's date is
					// blanked, except on the first record of a page.
					if (cond[0].Key3 == KomokuID.品番 && prev.DataKubun == BEH2400.DataKubunType.Default 
						&& prev.Mitsumoribi == current.Mitsumoribi && !context.PageFirstRecord)
					{
						context.Item.Value = null;
					}
					else
					{
						context.Item.Value = current.Mitsumoribi;
					}
				}
				else if (context.Item.Name == "Keteibi")
				{
					// Each format holds two patterns separated by "|", and Ketei and KeteiMihenpin
					// add a trailing mark; any other KeteiMark keeps the item's existing Format.
					switch (current.KeteiMark)
					{
						case PledgeType.KeteiMihenpin:
							context.Item.Format = "yy/2M/2d×|yyyy/2M/2d×";
							break;
						case PledgeType.Ketei:
							context.Item.Format = "yy/2M/2d○|yyyy/2M/2d○";
							break;
						case PledgeType.Mikettei:
							context.Item.Format = "yy/2M/2d|yyyy/2M/2d";
							break;
					}
					context.Item.Value = current.Keteibi;
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginItemExcel(DocumentContext context)
		{ 
			// 共通項目
			if (context.Item.OutputClass == OutputClass.File)
			{
				// Header captions for each key use kubun 0 for the code column, 1 for Mei1 and 2
				// for Mei2; the caption from EditBunruiId is trimmed of trailing spaces before the
				// suffix is added.
				if (context.Item.Name == "Key1CodeCaption")
				{
					List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
					string str = KomokuEdit.EditBunruiId(cond[0].Key1, cond[0].SysInfo, true).TrimEnd();
					context.Item.Value = SetExcelKeyCaption(str, cond[0].Key1, 0);
				}
				else if (context.Item.Name == "Key1Mei1Caption")
				{
					List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
					string str = KomokuEdit.EditBunruiId(cond[0].Key1, cond[0].SysInfo, true).TrimEnd();
					context.Item.Value = SetExcelKeyCaption(str, cond[0].Key1, 1);
				}
				else if (context.Item.Name == "Key1Mei2Caption")
				{
					List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
					string str = KomokuEdit.EditBunruiId(cond[0].Key1, cond[0].SysInfo, true).TrimEnd();
					context.Item.Value = SetExcelKeyCaption(str, cond[0].Key1, 2);
				}
				// This starts a new if rather than an else-if, but the item names differ, so at
				// most one branch matches.
				if (context.Item.Name == "Key2CodeCaption")
				{
					List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
					string str = KomokuEdit.EditBunruiId(cond[0].Key2, cond[0].SysInfo, true).TrimEnd();
					context.Item.Value = SetExcelKeyCaption(str, cond[0].Key2, 0);
				}
				else if (context.Item.Name == "Key2Mei1Caption")
				{
					List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
					string str = KomokuEdit.EditBunruiId(cond[0].Key2, cond[0].SysInfo, true).TrimEnd();
					context.Item.Value = SetExcelKeyCaption(str, cond[0].Key2, 1);
				}
				else if (context.Item.Name == "Key2Mei2Caption")
				{
					List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
					string str = KomokuEdit.EditBunruiId(cond[0].Key2, cond[0].SysInfo, true).TrimEnd();
					context.Item.Value = SetExcelKeyCaption(str, cond[0].Key2, 2);
				}
				if (context.Item.Name == "Key3CodeCaption")
				{
					List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
					string str = KomokuEdit.EditBunruiId(cond[0].Key3, cond[0].SysInfo, true).TrimEnd();
					context.Item.Value = SetExcelKeyCaption(str, cond[0].Key3, 0);
				}
				else if (context.Item.Name == "Key3Mei1Caption")
				{
					List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
					string str = KomokuEdit.EditBunruiId(cond[0].Key3, cond[0].SysInfo, true).TrimEnd();
					context.Item.Value = SetExcelKeyCaption(str, cond[0].Key3, 1);
				}
				else if (context.Item.Name == "Key3Mei2Caption")
				{
					List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
					string str = KomokuEdit.EditBunruiId(cond[0].Key3, cond[0].SysInfo, true).TrimEnd();
					context.Item.Value = SetExcelKeyCaption(str, cond[0].Key3, 2);
				}
			}

			// 印刷形式別項目
			if (context.Item.OutputClass == OutputClass.PrintSpec)
			{ 
				List<BEH2400Condition> cond = context.Header as List<BEH2400Condition>;
				// Excel records are cast to BEH2400 with as; current is assumed non-null, and prev
				// is null on the first record.
				BEH2400 current = context.Record as BEH2400;
				BEH2400 prev = context.PeekPreviousRecord() as BEH2400;
				
				if (context.Item.Name == "DataKubun")
				{
					// DataKubun is written to the sheet as its integer value.
					context.Item.Value = (int)current.DataKubun;
				}
				if (context.Item.Name == "Key3Code")
				{
					// Under a 品番 Key3 this column holds TokuisakiCode; otherwise total and header
					// rows are emptied and detail rows keep their existing value.
					if (cond[0].Key3 == KomokuID.品番)
					{
						context.Item.Value = current.TokuisakiCode;
					}
					else
					{
						if (current.DataKubun != BEH2400.DataKubunType.Default)
						{
							context.Item.Value = null;
						}
					}

				}
				if (context.Item.Name == "TokuisakiMei1")
				{
					if (prev == null)
					{
						prev = new BEH2400();
					}
					// Total rows get "【" + caption + padding + "計】"; detail and Key2 rows keep
					// their existing value.
					if (current.DataKubun == BEH2400.DataKubunType.Key3Total)
					{
						string bunrui = KomokuEdit.EditBunruiId(cond[0].Key3, cond[0].SysInfo, true).TrimEnd();
						// The caption is padded to 10 display units before "計". A 4-unit caption
						// gets 6 spaces; a caption longer than 10 units gets none.
						string sp = new string(' ', Math.Max(0, 10 - bunrui.GetStringLength()));

						context.Item.Value = "【" + bunrui + sp + "計】";
					}
					else if (current.DataKubun == BEH2400.DataKubunType.Key2Total)
					{
						string bunrui = KomokuEdit.EditBunruiId(cond[0].Key2, cond[0].SysInfo, true).TrimEnd();
						string sp = new string(' ', Math.Max(0, 10 - bunrui.GetStringLength()));

						context.Item.Value = "【" + bunrui + sp + "計】";
					}
					else if (current.DataKubun == BEH2400.DataKubunType.Key1Total)
					{
						string bunrui = KomokuEdit.EditBunruiId(cond[0].Key1, cond[0].SysInfo, true).TrimEnd();
						string sp = new string(' ', Math.Max(0, 10 - bunrui.GetStringLength()));

						context.Item.Value = "【" + bunrui + sp + "計】";
					}
					else if (current.DataKubun == BEH2400.DataKubunType.KikanTotal)
					{
						context.Item.Value = "【期 間  合 計】";
					}

				}

				//見積日
				if (context.Item.Name == "Mitsumoribi")
				{
					// IntDate.Empty is written as null so the cell stays empty; any other date is
					// written as its integer value.
					if (current.Mitsumoribi == IntDate.Empty)
					{
						context.Item.Value = null;
					}
					else
					{
						context.Item.Value = (int)current.Mitsumoribi;
					}
				}
				//決定日
				if (context.Item.Name == "Keteibi")
				{
					if (current.Keteibi == IntDate.Empty)
					{
						context.Item.Value = null;
					}
					else
					{
						context.Item.Value = (int)current.Keteibi;
					}
				}
				//決定記号
				if (context.Item.Name == "KeteiMark")
				{
					// Any KeteiMark other than Ketei and KeteiMihenpin gives an empty string.
					if (current.KeteiMark == PledgeType.Ketei)
					{
						context.Item.Value = "○";
					}
					else if (current.KeteiMark == PledgeType.KeteiMihenpin)
					{
						context.Item.Value = "×";
					}
					else
					{
						context.Item.Value = "";
					}
				}
				//見積番号
				if (context.Item.Name == "MitsumoriNo")
				{
					//明細以外ならNULL
					if (current.DataKubun != BEH2400.DataKubunType.Default)
					{
						context.Item.Value = null;
					}
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="target"></param>
		/// <param name="bunrui"></param>
		/// <param name="kubun"></param>
		/// <returns></returns>
		private string SetExcelKeyCaption(string target, KomokuID bunrui, short kubun)
		{
			// A kubun of 2, or any other value, returns "", so Mei2 captions come out empty; for
			// example, target "X" with kubun 0 gives "Xコード", and 部門グループ uses fixed captions
			// instead.
			string text = "";
			if (kubun == 0)
			{
				if (bunrui == KomokuID.部門グループ)
				{
					text = "部門グループコード";
				}
				else
				{
					text = target + "コード";
				}
			}
			else if (kubun == 1)
			{
				if (bunrui == KomokuID.部門グループ)
				{
					text = "部門グループ名";
				}
				else
				{
					text = target + "名";
				}
			}
			return text;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="context"></param>
		protected override void SetRowType(DocumentContext context)
		{
			// Records that are not H2400OutputEntity keep their RowType unchanged.
			H2400OutputEntity current = context.Record as H2400OutputEntity;
			if (current == null)
			{
				return;
			}

			// Print, preview and file output map each DataKubun to the row layout of the same
			// name.
			if (context.OutputType == OutputType.Print || context.OutputType == OutputType.Preview || context.OutputType == OutputType.File)
			{
				switch (current.DataKubun)
				{
					case BEH2400.DataKubunType.Key2:
						current.RowType = "RowKey2";
						break;
					case BEH2400.DataKubunType.Default:
						current.RowType = "RowDefault";
						break;
					case BEH2400.DataKubunType.Key3Total:
						current.RowType = "RowKey3Total";
						break;
					case BEH2400.DataKubunType.Key2Total:
						current.RowType = "RowKey2Total";
						break;
					case BEH2400.DataKubunType.Key1Total:
						current.RowType = "RowKey1Total";
						break;
					case BEH2400.DataKubunType.KikanTotal:
						current.RowType = "RowKikanTotal";
						break;
				}
			}
			else if (context.OutputType == OutputType.Excel)
			{
				switch (current.DataKubun)
				{
					// In Excel, Key2 header rows get no RowType assignment, and the other kinds
					// map as in print output.
					case BEH2400.DataKubunType.Key2:
						break;
					case BEH2400.DataKubunType.Default:
						current.RowType = "RowDefault";
						break;
					case BEH2400.DataKubunType.Key3Total:
						current.RowType = "RowKey3Total";
						break;
					case BEH2400.DataKubunType.Key2Total:
						current.RowType = "RowKey2Total";
						break;
					case BEH2400.DataKubunType.Key1Total:
						current.RowType = "RowKey1Total";
						break;
					case BEH2400.DataKubunType.KikanTotal:
						current.RowType = "RowKikanTotal";
						break;
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected override bool NeedToNextPage(DocumentContext context)
		{
			// エクセルの場合は除く
			if (context.OutputType == OutputType.Excel)
			{
				return false;
			}

			H2400OutputEntity current = context.Record as H2400OutputEntity;
			// On the last record next is null, so it never forces a page break; a Key1Total
			// followed by a Key2 row breaks the page, while one followed by KikanTotal does not.
			H2400OutputEntity next = context.PeekNextRecord() as H2400OutputEntity;

			// キー1合計の後に期間合計以外の行が続く場合は改頁
			if (current != null && next != null
				&& (current.DataKubun == BEH2400.DataKubunType.Key1Total
				&& next.DataKubun != BEH2400.DataKubunType.KikanTotal))
			{
				return true;
			}

			return false;
		}
	}
}
