/*
 * Builds the print and Excel output of a ledger report. Each record carries a data kind that marks
 * it as a detail row, a carry-forward row or a subtotal/total row. The output framework calls
 * these overrides per page, per record and per item. OnBeginPage sets bookmarks or the sheet name.
 * SetRowType picks the row template. The item hooks fill captions and values, shared ones first
 * and then print-only or Excel-only ones. After each printed record, a blank row may be inserted
 * and a page break decided. Two bookmark-code fields keep state across pages, so a bookmark is
 * only set when its code changes. The AzuDataType given at construction switches titles and
 * captions between the Azukari and Syukka wording.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.SE200 {
	
	/// <summary>
	/// SE200Ver2 預り品受払帳(出力用ドキュメントクラス)
	/// </summary>
	class SE200OutputDocument : PelrinixReportOutputDocumentBase<BESE200Condition>
	{
		#region メンバー変数
		/// <summary>
		/// 預り品出荷種別
		/// </summary>
		private readonly AzuDataType m_AzuDataType;
		/// <summary>
		/// ブックマーク用のコード参照
		/// </summary>
		private string m_BookMarkCode1;
		/// <summary>
		/// ブックマーク用のコード参照
		/// </summary>
		private string m_BookMarkCode2;
		#endregion
		
		#region コンストラクタ
		/// <summary>
		/// The stored type drives every title, caption and sheet-name choice below; ternaries treat
		/// any value other than Azukari as Syukka.
		/// </summary>
		public SE200OutputDocument(AzuDataType azuDataType) {
			m_AzuDataType = azuDataType;
		}
		#endregion
		
		#region ページごとの編集処理・行ごとの編集処理

		protected override void OnBeginPage(DocumentContext context)
		{
			// Both casts must succeed or the page gets no bookmark or sheet name; later code also
			// assumes the header list has at least one element.
			List<BESE200Condition> header = context.Header as List<BESE200Condition>;
			SE200OutputEntity record = context.Record as SE200OutputEntity;
			if (header == null || record == null)
			{
				return;
			}

			if (context.OutputType == OutputType.Print)
			{
				#region Bookmark1 Bookmark2編集
				// With ZaikoKanri off, bookmarks form two levels (warehouse, then the Key1 group);
				// otherwise there is a single level keyed on BookMarkCode.
				if (header[0].SysInfo.ZaikoKanri == RevOnOffType.Off)
				{
					if (!String.IsNullOrEmpty(record.SokoCode) && m_BookMarkCode1 != record.SokoCode)
					{
						string strBookMark1 = KomokuEdit.EditCode(KomokuID.Soko, header[0].SysInfo, record.SokoCode, record.SokoMei);
						context.BookMark1 = strBookMark1.Trim();
						m_BookMarkCode1 = record.SokoCode;
						// Clearing the level-2 code forces a new level-2 bookmark under each new
						// warehouse. For example, warehouse A/code X followed by warehouse B/code
						// X still emits X again under B.
						m_BookMarkCode2 = null;
					}
					// A Key1 of KomokuID.Empty means no grouping, so no level-2 bookmark is
					// produced.
					if (header[0].Key1 != KomokuID.Empty && m_BookMarkCode2 != record.BookMarkCode)
					{
						string strBookMark2 = KomokuEdit.EditCode(header[0].Key1, header[0].SysInfo, record.BookMarkCode, record.BookMarkMei1, record.BookMarkMei2);
						context.BookMark2 = strBookMark2.Trim();
						m_BookMarkCode2 = record.BookMarkCode;
					}
				}
				else
				{
					if (header[0].Key1 != KomokuID.Empty && m_BookMarkCode1 != record.BookMarkCode)
					{
						string strBookMark1 = KomokuEdit.EditCode(header[0].Key1, header[0].SysInfo, record.BookMarkCode, record.BookMarkMei1, record.BookMarkMei2);
						context.BookMark1 = strBookMark1.Trim();
						m_BookMarkCode1 = record.BookMarkCode;
					}

				}
				#endregion
			}
			else if (context.OutputType == OutputType.Excel)
			{
				#region シート名
				// AzuDataType values other than Azukari and Syukka leave the sheet name as the
				// framework set it.
				if (m_AzuDataType == AzuDataType.Azukari)
				{
					context.SheetName = "預り品受払帳";
				}
				else if (m_AzuDataType == AzuDataType.Syukka)
				{
					context.SheetName = "仮出荷受払帳";
				}
				#endregion
			}
		}

		/// <summary>
		/// Maps the data kind to a row template name; record is not null-checked, and kinds not
		/// listed keep their existing RowType.
		/// </summary>
		protected override void SetRowType(DocumentContext context)
		{

			SE200OutputEntity record = context.Record as SE200OutputEntity;

			switch (record.DataKubun)
			{
				case BESE200.DataKubunType.TotalKey2Notitle:
					record.RowType = "RowKey2";
					break;
				case BESE200.DataKubunType.KurikoshiZansu:
					record.RowType = "RowDefault";
					break;
				case BESE200.DataKubunType.Meisai:
					record.RowType = "RowMeisai";
					break;
				case BESE200.DataKubunType.TotalKanriNo:
					record.RowType = "RowKanriNoTotal";
					break;
				case BESE200.DataKubunType.TotalKey2:
					record.RowType = "RowKey2Total";
					break;
				case BESE200.DataKubunType.TotalKey1:
					record.RowType = "RowKey1Total";
					break;
				case BESE200.DataKubunType.Total:
					record.RowType = "RowTotal";
					break;
			}
		}
		/// <summary>
		/// 汎用 編集処理
		/// </summary>
		/// <param name="context">編集中のドキュメントに関する情報</param>
		protected override void OnBeginItemCommon(TORMETO.OutputTools.DocumentContext context)
		{
			// The base handler runs first, so the assignments below override whatever it set for
			// the same item.
			base.OnBeginItemCommon(context);

			if (context.Item.OutputClass == OutputClass.Header)
			{
			}
			else if (context.Item.OutputClass == OutputClass.Detail)
			{
				List<BESE200Condition> header = context.Header as List<BESE200Condition>;
				SE200OutputEntity record = context.Record as SE200OutputEntity;
				if (context.Item.Name == "Key1TotalCaption")
				{
					context.Item.Value = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, false);
				}
				else if (context.Item.Name == "Key2TotalCaption")
				{
					context.Item.Value = KomokuEdit.EditBunruiId(header[0].Key2, header[0].SysInfo, true);
				}
				else if (context.Item.Name == "TotalCaption")
				{
					// The grand-total caption names the warehouse when ZaikoKanri is off; both
					// strings are space-padded to the same length.
					if (header[0].SysInfo.ZaikoKanri == RevOnOffType.Off)
					{
						context.Item.Value = "倉  庫    ";
					}
					else
					{
						context.Item.Value = "合        ";
					}
				}
				else if (context.Item.Name == "Syukasu")
				{
					// 数量欄小数点以下桁数設定
					SetDigitFormat(context, record.SuryoKeta);
				}
				else if (context.Item.Name == "Modorisu")
				{
					// 数量欄小数点以下桁数設定
					SetDigitFormat(context, record.SuryoKeta);
				}
				else if (context.Item.Name == "Zansu")
				{
					// 期首の場合
					if (record.DataKubun == BESE200.DataKubunType.KurikoshiZansu)
					{
						// On a carry-forward row, the remaining-quantity column shows the carried
						// balance instead of its normal value, and is then formatted like the
						// other quantity columns.
						context.Item.Value = record.KurikoshiZansu;
					}
					// 数量欄小数点以下桁数設定
					SetDigitFormat(context, record.SuryoKeta);
				}
			}
		}
		/// <summary>
		/// 印刷 編集処理
		/// </summary>
		/// <param name="context">編集中のドキュメントに関する情報</param>
		protected override void OnBeginItemPrint(TORMETO.OutputTools.DocumentContext context)
		{
			base.OnBeginItemPrint(context);

			if (context.Item.OutputClass == OutputClass.Header) 
			{
				if (context.Item.Name == "Title")
				{
					// Any AzuDataType other than Azukari gets the Syukka title.
					context.Item.Value = m_AzuDataType == AzuDataType.Azukari ? "預り品受払帳" : "仮出荷受払帳";
				}
				else if (context.Item.Name == "SokoTitle")
				{
					#region ヘッダ：倉庫コード＋名称
					List<BESE200Condition> header = context.Header as List<BESE200Condition>;
					SE200OutputEntity record = context.Record as SE200OutputEntity;
					string sokoKomokuMei = KomokuEdit.EditBunruiId(KomokuID.Soko, header[0].SysInfo, true);
					// Produces "item name：code/name" for the warehouse of the current record.
					context.Item.Value = sokoKomokuMei + "：" + KomokuEdit.EditCode(KomokuID.Soko, header[0].SysInfo, record.SokoCode, record.SokoMei);
					#endregion
				}
				else if (context.Item.Name == "Key1Title")
				{
					#region ヘッダ：Key1コード＋名称
					List<BESE200Condition> header = context.Header as List<BESE200Condition>;
					SE200OutputEntity record = context.Record as SE200OutputEntity;
					string Key1KomokuMei = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true);
					context.Item.Value = Key1KomokuMei + "：" + KomokuEdit.EditCode(header[0].Key1, header[0].SysInfo, record.Key1Code, record.Key1Mei1);
					#endregion
				}
				else if (context.Item.Name == "TitleOther")
				{
					#region ヘッダ：抽出日付
					List<BESE200Condition> header = context.Header as List<BESE200Condition>;
					context.Item.Value = KomokuEdit.EditDateFromTo(header[0].SysInfo.Nengo, header[0].CalcDateFrom, header[0].CalcDateTo);
					#endregion
				}
				// This switch runs after the if-chain above, not instead of it; the item names are
				// distinct, so at most one branch of each applies.
				switch (context.Item.Name)
				{
					case "SyukasakiCaption":
						List<BESE200Condition> header1 = context.Header as List<BESE200Condition>;
						// The caption is indented by SyukasakiKeta + 2 spaces; for example, a
						// width of 6 gives 8 leading spaces.
						context.Item.Value = new string(' ', header1[0].SysInfo.SyukasakiKeta + 2) + (m_AzuDataType == AzuDataType.Azukari ? "預    り    先" : "出    荷    先");
						break;
					case "SyohinCaption":
						List<BESE200Condition> header2 = context.Header as List<BESE200Condition>;
						context.Item.Value = new string(' ', header2[0].SysInfo.SyohinKeta + 2) + "品    名";
						break;
					case "SyukasuCaption":
						context.Item.Value = "A." + (m_AzuDataType == AzuDataType.Azukari ? "預り数" : "出荷数");
						break;
					case "ModorisuCaption":
						context.Item.Value = "B." + (m_AzuDataType == AzuDataType.Azukari ? "戻し数" : "戻り数");
						break;
				}
			}
			else if (context.Item.OutputClass == OutputClass.Detail)
			{
				List<BESE200Condition> header = context.Header as List<BESE200Condition>;
				SE200OutputEntity record = context.Record as SE200OutputEntity;

				if (context.Item.Name == "Key2Title")
				{	
					// Lot-type Key2 settings (Key2ShohinLot, Reserve12) use the lot caption;
					// anything else shows product code and name. Both are prefixed with ■.
					context.Item.Value = 
						(header[0].Key2 == KomokuID.Key2ShohinLot || header[0].Key2 == KomokuID.Reserve12) ? "■" + KomokuEdit.EditLotCaption(header[0].Key2, header[0].SysInfo, record.Key2Code, record.Key2Mei1) :
						"■" + KomokuEdit.EditCode(KomokuID.Syohin, header[0].SysInfo, record.Key2Code, record.Key2Mei1);
				}
				else if (context.Item.Name == "Code_Mei1_Mei2")
				{
					context.Item.Value = KomokuEdit.EditCode(KomokuID.Syukasaki, header[0].SysInfo, record.SyukasakiCode, record.SyukasakiMei1, record.SyukasakiMei2);
				}
				else if (context.Item.Name == "LotNo" || context.Item.Name == "LotLimit") 
				{
					// When the previous record was also a detail row, lot columns are blanked, so
					// lot data prints only on the first detail of a run.
					SE200OutputEntity prev = context.PeekPreviousRecord() as SE200OutputEntity;
					if (prev != null && prev.DataKubun == BESE200.DataKubunType.Meisai) 
					{
						context.Item.Value = string.Empty;
						return;
					}

					// An empty lot limit is left as bound; only a real date is reformatted using
					// the era setting.
					if (context.Item.Name == "LotLimit" && record.LotLimit != IntDate.Empty) 
					{
						context.Item.Value = KomokuEdit.EditDate(header[0].SysInfo.Nengo, 1, (int)record.LotLimit);
					}
				}

			}
		}
		/// <summary>
		/// Excel　編集処理
		/// </summary>
		/// <param name="context">編集中のドキュメントに関する情報</param>
		protected override void OnBeginItemExcel(TORMETO.OutputTools.DocumentContext context)
		{
			base.OnBeginItemExcel(context);

			if (context.Item.OutputClass == OutputClass.Header)
			{				
				switch (context.Item.Name)
				{
					case "SyukasuCaption":
						context.Item.Value = m_AzuDataType == AzuDataType.Azukari ? "預り数" : "出荷数";
						break;
					case "ModorisuCaption":
						context.Item.Value = m_AzuDataType == AzuDataType.Azukari ? "戻し数" : "戻り数";
						break;
					case "SyukasakiCodeCaption":
						List<BESE200Condition> header1 = context.Header as List<BESE200Condition>;
						// Azukari captions come from TokuisakiAzuke, other types from Syukasaki,
						// through the caption overrides at the end of this class.
						context.Item.Value = SetExcelKeyCodeCaption(m_AzuDataType == AzuDataType.Azukari ? KomokuID.TokuisakiAzuke : KomokuID.Syukasaki, header1[0].SysInfo);
						break;
					case "SyukasakiMei1Caption":
						List<BESE200Condition> header2 = context.Header as List<BESE200Condition>;
						context.Item.Value = SetExcelKeyMei1Caption(m_AzuDataType == AzuDataType.Azukari ? KomokuID.TokuisakiAzuke : KomokuID.Syukasaki, header2[0].SysInfo);
						break;
					case "SyukasakiMei2Caption":
						List<BESE200Condition> header3 = context.Header as List<BESE200Condition>;
						context.Item.Value = SetExcelKeyMei2Caption(m_AzuDataType == AzuDataType.Azukari ? KomokuID.TokuisakiAzuke : KomokuID.Syukasaki, header3[0].SysInfo);
						break;
				}
			}
			else if (context.Item.OutputClass == OutputClass.Detail)
			{
				List<BESE200Condition> header = context.Header as List<BESE200Condition>;
				SE200OutputEntity record = context.Record as SE200OutputEntity;

				if (context.Item.Name == "Key1TotalMei")
				{
					context.Item.Value = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true);
				}
				else if (context.Item.Name == "Hizuke")
				{
					// Excel receives the raw integer date and data kind rather than formatted
					// text.
					context.Item.Value = (int)record.Hizuke;
				}
				else if (context.Item.Name == "DataKubun")
				{
					context.Item.Value = (int)record.DataKubun;
				}
				else if (context.Item.Name == "Key2Code")
				{
					// For lot-type Key2 settings, the Key2 code and name columns hold the product,
					// and lot details move to Key2Mei2.
					if (header[0].Key2 == KomokuID.Key2ShohinLot || header[0].Key2 == KomokuID.Reserve12)
					{
						context.Item.Value = record.SyohinCode;
					}
				}
				else if (context.Item.Name == "Key2Mei1")
				{
					if (header[0].Key2 == KomokuID.Key2ShohinLot || header[0].Key2 == KomokuID.Reserve12)
					{
						context.Item.Value = record.SyohinMei;
					}
				}
				else if (context.Item.Name == "Key2Mei2" && header[0].Key2 == KomokuID.Reserve6)
				{
					// With Reserve6 as Key2, the second name column carries the lot number.
					context.Item.Value = record.LotNo;
				}
				else if (context.Item.Name == "Key2Mei2" && header[0].Key2 == KomokuID.Reserve12)
				{
					if (record.LotLimit == IntDate.Empty)
					{
						// An empty lot limit is written as an empty string so the cell stays blank
						// instead of showing the empty-date number.
						context.Item.Value = string.Empty; // NoData
					}
					else
					{
						context.Item.Value = (int)record.LotLimit;
					}
				}
				else if (context.Item.Name == "LotLimit")
				{
					// The (object) cast lets the conditional return either a string or an int.
					context.Item.Value = record.LotLimit == IntDate.Empty ? (object)string.Empty : (int)record.LotLimit;
				}
			}

		}
		#endregion

		#region 制御処理
		/// <summary>
		/// Print only. After a KanriNo or Key2 subtotal, a blank row is inserted when the next
		/// record starts a new group (a carry-forward or untitled Key2 row). The last record has no
		/// next record and gets none.
		/// </summary>
		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			if (context.OutputType == OutputType.Excel)
			{
				return;
			}

			SE200OutputEntity record = context.Record as SE200OutputEntity;
			SE200OutputEntity nextRecord = context.PeekNextRecord() as SE200OutputEntity;
			if (record.DataKubun == BESE200.DataKubunType.TotalKanriNo ||
				record.DataKubun == BESE200.DataKubunType.TotalKey2) 
			{
				if (nextRecord != null)
				{
					if (nextRecord.DataKubun == BESE200.DataKubunType.KurikoshiZansu
						|| nextRecord.DataKubun == BESE200.DataKubunType.TotalKey2Notitle)
					{
						// The blank row is built from the current record, with only its row
						// template changed to RowBlank.
						SE200OutputEntity blankRecord = new SE200OutputEntity(record);
						blankRecord.RowType = "RowBlank";
						InsertRow(blankRecord);
					}
				}
			}
		}

		/// <summary>
		/// Print only. A grand Total row always ends the page if anything follows it. A Key1 total
		/// ends the page unless the grand Total comes next. Example: Key1 total, Total keeps both
		/// on one page; Key1 total, Meisai breaks.
		/// </summary>
		protected override bool NeedToNextPage(DocumentContext context)
		{
			if (context.OutputType == OutputType.Excel)
			{
				return false;	// 常にオートページしない
			}

			SE200OutputEntity record = context.Record as SE200OutputEntity;
			SE200OutputEntity nextRecord = context.PeekNextRecord() as SE200OutputEntity;
			// The last record never forces a break, since nextRecord is null.
			if (record != null && nextRecord != null) 
			{
				if (record.DataKubun == BESE200.DataKubunType.Total)
				{
					return true;
				}
				else if (record.DataKubun == BESE200.DataKubunType.TotalKey1
					&& nextRecord.DataKubun != BESE200.DataKubunType.Total)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reserve6 and Reserve12 columns hold product codes, so they get a fixed caption; other
		/// keys use their configured name plus "コード".
		/// </summary>
		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo) 
		{
			if (key == KomokuID.Reserve6 || key == KomokuID.Reserve12 )
			{
				return "商品コード";
			}
			else
			{
				return sysInfo.GetName(key, false) + "コード";
			}

		}
		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo) 
		{
			string name = sysInfo.GetName(key, false);
			string name2 = string.Empty;

			switch (key)
			{
				case KomokuID.Syukasaki:
				case KomokuID.TokuisakiAzuke:
					// These keys have a second name column, so the first is labelled "名１".
					name2 = name + "名１";
					break;
				case KomokuID.Reserve6:
				case KomokuID.Reserve12:
					name2 = "商品名";
					break;

				default :
					name2 = name + "名";
					break;
			 }
			return name2;
		}
		protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo) 
		{
			switch (key)
			{
				// Reserve6 labels the second column as lot number, Reserve12 as lot limit,
				// matching the Key2Mei2 values written in OnBeginItemExcel.
				case KomokuID.Reserve6:
					return "ロットNo";
				case KomokuID.Reserve12:
					return "ロット期限";;
				default :
					return sysInfo.GetName(key, false) + "名２";
			 }
		}
		#endregion
	}
}
