// ----------------------------------------------------------------------------
// ファイル名   ：H4A00OutputDocumentBase.cs
// 処理概要     ：売上明細表出力帳票基底クラス。
// ----------------------------------------------------------------------------

using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
	/// <summary>
	/// 売上明細表出力帳票の出力帳票基底クラスです。
	/// </summary>
	internal class H4A00OutputDocumentBase
					: PelrinixReportOutputDocumentBase<BEH4A00Condition>
	{
		#region メンバー
		/// <summary>売上日が出力済みか示します。</summary>
		protected bool m_PrintedUriagebi = false;
		/// <summary>前伝票により印字済みのヘッダーIDを保持します。</summary>
		protected int BufHeaderId { get; set; }
		/// <summary>前回出力した請求日を保持します。</summary>
		protected IntDate m_BufSeikyubi = IntDate.Empty;

		/// <summary>書式の行種別名です。</summary>
		protected static class H4A00RowType
		{
			#region 明細
			/// <summary>得意先直送ヘッダー行(1詳細行目)</summary>
			public const string RowKey2 = "RowKey2";

			/// <summary>明細 品名</summary>
			public const string RowDefault_GeneralCommodity = "RowDefault_GeneralCommodity";
			/// <summary>明細 粗商</summary>
			public const string RowDefault_CoarseCommerce = "RowDefault_CoarseCommerce";
			/// <summary>明細 端数</summary>
			public const string RowDefault_PettyCharge = "RowDefault_PettyCharge";
			/// <summary>明細 値引き</summary>
			public const string RowDefault_Discount = "RowDefault_Discount";
			/// <summary>明細 アートサ式入力</summary>
			public const string RowDefault_Article = "RowDefault_Article";

			/// <summary>明細 セット型</summary>
			public const string RowDefault_Set = "RowDefault_Set";

			/// <summary>明細2 品名</summary>
			public const string RowDefault_Mei2 = "RowDefault_Mei2";
			/// <summary>明細 メッセージ（企画情報）</summary>
			public const string RowDefault_Kikaku = "RowDefault_Kikaku";
			/// <summary>明細 メッセージ(色情報、サイズ情報)</summary>
			public const string RowDefault_Kikaku2 = "RowDefault_Kikaku2";

			/// <summary>明細 商品名2</summary>
			public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
			/// <summary>明細 商品名2名2</summary>
			public const string RowDefault_SyohinMei2_2 = "RowDefault_SyohinMei2_2";
			#endregion

			#region 集計
			/// <summary>伝票小計行(得意先・直送コード未指定)</summary>
			public const string RowDenpyoTotal1 = "RowDenpyoTotal1";

			/// <summary>伝票小計行(得意先・直送コード指定)</summary>
			public const string RowDenpyoTotal2 = "RowDenpyoTotal2";

			/// <summary>伝票小計行2(得意先・直送コード未指定、罫線付き)</summary>
			public const string RowDenpyoTotalAndLine = "RowDenpyoTotalAndLine";

			/// <summary>伝票小計行(得意先・直送コード未指定、直送先出力区分：０　非表示の場合（０行目）)</summary>
			public const string RowDenpyoTotal_NoTitle = "RowDenpyoTotal_NoTitle";


			/// <summary>得意先直送小計行(得意先・直送ヘッダー行（２詳細行目）</summary>
			public const string RowKey2Total = "RowKey2Total";

			/// <summary>得意先直送小計行(得意先・直送コード指定（得意先一計））</summary>
			public const string RowKey2Total2 = "RowKey2Total2";

			/// <summary>得意先直送小計行(得意先・直送ヘッダー行（２詳細行目）、得意先直送出力区分:「出力しない」の場合)</summary>
			public const string RowKey2Total_NoTitle = "RowKey2Total_NoTitle";

			/// <summary>大分類計行(得意先ヘッダー行（１詳細行目）)</summary>
			public const string RowKey1Total = "RowKey1Total";

			/// <summary>大分類計行(得意先ヘッダー行（１詳細行目）、数量合計ありの場合)</summary>
			public const string RowKey1Total2 = "RowKey1Total2";

			/// <summary>大分類計行(直送コード指定＋得意先ヘッダー行（１詳細行目）、得意先ヘッダー出力区分 0 :「出力しない」の場合)</summary>
			public const string RowKey1Total_NoTitle = "RowKey1Total_NoTitle";


			/// <summary>期間計行(上記以外・得意先または直送コード未指定)</summary>
			public const string RowKikanTotal = "RowKikanTotal";

			/// <summary>期間計行2(上記以外・得意先または直送コード未指定で数量合計が指定されている場合)</summary>
			public const string RowKikanTotal2 = "RowKikanTotal2";

			/// <summary>期間計行2(上記以外・得意先または直送コード未指定で期間ヘッダーの出力区分が 0:「表示しない」場合)</summary>
			public const string RowKikanTotal_NoTitle = "RowKikanTotal_NoTitle";

			/// <summary>合計行2(数量合計ありの場合)</summary>
			public const string RowTotal2 = "RowTotal2";
			#endregion

			#region 罫線
			/// <summary>伝票罫線行</summary>
			public const string RowDenpyoTotalLine = "RowDenpyoTotalLine";

			/// <summary>合計罫線行</summary>
			public const string RowTotalLine = "RowTotalLine";

			/// <summary>得意先直送罫線行</summary>
			public const string RowKey1Key2Line = "RowKey1Key2Line";

			/// <summary>期間罫線行</summary>
			public const string RowKikanLine = "RowKikanLine";
			#endregion
		}
		#endregion

		#region 出力が共通するメソッド
		/// <summary>
		/// ページの出力開始時の動作。
		/// </summary>
		protected override void OnBeginPage(DocumentContext context)
		{
			base.OnBeginPage(context);

			if (context.OutputType == OutputType.Excel)
			{
				context.SheetName = "売上明細表";
			}
		}

		/// <summary>
		/// 表示タイプを設定します。
		/// </summary>
		protected virtual void SetMeisaiRowType(DocumentContext context)
		{

		}

		/// <summary>
		/// 表示タイプを設定します。
		/// </summary>
		protected override void SetRowType(DocumentContext context)
		{
			// The context's record, previous record and header are cast with `as`, so this method
			// expects an H4A00OutputEntity record and a List<BEH4A00Condition> header. preData is
			// null on the first record, which is why every later read of it is guarded by `preData
			// is object`. Only the first condition in the list is ever consulted.
			H4A00OutputEntity data = context.Record as H4A00OutputEntity;
			H4A00OutputEntity preData = context.PeekPreviousRecord() as H4A00OutputEntity;
			List<BEH4A00Condition> conditions = context.Header as List<BEH4A00Condition>;

			// AnyRowTypes is emptied every time the row type is chosen, so entries from an earlier
			// call on the same record are not carried into this one.
			data.AnyRowTypes.Clear();

			// The row-type name picks the layout row used for the record. A DataKubun kind not
			// listed below leaves RowType as it was before this call.
			switch (data.DataKubun)
			{
				#region 得意先１詳細ヘッダレコード
				case BEH4A00.DataKubunType.Header1:     // 得意先１ヘッダ (1詳細行目)
					// 得意先毎で空白行が印字が不要
					data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowKey2;
					break;
				#endregion

				#region 明細レコード
				// Detail rows start from the general-commodity layout. Only Excel output refines
				// it by master kind. Any MasterKubun other than the four tested keeps the general
				// layout. For non-Excel output the choice is handed to SetMeisaiRowType, which
				// does nothing here, so the default stands unless a subclass overrides it.
				case BEH4A00.DataKubunType.Detail:  // 明細
					data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDefault_GeneralCommodity;
					if (context.OutputType == OutputType.Excel)
					{
						if (data.MasterKubun == MasterType.Syohin)
						{
							data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDefault_CoarseCommerce;
						}
						else if (data.MasterKubun == MasterType.Chogo)
						{
							data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDefault_PettyCharge;
						}
						else if (data.MasterKubun == MasterType.Nebiki)
						{
							data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDefault_Discount;
						}
						else if (data.MasterKubun == MasterType.Article)
						{
							// For an article entry the quantity decides the layout. With Suryo 3
							// the row ends as RowDefault_Set. With Suryo 0 it stays
							// RowDefault_Article.
							data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDefault_Article;
							//アートサの場合、「数量<>0」のみ、セット型
							if (data.Suryo != 0)
							{
								data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDefault_Set;
							}
						}
					}
					else
					{
						this.SetMeisaiRowType(context);
					}
					break;
				#endregion

				#region 伝票ブレイク集計ヘッダ２（数量額合計）
				// In Excel, a slip subtotal that directly follows another 2_1 subtotal or a 2_4
				// heading is written without its title row. For example, two 2_1 records in a row
				// give RowDenpyoTotal1 and then RowDenpyoTotal_NoTitle. Print output always uses
				// the titled row.
				case BEH4A00.DataKubunType.BreakTotal2_1:     // 小計
					if (context.OutputType == OutputType.Excel 
						&& preData is object
						&& (preData.DataKubun == BEH4A00.DataKubunType.BreakTotal2_1 || preData.DataKubun == BEH4A00.DataKubunType.BreakTotal2_4))
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDenpyoTotal_NoTitle;
					}
					else
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDenpyoTotal1;
					}
					break;
				// The slip grand total drops its title only when the first condition has IsGokei
				// set and the previous record is a 2_1 or 2_4. In that case Excel uses the
				// no-title row and print uses the row with a rule line above it. Otherwise the
				// titled row is used for every output type.
				case BEH4A00.DataKubunType.BreakTotal2_2:     // 合計
					if (conditions[0].IsGokei && preData is object && (preData.DataKubun == BEH4A00.DataKubunType.BreakTotal2_1 || preData.DataKubun == BEH4A00.DataKubunType.BreakTotal2_4))
					{
						if (context.OutputType == OutputType.Excel)
						{
							data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDenpyoTotal_NoTitle;
						}
						else
						{
							data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDenpyoTotalAndLine;
						}

					}
					else
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDenpyoTotal1;
					}
					break;
				#endregion

				#region 伝票ブレイク集計ヘッダ２（見出し）
				// The three heading kinds share one layout, which is the row used when customer or
				// direct-delivery codes are specified.
				case BEH4A00.DataKubunType.BreakTotal2_3:      // 得意先ブレイク小計見出し
				case BEH4A00.DataKubunType.BreakTotal2_4:      // 得意先ブレイク合計見出し
				case BEH4A00.DataKubunType.BreakTotal2_9:
					data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowDenpyoTotal2;
					break;
				#endregion

				#region 得意先（直送）ブレイク明細ヘッダ集計
				// A customer or direct-delivery subtotal or total that follows a 3_5 or 3_6 record
				// omits its title. A preceding 3_3 or 3_4 does not suppress the title.
				case BEH4A00.DataKubunType.BreakTotal3_3:      // 得意先ブレイク小計
				case BEH4A00.DataKubunType.BreakTotal3_5:      // 得意先ブレイク合計
					if (preData is object 
						&& (preData.DataKubun == BEH4A00.DataKubunType.BreakTotal3_5 || preData.DataKubun == BEH4A00.DataKubunType.BreakTotal3_6))
					{
						// 伝票集計が出力されない場合、得意先直送計行タイトルを出力しない。
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowKey2Total_NoTitle;
					}
					else
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowKey2Total;
					}
					break;
				// The quantity-total variants use the shared RowTotal2 layout in Excel, but their
				// own layout in print. The same Excel/print split is repeated for the 4_x and
				// 5_2/6_2 quantity totals below.
				case BEH4A00.DataKubunType.BreakTotal3_4:      // 得意先ブレイク小計（数量合計あり）
				case BEH4A00.DataKubunType.BreakTotal3_6:      // 得意先ブレイク合計（数量合計あり）
					if (context.OutputType == OutputType.Excel)
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowTotal2;
					}
					else
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowKey2Total2;
					}
					break;
				#endregion

				#region 大分類ブレイク集計（小計・合計）
				// The same title suppression applies to the major-category totals. The title is
				// dropped only when the previous record is a 4_5 or 4_6.
				case BEH4A00.DataKubunType.BreakTotal4_3:      // 期間小計大分類ブレイク
				case BEH4A00.DataKubunType.BreakTotal4_5:      // 期間小計
					if (preData is object
						&& (preData.DataKubun == BEH4A00.DataKubunType.BreakTotal4_5 || preData.DataKubun == BEH4A00.DataKubunType.BreakTotal4_6))
					{
						// 大分類集計が出力されない場合、大分類計行タイトルを出力しない。
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowKey1Total_NoTitle;
					}
					else
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowKey1Total;
					}
					break;

				case BEH4A00.DataKubunType.BreakTotal4_4:      // 期間小計大分類ブレイク（数量合計あり）
				case BEH4A00.DataKubunType.BreakTotal4_6:      // 期間小計（数量合計あり）
					if (context.OutputType == OutputType.Excel)
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowTotal2;
					}
					else
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowKey1Total2;
					}
					break;
				#endregion

				#region 得意先期間計
				// Both period-total kinds drop their title only after a 6_1 or 6_2 record. A
				// preceding 5_1 or 5_2 still gives the titled row.
				case BEH4A00.DataKubunType.BreakTotal5_1:      // 得意先期間計
				case BEH4A00.DataKubunType.BreakTotal6_1:      // 得意先期間計
					if (preData is object
						&& (preData.DataKubun == BEH4A00.DataKubunType.BreakTotal6_1 || preData.DataKubun == BEH4A00.DataKubunType.BreakTotal6_2))
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowKikanTotal_NoTitle;
					}
					else
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowKikanTotal;
					}
					break;
				case BEH4A00.DataKubunType.BreakTotal5_2:      // 得意先期間計
				case BEH4A00.DataKubunType.BreakTotal6_2:      // 得意先期間計
					// 数量額合計印字
					if (context.OutputType == OutputType.Excel)
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowTotal2;
					}
					else
					{
						data.RowType = H4A00OutputDocumentBase.H4A00RowType.RowKikanTotal2;
					}

					break;
				#endregion
			}
			return;
		}

		/// <summary>
		/// 明細の出力開始時の動作。
		/// </summary>
		protected override void OnBeginDocument(DocumentContext context)
		{
			// The base handler runs first. Then the per-document state is reset, so a second
			// document on the same instance starts with the sales date unprinted and no header id
			// remembered.
			base.OnBeginDocument(context);

			this.m_PrintedUriagebi = false;
			this.BufHeaderId = 0;
		}

		/// <summary>
		/// 項目の出力開始時の動作。（共通項目処理）
		/// </summary>
		protected override void OnBeginItemCommon(DocumentContext context)
		{
			// The base handler fills the item first, and the branches below only overwrite
			// Item.Value where needed. Items with an empty name are left as the base set them.
			base.OnBeginItemCommon(context);

			if (!string.IsNullOrEmpty(context.Item.Name))
			{
				if (context.Item.OutputClass == OutputClass.Header)
				{
					#region ヘッダ
					// The Key1 title is built as "name, padding, full-width colon, value". When
					// Key1 is Komoku_Nashi the item keeps the base value.
					if (context.Item.Name == "Key1Title")
					{
						List<BEH4A00Condition> conditions = context.Header as List<BEH4A00Condition>;

						if (conditions[0].Key1 != KomokuID.Komoku_Nashi)
						{
							H4A00OutputEntity data = context.Record as H4A00OutputEntity;

							string KomokuName = conditions[0].SysInfo.GetName(conditions[0].Key1, true).TrimEnd();
							// The name is padded toward 10 in StringTool.GetStringLength units. A
							// length of 6 gives 4 spaces. A length of 12 gives 0, because Math.Max
							// stops a negative count, which PadLeft would reject.
							string KomokuNameBlank = "".PadLeft(Math.Max(0, 10 - StringTool.GetStringLength(KomokuName)));
							string KomokuValue = string.Empty;

							// The value's format depends on the key. A department group is
							// formatted with the system's department digit count, a lot number or
							// lot limit gets a lot caption, and any other key is formatted from
							// its code and both names.
							if (conditions[0].Key1 == KomokuID.BumonGroup)
							{
								KomokuValue = KomokuEdit.EditFormBumonGroupCode(conditions[0].SysInfo.BumonKeta, data.Key1Code, data.Key1Mei1);
							}
							else if (conditions[0].Key1 == KomokuID.LotNo || conditions[0].Key1 == KomokuID.LotLimit)
							{
								KomokuValue = KomokuEdit.EditLotCaption(conditions[0].Key1, conditions[0].SysInfo, data.Key1Code, data.Key1Mei1);
							}
							else
							{
								KomokuValue = KomokuEdit.EditCode(conditions[0].Key1, conditions[0].SysInfo, data.Key1Code, data.Key1Mei1, data.Key1Mei2);
							}

							context.Item.Value = KomokuName + KomokuNameBlank + "：" + KomokuValue;
						}
					}
					else if (context.Item.Name == "TitleOther")
					{
						List<BEH4A00Condition> conditions = context.Header as List<BEH4A00Condition>;
						// The title line shows the calculation date range, formatted with the
						// system's era setting.
						context.Item.Value = KomokuEdit.EditDateFromTo(conditions[0].SysInfo.Nengo, conditions[0].CalcDateFrom, conditions[0].CalcDateTo);
					}
					else if (context.Item.Name == "DenpyoNo2Caption")
					{
						List<BEH4A00Condition> conditions = context.Header as List<BEH4A00Condition>;

						// The second slip-number caption comes from system settings, so the
						// heading follows whatever name is configured there.
						context.Item.Value = conditions[0].SysInfo.UriageNo2Mei;
					}
					#endregion
				}
				else if (context.Item.OutputClass == OutputClass.Detail)
				{
					#region 明細
					// For detail items, the condition list and the record are cast once and shared
					// by every branch below.
					List<BEH4A00Condition> conditions = context.Header as List<BEH4A00Condition>;
					H4A00OutputEntity data = context.Record as H4A00OutputEntity;

					if (context.Item.Name == "Denku")
					{
						// The slip kind is formatted for the sales-management application type.
						context.Item.Value = KomokuEdit.EditDenku(data.Denku, PelrinixKanApplicationType.UriageKanri);
					}
					else if (context.Item.Name == "Ku")
					{
						// Ku is written as a short, not as its enum value.
						context.Item.Value = (short)data.Ku;
					}
					else if (context.Item.Name == "Irisu")
					{
						// Numeric columns are given a display format from the digit count stored
						// on each record, so precision can differ row by row.
						this.SetDigitFormat(context, data.IrisuKeta);
					}
					else if (context.Item.Name == "Hakosu")
					{
						this.SetDigitFormat(context, data.HakosuKeta);
					}
					else if (context.Item.Name == "Suryo")
					{
						// On customer or direct-delivery total rows (3_3/3_5), the quantity cell
						// is blanked when the product-side master kind is Chogo, Syohin or Nebiki.
						// All other rows and kinds are formatted with SuryoKeta. The test uses
						// MasterKubunSyohin rather than MasterKubun.
						if (data.DataKubun == BEH4A00.DataKubunType.BreakTotal3_3 || data.DataKubun == BEH4A00.DataKubunType.BreakTotal3_5)
						{
							// 得意先直送明細合計行の場合、数量欄は空白
							if (data.MasterKubunSyohin == MasterType.Chogo
								|| data.MasterKubunSyohin == MasterType.Syohin
								|| data.MasterKubunSyohin == MasterType.Nebiki)
							{
								context.Item.Value = null;
							}
							else
							{
								this.SetDigitFormat(context, data.SuryoKeta);
							}
						}
						else
						{
							this.SetDigitFormat(context, data.SuryoKeta);
						}
					}
					else if (context.Item.Name == "TaniKubun1Suryo")
					{
						// This applies the same blanking rule as the quantity column, to the
						// unit-1 quantity with its own digit count.
						if (data.DataKubun == BEH4A00.DataKubunType.BreakTotal3_3 || data.DataKubun == BEH4A00.DataKubunType.BreakTotal3_5)
						{
							// 得意先直送明細合計行の場合、数量欄は空白
							if (data.MasterKubunSyohin == MasterType.Chogo
								|| data.MasterKubunSyohin == MasterType.Syohin
								|| data.MasterKubunSyohin == MasterType.Nebiki)
							{
								context.Item.Value = null;
							}
							else
							{
								this.SetDigitFormat(context, data.TaniKubun1SuryoKeta);
							}
						}
						else
						{
							this.SetDigitFormat(context, data.TaniKubun1SuryoKeta);
						}
					}
					else if (context.Item.Name == "ZeiRitsu")
					{
						// A zero tax rate prints as an empty string. A non-zero rate keeps the
						// base value.
						if (data.ZeiRitsu == 0)
						{
							context.Item.Value = string.Empty;
						}
					}
					else if (context.Item.Name == "ZeiRitsuMark")
					{
						// 軽減税率マーク
						context.Item.Value = (data.ZeiRitsu != 0 && data.UriageZeiSyubetsu == TaxKind.Soto) ? conditions[0].SysInfo.KeigenZeiritsuMark : string.Empty;
					}
					else if (context.Item.Name == "GenkaZeiRitsu")
					{
						// A zero cost-side tax rate likewise prints blank.
						if (data.GenkaZeiRitsu == 0)
						{
							context.Item.Value = string.Empty;
						}
					}
					else if (context.Item.Name == "GenkaZeiRitsuMark")
					{
						// 軽減税率マーク
						context.Item.Value = (data.GenkaZeiRitsu != 0 && data.GenkaZeiSyubetsu == TaxKind.Soto) ? conditions[0].SysInfo.KeigenZeiritsuMark : string.Empty;
					}
					else if (context.Item.Name == "Tanka" || context.Item.Name == "HyojunKakaku" || context.Item.Name == "BaiTanka")
					{
						// All three price columns share the record's unit-price digit count.
						this.SetDigitFormat(context, data.TankaKeta);
					}
					else if (context.Item.Name == "Riekiritsu")
					{
						// The profit rate is blanked in two stages. The first stage blanks it for
						// Chogo or Nebiki on detail and slip-total rows. On 3_3/3_5 totals it does
						// so only when Key2 is a product or lot key, and it checks
						// MasterKubunSyohin there. Kinds not listed skip this stage.
						switch (data.DataKubun)
						{
							case BEH4A00.DataKubunType.Detail:
							case BEH4A00.DataKubunType.BreakTotal2_2:
							case BEH4A00.DataKubunType.BreakTotal2_1:
								if (data.MasterKubun == MasterType.Chogo || data.MasterKubun == MasterType.Nebiki)
								{
									// 空白を印字する。
									context.Item.Value = string.Empty;
								}
								break;
							case BEH4A00.DataKubunType.BreakTotal3_3:
							case BEH4A00.DataKubunType.BreakTotal3_5:
								if (conditions[0].Key2 == KomokuID.SyohinCode || conditions[0].Key2 == KomokuID.LotNo || conditions[0].Key2 == KomokuID.LotLimit)
								{
									if (data.MasterKubunSyohin == MasterType.Chogo || data.MasterKubunSyohin == MasterType.Nebiki)
									{
										// 空白を印字する。
										context.Item.Value = string.Empty;
									}
								}
								break;
						}

						// 売上金額が"0"、返品区分が"返品"の場合は空白印字。
						if (data.JunUriageKingaku == 0 || data.Ku == Ku.Henpin)
						{
							context.Item.Value = string.Empty;
							return;
						}
						// 粗利がプラスで、純売上金額がマイナスの場合、利益率は印字しない。
						else if (data.Ararieki > 0 && data.JunUriageKingaku < 0)
						{
							context.Item.Value = string.Empty;
							return;
						}

					}
					else if (context.Item.Name == "SyohinKomoku1")
					{
						// On total rows, a product or sales extra column is blanked when the
						// system's matching total flag is Off. Detail rows always keep the base
						// value. This same pattern is repeated for all six columns.
						if (this.IsTotalRow(data))
						{
							// 商品項目１の集計印字
							if (conditions[0].SysInfo.SyohinKomoku1Gokei == OnOffType.Off)
							{
								context.Item.Value = string.Empty;
								return;
							}
						}
					}
					else if (context.Item.Name == "SyohinKomoku2")
					{
						if (this.IsTotalRow(data))
						{
							// 商品項目２の集計印字
							if (conditions[0].SysInfo.SyohinKomoku2Gokei == OnOffType.Off)
							{
								context.Item.Value = string.Empty;
								return;
							}
						}

					}
					else if (context.Item.Name == "SyohinKomoku3")
					{
						if (this.IsTotalRow(data))
						{
							// 商品項目３の集計印字
							if (conditions[0].SysInfo.SyohinKomoku3Gokei == OnOffType.Off)
							{
								context.Item.Value = string.Empty;
								return;
							}
						}
					}
					else if (context.Item.Name == "UriageKomoku1")
					{
						if (this.IsTotalRow(data))
						{
							// 売上項目１の集計印字
							if (conditions[0].SysInfo.UriageKomoku1Gokei == OnOffType.Off)
							{
								context.Item.Value = string.Empty;
								return;
							}
						}
					}
					else if (context.Item.Name == "UriageKomoku2")
					{
						if (this.IsTotalRow(data))
						{
							// 売上項目２の集計印字
							if (conditions[0].SysInfo.UriageKomoku2Gokei == OnOffType.Off)
							{
								context.Item.Value = string.Empty;
								return;
							}
						}
					}
					else if (context.Item.Name == "UriageKomoku3")
					{
						if (this.IsTotalRow(data))
						{
							// 売上項目３の集計印字
							if (conditions[0].SysInfo.UriageKomoku3Gokei == OnOffType.Off)
							{
								context.Item.Value = string.Empty;
								return;
							}
						}
					}
					else if (context.Item.Name == "NyukaMark")
					{
						// 入荷・入荷済マーク独自処理
						if (data.NyukaMark == OnOffType.Off)
						{
							context.Item.Value = string.Empty;
							return;
						}
						else if (data.NyukazumiFlag == OnOffType.On)
						{
							context.Item.Value = "済";
							return;
						}
						else
						{
							context.Item.Value = "入";
							return;
						}
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// 集計行かどうか
		/// </summary>
		/// <param name="target">抜粋対象データ</param>
		/// <returns>真偽</returns>
		private bool IsTotalRow(H4A00OutputEntity target)
		{
			// Exactly eight kinds count as total rows. The quantity-total kinds (3_4, 3_6, 4_4,
			// 4_6, 5_2, 6_2) and the heading kinds (2_3, 2_4, 2_9) are not included, so the
			// extra-column blanking above does not apply to them. The same eight kinds appear in
			// the tax-amount switches below.
			return
				target.DataKubun == BEH4A00.DataKubunType.BreakTotal2_2
				|| target.DataKubun == BEH4A00.DataKubunType.BreakTotal2_1
				|| target.DataKubun == BEH4A00.DataKubunType.BreakTotal3_3
				|| target.DataKubun == BEH4A00.DataKubunType.BreakTotal3_5
				|| target.DataKubun == BEH4A00.DataKubunType.BreakTotal4_3
				|| target.DataKubun == BEH4A00.DataKubunType.BreakTotal4_5
				|| target.DataKubun == BEH4A00.DataKubunType.BreakTotal5_1
				|| target.DataKubun == BEH4A00.DataKubunType.BreakTotal6_1;
		}

		/// <summary>
		/// 項目の出力開始時の動作。（Excel分類項目処理）
		/// </summary>
		protected override void OnBeginItemExcel(DocumentContext context)
		{
			// This hook handles items specific to Excel output and runs after the base Excel
			// handler.
			base.OnBeginItemExcel(context);

			if (!string.IsNullOrEmpty(context.Item.Name))
			{
				if (context.Item.OutputClass == OutputClass.Header)
				{
					#region Excelヘッダ
					List<BEH4A00Condition> conditions = context.Header as List<BEH4A00Condition>;

					// The caption names the counterpart of Key2. A Tokuisaki key gives the
					// direct-delivery caption and a Chokusousaki key gives the customer caption.
					// Any other Key2 passes Komoku_Nashi to the caption builder. The Mei1 and Mei2
					// captions below use the same swap.
					if (context.Item.Name == "TokuiChokuCodeCaption")
					{
						KomokuID oppositeKomoku = KomokuID.Komoku_Nashi;

						if (conditions[0].Key2 == KomokuID.Tokuisaki)
						{
							oppositeKomoku = KomokuID.Chokusousaki;
						}
						else if (conditions[0].Key2 == KomokuID.Chokusousaki)
						{
							oppositeKomoku = KomokuID.Tokuisaki;
						}
						context.Item.Value = this.SetExcelKeyCodeCaption(oppositeKomoku, conditions[0].SysInfo);
					}
					else if (context.Item.Name == "TokuiChokuMei1Caption")
					{
						KomokuID oppositeKomoku = KomokuID.Komoku_Nashi;

						if (conditions[0].Key2 == KomokuID.Tokuisaki)
						{
							oppositeKomoku = KomokuID.Chokusousaki;
						}
						else if (conditions[0].Key2 == KomokuID.Chokusousaki)
						{
							oppositeKomoku = KomokuID.Tokuisaki;
						}
						context.Item.Value = this.SetExcelKeyMei1Caption(oppositeKomoku, conditions[0].SysInfo);
					}
					else if (context.Item.Name == "TokuiChokuMei2Caption")
					{
						KomokuID oppositeKomoku = KomokuID.Komoku_Nashi;

						if (conditions[0].Key2 == KomokuID.Tokuisaki)
						{
							oppositeKomoku = KomokuID.Chokusousaki;
						}
						else if (conditions[0].Key2 == KomokuID.Chokusousaki)
						{
							oppositeKomoku = KomokuID.Tokuisaki;
						}
						context.Item.Value = this.SetExcelKeyMei2Caption(oppositeKomoku, conditions[0].SysInfo);
					}
					else if (context.Item.Name == "Key3CodeCaption")  // SPOTコード
					{
						// The third key column holds the customer when Key2 is a product or lot
						// key, and the product otherwise. The caption follows that choice.
						KomokuID spotKomoku = conditions[0].Key2 == KomokuID.SyohinCode
							|| conditions[0].Key2 == KomokuID.LotNo 
							|| conditions[0].Key2 == KomokuID.LotLimit
							? KomokuID.Tokuisaki
							: KomokuID.SyohinCode;

						context.Item.Value = this.SetExcelKeyCodeCaption(spotKomoku, conditions[0].SysInfo);
					}
					else if (context.Item.Name == "Key3Mei1Caption")  // SPOT名１
					{
						KomokuID spotKomoku = conditions[0].Key2 == KomokuID.SyohinCode
							|| conditions[0].Key2 == KomokuID.LotNo 
							|| conditions[0].Key2 == KomokuID.LotLimit
							? KomokuID.Tokuisaki
							: KomokuID.SyohinCode;
						context.Item.Value = this.SetExcelKeyMei1Caption(spotKomoku, conditions[0].SysInfo);
					}
					else if (context.Item.Name == "Key3Mei2Caption")  // SPOT名２
					{
						KomokuID spotKomoku = conditions[0].Key2 == KomokuID.SyohinCode 
							|| conditions[0].Key2 == KomokuID.LotNo 
							|| conditions[0].Key2 == KomokuID.LotLimit
							? KomokuID.Tokuisaki
							: KomokuID.SyohinCode;
						context.Item.Value = this.SetExcelKeyMei2Caption(spotKomoku, conditions[0].SysInfo);
					}
					else if (context.Item.Name == "SpotMei1Caption")  // SPOT敬称名１
					{
						// The spot-name captions are set only for a customer or direct-delivery
						// Key2. Otherwise the base value stays.
						if (conditions[0].Key2 == KomokuID.Tokuisaki)
						{
							context.Item.Value = "スポット得意先名１";
						}
						else if (conditions[0].Key2 == KomokuID.Chokusousaki)
						{
							context.Item.Value = "スポット直送先名１";
						}
					}
					else if (context.Item.Name == "SpotMei2Caption")  // SPOT敬称名２
					{
						if (conditions[0].Key2 == KomokuID.Tokuisaki)
						{
							context.Item.Value = "スポット得意先名２";
						}
						else if (conditions[0].Key2 == KomokuID.Chokusousaki)
						{
							context.Item.Value = "スポット直送先名２";
						}
					}
					#endregion
				}
				else if (context.Item.OutputClass == OutputClass.Detail)
				{
					#region Excel明細
					// Branch order matters, because several branches share an item name and differ
					// only by key. The tax-rate Key1 tests come before the lot tests. DataKubun is
					// matched before the lot checks.
					List<BEH4A00Condition> conditions = context.Header as List<BEH4A00Condition>;
					H4A00OutputEntity data = context.Record as H4A00OutputEntity;

					if (context.Item.Name == "Key1Code" && conditions[0].Key1 == KomokuID.ZeiRitsu_Ari)
					{
						// When Key1 is the tax-rate key, its code column shows only the rate
						// number and its name column shows the reduced-rate mark. Both are worked
						// out from Key1Code.
						context.Item.Value = this.GetKey1CodeForZeiRitsu(data.Key1Code, conditions[0].SysInfo);
					}
					else if (context.Item.Name == "Key1Mei1" && conditions[0].Key1 == KomokuID.ZeiRitsu_Ari)
					{
						context.Item.Value = this.GetKey1Mei1ForZeiRitsu(data.Key1Code, conditions[0].SysInfo);
					}
					else if (context.Item.Name == "DataKubun")
					{
						// The row kind is written as an integer, so each sheet row carries its
						// DataKubun numerically.
						context.Item.Value = (int)data.DataKubun;
					}
					else if (context.Item.Name == "Key1Code" && (conditions[0].Key1 == KomokuID.LotNo || conditions[0].Key1 == KomokuID.LotLimit))
					{
						// For lot keys, the key columns show the product code and name. The third
						// column then holds the lot number or the lot limit.
						context.Item.Value = data.SyohinCode;
					}
					else if (context.Item.Name == "Key1Mei1" && (conditions[0].Key1 == KomokuID.LotNo || conditions[0].Key1 == KomokuID.LotLimit))
					{
						context.Item.Value = data.SyohinMei;
					}
					else if (context.Item.Name == "Key1Mei2" && conditions[0].Key1 == KomokuID.LotNo)
					{
						context.Item.Value = data.LotNo;
					}
					else if (context.Item.Name == "Key1Mei2" && conditions[0].Key1 == KomokuID.LotLimit)
					{
						// An empty lot limit prints as an empty string. Any other value is written
						// as the integer form of the IntDate.
						if (data.LotLimit == IntDate.Empty)
						{
							context.Item.Value = string.Empty;
						}
						else
						{
							context.Item.Value = (int)data.LotLimit;
						}
					}
					else if (context.Item.Name == "Key2Code" && (conditions[0].Key2 == KomokuID.LotNo || conditions[0].Key2 == KomokuID.LotLimit))
					{
						context.Item.Value = data.SyohinCode;
					}
					else if (context.Item.Name == "Key2Mei1" && (conditions[0].Key2 == KomokuID.LotNo || conditions[0].Key2 == KomokuID.LotLimit))
					{
						context.Item.Value = data.SyohinMei;
					}
					else if (context.Item.Name == "Key2Mei2" && conditions[0].Key2 == KomokuID.LotNo)
					{
						context.Item.Value = data.LotNo;
					}
					else if (context.Item.Name == "Key2Mei2" && conditions[0].Key2 == KomokuID.LotLimit)
					{
						if (data.LotLimit == IntDate.Empty)
						{
							context.Item.Value = string.Empty;
						}
						else
						{
							context.Item.Value = (int)data.LotLimit;
						}
					}
					else if (context.Item.Name == "LotLimit")
					{
						// The date columns are written as the integer form of IntDate.
						context.Item.Value = (int)data.LotLimit;
					}
					else if (context.Item.Name == "Uriagebi")
					{
						context.Item.Value = (int)data.Uriagebi;
					}
					else if (context.Item.Name == "Seikyubi")
					{
						context.Item.Value = (int)data.Seikyubi;
					}
					else if (context.Item.Name == "SeikyusakiCode")
					{
						string val = string.Empty;

						// Billing-party fields are filled only when the billing code differs from
						// the customer code. For example, customer "100" billed to "100" prints
						// empty, while "100" billed to "200" prints "200".
						if (data.TokuisakiCode != data.SeikyusakiCode)
						{
							val = data.SeikyusakiCode;
						}
						context.Item.Value = val;
					}
					else if (context.Item.Name == "SeikyusakiMei1")
					{
						string val = string.Empty;

						if (data.TokuisakiCode != data.SeikyusakiCode)
						{
							val = data.SeikyusakiMei1;
						}
						context.Item.Value = val;
					}
					else if (context.Item.Name == "SeikyusakiMei2")
					{
						string val = string.Empty;

						if (data.TokuisakiCode != data.SeikyusakiCode)
						{
							val = data.SeikyusakiMei2;
						}
						context.Item.Value = val;
					}
					else if (context.Item.Name == "TokuiChokuCode")
					{
						string val = string.Empty;

						// The counterpart columns follow the captions built for the header. Key2
						// Tokuisaki shows the direct-delivery data, Key2 Chokusousaki shows the
						// customer data, and any other Key2 shows an empty string.
						if (conditions[0].Key2 == KomokuID.Tokuisaki)
						{
							val = data.ChokusosakiCode;
						}
						else if (conditions[0].Key2 == KomokuID.Chokusousaki)
						{
							val = data.TokuisakiCode;
						}
						context.Item.Value = val;
					}
					else if (context.Item.Name == "TokuiChokuMei1")
					{
						string val = string.Empty;

						if (conditions[0].Key2 == KomokuID.Tokuisaki)
						{
							val = data.ChokusosakiMei1;
						}
						else if (conditions[0].Key2 == KomokuID.Chokusousaki)
						{
							val = data.TokuisakiMei1;
						}
						context.Item.Value = val;
					}
					else if (context.Item.Name == "TokuiChokuMei2")
					{
						string val = string.Empty;

						if (conditions[0].Key2 == KomokuID.Tokuisaki)
						{
							val = data.ChokusosakiMei2;
						}
						else if (conditions[0].Key2 == KomokuID.Chokusousaki)
						{
							val = data.TokuisakiMei2;
						}
						context.Item.Value = val;
					}
					else if (context.Item.Name == "SpotMei1")
					{
						// A spot name is shown only when the matching spot id is non-zero for the
						// current Key2. Otherwise the cell is null.
						if (data.AitesakiId != 0 && conditions[0].Key2 == KomokuID.Tokuisaki)
						{
							context.Item.Value = data.SpotMei1;
						}
						else if (data.ChokusoAitesakiId != 0 && conditions[0].Key2 == KomokuID.Chokusousaki)
						{
							context.Item.Value = data.SpotChokusoMei1;
						}
						else
						{
							context.Item.Value = null;
						}
					}
					else if (context.Item.Name == "SpotMei2")
					{
						if (data.AitesakiId != 0 && conditions[0].Key2 == KomokuID.Tokuisaki)
						{
							context.Item.Value = data.SpotMei2;
						}
						else if (data.ChokusoAitesakiId != 0 && conditions[0].Key2 == KomokuID.Chokusousaki)
						{
							context.Item.Value = data.SpotChokusoMei2;
						}
						else
						{
							context.Item.Value = null;
						}
					}
					else if (context.Item.Name == "UriageKingakuZeikomiMark")
					{
						// A tax-included line always prints "税込", even at a zero rate. Only a
						// non-included line with a zero rate prints "非課税". All others print
						// nothing.
						context.Item.Value = (data.ZeikomiKubun == TaxType.Komi ? "税込" : data.ZeiRitsu == 0 ? "非課税" : string.Empty);
					}
					else if (context.Item.Name == "GenkaZeikomiMark")
					{
						context.Item.Value = (data.GenkaZeikomiKubun == TaxType.Komi ? "税込" : data.GenkaZeiRitsu == 0 ? "非課税" : string.Empty);
					}
					else if (context.Item.Name == "SotoZeigaku")
					{
						// On detail rows, the outer tax is shown only for taxed lines with
						// separate tax. On the eight total kinds it is shown when ZeiCalcOutput is
						// Out or Both. CanUseDenkei then chooses the slip-level total over the
						// per-row amount. Other kinds keep the base value.
						switch (data.DataKubun)
						{
							case BEH4A00.DataKubunType.Detail:
								// 内税は空白
								if (data.ZeiRitsu != 0 && data.ZeikomiKubun == TaxType.Betsu)
								{
									context.Item.Value = data.SotoZeigaku;
								}
								else
								{
									context.Item.Value = null;
								}
								break;

							case BEH4A00.DataKubunType.BreakTotal2_2:
							case BEH4A00.DataKubunType.BreakTotal2_1:
							case BEH4A00.DataKubunType.BreakTotal3_3:
							case BEH4A00.DataKubunType.BreakTotal3_5:
							case BEH4A00.DataKubunType.BreakTotal4_3:
							case BEH4A00.DataKubunType.BreakTotal4_5:
							case BEH4A00.DataKubunType.BreakTotal5_1:
							case BEH4A00.DataKubunType.BreakTotal6_1:
								// 外税額がOFFの場合は、空白。
								if (data.ZeiCalcOutput == ZeiCalcOutputType.Out || data.ZeiCalcOutput == ZeiCalcOutputType.Both)
								{
									// 伝票集計行
									if (conditions[0].CanUseDenkei)
									{
										// 伝票集計行取得
										context.Item.Value = data.SotoZeiGokei;
									}
									else
									{
										context.Item.Value = data.SotoZeigaku;
									}
								}
								else
								{
									context.Item.Value = null;
								}
								break;
						}
					}
					else if (context.Item.Name == "UchiZeigaku")
					{
						// The inner tax mirrors the outer tax. Detail rows need a non-zero rate
						// with tax-included entry. Total rows need In or Both output.
						switch (data.DataKubun)
						{
							case BEH4A00.DataKubunType.Detail:
								// 外税は空白
								if (data.ZeiRitsu != 0 && data.ZeikomiKubun == TaxType.Komi)
								{
									context.Item.Value = data.UchiZeigaku;
								}
								else
								{
									context.Item.Value = null;
								}
								break;

							case BEH4A00.DataKubunType.BreakTotal2_2:
							case BEH4A00.DataKubunType.BreakTotal2_1:
							case BEH4A00.DataKubunType.BreakTotal3_3:
							case BEH4A00.DataKubunType.BreakTotal3_5:
							case BEH4A00.DataKubunType.BreakTotal4_3:
							case BEH4A00.DataKubunType.BreakTotal4_5:
							case BEH4A00.DataKubunType.BreakTotal5_1:
							case BEH4A00.DataKubunType.BreakTotal6_1:
								// 内税額がOFFの場合は、空白。
								if (data.ZeiCalcOutput == ZeiCalcOutputType.In || data.ZeiCalcOutput == ZeiCalcOutputType.Both)
								{
									// 伝票集計行
									if (conditions[0].CanUseDenkei)
									{
										// 伝票集計行取得
										context.Item.Value = data.UchiZeiGokei;
									}
									else
									{
										context.Item.Value = data.UchiZeigaku;
									}
								}
								else
								{
									context.Item.Value = null;
								}
								break;
						}
					}
					else if (context.Item.Name == "TaniKubun" && data.MasterKubun == MasterType.Ippan)
					{
						// For general-master rows the unit name comes from the system settings for
						// units 1 to 5. Any other unit value leaves the base value.
						switch (data.TaniKubun)
						{
							case PkbnType.Tani1:
								context.Item.Value = conditions[0].SysInfo.TaniKubun1Mei;
								break;
							case PkbnType.Tani2:
								context.Item.Value = conditions[0].SysInfo.TaniKubun2Mei;
								break;
							case PkbnType.Tani3:
								context.Item.Value = conditions[0].SysInfo.TaniKubun3Mei;
								break;
							case PkbnType.Tani4:
								context.Item.Value = conditions[0].SysInfo.TaniKubun4Mei;
								break;
							case PkbnType.Tani5:
								context.Item.Value = conditions[0].SysInfo.TaniKubun5Mei;
								break;
						}
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// 税率分類の場合、税率の数値のみ印字する。
		/// </summary>
		/// <param name="key1Code">key1コード</param>
		/// <param name="sysInfo">システム情報</param>
		private string GetKey1CodeForZeiRitsu(string key1Code,BESysInfo sysInfo)
		{
			// The code is parsed into a rate. Unparsable codes and a zero rate both print empty.
			// Otherwise the rate is formatted with one decimal, right-aligned to width 3. For
			// example, "10" gives "10.0" and "8" gives "8.0".
			Tuple<decimal, bool> tuple = this.GetZeiRitsuAndIsReduced(key1Code, sysInfo.KeigenZeiritsuMark);

			if (tuple == null)
			{
				return string.Empty;
			}


			if (tuple.Item1 != 0)
			{
				return string.Format("{0,3:F1}",tuple.Item1);
			}else{
				return string.Empty;
			}
		}

		/// <summary>
		/// 税率分類の場合、軽減税率マークを印字する。
		/// </summary>
		/// <param name="key1Code">key1コード</param>
		/// <param name="sysInfo">システム情報</param>
		private string GetKey1Mei1ForZeiRitsu(string key1Code, BESysInfo sysInfo)
		{
			// An unparsable code gives an empty string. A parsed rate without the mark gives a
			// single space rather than an empty string. A reduced rate gives the configured mark.
			Tuple<decimal, bool> tuple = this.GetZeiRitsuAndIsReduced(key1Code, sysInfo.KeigenZeiritsuMark);

			if (tuple == null)
			{
				return string.Empty;
			}

			if (!tuple.Item2)
			{
				return " ";
			}
			else
			{
				return sysInfo.KeigenZeiritsuMark;
			}
		}

		/// <summary>
		/// 税率分類の場合、税率と軽減税率かどうかを返します。
		/// </summary>
		/// <param name="key1Code">key1コード</param>
		/// <param name="keigenZeiRitsuMark">軽減税率文字</param>
		/// <returns>税率と軽減税率かどうか</returns>
		private Tuple<decimal, bool> GetZeiRitsuAndIsReduced(string key1Code,string keigenZeiRitsuMark)
		{
			decimal zeiRitsu;
			// The mark is stripped before parsing, so a code made of a rate followed by the mark
			// still parses. The parse uses decimal.TryParse with current-culture rules. A
			// non-numeric code returns null, which both callers turn into an empty string.
			if (!decimal.TryParse(key1Code.Replace(keigenZeiRitsuMark, string.Empty), out zeiRitsu))
			{
				return null;
			}
			// Item2 records whether the original code contained the mark. For example, "10"
			// returns (10, false).
			return new Tuple<decimal, bool>(zeiRitsu, key1Code.Contains(keigenZeiRitsuMark));

		}

		/// <summary>
		/// 改ページするかを判定します。
		/// </summary>
		protected override bool NeedToNextPage(DocumentContext context)
		{
			// Excel output never breaks pages here. Other output breaks when the context requests
			// a new page, or when the next record's Key1Code differs from the current one. On the
			// last record, PeekNextRecord gives no entity, so no break is forced.
			if (context.OutputType == OutputType.Excel)
			{
				return false;
			}
			else
			{
				// 次のページに移動する
				if (context.NextPage)
				{
					return true;
				}

				// 改ページチェック。
				H4A00OutputEntity data = context.Record as H4A00OutputEntity;
				H4A00OutputEntity dataNext = context.PeekNextRecord() as H4A00OutputEntity;

				if (data != null && dataNext != null)
				{
					// 大分類コードが変わる場合
					if (data.Key1Code != dataNext.Key1Code)
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		///（Excelコマンドチェック欄用の出力処理）分類項目のコード欄キャプション値を返します。
		/// </summary>
		/// <param name="key">項目種別。</param>
		/// <returns>キャプション値。</returns>
		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			// The caption base is fixed for department groups and for lot keys, which show the
			// product code. Other keys take a trimmed name from EditBunruiId.
			string returnValue = string.Empty;
			string usedKomoku;

			if (key == KomokuID.BumonGroup)
			{
				usedKomoku = "部門グループ";
			}
			else if (key == KomokuID.LotNo || key == KomokuID.LotLimit)
			{
				usedKomoku = "商品コード";
			}
			else
			{
				usedKomoku = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
			}

			// The listed keys use the base name alone. All others get "コード" appended. For example,
			// BumonGroup gives "部門グループコード", while LotNo stays "商品コード".
			if (key == KomokuID.Zanninsya || key == KomokuID.Tekiyo || key == KomokuID.Ukeirenin
				|| key == KomokuID.Purojekuto || key == KomokuID.Kiboku || key == KomokuID.Sosakidasi
				|| key == KomokuID.Mitumori || key == KomokuID.SyohinTanka
				|| key == KomokuID.LotNo || key == KomokuID.LotLimit || key == KomokuID.ZeiRitsu_Ari)
			{
				returnValue = usedKomoku;
			}
			else
			{
				returnValue = usedKomoku + "コード";
			}
			return returnValue;
		}

		/// <summary>
		///（Excelコマンドチェック欄用の出力処理）分類項目の名称欄キャプション値を返します。
		/// </summary>
		/// <param name="key">項目種別。</param>
		/// <returns>キャプション値。</returns>
		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			// Fixed bases are used for department groups, for Tekiyo and for lot keys. Other keys
			// use the system name, trimmed.
			string returnValue = string.Empty;
			string usedKomoku;

			if (key == KomokuID.BumonGroup)
			{
				usedKomoku = "部門グループ";
			}
			else if (key == KomokuID.Tekiyo)
			{
				usedKomoku = "摘要";
			}
			else if (key == KomokuID.LotNo || key == KomokuID.LotLimit)
			{
				usedKomoku = "商品";
			}
			else
			{
				usedKomoku = sysInfo.GetName(key, false).TrimEnd();
			}

			// The suffix depends on the key. The listed keys return an empty caption. Customer and
			// direct-delivery keys get "名１". The tax-rate key always gets the fixed mark caption.
			// Every other key gets "名", so Tekiyo becomes "摘要名" and lot keys become "商品名".
			if (key == KomokuID.Zanninsya || key == KomokuID.Ukeirenin
				|| key == KomokuID.Purojekuto || key == KomokuID.Kiboku || key == KomokuID.Sosakidasi
				|| key == KomokuID.Mitumori || key == KomokuID.SyohinTanka)
			{
				returnValue = "";
			}
			else if (key == KomokuID.Tokuisaki || key == KomokuID.Chokusousaki)
			{
				returnValue = usedKomoku + "名１";
			}
			else if (key == KomokuID.ZeiRitsu_Ari)
			{
				returnValue = "軽減税率マーク";
			}
			else
			{
				returnValue = usedKomoku + "名";
			}
			return returnValue;
		}

		/// <summary>
		///（Excelコマンドチェック欄用の出力処理）分類項目の名称欄２キャプション値を返します。
		/// </summary>
		/// <param name="key">項目種別。</param>
		/// <returns>キャプション値。</returns>
		protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
		{
			// Lot keys get fixed captions for lot number and lot limit. Other keys take their base
			// from EditBunruiId, not from the system name used for Mei1, with "名２" appended.
			if (key == KomokuID.LotNo)
			{
				return "ロットNo";
			}
			else if (key == KomokuID.LotLimit)
			{
				return "ロット期限";
			}
			else
			{
				return KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd() + "名２";
			}
		}

		/// <summary>
		/// 商品名２編集〜明細2行目を印字するか判別します。
		/// </summary>
		/// <param name="condition">条件データ</param>
		/// <param name="syohinMei2">商品名２</param>
		/// <returns>真(印字する場合)／偽(印字しない場合)</returns>
		protected bool HasSyohinMei2Row(BEH4A00Condition condition, string syohinMei2)
		{
			// The second product-name line needs both the option turned on and a non-empty name.
			// If either is missing, the line is not printed.
			if (condition.IsSyohinMei2 && !String.IsNullOrEmpty(syohinMei2))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 企画情報編集〜明細3行目を印字するか判別します。
		/// </summary>
		/// <param name="condition">条件データ</param>
		/// <param name="dataRow">出力データ</param>
		/// <returns>真(印字する場合)／偽(印字しない場合)</returns>
		protected bool HasKikakuRow(BEH4A00Condition condition, H4A00OutputEntity dataRow)
		{
			// Any one enabled option with a non-empty value is enough to print the planning,
			// colour or size line.
			if ((condition.IsKikaku && !String.IsNullOrEmpty(dataRow.KikakuKataban))
				|| (condition.IsColor && !String.IsNullOrEmpty(dataRow.Color))
				|| (condition.IsSize && !String.IsNullOrEmpty(dataRow.Size)))
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// FORM単位欄スペース編集
		/// </summary>
		/// <param name="condition">条件データ</param>
		/// <returns>スペース</returns>
		private string GetSyohinItemBlank(BEH4A00Condition condition)
		{
			// With a product or lot Key2, the blank width is the customer code digit count plus 2,
			// so 6 digits give 8 spaces. Otherwise, if IsScd is set, the product code digit count
			// plus 2 is used. With neither, the result is empty.
			if (condition.Key2 == KomokuID.SyohinCode
				|| condition.Key2 == KomokuID.LotNo
				|| condition.Key2 == KomokuID.LotLimit)
			{
				return "".PadLeft(condition.SysInfo.TokuisakiKeta + 2);
			}
			if (condition.IsScd)
			{
				return "".PadLeft(condition.SysInfo.SyohinKeta + 2);
			}
			else
			{
				return string.Empty;
			}
		}
		#endregion
	}

}
