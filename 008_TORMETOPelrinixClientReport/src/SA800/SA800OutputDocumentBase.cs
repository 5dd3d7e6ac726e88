/*
 * Shared base for the SA800 documents. At page start it sets a PDF bookmark whenever the warehouse
 * code changes and names the Excel sheet. It assigns a base row type per data kind and offers
 * SetMeisaiRowType as a hook for non-Excel detail rows. Per item, it applies per-record digit
 * formats, fills print title texts, and writes Excel captions and integer codes. A page break is
 * forced after each warehouse total that is followed by another record. m_BookMarkCode is the only
 * state carried across pages.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA800
{
	internal class SA800OutputDocumentBase : PelrinixReportOutputDocumentBase<BESA800Condition>
	{
		#region private メンバ変数

		/// <summary>
		/// The last code written as a bookmark. It starts null, so the first page whose code is
		/// non-null sets a bookmark.
		/// </summary>
		private string m_BookMarkCode;

		#endregion

		protected override void OnBeginPage(DocumentContext context)
		{
			List<BESA800Condition> header = context.Header as List<BESA800Condition>;
			BESA800Condition condition = header[0];
			SA800OutputEntity record = context.Record as SA800OutputEntity;

			if (header == null || record == null)
			{
				return;
			}
			// Bookmarks are set only for PrintAndPreview output when ZaikoKanri is Off, and,
			// below, only for BySoko judging or AllTotal calculation.
			if (context.OutputType == OutputType.PrintAndPreview &&
					condition.SysInfo.ZaikoKanri == RevOnOffType.Off)
			{
				// PDF出力しおり名
				if (condition.JudgeType == SokoJudgeType.BySoko ||
					condition.CalcType == SokoCalcType.AllTotal)
				{
					// Example: pages with codes A, A, B give bookmarks on the first A page and the
					// B page only.
					if (this.m_BookMarkCode != record.BookMarkCode)
					{
						string tagName = KomokuEdit.EditCode(KomokuID.Soko, condition.SysInfo,
							record.BookMarkCode, record.BookMarkMei1, record.BookMarkMei2);
						context.BookMark1 = tagName.Trim();
						m_BookMarkCode = record.BookMarkCode;
					}
				}
			}
			if (context.OutputType == OutputType.Excel)
			{
				context.SheetName = "不良在庫一覧表";
			}
		}

		protected virtual void SetMeisaiRowType(DocumentContext context)
		{
		}

		protected override void SetRowType(DocumentContext context)
		{
			SA800OutputEntity record = context.Record as SA800OutputEntity;
			// Cleared before the hook runs, so each record starts without leftover extra row
			// types.
			record.AnyRowTypes.Clear();

			SA800OutputEntity.DataKubunType kubun = record.DataKubun;
			switch (kubun)
			{
				case SA800OutputEntity.DataKubunType.Key2:
					record.RowType = SA800RowType.RowKey2;
					break;
				case SA800OutputEntity.DataKubunType.Key2Kei:
					record.RowType = SA800RowType.RowKey2Kei;
					break;
				case SA800OutputEntity.DataKubunType.Meisai:
					record.RowType = SA800RowType.RowDefault;
					// Excel keeps plain RowDefault, so the hook never adds extra row types for it.
					if (context.OutputType != OutputType.Excel)
					{
						SetMeisaiRowType(context);
					}
					break;
				case SA800OutputEntity.DataKubunType.SokoKei:
					record.RowType = SA800RowType.RowSokoKei;
					break;
			}
		}

		protected override void OnBeginItemCommon(DocumentContext context)
		{
			base.OnBeginItemCommon(context);

			// Items without a name are skipped by all the branches below.
			if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
			{
				if (context.Item.OutputClass == OutputClass.Fix)
				{
					SA800OutputEntity record = context.Record as SA800OutputEntity;

					if (context.Item.Name == "Suryo")
					{
						// Suryo and Tanka take their digit counts from the record itself, so the
						// format can differ from row to row.
						this.SetDigitFormat(context, record.SuryoKeta);
					}
					else if (context.Item.Name == "Tanka")
					{
						this.SetDigitFormat(context, record.TankaKeta);
					}
				}
			}
		}

		protected override void OnBeginItemPrint(DocumentContext context)
		{
			base.OnBeginItemPrint(context);

			BESA800Condition condition = (context.Header as List<BESA800Condition>)[0];
			if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
			{
				if (context.Item.OutputClass == OutputClass.Char)
				{
					if (context.Item.Name == "SokoTitle")
					{
						// 倉庫計出力
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.Off &&
								condition.CalcType == SokoCalcType.AllTotal)
						{
							// The value becomes the warehouse label, a full-width colon and the
							// edited warehouse code and name.
							SA800OutputEntity record = context.Record as SA800OutputEntity;

							string komokuName = KomokuEdit.EditBunruiId(KomokuID.Soko, condition.SysInfo, true);
							context.Item.Value = komokuName + "：" +
								KomokuEdit.EditCode(KomokuID.Soko, condition.SysInfo, record.SokoCode, record.SokoMei);
						}
					}
					else if (context.Item.Name == "TaniCaption")
					{
						// 単位名
						context.Item.Value = condition.SysInfo.TaniMei;
					}
					else if (context.Item.Name == "TitleSyukabi")
					{
						// 出力日
						string date = KomokuEdit.EditDate(condition.SysInfo.Nengo, 1, condition.CalcDateTo);
						// The date comes from CalcDateTo, formatted with the system's Nengo
						// setting.
						context.Item.Value = "■最終出荷日:" + date + "以前";
					}
				}
			}
		}

		protected override void OnBeginItemExcel(DocumentContext context)
		{
			base.OnBeginItemExcel(context);

			if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
			{
				if (context.Item.OutputClass == OutputClass.Char)
				{
					if (context.Item.Name == "SokoCodeCaption")
					{
						// 倉庫コード
						context.Item.Value = "倉庫コード";
					}
					else if (context.Item.Name == "SokoMeiCaption")
					{
						// 倉庫名
						context.Item.Value = "倉庫名";
					}
				}
				else if (context.Item.OutputClass == OutputClass.Fix)
				{
					SA800OutputEntity record = context.Record as SA800OutputEntity;

					if (context.Item.Name == "DataKubun")
					{
						// Enum values are written to Excel as their integer values.
						context.Item.Value = (int)record.DataKubun;
					}
					else if (context.Item.Name == "SaisyuSyukabi")
					{
						context.Item.Value = (int)record.SaisyuSyukabi;
					}
				}
			}
		}

		protected override bool NeedToNextPage(DocumentContext context)
		{
			// Excel出力では「改ページ時行出力」をしない
			if (context.OutputType == OutputType.Excel)
			{
				return false;
			}
			SA800OutputEntity prevRow = context.Record as SA800OutputEntity;
			SA800OutputEntity nextRow = context.PeekNextRecord() as SA800OutputEntity;

			// True only when the current row is a SokoKei total and another record follows, so the
			// last total adds no empty page.
			if (prevRow != null && nextRow != null &&
					prevRow.DataKubun == SA800OutputEntity.DataKubunType.SokoKei)
			{
				return true;
			}
			 return false;
		}

		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			// Excel key captions are the item name from sysInfo plus a fixed suffix. SyohinKubun1
			// alone gets the "名１" form for Mei1, in line with the "名２" form for Mei2.
			return sysInfo.GetName(key, false) + "コード";
		}

		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			string komoku = sysInfo.GetName(key, false);
			string meisho = string.Empty;
			if (key == KomokuID.SyohinKubun1)
			{
				meisho = komoku + "名１";
			}
			else
			{
				meisho = komoku + "名";
			}
			return meisho;
		}

		protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
		{
			return sysInfo.GetName(key, false) + "名２";
		}

		protected static class SA800RowType
		{
			/// <summary>
			/// These strings are the row names looked up in the output layout, so they must match
			/// the layout's row definitions.
			/// </summary>
			public const string RowKey2 = "RowKey2";											// 区分１
			public const string RowKey2_3Line = "RowKey2_3Line";							// 区分１
			public const string RowDefault = "RowDefault";										// デフォルト商品コードまで
			public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";				// 商品名２行目
			public const string RowDefault_Kikaku = "RowDefault_Kikaku";						// 規格・色・サイズ
			public const string RowDefault_3Line = "RowDefault_3Line";							// ３行
			public const string RowKey2Kei = "RowKey2Kei";										// 区分１計
			public const string RowKey2Kei_3Line = "RowKey2Kei_3Line";							// 区分１計
			public const string RowSokoKei = "RowSokoKei";										// 倉庫計
			public const string RowSokoKei_3Line = "RowSokoKei_3Line";							// 倉庫計
			public const string RowKeiLine = "RowKeiLine";										// 集計線
			public const string RowBlank = "RowBlank";
		}
	}
}
