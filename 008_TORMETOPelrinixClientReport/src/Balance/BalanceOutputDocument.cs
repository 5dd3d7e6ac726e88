/*
 * Drives the print, bookmark, Excel and CSV output of the year-end balance carry-forward report
 * through overrides of the base document hooks. Each record's DataKubun is mapped to a row style.
 * In print output, extra rows are inserted: a Key2 heading when Key2Code changes, and a blank row
 * after a Key2 subtotal. Item hooks fill values from the header data, from the record's fields or
 * from the selected amount targets, which are looked up by item name. m_BookMarkCode keeps the
 * last Key1 code across pages so that a bookmark is set only when Key1 changes. The nested
 * HeaderData and BalanceOutputEntity classes build the captions and the padded code/name strings.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
	/// <summary>
	/// 年度決算繰越残印刷ドキュメント
	/// </summary>
	public class BalanceOutputDocument : PelrinixOutputDocumentBase
	{
		/// <summary>ブックマーク用：マスタコード</summary>
		private string m_BookMarkCode = null;

		/// <summary>
		/// 取引先の桁数を取得します。
		/// </summary>
		private int TorihikisakiKeta
		{
			// Code width of the counterparty: AR uses the customer width and AP uses the supplier
			// width.
			get
			{
				switch (Condition.SystemKubun)
				{
					case PelrinixKanApplicationType.AR:
						return SysInfo.TokuisakiKeta;
					case PelrinixKanApplicationType.AP:
						return SysInfo.ShireKeta;
				}

				// Any system kind other than AR or AP is rejected here.
				throw new TormetoArgumentException("定義されていないシステム区分が指定されました。");
			}
		}

		/// <summary>
		/// 金額列書き込みディクショナリを取得します。
		/// </summary>
		private Dictionary<string, IBalanceOutputTarget> BalanceOutputTargetDictionary { get; } = null;

		/// <summary>
		/// システム情報を取得します。
		/// </summary>
		private BESysInfo SysInfo { get; }

		/// <summary>
		/// 抽出条件を取得します。
		/// </summary>
		private BalanceConditionBase Condition { get; }

		/// <summary>
		/// 表形式を取得します。
		/// </summary>
		private bool IsTabular { get; }

		/// <summary>
		/// 年度決算繰越残印刷ドキュメントの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="outputColumnInfos">出力対象の金額情報リスト</param>
		/// <param name="sysInfo">システム情報</param>
		/// <param name="condition">抽出条件</param>
		/// <param name="isTabular">表形式指定</param>
		public BalanceOutputDocument(
			IEnumerable<IBalanceOutputTarget> outputColumnInfos, 
			BESysInfo sysInfo, 
			BalanceConditionBase condition,
			bool isTabular)
		{
			// Names must be unique, because ToDictionary throws on a duplicate key; the names
			// match the item names that SetValueCommonBody looks up.
			this.BalanceOutputTargetDictionary = outputColumnInfos.ToDictionary(columnInfo => columnInfo.Name);
			this.SysInfo = sysInfo;
			this.Condition = condition;
			this.IsTabular = isTabular;
		}

		/// <summary>
		/// ヘッダー情報を取得します。
		/// </summary>
		private HeaderData GetHeaderData(DocumentContext context)
		{
			// Header must be a non-empty List<HeaderData>, and only its first entry is used.
			return (context.Header as List<HeaderData>).First();
		}

		/// <summary>
		/// レコード情報を取得します。
		/// </summary>
		private BalanceOutputEntity GetRecord(DocumentContext context)
		{
			// The as cast gives null for a record of another type; NeedToNextPage checks for that.
			return context.Record as BalanceOutputEntity;
		}

		/// <summary>
		/// 前のレコードの情報を取得します。
		/// </summary>
		/// <param name="context">ドキュメント実行コンテキスト</param>
		/// <returns>レコード情報</returns>
		private BalanceOutputEntity GetPreviousRecord(DocumentContext context)
		{
			// Callers treat null as "no previous record", for example on the first record.
			return context.PeekPreviousRecord() as BalanceOutputEntity;
		}

		/// <summary>
		/// 次のレコードの情報を取得します。
		/// </summary>
		/// <param name="context">ドキュメント実行コンテキスト</param>
		/// <returns>レコード情報</returns>
		private BalanceOutputEntity GetNextRecord(DocumentContext context)
		{
			// Callers treat null as "no next record", for example on the last record.
			return context.PeekNextRecord() as BalanceOutputEntity;
		}

		#region IOutputDocument メンバ

		/// <summary>
		/// 行タイプ（行スタイル）を定義します。
		/// </summary>
		protected override void SetRowType(DocumentContext context)
		{
			var record = GetRecord(context);
			// Detail rows map to RowDefault, Key2 subtotals to RowKey2Total, Key1 totals to
			// RowKey1Total and period totals to RowKikanTotal. Any other DataKubun throws.
			switch (record.DataKubun)
			{
				case BEBalance.DataType.AtukaiShohinMeishu:
					record.RowType = "RowDefault";
					break;
				case BEBalance.DataType.ShokeiKamokuKei:
					record.RowType = "RowKey2Total";
					break;
				case BEBalance.DataType.MeishuKamokuKei:
					record.RowType = "RowKey1Total";
					break;
				case BEBalance.DataType.KikanGokei:
					record.RowType = "RowKikanTotal";
					break;
				default:
					throw new TormetoArgumentException("定義されていないデータ区分が指定されました。");
			}
		}

		/// <summary>
		/// ページの印刷、挿入を行います。
		/// </summary>
		protected override void OnBeginPage(DocumentContext context)
		{
			// The base page handling runs first, before the bookmark or sheet name is set.
			base.OnBeginPage(context);

			switch (context.OutputType)
			{
				//- ブックマーク印刷
				case OutputType.Bookmark:
					var record1 = GetRecord(context);
					// A bookmark is set only when a Key1 is chosen and the record's Key1 code
					// differs from the last one bookmarked. Consecutive pages for the same Key1
					// therefore share one bookmark.
					if (Condition.Key1 != KomokuID.None
						&& m_BookMarkCode != record1.BookMarkCode)
					{
						string code;
						if (Condition.Key1 == KomokuID.BumonGroup)
						{
							// Department-group codes are edited with the department code width;
							// other keys are edited through EditCode.
							code = TORMETO.Pelrinix.ClTools.KomokuEdit.EditFormBumonGroupCode(SysInfo.BumonKeta, record1.BookMarkCode, record1.BookMarkMei1);
						}
						else
						{
							code = TORMETO.Pelrinix.ClTools.KomokuEdit.EditCode(Condition.Key1, SysInfo, record1.BookMarkCode, record1.BookMarkMei1, record1.BookMarkMei2);
						}

						context.BookMark1 = code.Trim();
						// The code is remembered so that the next page can tell whether Key1
						// changed.
						m_BookMarkCode = record1.BookMarkCode;
					}
					break;
				//- Excelｼｰﾄ名印刷
				case OutputType.Export:
					//- ﾍｯﾀﾞｰ
					var hdData = GetHeaderData(context);
					// In Excel export, the sheet is named after the report title.
					context.SheetName = hdData.Title;
					break;
			}
		}

		/// <summary>
		/// レコード出力前の処理を行います。
		/// </summary>
		protected override void OnBeforeRecordOutput(DocumentContext context)
		{
			// Excel出力・CSV出力の場合は何もしない。
			if (context.OutputType == OutputType.Export ||
				context.OutputType == OutputType.Csv)
			{
				return;
			}

			// Without a Key2 there are no Key2 groups, so no heading rows are inserted.
			if (Condition.Key2 == KomokuID.None) return;

			//- レコードを取得
			var beforeRecord = GetPreviousRecord(context);
			var record = GetRecord(context);

			// A heading row is inserted before the first record and wherever Key2Code changes, but
			// only in front of detail rows. For example, with the Key2 codes A, A, B, a heading
			// goes before the first A and before B.
			if (beforeRecord == null || beforeRecord.Key2Code != record.Key2Code)
			{
				if (record.DataKubun == BEBalance.DataType.AtukaiShohinMeishu)
				{
					// The inserted row is a copy of the current record, so the heading shows this
					// record's Key2 code and name.
					InsertRow(new BalanceOutputEntity(record)
					{
						RowType = "RowKey2"
					});
				}
			}
		}

		/// <summary>
		/// レコード出力後の処理を行います。
		/// </summary>
		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			// Excel出力・CSV出力の場合は何もしない。
			if (context.OutputType == OutputType.Export ||
				context.OutputType == OutputType.Csv)
			{
				return;
			}

			// Tabular layout prints without the blank separator rows.
			if (IsTabular)
			{
				return;
			}

			//- レコードを取得
			var record = GetRecord(context);
			var nextRecord = GetNextRecord(context);

			//- 空行を挿入
			if (record.DataKubun == BEBalance.DataType.ShokeiKamokuKei
				&& nextRecord != null
				&& nextRecord.DataKubun == BEBalance.DataType.AtukaiShohinMeishu)
			{
				// A blank row separates a Key2 subtotal from the detail rows that follow it; none
				// is added before a Key1 total or a period total.
				InsertRow(new BalanceOutputEntity(record)
				{
					RowType = "RowBlank"
				});
			}
		}

		/// <summary>
		/// 共通アイテムの開始時に呼ばれます。
		/// </summary>
		protected override void OnBeginItemCommon(DocumentContext context)
		{
			//- CSV
			if (context.OutputType == OutputType.Csv)
			{
				//- 明細
				SetValueCommonBody(context);
			}
			//- ﾃﾞｻﾞｲﾝ
			else
			{
				//- ﾍｯﾀﾞｰ
				if (context.Item.OutputClass == OutputClass.Header)
				{
					// In print and export, header items and detail items are filled by different
					// methods. In CSV, every item is filled from the record.
					SetValueCommonHeader(context);
				}
				//- 明細
				else if (context.Item.OutputClass == OutputClass.Detail)
				{
					SetValueCommonBody(context);
				}
			}
		}

		/// <summary>
		/// 共通アイテムの値をヘッダーに設定します。
		/// </summary>
		private void SetValueCommonHeader(DocumentContext context)
		{
			//- 「Key1Title」
			if (context.Item.Name == "Key1Title")
			{
				// Key1Title is a header item, but its value comes from the current record, so it
				// shows the Key1 code and name of the record being printed.
				context.Item.Value = GetRecord(context).GetValue(context.Item.Name, SysInfo, Condition);
			}
			else
			{
				bool isExcel = context.OutputType == OutputType.Export;
				// isExcel only changes the department-group captions in HeaderData.
				context.Item.Value = GetHeaderData(context).GetValue(context.Item.Name, SysInfo, Condition, isExcel);
			}
		}

		/// <summary>
		/// 共通アイテムの値を明細に設定します。
		/// </summary>
		private void SetValueCommonBody(DocumentContext context)
		{
			// Selected amount columns are matched by item name. A negative value also turns on the
			// minus colour.
			if (BalanceOutputTargetDictionary.ContainsKey(context.Item.Name))
			{
				// The record is a BalanceOutputEntity, which derives from BEBalance, so the cast
				// holds for any record that GetRecord returns.
				decimal value = BalanceOutputTargetDictionary[context.Item.Name].GetValue((BEBalance)GetRecord(context));
				context.Item.UseMinusColor = value < 0;
				context.Item.Value = value;
			}
			else
			{
				// All other items go through the entity's GetValue, which returns null for names
				// it does not know.
				context.Item.Value = GetRecord(context).GetValue(context.Item.Name, SysInfo, Condition);
			}
		}

		/// <summary>
		/// 共通アイテムの印刷開始時に呼ばれます。
		/// </summary>
		protected override void OnBeginItemPrint(DocumentContext context)
		{
			if (context.Item.OutputClass == OutputClass.Detail)
			{
				//- ｺｰﾄﾞ・名称印刷
				int customerInfoMarginKeta = 2;
				// Counterparty columns get a width of display digits + code width + 2, where the 2
				// covers the parentheses. For example, 30 + 6 + 2 = 38 fits "(" + a 6-character
				// code + ")" + 30 characters of name.
				int keta = Condition.TorihikisakiDisplayDigits + TorihikisakiKeta + customerInfoMarginKeta;

				if (context.Item.Name == "TorihikisakiCodeMei1")
				{
					context.Item.Value = GetRecord(context).GetTorihikisakiCodeMei1(SysInfo, Condition, keta);
				}
				else if (context.Item.Name == "TorihikisakiMei2")
				{
					context.Item.Value = GetRecord(context).GetTorihikisakiMei2(SysInfo, Condition, keta);
				}
			}
		}

		/// <summary>
		/// 共通アイテムの Excel 出力開始時に呼ばれます。
		/// </summary>
		protected override void OnBeginItemExcel(DocumentContext context)
		{
			// && binds tighter than ||, so this holds for detail items in Excel export and for
			// header items in CSV.
			if (context.OutputType == OutputType.Export
				&& context.Item.OutputClass == OutputClass.Detail
				|| context.OutputType == OutputType.Csv
				&& context.Item.OutputClass == OutputClass.Header)
			{
				//- 取引先名
				if (context.Item.Name == "TorihikisakiMei1")
				{
					//- 計
					if (context.RowType == "RowKey1Total")
					{
						//- 見出し
						context.Item.Value = GetRecord(context).GetValue("Key1TotalCaption", SysInfo, Condition);
					}
					else if (context.RowType == "RowKey2Total")
					{
						//- 見出し
						context.Item.Value = GetRecord(context).GetValue("Key2TotalCaption", SysInfo, Condition);
					}
					else if (context.RowType == "RowKikanTotal")
					{
						//- 見出し
						context.Item.Value = GetRecord(context).GetValue("KikanTotalCaption", SysInfo, Condition);
					}
				}
				//- （期間計行以外）ﾏｽﾀｺｰﾄﾞ、ﾏｽﾀ名称
				else if (context.Item.Name == "Key1Code"
					|| context.Item.Name == "Key1Mei1")
				{
					// Period total rows have no Key1, so the Key1 code and name cells are blanked.
					if (context.RowType == "RowKikanTotal")
					{
						context.Item.Value = string.Empty;
					}
				}
			}
		}

		/// <summary>
		/// 改ページが必要かどうかを判定するFunctionを、オーバーライドして取得します。
		/// </summary>
		protected override bool NeedToNextPage(DocumentContext context)
		{
			// Excel and CSV output never break pages.
			if (context.OutputType == OutputType.Export ||
				context.OutputType == OutputType.Csv)
			{
				return false;
			}

			var record = GetRecord(context);
			var nextRecord = GetNextRecord(context);

			//- レコードが前後に存在する　＆＆　小計行の後が期間合計でない
			if (record != null
				&& nextRecord != null
				&& record.DataKubun == BEBalance.DataType.MeishuKamokuKei
				&& nextRecord.DataKubun != BEBalance.DataType.KikanGokei)
			{
				return true;
			}
			return false;
		}
		#endregion

		/// <summary>ヘッダー情報クラス</summary>
		public class HeaderData
		{
			/// <summary>タイトル1</summary>
			public string Title { get;  }

			/// <summary>コンストラクタ</summary>
			/// <param name="title"></param>
			public HeaderData(string title)
			{
				this.Title = title;
			}

			/// <summary>
			/// 項目名で値を取得します
			/// </summary>
			/// <param name="itemName">項目名</param>
			public object GetValue(string itemName, BESysInfo sysInfo, BalanceConditionBase condition, bool isExcel)
			{
				//- Title
				if (itemName == "Title")
				{
					// Item names that are not matched below return null.
					return Title;
				}
				//- TitleOther
				if (itemName == "TitleOther")
				{
					// The selected period is edited into a from-to string using the era setting
					// from system info.
					return GetTitleOther(sysInfo, condition.CalcDateFrom, condition.CalcDateTo);
				}
				//- Key1CodeCaption
				if (itemName == "Key1CodeCaption")
				{
					return GetKeyCodeCaption(sysInfo, condition.Key1, isExcel);
				}
				//- Key1Mei1Caption
				if (itemName == "Key1Mei1Caption")
				{
					return GetKeyMei1Caption(sysInfo, condition.Key1, isExcel);
				}
				//- Key2CodeCaption
				if (itemName == "Key2CodeCaption")
				{
					return GetKeyCodeCaption(sysInfo, condition.Key2, isExcel);
				}
				//- Key2Mei1Caption
				if (itemName == "Key2Mei1Caption")
				{
					return GetKeyMei1Caption(sysInfo, condition.Key2, isExcel);
				}
				return null;
			}

			/// <summary>
			/// その他タイトル文字列を取得します。
			/// </summary>
			private string GetTitleOther(
				BESysInfo sysInfo,
				IntDate calcDateFrom,
				IntDate calcDateTo)
			{
				//- 選択された期間を編集して返します。
				string title = KomokuEdit.EditDateFromTo(
					sysInfo.Nengo,
					calcDateFrom,
					calcDateTo);
				return title;
			}

			/// <summary>
			/// キーコードの見出し文字列を取得します。
			/// </summary>
			/// <param name="sysInfo">システム情報</param>
			/// <param name="komokuId">項目ＩＤ</param>
			/// <param name="isExcel">Excel用かを指定。</param>
			/// <returns></returns>
			private string GetKeyCodeCaption(BESysInfo sysInfo, KomokuID komokuId, bool isExcel)
			{
				string key = sysInfo.GetName(komokuId, false);

				// In Excel, department-group captions use a fixed word instead of the name from
				// system info; everywhere else the GetName caption is used.
				if (komokuId == KomokuID.BumonGroup && isExcel)
				{
					key = "部門グループ";
				}

				return key + "コード";
			}

			/// <summary>
			/// マスタ名称の見出し文字列を取得します。
			/// </summary>
			/// <param name="sysInfo">システム情報</param>
			/// <param name="komokuId">項目ＩＤ</param>
			/// <param name="isExcel">Excel用かを指定。</param>
			/// <returns></returns>
			private string GetKeyMei1Caption(BESysInfo sysInfo, KomokuID komokuId, bool isExcel)
			{
				string key = sysInfo.GetName(komokuId, false);

				// Same rule as GetKeyCodeCaption, with 名 appended in place of コード.
				if (komokuId == KomokuID.BumonGroup && isExcel)
				{
					key = "部門グループ";
				}

				return key + "名";
			}
		}

		/// <summary>
		/// 年度決算繰越残印刷ドキュメント用のエンティティクラスです。
		/// </summary>
		public class BalanceOutputEntity 
			: BEBalance, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
		{
			/// <summary>
			/// BaseEntityクラスのインスタンスから年度決算繰越残印刷ドキュメント用のエンティティのデータをコピーして、
			/// 年度決算繰越残印刷ドキュメント用のエンティティのインスタンスを初期化します。
			/// </summary>
			public BalanceOutputEntity(BEBalance target)
			{
				// The copy constructor creates the inserted heading and blank rows from the
				// current record's data.
				target.CopyTo(this);
			}

			/// <summary>
			/// 行タイプ
			/// </summary>
			public string RowType { get; set; }

			/// <summary>
			/// ブックマーク用コード
			/// </summary>
			public string BookMarkCode
			{
				get
				{
					// Bookmarks are keyed on Key1, the same key OnBeginPage compares with
					// m_BookMarkCode.
					return this.Key1Code;
				}
			}

			/// <summary>
			/// ブックマーク用マスタ名
			/// </summary>
			public string BookMarkMei1
			{
				get
				{
					return this.Key1Mei1;
				}
			}

			/// <summary>
			/// ブックマーク用マスタ名（検索用）
			/// </summary>
			public string BookMarkMei2
			{
				get
				{
					// 年度決算繰越残印刷にはマスタ名（検索用）が存在しないので処理なし。
					return null;
				}
			}

			/// <summary>
			/// 指定された項目値を取得します。
			/// </summary>
			/// <param name="itemName"></param>
			public object GetValue(
				string itemName, 
				BESysInfo sysInfo,
				BalanceConditionBase condition)
			{
				//- TorihikisakiCodeMei1
				if (itemName == "TorihikisakiCodeMei1")
				{
					// This overload pads only the code and does not fit the result to a display
					// width.
					return GetTorihikisakiCodeMei1(sysInfo, condition);
				}
				//- TorihikisakiCode
				else if (itemName == "TorihikisakiCode")
				{
					return this.TorihikisakiCode;
				}
				//- TorihikisakiMei1
				else if (itemName == "TorihikisakiMei1")
				{
					return this.TorihikisakiMei1;
				}
				//- TorihikisakiMei2
				else if (itemName == "TorihikisakiMei2")
				{
					return this.TorihikisakiMei2;
				}
				//- Key1Title
				else if (itemName == "Key1Title")
				{
					return GetKey1Title(sysInfo, condition.Key1);
				}
				//- Key2Title
				else if (itemName == "Key2Title")
				{
					return GetKey2Title(sysInfo, condition.Key2);
				}
				//- Key1TotalCaption
				else if (itemName == "Key1TotalCaption")
				{
					return GetKeyTotalCaption(sysInfo, condition.Key1);
				}
				//- Key2TotalCaption
				else if (itemName == "Key2TotalCaption")
				{
					return GetKeyTotalCaption(sysInfo, condition.Key2);
				}
				//- KikanTotalCaption
				else if (itemName == "KikanTotalCaption")
				{
					return "【期 間  合 計】";
				}
				//- Key1Code
				else if (itemName == "Key1Code")
				{
					return this.Key1Code;
				}
				//- Key1Mei1
				else if (itemName == "Key1Mei1")
				{
					return this.Key1Mei1;
				}
				//- Key2Code
				else if (itemName == "Key2Code")
				{
					return this.Key2Code;
				}
				//- Key2Mei1
				else if (itemName == "Key2Mei1")
				{
					return this.Key2Mei1;
				}
				//- DataKubun
				else if (itemName == "DataKubun")
				{
					return (int)this.DataKubun;
				}
				// Item names that are not matched return null, which SetValueCommonBody then
				// writes as the item value.
				return null;
			}

		/// <summary>
		/// 取引先の桁数を取得します。
		/// </summary>
		private int GetTorihikisakiKeta(BESysInfo sysInfo, PelrinixKanApplicationType systemKubun)
		{
			// Same AR/AP rule as the outer TorihikisakiKeta, worked from the arguments instead of
			// the document's state.
			switch (systemKubun)
			{
				case PelrinixKanApplicationType.AR:
					return sysInfo.TokuisakiKeta;
				case PelrinixKanApplicationType.AP:
					return sysInfo.ShireKeta;
			}

			throw new TormetoArgumentException("定義されていないシステム区分が指定されました。");
		}

		/// <summary>
		/// キー項目の見出し情報（「明細科目：(********)******」または、「■(********)******」の形式）を取得します。
		/// </summary>
		/// <param name="sysInfo">システム情報</param>
		/// <param name="komokuId">項目ＩＤ</param>
		/// <returns>項目見出し文字列</returns>
		private string GetKey1Title(BESysInfo sysInfo, KomokuID komokuId)
		{
			// データ区分が計(40)の場合には、Key1Title、Key2Titleには情報が存在しないのでnull値を返します。
			if (komokuId == KomokuID.None)
			{
				// With no Key1 chosen there is no title, so null is returned.
				return null;
			}
			else
			{
				int captionCount = 10;
				// The code is padded to the key's code length, plus one for department groups.
				int codeLength = sysInfo.GetCodeLength(komokuId);
				// 部門グループは予め桁数が１桁オーバーするため扱いを特別にします。
				if (komokuId == KomokuID.BumonGroup)
				{
					codeLength++;
				}

				// The caption is padded to 10 characters so that titles line up, giving the form
				// "caption:(code)name".
				string caption = StringTool.PadRightSpace(sysInfo.GetName(komokuId, false), captionCount);
				string code = StringTool.PadRightSpace(this.Key1Code, codeLength);
				string mei1 = this.Key1Mei1;

				// 期間内データ区分別の見出し情報は以下の形式にて出力する。(９０桁)
				//  ・【明細科目、貸方科目、借方科目、摘要、補助科目１、補助科目２、補助科目３】：「明細科目：(********)******」
				//  ・【部門グループ】：「部門グループ：(**)******」
				// Note:明細科目は１０桁固定とする
				return (caption + ":(" + code + ")" + mei1);
			}
		}

		/// <summary>
		/// Key2Titleを取得します。
		/// </summary>
		/// <param name="sysInfo">システム情報</param>
		/// <param name="komokuId">項目ＩＤ</param>
		/// <returns></returns>
		private string GetKey2Title(BESysInfo sysInfo, KomokuID komokuId)
		{
			// Unlike GetKey1Title, there is no check for None here, and the title carries no
			// caption.
			int codeLength = sysInfo.GetCodeLength(komokuId);
			// 部門グループは予め桁数が１桁オーバーするため扱いを特別にします。
			if (komokuId == KomokuID.BumonGroup)
			{
				codeLength++;
			}

			string code = StringTool.PadRightSpace(this.Key2Code, codeLength);
			string mei1 = this.Key2Mei1;

			// 期間内データ区分別の見出し情報は以下の形式にて出力する。(９０桁)
			//  ・【明細科目、貸方科目、借方科目、摘要、補助科目１、補助科目２、補助科目３、部門】：「■(********)******」
			return "■(" + code + ")" + mei1;
		}

		/// <summary>
		/// 取引先ｺｰﾄﾞ・名称を取得します。
		/// </summary>
		/// <param name="sysInfo">システム情報</param>
		/// <param name="condition">抽出条件</param>
		private string GetTorihikisakiCodeMei1(BESysInfo sysInfo, BalanceConditionBase condition)
		{
			var keta = GetTorihikisakiKeta(sysInfo, condition.SystemKubun);

			// Padding the code to the counterparty width keeps the names aligned across rows.
			string code = StringTool.PadRightSpace(this.TorihikisakiCode, keta);
			string mei1 = this.TorihikisakiMei1;

			return "(" + code + ")" + mei1;
		}

			/// <summary>
			/// 取引先ｺｰﾄﾞ・名称を取得します。
			/// </summary>
			/// <param name="sysInfo">システム情報</param>
			/// <param name="condition">抽出条件</param>
			/// <param name="displayDigits">表示桁数</param>
			public string GetTorihikisakiCodeMei1(BESysInfo sysInfo, BalanceConditionBase condition, int displayDigits)
			{
				var keta = GetTorihikisakiKeta(sysInfo, condition.SystemKubun);
				string code = StringTool.PadRightSpace(this.TorihikisakiCode, keta);
				// The name is cut to the display digits, then the whole string is padded to
				// displayDigits. With a code width of 6 and 30 display digits, this gives 1 + 6 +
				// 1 + 30 = 38 characters.
				string mei1 = StringTool.GetStartSubString(this.TorihikisakiMei1, condition.TorihikisakiDisplayDigits);

				return StringTool.PadRightSpace("(" + code + ")" + mei1, displayDigits);
			}

			/// <summary>
			/// 取引先名２を取得します。
			/// </summary>
			/// <param name="sysInfo">システム情報</param>
			/// <param name="condition">抽出条件</param>
			/// <param name="displayDigits">表示桁数</param>
			public string GetTorihikisakiMei2(BESysInfo sysInfo, BalanceConditionBase condition, int displayDigits)
			{
				int keyKeta = 4;
				int cutCodaLengthDigits = 2;
				// The leading blank is code width + 2 + 4 characters, and the name is cut to
				// display digits − 4. With a code width of 6 and 30 display digits, that is 12
				// spaces plus up to 26 characters, or 38 in all, which matches the width that
				// OnBeginItemPrint passes in.
				var blank = new string(' ', GetTorihikisakiKeta(sysInfo, condition.SystemKubun)
					+ cutCodaLengthDigits + keyKeta);

				var mei = StringTool.GetStartSubString(this.TorihikisakiMei2, condition.TorihikisakiDisplayDigits - keyKeta);
				return StringTool.PadRightSpace(blank + mei, displayDigits);
			}

		/// <summary>
		/// 【●計】を取得します。
		/// </summary>
		private string GetKeyTotalCaption(BESysInfo sysInfo, KomokuID key)
		{
			int captionCount = 10;
			// The key caption is padded to 10 characters inside the brackets, giving the form
			// 【caption計】 for Key1 and Key2 totals.
			string keyCaption = StringTool.PadRightSpace(sysInfo.GetName(key, false), captionCount);
			return "【" + keyCaption + "計】";
		}
	}
	}
}
