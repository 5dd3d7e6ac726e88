/*
 * Lays out the settlement list report for print and for Excel, reading its options from the first
 * condition in the header list. For each record, SetRowType turns the data category into a row
 * type. The item hooks then blank, choose or format values by row type and output type. After a
 * printed record, OnEndRecordOutput may insert a RowMei2 row so that 支払先名2 gets its own line, and
 * NeedToNextPage decides page breaks by peeking at the next record. Three fields keep the last
 * printed payee code and settlement period, so a repeated payee is shown blank. On Excel output,
 * row insertion and page breaks are skipped, and tax-rate columns are expanded from
 * UsingZeiritsuList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
	/// <summary>
	/// Every hook casts context.Header to List&lt;BES5200Condition&gt; and reads only element [0],
	/// and casts context.Record to S5200OutputEntity.
	/// </summary>
	internal class S5200ReportOutputDocumentBase : PelrinixReportOutputDocumentBase<BES5200Condition>
	{
		#region 定数 

 		/// <summary> 
		/// 行が倍長の親玉のタイプ(月別消費税計データ取得と共通化するために定数を別にしたけど値は同じ)
		/// </summary> 
		protected static class S5200RowType
		{  
			/// <summary> 
			/// 明細1行に取引先部門行が最低2行表示されないときに出力される明細2行目の判定タイプ
			/// </summary> 
			public const string RowKey2 = "RowKey2";

			/// <summary> 
			/// 明細2行以上の通常行の親玉のタイプ 
			/// </summary> 
			public const string RowDefault = "RowDefault";

			/// <summary> 
			/// 明細1行目の通常行出力のタイプ
			/// </summary> 
			public const string RowDefaultLine1 = "RowDefaultLine1";

			/// <summary> 
			/// 明細2行以上の税率別内訳表示の行判定タイプ 
			/// </summary> 
			public const string RowDefaultZeiUchiwake = "RowDefaultZeiUchiwake";

			/// <summary> 
			/// 取引先部門小計行 
			/// </summary> 
			public const string RowTotalKey2 = "RowTotalKey2";

			/// <summary> 
			/// 取引先部門小計行の倍長親玉の1行目のタイプ 
			/// </summary>
			public const string RowKey2TotalLine1 = "RowKey2TotalLine1";

			/// <summary> 
			/// 取引先部門小計行の倍長親玉の2行目のタイプ 
			/// </summary> 
			public const string RowKey2TotalZeiUchiwake = "RowKey2TotalZeiUchiwake";

			/// <summary> 
			/// 取引先区分１小計行 
			/// </summary> 
			public const string RowTotalKey1 = "RowTotalKey1";

			/// <summary> 
			/// 取引先区分１小計行の倍長親玉の1行目のタイプ 
			/// </summary>
			public const string RowKey1TotalLine1 = "RowKey1TotalLine1";

			/// <summary> 
			/// 取引先区分１小計行の倍長親玉の2行目のタイプ 
			/// </summary> 
			public const string RowKey1TotalZeiUchiwake = "RowKey1TotalZeiUchiwake";

			/// <summary> 
			/// 合計行 
			/// </summary> 
			public const string RowTotalKikan = "RowTotalKikan";

			/// <summary> 
			/// 合計の倍長親玉の1行目のタイプ 
			/// </summary> 
			public const string RowKikanTotalLine1 = "RowKikanTotalLine1";

			/// <summary> 
			/// 合計の倍長親玉の2行目のタイプ 
			/// </summary> 
			public const string RowKikanTotalZeiUchiwake = "RowKikanTotalZeiUchiwake";

			/// <summary> 
			/// 支払先名2を出力するためだけに必要な空行 
			/// </summary> 
			public const string RowMei2 = "RowMei2";

			/// <summary> 
			/// 帳票の終端行 
			/// </summary> 
			public const string RowEndLine = "RowEndLine";
		}

		#endregion

		#region フィールド 

		/// <summary> 
		/// 前の支払先コード 
		/// </summary> 
		private string m_PrevShiharaisakiCode = string.Empty;
		/// <summary> 
		/// 前の精算開始日。支払先名2の出力制御に使う 
		/// </summary> 
		private IntDate m_PrevSeisanKikankaishi = IntDate.Empty;

		/// <summary> 
		/// 前の精算終了日。支払先名2の出力制御に使う 
		/// </summary> 
		private IntDate m_PrevSeisanKikanSyuryo = IntDate.Empty;

		#endregion

		#region コンストラクタ

		/// <summary> 
		/// S5200ReportOutputDocumentBaseのインスタンスを初期化します。 
		/// </summary> 
		public S5200ReportOutputDocumentBase()
		{

		}

		#endregion

		#region ドキュメントレベルイベント

		/// <summary> 
		/// ドキュメント出力開始後、１番最初に出力処理された時に行う処理を記述します。 
		/// ： 
		/// 前の支払先コードを空文字にリセットします。 
		/// </summary> 
		/// <param name="context">帳票出力のためのIDocument機能で渡されたコンテキスト情報</param> 
		protected override void OnBeginDocument(DocumentContext context)
		{
			// The base setup runs first, then the payee memory is cleared.
			base.OnBeginDocument(context);

			// Clearing the code makes the first payee of a new output print in full. The two
			// period fields are not reset here; they are overwritten whenever a payee name is
			// printed.
			m_PrevShiharaisakiCode = string.Empty;
		}

		/// <summary> 
		/// ページ出力が行われる前に実行される処理記述します。(Excel出力時のシート名を設定します) 
		/// </summary> 
		/// <param name="context"></param> 
		protected override void OnBeginPage(DocumentContext context)
		{
			base.OnBeginPage(context);

			var conditions = (context.Header as List<BES5200Condition>);

			if (context.OutputType == OutputType.Excel)
			{
				// Settlement gives the settlement-period sheet name; any other OutputTarget gives
				// the per-payee settlement-date name.
				if (conditions[0].OutputTarget == OutputTargetRMSJ.Settlement)
				{
					context.SheetName = "精算一覧表(精算期間の支払先一覧)";
				}
				else
				{
					context.SheetName = "精算一覧表(支払先の精算日一覧)";
				}
			}
		}

		#endregion

		#region レコードレベルイベント 

		/// <summary> 
		/// 税率別内訳行が続く場合、支払先名2をクリアします。 
		/// </summary> 
		/// <param name="context"></param> 
		protected override void OnBeforeRecordOutput(DocumentContext context)
		{
			// Excel rows are flat, so 支払先名2 is never cleared there.
			if (context.OutputType == OutputType.Excel)
			{
				return;
			}

			var conditions = (context.Header as List<BES5200Condition>);

			if (conditions[0].IsZeiRitsuBetsuUchiwake == false)
			{
				return;
			}

			// Records that are not S5200OutputEntity pass through unchanged.
			var record = (context.Record as S5200OutputEntity);

			if (record == null)
			{
				return;
			}
			var peekpre = (context.PeekPreviousRecord()as S5200OutputEntity);

			// When breakdown rows follow one another, only the first keeps 支払先名2. For example,
			// Line1 → 8% row → 10% row keeps the name on the 8% row and clears it on the 10% row.
			// The literal is the same value as S5200RowType.RowDefaultZeiUchiwake.
			if (record.RowType == "RowDefaultZeiUchiwake" && peekpre.RowType == "RowDefaultZeiUchiwake")
			{
				record.ShiharaisakiMei2 = string.Empty;
			}
		}

		/// <summary> 
		/// データ区分から行タイプを設定します。
		/// </summary> 
		/// <param name="context"></param>
		protected override void SetRowType(DocumentContext context)
		{
			var conditions = (context.Header as List<BES5200Condition>);
			var record = (context.Record as S5200OutputEntity);

			// Categories not listed here leave RowType as it was. The *TotalLine1 types checked
			// later are read from context.RowType and are not set by this switch.
			switch (record.DataKubun)
			{
				case BES5200.DataKubunType.ShiharaisakiDataKey1:    // 明細1行に取引先区分が最低2行表示されないとき
					record.RowType = S5200RowType.RowKey2;
					break;
				case BES5200.DataKubunType.ShiharaisakiData:        // 明細データ 
					// The two-line detail layout (Line1 followed by breakdown rows) is used only
					// for printed output with tax breakdown on; otherwise the single RowDefault
					// layout is used.
					if (conditions[0].IsZeiRitsuBetsuUchiwake == true && context.OutputType != OutputType.Excel)
					{ 
						record.RowType = S5200RowType.RowDefaultLine1;
					}
					else
					{ 
						record.RowType = S5200RowType.RowDefault;
					} 
					break;
				case BES5200.DataKubunType.ZeiUchiwakeData:         //税率別内訳明細データ 
					record.RowType = S5200RowType.RowDefaultZeiUchiwake;
					break;
				case BES5200.DataKubunType.TotalShiharaisakiKey1Row:    // 取引先部門小計行 
					record.RowType = S5200RowType.RowTotalKey2;
					break;
				case BES5200.DataKubunType.TotalShiharaisakiKey1ZeiUchiwaker:   // 取引先部門小計行の税率別内訳の行
					record.RowType = S5200RowType.RowKey2TotalZeiUchiwake;
					break;
				case BES5200.DataKubunType.TotalKey1Row:   // 取引先区分1小計行 
					record.RowType = S5200RowType.RowTotalKey1;
					break;
				case BES5200.DataKubunType.TotalKey1ZeiUchiwaker:   // 取引先区分1小計行の税率別内訳の行 
					record.RowType = S5200RowType.RowKey1TotalZeiUchiwake;
					break;
				case BES5200.DataKubunType.TotalKikanRow:    // 合計行 
					record.RowType = S5200RowType.RowTotalKikan;
					break;
				case BES5200.DataKubunType.TotalKikanZeiUchiwaker:   //合計行の税率別内訳行 
					record.RowType = S5200RowType.RowKikanTotalZeiUchiwake;
					break;
			}
		}
		#endregion 

		#region 項目レベルイベント

		/// <summary> 
		/// 項目をレポートに出力する時点で行われる処理を記述します。
		/// </summary> 
		/// <param name="context"></param>
		protected override void OnBeginItemCommon(DocumentContext context)
		{
			base.OnBeginItemCommon(context);

			// Only data items are edited; titles are handled in OnBeginItemPrint.
			if (context.Item.OutputClass == OutputClass.Data)
			{
				var conditions = (context.Header as List<BES5200Condition>);
				var record = (context.Record as S5200OutputEntity);

				#region フィールドの編集
				if (context.Item.Name == "Shiharaigaku")
				{
					// Breakdown rows carry no payment amount. Otherwise the 支払調整額 option switches
					// the source to Shiharaigaku2.
					if (conditions[0].IsZeiRitsuBetsuUchiwake == true && record.IsZeiUchiwake() == true)
					{
						context.Item.Value = null;
					}
					else if(conditions[0].IsShiharaiChoseigaku == true)
					{
						context.Item.Value = record.Shiharaigaku2;
					}
					else
					{
						context.Item.Value = record.Shiharaigaku;
					}
				}
				else if (context.Item.Name == "ShiharaiYoteibi")
				{
					// The scheduled payment date shows only for a positive balance; a zero or
					// negative balance leaves it blank.
					if (record.SashihikiZandaka > 0)
					{
						context.Item.Value = record.ShiharaiYoteibi;
					}
					else
					{
						context.Item.Value = null;
					}
				}
				else if (context.Item.Name == "ShiharaiHoho")
				{
					//支払種別が小切手・手形等の場合は印字しない
					if ((record.SashihikiZandaka > 0) && (record.ShiharaiSyubetsu != PaymentType.Check)
						&& (record.ShiharaiSyubetsu != PaymentType.Draft)
						&& (record.ShiharaiSyubetsu != PaymentType.Transfer))
					{
						// The method text prints only when the balance is positive and the payment
						// type is not check, draft or transfer.
						context.Item.Value = record.ShiharaiHohoText;
					}
					else
					{
						context.Item.Value = null;
					}
				}
				else if (context.Item.Name == "ZeiRitsu")
				{
					// The tax rate appears only on breakdown rows and is blank on detail, subtotal
					// and total rows.
					if (conditions[0].IsZeiRitsuBetsuUchiwake == true && record.IsZeiUchiwake() == true)
					{
						context.Item.Value = record.ZeiRitsuTo;
					}
					else
					{
						context.Item.Value = null;
					}
				}
				else if (context.Item.Name == "TotalKikanCaption" || context.Item.Name == "ZengetsuZandaka"
					|| context.Item.Name == "ShiharaiChoseigaku" || context.Item.Name == "KurikoshiKingaku"
					|| context.Item.Name == "ZandakaChosei" || context.Item.Name == "DenpyoMaisu"
					|| context.Item.Name == "Hosei")
				{
					//税率別内訳行では出力しない 
					if (conditions[0].IsZeiRitsuBetsuUchiwake == true && record.IsZeiUchiwake() == true)
					{
						// On breakdown rows these summary columns are blanked; on other rows the
						// value set by the base is left as it is.
						context.Item.Value = null;
					}
				}
				#endregion 
			}
		}

		/// <summary> 
		/// 項目の印刷直前に行う処理を記述します。 
		/// </summary> 
		/// <param name="context"></param>
		protected override void OnBeginItemPrint(DocumentContext context)
		{
			base.OnBeginItemPrint(context);

			if (context.Item.OutputClass == OutputClass.Title)
			{
				var conditions = (context.Header as List<BES5200Condition>);

				if (context.Item.Name == "Key1Title")
				{
					var record = (context.Record as S5200OutputEntity);
					// bunruiid is the key label that prefixes the title, giving "label：code name".
					var bunruiid = KomokuEdit.EditBunruiId(conditions[0].Key1,conditions[0].SysInfo, true); 
					// Department groups are formatted with BumonKeta by their own formatter; every
					// other key goes through EditCode.
					if ( conditions[0].Key1 == KomokuID.BumonGroup )
					{
						//部門グループの場合
						context.Item.Value =bunruiid+"："+ KomokuEdit.EditFormBumonGroupCode(conditions[0].SysInfo.BumonKeta, record.Key1Code, record.Key1Mei1) ;
					}else{
						//それ以外の場合
						context.Item.Value =bunruiid+"："+ KomokuEdit.EditCode(conditions[0].Key1, conditions[0].SysInfo, record.Key1Code, record.Key1Mei1);
					}
				}
				else if (context.Item.Name == "TitleOther")
				{
					if (conditions[0].OutputTarget == OutputTargetRMSJ.Settlement)
					{
						// The closing day is padded to two digits, so 5 becomes "締日：05  ",
						// followed by the period range. Any other target shows the settlement-date
						// range instead.
						context.Item.Value = string.Format("締日：{0:00}  ", conditions[0].SeisanShimebi) + KomokuEdit.EditDateFromTo(conditions[0].SysInfo.Nengo,
							conditions[0].SeisanKikanFrom, conditions[0].SeisanKikanTo);
					}
					else
					{
						context.Item.Value = KomokuEdit.EditDateFromTo(conditions[0].SysInfo.Nengo,
							conditions[0].SeisanbiFrom, conditions[0].SeisanbiTo);
					}
				}
			}
			else if (context.Item.OutputClass == OutputClass.Data)
			{
				#region フィールドに加工をするためのローカル変数設定

				var conditions = (context.Header as List<BES5200Condition>);
				var record = (context.Record as S5200OutputEntity);

				// Example: 20 display digits + 6 supplier-code digits + 2 gives a 28-character
				// column.
				int widthShiharaisakimei = conditions[0].TorihikisakiDisplayDigits + conditions[0].SysInfo.ShireKeta + 2; //取引先名の表示幅 + 仕入先コード桁数 + 空白2

				#endregion


				if (context.Item.Name == "ShiharaisakiCodeMei")
				{
					// The same payee as the last printed one is blanked, except on the first
					// record of a page. The record's Mei2 is cleared as well, so the line below is
					// blank too.
					if (m_PrevShiharaisakiCode == record.ShiharaisakiCode && context.PageFirstRecord == false)
					{
						context.Item.Value = string.Empty; //前行と同じ場合はブランク
						record.ShiharaisakiMei2 = string.Empty;
					}
					else
					{
						// The name is cut to the display digits before it is joined with the code.
						// The result is trimmed, then right-padded to the column width so the
						// columns line up.
						string shiharaisakikanameiMei1Cut = StringTool.GetStartSubString(record.ShiharaisakiMei1, conditions[0].TorihikisakiDisplayDigits); //取引先名を取引先表示桁数でcut
						context.Item.Value = StringTool.PadRightSpace(KomokuEdit.EditCode(KomokuID.Kameisaki, conditions[0].SysInfo, record.ShiharaisakiCode, shiharaisakikanameiMei1Cut).TrimEnd(), widthShiharaisakimei); //前行と違う場合はコード＋取引先名を表示幅で編集
						// The code and period are remembered only when a name is actually printed;
						// the ShiharaisakiMei2 item compares against them.
						m_PrevShiharaisakiCode = record.ShiharaisakiCode;
						m_PrevSeisanKikankaishi = record.SeisanKikanKaishi; 
						m_PrevSeisanKikanSyuryo = record.SeisanKikanSyuryo;
					}
				}
				else if (context.Item.Name == "ShiharaisakiMei2")
				{
					// Name 2 is cut 4 characters shorter than the name, so 20 display digits give
					// 16.
					var shiharaisakikanameiMei2 = StringTool.GetStartSubString(record.ShiharaisakiMei2, conditions[0].TorihikisakiDisplayDigits-4); //取引先表示桁数より短くcutした取引先名2
                    
					if (m_PrevShiharaisakiCode == record.ShiharaisakiCode)
					{     
						// A breakdown row for the same payee but a different settlement period
						// gets an empty name 2 and returns before the padded value is built.
						if (m_PrevSeisanKikankaishi != record.SeisanKikanKaishi || m_PrevSeisanKikanSyuryo != record.SeisanKikanSyuryo)
						{
							if (context.RowType == S5200RowType.RowDefaultZeiUchiwake)
							{
								context.Item.Value = string.Empty;
								return;
							}
						}
					}

					// ShiharaisakiMei2Blank comes before the cut name to push it right, and the
					// whole is padded to the same width as the code/name column.
					context.Item.Value = StringTool.PadRightSpace(record.ShiharaisakiMei2Blank + shiharaisakikanameiMei2, widthShiharaisakimei);
				}
				else if (context.Item.Name == "SashihikiZandaka")
				{
                    // The balance is formatted to text once so that the print mark can be appended
                    // below.
                    var zandaka = PelrinixStringTool.UsingData(record.SashihikiZandaka, Digit.Y, NumericEditType.PersonnelCost, false, false);
					if (conditions[0].IsZeiRitsuBetsuUchiwake == true && record.IsZeiUchiwake() == true)
					{
						context.Item.Value = null;
					}
					else if (conditions[0].IsInsatsuFlg == true)
					{
						// When the print flag is on, InsatuMark is appended after the formatted
						// balance.
						context.Item.Value = zandaka + record.InsatuMark;
					}
					else
					{
						context.Item.Value = zandaka;
					}
					// The minus colour follows the sign of the balance in every branch, including
					// breakdown rows whose value was set to null.
					context.Item.UseMinusColor = (record.SashihikiZandaka < 0);
				}
			}
		}
		#endregion

		#region 税率別内訳展開処理 (Excel)
		/// <summary>
		/// Excelの場合の税率別内訳列に出力する税率のリスト
		/// </summary>
		public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; }

		/// <summary>
		/// Excel cells receive the category and dates as raw ints instead of formatted text; the
		/// breakdown columns are filled afterwards.
		/// </summary>
		protected override void OnBeginItemExcel(DocumentContext context)
		{
			base.OnBeginItemExcel(context);

			if (context.Item.OutputClass == OutputClass.Data)
			{
				var conditions = (context.Header as List<BES5200Condition>);
				var record = (context.Record as S5200OutputEntity);
				if (context.Item.Name == "DataKubun")
				{
					context.Item.Value = (int)record.DataKubun;
				}
				else if (context.Item.Name == "SeisanKikanKaishi")
				{
					context.Item.Value = (int)record.SeisanKikanKaishi;
				}
				else if (context.Item.Name == "SeisanKikanSyuryo")
				{
					context.Item.Value = (int)record.SeisanKikanSyuryo;
				}
				else if (context.Item.Name == "ShiharaiYoteibi")
				{
					// Same rule as on print: a payment date is written only for a positive
					// balance.
					if (record.SashihikiZandaka > 0)
					{
						context.Item.Value = (int)record.ShiharaiYoteibi;
					}
					else
					{
						context.Item.Value = null;
					}
				}
			}
			// Runs for every item, title or data, and returns at once when breakdown is off.
			OnBeginItemExcelZeiritsuUchiwake(context);
		}

		/// <summary>
		/// 税率別内訳列の見出しと値を設定します。(Excel)
		/// </summary>
		/// <param name="context"></param>
		private void OnBeginItemExcelZeiritsuUchiwake(DocumentContext context)
		{
			var condition = (context.Header as List<BES5200Condition>)[0];

			if (condition == null || condition.IsZeiRitsuBetsuUchiwake == false)
			{
				return;
			}

			// The index is 1-based and matches the numeric suffix of the column item names.
			int index = 1;

			if (context.Item.OutputClass == OutputClass.Title)
			{
				// The Nth entry of UsingZeiritsuList supplies the captions for items ending in N;
				// for example, ShiredakaCaption2 becomes "税抜仕入高2". Items are matched only up to
				// the list's count.
				foreach (var zeiritsu in UsingZeiritsuList)
				{
					if (context.Item.Name == string.Format("ZeiritsuCaption{0}", index))
					{
						context.Item.Value = string.Format("税率{0}", index);
						return;
					}
					if (context.Item.Name == string.Format("KeigenZeiritsuMarkCaption{0}", index))
					{
						context.Item.Value = string.Format("軽減税率マーク{0}", index);
						return;
					}
					if (context.Item.Name == string.Format("ShiredakaCaption{0}", index))
					{
						context.Item.Value = string.Format("税抜仕入高{0}", index);
						return;
					}
					if (context.Item.Name == string.Format("SyohizeiToCaption{0}", index))
					{
						context.Item.Value = string.Format("消費税等{0}", index);
						return;
					}
					if (context.Item.Name == string.Format("ZeikomiShiredakaCaption{0}", index))
					{
						context.Item.Value = string.Format("税込仕入高{0}", index);
						return;
					}
					if (context.Item.Name == string.Format("UchiSyohizeiToCaption{0}", index))
					{
						context.Item.Value = string.Format("内消費税等{0}", index);
						return;
					}
					index++;
				}
			}
			else if (context.Item.OutputClass == OutputClass.Data)
			{
				var record = (context.Record as S5200OutputEntity);
				// Duplicate rate/kind pairs are dropped and first-seen order is kept, so each
				// distinct pair gets one numbered column group.
				var zeiritsuList = new List<ZeiritsuUchiwakeSet>();

				//税率と税種別が重複しないリストを作成
				foreach (var zeiritsu in UsingZeiritsuList)
				{
					if (zeiritsuList.Exists(zei => zei.ZeiRitsu == zeiritsu.ZeiRitsu && zei.ShireZeiSyubetsu == zeiritsu.ShireZeiSyubetsu) == false)
					{
						zeiritsuList.Add(zeiritsu);
					}
				}

				foreach (var zeiritsu in zeiritsuList)
				{
					// This finds the record's breakdown for this column's rate and kind; the
					// record may have none for it.
					var uchiwake = (record.ZeiritsuUchiwakeList == null) ? null
						: record.ZeiritsuUchiwakeList.Find(item => item.ZeiRitsu == zeiritsu.ZeiRitsu && item.ShireZeiSyubetsu == zeiritsu.ShireZeiSyubetsu);

					if (context.Item.Name == string.Format("Zeiritsu{0}", index))
					{
						if (uchiwake == null)
						{
							// With no matching breakdown, the column still shows its own rate and
							// reduced-rate mark, and its amounts are 0.
							context.Item.Value = zeiritsu.ZeiRitsu;
							return;
						}
						context.Item.Value = uchiwake.ZeiRitsu;
						return;
					}
					if (context.Item.Name == string.Format("KeigenZeiritsuMark{0}", index))
					{
						if (uchiwake == null)
						{
							// ※ marks a reduced-rate (Keigen) column.
							context.Item.Value = (zeiritsu.ShireZeiSyubetsu == TaxKind.Keigen) ? "※" : string.Empty;
							return;
						}
						context.Item.Value = (uchiwake.ShireZeiSyubetsu == TaxKind.Keigen) ? "※" : string.Empty;
						return;
					}
					if (context.Item.Name == string.Format("Shiredaka{0}", index))
					{
						if (uchiwake == null)
						{
							context.Item.Value = 0m;
							return;
						}
						context.Item.Value = uchiwake.ShiredakaUchiwake;
						context.Item.UseMinusColor = (uchiwake.ShiredakaUchiwake < 0);
						return;
					}
					// Both the tax and the included-tax columns take SyohizeiToUchiwake.
					if (context.Item.Name == string.Format("SyohizeiTo{0}", index) || context.Item.Name == string.Format("UchiSyohizeiTo{0}", index))
					{
						if (uchiwake == null)
						{
							context.Item.Value = 0m;
							return;
						}
						context.Item.Value = uchiwake.SyohizeiToUchiwake;
						context.Item.UseMinusColor = (uchiwake.SyohizeiToUchiwake < 0);
						return;
					}
					if (context.Item.Name == string.Format("ZeikomiShiredaka{0}", index))
					{
						if (uchiwake == null)
						{
							context.Item.Value = 0m;
							return;
						}
						context.Item.Value = uchiwake.ZeikomiShiredakaUchiwake;
						context.Item.UseMinusColor = (uchiwake.ZeikomiShiredakaUchiwake < 0);
						return;
					}
					// The index advances once per distinct pair, keeping it in step with the
					// column suffix.
					index++;
				}
			}
		}
		#endregion


		/// <summary> 
		/// 空行を挿入したかどうか判定するフラグ 
		/// </summary> 
		protected bool IsInserted { get; private set; }

		/// <summary>
		/// カレントレコード印字終了時に行う処理を記述します。
		/// この処理は、詳細印刷オブジェクトで、データレコードの印字終了時に実行されます。
		/// </summary>
		/// <remarks>
		/// 税率別内訳がない明細1行目・小計1行目の後に、支払先名2を出力するための「RowMei2」の行を追加出力します。
		/// </remarks> 
		/// <param name="context"></param> 
		protected override void OnEndRecordOutput(DocumentContext context)
		{
			// Cleared for every record, so IsInserted reports only on the record just printed.
			IsInserted = false;

			//税率別内訳ONじゃない場合、またはExcelの場合はこの処理は行わない
			if ((context.Header as List<BES5200Condition>)[0].IsZeiRitsuBetsuUchiwake == false || context.OutputType == OutputType.Excel)
			{
				return;
			}

			var record = (context.Record as S5200OutputEntity);

			if (record == null)
			{
				return;
			}

			//空行・明細2行目・終端行の後には追加しない
			if (record.RowType == "RowBlank" || record.RowType == S5200RowType.RowKey2
                || record.RowType == S5200RowType.RowEndLine)
			{
				// Blank rows, RowKey2 rows and end rows never get an extra row after them.
				return;
			}


			context.PeekNextRecord();

			// 明細1行目
			if (context.RowType == S5200RowType.RowDefaultLine1) 
			{
				//税率別内訳がない場合 
				if (record.ZeiritsuUchiwakeList == null || record.ZeiritsuUchiwakeList.Any()==false)
				{
					// A detail first line with no breakdown gets a RowMei2 row that carries name 2
					// and its right-align blank, which fills the second line of the double-height
					// row.
					IsInserted = true;

					//後行に支払先名2を出力するため、「RowMei2」の行タイプを設定したレコードを挿入します。
					InsertRow(new S5200OutputEntity(new BES5200())  
					{
						DataKubun = record.DataKubun,
						ShiharaisakiMei2 =record.ShiharaisakiMei2,
						ShiharaisakiMei2Blank = record.ShiharaisakiMei2Blank ,                   //右に寄せるためのブランク  
						RowType = S5200RowType.RowMei2
					});
				}
			}
			else if ( (context.RowType == S5200RowType.RowKey2TotalLine1)
				||(context.RowType == S5200RowType.RowKey1TotalLine1)
				||(context.RowType == S5200RowType.RowKikanTotalLine1)
				)
			{
				//小計行で1行目だった場合
				if (record.ZeiritsuUchiwakeList == null 
					|| record.ZeiritsuUchiwakeList.Any() == false)
				{
					// A subtotal or total first line with no breakdown gets an empty RowMei2 row.
					// Its DataKubun is kept so the second line keeps the subtotal's category.
					IsInserted = true;
					
					InsertRow(new S5200OutputEntity(new BES5200()) 
					{
						DataKubun = record.DataKubun,//小計用status
						RowType = S5200RowType.RowMei2//空行出力の行タイプ
					});
				}
			}
		}

		/// <summary> 
		/// 改ページさせるかどうか判定する処理を記述します。 
		/// </summary> 
		/// <param name="context"></param> 
		/// <returns>判定した結果</returns> 
		protected override bool NeedToNextPage(DocumentContext context)
		{
			// Excel output never breaks pages here.
			if (context.OutputType == OutputType.Excel)
			{
				return false;
			}

			var record = (context.Record as S5200OutputEntity);

			if (record == null)
			{
				return false;
			}

			var next = (context.PeekNextRecord() as S5200OutputEntity);

			// A null next record means the current record is the last, so no break is made.
			if (next == null)
			{
				return false;
			}
			// A break is made when: the current row is the end row; a category-1 subtotal is
			// followed by something other than its breakdown or the grand total; with breakdown
			// on, the next detail/subtotal/total has no breakdown and fewer than 2 lines remain
			// (Line1 plus RowMei2); or the next record's breakdown count + 1 exceeds the remaining
			// lines. For example, 2 breakdown rows need 3 lines, so a break is made when 2 remain.
			var conditions = (context.Header as List<BES5200Condition>);
			//終端行、または取引先区分1小計の後に合計以外が続く場合、または
			if ( record.RowType == S5200RowType.RowEndLine
				|| ((record.DataKubun ==  BES5200.DataKubunType.TotalKey1Row || record.DataKubun ==  BES5200.DataKubunType.TotalKey1ZeiUchiwaker)
					&& (next.DataKubun != BES5200.DataKubunType.TotalKey1ZeiUchiwaker && next.DataKubun != BES5200.DataKubunType.TotalKikanRow))
				|| (conditions[0].IsZeiRitsuBetsuUchiwake == true
					&& (next.ZeiritsuUchiwakeList == null || next.ZeiritsuUchiwakeList.Any()==false)   //次行が税率別内訳なしで
					&& (next.DataKubun==BES5200.DataKubunType.ShiharaisakiData || next.DataKubun==BES5200.DataKubunType.TotalShiharaisakiKey1Row|| next.DataKubun ==  BES5200.DataKubunType.TotalKey1Row || next.DataKubun ==  BES5200.DataKubunType.TotalKikanRow)
					&& context.IsPrintAbleRowCount(S5200RowType.RowDefaultLine1) < 2)  //明細または小計・合計で残り行数が2行未満
				|| (conditions[0].IsZeiRitsuBetsuUchiwake == true && next.ZeiritsuUchiwakeList != null
					&& next.ZeiritsuUchiwakeList.Count + 1 > context.IsPrintAbleRowCount(S5200RowType.RowDefaultLine1)))  //次行の税率別内訳が残り行数に収まらない
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Excel出力時のキーコード列の見出しを返します。
		/// </summary>
		/// <param name="key"></param>
		/// <param name="sysInfo"></param>
		/// <returns></returns>
		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			// Department groups get a fixed caption; any other key gets its name from sysInfo with
			// "コード" appended.
			if (key == KomokuID.BumonGroup)
			{
				return "部門グループコード";
			}
			return sysInfo.GetName(key, false) + "コード";
		}

		/// <summary>
		/// Excel出力時のキー名称列の見出しを返します。
		/// </summary>
		/// <param name="key"></param>
		/// <param name="sysInfo"></param>
		/// <returns></returns>
		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			// Same split as the code caption, with "名" appended to the name.
			if (key == KomokuID.BumonGroup)
			{
				return "部門グループ名";
			}
			return sysInfo.GetName(key, false) + "名";
		}
	}
}
