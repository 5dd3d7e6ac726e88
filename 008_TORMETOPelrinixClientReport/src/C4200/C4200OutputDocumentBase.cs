/*
 * Decides, for each record of a C4200 report, which layout rows to output and how individual items
 * are filled for print and spreadsheet output. SetRowType runs per record and stores a main
 * RowType plus optional extra rows in AnyRowTypes. It chooses them from the record's DataKubun,
 * the quantity and amount flags of the first header condition, and the output type. The item hooks
 * then read that RowType and the same condition to format quantities, amounts, titles and key
 * columns. OnBeginItemExcel writes the numeric row codes that match the split quantity and amount
 * rows. Each hook reads context.Header as a List<BEC4200Condition> and uses only element 0, so the
 * header must hold at least one condition.
 */
#region Imports
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.BaseFramework.ClientDataSource;
using TORMETO.ClientTemplates.CTSettings;
using TORMETO.Controls;

using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
#endregion

namespace TORMETO.Pelrinix.Client.Report.C4200
{
	/// <summary>
	/// Report document for BEC4200Condition headers. It overrides the base page, row and item
	/// hooks, and the captions used for spreadsheet key columns.
	/// </summary>
	internal class C4200OutputDocumentBase : PelrinixReportOutputDocumentBase<BEC4200Condition>
	{
		#region C4200RowType
		/// <summary>
		/// Names of the layout rows a record can map to. SetRowType and the GyoKubun switches in
		/// OnBeginItemExcel compare against string literals with the same values, so a changed
		/// value here must also be changed in those literals.
		/// </summary>
		protected static class C4200RowType
		{
			public const string RowKey2 = "RowKey2";
			public const string RowKey2_3Line = "RowKey2_3Line";

			public const string RowDefault_Both = "RowDefault_Both";
			public const string RowDefault_Suryo = "RowDefault_Suryo";
			public const string RowDefault_Kingaku = "RowDefault_Kingaku";

			public const string Row1Line_Suryo = "Row1Line_Suryo";
			public const string Row1Line_Kingaku = "Row1Line_Kingaku";
			
			public const string RowSyohinMei2_Both = "RowSyohinMei2_Both";
			public const string RowSyohinMei2_Suryo = "RowSyohinMei2_Suryo";
			public const string RowSyohinMei2_Kingaku = "RowSyohinMei2_Kingaku";

			public const string RowKikakuKataban_Both = "RowKikakuKataban_Both";
			public const string RowKikakuKataban_Suryo = "RowKikakuKataban_Suryo";
			public const string RowKikakuKataban_Kingaku = "RowKikakuKataban_Kingaku";
			
			public const string Row3Line_Both = "Row3Line_Both";
			public const string Row3Line_Suryo = "Row3Line_Suryo";
			public const string Row3Line_Kingaku = "Row3Line_Kingaku";
			
			public const string RowSyohinMei2 = "RowSyohinMei2";
			public const string RowKikakuKataban = "RowKikakuKataban";

			//2004/12/13 課積追加
			public const string RowKey2Total_Both = "RowKey2Total_Both";
			public const string RowKey2Total_Suryo = "RowKey2Total_Suryo";
			public const string RowKey2Total_Kingaku = "RowKey2Total_Kingaku";

			public const string RowKey2Total_3LineBoth = "RowKey2Total_3LineBoth";
			public const string RowKey2Total_3LineSuryo = "RowKey2Total_3LineSuryo";
			public const string RowKey2Total_3LineKingaku = "RowKey2Total_3LineKingaku";

			public const string RowKey1Total_Both = "RowKey1Total_Both";
			public const string RowKey1Total_Suryo = "RowKey1Total_Suryo";
			public const string RowKey1Total_Kingaku = "RowKey1Total_Kingaku";

			public const string RowKey1Total_3LineBoth = "RowKey1Total_3LineBoth";
			public const string RowKey1Total_3LineSuryo = "RowKey1Total_3LineSuryo";
			public const string RowKey1Total_3LineKingaku = "RowKey1Total_3LineKingaku";

			public const string RowKikanTotal_Both = "RowKikanTotal_Both";
			public const string RowKikanTotal_Suryo = "RowKikanTotal_Suryo";
			public const string RowKikanTotal_Kingaku = "RowKikanTotal_Kingaku";

