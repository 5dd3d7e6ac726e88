/*
 * Lays out the 未払仕入明細表 report for print and Excel by overriding hooks of the report base class.
 * For each record, SetRowType picks a layout row from the record's DataKubun and the output type.
 * For slip detail rows it also lists extra rows in AnyRowTypes: a second line, product name 2 and
 * a spec line. Item hooks then fill, format or blank single fields: OnBeginItemCommon serves both
 * outputs, OnBeginItemPrint only print and OnBeginItemExcel only Excel. For print,
 * OnBeforeRecordOutput and OnAfterRecordOutput insert rule lines, the listed extra rows and blank
 * spacer rows, and request page breaks; NeedToNextPage starts a new page after each key-1 total,
 * while Excel output skips these. The header is read as a list of conditions, and only its first
 * element is ever used.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using static TORMETO.Pelrinix.BusinessEntity.BES6C00;

namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>
    /// Task.#{0005}：未払仕入明細表の出力処理
    /// </summary>
    class S6C00OutputDocument : PelrinixReportOutputDocumentBase<BES6C00Condition>
    {
        public S6C00OutputDocument()
        {
        }

        /// <summary>
        /// Runs the base page setup first, then names the worksheet for Excel output only; print
        /// output keeps whatever the base set.
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            base.OnBeginPage(context);
            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "未払仕入明細表";
            }
        }

        /// <summary>
        /// Sets RowType, the layout row used for the record itself, and fills AnyRowTypes with
        /// extra layout rows. OnBeforeRecordOutput checks that both fit on the page, and
        /// OnAfterRecordOutput inserts the extras after the record. For Excel, the total kinds
        /// collapse into RowKeyTotal and slip details get RowDefault alone.
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            var entRow = context.Record as S6C00OutputEntity;
            // Starts from an empty list so each call builds the extras afresh; without it, a
            // second call on the same record would add every extra row twice.
            entRow.AnyRowTypes.Clear();

            // A DataKubun not named below leaves RowType as it was.
            switch (entRow.DataKubun)
            {
                case DataKubunType.Kikan_Meisai:
                    entRow.RowType = "RowKey2";
                    break;
                case DataKubunType.Nyuka_Meisai:
                    entRow.RowType = "RowKey3";
                    break;
                case DataKubunType.Siwake_Meisai:
                    // The header must be a condition list with at least one element, since element
                    // 0 is read below.
                    var conditionList = context.Header as List<BES6C00Condition>;
                    if (context.OutputType == OutputType.Excel)
                    {
                        // The break leaves the switch here, so Excel rows never get the product
                        // name 2 or spec extras below.
                        entRow.RowType = "RowDefault";
                        break;
                    }
                    else if (entRow.IsTopRowInDenpyo)
                    {
                        // The first row of a slip prints RowDefault and then RowDefault2 as an
                        // extra line; later rows of the same slip print RowDefault2 alone.
                        entRow.RowType = "RowDefault";
                        entRow.AnyRowTypes.Add("RowDefault2");
                    }
                    else
                    {
                        entRow.RowType = "RowDefault2";
                    }

                    // 商名2出力対応
                    if (conditionList[0].IsSyohinMei2 && !PelrinixStringTool.IsNullOrEmpty(entRow.SyohinMei2))
                    {
                        // Added only when the option is on and the record has a name 2, so no
                        // empty line is printed.
                        entRow.AnyRowTypes.Add("RowDefault_SyohinMei2");
                    }

                    // Extras are emitted in list order, so the spec line always follows the
                    // product name 2 line when both are present.
                    if (HasKikakuRow(conditionList[0], entRow))
                    {
                        entRow.AnyRowTypes.Add("RowDefault3");
                    }
                    break;
                // In Excel, consumption tax rows share the RowKeyTotal row with the other totals;
                // the DataKubun column later reports them under Den_Meisai's number.
                case DataKubunType.Syohizei_Meisai:
                    if (context.OutputType == OutputType.Excel)
                    {
                        entRow.RowType = "RowKeyTotal";
                    }
                    else
                    {
                        entRow.RowType = "RowDefault4";
                    }
                    break;
                case DataKubunType.Den_Meisai:
                    if (context.OutputType == OutputType.Excel)
                    {
                        entRow.RowType = "RowKeyTotal";
                    }
                    else
                    {
                        entRow.RowType = "RowDenTotal";
                    }
                    break;
                case DataKubunType.Nyuka_Total:
                    if (context.OutputType == OutputType.Excel)
                    {
                        entRow.RowType = "RowKeyTotal";
                    }
                    else
                    {
                        entRow.RowType = "RowKey3Total";
                    }
                    break;
                case DataKubunType.Kikan_Total:
                    if (context.OutputType == OutputType.Excel)
                    {
                        entRow.RowType = "RowKeyTotal";
                    }
                    else
                    {
                        entRow.RowType = "RowKey2Total";
                    }
                    break;
                // Key1_Total, Kikan_Zei and Goukei use the same row in both outputs.
                case DataKubunType.Key1_Total:
                    entRow.RowType = "RowKey1Total";
                    break;
                case DataKubunType.Kikan_Zei:
                    entRow.RowType = "RowKikanZei";
                    break;
                case DataKubunType.Goukei:
                    entRow.RowType = "RowKikanTotal";
                    break;
            }

        }

        /// <summary>
        /// True when at least one of spec/model, color or size is switched on in the condition and
        /// the record has a non-empty value for that same field. Example: IsKikaku on with an empty
        /// KikakuKataban, plus IsSize on with a non-empty Size, gives true; all three switched off
        /// gives false whatever the record holds.
        /// </summary>
        protected bool HasKikakuRow(BES6C00Condition condition, S6C00OutputEntity dataRow)
        {
            if ((condition.IsKikaku
                && !string.IsNullOrEmpty(dataRow.KikakuKataban))
             || (condition.IsColor
                && !string.IsNullOrEmpty(dataRow.Color))
             || (condition.IsSize
                && !string.IsNullOrEmpty(dataRow.Size)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Runs for every item in both outputs after the base handler. Header captions take their
        /// text from the system info. Body fields are formatted by per-record digit counts or
        /// blanked by setting Value to null; the print and Excel Shire handlers test for null, so
        /// blanking here carries into them.
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);
            if (context.Item.OutputClass == OutputClass.Header)
            {
                // Caption text comes from the system info instead of fixed text, so the column
                // heads follow the names set there.
                if (context.Item.Name == "IrisuCaption")
                {
                    var conditionList = context.Header as List<BES6C00Condition>;
                    context.Item.Value = conditionList[0].SysInfo.IrisuMei;
                }
                else if (context.Item.Name == "HakosuCaption")
                {
                    var conditionList = context.Header as List<BES6C00Condition>;
                    context.Item.Value = conditionList[0].SysInfo.HakosuMei;
                }
                else if (context.Item.Name == "TaniCaption")
                {
                    var conditionList = context.Header as List<BES6C00Condition>;
                    context.Item.Value = conditionList[0].SysInfo.TaniMei;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Body)
            {
                var info = context.Record as S6C00OutputEntity;

                if (context.Item.Name == "DenpyoMark")
                {
                    // The slip mark is set only when the whole slip is paid; the line mark below
                    // follows each line's own flag. Otherwise the value set by the base handler
                    // stays.
                    if (info.IsShiharaiZumiAll)
                    {
                        context.Item.Value = "済";
                    }
                }
                else if (context.Item.Name == "MeisaiMark")
                {
                    if (info.ShiharaiSumiFlag == OnOffType.On)
                    {
                        context.Item.Value = "済";
                    }
                }
                else if (context.Item.Name == "Irisu")
                {
                    // For open-price rows a zero quantity blanks the packing count instead of
                    // printing 0. A zero Irisu on other rows keeps the default format.
                    if (info.MasterKubun == MasterType.Open
                        && info.Suryo == 0)
                    {
                        context.Item.Value = null;
                    }
                    else if (info.Irisu != 0)
                    {
                        // The digit count comes from the record itself, so rows can differ in
                        // decimal places.
                        SetDigitFormat(context, info.IrisuKeta);
                    }
                }
                else if (context.Item.Name == "Hakosu")
                {
                    if (info.MasterKubun == MasterType.Open
                        && info.Suryo == 0)
                    {
                        context.Item.Value = null;
                    }
                    else if (info.Hakosu != 0)
                    {
                        // Unlike Irisu, negative box counts are shown in the minus colour.
                        context.Item.UseMinusColor = info.Hakosu < 0;
                        SetDigitFormat(context, info.HakosuKeta);
                    }
                }
                else if (context.Item.Name == "Suryo")
                {
                    // Ordinary (通常) rows always show quantity, even 0. Fixed-price and open-price rows
                    // show it only when it is nonzero.
                    if (info.MasterKubun == MasterType.Teikei
                        || (info.MasterKubun == MasterType.Kimari && info.Suryo != 0)
                        || (info.MasterKubun == MasterType.Open && info.Suryo != 0))
                    {
                        context.Item.UseMinusColor = info.Suryo < 0;
                        SetDigitFormat(context, info.SuryoKeta);
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "Tani")
                {
                    // The unit text is chosen by DataHelper.GetTani from the record.
                    context.Item.Value = DataHelper.GetTani(info);
                }
                else if (context.Item.Name == "Tanka")
                {
                    // Unit price prints only on ordinary (通常) rows, as on the screen.
                    if (info.MasterKubun == MasterType.Teikei)
                    {
                        SetDigitFormat(context, info.TankaKeta);
                        context.Item.UseMinusColor = info.Tanka < 0;
                    }
                    else
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "Shire")
                {
                    // Open-price rows print no amount in either output; the later Shire handlers
                    // see null and leave it blank.
                    if (info.MasterKubun == MasterType.Open)
                    {
                        context.Item.Value = null;
                    }
                }
            }
        }

        /// <summary>
        /// Fills items for print output only. Header items build titles and captions. Body items
        /// join codes with names and indent product text when product codes are shown.
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            if (context.Item.OutputClass == OutputClass.Header)
            {
                if (context.Item.Name == "Key1Title")
                {
                    var condition = context.Header as List<BES6C00Condition>;
                    var record = context.Record as S6C00OutputEntity;
                    // With no key-1 item chosen, the title keeps the value set by the base
                    // handler.
                    if (condition[0].Key1 != KomokuID.None)
                    {
                        // The title is the key item's name, a full-width colon, then the code and
                        // name text.
                        var key1Name = KomokuEdit.EditBunruiId(condition[0].Key1, condition[0].SysInfo, true);

                        var value = string.Empty;
                        // Department groups are formatted from BumonKeta and the code and first
                        // name, without the second name.
                        if (condition[0].Key1 == KomokuID.BumonGroup)
                        {
                            //部門グループのコード整形は特殊処理
                            value = KomokuEdit.EditFormBumonGroupCode(condition[0].SysInfo.BumonKeta, record.Key1Code, record.Key1Mei1);
                        }
                        else
                        {
                            value = KomokuEdit.EditCode(condition[0].Key1, condition[0].SysInfo, record.Key1Code, record.Key1Mei1, record.Key1Mei2);
                        }

                        context.Item.Value = key1Name + "：" + value;
                    }
                }
                else if (context.Item.Name == "TitleOther")
                {
                    var condition = context.Header as List<BES6C00Condition>;
                    // The period text is built from the era setting and the calculated from/to
                    // dates.
                    context.Item.Value = KomokuEdit.EditDateFromTo(condition[0].SysInfo.Nengo
                                                , condition[0].CalcDateFrom
                                                , condition[0].CalcDateTo);
                }
                else if (context.Item.Name == "Bumon_Tanto_TekiyoCaption")
                {
                    var conditionList = context.Header as List<BES6C00Condition>;
                    // The caption names 部門 and 担当 only when those columns are switched on; the
                    // body item at Bumon_Tanto_Tekiyo passes codes under the same switches so both
                    // line up.
                    string bumon = conditionList[0].IsBumon ? "部門" : string.Empty;
                    string tanto = conditionList[0].IsTanto ? "担当" : string.Empty;
                    context.Item.Value = KomokuEdit.EditBumonTantoTekiyo(conditionList[0].SysInfo, bumon, tanto, "摘  要");
                }
                else if (context.Item.Name == "HinmeiCaption")
                {
                    var conditionList = context.Header as List<BES6C00Condition>;
                    string value = "";
                    // PadLeft on an empty string gives that many spaces, so with product codes
                    // shown the caption is indented by code width plus two. Example: SyohinKeta 8
                    // gives 10 spaces before 商      品; with IsScd off the width is 0 and nothing
                    // is added.
                    value = value.PadLeft(conditionList[0].IsScd ? conditionList[0].SysInfo.SyohinKeta + 2 : 0) + "商      品";
                    context.Item.Value = value;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Body)
            {
                var conditionList = context.Header as List<BES6C00Condition>;
                var record = context.Record as S6C00OutputEntity;

                if (context.Item.Name == "Key1TotalCaption")
                {
                    context.Item.Value = KomokuEdit.EditBunruiId(conditionList[0].Key1, conditionList[0].SysInfo, false);
                }
                else if (context.Item.Name == "Key2Title")
                {
                    // Key2Title prints the Shiharaisaki code and names after ■; Key3Title prints
                    // the Nyukasaki code and Mei2 after □.
                    context.Item.Value = "■" + KomokuEdit.EditCode(KomokuID.Shiharaisaki, conditionList[0].SysInfo, record.ShiharaisakiCode, record.ShiharaisakiMei1, record.ShiharaisakiMei2);
                }
                else if (context.Item.Name == "Key3Title")
                {
                    context.Item.Value = "□" + KomokuEdit.EditCode(KomokuID.Shiharaisaki, conditionList[0].SysInfo, record.NyukasakiCode, record.NyukasakiMei2);
                }
                else if (context.Item.Name == "Bumon_Tanto_Tekiyo")
                {
                    // Codes are included only when their columns are switched on; otherwise empty
                    // strings are passed and only the Tekiyo text remains.
                    string bumon = conditionList[0].IsBumon ? record.BumonCode : string.Empty;
                    string tanto = conditionList[0].IsTanto ? record.TantosyaCode : string.Empty;
                    context.Item.Value = KomokuEdit.EditBumonTantoTekiyo(conditionList[0].SysInfo, bumon, tanto, record.Tekiyo);
                }
                else if (context.Item.Name == "Seisanbi")
                {
                    // The Seisanbi date prints only on the first slip detail row of a slip, and
                    // only when it is set and differs from Shirebi. Example: Shirebi and Seisanbi
                    // on the same day leave the item blank.
                    if (record.DataKubun != DataKubunType.Siwake_Meisai
                       || !record.IsTopRowInDenpyo
                       || record.Seisanbi == (IntDate)0
                       || record.Seisanbi == record.Shirebi)
                    {
                        context.Item.Value = null;
                    }
                }
                else if (context.Item.Name == "Shire")
                {
                    // A null value is left alone, so rows with the amount already cleared stay
                    // blank. An example is open-price rows, cleared in OnBeginItemCommon.
                    if (context.Item.Value != null)
                    {
                        // On slip total rows the amount is cancelled unless IsGokeiKingaku is on;
                        // every other row gets the amount from DataHelper.GetKingaku, shown in the
                        // minus colour when below zero.
                        if (record.DataKubun == DataKubunType.Den_Meisai
                            && !conditionList[0].IsGokeiKingaku)
                        {
                            context.Item.Cancel = true;
                        }
                        else
                        {
                            decimal kingaku = DataHelper.GetKingaku(conditionList[0], record);
                            context.Item.UseMinusColor = kingaku < 0;
                            context.Item.Value = kingaku;
                        }
                    }
                }
                else if (context.Item.Name == "ShikibetsuMark")
                {
                    // Open-price rows carry no mark; others get the print suffix from
                    // GetKingakuSuffix, whereas Excel uses GetShikibetsuMark.
                    if (record.MasterKubun == MasterType.Open)
                    {
                        context.Item.Value = null;
                    }
                    else
                    {
                        context.Item.Value = DataHelper.GetKingakuSuffix(record);
                    }
                }
                else if (context.Item.Name == "TaxMei")
                {
                    string taxMei = "";
                    // Same padding as HinmeiCaption, so 消費税等 starts in the column of the product
                    // caption.
                    taxMei = taxMei.PadLeft(conditionList[0].IsScd ? conditionList[0].SysInfo.SyohinKeta + 2 : 0) + "消費税等";
                    context.Item.Value = taxMei;
                }
                else if (context.Item.Name == "SyohinMei")
                {
                    // The name is first passed through GetDisplayDigitText with the configured
                    // digit count, then joined with the product code when codes are shown.
                    string value = KomokuEdit.GetDisplayDigitText(record.SyohinMei, conditionList[0].SyohinMeiDisplayDigits);
                    if (conditionList[0].IsScd)
                    {
                        context.Item.Value = KomokuEdit.EditCode(KomokuID.Syohin, conditionList[0].SysInfo, record.SyohinCode, value);
                    }
                    else
                    {
                        context.Item.Value = value;
                    }
                }
                else if (context.Item.Name == "SyohinMei2")
                {
                    string value = "";
                    // Name 2 has no code before it, so it is indented by the same code width plus
                    // two instead.
                    value = value.PadLeft(conditionList[0].IsScd ? conditionList[0].SysInfo.SyohinKeta + 2 : 0) + KomokuEdit.GetDisplayDigitText(record.SyohinMei2, conditionList[0].SyohinMei2DisplayDigits);
                    context.Item.Value = value;
                }
                else if (context.Item.Name == "Kikaku_Color_Size")
                {
                    string value = "";
                    value = value.PadLeft(conditionList[0].IsScd ? conditionList[0].SysInfo.SyohinKeta + 2 : 0);
                    // The spec, color and size text is built from the record and the condition's
                    // switches and placed after the same indent.
                    string kkcs = KomokuEdit.EditKikakuColorSize(record.KikakuKataban, record.Color, record.Size, conditionList[0]);
                    context.Item.Value = value + kkcs;
                }

            }
        }

        /// <summary>
        /// Fills items for Excel output only. Codes and names go to separate columns instead of
        /// being joined into one text; header items are left as the base set them.
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);
            if (context.Item.OutputClass == OutputClass.Header)
            {
            }
            else if (context.Item.OutputClass == OutputClass.Body)
            {
                var condition = context.Header as List<BES6C00Condition>;
                var info = context.Record as S6C00OutputEntity;

                if (context.Item.Name == "Key1TotalMei")
                {
                    context.Item.Value = KomokuEdit.EditBunruiId(condition[0].Key1, condition[0].SysInfo, true);
                }
                else if (context.Item.Name == "Key2Code")
                {
                    context.Item.Value = info.ShiharaisakiCode;
                }
                else if (context.Item.Name == "Key2Mei1")
                {
                    context.Item.Value = info.ShiharaisakiMei1;
                }
                else if (context.Item.Name == "Key2Mei2")
                {
                    context.Item.Value = info.ShiharaisakiMei2;
                }
                else if (context.Item.Name == "Key3Code")
                {
                    // On Kikan_Total rows the Nyukasaki code and Mei2 keep the value set by the
                    // base handler.
                    if (info.DataKubun != DataKubunType.Kikan_Total)
                    {
                        context.Item.Value = info.NyukasakiCode;
                    }
                }
                else if (context.Item.Name == "Key3Mei2")
                {
                    if (info.DataKubun != DataKubunType.Kikan_Total)
                    {
                        context.Item.Value = info.NyukasakiMei2;
                    }
                }
                else if (context.Item.Name == "DataKubun")
                {
                    // Consumption tax rows are exported with Den_Meisai's number, so both kinds
                    // share one code in this column; KeyTotalMei below still tells them apart.
                    if (info.DataKubun == DataKubunType.Syohizei_Meisai)
                    {
                        context.Item.Value = (int)DataKubunType.Den_Meisai;
                    }
                    else
                    {
                        context.Item.Value = (int)info.DataKubun;
                    }
                }
                else if (context.Item.Name == "Shirebi")
                {
                    // IntDate values are written as plain integers.
                    context.Item.Value = (int)info.Shirebi;
                }
                else if (context.Item.Name == "Seisanbi")
                {
                    // Unlike print, the date is written on every row where it is set and differs
                    // from Shirebi, not only on the first row of a slip.
                    if (info.Seisanbi != IntDate.Empty && info.Shirebi != info.Seisanbi)
                    {
                        context.Item.Value = (int)info.Seisanbi;
                    }
                }
                else if (context.Item.Name == "Shire")
                {
                    // Unlike print, slip total rows keep their amount here whatever IsGokeiKingaku
                    // says.
                    if (context.Item.Value != null)
                    {
                        decimal kingaku = DataHelper.GetKingaku(condition[0], info);
                        context.Item.UseMinusColor = kingaku < 0;
                        context.Item.Value = kingaku;
                    }
                }
                else if (context.Item.Name == "ShikibetsuMark")
                {
                    if (info.MasterKubun == MasterType.Open)
                    {
                        context.Item.Value = null;
                    }
                    else
                    {
                        context.Item.Value = DataHelper.GetShikibetsuMark(info);
                    }
                }
                else if (context.Item.Name == "KeyTotalMei")
                {
                    // Label text for each total kind; any other kind writes an empty string. The
                    // trailing spaces are part of the value.
                    string result = string.Empty;
                    switch (info.DataKubun)
                    {
                        case DataKubunType.Syohizei_Meisai:
                            result = "消費税    ";
                            break;
                        case DataKubunType.Den_Meisai:
                            result = "伝  票    ";
                            break;
                        case DataKubunType.Nyuka_Total:
                            result = "入荷先    ";
                            break;
                        case DataKubunType.Kikan_Total:
                            result = "支払先    ";
                            break;
                    }
                    context.Item.Value = result;
                }

            }
        }


        /// <summary>
        /// レコード出力前の処理です。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト。</param>
        ///<remarks>
        ///改ページ後のレコードに罫線を出力させます。
        ///</remarks>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // Excel output neither inserts rows nor breaks pages.
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            var dataRow = context.Record as S6C00OutputEntity;

            if (dataRow.DataKubun == DataKubunType.Siwake_Meisai)
            {
                // The check uses a new list so the Add does not change AnyRowTypes. When the row
                // and all its extras cannot fit, the page breaks first, so a slip line is not
                // split from its extra lines.
                List<string> checkRows = new List<string>(dataRow.AnyRowTypes);
                checkRows.Add(dataRow.RowType);
                if (!context.IsPrintAbleRow(checkRows))
                {
                    context.NextPage = true;
                }
            }
            else if (dataRow.DataKubun == DataKubunType.Den_Meisai)
            {
                var condition = context.Header as List<BES6C00Condition>;
                // Slip totals get a rule line only when slip amounts are printed, matching the
                // Shire handler, which cancels the amount otherwise.
                if (condition[0].IsGokeiKingaku)
                {
                    var saveRow = new S6C00OutputEntity(dataRow);
                    saveRow.RowType = "RowTotalLine";
                    InsertRow(saveRow);
                }
            }
            else if (dataRow.DataKubun == DataKubunType.Nyuka_Total
                || dataRow.DataKubun == DataKubunType.Kikan_Zei
                || dataRow.DataKubun == DataKubunType.Kikan_Total
                || dataRow.DataKubun == DataKubunType.Key1_Total
                || dataRow.DataKubun == DataKubunType.Goukei)
            {
                // Every one of these total kinds gets a rule line.
                var retMeisaiRow = new S6C00OutputEntity(dataRow);
                retMeisaiRow.RowType = "RowTotalLine";
                InsertRow(retMeisaiRow);
            }
        }

        /// <summary>
        /// レコード出力後の処理です。
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト。</param>
        ///<remarks>空白行、合計行を挿入させます。
        ///</remarks>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // Spacer and extra rows are print-only; Excel returns here.
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            var dataRow = context.Record as S6C00OutputEntity;
            // PeekNextRecord gives null on the last record, so the spacers that depend on the next
            // row are skipped there.
            var nextRow = context.PeekNextRecord() as S6C00OutputEntity;

            if (dataRow.DataKubun == DataKubunType.Siwake_Meisai)
            {
                // Each extra row is inserted as a new entity built from the current record, with
                // only RowType changed, in list order.
                dataRow.AnyRowTypes.ForEach(type =>
                    {
                        S6C00OutputEntity saveRow = new S6C00OutputEntity(dataRow);
                        saveRow.RowType = type;
                        this.InsertRow(saveRow);
                    });

                //伝票間スペース
                if (nextRow != null && nextRow.DataKubun == DataKubunType.Siwake_Meisai)
                {
                    // A blank line separates slips: it is added only when the next slip detail has
                    // a different DenpyoNo.
                    if (dataRow.DenpyoNo != nextRow.DenpyoNo)
                    {
                        var retMeisaiRow = new S6C00OutputEntity(dataRow);
                        retMeisaiRow.RowType = "RowBlank";
                        InsertRow(retMeisaiRow);
                    }
                }
            }
            else if (dataRow.DataKubun == DataKubunType.Kikan_Meisai)
            {
                //明細と明細の間の空白行
                if (nextRow != null && nextRow.DataKubun == DataKubunType.Siwake_Meisai)
                {
                    // A blank line follows a Kikan_Meisai row only when slip details come next.
                    var retMeisaiRow = new S6C00OutputEntity(dataRow);
                    retMeisaiRow.RowType = "RowBlank";
                    InsertRow(retMeisaiRow);
                }
            }
            else if (dataRow.DataKubun == DataKubunType.Nyuka_Meisai)
            {
                //明細と明細の間の空白行
                var retMeisaiRow = new S6C00OutputEntity(dataRow);
                // A Nyuka_Meisai row is always followed by a blank line, whatever comes next.
                retMeisaiRow.RowType = "RowBlank";
                InsertRow(retMeisaiRow);
            }
            else if (dataRow.DataKubun == DataKubunType.Den_Meisai)
            {
                if (nextRow != null
                     && (nextRow.DataKubun == DataKubunType.Siwake_Meisai
                        || nextRow.DataKubun == DataKubunType.Kikan_Meisai
                        || nextRow.DataKubun == DataKubunType.Nyuka_Meisai))
                {
                    // After a slip total, a blank line is added only when the next record starts
                    // another detail or heading.
                    var retMeisaiRow = new S6C00OutputEntity(dataRow);
                    retMeisaiRow.RowType = "RowBlank";
                    InsertRow(retMeisaiRow);
                }
            }
            else if (dataRow.DataKubun == DataKubunType.Nyuka_Total
                     || dataRow.DataKubun == DataKubunType.Kikan_Total)
            {
                if (nextRow != null
                    && (nextRow.DataKubun == DataKubunType.Kikan_Meisai
                        || nextRow.DataKubun == DataKubunType.Nyuka_Meisai))
                {
                    // After a Nyuka or Kikan total, a blank line is added only before the next
                    // Kikan or Nyuka heading.
                    var retMeisaiRow = new S6C00OutputEntity(dataRow);
                    retMeisaiRow.RowType = "RowBlank";
                    InsertRow(retMeisaiRow);
                }
            }
            else if (dataRow.DataKubun == DataKubunType.Syohizei_Meisai
                     && nextRow.DataKubun == DataKubunType.Siwake_Meisai)
            {
                // A blank line follows a consumption tax row when slip details come next.
                var retMeisaiRow = new S6C00OutputEntity(dataRow);
                retMeisaiRow.RowType = "RowBlank";
                InsertRow(retMeisaiRow);
            }
        }

        /// <summary>
        /// Print only: true when the current record is a Key1_Total and a next record exists that
        /// is not the Goukei row. Each key-1 group then starts a new page, the grand total stays on
        /// the page of the last group total, and the last record never forces a break.
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }

            var curRow = context.Record as S6C00OutputEntity;
            var nextRow = context.PeekNextRecord() as S6C00OutputEntity;

            if (curRow != null && nextRow != null
                && curRow.DataKubun == DataKubunType.Key1_Total && nextRow.DataKubun != DataKubunType.Goukei)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Department groups get a fixed caption; any other key takes its name from the system
        /// info. Either way, コード is appended.
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            string codeName = string.Empty;
            if (key == KomokuID.BumonGroup)
            {
                codeName = "部門グループ";
            }
            else
            {
                codeName = sysInfo.GetName(key, false);
            }
            return codeName + "コード";
        }

        /// <summary>
        /// Shiharaisaki gets 名１ to pair with the 名２ caption from SetExcelKeyMei2Caption; department
        /// groups get a fixed caption; other keys get their name plus 名.
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            var key1Name = sysInfo.GetName(key, false);
            var result = string.Empty;
            switch (key)
            {
                case KomokuID.Shiharaisaki:
                    result = key1Name + "" + "名１";
                    break;
                case KomokuID.BumonGroup:
                    result = "部門グループ名";
                    break;
                default:
                    result = key1Name + "" + "名";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Always the key's name from the system info plus 名２, including for department groups,
        /// unlike the two captions above.
        /// </summary>
        protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            var key1Name = sysInfo.GetName(key, false);
            return key1Name + "" + "名２";
        }
    }
}
