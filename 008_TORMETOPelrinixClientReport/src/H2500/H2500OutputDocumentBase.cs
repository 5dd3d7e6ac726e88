/*
 * Applies the estimate detail listing's layout rules to print and Excel output, driven by a stream
 * of H2500OutputEntity records and a header list of BEH2500Condition whose first element holds the
 * run settings. For each record, SetRowType picks a row-type key from the record's DataKubun and
 * MasterKubun and from a neighbouring record. The item hooks then adjust single cells by item
 * name. OnBeginItemCommon handles both outputs, while OnBeginItemPrint and OnBeginItemExcel handle
 * one output each, covering captions, padding, blanking first-row-only fields and choosing which
 * tax amount appears. Excel output gets a fixed sheet name and never breaks pages, while print
 * output starts a new page whenever Key1Code changes between consecutive records.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using Config = TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.ClientTemplates;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H2500
{
	/// <summary>
	/// The methods that read the header cast it to List&lt;BEH2500Condition&gt; and use element 0
	/// only, so they expect a list with at least one condition.
	/// </summary>
	internal class H2500OutputDocumentBase : PelrinixReportOutputDocumentBase<Config.BEH2500Condition>
	{
		#region RowType定数

		/// <summary>
		/// 見積明細表で使用する行タイプ
		/// </summary>
		protected static class H2500RowType
		{
			/// <summary>
			/// Each value is a string key that SetRowType stores in RowType, chosen per record from
			/// its DataKubun and MasterKubun.
			/// </summary>
			public const string RowKey2 = "RowKey2";
			public const string RowDefault_GeneralCommodity = "RowDefault_GeneralCommodity";
			public const string RowDefault_CoarseCommerce = "RowDefault_CoarseCommerce";
			public const string RowDefault_PettyCharge = "RowDefault_PettyCharge";
			public const string RowDefault_Discount = "RowDefault_Discount";
			public const string RowDefault_Article = "RowDefault_Article";
			public const string RowDefault_Set = "RowDefault_Set";
			public const string RowDefault_Mei2 = "RowDefault_Mei2";
			public const string RowDefault_Kikaku = "RowDefault_Kikaku";
			public const string RowDefault_Kikaku2 = "RowDefault_Kikaku2";
			public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
			public const string RowDefault_SyohinMei2_2 = "RowDefault_SyohinMei2_2";
			public const string RowDenpyoTotal1 = "RowDenpyoTotal1";
			public const string RowDenpyoTotal2 = "RowDenpyoTotal2";
			public const string RowDenpyoTotalAndLine = "RowDenpyoTotalAndLine";
			public const string RowDenpyoTotal_NoTitle = "RowDenpyoTotal_NoTitle";
			public const string RowKey2Total = "RowKey2Total";
			public const string RowKey2Total2 = "RowKey2Total2";
			public const string RowKey2Total_NoTitle = "RowKey2Total_NoTitle";
			public const string RowKey1Total = "RowKey1Total";
			public const string RowKey1Total2 = "RowKey1Total2";
			public const string RowKey1Total_NoTitle = "RowKey1Total_NoTitle";
			public const string RowKikanTotal = "RowKikanTotal";
			public const string RowKikanTotal2 = "RowKikanTotal2";
			public const string RowKikanTotal_NoTitle = "RowKikanTotal_NoTitle";
			public const string RowDenpyoTotalLine = "RowDenpyoTotalLine";
			public const string RowTotalLine = "RowTotalLine";
			/// <summary>
			/// Unlike the other constants, this value differs from its name: it is
			/// "RowKeyTotalLine".
			/// </summary>
			public const string RowKey1Key2Line = "RowKeyTotalLine";		// 集計ライン
		}
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public H2500OutputDocumentBase()
			: base()
		{
		}
		#endregion

		#region オーバーライド

		/// <summary>
		/// ページ始まり
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginPage(DocumentContext context)
		{
			// The base page setup runs first, and the Excel sheet name below is assigned after it.
			base.OnBeginPage(context);

			// Only Excel output gets the fixed sheet name; print output leaves SheetName as the
			// base set it.
			if (context.OutputType == OutputType.Excel)
			{
				context.SheetName = "見積明細表";
			}
		}

		/// <summary>
		/// 明細行のタイプを設定します。
		/// EXCEL様式以外の場合に呼ばれる
		/// </summary>
		/// <param name="context"></param>
		protected virtual void SetMeisaiRowType(DocumentContext context)
		{
		}

		/// <summary>
		/// Picks the row-type key for the current record. The choice depends on DataKubun, on the
		/// output type, and for aggregate kinds on the DataKubun of the record returned by
		/// PeekPreviousRecord.
		/// </summary>
		protected override void SetRowType(DocumentContext context)
		{
			var dataRow = context.Record as H2500OutputEntity;
			// Although named nextDataRow, this holds the result of PeekPreviousRecord; when it is
			// null, every "_NoTitle" branch below falls back to the titled row type.
			var nextDataRow = context.PeekPreviousRecord() as H2500OutputEntity;
			// Only headerRow.IsGokei is read from this condition, in the Key2Overview case.
			var headerRow = (context.Header as System.Collections.Generic.List<BEH2500Condition>)[0];

			// Extra row types are cleared on every call so nothing carries over from the previous
			// evaluation of this record object; SetMeisaiRowType overrides start from an empty
			// set.
			dataRow.AnyRowTypes.Clear();

			// DataKubun values not listed in this switch keep whatever RowType the record already
			// had.
			switch (dataRow.DataKubun)
			{
				case BEH2500.DataKubunType.MitsumoriInfo:
				case BEH2500.DataKubunType.MitsumoriDataTitle:
					// 見積情報
					dataRow.RowType = H2500RowType.RowKey2;
					break;

				case BEH2500.DataKubunType.MitsumoriDenpyoDetail:
				case BEH2500.DataKubunType.MitsumoriDataDetail:
					// 伝票明細
					if (context.OutputType == OutputType.Excel)
					{
						// GeneralCommodity is the default; a MasterKubun outside the four listed
						// masters keeps it.
						dataRow.RowType = H2500RowType.RowDefault_GeneralCommodity;
						if (dataRow.MasterKubun == MasterType.CoarseCommerce)
						{
							dataRow.RowType = H2500RowType.RowDefault_CoarseCommerce;
						}
						else if (dataRow.MasterKubun == MasterType.PettyCharge)
						{
							dataRow.RowType = H2500RowType.RowDefault_PettyCharge;
						}
						else if (dataRow.MasterKubun == MasterType.Discount)
						{
							dataRow.RowType = H2500RowType.RowDefault_Discount;
						}
						else if (dataRow.MasterKubun == MasterType.Article)
						{
							dataRow.RowType = H2500RowType.RowDefault_Article;
							// An Article row with a non-zero Suryo becomes a Set row, e.g. Suryo 2
							// gives RowDefault_Set and Suryo 0 stays RowDefault_Article.
							if (dataRow.Suryo != 0)
							{
								dataRow.RowType = H2500RowType.RowDefault_Set;
							}
						}
					}
					else
					{
						// The implementation here is empty, so for non-Excel output a detail row
						// keeps its previous RowType unless an override assigns one.
						this.SetMeisaiRowType(context);
					}
					break;

				case BEH2500.DataKubunType.MitsumoriDenpyoGokei:
					// 伝票集計
					dataRow.RowType = context.OutputType == OutputType.Excel && nextDataRow != null && (nextDataRow.DataKubun == BEH2500.DataKubunType.MitsumoriDenpyoGokei || nextDataRow.DataKubun == BEH2500.DataKubunType.Key2OverviewLastRow) ? H2500RowType.RowDenpyoTotal_NoTitle : H2500RowType.RowDenpyoTotal1;
					break;

				case BEH2500.DataKubunType.Key2Overview:
					// キー２集計
					dataRow.RowType = (headerRow.IsGokei && nextDataRow != null && (nextDataRow.DataKubun == BEH2500.DataKubunType.MitsumoriDenpyoGokei || nextDataRow.DataKubun == BEH2500.DataKubunType.Key2OverviewLastRow)) ? context.OutputType == OutputType.Excel ? H2500RowType.RowDenpyoTotal_NoTitle : H2500RowType.RowDenpyoTotalAndLine : H2500RowType.RowDenpyoTotal1;
					break;

				case BEH2500.DataKubunType.MitsumoriDenpyoGokeiLastRow:
                case BEH2500.DataKubunType.Key2OverviewLastRow:
				case BEH2500.DataKubunType.Key2CodeOverview:
					// These last-row kinds always use the second total row type, regardless of
					// output type or neighbour.
					dataRow.RowType = H2500RowType.RowDenpyoTotal2;
					break;

				case BEH2500.DataKubunType.Key2CodeOverviewEntryRow:
				case BEH2500.DataKubunType.Key2CodeOverviewLastRow:
				case BEH2500.DataKubunType.Key2UchiMitsumoriGokeiTotal:
					// Example: a Key2CodeOverviewEntryRow whose peeked record is
					// Key2CodeOverviewLastRow2 gets RowKey2Total_NoTitle; with any other or no
					// peeked record it gets RowKey2Total.
					dataRow.RowType = nextDataRow != null && (nextDataRow.DataKubun == BEH2500.DataKubunType.Key2CodeOverviewLastRow || nextDataRow.DataKubun == BEH2500.DataKubunType.Key2CodeOverviewLastRow2) ? H2500RowType.RowKey2Total_NoTitle : H2500RowType.RowKey2Total;
					break;

				case BEH2500.DataKubunType.Key1OverviewLastRow:
				case BEH2500.DataKubunType.Key2CodeOverviewLastRow2:
					dataRow.RowType = H2500RowType.RowKey2Total2;
					break;

				case BEH2500.DataKubunType.Key1Code:
                case BEH2500.DataKubunType.Key1CodeEntryRow:
					// Same pattern for Key1 totals: the title is dropped when the peeked record is
					// Key1CodeEntryRow or Key1CodeAllOverview.
					dataRow.RowType = nextDataRow != null && (nextDataRow.DataKubun == BEH2500.DataKubunType.Key1CodeEntryRow || nextDataRow.DataKubun == BEH2500.DataKubunType.Key1CodeAllOverview) ? H2500RowType.RowKey1Total_NoTitle : H2500RowType.RowKey1Total;
					break;

				case BEH2500.DataKubunType.Key1CodeOverviewRow:
				case BEH2500.DataKubunType.Key1CodeAllOverview:
					dataRow.RowType = H2500RowType.RowKey1Total2;
					break;

				case BEH2500.DataKubunType.Key1CodeAllOverview2:
				case BEH2500.DataKubunType.KikanSyukei:
                case BEH2500.DataKubunType.Key1CodeAllOverviewLastRow2:
					// Same pattern for period totals: the title is dropped when the peeked record
					// is Key1CodeAllOverviewLastRow2 or Key1CodeAllOverviewLastRow4.
					dataRow.RowType = nextDataRow != null && (nextDataRow.DataKubun == BEH2500.DataKubunType.Key1CodeAllOverviewLastRow2 || nextDataRow.DataKubun == BEH2500.DataKubunType.Key1CodeAllOverviewLastRow4) ? H2500RowType.RowKikanTotal_NoTitle : H2500RowType.RowKikanTotal;
					break;

				case BEH2500.DataKubunType.Key1CodeAllOverview3:
				case BEH2500.DataKubunType.Key1CodeAllOverviewLastRow4:
					dataRow.RowType = H2500RowType.RowKikanTotal2;
					break;
			}
		}

		/// <summary>
		/// BeginItem前の処理
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginItemCommon(DocumentContext context)
		{
			// The base handling runs first; the branches below then overwrite Value, Format or
			// Cancel for specific item names.
			base.OnBeginItemCommon(context);

			if (context.Item.OutputClass == OutputClass.Document)
			{
				// The caption text comes from the system settings in the first header condition;
				// the early return skips the detail branch.
				if (context.Item.Name == "DenpyoNo2Caption")
				{
					List<BEH2500Condition> conditions = context.Header as List<BEH2500Condition>;

					context.Item.Value = conditions[0].SysInfo.MitsumoriNo2Mei;
					return;
				}
			}
			else if (context.Item.OutputClass == OutputClass.Detail)
			{
				List<BEH2500Condition> headerRow = context.Header as List<BEH2500Condition>;
				H2500OutputEntity dataRow = context.Record as H2500OutputEntity;
				if (context.Item.Name == "Suryo")
				{
					// On Key2 code aggregate rows the quantity is blanked for petty-charge,
					// coarse-commerce and discount products, because those rows are tested by
					// MasterKubunSyohin rather than MasterKubun.
					if (dataRow.DataKubun == BEH2500.DataKubunType.Key2CodeOverviewEntryRow || dataRow.DataKubun == BEH2500.DataKubunType.Key2CodeOverviewLastRow)
					{
						if (dataRow.MasterKubunSyohin == MasterType.PettyCharge || dataRow.MasterKubunSyohin == MasterType.CoarseCommerce || dataRow.MasterKubunSyohin == MasterType.Discount)
						{
							context.Item.Value = null;
							return;
						}
						else
						{
							// Other products on aggregate rows use the record's own quantity digit
							// count, as do all other rows below.
							this.SetDigitFormat(context, dataRow.SuryoKeta);
							return;
						}
					}
					else
					{
						this.SetDigitFormat(context, dataRow.SuryoKeta);
						return;
					}
				}
				else if (context.Item.Name == "TaniKubun1Suryo")
				{
					// Mirrors the Suryo rule for the unit-1 quantity column, using
					// TaniKubun1SuryoKeta as the digit count.
					if (dataRow.DataKubun == BEH2500.DataKubunType.Key2CodeOverviewEntryRow || dataRow.DataKubun == BEH2500.DataKubunType.Key2CodeOverviewLastRow)
					{
						if (dataRow.MasterKubunSyohin == MasterType.PettyCharge || dataRow.MasterKubunSyohin == MasterType.CoarseCommerce || dataRow.MasterKubunSyohin == MasterType.Discount)
						{
							context.Item.Value = null;
							return;
						}
						else
						{
							this.SetDigitFormat(context, dataRow.TaniKubun1SuryoKeta);
							return;
						}
					}
					else
					{
						this.SetDigitFormat(context, dataRow.TaniKubun1SuryoKeta);
						return;
					}
				}
				
				else if (context.Item.Name == "ZeiRitsu")
				{
					// A zero tax rate prints as blank instead of 0; non-zero rates keep the bound
					// value.
					if (dataRow.ZeiRitsu == 0)
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "ZeiRitsuMark")
				{
					// The reduced-rate mark appears only when the rate is non-zero and the sales
					// tax kind is KeigenZeiritsu; every other row gets an empty string, so the
					// mark never shows on tax-free rows.
					context.Item.Value = dataRow.ZeiRitsu != 0 && dataRow.UriageZeiSyubetsu == TaxKind.KeigenZeiritsu ? headerRow[0].SysInfo.KeigenZeiritsuMark : string.Empty;
				}
				else if (context.Item.Name == "GenkaZeiRitsu")
				{
					// Same zero-blanking and mark rule for the cost-side tax rate, using
					// GenkaZeiSyubetsu.
					if (dataRow.GenkaZeiRitsu == 0)
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "GenkaZeiRitsuMark")
				{
					context.Item.Value = dataRow.GenkaZeiRitsu != 0 && dataRow.GenkaZeiSyubetsu == TaxKind.KeigenZeiritsu ? headerRow[0].SysInfo.KeigenZeiritsuMark : string.Empty;
				}
				else if (context.Item.Name == "SyohizeiTo")
				{
					// On Key2CodeOverview rows the item is cancelled and the minus-colour step is
					// skipped.
					if (dataRow.DataKubun == BEH2500.DataKubunType.Key2CodeOverview)
					{
						context.Item.Cancel = true;
						return;
					}
					var useMinusColor = false;

					// Negative tax is coloured as a minus value except on Article rows; a null
					// Syohizei counts as not negative.
					if (dataRow.MasterKubun != MasterType.Article && dataRow.Syohizei != null && dataRow.Syohizei < 0)
					{
						useMinusColor = true;
					}
					context.Item.UseMinusColor = useMinusColor;
				}
				else if (context.Item.Name == "Tanka")
				{
					this.SetDigitFormat(context, dataRow.TankaKeta);
				}
				else if (context.Item.Name == "HyojunKakaku")
				{
					this.SetDigitFormat(context, dataRow.TankaKeta);
				}
				else if (context.Item.Name == "Riekiritsu")
				{
					// First blanking pass: on detail and document-level totals the test uses
					// MasterKubun, and on Key2 code aggregates, only when Key2 is the customer, it
					// uses MasterKubunSyohin.
					switch (dataRow.DataKubun)
					{
						case BEH2500.DataKubunType.MitsumoriDenpyoDetail:
						case BEH2500.DataKubunType.Key2Overview:
						case BEH2500.DataKubunType.MitsumoriDenpyoGokei:
							if (dataRow.MasterKubun == MasterType.PettyCharge || dataRow.MasterKubun == MasterType.Discount)
							{
								context.Item.Value = string.Empty;
							}
							break;

						case BEH2500.DataKubunType.Key2CodeOverviewEntryRow:
						case BEH2500.DataKubunType.Key2CodeOverviewLastRow:
							if (headerRow[0].Key2 == KomokuID.Tokuisaki)
							{
								if (dataRow.MasterKubunSyohin == MasterType.PettyCharge || dataRow.MasterKubunSyohin == MasterType.Discount)
								{
									context.Item.Value = string.Empty;
								}
							}
							break;
					}

					// Second, independent pass: the ratio is blanked when the net estimate amount
					// is zero, or when it is negative while gross profit is positive. For example,
					// -1000 with 200 blanks it, while -1000 with -200 keeps it.
					if (dataRow.JunMitsumoriKingaku == 0 || (dataRow.JunMitsumoriKingaku < 0 && dataRow.Ararieki > 0))
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "BaiTanka")
				{
					this.SetDigitFormat(context, dataRow.TankaKeta);
				}
				else if (context.Item.Name == "SyohinKomoku1")
				{
					// On total rows (see IsTotalRow) each product or sales item column is blanked
					// when its matching Gokei setting is Off; detail rows always keep the value.
					if (this.IsTotalRow(dataRow) && headerRow[0].SysInfo.SyohinKomoku1Gokei == OnOffType.Off)
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "SyohinKomoku2")
				{
					if (this.IsTotalRow(dataRow) && headerRow[0].SysInfo.SyohinKomoku2Gokei == OnOffType.Off)
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "SyohinKomoku3")
				{
					if (this.IsTotalRow(dataRow) && headerRow[0].SysInfo.SyohinKomoku3Gokei == OnOffType.Off)
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "UriageKomoku1")
				{
					if (this.IsTotalRow(dataRow) && headerRow[0].SysInfo.UriageKomoku1Gokei == OnOffType.Off)
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "UriageKomoku2")
				{
					if (this.IsTotalRow(dataRow) && headerRow[0].SysInfo.UriageKomoku2Gokei == OnOffType.Off)
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "UriageKomoku3")
				{
					if (this.IsTotalRow(dataRow) && headerRow[0].SysInfo.UriageKomoku3Gokei == OnOffType.Off)
					{
						context.Item.Value = string.Empty;
					}
				}
				else if (context.Item.Name == "Irisu")
				{
					// Case and pack counts use their own digit counts, carried on each record.
					this.SetDigitFormat(context, dataRow.IrisuKeta);
				}
				else if (context.Item.Name == "Hakosu")
				{
					this.SetDigitFormat(context, dataRow.HakosuKeta);
				}
			}
		}

		/// <summary>
		/// 集計行かどうか判断する
		/// </summary>
		/// <param name="target"></param>
		/// <returns></returns>
		private bool IsTotalRow(H2500OutputEntity target)
		{
			// Returns true for exactly these eight aggregate DataKubun kinds, the same eight that
			// the SotoZeigaku and UchiZeigaku switches in OnBeginItemExcel treat as aggregates.
			// Last-row kinds such as MitsumoriDenpyoGokeiLastRow return false.
			if (target.DataKubun == BEH2500.DataKubunType.Key2Overview
			 || target.DataKubun == BEH2500.DataKubunType.MitsumoriDenpyoGokei
			 || target.DataKubun == BEH2500.DataKubunType.Key1Code
			 || target.DataKubun == BEH2500.DataKubunType.Key1CodeEntryRow
			 || target.DataKubun == BEH2500.DataKubunType.Key2CodeOverviewEntryRow
			 || target.DataKubun == BEH2500.DataKubunType.Key2CodeOverviewLastRow
			 || target.DataKubun == BEH2500.DataKubunType.Key1CodeAllOverview2
			 || target.DataKubun == BEH2500.DataKubunType.Key1CodeAllOverviewLastRow2)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// BeginItem後の処理(印刷様式)
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginItemPrint(DocumentContext context)
		{
			// The base print handling runs first; document items below build captions from the
			// first header condition, and detail items adjust per-record values.
			base.OnBeginItemPrint(context);
			if (context.Item.OutputClass == OutputClass.Document)
			{
				if (context.Item.Name == "Key1Title")
				{
					List<Config.BEH2500Condition> conditions = context.Header as List<BEH2500Condition>;

					// With no Key1 selected, the item keeps whatever value it already had.
					if (conditions[0].Key1 != KomokuID.Non)
					{
						H2500OutputEntity dataRow = context.Record as H2500OutputEntity;
						string bunruiCodeMei = KomokuEdit.EditBunruiId(conditions[0].Key1, conditions[0].SysInfo, true);
						string bunruiCode = string.Empty;

						// For the sales-staff key the code is built as a department group code
						// sized by BumonKeta from Key1Code and Key1Mei1; other keys format the
						// code and both names according to the key.
						if (conditions[0].Key1 == KomokuID.EigyouKakari)
						{
							bunruiCode = KomokuEdit.EditFormBumonGroupCode(conditions[0].SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
						}
						else
						{
							bunruiCode = KomokuEdit.EditCode(conditions[0].Key1, conditions[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei1, dataRow.Key1Mei2);
						}

						// Result is the key caption, a full-width colon, then the formatted code,
						// built from the current record's Key1 fields.
						context.Item.Value = bunruiCodeMei + "：" + bunruiCode;
					}
				}
				else if (context.Item.Name == "TitleOther")
				{
					List<Config.BEH2500Condition> conditions = context.Header as List<BEH2500Condition>;
					// The title shows the calculation date range rendered with the configured era
					// setting.
					context.Item.Value = KomokuEdit.EditDateFromTo(conditions[0].SysInfo.Nengo, conditions[0].CalcDateFrom, conditions[0].CalcDateTo);
				}
				else if (context.Item.Name == "Key3Caption")
				{
					List<BEH2500Condition> conditions = context.Header as List<BEH2500Condition>;
					string Spacer = "";

					// Padding rule shared with the detail name columns: customer key gives
					// TokuisakiKeta+2 spaces, e.g. 6 digits give 8 spaces. A product key with
					// IsScd gives SyohinKeta+2 spaces.
					if (conditions[0].Key2 == KomokuID.Tokuisaki)
					{
						Spacer = Spacer.PadLeft(conditions[0].SysInfo.TokuisakiKeta + 2);
						context.Item.Value = Spacer + "得  意  先  名";
					}
					else
					{
						// A product key without IsScd gets no padding.
						if (conditions[0].IsScd)
						{
							Spacer = Spacer.PadLeft(conditions[0].SysInfo.SyohinKeta + 2);
						}
						context.Item.Value = Spacer + "商      品";

					}
				}

				else if (context.Item.Name == "Kikaku_Color_SizeCaption")
				{
					List<BEH2500Condition> conditions = context.Header as List<BEH2500Condition>;
					string Spacer = "";
					if (conditions[0].Key2 == KomokuID.Tokuisaki)
					{
						Spacer = Spacer.PadLeft(conditions[0].SysInfo.TokuisakiKeta + 2);

					}
					else if (conditions[0].IsScd)
					{
						Spacer = Spacer.PadLeft(conditions[0].SysInfo.SyohinKeta + 2);
					}
					// Uses the same padding rule as Key3Caption, followed by the spec, colour and
					// size caption built from the configured names and the condition's display
					// options.
					context.Item.Value = Spacer + KomokuEdit.EditKikakuColorSizeCaption(conditions[0].SysInfo.KikakuMei, conditions[0].SysInfo.ColorMei, conditions[0].SysInfo.SizeMei, conditions[0]);
				}
				else if (context.Item.Name == "TaniKubun1Caption")
				{
					List<BEH2500Condition> conditions = context.Header as List<BEH2500Condition>;
					// The unit-1 caption is always prefixed with three spaces.
					string Spacer = string.Empty.PadLeft(3);
					context.Item.Value = Spacer + conditions[0].SysInfo.TaniKubun1Mei;
				}
				else if (context.Item.Name == "TaniKubun1TaniCaption")
				{
					List<BEH2500Condition> conditions = context.Header as List<BEH2500Condition>;
					context.Item.Value = conditions[0].SysInfo.TaniMei;
				}
			}
			else if (context.Item.OutputClass == OutputClass.Detail)
			{
				List<BEH2500Condition> headerRow = context.Header as List<BEH2500Condition>;
				H2500OutputEntity dataRow = context.Record as H2500OutputEntity;
				if (context.Item.Name == "Mitsumoribi")
				{
					// The estimate date, decision date, number, department and staff columns print
					// only on the record flagged IsFirstMeisai, so each estimate shows them once.
					if (!dataRow.IsFirstMeisai)
					{
						context.Item.Value = null;
					}
				}
				else if (context.Item.Name == "Keteibi")
				{
					if (!dataRow.IsFirstMeisai)
					{
						context.Item.Value = null;
					}
					else
					{
						// Format holds two pattern alternatives separated by "|", each followed by
						// the record's Mark.
						context.Item.Format = "yy/2M/2d" + dataRow.Mark + "|yyyy/2M/2d" + dataRow.Mark;
					}
				}
				else if (context.Item.Name == "MitsumoriNo")
				{
					if (!dataRow.IsFirstMeisai)
					{
						context.Item.Value = null;
					}
				}
				else if (context.Item.Name == "BumonCode")
				{
					if (!dataRow.IsFirstMeisai)
					{
						context.Item.Value = null;
					}
				}
				else if (context.Item.Name == "TantosyaCode")
				{
					if (!dataRow.IsFirstMeisai)
					{
						context.Item.Value = null;
					}
				}
				else if (context.Item.Name == "Key3Mei1")
				{
					if (headerRow[0].Key2 != KomokuID.Tokuisaki)
					{
						// Width example for the non-customer key: SyohinMeiDisplayDigits 30 with
						// IsScd and SyohinKeta 8 gives 30+8+2 = 40; without IsScd it is 30.
						int Spacer = headerRow[0].IsScd ? (headerRow[0].SysInfo.SyohinKeta + 2) : 0;
						context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, headerRow[0].SyohinMeiDisplayDigits + Spacer);
					}
					else
					{
						// For the customer key the width is the customer name digits plus
						// TokuisakiKeta+2.
						context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei1, headerRow[0].TorihikisakiDisplayDigits + headerRow[0].SysInfo.TokuisakiKeta + 2);
					}
				}
				else if (context.Item.Name == "Key3Mei2")
				{
					// Key3Mei2 always uses the customer name width, whatever Key2 is.
					context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.Key3Mei2, headerRow[0].TorihikisakiDisplayDigits + headerRow[0].SysInfo.TokuisakiKeta + 2);
				}
				else if (context.Item.Name == "SyohinMei2")
				{
					string Spacer = "";
					// Same padding rule as Key3Caption, so second product name lines line up with
					// the caption; the name is then limited to SyohinMei2DisplayDigits.
					if (headerRow[0].Key2 != KomokuID.Tokuisaki && headerRow[0].IsScd)
					{
						Spacer = Spacer.PadLeft(headerRow[0].SysInfo.SyohinKeta + 2);
					}
					else if (headerRow[0].Key2 == KomokuID.Tokuisaki)
					{
						Spacer = Spacer.PadLeft(headerRow[0].SysInfo.TokuisakiKeta + 2);
					}
					context.Item.Value = Spacer + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, headerRow[0].SyohinMei2DisplayDigits);
				}
				else if (context.Item.Name == "Kikaku_Color_Size")
				{
					string Spacer = "";
					if (headerRow[0].Key2 != KomokuID.Tokuisaki && headerRow[0].IsScd)
					{
						Spacer = Spacer.PadLeft(headerRow[0].SysInfo.SyohinKeta + 2);
					}
					else if (headerRow[0].Key2 == KomokuID.Tokuisaki)
					{
						Spacer = Spacer.PadLeft(headerRow[0].SysInfo.TokuisakiKeta + 2);
					}
					// The spec/model text is limited to KikakuKatabanDisplayDigits before colour
					// and size are joined to it.
					context.Item.Value = Spacer + KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(dataRow.KikakuKataban, headerRow[0].KikakuKatabanDisplayDigits), dataRow.Color, dataRow.Size, headerRow[0]);
				}
				else if (context.Item.Name == "TaniKubun")
				{
					// In print the unit name is filled only for general-commodity rows; the Excel
					// hook fills it for every detail row.
					if (dataRow.MasterKubun == MasterType.GeneralCommodity)
					{
						context.Item.Value = KomokuEdit.GetTaniKubunMei(dataRow.TaniKubun, headerRow[0].SysInfo);
					}
				}
				else if (context.Item.Name == "MitsumoriKingakuZeikomiMark")
				{
					// Tax-inclusive rows (TaxType.J11) get "*"; every other row gets an empty
					// string.
					context.Item.Value = dataRow.ZeikomiKubun == TaxType.J11 ? "*" : string.Empty;
				}
				else if (context.Item.Name == "GenkaZeikomiMark")
				{
					context.Item.Value = dataRow.GenkaZeikomiKubun == TaxType.J11 ? "*" : string.Empty;
				}
			}
		}

		/// <summary>
		/// BeginItem後の処理(EXCEL様式)
		/// </summary>
		/// <param name="context"></param>
		protected override void OnBeginItemExcel(DocumentContext context)
		{
			// The base Excel handling runs first; the branches below set captions and raw values
			// for Excel columns.
			base.OnBeginItemExcel(context);

			if (context.Item.OutputClass == OutputClass.Document)
			{
				#region Range(Document)

				List<BEH2500Condition> conditions = context.Header as List<BEH2500Condition>;

				if (context.Item.Name == "Key3CodeCaption")
				{
					// The third key is always the opposite of Key2: product name when Key2 is the
					// customer, otherwise the customer, so its captions use the overridden
					// Set*Caption methods for that key.
					KomokuID key = conditions[0].Key2 == KomokuID.Tokuisaki ? KomokuID.Hinmei : KomokuID.Tokuisaki;
					context.Item.Value = this.SetExcelKeyCodeCaption(key, conditions[0].SysInfo);
				}
				else if (context.Item.Name == "Key3Mei1Caption")
				{
					KomokuID key = conditions[0].Key2 == KomokuID.Tokuisaki ? KomokuID.Hinmei : KomokuID.Tokuisaki;
					context.Item.Value = this.SetExcelKeyMei1Caption(key, conditions[0].SysInfo);
				}
				else if (context.Item.Name == "Key3Mei2Caption")
				{
					KomokuID key = conditions[0].Key2 == KomokuID.Tokuisaki ? KomokuID.Hinmei : KomokuID.Tokuisaki;
					context.Item.Value = this.SetExcelKeyMei2Caption(key, conditions[0].SysInfo);
				}
				else if (context.Item.Name == "TaniKubun1SuryoCaption")
				{
					// The unit-1 quantity caption is the configured unit-1 name followed by the
					// fixed suffix.
					context.Item.Value = conditions[0].SysInfo.TaniKubun1Mei + "数量";
				}

				#endregion
			}
			else if (context.Item.OutputClass == OutputClass.Detail)
			{
				#region Range(Detail)

				List<BEH2500Condition> conditions = context.Header as List<BEH2500Condition>;
				H2500OutputEntity dataRow = context.Record as H2500OutputEntity;

				if (context.Item.Name == "Key1Code")
				{
					// Only when Key1 is the tax rate are code and name columns rewritten from the
					// Key1Code text by the helpers below; for other keys they keep their values.
					if (conditions[0].Key1 == KomokuID.Zeiritsu)
					{
						context.Item.Value = this.GetKey1CodeForZeiRitsu(dataRow.Key1Code,
							conditions[0].SysInfo);
					}
				}

				else if (context.Item.Name == "Key1Mei1")
				{
					if (conditions[0].Key1 == KomokuID.Zeiritsu)
					{
						context.Item.Value = this.GetKey1Mei1ForZeiRitsu(dataRow.Key1Code,
							conditions[0].SysInfo);
					}
				}

				else if (context.Item.Name == "DataKubun")
				{
					// Enum and date values are written as int so Excel receives numbers rather
					// than formatted text.
					context.Item.Value = (int)dataRow.DataKubun;
				}
				else if (context.Item.Name == "Mitsumoribi")
				{
					context.Item.Value = (int)dataRow.Mitsumoribi;
				}
				else if (context.Item.Name == "Keteibi")
				{
					context.Item.Value = (int)dataRow.Keteibi;
				}
				else if (context.Item.Name == "KeteiMark")
				{
					context.Item.Value = dataRow.Mark;
				}
				else if (context.Item.Name == "SpotMei1")
				{
					// The one-off customer names are written only when AitesakiId is non-zero;
					// otherwise the cell keeps its existing value.
					if (dataRow.AitesakiId != 0)
					{
						context.Item.Value = dataRow.TokuisakiMei1;
					}
				}
				else if (context.Item.Name == "SpotMei2")
				{
					if (dataRow.AitesakiId != 0)
					{
						context.Item.Value = dataRow.TokuisakiMei2;
					}
				}
				else if (context.Item.Name == "MitsumoriKingakuZeikomiMark")
				{
					// J11 is tested first, so a tax-inclusive row with a zero rate shows the
					// inclusive text, not the tax-free text.
					context.Item.Value = dataRow.ZeikomiKubun == TaxType.J11 ? "税込" : dataRow.ZeiRitsu == 0 ? "非課税" : string.Empty;
				}
				else if (context.Item.Name == "GenkaZeikomiMark")
				{
					context.Item.Value = dataRow.GenkaZeikomiKubun == TaxType.J11 ? "税込" : dataRow.GenkaZeiRitsu == 0 ? "非課税" : string.Empty;
				}
				else if (context.Item.Name == "SotoZeigaku")
				{
					switch (dataRow.DataKubun)
					{
						// The document last-row kind leaves the value as it was; DataKubun kinds
						// not listed also leave it unchanged.
						case BEH2500.DataKubunType.MitsumoriDenpyoGokeiLastRow:
							break;

						case BEH2500.DataKubunType.MitsumoriDenpyoDetail:
							// On detail rows the outside-tax amount shows only for a non-zero rate
							// with TaxType.Normal; otherwise the cell is cleared.
							if (dataRow.ZeiRitsu != 0 && dataRow.ZeikomiKubun == TaxType.Normal)
							{
								context.Item.Value = dataRow.SotoZeigaku;
							}
							else
							{
								context.Item.Value = null;
							}
							break;

						case BEH2500.DataKubunType.Key2Overview:
						case BEH2500.DataKubunType.MitsumoriDenpyoGokei:
						case BEH2500.DataKubunType.Key2CodeOverviewEntryRow:
						case BEH2500.DataKubunType.Key2CodeOverviewLastRow:
						case BEH2500.DataKubunType.Key1Code:
						case BEH2500.DataKubunType.Key1CodeEntryRow:
						case BEH2500.DataKubunType.Key1CodeAllOverview2:
						case BEH2500.DataKubunType.Key1CodeAllOverviewLastRow2:
							// On aggregate rows the amount shows only when ZeiCalcOutput is
							// Sotozei or Gokei. CanUseDenkei then picks the SotoZeiGokei field
							// over SotoZeigaku.
							if (dataRow.ZeiCalcOutput == ZeiCalcOutputType.Sotozei || dataRow.ZeiCalcOutput == ZeiCalcOutputType.Gokei)
							{
								if (conditions[0].CanUseDenkei)
								{
									context.Item.Value = dataRow.SotoZeiGokei;
								}
								else
								{
									context.Item.Value = dataRow.SotoZeigaku;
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
					switch (dataRow.DataKubun)
					{
						case BEH2500.DataKubunType.MitsumoriDenpyoGokeiLastRow:
							break;

						case BEH2500.DataKubunType.MitsumoriDenpyoDetail:
							// Mirror of SotoZeigaku for inside tax: on detail rows it needs a
							// non-zero rate with J11, and on aggregates ZeiCalcOutput must be
							// Uchizei or Gokei.
							if (dataRow.ZeiRitsu != 0 && dataRow.ZeikomiKubun == TaxType.J11)
							{
								context.Item.Value = dataRow.UchiZeigaku;
							}
							else
							{
								context.Item.Value = null;
							}
							break;
						case BEH2500.DataKubunType.Key2Overview:
						case BEH2500.DataKubunType.MitsumoriDenpyoGokei:
						case BEH2500.DataKubunType.Key2CodeOverviewEntryRow:
						case BEH2500.DataKubunType.Key2CodeOverviewLastRow:
						case BEH2500.DataKubunType.Key1Code:
						case BEH2500.DataKubunType.Key1CodeEntryRow:
						case BEH2500.DataKubunType.Key1CodeAllOverview2:
						case BEH2500.DataKubunType.Key1CodeAllOverviewLastRow2:
							if (dataRow.ZeiCalcOutput == ZeiCalcOutputType.Uchizei || dataRow.ZeiCalcOutput == ZeiCalcOutputType.Gokei)
							{
								if (conditions[0].CanUseDenkei)
								{
									context.Item.Value = dataRow.UchiZeiGokei;
								}
								else
								{
									context.Item.Value = dataRow.UchiZeigaku;
								}
							}
							else
							{
								context.Item.Value = null;
							}
							break;
					}
				}
				else if (context.Item.Name == "TaniKubun")
				{
					// Unlike print, Excel writes the unit name for every detail row regardless of
					// MasterKubun.
					context.Item.Value = KomokuEdit.GetTaniKubunMei(dataRow.TaniKubun, conditions[0].SysInfo);
				}
				#endregion
			}
		}

		/// <summary>
		/// 税率キーのコードの Excel 出力用文言を取得します。
		/// </summary>
		/// <param name="key1Code">キー１のコード</param>
		/// <param name="sysInfo">システム情報</param>
		/// <returns>税率の文字列 (解析できないとき、0のときは空文字)</returns>
		private string GetKey1CodeForZeiRitsu(string key1Code, BESysInfo sysInfo)
		{
			// The helper strips the reduced-rate mark from the code and parses the rest with
			// decimal.TryParse, returning null on failure. Example: code "8" plus the mark parses
			// to 8 with the reduced flag set, and this returns "8.0" using a minimum width of 3.
			Tuple<decimal, bool> zeiRitsuInfo = this.GetZeiRitsuAndIsReduced(key1Code, sysInfo.KeigenZeiritsuMark);
			if(zeiRitsuInfo==null){
				return string.Empty;
			}
			// A parsed rate of zero returns an empty string, like a parse failure.
			if(zeiRitsuInfo.Item1 == 0 ){
				return string.Empty;
			}
			return string.Format("{0,3:F1}", zeiRitsuInfo.Item1);
		}

		/// <summary>
		/// 税率キーの名称の Excel 出力用文言を取得します。
		/// </summary>
		/// <param name="key1Code">キー１のコード</param>
		/// <param name="sysInfo">システム情報</param>
		/// <returns>(解析できないとき)空文字 /(軽減税率のとき)軽減税率マーク /(それ以外)半角スペース</returns>
		private string GetKey1Mei1ForZeiRitsu(string key1Code, BESysInfo sysInfo)
		{
			Tuple<decimal, bool> zeiRitsuInfo = this.GetZeiRitsuAndIsReduced(key1Code, sysInfo.KeigenZeiritsuMark);
			if(zeiRitsuInfo == null){
				return string.Empty;
			}
			// Unreduced rates return a single space, not an empty string; only unparsable codes
			// return empty.
			if (!zeiRitsuInfo.Item2)
			{
				return " ";
			}
			return sysInfo.KeigenZeiritsuMark;
		}

		/// <summary>
		/// 税率を数値として取得し、軽減税率マーク付きかどうかの真偽値と共に返す。
		/// </summary>
		/// <param name="key1Code"></param>
		/// <param name="keigenZeiRitsuMark"></param>
		/// <returns>(パース失敗時)null /(成功時) item1:パース済み数値, item2:軽減税率かどうか</returns>
		private Tuple<decimal, bool> GetZeiRitsuAndIsReduced(string key1Code, string keigenZeiRitsuMark)
		{
			// 文字列変換
			decimal baseZeiritsu;

			// 値の設定
			if (!decimal.TryParse(key1Code.Replace(keigenZeiRitsuMark, string.Empty), out baseZeiritsu))
			{
				// パース失敗
				return null;
			}
			// 成功時. 0%などでもそのまま値を返す
			return new Tuple<decimal,bool>(baseZeiritsu, key1Code.Contains(keigenZeiRitsuMark));
		}

		
		/// <summary>
		/// 次のページに変更するかどうか。
		/// </summary>
		/// <param name="context"></param>
		protected override bool NeedToNextPage(DocumentContext context)
		{
			//EXCEL様式は、EXCELのシートを分けて表示するため改ページしない。
			if (context.OutputType == OutputType.Excel)
			{
				// Excel output never breaks pages from here.
				return false;
			}

			//キー１のコードが変わる場合
			var dataRow = context.Record as H2500OutputEntity;
			// Uses the following record; for the last record it is null, so no break is requested.
			var nextDataRow = context.PeekNextRecord() as H2500OutputEntity;

			if (dataRow != null && nextDataRow != null)
			{
				// Any change in Key1Code between this record and the next starts a new page in
				// print output.
				if (dataRow.Key1Code != nextDataRow.Key1Code)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Excel出力用のキーコードのキャプションを設定します。
		/// </summary>
		/// <param name="key"></param>
		/// <param name="sysInfo"></param>
		/// <returns>キーコードに対応したキャプション</returns>
		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			// The sales-staff key uses a fixed department-group name; other keys use the name from
			// the system settings.
			string name = (key == KomokuID.EigyouKakari) ? "部門グループ" : sysInfo.GetName(key, false);
			string value = string.Empty;
			// The six listed keys use the name alone; all others, the sales-staff key included,
			// get the code suffix appended.
			switch (key)
			{
				case KomokuID.BumonMei:
				case KomokuID.Kaisyu:
				case KomokuID.Kubun3:
				case KomokuID.KikakuKataban:
				case KomokuID.CustomKubun1:
				case KomokuID.Zeiritsu:
					value = name;
					break;
				default:
					value = name + "コード";
					break;
			}
			return value;
		}

		/// <summary>
		/// Excel出力用のキー名１のキャプションを設定します。
		/// </summary>
		/// <param name="key"></param>
		/// <param name="sysInfo"></param>
		/// <returns>キー名１に対応したキャプション</returns>
		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			string name = (key == KomokuID.EigyouKakari) ? "部門グループ" : sysInfo.GetName(key, false);
			string value = string.Empty;

			// Product name gets the name-1 suffix, spec/model shows the CustomKubun1 name instead
			// of its own, and the tax-rate key gets the fixed mark caption; other keys get the
			// plain name suffix.
			switch (key)
			{
				case KomokuID.Hinmei:
					value = name + "名１";
					break;
				case KomokuID.KikakuKataban:
					value = sysInfo.GetName(KomokuID.CustomKubun1, false);
					break;
				case KomokuID.Zeiritsu:
					//軽減税率レート
					value = "軽減税率マーク";
					break;
				default:
					value = name + "名";
					break;
			}
			return value;
		}

		/// <summary>
		/// Excel出力用のキー名２のキャプションを設定します。
		/// </summary>
		/// <param name="key"></param>
		/// <param name="sysInfo"></param>
		/// <returns>キー名２に対応したキャプション</returns>
		protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
		{
			// No sales-staff special case here: the name always comes from the system settings,
			// followed by the name-2 suffix.
			string name = sysInfo.GetName(key, false);
			return name + "名２";
		}

		/// <summary>
		/// 商品名２行の表示を判断する.
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="syohinMei2"></param>
		/// <returns></returns>
		protected bool HasSyohinMei2Row(Config.BEH2500Condition condition, string syohinMei2)
		{
			// True only when the condition enables the second product name and the record's text
			// is neither null nor empty.
			return (condition.IsSyohinMei2 && !string.IsNullOrEmpty(syohinMei2));
		}

		/// <summary>
		/// 規格・色・サイズ行の表示を判断する.
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="dataRow"></param>
		/// <returns></returns>
		protected bool HasKikakuRow(Config.BEH2500Condition condition, H2500OutputEntity dataRow)
		{
			// True when at least one enabled field has text. For example, with IsKikaku off and
			// IsColor on, a non-empty Color alone makes it true.
			return (condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban)) ||
				(condition.IsColor && !string.IsNullOrEmpty(dataRow.Color)) ||
				(condition.IsSize && !string.IsNullOrEmpty(dataRow.Size));
		}
		#endregion
	}
}