			public const string RowKikanTotal_3LineBoth = "RowKikanTotal_3LineBoth";
			public const string RowKikanTotal_3LineSuryo = "RowKikanTotal_3LineSuryo";
			public const string RowKikanTotal_3LineKingaku = "RowKikanTotal_3LineKingaku";
		}
		#endregion
		#region ExcelGyoKubun

		//2004/12/27 課積修正
		//WEXCEL用に課積種別を追加
		protected static class ExcelGyoKubun
		{
			/// <summary>
			/// Label text written into the GyoKubunMei item. Rows ending in _Suryo get this label
			/// and rows ending in _Kingaku get the next one.
			/// </summary>
			public const string Suryo = "数量";
			public const string Kingaku = "金額";

			/// <summary>
			/// Numeric codes written into the GyoKubun item. A quantity row is written as 11 and an
			/// amount row as 12.
			/// </summary>
			public enum GyoKubun
			{
				Suryo = 11,
				Kingaku = 12
			}
		}
		#endregion

		public C4200OutputDocumentBase()
		{
		}

		protected override void OnBeginPage(TORMETO.OutputTools.DocumentContext context)
		{
			// The base page setup runs first, and only spreadsheet output then replaces the sheet
			// name with the fixed title.
			base.OnBeginPage(context);
			if(context.OutputType == OutputType.EXCEL)
			{
				context.SheetName = "取引集計表";
			}
		}

