/*
 * Drives the output of a collection schedule report to both printed pages and Excel sheets by
 * overriding the base document's hooks. Each record's DataKubun is mapped to a row-type name, and
 * that name is read again by the record, row-insertion and page-break hooks. Item hooks fill
 * header titles and detail cells from the first element of the condition list and from the current
 * record. When a tax-rate breakdown is requested, UsingZeiritsuList must already be set from
 * outside, because its order fixes which numbered Excel column holds which rate and tax kind. For
 * print only, extra second-line rows may be inserted after a record, and page breaks keep each
 * record together with the rows that follow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.UIParts;

namespace TORMETO.Pelrinix.Client.Report.H5400
{
    /// <summary>
    /// Specializes the generic report document for BEH5400Condition headers; every hook below reads
    /// only element 0 of the header list.
    /// </summary>
    class H5400OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH5400Condition>
    {
        #region メンバー変数
        /// <summary>
        /// 使用されている税率リスト(Item1=税率, Item2=税種別)
        /// </summary>
        public List<Tuple<decimal, TaxKind>> UsingZeiritsuList { get; set; }

        /// <summary>項目名文字列
        /// </summary>
        private class ItemNames
        {
            /// <summary>
            /// Item-name templates for the Excel header row; {0} is the 1-based position of a rate
            /// in UsingZeiritsuList, so the template with index 2 yields "ZeiritsuCaption2".
            /// </summary>
            public const string ZeiritsuCaption = "ZeiritsuCaption{0}";
            public const string KeigenZeiritsuMarkCaption = "KeigenZeiritsuMarkCaption{0}";
            public const string KaisyuYoteigakuCaption = "KaisyuYoteigakuCaption{0}";
            public const string GenkinCaption = "GenkinCaption{0}";
            public const string KogiteCaption = "KogiteCaption{0}";
            public const string FurikomiCaption = "FurikomiCaption{0}";
            public const string TegataCaption = "TegataCaption{0}";
            public const string SosaiCaption = "SosaiCaption{0}";
            public const string DensaiCaption = "DensaiCaption{0}";

            /// <summary>
            /// Item-name templates for the Excel detail breakdown cells, numbered the same way as
            /// the caption templates so that header and detail column n refer to the same rate.
            /// </summary>
            public const string Zeiritsu = "Zeiritsu{0}";
            public const string KeigenZeiritsuMark = "KeigenZeiritsuMark{0}";
            public const string KaisyuYoteigaku = "KaisyuYoteigaku{0}";
            public const string Genkin = "Genkin{0}";
            public const string Kogite = "Kogite{0}";
            public const string Furikomi = "Furikomi{0}";
            public const string Tegata = "Tegata{0}";
            public const string Sosai = "Sosai{0}";
            public const string Densai = "Densai{0}";
        }

        /// <summary>見出し文字列
        /// </summary>
        private class TitleCaption
        {
            /// <summary>
            /// Caption text written into the matching numbered header items, using the same index,
            /// so position 1 produces "税率1".
            /// </summary>
            public const string Zeiritsu = "税率{0}";
            public const string KeigenZeiritsuMark = "軽減税率マーク{0}";
            public const string KaisyuYoteigaku = "回収予定額{0}";
        }

        /// <summary>行タイプ
        /// </summary>
        protected static class RowType
        {
            /// <summary>
            /// Each constant's value equals its name; these values are compared with entity.RowType
            /// and context.RowType by string equality.
            /// </summary>
            public const string RowKey2 = "RowKey2";   // 明細キー２等の見出しの行
            public const string RowDefault = "RowDefault";  // 明細行
            /// <summary>
            /// SetRowType chooses this ruled variant for plain detail rows only when the printed
            /// report has the tax breakdown turned on.
            /// </summary>
            public const string RowDefaultLine1 = "RowDefaultLine1";   // 明細行(罫線あり)
            public const string RowDefaultZeiUchiwake = "RowDefaultZeiUchiwake";   // 明細行(税内訳あり)
            public const string RowKaisyuYoteibiTotal = "RowKaisyuYoteibiTotal";   // 回収予定日計
            /// <summary>
            /// OnEndRecordOutput matches context.RowType against this and the other total "Line1"
            /// names when deciding whether to insert an empty second row.
            /// </summary>
            public const string RowKaisyuYoteibiTotalLine1 = "RowKaisyuYoteibiTotalLine1";   // 回収予定日計(罫線あり)
            public const string RowKaisyuYoteibiTotalZeiUchiwake = "RowKaisyuYoteibiTotalZeiUchiwake";   // 回収予定日計(税内訳あり)
            public const string RowKey2Total = "RowKey2Total";   // 明細キー２振替計
            public const string RowKey2TotalLine1 = "RowKey2TotalLine1";   // 明細キー２振替計(罫線あり)
            public const string RowKey2TotalZeiUchiwake = "RowKey2TotalZeiUchiwake";   // 明細キー２振替計(税内訳あり)
            public const string RowKey1Total = "RowKey1Total";   // 明細キー１計
            public const string RowKey1TotalLine1 = "RowKey1TotalLine1";   // 明細キー１計(罫線あり)
            public const string RowKey1TotalZeiUchiwake = "RowKey1TotalZeiUchiwake";   // 明細キー１計(税内訳あり)
            public const string RowKikanTotal = "RowKikanTotal";   // 期間計
            public const string RowKikanTotalLine1 = "RowKikanTotalLine1";   // 期間計(罫線あり)
            public const string RowKikanTotalZeiUchiwake = "RowKikanTotalZeiUchiwake";   // 期間計(税内訳あり)
            /// <summary>
            /// Row type given only to the rows that OnEndRecordOutput creates and passes to
            /// InsertRow.
            /// </summary>
            public const string RowMei2 = "RowMei2";   // 明細2行(挿入専用)
            /// <summary>
            /// A row of this type is skipped by OnEndRecordOutput, and NeedToNextPage forces a page
            /// break after it.
            /// </summary>
            public const string RowEndLine = "RowEndLine";   // 空き行(罫線あり)
        }

        /// <summary>
        /// Set to false at the start of every OnEndRecordOutput call and to true just before each
        /// InsertRow, so it tells whether the record just finished added a row.
        /// </summary>
        protected bool IsInserted { get; private set; }

        #endregion

        /// <summary>コンストラクタ
        /// </summary>
        public H5400OutputDocumentBase()
        {
        }

        #region 印刷順序・RowType処理
        /// <summary>ページ開始時処理(シート名設定)
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            // Base page setup runs first; afterwards only Excel output gets a sheet name from this
            // method.
            base.OnBeginPage(context);
            List<BEH5400Condition> header = context.Header as List<BEH5400Condition>;

            if (context.OutputType == OutputType.Excel)
            {                
                // Only the SBMikomi display type gets the per-type sheet name; every other display
                // type gets the same-column name.
                if (header[0].KingakuDisplayType == PaymentsDisplayType.SBMikomi)
                {
                    context.SheetName = "回収予定表(種別毎表示)";
                }
                else
                {
                    context.SheetName = "回収予定表(同列表示)";
                }               
            }
        }
       
        /// <summary>レコード出力前
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // Only printed output with the tax-rate breakdown turned on is changed here; Excel
            // output and reports without the breakdown leave the record untouched.
            if (context.OutputType == OutputType.Excel)
                return;

            List<BEH5400Condition> header = context.Header as List<BEH5400Condition>;
            if (!header[0].IsZeiritsuUchiwake)
                return;

            H5400OutputEntity entity = context.Record as H5400OutputEntity;
            if (entity == null)
                return;

            // Although the variable is named nextEntity, it holds the previously output record.
            H5400OutputEntity nextEntity = context.PeekPreviousRecord() as H5400OutputEntity;
            // Clearing TokuisakiMei2 changes the entity itself, so later hooks see an empty name;
            // the print item hook for TokuisakiMei2 then returns without setting a value.
            if (entity.RowType == RowType.RowDefaultZeiUchiwake && nextEntity.RowType == RowType.RowDefaultZeiUchiwake)
            {
                // 前行も税内訳行の時は、相手先名は表示しない
                entity.TokuisakiMei2 = string.Empty;
            }
        }

        /// <summary>行タイプ設定
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void SetRowType(DocumentContext context)
        {
            // Reads the header and the record to choose the layout row for this record from its
            // DataKubun.
            BEH5400Condition header = (context.Header as List<BEH5400Condition>)[0];
            H5400OutputEntity entity = context.Record as H5400OutputEntity;

            // An unrecognized DataKubun reaches the default branch, which returns before the
            // assignment at the end, so entity.RowType keeps whatever value it already had.
            var row = RowType.RowDefault;

            switch (entity.DataKubun)
            {
                case BEH5400.DataKubunType.DataKubun0:
                    row = RowType.RowKey2;
                    break;
                case BEH5400.DataKubunType.DataKubun1:
                    // DataKubun1 becomes RowDefaultLine1 only for printed output with the
                    // breakdown on; in Excel, or with the breakdown off, it stays RowDefault.
                    if (header.IsZeiritsuUchiwake && context.OutputType != OutputType.Excel)
                        row = RowType.RowDefaultLine1;
                    else
                        row = RowType.RowDefault;
                    break;
                // Kinds 2, 4, 6, 8 and 10 map to the tax-breakdown ("ZeiUchiwake") variants, while
                // kinds 3, 5, 7 and 9 map to the plain total rows of the matching level.
                case BEH5400.DataKubunType.DataKubun2:
                    row = RowType.RowDefaultZeiUchiwake;
                    break;
                case BEH5400.DataKubunType.DataKubun3:
                    row = RowType.RowKaisyuYoteibiTotal;
                    break;
                case BEH5400.DataKubunType.DataKubun4:
                    row = RowType.RowKaisyuYoteibiTotalZeiUchiwake;
                    break;
                case BEH5400.DataKubunType.DataKubun5:
                    row = RowType.RowKey2Total;
                    break;
                case BEH5400.DataKubunType.DataKubun6:
                    row = RowType.RowKey2TotalZeiUchiwake;
                    break;
                case BEH5400.DataKubunType.DataKubun7:
                    row = RowType.RowKey1Total;
                    break;
                case BEH5400.DataKubunType.DataKubun8:
                    row = RowType.RowKey1TotalZeiUchiwake;
                    break;
                case BEH5400.DataKubunType.DataKubun9:
                    row = RowType.RowKikanTotal;
                    break;
                case BEH5400.DataKubunType.DataKubun10:
                    row = RowType.RowKikanTotalZeiUchiwake;
                    break;
                default:
                    return;
            }
            entity.RowType = row;
        }
        #endregion

        #region 項目印刷
        /// <summary>項目印刷直前処理(共通)
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // Shared item handling for print and Excel; the base handler runs first, and unnamed
            // items are not changed here.
            base.OnBeginItemCommon(context);

            // 項目名がある場合のみ処理
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Header)
                {
                    #region 見出し

                    // キー1
                    if (context.Item.Name == "Key1Title")
                    {
                        List<BEH5400Condition> header = context.Header as List<BEH5400Condition>;
                        if (header[0].Key1 == KomokuID.None) // キー1が未指定なら、キー1の項目を印刷しない
                            return;

                        H5400OutputEntity entity = context.Record as H5400OutputEntity;
                        // The Key1 title is built as category name + "：" + code and name; a
                        // department group uses BumonKeta to format its code, and every other key
                        // goes through EditCode.
                        var komokuName = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true);
                        if (header[0].Key1 == KomokuID.BumonGroup)
                        {
                            context.Item.Value = komokuName + "：" + KomokuEdit.EditFormBumonGroupCode(header[0].SysInfo.BumonKeta, entity.Key1Code, entity.Key1Mei1);
                        }
                        else
                        {
                            context.Item.Value = komokuName + "：" + KomokuEdit.EditCode(header[0].Key1, header[0].SysInfo, entity.Key1Code, entity.Key1Mei1);
                        }
                    }
                    // 期間
                    if (context.Item.Name == "TitleOther")
                    {
                        List<BEH5400Condition> header = context.Header as List<BEH5400Condition>;
                        // The period title is formatted from CalcDateFrom and CalcDateTo according
                        // to the Nengo era setting in the system info.
                        context.Item.Value = KomokuEdit.EditDateFromTo(header[0].SysInfo.Nengo, header[0].CalcDateFrom, header[0].CalcDateTo);
                    }
                    // 回収種別見出し 現金
                    if (context.Item.Name == "GenkinCaption")
                    {
                        List<BEH5400Condition> header = context.Header as List<BEH5400Condition>;
                        // Each payment-kind column caption takes its display name from the system
                        // info rather than from fixed text.
                        context.Item.Value = header[0].SysInfo.NyukinSyubetsuGenkinMei;
                    }
                    // 回収種別見出し 小切手
                    if (context.Item.Name == "KogiteCaption")
                    {
                        List<BEH5400Condition> header = context.Header as List<BEH5400Condition>;
                        context.Item.Value = header[0].SysInfo.NyukinSyubetsuKogiteMei;
                    }
                    // 回収種別見出し 振込
                    if (context.Item.Name == "FurikomiCaption")
                    {
                        List<BEH5400Condition> header = context.Header as List<BEH5400Condition>;
                        context.Item.Value = header[0].SysInfo.NyukinSyubetsuFurikomiMei;
                    }
                    // 回収種別見出し 受取手形
                    if (context.Item.Name == "TegataCaption")
                    {
                        List<BEH5400Condition> header = context.Header as List<BEH5400Condition>;
                        context.Item.Value = header[0].SysInfo.NyukinSyubetsuTegataMei;
                    }
                    // 回収種別見出し 相殺
                    if (context.Item.Name == "SosaiCaption")
                    {
                        List<BEH5400Condition> header = context.Header as List<BEH5400Condition>;
                        context.Item.Value = header[0].SysInfo.NyukinSyubetsuSosaiMei;
                    }
                    // 回収種別見出し 電債
                    if (context.Item.Name == "DensaiCaption")
                    {
                        List<BEH5400Condition> header = context.Header as List<BEH5400Condition>;
                        context.Item.Value = header[0].SysInfo.NyukinSyubetsuDensaiMei;
                    }
                    #endregion
                }
                else if (context.Item.OutputClass == OutputClass.Detail)
                {
                    // Detail item adjustments that apply to both print and Excel.
                    H5400OutputEntity entity = context.Record as H5400OutputEntity;

                    #region 明細
                    if (context.Item.Name == "MisyuZandaka")
                    {
                        // 請求期間が変更されている場合は印刷しない
                        if (entity.SeikyuKikanFrom != entity.SeikyuKikanFromNew || entity.SeikyuKikanTo != entity.SeikyuKikanToNew)
                            context.Item.Value = null;
                    }
                    else if (context.Item.Name == "KaisyuSyubetsu")
                    {
                        context.Item.Value = entity.KaisyuSyubetsuText;
                    }
                    else if (context.Item.Name == "KaisyuHoho")
                    {
                        // A collection method is shown only for the cash, cheque and bill payment
                        // kinds; every other kind gets a null value, so the cell is left empty.
                        switch (entity.KaisyuSyubetsu)
                        {
                            case PaymentType.Cash:
                            case PaymentType.Kogite:
                            case PaymentType.Tegata:
                                context.Item.Value = entity.KaisyuHohoText;
                                break;
                            default:
                                context.Item.Value = null;
                                break;
                        }
                    }
                    #endregion
                }
            }
        }
        #endregion


        #region 項目出力処理(Print固有)        
        /// <summary>項目印刷中処理(Print固有)
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Print-only detail formatting, which lines up the second name line under the first by
            // padding to a fixed width.
            base.OnBeginItemPrint(context);

            // 項目名がある場合のみ処理
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Detail)
                {
                    var header = (List<BEH5400Condition>)context.Header;
                    H5400OutputEntity entity = context.Record as H5400OutputEntity;

                    // 回収先区分+取引先コード桁数+空白2文字 分だけ第2明細行を字下げする
                    int indent = header[0].TorihikisakiDisplayDigits + header[0].SysInfo.TokuisakiKeta + 2;

                    #region 明細
                    
                    if (context.Item.Name == "KaisyuYoteibi")
                    {
                        // The first record on a page always shows its collection date, so a date
                        // never goes missing after a page break.
                        if (context.PageFirstRecord)
                            return;
                        H5400OutputEntity prev = context.PeekPreviousRecord() as H5400OutputEntity;
                        // The date is suppressed when the previous record has the same date and is
                        // a detail row (1) or a breakdown row (2); a total row before it lets the
                        // date print again.
                        if (prev != null && prev.KaisyuYoteibi == entity.KaisyuYoteibi
                            && (prev.DataKubun == BEH5400.DataKubunType.DataKubun1 || prev.DataKubun == BEH5400.DataKubunType.DataKubun2))
                        {
                            context.Item.Value = null;
                        }
                    }
                    else if (context.Item.Name == "TokuisakiCodeMei")
                    {
                        // The first name is cut to TorihikisakiDisplayDigits characters, combined
                        // with the code, stripped of trailing spaces and then padded right to the
                        // indent width.
                        var tokuisakiMei1 = StringTool.GetStartSubString(entity.TokuisakiMei1, header[0].TorihikisakiDisplayDigits);
                        context.Item.Value = StringTool.PadRightSpace(KomokuEdit.EditCode(KomokuID.SeikyuSakiAll, header[0].SysInfo, entity.TokuisakiCode, tokuisakiMei1).TrimEnd(), indent);                        
                    }
                    else if (context.Item.Name == "TokuisakiMei2")
                    {
                        // An empty second name, including one cleared in OnBeforeRecordOutput,
                        // leaves the item's value untouched.
                        if (string.IsNullOrEmpty(entity.TokuisakiMei2))
                            return;

                        // The name is shortened by 4 because a 4-space offset is added to the
                        // prefix; with Keta 6 and digits 20, 12 spaces plus at most 16 characters
                        // fill exactly the 28-character indent.
                        var tokuisakiMei2 = StringTool.GetStartSubString(entity.TokuisakiMei2, header[0].TorihikisakiDisplayDigits - 4);// 行クリア対応、取引先区分の印刷字数によっては、名称が印刷されない事がある                        
                        context.Item.Value = StringTool.PadRightSpace(new string(' ', header[0].SysInfo.TokuisakiKeta + 2 + 4) + tokuisakiMei2, indent);//第２明細行(「「取引先区分」事業部名」)以下はすべて、「取引先区分」の位置で印刷する
                    }
                    else if (context.Item.Name == "ZeiUchiwakeCaption")
                    {
                        // A zero rate prints as 非課税; any other rate is formatted from the rate,
                        // the tax kind and the system's reduced-rate mark.
                        context.Item.Value = entity.ZeiRitsu == 0 ? "非課税"
                                  : KomokuEdit.EditZeiSyubetsu(entity.ZeiRitsu, entity.ZeiSyubetsu, header[0].SysInfo.KeigenZeiritsuMark);
                    }

                    #endregion
                }

            }
        }
        #endregion
        #region 項目出力処理(Excel固有)
        /// <summary>項目印刷前処理(Excel固有)
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // Excel-only detail handling, which writes raw numbers and labels into cells; the
            // breakdown columns are handled afterwards.
            base.OnBeginItemExcel(context);

            // 項目名がある場合のみ処理
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Detail)
                {
                    var header = (List<BEH5400Condition>)context.Header;
                    H5400OutputEntity entity = context.Record as H5400OutputEntity;

                    #region 明細

                    if (context.Item.Name == "KaisyuYoteibi")
                        {
                            // The collection date and, below, the data kind are written as int
                            // values so the cells hold numbers.
                            context.Item.Value = (int)entity.KaisyuYoteibi;
                        }
                        else if (context.Item.Name == "DataKubun")
                        {
                            context.Item.Value = (int)entity.DataKubun;
                        }
                    else if (context.Item.Name == "TokuisakiMei1")
                    {
                        // Total rows get a bracketed label in the name column: DataKubun 3 a fixed
                        // day-total label, 5 and 7 the Key2 or Key1 category name, and 9 a fixed
                        // period-total label; other kinds keep the bound value.
                        if (entity.DataKubun == BEH5400.DataKubunType.DataKubun3)
                        {
                            context.Item.Value = "【回収予定日計】";
                        }
                        if (entity.DataKubun == BEH5400.DataKubunType.DataKubun5)
                        {
                            var komokuName = KomokuEdit.EditBunruiId(header[0].Key2, header[0].SysInfo, true);
                            context.Item.Value = "【" + komokuName + "計】";
                        }
                        if (entity.DataKubun == BEH5400.DataKubunType.DataKubun7)
                        {
                            var komokuName = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true);
                            context.Item.Value = "【" + komokuName + "計】";
                        }
                        else if (entity.DataKubun == BEH5400.DataKubunType.DataKubun9)
                        {
                            context.Item.Value = "【期 間  合 計】";
                        }
                    }
                    else if (context.Item.Name == "Genkin")
                    {
                        // Only a detail row (DataKubun1) with no amount for this payment kind is
                        // blanked; total rows and rows that have an amount keep their bound value.
                        if (entity.DataKubun != BEH5400.DataKubunType.DataKubun1 || entity.GenkinKingaku.HasValue)
                            return;
                        context.Item.Value = null;
                    }
                    else if (context.Item.Name == "Kogite")
                    {
                        if (entity.DataKubun != BEH5400.DataKubunType.DataKubun1 || entity.KogiteKingaku.HasValue)
                            return;
                        context.Item.Value = null;
                    }
                    else if (context.Item.Name == "Furikomi")
                    {
                        if (entity.DataKubun != BEH5400.DataKubunType.DataKubun1 || entity.FurikomiKingaku.HasValue)
                            return;
                        context.Item.Value = null;
                    }
                    else if (context.Item.Name == "Tegata")
                    {
                        if (entity.DataKubun != BEH5400.DataKubunType.DataKubun1 || entity.TegataKingaku.HasValue)
                            return;
                        context.Item.Value = null;
                    }
                    else if (context.Item.Name == "Sosai")
                    {
                        if (entity.DataKubun != BEH5400.DataKubunType.DataKubun1 || entity.SosaiKingaku.HasValue)
                            return;
                        context.Item.Value = null;
                    }
                    else if (context.Item.Name == "Densai")
                    {
                        if (entity.DataKubun != BEH5400.DataKubunType.DataKubun1 || entity.DensaiKingaku.HasValue)
                            return;
                        context.Item.Value = null;
                    }
                    else if (context.Item.Name == "SeikyuKikanTo")
                    {
                        // The end of the billing period is written as an int.
                        context.Item.Value = (int)entity.SeikyuKikanTo;
                    }

                    #endregion

                }

            }

            // The breakdown columns run for every item, unnamed ones included; an empty name can
            // never equal a formatted template, so such items simply match nothing.
            OnBeginItemExcelUchiwake(context);
        }

        /// <summary>項目印刷前処理(Excel固有)(税率・回収額内訳用)
        /// </summary>
        /// <param name="context">コンテキスト</param>
        private void OnBeginItemExcelUchiwake(DocumentContext context)
        {
            // Runs only when the header asks for the tax-rate breakdown.
            var header = (List<BEH5400Condition>)context.Header;
            if (header == null || header[0] == null || header[0].IsZeiritsuUchiwake == false)
                return;

            // idx is the 1-based position of the current rate in UsingZeiritsuList; it is raised
            // at the end of each pass, so the nth rate is paired with suffix n.
            var idx = 1;
            switch (context.Item.OutputClass)
            {
                case OutputClass.Header:

                    #region 見出し

                    // Each pass checks every numbered template for the current idx and stops at
                    // the first match; with two rates, "KaisyuYoteigakuCaption2" matches on the
                    // second pass and becomes "回収予定額2". Suffixes above the list count match
                    // nothing and are left unchanged.
                    foreach (var zeiritsu in this.UsingZeiritsuList)
                    {
                        if (context.Item.Name == string.Format(ItemNames.ZeiritsuCaption, idx))
                        {
                            context.Item.Value = string.Format(TitleCaption.Zeiritsu, idx);
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.KeigenZeiritsuMarkCaption, idx))
                        {
                            context.Item.Value = string.Format(TitleCaption.KeigenZeiritsuMark, idx);
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.KaisyuYoteigakuCaption, idx))
                        {
                            context.Item.Value = string.Format(TitleCaption.KaisyuYoteigaku, idx);
                            break;
                        }
                        // 回収種別名(ColumnHeaderAtEveryPage が True)
                        if (context.Item.Name == string.Format(ItemNames.GenkinCaption, idx))
                        {
                            // Payment-kind captions in breakdown mode are the system display name
                            // followed by the column number, for example the cash name followed by
                            // "1".
                            context.Item.Value = header[0].SysInfo.NyukinSyubetsuGenkinMei + idx;
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.KogiteCaption, idx))
                        {
                            context.Item.Value = header[0].SysInfo.NyukinSyubetsuKogiteMei + idx;
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.FurikomiCaption, idx))
                        {
                            context.Item.Value = header[0].SysInfo.NyukinSyubetsuFurikomiMei + idx;
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.TegataCaption, idx))
                        {
                            context.Item.Value = header[0].SysInfo.NyukinSyubetsuTegataMei + idx;
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.SosaiCaption, idx))
                        {
                            context.Item.Value = header[0].SysInfo.NyukinSyubetsuSosaiMei + idx;
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.DensaiCaption, idx))
                        {
                            context.Item.Value = header[0].SysInfo.NyukinSyubetsuDensaiMei + idx;
                            break;
                        }
                        idx++;
                    }
                    break;

                #endregion

                case OutputClass.Detail:

                    #region 明細

                    // For each rate in the shared list, the record's own breakdown line with the
                    // same rate and tax kind is looked up, so the columns keep the same order on
                    // every row.
                    var entity = context.Record as H5400OutputEntity;
                    foreach (var zeiritsu in this.UsingZeiritsuList)
                    {
                        // uwk is null when this record has no breakdown line for that rate and
                        // kind.
                        var uwk = entity.UchiwakeList.Find(item => item.ZeiRitsu == zeiritsu.Item1 && item.ZeiSyubetsu == zeiritsu.Item2);

                        if (context.Item.Name == string.Format(ItemNames.Zeiritsu, idx))
                        {
                            // With no matching breakdown line, the rate from the shared list is
                            // written, so the rate column stays filled on every row.
                            if (uwk == null)
                                context.Item.Value = zeiritsu.Item1;
                            else
                                context.Item.Value = uwk.ZeiRitsu;
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.KeigenZeiritsuMark, idx))
                        {
                            if (uwk == null)
                                context.Item.Value = zeiritsu.Item2 == TaxKind.Keigen ? header[0].SysInfo.KeigenZeiritsuMark : string.Empty;
                            else
                                context.Item.Value = uwk.ZeiSyubetsu == TaxKind.Keigen ? header[0].SysInfo.KeigenZeiritsuMark : string.Empty;
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.KaisyuYoteigaku, idx))
                        {
                            // A missing breakdown line shows a scheduled amount of 0 rather than
                            // an empty cell; when a line is present, a negative amount turns on
                            // the minus color.
                            if (uwk == null)
                                context.Item.Value = 0M;
                            else
                            {
                                context.Item.Value = uwk.KaisyuYoteigaku;
                                context.Item.UseMinusColor = uwk.KaisyuYoteigaku < 0;
                            }
                            break;
                        }
                        // 回収種別
                        if (context.Item.Name == string.Format(ItemNames.Genkin, idx))
                        {
                            // Because && binds tighter than ||, the cell is null when there is no
                            // breakdown line, or when a detail row lacks this amount; a total row
                            // such as DataKubun3 with a null amount shows 0 instead.
                            if ((uwk == null) || (entity.DataKubun == BEH5400.DataKubunType.DataKubun1) && (uwk.GenkinKingaku == null))
                                context.Item.Value = null;
                            else
                            {
                                context.Item.Value = uwk.GenkinKingaku ?? 0;
                                // A null amount compares as false against 0, so the minus color is
                                // off for it.
                                context.Item.UseMinusColor = uwk.GenkinKingaku < 0;
                            }
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.Kogite, idx))
                        {
                            if ((uwk == null) || (entity.DataKubun == BEH5400.DataKubunType.DataKubun1) && (uwk.KogiteKingaku == null))
                                context.Item.Value = null;
                            else
                            {
                                context.Item.Value = uwk.KogiteKingaku ?? 0;
                                context.Item.UseMinusColor = uwk.KogiteKingaku < 0;
                            }
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.Furikomi, idx))
                        {
                            if ((uwk == null) || (entity.DataKubun == BEH5400.DataKubunType.DataKubun1) && (uwk.FurikomiKingaku == null))
                                context.Item.Value = null;
                            else
                            {
                                context.Item.Value = uwk.FurikomiKingaku ?? 0;
                                context.Item.UseMinusColor = uwk.FurikomiKingaku < 0;
                            }
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.Tegata, idx))
                        {
                            if ((uwk == null) || (entity.DataKubun == BEH5400.DataKubunType.DataKubun1) && (uwk.TegataKingaku == null))
                                context.Item.Value = null;
                            else
                            {
                                context.Item.Value = uwk.TegataKingaku ?? 0;
                                context.Item.UseMinusColor = uwk.TegataKingaku < 0;
                            }
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.Sosai, idx))
                        {
                            if ((uwk == null) || (entity.DataKubun == BEH5400.DataKubunType.DataKubun1) && (uwk.SosaiKingaku == null))
                                context.Item.Value = null;
                            else
                            {
                                context.Item.Value = uwk.SosaiKingaku ?? 0;
                                context.Item.UseMinusColor = uwk.SosaiKingaku < 0;
                            }
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.Densai, idx))
                        {
                            if ((uwk == null) || (entity.DataKubun == BEH5400.DataKubunType.DataKubun1) && (uwk.DensaiKingaku == null))
                                context.Item.Value = null;
                            else
                            {
                                context.Item.Value = uwk.DensaiKingaku ?? 0;
                                context.Item.UseMinusColor = uwk.DensaiKingaku < 0;
                            }
                            break;
                        }
                        idx++;
                    }
                    break;

                #endregion
                default:
                    break;
            }
        }
        #endregion

        #region レコード出力終了後(当ドキュメントの隠し仕様)
        /// <summary>レコード出力終了直後処理
        /// </summary>
        /// <param name="context">コンテキスト</param>
        protected override void OnEndRecordOutput(DocumentContext context)
        {
            // Resetting first means the flag only ever reflects the record that has just been
            // output.
            this.IsInserted = false;

            var header = context.Header as List<BEH5400Condition>;
            if (header[0].IsZeiritsuUchiwake == false || context.OutputType == OutputType.Excel)
            {
                // 税額内訳行挿入：不要
                return;
            }

            H5400OutputEntity entity = context.Record as H5400OutputEntity;
            if (entity == null)
                    return;

            // Blank rows, Key2 heading rows and end-line rows never receive an inserted second
            // row.
            if (entity.RowType == "RowBlank" || entity.RowType == RowType.RowKey2 || entity.RowType == RowType.RowEndLine)
                return;

            // A ruled detail row with no breakdown lines is followed by an inserted RowMei2 row
            // that carries its DataKubun and second name, so the second name line prints on a row
            // of its own.
            if (context.RowType == RowType.RowDefaultLine1)
            {
                if (entity.UchiwakeList == null || entity.UchiwakeList.Any() == false)
                {
                    // The inserted entity wraps a new, empty BEH5400 and copies over only the
                    // fields it needs to show.
                    var entity2 = new H5400OutputEntity(new BEH5400());
                    entity2.DataKubun = entity.DataKubun;
                    entity2.TokuisakiMei2 = entity.TokuisakiMei2;
                    entity2.RowType = RowType.RowMei2;
                    this.IsInserted = true;
                    this.InsertRow(entity2);
                }
            }

            // Ruled total rows with no breakdown lines get an inserted RowMei2 row without a name,
            // which fills the second line of the total.
            if (context.RowType == RowType.RowKaisyuYoteibiTotalLine1 || context.RowType == RowType.RowKey2TotalLine1
                || context.RowType == RowType.RowKey1TotalLine1 || context.RowType == RowType.RowKikanTotalLine1)
            {
                if (entity.UchiwakeList == null || entity.UchiwakeList.Any() == false)
                {
                    // 内訳行作成
                    var entity2 = new H5400OutputEntity(new BEH5400());
                    entity2.DataKubun = entity.DataKubun;
                    entity2.RowType = RowType.RowMei2;    // 空見出し用
                    this.IsInserted = true;
                    this.InsertRow(entity2);
                }
            }
        }
        #endregion

        /// <summary>改頁判定
        /// <para>印刷行数が足りなかった時に改頁処理を行う言語毎の判定処理</para>
        /// </summary>
        /// <param name="context">コンテキスト</param>
        /// <returns>改頁するならTrue、そうでなければFalse</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output is never split into pages by this rule.
            if (context.OutputType == OutputType.Excel)
                return false;

            var entity = context.Record as H5400OutputEntity;
            // The decision looks ahead one record; when there is no current or next record, the
            // method returns false.
            var nextEntity = context.PeekNextRecord() as H5400OutputEntity;
            var header = context.Header as List<BEH5400Condition>;

            if (entity != null && nextEntity != null)
            {
                // 空き行の後、またはキー1計の後にキー1計(税内訳)・期間計以外が続く時は改頁する
                if (entity.RowType == RowType.RowEndLine
                    || (entity.DataKubun == BEH5400.DataKubunType.DataKubun7 || entity.DataKubun == BEH5400.DataKubunType.DataKubun8)
                        && (nextEntity.DataKubun != BEH5400.DataKubunType.DataKubun8 && nextEntity.DataKubun != BEH5400.DataKubunType.DataKubun9))
                {
                    return true;
                }
                // 後行が内訳なしの明細行・計行で、残り行数が2行未満の時に改頁する
                if (header[0].IsZeiritsuUchiwake
                    && (nextEntity.UchiwakeList == null || nextEntity.UchiwakeList.Any() == false)
                    && (nextEntity.DataKubun == BEH5400.DataKubunType.DataKubun1
                    || nextEntity.DataKubun == BEH5400.DataKubunType.DataKubun3
                    || nextEntity.DataKubun == BEH5400.DataKubunType.DataKubun5
                    || nextEntity.DataKubun == BEH5400.DataKubunType.DataKubun7
                    || nextEntity.DataKubun == BEH5400.DataKubunType.DataKubun9))
                {
                    if (context.IsPrintAbleRowCount(RowType.RowDefaultLine1) < 2)
                        return true;
                }
                // 内訳用処理
                if (header[0].IsZeiritsuUchiwake
                    && nextEntity.UchiwakeList != null && nextEntity.UchiwakeList.Count + 1 > context.IsPrintAbleRowCount(RowType.RowDefaultLine1))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>エクセル時のキーコードのキャプション文字列を設定する
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="sysInfo">共通情報</param>
        /// <returns>キーコードのキャプション文字列</returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // A department group has fixed Excel captions; any other key uses its name from the
            // system info with "コード" or, below, "名" appended.
            if (key == KomokuID.BumonGroup)
            {
                return "部門グループコード";
            }
            else
            {
                return sysInfo.GetName(key) + "コード";
            }
        }
        /// <summary>
        /// エクセル時のキー名称のキャプション文字列を設定する
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="sysInfo">共通情報</param>
        /// <returns>キー名称のキャプション文字列</returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            if (key == KomokuID.BumonGroup)
            {
                return "部門グループ名";
            }
            else
            {
                return sysInfo.GetName(key) + "名";

            }
        }
    }
}
