/*
 * Drives the SA400 stock list output. Per page it sets PDF bookmarks and names the Excel sheet.
 * Per record it maps the data category to a template row type. Per item it fills number formats,
 * captions and padded text from the first search condition and the current SA400OutputEntity. Most
 * choices depend on three condition values: whether inventory management is on, the sort order
 * (warehouse-first or product-first) and the warehouse calculation type. The only state,
 * m_BookMarkCode, carries across pages so that a bookmark is added only when the code changes.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA400
{
	class SA400OutputDocumentBase : PelrinixReportOutputDocumentBase<BESA400Condition>
	{

		#region フィールド
		/// <summary>
		/// Code of the last bookmark written. Comparing against it adds a bookmark only on the
		/// first page of each new group. Starts null.
		/// </summary>
		private string m_BookMarkCode;
		#endregion

		#region 生成
		public SA400OutputDocumentBase()
		{}
		#endregion

		#region 主要処理
		protected override void OnBeginPage(DocumentContext context)
		{
			// If either cast fails, the method returns before the Excel sheet name is set as well.
			List<BESA400Condition> conditions = context.Header as List<BESA400Condition>;
			SA400OutputEntity dataRow = context.Record as SA400OutputEntity;
			if ( conditions == null || dataRow == null )
				return;

			if ( context.OutputType == OutputType.Pdf )
			{
				// Only the first condition in the list is read, here and throughout this class, so
				// the list must hold at least one entry.
				if ( conditions[0].SysInfo.ZaikoKanri == RevOnOffType.On )
				{
					//BookMark印字
					if ( m_BookMarkCode != dataRow.BookMarkCode )
					{
						// Under warehouse-first order the bookmark is the warehouse, but only for
						// per-warehouse (SokoBetu) totals. For other calculation types no bookmark
						// is set and m_BookMarkCode keeps its old value.
						if ( conditions[0].Order == BESA400.SortOrderType.SokoSyohinBunrui )
						{
							if ( conditions[0].CalcType == SokoCalcType.SokoBetu )
							{
								string bookMarkRow = KomokuEdit.EditCode(KomokuID.Souko,
																	conditions[0].SysInfo,
																	dataRow.BookMarkCode,
																	dataRow.BookMarkMei1,
																	dataRow.BookMarkMei2);
								context.BookMark1 = bookMarkRow.Trim();
								m_BookMarkCode = dataRow.BookMarkCode;
							}
						}
						else
						{
							// Other orders bookmark by whichever item the condition chose as Key1.
							string bookMarkRow = KomokuEdit.EditCode(conditions[0].Key1,
																conditions[0].SysInfo,
																dataRow.BookMarkCode,
																dataRow.BookMarkMei1,
																dataRow.BookMarkMei2);
							context.BookMark1 = bookMarkRow.Trim();
							m_BookMarkCode = dataRow.BookMarkCode;
						}
					}
				}
			}

			//帳票場所設定
			if ( context.OutputType == OutputType.Excel )
				context.SheetName = "在庫一覧表";
		}

		/// <summary>
		/// Maps the data category to a template row name. Key2 totals use "RowKey2Kei", Key1 detail
		/// uses "RowKey2", Key2 detail uses the default row and Pelrinix totals use "RowKey1Kei".
		/// Categories not listed leave RowType as it was. AnyRowTypes is cleared first, so
		/// SetMeisaiRowType, which runs after it, starts from an empty set.
		/// </summary>
		protected override void SetRowType( DocumentContext context )
		{
			SA400OutputEntity dataRow = context.Record as SA400OutputEntity;
			dataRow.AnyRowTypes.Clear();
			switch ( dataRow.DataKubun )
			{
				case BESA400.DataKubunType.KeyItem2Kei:
					dataRow.RowType = "RowKey2Kei";
					break;
				case BESA400.DataKubunType.KeyItem1Meisai:
					dataRow.RowType = "RowKey2";
					break;
				case BESA400.DataKubunType.KeyItem2Meisai:
					dataRow.RowType = "RowDefault";
					if ( context.OutputType != OutputType.Excel )
						SetMeisaiRowType(context);
					break;
				case BESA400.DataKubunType.PelrinixKei:
					dataRow.RowType = "RowKey1Kei";
					break;
			}
		}

		/// <summary>
		/// Hook for derived documents to add row types for detail rows. It is empty here and is
		/// called only for Key2 detail records in non-Excel output.
		/// </summary>
		protected virtual void SetMeisaiRowType( DocumentContext context )
		{ }

		/// <summary>
		/// After the base handling, named data items get their format. Quantity columns use the
		/// record's MaxSuryoKeta digits and the valuation unit price uses TankaKeta. Months of
		/// stock is drawn in the minus color when below zero.
		/// </summary>
		protected override void OnBeginItemCommon( DocumentContext context )
		{
			base.OnBeginItemCommon(context);

			if ( !PelrinixStringTool.IsNullOrEmpty(context.Item.Name) )
			{
				if ( context.Item.OutputClass == OutputClass.DataItem )
				{
					SA400OutputEntity dataRow = context.Record as SA400OutputEntity;

					//数量
					if ( context.Item.Name == "Genpinsu" ||
							context.Item.Name == "KariSyukasu" ||
							context.Item.Name == "Zaikosu" ||
							context.Item.Name == "KurikoshiZaiko" ||
							context.Item.Name == "Nyukasu" ||
							context.Item.Name == "Syukasu" ||
							context.Item.Name == "HachuZansu" ||
							context.Item.Name == "JuchuZansu" )
					{
						SetDigitFormat(context, dataRow.MaxSuryoKeta);
					}

					//単価
					else if ( context.Item.Name == "HyokaTanka" )
					{
						SetDigitFormat(context, dataRow.TankaKeta);
					}

					//在庫月数
					else if ( context.Item.Name == "ZaikoTsukisu" )
					{
						context.Item.UseMinusColor = dataRow.ZaikoTsukisu < 0;
					}
				}
			}            
		}

		/// <summary>
		/// Fills print-only values. Fixed items get the Key1 group title, the indented
		/// spec/color/size title, the stock date range and the amount caption. Data items get Key3
		/// text padded to a width that depends on which item holds the Key3 slot.
		/// </summary>
		protected override void OnBeginItemPrint( DocumentContext context )
		{
			base.OnBeginItemPrint(context);

			if ( !PelrinixStringTool.IsNullOrEmpty(context.Item.Name) )
			{
				if ( context.Item.OutputClass == OutputClass.FixedItem )
				{
					List<BESA400Condition> header = context.Header as List<BESA400Condition>;

					if ( context.Item.Name == "Key1Title" )
					{
						// Result is "<category label>:<code and name>" of the current group, or
						// "倉庫計" for combined warehouse totals. It stays empty when inventory
						// management is off.
						string mei = string.Empty;
						if ( header[0].SysInfo.ZaikoKanri == RevOnOffType.On )
						{
							SA400OutputEntity dataRow = context.Record as SA400OutputEntity;
							if ( header[0].Order == BESA400.SortOrderType.SokoSyohinBunrui )
							{
								if ( header[0].CalcType == SokoCalcType.SokoBetu )
								{
									mei = KomokuEdit.EditBunruiId(KomokuID.Souko, header[0].SysInfo, true) + ":" + KomokuEdit.EditCode(KomokuID.Souko, header[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei);
								}
								else
								{
									mei = "倉庫計";
								}
							}
							else
							{
								mei = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true) + ":" + KomokuEdit.EditCode(header[0].Key1, header[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei);
							}
						}
						context.Item.Value = mei;
						return;
					}
					//キー１商品名
					//企画色サイズモードに対応
					else if ( context.Item.Name == "Key1Title_KikakuColorSize" )
					{
						if ( header[0].SysInfo.ZaikoKanri == RevOnOffType.On )
						{
							if ( ( header[0].Order == BESA400.SortOrderType.SyohinSoko )
								&& ( header[0].Key1 == KomokuID.Syohin ) )
							{
								SA400OutputEntity dataRow = context.Record as SA400OutputEntity;

								// Indent is 13 plus the product code width, so a code width of 8
								// gives 21 spaces. When the order or key check fails, the item
								// keeps the value the base class set.
								string BLANK = new string(' ', 13 + header[0].SysInfo.SyohinKeta);

								context.Item.Value = BLANK + KomokuEdit.GetDisplayStringKikakuColorSize(dataRow.KikakuKataban, dataRow.Color, dataRow.Size, header[0]);
								return;
							}
						}
					}


					else if ( context.Item.Name == "TitleOther" )
					{
						context.Item.Value = KomokuEdit.EditDateFromTo(header[0].SysInfo.Nengo, header[0].SysInfo.ZaiYMDFrom, header[0].SysInfo.ZaiYMDTo);
						return;
					}
					else if ( context.Item.Name == "ZaikoKingakuCaption2" )
					{
						// The "F×G" caption appears only when product items are printed and the
						// valuation unit price is used. Otherwise it is blanked.
						if ( header[0].InjiSyohinKomoku && header[0].IsHyokaTanka )
							context.Item.Value = "F×G";
						else
							context.Item.Value = string.Empty;
					}
				}
				else if ( context.Item.OutputClass == OutputClass.DataItem )
				{
					SA400OutputEntity dataRow = context.Record as SA400OutputEntity;
					List<BESA400Condition> header = context.Header as List<BESA400Condition>;
					// True when inventory management is off or the order is warehouse-first. The
					// product-based Key3 widths below apply only then.
					bool SokoFlag = ( header[0].SysInfo.ZaikoKanri == RevOnOffType.Off ) ||
						( header[0].Order == BESA400.SortOrderType.SokoSyohinBunrui );

					if ( context.Item.Name == "Key3CodeMei" )
					{
						if ( SokoFlag &&
							 ( header[0].Key3 == KomokuID.Syohin ) )
						{
							// Width is the product-name display width, plus the code width and 2
							// when IsScd is set. For example, name width 20 and code width 8 give
							// 30 with IsScd and 20 without it.
							int space = header[0].IsScd ? header[0].SysInfo.SyohinKeta + 2 : 0;
							context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3CodeMei, header[0].SyohinMeiDisplayDigits + space);
						}
						else if ( SokoFlag &&
							( ( header[0].Key3 == KomokuID.Syohin1 ) || ( header[0].Key3 == KomokuID.Syohin2 ) || ( header[0].Key3 == KomokuID.Syohin3 ) || ( header[0].Key3 == KomokuID.Syohin4 ) || ( header[0].Key3 == KomokuID.Syohin5 ) ) )
						{
							// Product category keys 1 to 5 always add the category code width plus
							// 2.
							int Space = header[0].SysInfo.SyohinKubunKeta + 2;
							context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3CodeMei, header[0].SyohinKubunDisplayDigits + Space);
						}
						else if ( header[0].Order == BESA400.SortOrderType.SyohinSoko )
						{
							// Product-first order sizes the text with the warehouse name width
							// plus the warehouse code width plus 2.
							int Space = header[0].SysInfo.SokoKeta + 2;
							context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3CodeMei, header[0].SokoDisplayDigits + Space);
						}
					}
					else if ( context.Item.Name == "Key3CodeMei2" )
					{
						// Same width rules as Key3CodeMei, applied to the record's second-line
						// text.
						if ( SokoFlag && ( header[0].Key3 == KomokuID.Syohin ) )
						{
							int space = header[0].IsScd ? header[0].SysInfo.SyohinKeta + 2 : 0;
							context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3CodeMei2, header[0].SyohinMeiDisplayDigits + space);
						}
						else if ( SokoFlag && ( ( header[0].Key3 == KomokuID.Syohin1 ) || ( header[0].Key3 == KomokuID.Syohin2 ) || ( header[0].Key3 == KomokuID.Syohin3 ) || ( header[0].Key3 == KomokuID.Syohin4 ) || ( header[0].Key3 == KomokuID.Syohin5 ) ) )
						{
							int Space = header[0].SysInfo.SyohinKubunKeta + 2;
							context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3CodeMei2, header[0].SyohinKubunDisplayDigits + Space);
						}
						else if ( header[0].Order == BESA400.SortOrderType.SyohinSoko )
						{
							int Space = header[0].SysInfo.SokoKeta + 2;
							context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3CodeMei2, header[0].SokoDisplayDigits + Space);
						}
					}
					else if ( context.Item.Name == "SyohinMei2" )
					{
						if ( SokoFlag &&
						 ( header[0].Key3 == KomokuID.Syohin ) )
						{
							// 商品名２優先版では、商品名２が印字桁の最初に印字される
							// 通常の場合は、商品コードの後に商品名２が印字されるので、商品名２は文字位置が商品名と揃わない
							// そのため、商品コード（商品名）の印字桁分、字下げを行う

							string BLANK;
							// For example, a code width of 8 gives a 10-space indent. Without
							// IsScd there is no indent.
							if ( header[0].IsScd )
								BLANK = new string(' ', header[0].SysInfo.SyohinKeta + 2);
							else
								BLANK = "";

							context.Item.Value = BLANK + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, header[0].SyohinMei2DisplayDigits);
						}
					}

					else if ( context.Item.Name == "KikakuColorSize" )
					{
						// Unlike the items above, this checks only that Key3 is the product, not
						// SokoFlag. The indent follows the same IsScd rule.
						if ( header[0].Key3 == KomokuID.Syohin )
						{
							string BLANK;
							if ( header[0].IsScd )
								BLANK = new string(' ', header[0].SysInfo.SyohinKeta + 2);
							else
								BLANK = "";

							context.Item.Value = BLANK + KomokuEdit.EditKikakuColorSize(dataRow.KikakuKataban, dataRow.Color, dataRow.Size, header[0]);
						}
					}
					else if ( context.Item.Name == "ZaikoTsukisu" )
					{
						context.Item.Value = EditTsuki(dataRow.ZaikoTsukisu);
					}
				}
			}
		}


		/// <summary>
		/// Formats months of stock with one decimal and at least one integer digit and no thousands
		/// separator. For example, 12.34 gives "12.3" and 0.4 gives "0.4".
		/// </summary>
		private string EditTsuki( decimal tsukisu )
		{
			string ret = string.Empty;

			ret = tsukisu.ToString("###0.0");

			return ret;
		}

		#endregion

		#region Excel固有
		/// <summary>
		/// Excel-only changes. Under warehouse-first order the Key1 captions name the warehouse,
		/// and under product-first order the Key3 captions do. Combined warehouse totals show an
		/// empty Key1 code and "倉庫計" as the name. The DataKubun column gets the category as a
		/// number.
		/// </summary>
		protected override void OnBeginItemExcel( DocumentContext context )
		{
			base.OnBeginItemExcel(context);

			if ( !PelrinixStringTool.IsNullOrEmpty(context.Item.Name) )
			{
				if ( context.Item.OutputClass == OutputClass.FixedItem )
				{
					List<BESA400Condition> header = context.Header as List<BESA400Condition>;
					if ( context.Item.Name == "Key1CodeCaption" )
					{
						if ( header[0].Order == BESA400.SortOrderType.SokoSyohinBunrui )
							context.Item.Value = header[0].SysInfo.GetName(KomokuID.Souko, false) + "コード";
					}
					else if ( context.Item.Name == "Key1Mei1Caption" )
					{
						if ( header[0].Order == BESA400.SortOrderType.SokoSyohinBunrui )
							context.Item.Value = header[0].SysInfo.GetName(KomokuID.Souko, false) + "名";
					}
					else if ( context.Item.Name == "Key3CodeCaption" )
					{
						if ( header[0].Order == BESA400.SortOrderType.SyohinSoko )
						{
							context.Item.Value = header[0].SysInfo.GetName(KomokuID.Souko, false) + "コード";
						}
					}
					else if ( context.Item.Name == "Key3Mei1Caption" )
					{
						if ( header[0].Order == BESA400.SortOrderType.SyohinSoko )
						{
							context.Item.Value = header[0].SysInfo.GetName(KomokuID.Souko, false) + "名";
						}
					}
				}
				else if ( context.Item.OutputClass == OutputClass.DataItem )
				{
					List<BESA400Condition> header = context.Header as List<BESA400Condition>;
					if ( context.Item.Name == "Key1Code" )
					{
						if ( header[0].SysInfo.ZaikoKanri == RevOnOffType.On )
						{
							// Combined (Sogo) totals under warehouse-first order blank the code
							// cell; the Key1Mei branch below labels them "倉庫計".
							if ( ( header[0].Order == BESA400.SortOrderType.SokoSyohinBunrui ) && ( header[0].CalcType == SokoCalcType.Sogo ) )
							{
								context.Item.Value = string.Empty;
							}
						}
					}
					else if ( context.Item.Name == "Key1Mei" )
					{
						if ( ( header[0].SysInfo.ZaikoKanri == RevOnOffType.On ) && ( header[0].Order == BESA400.SortOrderType.SokoSyohinBunrui ) && ( header[0].CalcType == SokoCalcType.Sogo ) )
						{
							context.Item.Value = "倉庫計";
						}
					}
					else if ( context.Item.Name == "DataKubun" )
					{
						SA400OutputEntity dataRow = context.Record as SA400OutputEntity;
						// Written as the enum's integer value rather than its name.
						context.Item.Value = (int)dataRow.DataKubun;
					}
				}
			}
		}

		/// <summary>
		/// Excel caption for a key's code column: the item's name plus "コード".
		/// </summary>
		protected override string SetExcelKeyCodeCaption( KomokuID key, BESysInfo sysInfo )
		{
			return sysInfo.GetName(key, false) + "コード";
		}

		protected override string SetExcelKeyMei1Caption( KomokuID key, BESysInfo sysInfo )
		{
			string caption = sysInfo.GetName(key, false);
			string returnValue = string.Empty;
			// The product key gets "名１" to pair with the "名２" caption from SetExcelKeyMei2Caption.
			// Other keys get "名".
			if ( key == KomokuID.Syohin )
				returnValue = caption + "名１";
			else
				returnValue = caption + "名";
			return returnValue;
		}

		protected override string SetExcelKeyMei2Caption( KomokuID key, BESysInfo sysInfo )
		{
			return sysInfo.GetName(key, false) + "名２";
		}

		#endregion

		#region ページ送り判定

		/// <summary>
		/// ページを送るかどうかを返却する。
		/// true:ページを送る　false:ページを送らない
		/// </summary>
		/// <param name="context"></param>
		/// <returns></returns>
		protected override bool NeedToNextPage( DocumentContext context )
		{
			// Excel output never breaks pages.
			if ( context.OutputType == OutputType.Excel )
				return false;

			SA400OutputEntity currentRecord = context.Record as SA400OutputEntity;
			// A break follows a Pelrinix total only when another record comes after it, so no
			// break is requested after the final record.
			SA400OutputEntity nextRecord = context.PeekNextRecord() as SA400OutputEntity;
			if ( currentRecord != null && nextRecord != null )
			{
				if ( currentRecord.DataKubun == BESA400.DataKubunType.PelrinixKei )
					return true;
			}
			return false;
		}
		#endregion
	  
		#region 商品名2行・品番2行の判定
		protected bool HasSyohinMei2Row( BESA400Condition condition, string syohinMei2 )
		{
			// True only when the condition enables the second product name and this record has a
			// non-empty one.
			if ( condition.IsSyohinMei2 && !String.IsNullOrEmpty(syohinMei2) )
				return true;
			return false;
		}

		protected bool HasKikakuRow( BESA400Condition condition, SA400OutputEntity dataRow )
		{
			// True when at least one of spec, color or size is both enabled in the condition and
			// non-empty on the record.
			if ( condition.IsKikaku && !String.IsNullOrEmpty(dataRow.KikakuKataban) )
				return true;
			if ( condition.IsColor && !String.IsNullOrEmpty(dataRow.Color) )
				return true;
			if ( condition.IsSize && !String.IsNullOrEmpty(dataRow.Size) )
				return true;
			return false;
		}

		#endregion
	}
}