		//印刷用行データ区分付与処理 
		protected override void SetRowType(TORMETO.OutputTools.DocumentContext context)
		{
			// The record must be a C4200OutputEntity; the cast uses as, so any other type gives
			// null here and later member access would fail.
			C4200OutputEntity entity = context.Record as C4200OutputEntity;
			List<BEC4200Condition> header = context.Header as List<BEC4200Condition>;

			bool has3LineRow = this.Has3LineRow(header[0]);
			// An extra name row is wanted only when the option is on and this record actually has
			// a non-empty value for it.
			bool syohinMei2Row = header[0].IsSyohinMei2 && !string.IsNullOrEmpty(entity.SyohinMei2);
			// The option row is needed if any one enabled option has content. For example, IsColor
			// on with an empty Color and IsSize on with Size "L" still gives true.
			bool injiKikakuRow = (header[0].IsKikaku && !string.IsNullOrEmpty(entity.KikakuKataban)) || (header[0].IsColor && !string.IsNullOrEmpty(entity.Color)) || (header[0].IsSize && !string.IsNullOrEmpty(entity.Size));
			// Extra rows from an earlier call on the same entity are cleared first, so repeated
			// calls do not pile up rows.
			entity.AnyRowTypes.Clear();
			// DataKubun values without a case here, such as the lot kinds, fall to default and
			// keep whatever RowType the entity already had.
			switch(entity.DataKubun)
			{
			case BEC4200.DataKubunType.GokeiKey1:
				// Shared three-way choice used by all total kinds. Both is picked when the
				// quantity is printed, selected and amounts are selected. Quantity only is picked
				// when amounts are off. Every other case goes to amount, including InjiSuryo false
				// with IsSuryo true.
				if(header[0].InjiSuryo && header[0].IsSuryo && header[0].IsKingaku)
				{
					// A spreadsheet has no combined row. It gets the quantity row as RowType plus
					// the amount row as an extra row, so OnBeginItemExcel can give each its own
					// GyoKubun code.
					if(context.OutputType == OutputType.EXCEL)
					{
						entity.RowType = "RowKey1Total_Suryo";
						entity.AnyRowTypes.Add("RowKey1Total_Kingaku");
					}
					else
					{
						entity.RowType = "RowKey1Total_Both";
					}
				}
				else if(header[0].InjiSuryo && header[0].IsSuryo && !header[0].IsKingaku)
				{
					entity.RowType = "RowKey1Total_Suryo";
				}
				else
				{
					entity.RowType = "RowKey1Total_Kingaku";
				}
				break;
			case BEC4200.DataKubunType.Normal:
				entity.RowType = C4200RowType.RowKey2;
				return;//RowKey2なら面倒臭い解析は必要なし
			// Same choice as GokeiKey1, using the key-2 total row names.
			case BEC4200.DataKubunType.GokeiKey2:
				if(header[0].InjiSuryo && header[0].IsSuryo && header[0].IsKingaku)
				{
					if(context.OutputType == OutputType.EXCEL)
					{
						entity.RowType = "RowKey2Total_Suryo";
						entity.AnyRowTypes.Add("RowKey2Total_Kingaku");
					}
					else
					{
						entity.RowType = "RowKey2Total_Both";
					}
				}
				else if(header[0].InjiSuryo && header[0].IsSuryo && !header[0].IsKingaku)
				{
					entity.RowType = "RowKey2Total_Suryo";
				}
				else
				{
					entity.RowType = "RowKey2Total_Kingaku";
				}
				break;
			// Same choice again for the period total, using the RowKikanTotal names.
			case BEC4200.DataKubunType.Kikan_Total:
				if(header[0].InjiSuryo && header[0].IsSuryo && header[0].IsKingaku)
				{
					if(context.OutputType == OutputType.EXCEL)
					{
						entity.RowType = "RowKikanTotal_Suryo";
						entity.AnyRowTypes.Add("RowKikanTotal_Kingaku");
					}
					else
					{
						entity.RowType = "RowKikanTotal_Both";
					}
				}
				else if(header[0].InjiSuryo && header[0].IsSuryo && !header[0].IsKingaku)
				{
					entity.RowType = "RowKikanTotal_Suryo";
				}
				else
				{
					entity.RowType = "RowKikanTotal_Kingaku";
				}
				break;
			// Subtotal kinds share one layout. When Key3 is the product name, the product detail
			// rows may be stacked under the figures.
			case BEC4200.DataKubunType.ShoukeiKey3:
			case BEC4200.DataKubunType.ShoukeiKey1:
				if(header[0].InjiSuryo && header[0].IsSuryo && header[0].IsKingaku)
				{
					if(context.OutputType == OutputType.EXCEL)
					{
						entity.RowType = "RowDefault_Suryo";
						entity.AnyRowTypes.Add("RowDefault_Kingaku");
					}
					else if(header[0].Key3 == KomokuID.SyohinMei)
					{
						if(syohinMei2Row)
						{
							entity.RowType = "RowSyohinMei2_Both";
							if(injiKikakuRow) { entity.AnyRowTypes.Add("RowKikakuKataban"); }
						}
						else if(injiKikakuRow)
						{
							entity.RowType = "RowKikakuKataban_Both";
						}
						else
						{
							entity.RowType = "RowDefault_Both";
						}
					}
					else
					{
						entity.RowType = "RowDefault_Both";
					}
				}
				else if(header[0].InjiSuryo && header[0].IsSuryo && !header[0].IsKingaku)
				{
					// The one-line quantity layout is chosen from the option flags alone. The
					// extra rows added below then depend on whether this record has values for
					// them.
					if(header[0].Key3 == KomokuID.SyohinMei && (header[0].IsSyohinMei2 || header[0].IsKikaku || header[0].IsColor || header[0].IsSize))
					{
						if(context.OutputType != OutputType.EXCEL)
						{
							entity.RowType = "Row1Line_Suryo";
							if(syohinMei2Row) { entity.AnyRowTypes.Add("RowSyohinMei2"); }
							if(injiKikakuRow) { entity.AnyRowTypes.Add("RowKikakuKataban"); }
							// When neither detail row applies, a blank row is added, so
							// AnyRowTypes is never empty on this path.
							if(entity.AnyRowTypes.Count == 0) { entity.AnyRowTypes.Add("RowBlank"); }
						}
						else
						{
							// Spreadsheet output keeps a plain quantity row and gets no detail
							// rows.
							entity.RowType = "RowDefault_Suryo";
						}
					}
					else
					{
						entity.RowType = "RowDefault_Suryo";
					}
				}
				else
				{
					// Amount branch. It also handles InjiSuryo false, and follows the same rules
					// as the quantity branch above with the amount row names.
					if(header[0].Key3 == KomokuID.SyohinMei && (header[0].IsSyohinMei2 || header[0].IsKikaku || header[0].IsColor || header[0].IsSize))
					{
						if(context.OutputType != OutputType.EXCEL)
						{
							entity.RowType = "Row1Line_Kingaku";
							if(syohinMei2Row) { entity.AnyRowTypes.Add("RowSyohinMei2"); }
							if(injiKikakuRow) { entity.AnyRowTypes.Add("RowKikakuKataban"); }
							if(entity.AnyRowTypes.Count == 0) { entity.AnyRowTypes.Add("RowBlank"); }
						}
						else
						{
							entity.RowType = "RowDefault_Kingaku";
						}
					}
					else
					{
						entity.RowType = "RowDefault_Kingaku";
					}
				}
				break;
			default:
				break;
			}
		}

