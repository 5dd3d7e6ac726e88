/*
 * Shapes the stock summary report for PDF/print and Excel output by overriding the base report
 * framework's per-page, per-row, per-item and page-break hooks. Each hook reads the first
 * condition in context.Header and the current SA200OutputEntity. OnBeginPage emits a PDF bookmark
 * only when the grouping code changes, keeping the last code in m_BookMarkCode across pages, and
 * names the Excel sheet. SetRowType maps each record's DataKubun to a row type and leaves detail
 * rows on non-Excel output to the virtual SetMeisaiRowType. The item hooks fill title captions and
 * data values, and NeedToNextPage breaks the page after a grand-total row in non-Excel output.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.SA200 {
	/// <summary>
	/// 帳票出力基底クラスを表します。
	/// </summary>
	class SA200OutputDocumentBase : PelrinixReportOutputDocumentBase<BESA200Condition> {
		/// <summary>
		/// 直前に出力したブックマークのコード
		/// </summary>
		private string m_BookMarkCode;

		/// <summary>
		/// 直前に出力した商品コードのコード
		/// </summary>
		private string m_Syohin;

		/// <summary>
		/// <see cref="SA200OutputDocumentBase"/>クラスの新しいインスタンスを初期化します。
		/// </summary>
		public SA200OutputDocumentBase() { }

		/// <summary>
		/// 各明細行が出力される前に発生し、ドキュメントの構造を更新します。
		/// </summary>
		/// <param name="context">行出力コンテキスト</param>
		protected override void OnBeginPage(DocumentContext context) {
			// ヘッダを取得します。ブックマークだと１ページ目ではConditionEntity出ないのでこちらを使用
			List<BESA200Condition> condition = context.Header as List<BESA200Condition>;
			// The header is a list of conditions, and only its first element is used, as in the
			// other handlers here that read the header.
			BESA200Condition dto = condition[0];

			// データを取得します
			SA200OutputEntity record = context.Record as SA200OutputEntity;
			string oldDataKey = string.Empty;
			string defaultDataText = string.Empty;

			// If either `as` cast yields null, the method returns before touching the bookmark or
			// sheet name, so m_BookMarkCode keeps its previous value.
			if (condition == null || record == null) return;

			// Bookmarks are produced only for PDF output and only while the stock-management flag
			// is Off.
			if ((context.OutputType == OutputType.PDF) && (dto.SysInfo.ZaikoKanri == RevOnOffType.Off)) {
				// m_BookMarkCode persists across pages, so a bookmark is set only when the group
				// code changes; for pages with codes A, A, B, bookmarks are set on the first and
				// third pages only.
				if (m_BookMarkCode != record.BookMarkCode) {
					// In warehouse order, only the Meisai calc type produces bookmarks; any other
					// calc type sets none and leaves m_BookMarkCode unchanged, so the comparison
					// above repeats on every page.
					if (dto.Order == (int)KomokuID.Z_SO_KEY) {
						// 倉庫ブックマーク
						if (dto.CalcType == SokoCalcType.Meisai) {
							// 倉庫明細
							string bookmarkText = KomokuEdit.EditCode(KomokuID.SOKO_CD, dto.SysInfo, record.BookMarkCode, record.BookMarkMei1, record.BookMarkMei2);

							// Trim removes leading and trailing whitespace from the edited code
							// and names before the text becomes the bookmark.
							context.BookMark1 = bookmarkText.Trim();
							// Recording the code only after a bookmark is set is what suppresses
							// repeats for later pages of the same group.
							m_BookMarkCode = record.BookMarkCode;
						}
					} else {
						string bookmarkText = string.Empty;

						// When Key1 is the product classification key, the code is edited as a
						// product code rather than with Key1 itself.
						if (dto.Key1 == KomokuID.CLS_SYO_KEY) {
							// 商品に特別に区分名称を施す
							bookmarkText = KomokuEdit.EditCode(KomokuID.SYOHIN_CD, dto.SysInfo, record.BookMarkCode, record.BookMarkMei1, record.BookMarkMei2);
						} else {
							bookmarkText = KomokuEdit.EditCode(dto.Key1, dto.SysInfo, record.BookMarkCode, record.BookMarkMei1, record.BookMarkMei2);
						}

						context.BookMark1 = bookmarkText.Trim();
						m_BookMarkCode = record.BookMarkCode;
					}
				}
			}

			m_Syohin = record.Key1Code;

			// The Excel sheet gets the same fixed name whatever the condition holds.
			if (context.OutputType == OutputType.EXCEL) {
				context.SheetName = "在庫集計表";
			}
		}

		/// <summary>
		/// 明細の行タイプの初期化をします。
		/// </summary>
		/// <param name="context">行出力コンテキスト</param>
		protected virtual void SetMeisaiRowType(DocumentContext context) { }

		/// <summary>
		/// 明細行タイプを切り替えます。
		/// </summary>
		/// <param name="context">現在の明細行出力コンテキスト</param>
		/// <remarks>帳票印刷用クラスを継承する場合は、グループのタイトルに該当するところでグループの区切りの明細タイプＩＤを、それ以外で明細のタイプＩＤを設定すること。</remarks>
		protected override void SetRowType(DocumentContext context) {
			SA200OutputEntity record = context.Record as SA200OutputEntity;
			// Extra row types are cleared on every call, so each record starts with only the
			// RowType set below; a subclass's SetMeisaiRowType may then add its own.
			record.AnyRowTypes.Clear();

			// A DataKubun value not listed below leaves RowType as the record already had it.
			switch (record.DataKubun) {
				case BESA200.DataKubunType.ItemDetailTitle:	// 明細データ（１行目のデータ）
					record.RowType = SA200RowType.RowKey2;
					break;
				case BESA200.DataKubunType.SubTotal:		// 小計
					// 明細の小計行
					record.RowType = SA200RowType.RowKey2Kei;
					break;

				case BESA200.DataKubunType.AllTotal:		// 総合計
					// 総合計
					record.RowType = SA200RowType.RowKey1Kei;
					break;

				case BESA200.DataKubunType.ItemDetail:
					record.RowType = SA200RowType.RowDefault;
					// Excel detail rows always keep RowDefault; other outputs let the virtual hook
					// replace or extend it.
					if (context.OutputType != OutputType.EXCEL) {
						// 明細行のタイプ
						this.SetMeisaiRowType(context);
					}
					break;
			}
		}

		/// <summary>
		/// 項目設定のBeginイベント（Excelのみのイベント）
		/// </summary>
		/// <param name="context">行出力コンテキスト</param>
		protected override void OnBeginItemCommon(DocumentContext context) {
			// The base handler runs first, then only named items in the data band are adjusted.
			base.OnBeginItemCommon(context);

			if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name)) {
				if (context.Item.OutputClass == OutputClass.DataBand) {
					SA200OutputEntity record = context.Record as SA200OutputEntity;

					switch (context.Item.Name) {
						case "Genpinsu":
						case "Nyukasu":
						case "Syukasu":
						case "KariSyukasu":
						case "Zaikosu":
						case "KurikoshiZaiko":
						case "HachuZansu":
						case "JuchuZansu":
							// All quantity columns share the record's MaxSuryoKeta digit count, so
							// they line up with the same number of decimal places.
							this.SetDigitFormat(context, record.MaxSuryoKeta);
							break;

						case "ZaikoTanka":
							this.SetDigitFormat(context, record.TankaKeta);
							break;

						case "ZaikoTsukisu":
							// Negative month counts are drawn in the minus color; for example,
							// -1.5 sets it and 0 clears it.
							context.Item.UseMinusColor = (record.ZaikoTsukisu < 0);
							break;
					}
				}
			}
		}

		/// <summary>
		/// 項目設定のBeginイベント
		/// </summary>
		/// <param name="context">行出力コンテキスト</param>
		/// <remarks>各明細が出力される前に発生し、テキスト内容を編集します。</remarks>
		protected override void OnBeginItemPrint(DocumentContext context) {
			// The base handler runs before the title and data-band text is edited.
			base.OnBeginItemPrint(context);

			if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name)) {
				if (context.Item.OutputClass == OutputClass.PageTitle) {		// ページタイトル

					BESA200Condition dto = (context.Header as List<BESA200Condition>)[0];
					SA200OutputEntity record = context.Record as SA200OutputEntity;

					if (context.Item.Name == "Key1Title") {
						string text = string.Empty;
						// With stock management On, Key1Title is left blank.
						if (dto.SysInfo.ZaikoKanri != RevOnOffType.Off) {
							text = string.Empty;
						} else {
							// Title text is built as the classification name, a colon, then the
							// edited code and name of the current record's Key1.
							if (dto.Order == (int)KomokuID.Z_SO_KEY) {
								// 倉庫
								if (dto.CalcType == SokoCalcType.Meisai) {
									// 明細集計時
									text = KomokuEdit.EditBunruiId(KomokuID.SOKO_CD, dto.SysInfo, true) + ":" + KomokuEdit.EditCode(KomokuID.SOKO_CD, dto.SysInfo, record.Key1Code, record.Key1Mei);
								}else {
									// In warehouse order with any calc type other than Meisai, a
									// fixed total label replaces the per-warehouse title.
									text = "倉庫計";
								}
							} else {
								// As with the bookmark, the product classification key is edited
								// as a product code.
								if (dto.Key1 == KomokuID.CLS_SYO_KEY) {	
									// 商品
									text = KomokuEdit.EditBunruiId(KomokuID.SYOHIN_CD, dto.SysInfo, true) + ":" + KomokuEdit.EditCode(KomokuID.SYOHIN_CD, dto.SysInfo, record.Key1Code, record.Key1Mei);
								} else {
									text = KomokuEdit.EditBunruiId(dto.Key1, dto.SysInfo, true) + ":" + KomokuEdit.EditCode(dto.Key1, dto.SysInfo, record.Key1Code, record.Key1Mei);
								}
							}
						}

						context.Item.Value = text;
					} else if (context.Item.Name == "Key1Title_KikakuColorSize") {
						// 企画品番、カラー、サイズを明細に出す時
						if (dto.SysInfo.ZaikoKanri == RevOnOffType.Off &&
								dto.Order == (int)KomokuID.Z_SYO_KEY &&
								(dto.Key1 == KomokuID.CLS_SYO_KEY || dto.Key1 == KomokuID.SYOHIN_CD)) {

							// The lead padding is 13 plus the product code width; with SyohinKeta
							// 8, 21 spaces precede the text. When the condition above fails, the
							// item keeps its template value.
							string space = new string(' ', 13 + dto.SysInfo.SyohinKeta);
							context.Item.Value = space + KomokuEdit.GetDisplayStringKikakuColorSize(record.KikakuKataban, record.Color, record.Size, dto);
						}
					} else if (context.Item.Name == "TitleOther") {
						// 計算期間 From ～ Toの編集
						context.Item.Value = KomokuEdit.EditDateFromTo(dto.SysInfo.Nengo, dto.CalcDateFrom, dto.CalcDateTo);
					} else if (context.Item.Name == "Key3Title") {
						// 何も処理しない
					} else if (context.Item.Name == "ZaikosuCaption2") {
						// 何も処理しない
					} else if (context.Item.Name == "ZaikoKingakuCaption2") {
						// テキストクリア
						if (dto.InjiZaikoTanka && dto.IsZaikoTanka == true)
							context.Item.Value = "F×G";
						else
							context.Item.Value = string.Empty;
					}
				} else if (context.Item.OutputClass == OutputClass.DataBand) {
					// The data-band branch reads the same record and first condition as the title
					// branch.
					SA200OutputEntity record = context.Record as SA200OutputEntity;
					BESA200Condition dto = (context.Header as List<BESA200Condition>)[0];

					if (context.Item.Name == "ZaikoTsukisu") {
						// The month count goes through EditTsuki, giving one decimal place.
						context.Item.Value = this.EditTsuki(record.ZaikoTsukisu);
					} else if (context.Item.Name == "SyohinMei2") {
						// The second product name appears only in stock-managed or warehouse order
						// with Key3 as the product code; IsScd adds SyohinKeta + 2 spaces, and the
						// text is then fitted to SyohinMei2DisplayDigits.
						if ((dto.SysInfo.ZaikoKanri == RevOnOffType.On || dto.Order == (int)KomokuID.Z_SO_KEY) && dto.Key3 == KomokuID.SYOHIN_CD) {
							// 取引先で使用する時にスペースを入れて文字数に合わせる
							string space = dto.IsScd ? string.Empty.PadLeft(dto.SysInfo.SyohinKeta + 2) : string.Empty;
							context.Item.Value = space + KomokuEdit.GetDisplayDigitText(record.SyohinMei2, dto.SyohinMei2DisplayDigits);
						}
					} else if (context.Item.Name == "KikakuColorSize") {
						// The same order and Key3 conditions as the second product name decide
						// whether the plan number, color and size text is filled.
						if (dto.SysInfo.ZaikoKanri == RevOnOffType.On || dto.Order == (int)KomokuID.Z_SO_KEY ) {
							if (dto.Key3 == KomokuID.SYOHIN_CD) {
								context.Item.Value = this.GetMeisaiKikakuKatabanColorSize(context);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 月数を編集します。
		/// </summary>
		/// <param name="tsukisu">月数</param>
		/// <returns>編集後の月数:文字列</returns>
		private string EditTsuki(decimal tsukisu) {
			string returnStr = string.Empty;
			// The format gives one decimal place and at least one integer digit; for example,
			// 12.34 becomes "12.3" and 0 becomes "0.0".
			return tsukisu.ToString("###0.0");
		}

		/// <summary>
		/// 項目設定の共通エリアのBeginイベント
		/// </summary>
		/// <param name="context">行出力コンテキスト</param>
		/// <remarks>各明細が出力される前に発生し、テキスト内容を編集します。</remarks>
		protected override void OnBeginItemExcel(DocumentContext context) {
			// The base Excel handler runs first; the rest relabels captions and replaces some cell
			// values for Excel output.
			base.OnBeginItemExcel(context);

			if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name)) {
				if (context.Item.OutputClass == OutputClass.PageTitle) {		// ページタイトル

					BESA200Condition condition = (context.Header as List<BESA200Condition>)[0];

					// The Key1 caption names the warehouse when stock management is On or the
					// order is by warehouse, and names the product when Key1 is the product
					// classification key; otherwise the template value stays.
					if (context.Item.Name == "Key1CodeCaption") {
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.On) {
							context.Item.Value = condition.SysInfo.GetName(KomokuID.SOKO_CD, false) + "コード";
						} else if (condition.Order == (int)KomokuID.Z_SO_KEY) {
							//倉庫
							context.Item.Value = condition.SysInfo.GetName(KomokuID.SOKO_CD, false) + "コード";
						} else if (condition.Key1 == KomokuID.CLS_SYO_KEY) {
							// 商品
							context.Item.Value = condition.SysInfo.GetName(KomokuID.SYOHIN_CD, false) + "コード";
						}
					} else if (context.Item.Name == "Key1Mei1Caption") {
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.On) {
							context.Item.Value = condition.SysInfo.GetName(KomokuID.SOKO_CD, false) + "名";
						} else if (condition.Order == (int)KomokuID.Z_SO_KEY) {
							//倉庫
							context.Item.Value = condition.SysInfo.GetName(KomokuID.SOKO_CD, false) + "名";
						} else if (condition.Key1 == KomokuID.CLS_SYO_KEY) { // 商品
							context.Item.Value = condition.SysInfo.GetName(KomokuID.SYOHIN_CD, false) + "名";
						}
					} else if (context.Item.Name == "Key2CodeCaption") {
						// The Key2 captions change only in the product-order layout with Key1 as
						// the product classification key.
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.Off
							&& condition.Order == (int)KomokuID.Z_SYO_KEY
							&& condition.Key1 == KomokuID.CLS_SYO_KEY) {
							context.Item.Value = condition.SysInfo.GetName(KomokuID.CLS_SYO_KEY, false);
						}
					} else if (context.Item.Name == "Key2Mei1Caption") {
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.Off
							&& condition.Order == (int)KomokuID.Z_SYO_KEY
							&& condition.Key1 == KomokuID.CLS_SYO_KEY) {
							context.Item.Value = string.Empty;
						}
					} else if (context.Item.Name == "Key3CodeCaption") {
						// In product order, the Key3 column carries the warehouse; otherwise a
						// Key3 set to the product classification key gets that classification's
						// name.
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.Off &&
							condition.Order == (int)KomokuID.Z_SYO_KEY) {
							context.Item.Value = condition.SysInfo.GetName(KomokuID.SOKO_CD, false) + "コード";
						} else if (condition.Key3 == KomokuID.CLS_SYO_KEY) {
							context.Item.Value = condition.SysInfo.GetName(KomokuID.CLS_SYO_KEY, false);
						}
					} else if (context.Item.Name == "Key3Mei1Caption") {
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.Off &&
							condition.Order == (int)KomokuID.Z_SYO_KEY) {
							context.Item.Value = condition.SysInfo.GetName(KomokuID.SOKO_CD, false) + "名";
						} else if (condition.Order == (int)KomokuID.Z_SO_KEY &&
							condition.Key3 == KomokuID.CLS_SYO_KEY) {
							context.Item.Value = string.Empty; //企画品番カラーサイズの値がその位置に出るのでここは非表示に
						}
					}
				} else if (context.Item.OutputClass == OutputClass.DataBand) {
					BESA200Condition condition = (context.Header as List<BESA200Condition>)[0];

					// In warehouse order with the Gokei calc type, the code cell is blanked and
					// the name cell gets a fixed total label, so the sheet shows one total line
					// instead of a warehouse.
					if (context.Item.Name == "Key1Code") {
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.Off &&
							condition.Order == (int)KomokuID.Z_SO_KEY &&
							condition.CalcType == SokoCalcType.Gokei) {
							context.Item.Value = string.Empty;
						}
					} else if (context.Item.Name == "Key1Mei") {
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.Off &&
							condition.Order == (int)KomokuID.Z_SO_KEY &&
							condition.CalcType == SokoCalcType.Gokei) {
							context.Item.Value = "倉庫計";
						}
					} else if (context.Item.Name == "DataKubun") {
						SA200OutputEntity record = context.Record as SA200OutputEntity;
						// DataKubun is written as its integer value.
						context.Item.Value = (int)record.DataKubun;
					} else if (context.Item.Name == "Key2Code") {
						// In the product-order layout, a Key2 code that is blank after trimming is
						// shown as fixed text instead of an empty cell.
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.Off &&
							condition.Order == (int)KomokuID.Z_SYO_KEY &&
							condition.Key1 == KomokuID.CLS_SYO_KEY &&
							string.IsNullOrEmpty((context.Record as SA200OutputEntity).Key2Code.Trim())) {
							context.Item.Value = "管理外";
						}
					} else if (context.Item.Name == "Key3Code") {
						// In stock-managed or warehouse order, a blank Key3 code under the product
						// classification key gets the same fixed text.
						if (condition.SysInfo.ZaikoKanri == RevOnOffType.On ||
							condition.Order == (int)KomokuID.Z_SO_KEY) {
							if (condition.Key3 == KomokuID.CLS_SYO_KEY &&
							string.IsNullOrEmpty((context.Record as SA200OutputEntity).Key3Code.Trim()))
								context.Item.Value = "管理外";
						}
					}
				}
			}
		}

		/// <summary>
		/// キーのコード列キャプションを取得します（EXCEL用）
		/// </summary>
		/// <param name="key">分類項目</param>
		/// <param name="sysInfo">システム情報</param>
		/// <returns>キーのコード列キャプション</returns>
		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo) {
			// Code column captions are the item's name from the system info followed by a fixed
			// suffix.
			return	sysInfo.GetName(key, false) + "コード";
		}

		/// <summary>
		/// キーの名称１列キャプションを取得します（EXCEL用）
		/// </summary>
		/// <param name="key">分類項目</param>
		/// <param name="sysInfo">システム情報</param>
		/// <returns>キーの名称１列キャプション</returns>
		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo) {
			string value = sysInfo.GetName(key, false);

			string returnStr = string.Empty;
			// SO_KEY gets the first-name suffix because it also has a second name column, whose
			// caption comes from SetExcelKeyMei2Caption; other keys get the plain suffix.
			if (key == KomokuID.SO_KEY) {
				returnStr = value + "名１";
			} else {
				returnStr = value + "名";
			}

			return returnStr;
		}

		/// <summary>
		/// キーの名称２列キャプション（部門は部門名1、名称2の順で使用する）を取得します
		/// </summary>
		/// <param name="key">分類項目</param>
		/// <param name="sysInfo">システム情報</param>
		/// <returns>キーの名称２列キャプション</returns>
		protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo) {
			return sysInfo.GetName(key, false) + "名２";
		}

		/// <summary>
		/// 改ページ処理をするかを取得します
		/// </summary>
		/// <param name="context">行コンテキスト</param>
		/// <returns>true:改ページ処理をする、false:改ページ処理をしない</returns>
		protected override bool NeedToNextPage(DocumentContext context) {
			// Excel output never breaks pages here.
			if (context.OutputType == OutputType.EXCEL) return false;
			SA200OutputEntity record = context.Record as SA200OutputEntity;
			SA200OutputEntity nextRecord = context.PeekNextRecord() as SA200OutputEntity;
			// A break follows a grand-total row only when another record comes after it, so the
			// last total never forces a break.
			if (record != null && nextRecord != null && record.DataKubun == BESA200.DataKubunType.AllTotal) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// 明細の商品名を取得します。
		/// </summary>
		/// <param name="context">行コンテキスト</param>
		/// <returns>明細の商品名</returns>
		protected string GetMeisaiSyohinMei(DocumentContext context) {
			BESA200Condition condition = (context.Header as List<BESA200Condition>)[0];
			SA200OutputEntity record = context.Record as SA200OutputEntity;

			// 取引先運用ならば、スペースを入れて商品コードの文字数に合わせる
			int length = condition.IsScd ? condition.SysInfo.SyohinKeta + 2 : 0;

			string text = string.Empty;
			if (condition.IsScd == true) {
				text = KomokuEdit.EditCode(condition.Key3, condition.SysInfo, record.Key3Code, record.Key3Mei);
			} else {
				text = record.Key3Mei;
			}

			return KomokuEdit.GetDisplayDigitText(text, condition.SyohinMeiDisplayDigits + length);
		}

		/// <summary>
		/// 明細の企画品番、カラー、サイズを取得します。
		/// </summary>
		/// <param name="context">行コンテキスト</param>
		/// <returns>明細の企画品番、カラー、サイズ</returns>
		protected string GetMeisaiKikakuKatabanColorSize(DocumentContext context) {
			BESA200Condition condition = (context.Header as List<BESA200Condition>)[0];
			SA200OutputEntity record = context.Record as SA200OutputEntity;

			// With IsScd, SyohinKeta + 2 spaces are prefixed to align with the code column;
			// SyohinKeta 6 gives 8 spaces.
			string space = condition.IsScd ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2) : string.Empty;
			return space + KomokuEdit.EditKikakuColorSize(record.KikakuKataban, record.Color, record.Size, condition);
		}

		/// <summary>
		/// SA200帳票のロウタイプを定義する静的クラスです
		/// </summary>
		protected static class SA200RowType {
			/// <summary>
			/// ヘッダーの行タイプ
			/// </summary>
			public const string RowKey2 = "RowKey2";
			/// <summary>
			/// 3Lineのヘッダーの行タイプ
			/// </summary>
			public const string RowKey2_3Line = "RowKey2_3Line";
			/// <summary>
			/// デフォルトの行タイプ
			/// </summary>
			public const string RowDefault = "RowDefault";
			/// <summary>
			/// デフォルトの企画行タイプ
			/// </summary>
			public const string RowDefault_Kikaku = "RowDefault_Kikaku";
			/// <summary>
			/// デフォルトの品名名称2行タイプ
			/// </summary>
			public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
			/// <summary>
			/// デフォルトの3行行タイプ
			/// </summary>
			public const string RowDefault_3Line = "RowDefault_3Line";
			/// <summary>
			/// 部門計の行タイプ
			/// </summary>
			public const string RowKey2Kei = "RowKey2Kei";
			/// <summary>
			/// 部門計の3Lineの行タイプ
			/// </summary>
			public const string RowKey2Kei_3Line = "RowKey2Kei_3Line";
			/// <summary>
			/// 合計の行タイプ
			/// </summary>
			public const string RowKey1Kei = "RowKey1Kei";
			/// <summary>
			/// 合計の3Lineの行タイプ
			/// </summary>
			public const string RowKey1Kei_3Line = "RowKey1Kei_3Line";
			/// <summary>
			/// 区切り行の行タイプ
			/// </summary>
			public const string RowKeiLine = "RowKeiLine";
		}
	}
}
