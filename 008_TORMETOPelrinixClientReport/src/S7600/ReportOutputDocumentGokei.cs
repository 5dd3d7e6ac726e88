/*
 * Lays out a purchase ledger in total form as a stream of records, hooking the base report's
 * callbacks for each page, row and printed item. Each hook reads the condition list from
 * context.Header (only element 0 is used) and the current record as S7600OutputEntityGokei.
 * SetRowType picks the layout row, NeedToNextPage and OnBeforeRecordOutput decide page breaks, and
 * OnAfterRecordOutput inserts extra correction and blank rows. OnBeginItemPrint then formats,
 * blanks or colours each named item, and OnBeginPage adds PDF bookmarks. The two fields carry the
 * last bookmarked type and code from one page to the next.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using ChoseigakuType = TORMETO.Pelrinix.BusinessEntity.BES7600.ChoseigakuType;

namespace TORMETO.Pelrinix.Client.Report.S7600
{
	/// <summary>
	/// 仕入帳（合計形式）の出力ドキュメントです。
	/// </summary>
	public class ReportOutputDocumentGokei : PelrinixReportOutputDocumentBase<BES7600Condition>
	{
		/// <summary>
		/// Last document type written to a level-one bookmark; the starting -1 makes the first
		/// record's type count as a change, as long as no type casts to -1.
		/// </summary>
		private short m_BookMarkDenku = -1;
		/// <summary>
		/// Last code written to a level-two bookmark; null forces the next code to be bookmarked.
		/// </summary>
		private String m_BookMarkCode;				// しおり用コード

		#region "Overried Methods"

		/// <summary>
		/// Adds PDF bookmarks when a page starts, comparing the current record with the fields to
		/// write a bookmark only when the value changes.
		/// </summary>
		protected override void OnBeginPage(DocumentContext context)
		{
			// パラメータ情報の取得
			Object condition = context.Header;
			// A failed cast gives null, and then the method returns without adding a bookmark.
			List<BES7600Condition> condList = condition as List<BES7600Condition>;

			// 現在の行情報の取得
			Object record = context.Record;
			S7600OutputEntityGokei generalRecord = record as S7600OutputEntityGokei;

			// 条件情報もしくは行情報が存在しない
			if ((condList == null) || (generalRecord == null))
			{
				// Nothing is bookmarked for this page, and both fields keep their old values.
				return;
			}

			// ---------------------------
			// PDFブックマーク作成
			// ---------------------------
			// ＰＤＦ出力のみ有効
			if (context.OutputType == OutputType.Pdf)
			{
				// キー別なら、伝種とキーでしおりを作成
				if (condList[0].Key1 != KomokuID.None)
				{
					// 伝種が変わっていたらしおり
					if ((int)generalRecord.denku != m_BookMarkDenku)
					{
						// Level one is the document type, written whenever the type differs from
						// the last page's.
						String denkuStr = Define.EditDenkuForBookmark(generalRecord.denku);
						context.BookMark1 = denkuStr.Trim();
						m_BookMarkDenku = (short)generalRecord.denku;
						// Clearing the code makes the next check fire, so each new type starts its
						// own level-two entry even if the code repeats across types.
						m_BookMarkCode = null;
					}

					// コードが変わっていたらしおり
					if (generalRecord.BookMarkCode != m_BookMarkCode)
					{
						// Level two is the first key's code, rebuilt only when the record's
						// bookmark code changes.
						string tmpKomokuStr = string.Empty;
						// 部門グループ
						if (condList[0].Key1 == KomokuID.LaserTyohyoKeta4ABC)
						{
							// The department-group key is formatted from the department digit
							// count, the code and the first name only.
							tmpKomokuStr = KomokuEdit.EditFormBumonGroupCode(condList[0].SysInfo.BumonKeta, generalRecord.BookMarkCode, generalRecord.BookMarkMei1);
						}
						else
						{
							// The other keys are formatted from the key ID, the system settings,
							// the code and both names.
							tmpKomokuStr = KomokuEdit.EditCode(condList[0].Key1, condList[0].SysInfo, generalRecord.BookMarkCode, generalRecord.BookMarkMei1, generalRecord.BookMarkMei2);
						}

						context.BookMark2 = tmpKomokuStr.Trim();
						// 現在コードを保持
						m_BookMarkCode = generalRecord.BookMarkCode;
					}
				}
				else
				{
					// 伝種が変わっていたら、しおり
					if ((int)generalRecord.denku != m_BookMarkDenku)
					{
						// Without a first key there is only one bookmark level, so the code field
						// is not touched here.
						String denkuStr = Define.EditDenkuForBookmark(generalRecord.denku);
						context.BookMark1 = denkuStr.Trim();
						m_BookMarkDenku = (short)generalRecord.denku;
					}
				}
			}
		}

		/// <summary>
		/// 行種別を設定する。行種別は帳票の中で参照される。
		/// </summary>
		/// <param name="context">出力コンテキスト</param>
		protected override void SetRowType(DocumentContext context)
		{
			// Unlike the other hooks, the header and record are used here without a null check.
			Object condition = context.Header;
			List<BES7600Condition> condList = condition as List<BES7600Condition>;

			Object record = context.Record;
			S7600OutputEntityGokei generalRecord = record as S7600OutputEntityGokei;

			// The layout reads RowType to choose its row definition.
			DetailType detailType = condList[0].DetailType;
			switch (detailType)
			{
				// In the simple layout, normal and adjustment rows use the second default row only
				// when the tax notice equals TsuchiIroiro. Inner breakdown and header rows have
				// their own rows, and other kinds keep their existing RowType.
				case DetailType.Simple:
					switch (generalRecord.DataKubun)
					{
						case BES7600.DataKubunType.Normal:
						case BES7600.DataKubunType.Cyoseigaku:
							if (generalRecord.ZeiTsuchi == CalcTaxKan.TsuchiIroiro)
							{
								generalRecord.RowType = "RowDefault2";
							}
							else
							{
								generalRecord.RowType = "RowDefault1";
							}
							break;
						case BES7600.DataKubunType.Uchiwake:
							generalRecord.RowType = "RowUchiwake";
							break;
						case BES7600.DataKubunType.Header:
							generalRecord.RowType = "RowDefault_Hedar";
							break;
					}
					break;
				// In the detail layout only inner breakdown rows are reassigned, and every other
				// RowType is left as it is.
				case DetailType.Detail:
					if (generalRecord.DataKubun == BES7600.DataKubunType.Uchiwake)
					{
						generalRecord.RowType = "RowUchiwake";
					}
					break;
			}
		}

		/// <summary>
		/// 伝票を印刷してから次のページかどうかを判定する
		/// </summary>
		/// <param name="context">出力コンテキスト</param>
		protected override bool NeedToNextPage(DocumentContext context)
		{
			// Breaks the page after the current record when the next record starts a new group.
			Object record = context.Record;
			S7600OutputEntityGokei generalRecord = record as S7600OutputEntityGokei;
			// On the last record there is no next record, so this returns false.
			S7600OutputEntityGokei generalRecordNext = context.PeekNextRecord() as S7600OutputEntityGokei;
			if (generalRecordNext != null)
			{
				if (generalRecord != null)
				{
					// A change of document type always breaks the page.
					if (generalRecord.denku != generalRecordNext.denku) return true;
					// A change of first-key code breaks the page unless the next row is an inner
					// breakdown. For example, a record with code A followed by an inner breakdown
					// row with code B stays on the same page.
					if (generalRecord.Key1Code != generalRecordNext.Key1Code && generalRecordNext.DataKubun != BES7600.DataKubunType.Uchiwake) return true;
				}
			}
			return false;
		}

		/// <summary>
		/// データ行印刷前の処理
		/// </summary>
		/// <param name="context">出力コンテキスト</param>
		protected override void OnBeforeRecordOutput(DocumentContext context)
		{
			// The base class runs first; a null record then skips the checks below.
			base.OnBeforeRecordOutput(context);

			Object condition = context.Header;
			List<BES7600Condition> condList = condition as List<BES7600Condition>;

			Object record = context.Record;
			S7600OutputEntityGokei generalRecord = record as S7600OutputEntityGokei;

			if (generalRecord == null) return;

			// Total rows are kept whole: if the layout rows they need no longer fit on the current
			// page, the row is moved to the next page.
			DetailType detailType = condList[0].DetailType;
			switch (detailType)
			{
				// The simple layout checks daily totals and period totals, including their
				// adjustment forms.
				case DetailType.Simple:
					switch (generalRecord.DataKubun)
					{
						case BES7600.DataKubunType.Nikei:
						case BES7600.DataKubunType.CyoseiNikei:
						case BES7600.DataKubunType.Gokei:
						case BES7600.DataKubunType.CyoseiGokei:
							// 印刷しようとしている行を印刷できないなら次ページへ
							if (context.IsPrintAbleRow(generalRecord.PrintableRowNames) == false)
							{
								context.NextPage = true;
							}
							break;
					}
					break;
				// The detail layout checks only period totals and adjusted period totals.
				case DetailType.Detail: // '明細の場合
					switch (generalRecord.DataKubun)
					{
						case BES7600.DataKubunType.Gokei:
						case BES7600.DataKubunType.CyoseiGokei:
							// 印刷しようとしている行を印刷できないなら次ページへ
							if (context.IsPrintAbleRow(generalRecord.PrintableRowNames) == false)
							{
								context.NextPage = true;
							}
							break;
					}
					break;
			}
		}

		/// <summary>
		/// データ行印刷後の処理
		/// </summary>
		/// <param name="context">出力コンテキスト</param>
		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			// After a row prints, adds extra rows right after it by copying the record and giving
			// the copy another row type.
			Object condition = context.Header;
			List<BES7600Condition> condList = condition as List<BES7600Condition>;

			Object record = context.Record;
			S7600OutputEntityGokei generalRecord = record as S7600OutputEntityGokei;

			// A null next record just means the current one is last.
			Object recordNext = context.PeekNextRecord();
			S7600OutputEntityGokei generalRecordNext = recordNext as S7600OutputEntityGokei;

			// The extra correction rows are added for every total record, the last one too; the
			// blank line below still needs a next record.
			if (generalRecord == null) return;

			// For a total row with a correction period, the row ending in 3 is inserted. The row
			// ending in 4 is inserted only when corrections fall both inside and outside the
			// period.
			DetailType detailType = condList[0].DetailType;
			switch (detailType)
			{
				case DetailType.Simple:
					switch (generalRecord.DataKubun)
					{
						case BES7600.DataKubunType.Nikei:
							// For example, a daily total with both flags set prints three rows:
							// itself, RowDayTotal3 and RowDayTotal4.
							if (generalRecord.HasHoseiKikan)
							{
								S7600OutputEntityGokei generalRecord2 = new S7600OutputEntityGokei(generalRecord);
								generalRecord2.RowType = "RowDayTotal3";
								this.InsertRow(generalRecord2);
								if (generalRecord.HasHoseiKikanNaiAndGai)
								{
									S7600OutputEntityGokei generalRecord3 = new S7600OutputEntityGokei(generalRecord);
									generalRecord3.RowType = "RowDayTotal4";
									this.InsertRow(generalRecord3);
								}
							}
							break;
						case BES7600.DataKubunType.CyoseiNikei:
							if (generalRecord.HasHoseiKikan)
							{
								S7600OutputEntityGokei generalRecord2 = new S7600OutputEntityGokei(generalRecord);
								generalRecord2.RowType = "RowDayTotalizer3";
								this.InsertRow(generalRecord2);
								if (generalRecord.HasHoseiKikanNaiAndGai)
								{
									S7600OutputEntityGokei generalRecord3 = new S7600OutputEntityGokei(generalRecord);
									generalRecord3.RowType = "RowDayTotalizer4";
									this.InsertRow(generalRecord3);
								}
							}
							break;
						case BES7600.DataKubunType.Gokei:
							if (generalRecord.HasHoseiKikan)
							{
								S7600OutputEntityGokei generalRecord2 = new S7600OutputEntityGokei(generalRecord);
								generalRecord2.RowType = "RowKikanTotal3";
								this.InsertRow(generalRecord2);
								if (generalRecord.HasHoseiKikanNaiAndGai)
								{
									S7600OutputEntityGokei generalRecord3 = new S7600OutputEntityGokei(generalRecord);
									generalRecord3.RowType = "RowKikanTotal4";
									this.InsertRow(generalRecord3);
								}
							}
							break;
						case BES7600.DataKubunType.CyoseiGokei:
							if (generalRecord.HasHoseiKikan)
							{
								S7600OutputEntityGokei generalRecord2 = new S7600OutputEntityGokei(generalRecord);
								generalRecord2.RowType = "RowKikanTotalizer3";
								this.InsertRow(generalRecord2);
								if (generalRecord.HasHoseiKikanNaiAndGai)
								{
									S7600OutputEntityGokei generalRecord3 = new S7600OutputEntityGokei(generalRecord);
									generalRecord3.RowType = "RowKikanTotalizer4";
									this.InsertRow(generalRecord3);
								}
							}
							break;
					}
					break;
				// The detail layout has no case for adjusted daily totals, and its daily total
				// uses the default rows 3 and 4.
				case DetailType.Detail:
					switch (generalRecord.DataKubun)
					{
						case BES7600.DataKubunType.Nikei:
							if (generalRecord.HasHoseiKikan)
							{
								S7600OutputEntityGokei generalRecord2 = new S7600OutputEntityGokei(generalRecord);
								generalRecord2.RowType = "RowDefault3";
								this.InsertRow(generalRecord2);
								if (generalRecord.HasHoseiKikanNaiAndGai)
								{
									S7600OutputEntityGokei generalRecord3 = new S7600OutputEntityGokei(generalRecord);
									generalRecord3.RowType = "RowDefault4";
									this.InsertRow(generalRecord3);
								}
							}
							break;
						case BES7600.DataKubunType.Gokei:
							if (generalRecord.HasHoseiKikan)
							{
								S7600OutputEntityGokei generalRecord2 = new S7600OutputEntityGokei(generalRecord);
								generalRecord2.RowType = "RowKikanTotal3";
								this.InsertRow(generalRecord2);
								if (generalRecord.HasHoseiKikanNaiAndGai)
								{
									S7600OutputEntityGokei generalRecord3 = new S7600OutputEntityGokei(generalRecord);
									generalRecord3.RowType = "RowKikanTotal4";
									this.InsertRow(generalRecord3);
								}
							}
							break;
						case BES7600.DataKubunType.CyoseiGokei:
							if (generalRecord.HasHoseiKikan)
							{
								S7600OutputEntityGokei generalRecord2 = new S7600OutputEntityGokei(generalRecord);
								generalRecord2.RowType = "RowKikanTotalizer3";
								this.InsertRow(generalRecord2);
								if (generalRecord.HasHoseiKikanNaiAndGai)
								{
									S7600OutputEntityGokei generalRecord3 = new S7600OutputEntityGokei(generalRecord);
									generalRecord3.RowType = "RowKikanTotalizer4";
									this.InsertRow(generalRecord3);
								}
							}
							break;
					}
					break;
			}

			// A blank row separates a non-breakdown row from an inner breakdown block that follows
			// it. It is added after any correction rows inserted above.
			if (generalRecord.DataKubun != BES7600.DataKubunType.Uchiwake)
			{
				if (generalRecordNext != null && generalRecordNext.DataKubun == BES7600.DataKubunType.Uchiwake)
				{
					S7600OutputEntityGokei generalRecord2 = new S7600OutputEntityGokei(generalRecord);
					generalRecord2.RowType = "RowBlank";
					this.InsertRow(generalRecord2);
				}
			}
		}

		/// <summary>
		/// 項目印刷を始めるときの処理
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginItemPrint(DocumentContext context)
		{
			// The base class runs first; items with no name are then skipped.
			base.OnBeginItemPrint(context);
			// 名前のない項目はスキップ
			if (string.IsNullOrEmpty(context.Item.Name))
			{
				return;
			}


			// パラメータ情報の取得
			Object condition = context.Header;
			List<BES7600Condition> condList = condition as List<BES7600Condition>;

			// 現在の行情報の取得
			Object record = context.Record;
			S7600OutputEntityGokei generalRecord = record as S7600OutputEntityGokei;

			// 前の行情報の取得
			Object privrecord = context.PeekPreviousRecord();
			S7600OutputEntityGokei privGeneralRecord = privrecord as S7600OutputEntityGokei;

			// Local to each call, so the second counterparty line below always starts from an
			// empty string.
			string torihikisakiStr = string.Empty;

			switch (context.Item.OutputClass)
			{
				// 文章項目
				case OutputClass.String:
					switch (context.Item.Name)
					{
						case "Title"://仕入帳or購買帳
							{
								// The program key chooses between the purchase-book title and the
								// buying-book title.
								if (condList[0].ProgramKey == "S760001")
									context.Item.Value = "仕入帳";
								else
									context.Item.Value = "購買帳";
							}
							break;
						case "SubTitle":	// サブタイトル(伝種)
							{
								// Each document type maps to its own subtitle; any other type
								// keeps the value already bound to the item.
								switch (generalRecord.denku)
								{
									case Denku.KakekinK:
										context.Item.Value = "掛  買";
										break;
									case Denku.GenkinG:
										context.Item.Value = "現  金";
										break;
									case Denku.KrhkinC:
										context.Item.Value = "カード";
										break;
									case Denku.SonotaS:
										context.Item.Value = "その他";
										break;
								}
							}
							break;
						case "Key1Title":	// キー１分類名+コード名称
							{
								// Prints the key's classification name and its formatted code
								// joined by a full-width colon; with no first key the item keeps
								// its bound value.
								if (condList[0].Key1 != KomokuID.None)
								{
									// キー１分類名生成
									string key1Title = KomokuEdit.EditBunruiId(condList[0].Key1, condList[0].SysInfo, true);
									// コード名称編集
									string key1Str = string.Empty;
									// 部門グループ
									if (condList[0].Key1 == KomokuID.LaserTyohyoKeta4ABC)
									{
										key1Str = KomokuEdit.EditFormBumonGroupCode(condList[0].SysInfo.BumonKeta, generalRecord.Key1Code, generalRecord.Key1Mei1);
									}
									else
									{
										key1Str = KomokuEdit.EditCode(condList[0].Key1, condList[0].SysInfo, generalRecord.Key1Code, generalRecord.Key1Mei1, generalRecord.Key1Mei2);
									}

									context.Item.Value = key1Title + "：" + key1Str;
								}
							}
							break;
						case "TitleOther":	// 対象期間の日付
							{
								// The period is formatted using the era setting from the system
								// settings.
								context.Item.Value = KomokuEdit.EditDateFromTo(condList[0].SysInfo.Nengo, condList[0].CalcDateFrom, condList[0].CalcDateTo);
							}
							break;
					}
					break;
				// 数値項目
				case OutputClass.Number:
					switch (context.Item.Name)
					{
						case "TotalTitle":	// 合計欄用タイトル
							{
								string gokeiTitle = string.Empty;
								// Exactly one row of each total pair gets the label. With the
								// tax-rate breakdown both on, the plain total row shows it;
								// otherwise the adjusted total row does. The other row of the pair
								// gets an empty string.
								bool zeiReduceFlag = condList[0].IsZeiRitsu && condList[0].IsZeiRitsuBetsuUchiwake;
								if (condList[0].DetailType == DetailType.Simple)
								{
									switch (generalRecord.DataKubun)
									{
										case BES7600.DataKubunType.Nikei:
											// 合計表示
											context.Item.Value = zeiReduceFlag ? "【日        計】" : string.Empty;
											break;
										case BES7600.DataKubunType.CyoseiNikei:
											// 合計表示
											context.Item.Value = zeiReduceFlag ? string.Empty : "【日        計】";
											break;
										case BES7600.DataKubunType.Gokei:
											// 合計表示
											context.Item.Value = zeiReduceFlag ? "【期 間  合 計】" : string.Empty;
											break;
										case BES7600.DataKubunType.CyoseiGokei:
											// 合計表示
											context.Item.Value = zeiReduceFlag ? string.Empty : "【期 間  合 計】";
											break;
									}
								}
								else
								{
									switch (generalRecord.DataKubun)
									{
										case BES7600.DataKubunType.Gokei:
											// 合計表示
											context.Item.Value = zeiReduceFlag ? "【合計】" : string.Empty;
											break;
										case BES7600.DataKubunType.CyoseiGokei:
											// 合計表示
											context.Item.Value = zeiReduceFlag ? string.Empty : "【合計】";
											break;
									}
								}
							}
							break;
						case "ZeiRitsu":	// 税率
							{
								// A zero rate is left unprinted.
								if (generalRecord.ZeiRitsu == 0)
								{
									// 税率が0%なら印刷しない
									context.Item.Value = null;
									break;
								}

								// 税種別に応じた税率の書式
								string zeiRitsuFormat;
								// A standard rate ends in a full-width space and a reduced rate in
								// the system's reduced-rate mark. Any other tax kind throws.
								switch (generalRecord.ZeiSyubetsu)
								{
									case TaxKind.Standard:
										zeiRitsuFormat = "Z.9\u3000";
										break;
									case TaxKind.Reduced:
										zeiRitsuFormat = "Z.9" + condList[0].SysInfo.KeigenZeiritsuMark;
										break;
									default:
										throw new TormetoArgumentException("想定外のTaxKindが渡されました。");
								}

								context.Item.Value = StringConverter.ToMoneyString(MoneyFormat.ToMoneyFormat(zeiRitsuFormat), generalRecord.ZeiRitsu);
							}
							break;
						case "SotoZeiShire":		// 外税仕入(調整金額フラグ調整が入る場合)
						case "UchiZeiShire":		//込税仕入も同様
							{
								// Purchase amounts are blanked when either the outer-tax or
								// inner-tax adjustment flag marks the row as an inner-tax
								// purchase.
								if (generalRecord.ChoseigakuFlag == ChoseigakuType.UchizeiShire
									|| generalRecord.UchiZeiChoseigakuFlag == ChoseigakuType.UchizeiShire)
								{
									context.Item.Value = null;
								}
							}
							break;
						case "SotoZeigaku_CyoseigakuFla":		// 外税額
							{
								// The outer tax amount is always printed, but its picture changes
								// only in the simple layout; the detail layout keeps the layout's
								// format.
								context.Item.Value = generalRecord.SotoZeigaku;
								if (condList[0].DetailType == DetailType.Simple)
								{
									switch (generalRecord.ChoseigakuFlag)
									{
										case ChoseigakuType.Default:
											//明細だった場合は修正マークまでで十分
											if (generalRecord.DataKubun == BES7600.DataKubunType.Normal
												|| generalRecord.DataKubun == BES7600.DataKubunType.Cyoseigaku)
											{
												//通常行＝日計行のみ修正マーク＆（前回マーク）であるかどうか
												if (generalRecord.Hosei != 0)
												{
													// A normal or adjustment row with a nonzero
													// correction gets a trailing asterisk as a
													// correction mark. Other rows get a trailing
													// non-breaking space in that position.
													context.Item.Format = "ZZZ,ZZ9*";
												}
												else
												{
													context.Item.Format = "ZZZ,ZZ9&nbsp";
												}
											}
											else
											{
												context.Item.Format = "ZZZ,ZZ9&nbsp";
											}
											break;
										case ChoseigakuType.UchizeiShire:
											// Inner-tax purchase rows use the brace picture.
											context.Item.Format = "{S,SSS,SSS,SS9}";
											break;
									}
								}
								//金額による文字色調整
								SetMinusColor(generalRecord.SotoZeigaku, context);
							}
							break;
						case "Hosei":				// 修正額
							{
								// On normal and adjustment rows the correction prints in brackets
								// only when it is nonzero and the flag is neither Default nor
								// UchizeiShire; otherwise the item is blanked.
								switch (generalRecord.DataKubun)
								{
									case BES7600.DataKubunType.Normal:
									case BES7600.DataKubunType.Cyoseigaku:
										//修正額があり、調整区分が既定値でも込税仕入でもない場合
										if (generalRecord.Hosei != 0
											&& generalRecord.ChoseigakuFlag != ChoseigakuType.UchizeiShire
											&& generalRecord.ChoseigakuFlag != ChoseigakuType.Default)
										{
											context.Item.Format = "[S,SSS,SSS,SS9]";
											//修正額（調整 外税）
											SetMinusColor(generalRecord.Hosei, context);
										}
										else
										{
											context.Item.Value = null;
										}
										break;
									case BES7600.DataKubunType.Nikei:
									case BES7600.DataKubunType.CyoseiNikei:
									case BES7600.DataKubunType.Gokei:
									case BES7600.DataKubunType.CyoseiGokei:
										// On total rows the correction inside the period takes
										// precedence and uses braces. The outside-period amount is
										// used only when the inside amount is zero and uses
										// brackets. For example, inside 0 and outside -500 prints
										// -500 in brackets with the minus colour.
										if (generalRecord.HoseiKikanNaiGokei == 0
											&& generalRecord.HoseiKikanGaiGokei == 0)
										{
											context.Item.Value = null;
										}
										else
										{
											//印刷する修正金額
											var hoseiValue = 0m;
											String hoseiFormat = null;

											if (generalRecord.HoseiKikanNaiGokei != 0)
											{
												hoseiValue = generalRecord.HoseiKikanNaiGokei;
												hoseiFormat = "{S,SSS,SSS,SS9}";
											}
											else if (generalRecord.HoseiKikanNaiGokei == 0
												&& generalRecord.HoseiKikanGaiGokei != 0)
											{
												hoseiValue = generalRecord.HoseiKikanGaiGokei;
												hoseiFormat = "[S,SSS,SSS,SS9]";
											}

											context.Item.Value = hoseiValue;
											context.Item.Format = hoseiFormat;
											//金額文字色調整
											SetMinusColor(hoseiValue, context);
										}
										break;
								}
							}
							break;
						case "HoseiKikanGaiGokei":	//　修正額（期間合計分）
							{
								// A zero outside-period total is blanked; a negative one is
								// coloured.
								if (generalRecord.HoseiKikanGaiGokei == 0)
								{
									context.Item.Value = null;
								}
								else
								{
									//金額文字色調整
									SetMinusColor(generalRecord.HoseiKikanGaiGokei, context);
								}
							}
							break;
						case "UchiZeigaku_CyoseigakuFla":		// 込税額
							{
								// Mirrors the outer-tax amount above using the inner-tax flag and
								// correction, with a parenthesised picture and the same asterisk
								// or non-breaking-space suffix.
								context.Item.Value = generalRecord.UchiZeigaku;
								if (condList[0].DetailType == DetailType.Simple)
								{
									switch (generalRecord.UchiZeiChoseigakuFlag)
									{
										case ChoseigakuType.Default:
											//明細だった場合は修正マークまでで十分
											if (generalRecord.DataKubun == BES7600.DataKubunType.Normal
												|| generalRecord.DataKubun == BES7600.DataKubunType.Cyoseigaku)
											{
												//通常行＝日計行のみ修正マーク＆（前回マーク）であるかどうか
												if (generalRecord.UchiZeiHosei != 0)
												{
													context.Item.Format = "(S,SSS,SSS,SS9)*";
												}
												else
												{
													context.Item.Format = "(S,SSS,SSS,SS9)&nbsp";
												}
											}
											else
											{
												context.Item.Format = "(S,SSS,SSS,SS9)&nbsp";
											}
											break;
										case ChoseigakuType.UchizeiShire:
											context.Item.Format = "{S,SSS,SSS,SS9}&nbsp";
											break;
									}
								}
								//金額による文字色調整
								SetMinusColor(generalRecord.UchiZeigaku, context);
							}
							break;
						case "UchiZeiHosei":		// 修正額
							{
								switch (generalRecord.DataKubun)
								{
									case BES7600.DataKubunType.Normal:
									case BES7600.DataKubunType.Cyoseigaku:
										if (generalRecord.UchiZeiHosei != 0
											&& generalRecord.UchiZeiChoseigakuFlag != ChoseigakuType.UchizeiShire
											&& generalRecord.UchiZeiChoseigakuFlag != ChoseigakuType.Default)
										{
											// The simple layout adds a trailing non-breaking space
											// to the bracket picture; the detail layout does not.
											context.Item.Format = condList[0].DetailType == DetailType.Simple ? "[S,SSS,SSS,SS9]&nbsp" : "[S,SSS,SSS,SS9]";
											//修正額(調整 等)
											SetMinusColor(generalRecord.UchiZeiHosei, context);
										}
										else
										{
											context.Item.Value = null;
										}
										break;
									case BES7600.DataKubunType.Nikei:
									case BES7600.DataKubunType.CyoseiNikei:
									case BES7600.DataKubunType.Gokei:
									case BES7600.DataKubunType.CyoseiGokei:
										// Same precedence as the outer-tax correction total: the
										// inside-period amount in braces first, otherwise the
										// outside-period amount in brackets, with the suffix
										// depending on the layout.
										if (generalRecord.UchiZeiHoseiKikanNaiGokei == 0
											&& generalRecord.UchiZeiHoseiKikanGaiGokei == 0)
										{
											context.Item.Value = null;
										}
										else
										{
											//印刷する修正金額
											var hoseiValue = 0m;
											String hoseiFormat = null;

											if (generalRecord.UchiZeiHoseiKikanNaiGokei != 0)
											{
												hoseiValue = generalRecord.UchiZeiHoseiKikanNaiGokei;
												hoseiFormat = condList[0].DetailType == DetailType.Simple ?
													"{S,SSS,SSS,SS9}&nbsp" : "{S,SSS,SSS,SS9}";
											}
											else if (generalRecord.UchiZeiHoseiKikanNaiGokei == 0
												&& generalRecord.UchiZeiHoseiKikanGaiGokei != 0)
											{
												hoseiValue = generalRecord.UchiZeiHoseiKikanGaiGokei;
												hoseiFormat = condList[0].DetailType == DetailType.Simple ?
													"[S,SSS,SSS,SS9]&nbsp" : "[S,SSS,SSS,SS9]";
											}

											context.Item.Value = hoseiValue;
											context.Item.Format = hoseiFormat;
											//金額文字色調整
											SetMinusColor(hoseiValue, context);
										}
										break;
								}
							}
							break;
						case "UchiZeiHoseiKikanGaiGokei":	//　修正額（期間合計）
							{
								if (generalRecord.UchiZeiHoseiKikanGaiGokei == 0)
								{
									context.Item.Value = null;
								}
								else
								{
									//金額文字色修正
									SetMinusColor(generalRecord.UchiZeiHoseiKikanGaiGokei, context);
								}
							}
							break;
						case "HiKazeiShire":
							{
								// Non-taxable purchases are blanked under the same inner-tax
								// purchase condition as the taxed purchase amounts.
								if (generalRecord.ChoseigakuFlag == ChoseigakuType.UchizeiShire
									|| generalRecord.UchiZeiChoseigakuFlag == ChoseigakuType.UchizeiShire)
								{
									context.Item.Value = null;
								}
							}
							break;
						case "DenpyoNo":
							{
								int headerId = generalRecord.HeaderId;
								// The slip number prints only on the first of consecutive rows
								// that share both the header ID and the data kind.
								if (headerId == privGeneralRecord?.HeaderId && generalRecord.DataKubun == privGeneralRecord.DataKubun)
								{
									// 前行と同じ伝票なら出力しない
									context.Item.Value = null;
									context.Item.Format = null;
								}
							}
							break;
						case "Raikan_Mei1":	// 相手先
							{
								int headerId = generalRecord.HeaderId;
								// The counterparty name is also suppressed on repeated rows of the
								// same slip.
								if (headerId == privGeneralRecord?.HeaderId && generalRecord.DataKubun == privGeneralRecord.DataKubun)
								{
									context.Item.Value = null;
									context.Item.Format = null;
									break;
								}

								// ---------------------------
								// メイン部分編集
								// ---------------------------
								var kaikomiMei = KomokuEdit.GetDisplayDigitText(generalRecord.ShiresakiMei1, condList[0].TorihikisakiDisplayDigits);

								// ---------------------------
								// 相手先編集
								// ---------------------------
								if (condList[0].IsShiresakiCode)
								{
									// コードありなら、ありで
									torihikisakiStr = generalRecord.RaikanMark +
										String.Format(
										("({0,-"
													+ condList[0].SysInfo.TokuisakiKeta.ToString()) + "})",
										generalRecord.ShiresakiCode) + kaikomiMei;
									context.Item.Value = torihikisakiStr;
								}
								else
								{
									// コードなしなら、なしで
									context.Item.Value = generalRecord.RaikanMark + kaikomiMei;
								}

							}
							break;
						case "Mei2":	// 相手先
							{
								// 前行と同じ伝票なら出力しない
								int headerId = generalRecord.HeaderId;
								// The second counterparty line is suppressed on repeated rows of
								// the same slip, like the first line.
								if (headerId == privGeneralRecord?.HeaderId && generalRecord.DataKubun == privGeneralRecord.DataKubun)
								{
									context.Item.Value = null;
									context.Item.Format = null;
									break;
								}

								// コードありならコード桁数分も空ける
								torihikisakiStr = torihikisakiStr.PadLeft((condList[0].IsShiresakiCode)
									? (condList[0].SysInfo.TokuisakiKeta + 2 + 4 + 1)
									: 5);

								context.Item.Value = torihikisakiStr +
									KomokuEdit.GetDisplayDigitText(generalRecord.ShiresakiMei2, condList[0].TorihikisakiDisplayDigits - 4);
							}
							break;
					}
					break;
			}
		}

		/// <summary>
		/// 変数に値を出力するときにマイナスならマイナスカラーにする処理
		/// </summary>
		/// <param name="kingakuValue"></param>
		/// <param name="context"></param>
		private static void SetMinusColor(decimal kingakuValue, DocumentContext context)
		{
			// Only sets the flag for negative amounts; zero or positive amounts leave the item's
			// minus-colour setting unchanged.
			if (kingakuValue < 0)
			{
				//出力上は金額（Number）を文字列で返しているため、マイナスの場合マイナスカラーに
				context.Item.UseMinusColor = true;
			}
		}

		#endregion
	}
}