		//印刷時項目編集('印刷する」時に呼ばれます)
        protected override void OnBeginItemCommon(TORMETO.OutputTools.DocumentContext context)
        {
            // Base item handling runs before the mask below, so values set by the base can still
            // be reformatted or cancelled here.
            base.OnBeginItemCommon(context);

            //項目のマスク処理	
            if(!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if(context.Item.OutputClass != OutputClass.NonOutput)
                {
                    // Only items marked OutputClass.Excel are edited here. Each quantity item is
                    // paired with its own maximum digit count and value from the record.
                    if(context.Item.OutputClass == OutputClass.Excel)
                    {
                        C4200OutputEntity entity = context.Record as C4200OutputEntity;

                        if(context.Item.Name == "MitsumoriSuryo")
                        {
                            this.EditItemSuryo(context, entity.MitsumoriMaxSuryoKeta, entity.MitsumoriSuryo);
                        }
                        else if(context.Item.Name == "JuchuSuryo")
                        {
                            this.EditItemSuryo(context, entity.JuchuMaxSuryoKeta, entity.JuchuSuryo);
                        }
                        else if(context.Item.Name == "UriageSuryo")
                        {
                            this.EditItemSuryo(context, entity.UriageMaxSuryoKeta, entity.UriageSuryo);
                        }
                        else if(context.Item.Name == "HachuSuryo")
                        {
                            this.EditItemSuryo(context, entity.HachuMaxSuryoKeta, entity.HachuSuryo);
                        }
                        else if(context.Item.Name == "ShireSuryo")
                        {
                            this.EditItemSuryo(context, entity.ShireMaxSuryoKeta, entity.ShireSuryo);
                        }
                        else if(context.Item.Name == "SyukaSuryo")
                        {
                            this.EditItemSuryo(context, entity.SyukaMaxSuryoKeta, entity.SyukaSuryo);
                        }
                        else if(context.Item.Name == "SabunSuryo")
                        {
                            this.EditItemSuryo(context, entity.SabunMaxSuryoKeta, entity.SabunSuryo);
                        }
                        else if(context.Item.Name == "Riekiritsu")
                        {
                            // The profit rate item is cancelled for department, classification and
                            // staff master kinds, so it is not output for those rows.
                            if(entity.MasterKubun == MasterType.Bumon || entity.MasterKubun == MasterType.Bunrui || entity.MasterKubun == MasterType.Shain)
                            {
                                context.Item.Cancel = true;
                            }
                        }
                    }
                }
            }
        }

