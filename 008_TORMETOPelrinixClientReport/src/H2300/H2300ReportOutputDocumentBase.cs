/*
 * Drives the quotation report's per-record hooks, treating the first entry of the context's header
 * list as the quotation being printed. OnBeginPage counts pages per customer code.
 * OnBeginItemCommon fills or cancels header and detail cells from the condition and that count.
 * OnAfterRecordOutput retires a header once its total row and then a remark row have been written.
 * Retired headers go to printedHeader, and OnBeginDocument puts them back in front in the order
 * they were removed, so each document pass starts from the full list, while NeedToNextPage ends a
 * page after every remark row.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H2300
{
	/// <summary>
	/// 見積書発行出力クラスベース
	/// </summary>
	internal class H2300ReportOutputDocumentBase : PelrinixOutputDocumentBase
	{
		/// <summary>
		/// Set by the first TotalKingaku cell of a quotation so later renderings cancel it; cleared
		/// at document start and when a quotation ends.
		/// </summary>
		protected bool showTotalKingaku = false;
		/// <summary>
		/// Marks that the total row has been written, so the next remark row is read as the end of
		/// the current quotation.
		/// </summary>
		protected bool showTotalRow = false;
		private string m_PrevTokuisakiCode = string.Empty;
		/// <summary>
		/// Page number within the current customer, printed as the first half of the Page cell.
		/// </summary>
		private int m_SeqInTokuisaki = 0;
		private BEH2300Condition m_Condition
		{
			get;
			set;
		}

		/// <summary>
		/// Next value for the No detail cell; restarts at 1 for each quotation.
		/// </summary>
		protected short detailCount = 1;

		// 出力済みのヘッダを保存し、次のドキュメント開始時にヘッダ一覧の先頭へ戻す
		protected List<BEInputMITHHeaderPrint> printedHeader = new List<BEInputMITHHeaderPrint>();

		public H2300ReportOutputDocumentBase(BEH2300Condition condition)
		{
			this.m_Condition = condition;
		}

		protected override void OnBeginDocument(DocumentContext context)
		{
			base.OnBeginDocument(context);
			List<BEInputMITHHeaderPrint> headers = context.Header as List<BEInputMITHHeaderPrint>;

			// フィールドをリフレッシュして帳票発行を前の履歴が使用されないようにしてください
			detailCount = 1;
			showTotalKingaku = false;
			showTotalRow = false;
			m_SeqInTokuisaki = 0;
			m_PrevTokuisakiCode = string.Empty;

			// 保存したヘッダをヘッダ一覧の先頭に戻す
			if (headers != null && printedHeader != null && printedHeader.Count > 0)
			{
				headers.InsertRange(0, printedHeader);
				printedHeader.Clear();
			}
		}

		protected override void OnBeginPage(DocumentContext context)
		{
			List<BEInputMITHHeaderPrint> headers = context.Header as List<BEInputMITHHeaderPrint>;
			// Consecutive pages with the same customer code count up 1, 2, 3, and a new code
			// restarts at 1; two quotations in a row for the same customer keep counting, since
			// only the code is compared.
			if (headers[0].TokuisakiCode == m_PrevTokuisakiCode)
			{
				// 得意先ごとのシーケンス
				m_SeqInTokuisaki += 1;
			}
			else
			{
				m_PrevTokuisakiCode = headers[0].TokuisakiCode;
				// 得意先ごとのシーケンス
				m_SeqInTokuisaki = 1;
			}
		}

		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			List<BEInputMITHHeaderPrint> headers = context.Header as List<BEInputMITHHeaderPrint>;
			BEInputMITHPrint r = context.Record as BEInputMITHPrint;
			if (r.RowType == OutputH2300RowType.RowTotal)
			{
				// 合計行を出力した
				showTotalRow = true;
			}
			else if (r.RowType == OutputH2300RowType.RowBiko && showTotalRow)
			{
				// 合計行の後の備考行を出力した時
				detailCount = 1;
				showTotalKingaku = false;
				showTotalRow = false;
				// 出力済みのヘッダを保存し、ヘッダ一覧から取り除く
				printedHeader.Add(headers[0]);
				// Removing the header moves the next quotation to headers[0], which the following
				// page and its cells then read.
				headers.RemoveAt(0);
			}
		}


		protected override void SetRowType(DocumentContext context)
		{
			BEInputMITHPrint ent = context.Record as BEInputMITHPrint;
			// Copies the record's RowType, which the BEInputMITHPrint constructor sets to
			// RowDefault unless changed later, so the row is output with that row type.
			context.RowType = ent.RowType;
		}

		protected override void OnBeginItemCommon(DocumentContext context)
		{
			base.OnBeginItemCommon(context);
			List<BEInputMITHHeaderPrint> headers = context.Header as List<BEInputMITHHeaderPrint>;

			if (context.Item.OutputClass == OutputClass.Header)
			{
				if (context.Item.Name == "Mitsumoribi")
				{
					// A zero IntDate means no quotation date was entered.
					if (m_Condition.Mitsumoribi == (IntDate)0)
					{
						// 見積日付が入力されていない場合は空白に設定
						context.Item.Value = "年   月   日";
					}
					else
					{
						//見積日付が入力されている場合は入力された年の形式により表示される
						if (this.m_Condition.SysInfo.YearKeta == YearKetaType.YYYY)
						{
							// The two format strings differ in printing a four-digit or two-digit
							// year; SysInfo.Nengo is passed through to the converter.
							context.Item.Value = TORMETO.OutputTools.StringConverter.ToDateString("yyyy年 2M月 2d日|yyyy年 2M月 2d日",
								m_Condition.SysInfo.Nengo, m_Condition.Mitsumoribi);
						}
						else
						{
							context.Item.Value = TORMETO.OutputTools.StringConverter.ToDateString("  yy年 2M月 2d日|  yyyy年 2M月 2d日",
								m_Condition.SysInfo.Nengo, m_Condition.Mitsumoribi);
						}
					}
				}
				else if (context.Item.Name == "TotalKingaku")
				{
					// 合計金額は最初の1回だけ出力する
					if (!showTotalKingaku)
					{
						showTotalKingaku = true;
					}
					else
					{
						// Only the first rendering after each reset keeps the total; every later
						// one in the same quotation is cancelled.
						context.Item.Cancel = true;
					}
				}
				else if (context.Item.Name == "Page")
				{
					if (!m_Condition.IsSeqInTokuisaki)
					{
						// 得意先ごとの連番を印刷しない場合、ページ番号をキャンセルする
						context.Item.Cancel = true;
					}
					else if (m_Condition.OutputSeqInTokuisaki == OutputSequenceType.Omission && headers[0].PageTotal == 1)
					{
						// 省略指定で総ページ数が1の場合、ページ番号をキャンセルする
						context.Item.Cancel = true;
					}
					else
					{
						// For example, the second page of a quotation whose PageTotal is 3 shows
						// (2/3).
						context.Item.Value = "(" + m_SeqInTokuisaki.ToString() + "/" + headers[0].PageTotal.ToString() + ")";
					}
				}
			}
			else if (context.Item.OutputClass == OutputClass.Detail)
			{
				if (context.Item.Name == "No")
				{
					// Detail rows are numbered 1, 2, 3 in output order.
					context.Item.Value = detailCount;
					detailCount += 1;
				}
				else if (context.Item.Name == "TextBiko")
				{
					context.Item.Value = m_Condition.Biko;
				}
				else if (context.Item.Name == "HLine")
				{
					// A solid line is drawn only above a remark row and a dashed line everywhere
					// else, decided by peeking at the next record.
					if ((context.PeekNextRecord() as BEInputMITHPrint).RowType != OutputH2300RowType.RowBiko)
					{
						context.Item.Cancel = true;
					}
				}
				else if (context.Item.Name == "HLineDash")
				{
					if ((context.PeekNextRecord() as BEInputMITHPrint).RowType == OutputH2300RowType.RowBiko)
					{
						context.Item.Cancel = true;
					}
				}
			}
		}

		protected override bool NeedToNextPage(DocumentContext context)
		{
			// A remark row closes its page (19 rows), so the next customer's quotation starts on a new page.
			return (context.Record as BEInputMITHPrint).RowType == OutputH2300RowType.RowBiko;
		}

		/// <summary>
		/// String values compared against BEInputMITHPrint.RowType to tell default, total and
		/// remark rows apart.
		/// </summary>
		protected static class OutputH2300RowType
		{
			public const string RowDefault = "RowDefault";
			public const string RowTotal = "RowTotal";
			public const string RowBiko = "RowBiko";
		}
	}
}
