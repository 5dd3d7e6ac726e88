/*
 * Formats H6400 output records for print and Excel. SetRowType maps each record's DataKubun to a
 * layout row type, and OnAfterRecordOutput inserts blank rows between groups in non-tabular print.
 * The OnBeginItem hooks change single item values: they blank figures, build key titles, pad
 * customer names, and pass date and kind values to Excel as integers. NeedToNextPage breaks the
 * page after a Key1 total unless the period total comes next. The caption methods build Excel
 * headers for the key columns. The item hooks read the condition from the first element of the
 * header list.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using H6400OutputEntityEntity = TORMETO.Pelrinix.Common.PelrinixReportOutputDocumentBase<TORMETO.Pelrinix.BusinessEntity.BEH6400Condition>;
using H6400DataKubunType = TORMETO.Pelrinix.BusinessEntity.BEH6400.DataKubunType;

namespace TORMETO.Pelrinix.Client.Report.H6400
{
	/// <summary>
	/// H6400OutputEntityEntity is the using alias for the report document base closed over
	/// BEH6400Condition.
	/// </summary>
	internal class ReportOutputDocument : H6400OutputEntityEntity
	{

		/// <summary> 一覧表ならtrue </summary>
		bool m_isTabularle;

		/// <summary>
		/// The flag comes from the output condition; when it is true, OnAfterRecordOutput inserts
		/// no blank rows.
		/// </summary>
		public ReportOutputDocument(bool isTabular)
		{
			m_isTabularle = isTabular;
		}

		protected override void OnBeginPage(DocumentContext context)
		{
			base.OnBeginPage(context);
			if (context.OutputType == OutputType.Excel)
			{
				context.SheetName = "回収実績表";
			}
		}

		// 行パターン
		protected override void SetRowType(DocumentContext context)
		{

			var output = context.Record as H6400OutputEntity;

			// A DataKubun that is not listed here leaves RowType unchanged.
			switch ((H6400DataKubunType)output.DataKubun)
			{
				case H6400DataKubunType.TorihikisakiNo:
					output.RowType = "RowKey2";
					break;
				case H6400DataKubunType.Detail:
					output.RowType = "RowDefault";
					break;
				case H6400DataKubunType.YoteibiTotal:
					output.RowType = "RowYoteibiTotal";
					break;
				case H6400DataKubunType.Key2Total:
					output.RowType = "RowKey2Total";
					break;
				case H6400DataKubunType.Key1Total:
					output.RowType = "RowKey1Total";
					break;
				case H6400DataKubunType.KikanTotal:
					output.RowType = "RowKikanTotal";
					break;
			}
		}

		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			// Blank rows are inserted only for print output that is not tabular.
			if (context.OutputType == OutputType.Excel)
			{
				return;
			}
			// 印刷一覧表と同じ改行のさせ方に
			if (m_isTabularle)
			{
				return;
			}

			var headers = context.Header as List<BEH6400Condition>;
			var output = context.Record as H6400OutputEntity;
			// After a Key2 total, a blank row is added only when the next record starts a
			// customer-number group; a null next record adds nothing.
			if (output.DataKubun == H6400DataKubunType.Key2Total)
			{
				var nextOutput = context.PeekNextRecord() as H6400OutputEntity;
				if (nextOutput != null)
				{
					if (nextOutput.DataKubun == H6400DataKubunType.TorihikisakiNo)
					{
						// The blank row is built from the current record, with RowType set to
						// RowBlank.
						InsertRow(new H6400OutputEntity(output)
						{
							RowType = "RowBlank"
						});
					}
				}
			}
			else if (output.DataKubun == H6400DataKubunType.YoteibiTotal)
			{
				var nextOutput = context.PeekNextRecord() as H6400OutputEntity;

				if (nextOutput != null)
				{
					// A following Detail row or customer-number header row adds the blank.
					if (nextOutput.DataKubun == H6400DataKubunType.Detail
						|| nextOutput.DataKubun == H6400DataKubunType.TorihikisakiNo)
					{

						InsertRow(new H6400OutputEntity(output)
						{
							RowType = "RowBlank"
						});
					}
				}
			}
		}

		// 印刷
		protected override void OnBeginItemCommon(DocumentContext context)
		{
			base.OnBeginItemCommon(context);
			//印刷・PDF	共通
			if (context.Item.OutputClass == OutputClass.Either)
			{
				var headers = context.Header as List<BEH6400Condition>;
				var output = context.Record as H6400OutputEntity;

				// 未回収高が出力対象でない場合
				if (context.Item.Name == "MikaisyuZandaka")
				{
					// A negative outstanding balance prints blank when IsLatestResultOnly is
					// false; the return skips the rest of the method.
					if (output.MikaisyuZandaka < 0 && headers[0].IsLatestResultOnly == false)
					{
						context.Item.Value = null;
						return;
					}
				}
				// 別名／別計用
				else if (context.Item.Name == "Key2TotalCaption")
				{
					// The total captions take their text from the selected key IDs, so each total
					// row is labelled with its grouping name.
					context.Item.Value = KomokuEdit.EditBunruiId(headers[0].Key2, headers[0].SysInfo, true);
				}
				// 毎名／毎計
				else if (context.Item.Name == "Key1TotalCaption")
				{
					context.Item.Value = KomokuEdit.EditBunruiId(headers[0].Key1, headers[0].SysInfo, true);
				}
				// 回収率
				else if (context.Item.Name == "Kaisyuritsu")
				{
					// The collection ratio is blanked when its base is zero. The base is carryover
					// plus period sales when sales are included, otherwise the carryover alone.
					// For example, with sales included, carryover 0 and sales 0 give a blank,
					// while carryover 0 and sales 500 keep the value.
					if ((headers[0].IsContainUriage
						&& output.KurikoshiZandaka + output.SeikyuKikanUriage == 0)
						|| (!headers[0].IsContainUriage
						&& output.KurikoshiZandaka == 0))
					{

						context.Item.Value = null;
					}
				}
			}
		}

		// 印刷
		protected override void OnBeginItemPrint(DocumentContext context)
		{
			base.OnBeginItemPrint(context);
			//印刷	固有
			if (context.Item.OutputClass == OutputClass.Print)
			{
				var headers = context.Header as List<BEH6400Condition>;
				//タイトル（カスタム帳票コンポーネント[Title]は要印刷のみ）
				if (context.Item.Name == "Key1Title")
				{
					var keyItemRecord = context.Record as H6400OutputEntity;
					// 抽出結果の毎名（別名）を取得
					var key1 = KomokuEdit.EditBunruiId(headers[0].Key1, headers[0].SysInfo, true);
					var key1String = string.Empty;
					// 出力条件の毎名（別名）が、部門グループの場合に
					if (headers[0].Key1 == KomokuID.BumonConsolidationGroups)
					{
						// 抽出結果の部門グループコード、部門グループ名を取得して、そのまま出力する
						key1String = KomokuEdit.EditFormBumonGroupCode(headers[0].SysInfo.BumonKeta,
							keyItemRecord.Key1Code, keyItemRecord.Key1Mei1);
					}
					else
					{
						key1String = KomokuEdit.EditCode(headers[0].Key1,
							headers[0].SysInfo, keyItemRecord.Key1Code, keyItemRecord.Key1Mei1);
					}
					context.Item.Value = key1 + "：" + key1String;
				}
				else if (context.Item.Name == "TitleOther")
				{

					// With IsLatestResultOnly set, only the start date is passed and the end is
					// IntDate.Empty; otherwise both ends of the calculation range are shown.
					if (headers[0].IsLatestResultOnly == true)
					{
						context.Item.Value = KomokuEdit.EditDateFromTo(headers[0].SysInfo.Nengo,
															   headers[0].CalcDateFrom,
															   IntDate.Empty);
					}
					else
					{
						context.Item.Value = KomokuEdit.EditDateFromTo(headers[0].SysInfo.Nengo,
															   headers[0].CalcDateFrom,
															   headers[0].CalcDateTo);
					}

				}
			}
			// 一覧表
			else if (context.Item.OutputClass == OutputClass.Either)
			{
				var headers = context.Header as List<BEH6400Condition>;
				var output = context.Record as H6400OutputEntity;

				// 別名／別計用
				if (context.Item.Name == "Key2Title")
				{
					// 抽出結果の別名・別計のコード、名称を取得して、そのまま出力する
					// 抽出結果の別名（別計）を取得
					var key1String = string.Empty;
					// 出力条件の別名（別計）が、部門グループの場合に
					if (headers[0].Key2 == KomokuID.BumonConsolidationGroups)
					{
						// 抽出結果の部門グループコード、部門グループ名を取得して、そのまま出力する
						key1String = KomokuEdit.EditFormBumonGroupCode(headers[0].SysInfo.BumonKeta,
							output.Key2Code, output.Key2Mei1);
					}
					else
					{
						key1String = KomokuEdit.EditCode(headers[0].Key2, headers[0].SysInfo,
							output.Key2Code, output.Key2Mei1);
					}
					// The Key2 title starts with a square marker and follows the same
					// department-group rule as the Key1 title.
					context.Item.Value = "■" + key1String;
				}
				// 改ページ後の「回収予定日」元データに値がある場合or 回収予定日計は回収予定日をそのまま印刷する
				else if (context.Item.Name == "KaisyuYoteibi")
				{
					// 明細で初めての出力であればそのまま出力
					if (context.PageFirstRecord && output.DataKubun == H6400DataKubunType.Detail)
					{
					}
					// 抽出結果にない、回収予定日である、もしくは回収予定日計であるかどうか
					else if (output.KaisyuYoteiVisible == false)
					{
						// This branch is reached only for rows that are not a Detail row opening a
						// page, so such a Detail row always shows its due date, even when
						// KaisyuYoteiVisible is false.
						context.Item.Value = null;
					}

				}
				//得意先コード非印刷時考慮,　OutputItemの文字数がlen分びったりの値を設定すると自動的に印刷文字列数は変更される
				else if (context.Item.Name == "TokuisakiMei1")
				{
					//得意先コードと名称非印刷モードではOutputItemの文字数を可変にすると動きが変になる
					// ０　出力項目の文字数は得意先表示桁数+得意先コード桁数+2
					int totalLen = (headers[0].TorihikisakiDisplayDigits) + (headers[0].SysInfo.TokuisakiKeta) + 2;
					// first ワークの得意先名の長さは得意先名のみ
					string text = StringTool.GetStartSubString(output.TokuisakiMei1, headers[0].TorihikisakiDisplayDigits);

					// 出力文字列として半角スペースで正しくパディングしないと文字数呼出時に不正な文字となる
					context.Item.Value = StringTool.PadRightSpace(
										 KomokuEdit.EditCode(KomokuID.Torihikisaki,
																	   headers[0].SysInfo,
																	   output.TokuisakiCode, text).TrimEnd(),
										 totalLen);
				}
				// 2つ目の項目は最大文字数はカスタム帳票コンポーネント上で30で固定している
				// ワークには最大36文字作成してるので、指定の文字数、文字列をパディングして渡す
				// ０　出力項目の文字数は得意先表示桁数+得意先コード桁数+2
				else if (context.Item.Name == "TokuisakiMei2")
				{
					// Uses the same total width as TokuisakiMei1, so both name lines line up. For
					// example, with 20 display digits and a 6-digit customer code, totalLen is 28.
					// The name is cut to 16 characters, 12 spaces (6 + 2 + 4) go in front, and 12
					// + 16 fills the 28 exactly.
					int totalLen = headers[0].TorihikisakiDisplayDigits + headers[0].SysInfo.TokuisakiKeta + 2;
					// first ワークの得意先名の長さは得意先名のみ
					string text = StringTool.GetStartSubString(output.TokuisakiMei2, headers[0].TorihikisakiDisplayDigits - 4);

					// 得意先コードの桁数は得意先コードの桁数 + 2 + 4
					context.Item.Value = StringTool.PadRightSpace((new string(' ', (headers[0].SysInfo.TokuisakiKeta + 2 + 4))) + text, totalLen);
				}
			}
		}

		protected override void OnBeginItemExcel(DocumentContext context)
		{
			base.OnBeginItemExcel(context);
			//Excel	固有
			if (context.Item.OutputClass == OutputClass.Either)
			{
				var inputConditions = context.Header as List<BEH6400Condition>;
				var output = context.Record as H6400OutputEntity;
				// 理由・・・印刷するワークの値は、そのままExcelに出力すると、文字列になり数値では扱えず、
				//          四則計算がExcelでできないため
				if (context.Item.Name == "KaisyuYoteibi")
				{
					context.Item.Value = (int)output.KaisyuYoteibi;
				}
				else if (context.Item.Name == "DataKubun")
				{
					context.Item.Value = (int)output.DataKubun;
				}
				//請求期間
				else if (context.Item.Name == "SeikyuKikanTo")
				{
					context.Item.Value = (int)output.SeikyuKikanTo;
				}
			}
		}

		/// <summary>
		///ページ末で「改ページ」後に 当回の出力条件として
		/// 「毎名／毎計改頁」を指定していて、かつ、EOFではない場合
		/// </summary>
		protected override bool NeedToNextPage(DocumentContext context)
		{
			// Excel output never breaks pages here.
			if (context.OutputType == OutputType.Excel)
			{
				return false;
			}
			// 毎名計、回収期間計に判断
			var output = context.Record as H6400OutputEntity;
			var nextOutput = context.PeekNextRecord() as H6400OutputEntity;
			// A break follows a Key1 total unless the next record is the period total, so the
			// period total prints right after the last group on the same page. A null current or
			// next record never forces a break.
			if (output != null && nextOutput != null &&
				 output.DataKubun == H6400DataKubunType.Key1Total
				 && nextOutput.DataKubun != H6400DataKubunType.KikanTotal)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// KeyCodeCaptionを作成します
		/// </summary>
		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			string keyCaption = string.Empty;
			// Department groups get a fixed caption, and other keys take their name from sysInfo.
			// This method adds the code suffix, and SetExcelKeyMei1Caption adds the name suffix.
			if (key == KomokuID.BumonConsolidationGroups)
			{
				keyCaption = "部門グループ";
			}
			else
			{
				keyCaption = sysInfo.GetName(key, false);
			}

			return keyCaption + "コード";
		}
		/// <summary>
		/// mei1Captionを作成します
		/// </summary>
		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			string keyCaption = string.Empty;
			if (key == KomokuID.BumonConsolidationGroups)
			{
				keyCaption = "部門グループ";
			}
			else
			{
				keyCaption = sysInfo.GetName(key, false);
			}

			return keyCaption + "名";
		}
	}
}