		protected override void OnBeginItemPrint(TORMETO.OutputTools.DocumentContext context)
		{
			// Print-class items get titles built from the condition, while Excel-class items get
			// formatted numbers and detail text.
			base.OnBeginItemPrint(context);
			if(!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
			{
				if(context.Item.OutputClass == OutputClass.NoxPrint)
				{
					List<BEC4200Condition> condition = context.Header as List<BEC4200Condition>;
					if(context.Item.Name == "Key1Title")
					{
						// With no first key chosen the item is left untouched. Otherwise it
						// becomes the key caption, a full-width colon, and the code text.
						if(condition[0].Key1 != KomokuID.None)
						{
							C4200OutputEntity entity = context.Record as C4200OutputEntity;
							string combo = KomokuEdit.EditBunruiId(condition[0].Key1, condition[0].SysInfo, true);
							string code = string.Empty;
							// The code text is built three ways. Department group codes use the
							// department digit count, lot keys use the lot caption, and other keys
							// use the code with both names.
							if(condition[0].Key1 == KomokuID.BumonGroup1Code)
							{
								code = KomokuEdit.EditFormBumonGroupCode(condition[0].SysInfo.BumonKeta, entity.Key1Code, entity.Key1Mei1);

							}
								//2005/1/13 ロット、取引日ならロット名称から表示名称を取得
							else if(condition[0].Key1ContainsLotKey)
							{
								code = KomokuEdit.EditLotCaption(condition[0].Key1, condition[0].SysInfo, entity.Key1Code, entity.Key1Mei1);
							}
							else
							{
								code = KomokuEdit.EditCode(condition[0].Key1, condition[0].SysInfo, entity.Key1Code, entity.Key1Mei1, entity.Key1Mei2);
							}
							context.Item.Value = combo + "：" + code;
						}
					}
					else if(context.Item.Name == "TitleOther")
					{
						string caption = string.Empty;
						string suryoCaption = string.Empty;
						string dateCaption;
						// The date range text is built from the era setting and the calculated
						// from and to dates.
						dateCaption = KomokuEdit.EditDateFromTo(condition[0].SysInfo.Nengo, condition[0].CalcDateFrom, condition[0].CalcDateTo);

						//表示項目の編集
						if(condition[0].InKomiFlg == InKomiFlg.ZeiKomi)
						{
							caption = "【金額：税込】";
						}
						else
						{
							caption = "【金額：税抜】";
						}
						//2004/12/01 課積修正 start
						if(condition[0].InjiSuryo)
						{
							if(condition[0].IsSuryo)
							{
								suryoCaption = ")：数量";
							}
							if(!condition[0].IsKingaku)
							{
								caption = new string(' ',10);
							}
						}
						//2004/12/01 課積修正 start end
						context.Item.Value  = suryoCaption + " " + caption + " " + dateCaption;
					}
					else if(context.Item.Name == "Key3Title")
					{
						string combo = KomokuEdit.EditBunruiId(condition[0].Key3, condition[0].SysInfo, true);
						// The key-3 caption is trimmed before use.
						combo = combo.Trim();

						context.Item.Value = combo;
					}
				}
				else if(context.Item.OutputClass == OutputClass.Excel)
				{
					C4200OutputEntity entity = context.Record as C4200OutputEntity;
					List<BEC4200Condition> condition = context.Header as List<BEC4200Condition>;

					string display = string.Empty;
					switch(context.Item.Name)
					{
					case "MitsumoriKingaku":
						// Each amount item gets the minus colour when its value is negative. It is
						// formatted with zero decimals by the Kingaku_Zero rule and ends with one
						// trailing space.
						context.Item.UseMinusColor = entity.MitsumoriKingaku < 0;
						context.Item.Value = PelrinixStringTool.UsingData(entity.MitsumoriKingaku, Digit.Zero, NumericEditType.Kingaku_Zero, false, false) + " ";
						break;
					case "JuchuKingaku":
						context.Item.UseMinusColor = entity.JuchuKingaku < 0;
						context.Item.Value = PelrinixStringTool.UsingData(entity.JuchuKingaku, Digit.Zero, NumericEditType.Kingaku_Zero, false, false) + " ";
						break;
					case "UriageKingaku":
						context.Item.UseMinusColor = entity.UriageKingaku < 0;
						context.Item.Value = PelrinixStringTool.UsingData(entity.UriageKingaku, Digit.Zero, NumericEditType.Kingaku_Zero, false, false) + " ";
						break;
					case "Nyukingaku":
						context.Item.UseMinusColor = entity.Nyukingaku < 0;
						context.Item.Value = PelrinixStringTool.UsingData(entity.Nyukingaku, Digit.Zero, NumericEditType.Kingaku_Zero, false, false) + " ";
						break;
					case "HachuKingaku":
						context.Item.UseMinusColor = entity.HachuKingaku < 0;
						context.Item.Value = PelrinixStringTool.UsingData(entity.HachuKingaku, Digit.Zero, NumericEditType.Kingaku_Zero, false, false) + " ";
						break;
					case "ShireKingaku":
						context.Item.UseMinusColor = entity.ShireKingaku < 0;
						context.Item.Value = PelrinixStringTool.UsingData(entity.ShireKingaku, Digit.Zero, NumericEditType.Kingaku_Zero, false, false) + " ";
						break;
					case "ShiharaiKingaku":
						context.Item.UseMinusColor = entity.ShiharaiKingaku < 0;
						context.Item.Value = PelrinixStringTool.UsingData(entity.ShiharaiKingaku, Digit.Zero, NumericEditType.Kingaku_Zero, false, false) + " ";
						break;
					case "SyukaKingaku":
						context.Item.UseMinusColor = entity.SyukaKingaku < 0;
						context.Item.Value = PelrinixStringTool.UsingData(entity.SyukaKingaku, Digit.Zero, NumericEditType.Kingaku_Zero, false, false) + " ";
						break;
					case "SabunKingaku":
						context.Item.UseMinusColor = entity.SabunKingaku < 0;
						context.Item.Value = PelrinixStringTool.UsingData(entity.SabunKingaku, Digit.Zero, NumericEditType.Kingaku_Zero, false, false) + " ";
						break;
					case "Riekiritsu":
						context.Item.UseMinusColor = entity.Riekiritsu < 0;
						// The rate uses the Ritsu rule and, unlike the amounts, has no trailing
						// space.
						context.Item.Value = PelrinixStringTool.UsingData(entity.Riekiritsu, Digit.Zero, NumericEditType.Ritsu, false, false);
						break;
					case "SyohinMei2":
						// When IsScd is on, the text is prefixed with SyohinKeta + 2 spaces. For
						// example, SyohinKeta 8 gives 10 spaces. The name is passed through
						// GetDisplayDigitText with its configured digit count.
						display = condition[0].IsScd ? string.Empty.PadLeft(condition[0].SysInfo.SyohinKeta + 2) : string.Empty;
						context.Item.Value = display + KomokuEdit.GetDisplayDigitText(entity.SyohinMei2, condition[0].SyohinMei2DisplayDigits);
						break;
					case "Kikaku_Color_Size":
						display = condition[0].IsScd ? string.Empty.PadLeft(condition[0].SysInfo.SyohinKeta + 2) : string.Empty;
						// Kikaku is limited by its own display digit count before being combined
						// with Color and Size under the condition's rules.
						context.Item.Value = display + KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(entity.KikakuKataban, condition[0].KikakuKatabanDisplayDigits), entity.Color, entity.Size, condition[0]);
						break;
					default:
						break;
					}
				}
			}
		}

		protected override void OnBeginItemExcel(TORMETO.OutputTools.DocumentContext context)
		{
			base.OnBeginItemExcel(context);
			// The condition and record are read before the item name is checked, so this runs for
			// every item, including unnamed ones.
			var condition = (context.Header as List<BEC4200Condition>)[0];
			var entity = context.Record as C4200OutputEntity;
			if(!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
			{
				if(context.Item.OutputClass != OutputClass.NonOutput)
				{
					if(context.Item.OutputClass == OutputClass.Excel)
					{
						if(context.Item.Name == "DataKubun")
						{
							// The raw DataKubun enum value is written as an integer.
							context.Item.Value = (int)entity.DataKubun; //プロシージャがチョット違うのです。
						}
						else if(context.Item.Name == "GyoKubun")
						{
							// Only the split _Suryo and _Kingaku row types get a code. Both rows,
							// RowKey2 and the detail row types leave the value as it was.
							switch(entity.RowType)
							{
							case "RowKey2Total_Suryo":
							case "RowKey1Total_Suryo":
							case "RowKikanTotal_Suryo":
							case "RowDefault_Suryo":
								context.Item.Value = (int)ExcelGyoKubun.GyoKubun.Suryo;
								break;
							case "RowKey2Total_Kingaku":
							case "RowKey1Total_Kingaku":
							case "RowKikanTotal_Kingaku":
							case "RowDefault_Kingaku":
								context.Item.Value = (int)ExcelGyoKubun.GyoKubun.Kingaku;
								break;
							default:
								break;
							}
						}
						else if(context.Item.Name == "GyoKubunMei")
						{
							switch(entity.RowType)
							{
							case "RowKey2Total_Suryo":
							case "RowKey1Total_Suryo":
							case "RowKikanTotal_Suryo":
							case "RowDefault_Suryo":
								context.Item.Value = ExcelGyoKubun.Suryo;
								break;
							case "RowKey2Total_Kingaku":
							case "RowKey1Total_Kingaku":
							case "RowKikanTotal_Kingaku":
							case "RowDefault_Kingaku":
								context.Item.Value = ExcelGyoKubun.Kingaku;
								break;
							default:
								break;
							}
						}
						else if(context.Item.Name == "Key1Code" && condition.Key1ContainsLotKey)
						{
							context.Item.Value = entity.SyohinCode;
						}
						else if(context.Item.Name == "Key1Mei1" && condition.Key1ContainsLotKey)
						{
							context.Item.Value = entity.Key1Mei1;
						}
						else if(context.Item.Name == "Key1Mei2" && condition.Key1 == KomokuID.BMGO_Syohin)
						{
							// The length check keeps the substring start within the code. For
							// example, with SyohinKeta 5, "ABCDE-123" gives "123", and a
							// 6-character code gives an empty string.
							if(entity.Key1Code.Length > condition.SysInfo.SyohinKeta)
							{
								context.Item.Value = entity.Key1Code.Substring(condition.SysInfo.SyohinKeta + 1);
							}
							else
							{
								context.Item.Value = string.Empty;
							}
						}
						else if(context.Item.Name == "Key1Mei2" && condition.Key1 == KomokuID.BMSyanaiRenban)
						{
							// An empty lot limit date is written as an empty string; any other
							// date is written as its integer value.
							if(entity.LotLimit == IntDate.Empty)
							{
								context.Item.Value = string.Empty;
							}
							else
							{
								context.Item.Value = (int)entity.LotLimit;
							}
						}
						else if(context.Item.Name == "Key2Code" && condition.Key2ContainsLotKey)
						{
							context.Item.Value = entity.SyohinCode;
						}
						else if(context.Item.Name == "Key2Mei1" && condition.Key2ContainsLotKey)
						{
							// If key 1 already shows the product or lot, the name held in Key1Mei1
							// is used; otherwise the key-2 name is used.
							if(condition.Key1 == KomokuID.SyohinMei || condition.Key1ContainsLotKey)
							{
								context.Item.Value = entity.Key1Mei1;
							}
							else
							{
								context.Item.Value = entity.Key2Mei1;
							}
						}
						else if(context.Item.Name == "Key2Mei2" && condition.Key2 == KomokuID.BMGO_Syohin)
						{
							// When an earlier key is the product name or a lot key, the whole key
							// code is written. Otherwise only the part after SyohinKeta + 1
							// characters is written.
							if(condition.Key1 == KomokuID.SyohinMei || condition.Key1ContainsLotKey)
							{
								context.Item.Value = entity.Key2Code;
							}
							else if(entity.Key2Code.Length > condition.SysInfo.SyohinKeta)
							{
								context.Item.Value = entity.Key2Code.Substring(condition.SysInfo.SyohinKeta + 1);
							}
							else
							{
								context.Item.Value = string.Empty;
							}
						}
						else if(context.Item.Name == "Key2Mei2" && condition.Key2 == KomokuID.BMSyanaiRenban)
						{
							if(entity.LotLimit == IntDate.Empty)
							{
								context.Item.Value = string.Empty;
							}
							else
							{
								context.Item.Value = (int)entity.LotLimit;
							}
						}
						else if(context.Item.Name == "Key3Code" && condition.Key3ContainsLotKey)
						{
							context.Item.Value = entity.SyohinCode;
						}
						else if(context.Item.Name == "Key3Mei1" && condition.Key3ContainsLotKey)
						{
							// Key 1 is checked before key 2, so when both are product or lot keys
							// the key-1 name wins.
							if(condition.Key1 == KomokuID.SyohinMei || condition.Key1ContainsLotKey)
							{
								context.Item.Value = entity.Key1Mei1;
							}
							else if(condition.Key2 == KomokuID.SyohinMei || condition.Key2ContainsLotKey)
							{
								context.Item.Value = entity.Key2Mei1;
							}
							else
							{
								context.Item.Value = entity.Key3Mei1;
							}
						}
						else if(context.Item.Name == "Key3Mei2" && condition.Key3 == KomokuID.BMGO_Syohin)
						{
							// Same rule as for key 2, but any earlier key, either key 1 or key 2,
							// counts.
							if(condition.Key1 == KomokuID.SyohinMei || condition.Key2 == KomokuID.SyohinMei || condition.Key1ContainsLotKey || condition.Key2ContainsLotKey)
							{
								context.Item.Value = entity.Key3Code;
							}
							else if(entity.Key3Code.Length > condition.SysInfo.SyohinKeta)
							{
								context.Item.Value = entity.Key3Code.Substring(condition.SysInfo.SyohinKeta + 1);
							}
							else
							{
								context.Item.Value = string.Empty;
							}
						}
						else if(context.Item.Name == "Key3Mei2" && condition.Key3 == KomokuID.BMSyanaiRenban)
						{
							// Same empty-date rule as for the other renban key columns.
							if(entity.LotLimit == IntDate.Empty)
							{
								context.Item.Value = string.Empty;
							}
							else
							{
								context.Item.Value = (int)entity.LotLimit;
							}
						}
					}
				}
			}
		}

		//数量項目の2ケタ(桁区分 に -1)対応。文字埋めを行う。
		private void EditItemSuryo(TORMETO.OutputTools.DocumentContext context, int sketa, decimal suryo)
		{
			// The lot check uses the record's own SuryoKeta, not the sketa argument. Only lot
			// DataKubun values with SuryoKeta -1 take the first branch.
			C4200OutputEntity entity = context.Record as C4200OutputEntity;

			// データ表示区分が「ロット」の時は （ ） にする
			if(entity.SuryoKeta == -1 &&
			   (entity.DataKubun == BEC4200.DataKubunType.ShiiresakiLot || entity.DataKubun == BEC4200.DataKubunType.ShounanaiLot))
			{
				// 「I18N対応で文字列を使用しない」考慮して完全固定でやってみる	
				context.Item.Format = string.Empty;
				// The format is cleared first. A spreadsheet then gets an empty cell, while print
				// gets only the closing parenthesis.
				if(context.OutputType == OutputType.EXCEL)
				{
					context.Item.Value = string.Empty;
				}
				else
				{
					context.Item.Value = ")";
				}
			}
			else
			{
				// 余白付
				if(context.OutputType == OutputType.EXCEL)
				{
					// For spreadsheets only the number format is set from sketa, and the value is
					// left as it is.
					this.SetDigitFormat(context, sketa);
				}
				else
				{
					// Print text is formatted with sketa digits and ends with a closing
					// parenthesis. The minus colour follows the sign of the quantity.
					context.Item.Value = PelrinixStringTool.UsingData(suryo, sketa, NumericEditType.Suryo_Zero, false, false) + ")";
					context.Item.UseMinusColor = suryo < 0;
				}
			}
		}

		//改ページの判定
		protected override bool NeedToNextPage(TORMETO.OutputTools.DocumentContext context)
		{
			// Spreadsheet output never breaks pages.
			if(context.OutputType == OutputType.EXCEL)
			{
				return false;
			}
			else
			{
				C4200OutputEntity entity = context.Record as C4200OutputEntity;
				C4200OutputEntity nextEntity = context.PeekNextRecord() as C4200OutputEntity;
				if(entity != null && nextEntity != null)
				{
					// The page breaks after a key-1 total unless the next record is the period
					// total. For example, GokeiKey1 followed by Normal breaks, while GokeiKey1
					// followed by Kikan_Total does not. The last record has no next record and
					// never breaks.
					if(entity.DataKubun == BEC4200.DataKubunType.GokeiKey1 && nextEntity.DataKubun != BEC4200.DataKubunType.Kikan_Total)
					{
						return true;
					}
				}
			}
			return false;
		}

		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			// Returns the spreadsheet caption for a key's code column, built from the system's
			// display name for that key.
			string defaultCaption = sysInfo.GetName(key, false);
			string errKey = string.Empty;
			switch(key)
			{
			case KomokuID.BumonGroupCode:
				errKey = "部門グループコード";
				break;
			case KomokuID.Bumon:
			case KomokuID.Bunrui:
			case KomokuID.Bunrui2:
				// Department and classification keys use the plain name with no code suffix.
				errKey = defaultCaption;
				break;
			case KomokuID.BMGO_Syohin:
			case KomokuID.Ank_Syohin:
				errKey = "商品コード";
				break;
			default:
				errKey = defaultCaption + "コード";
				break;
			}
			return errKey;
		}

		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			// Name-column caption for a key. Department and classification keys get an empty
			// caption, and customer and Sirmosiri keys get a numbered name suffix.
			string defaultCaption = sysInfo.GetName(key, false);
			string errKey = string.Empty;
			switch(key)
			{
			case KomokuID.BumonGroupCode:
				errKey = "部門グループ名";
				break;
			case KomokuID.Bumon:
			case KomokuID.Bunrui:
			case KomokuID.Bunrui2:
				errKey = "";
				break;
			case KomokuID.Tokuisaki:
			case KomokuID.Sirmosiri:
				errKey = defaultCaption + "名１";
				break;
			case KomokuID.BMGO_Syohin:
			case KomokuID.Ank_Syohin:
				errKey = "商品名";
				break;
			default:
				errKey = defaultCaption + "名";
				break;
			}
			return errKey;
		}

		protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
		{
			// For product keys, the second name column is captioned with the classification
			// caption and trailing spaces removed. Other keys get the name plus a second-name
			// suffix.
			if(key == KomokuID.BMGO_Syohin ||  key == KomokuID.Ank_Syohin)
			{
				return KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
			}
			else
			{
				return sysInfo.GetName(key, false) + "名２";
			}
		}

		protected bool Has3LineRow(BEC4200Condition condition)
		{
			// True only when the second product name is on, at least one of Kikaku, Color or Size
			// is on, and Key3 is the product name.
			if(condition.IsSyohinMei2)
			{
				if(condition.IsKikaku || condition.IsColor || condition.IsSize)
				{
					return condition.Key3 == KomokuID.SyohinMei;
				}
			}
			return false;
		}
	}
}
