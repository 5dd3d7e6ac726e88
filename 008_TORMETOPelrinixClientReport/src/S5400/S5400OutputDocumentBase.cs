/*
 * Adapts a shared report output document to a payment-schedule report, so that one record stream
 * can be rendered as a paged print layout or as an Excel sheet. The framework calls the overrides
 * per page, per record and per item. SetRowType maps each record's DataKubun to a layout row name.
 * The OnBeginItem hooks fill or blank item values for the chosen output. On the print path,
 * OnBeforeRecordOutput, OnEndRecordOutput and NeedToNextPage keep the per-tax-rate breakdown rows
 * next to their parent row. Most hooks read the report conditions from the first element of the
 * header list, and the Excel breakdown columns follow the order of UsingZeiritsuList.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.S5400
{
    /// <summary>
    /// The generic argument makes BES5400Condition the condition type, and the hooks expect
    /// context.Header to be a List&lt;BES5400Condition&gt; whose element 0 holds the active
    /// settings (display type, keys, breakdown flag, SysInfo).
    /// </summary>
    class S5400OutputDocumentBase : PelrinixReportOutputDocumentBase<BES5400Condition>
    {
        public S5400OutputDocumentBase()
            : base() 
        {
        }

        /// <summary>
        /// Each tuple pairs a tax rate with its tax kind, and its 1-based position becomes the
        /// numeric suffix of the Excel breakdown item names, so the second entry feeds items such
        /// as "Zeiritsu2" and "Genkin2". OnBeginItemExcelUchiwake enumerates it for every Excel
        /// item while the breakdown option is on, so it has to be assigned before Excel rendering
        /// starts.
        /// </summary>
        public List<System.Tuple<decimal, TaxKind>> UsingZeiritsuList { get; set; }

        /// <summary>
        /// Only Excel output is affected here: the sheet name is picked from the amount display
        /// type, and print pages get only the base behaviour.
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            base.OnBeginPage(context);

            List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
            S5400OutputEntity entity = context.Record as S5400OutputEntity;

            if (context.OutputType == OutputType.Excel)
            {
                // Syubetsu selects the per-payment-kind sheet title, and every other display type
                // falls through to the same-column title.
                if (headerList[0].KingakuDisplayType == PaymentsDisplayType.Syubetsu)
                {
                    context.SheetName = "支払予定表(種別毎表示)";
                }
                else
                {
                    context.SheetName = "支払予定表(同列表示)";
                }
            }
        }

        /// <summary>
        /// On print output with the breakdown option on, this blanks the second name line of a
        /// breakdown row that directly follows another breakdown row. Because it changes the entity
        /// itself, the "ShiharaisakiMei2" case in OnBeginItemPrint later finds an empty string and
        /// leaves that item alone.
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // Excel rows carry the breakdown in numbered columns instead of extra rows, so the
            // name stays on every Excel row.
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }

            List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;

            // Without the breakdown option no RowDefaultZeiUchiwake rows are laid out in sequence,
            // so there is nothing to clear.
            if (!headerList[0].IsZeiritsuUchiwake)
            {
                return;
            }

            S5400OutputEntity entity = context.Record as S5400OutputEntity;
            if (entity == null)
            {
                return;
            }

            S5400OutputEntity prevEntity = context.PeekPreviousRecord() as S5400OutputEntity;
            // Both rows must be breakdown rows: the first breakdown row after its parent keeps its
            // name line, and only later consecutive ones are blanked.
            if (entity.RowType == RowType.RowDefaultZeiUchiwake && prevEntity.RowType == RowType.RowDefaultZeiUchiwake)
            {

                // 1行目が内訳の場合、ROW_MEI2はいらない
                // ただしCSVはしない
                entity.ShiharaisakiMei2 = string.Empty;
            }
        }

        /// <summary>
        /// Turns the record's DataKubun into the name of the layout row it is drawn with; the
        /// RowType constants at the end of the class list the names. Detail records are the only
        /// kind that depends on output type and options. For example, a Detail record with the
        /// breakdown option on gets RowDefaultLine1 in a PDF run and RowDefault in an Excel run.
        /// Every other listed kind maps one-to-one to its matching row name.
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
            S5400OutputEntity entity = context.Record as S5400OutputEntity;

            // A DataKubun value missing from this switch leaves entity.RowType as it already was.
            switch (entity.DataKubun)
            {
                case BES5400.DataKubunType.ShiharaiYoteibi:  // 支払予定日
                    entity.RowType = RowType.RowKey2;
                    break;
                case BES5400.DataKubunType.Detail:
                    // RowDefaultLine1 is the first line of a detail that breakdown rows or an
                    // inserted RowMei2 row follow (see OnEndRecordOutput), and Excel never uses
                    // that split.
                    if (headerList[0].IsZeiritsuUchiwake && context.OutputType != OutputType.Excel)
                    {
                        entity.RowType = RowType.RowDefaultLine1;
                    }
                    else
                    {
                        entity.RowType = RowType.RowDefault;
                    }
                    break;
                case BES5400.DataKubunType.ZeiUchiwake:
                    entity.RowType = RowType.RowDefaultZeiUchiwake;
                    break;
                case BES5400.DataKubunType.ShiharaiYoteibiTotal:
                    entity.RowType = RowType.RowShiharaiYoteibiTotal;
                    break;
                case BES5400.DataKubunType.ShiharaiYoteibiTotalZeiUchiwake:
                    entity.RowType = RowType.RowShiharaiYoteibiTotalZeiUchiwake;
                    break;
                case BES5400.DataKubunType.Key2Total:
                    entity.RowType = RowType.RowKey2Total;
                    break;
                case BES5400.DataKubunType.Key2TotalZeiUchiwake:
                    entity.RowType = RowType.RowKey2TotalZeiUchiwake;
                    break;
                case BES5400.DataKubunType.Key1Total:
                    entity.RowType = RowType.RowKey1Total;
                    break;
                case BES5400.DataKubunType.Key1TotalZeiUchiwake:
                    entity.RowType = RowType.RowKey1TotalZeiUchiwake;
                    break;
                case BES5400.DataKubunType.KikanTotal:
                    entity.RowType = RowType.RowKikanTotal;
                    break;
                case BES5400.DataKubunType.KikanTotalZeiUchiwake:
                    entity.RowType = RowType.RowKikanTotalZeiUchiwake;
                    break;
            }

        }

        #region タイトルCaptionの名称一覧

        /// <summary>
        /// ItemNames
        /// </summary>
        private class ItemNames
        {
            /// <summary>
            /// Each template takes the 1-based position in UsingZeiritsuList through string.Format,
            /// so index 3 gives "GenkinCaption3". The names ending in Caption are matched against
            /// FixedString header items, and the rest are matched against FieldValue items.
            /// </summary>
            public const string ZeiritsuCaption = "ZeiritsuCaption{0}";
            public const string KeigenZeiritsuMarkCaption = "KeigenZeiritsuMarkCaption{0}";
            public const string ShiharaiYoteigakuCaption = "ShiharaiYoteigakuCaption{0}";
            public const string GenkinCaption = "GenkinCaption{0}";
            public const string KogiteCaption = "KogiteCaption{0}";
            public const string FurikomiCaption = "FurikomiCaption{0}";
            public const string TegataCaption = "TegataCaption{0}";
            public const string SosaiCaption = "SosaiCaption{0}";
            public const string DensaiCaption = "DensaiCaption{0}";
            public const string Zeiritsu = "Zeiritsu{0}";
            public const string KeigenZeiritsuMark = "KeigenZeiritsuMark{0}";
            public const string ShiharaiYoteigaku = "ShiharaiYoteigaku{0}";
            public const string Genkin = "Genkin{0}";
            public const string Kogite = "Kogite{0}";
            public const string Furikomi = "Furikomi{0}";   
            public const string Tegata = "Tegata{0}";
            public const string Sosai = "Sosai{0}";
            public const string Densai = "Densai{0}";
        }

        /// <summary>
        /// TitleCaption
        /// </summary>
        private class TitleCaption
        {
            /// <summary>
            /// Header text for the numbered rate columns, formatted with the same index as the item
            /// name, so "ZeiritsuCaption2" receives the rate title followed by 2.
            /// </summary>
            public const string Zeiritsu = "税率{0}";
            public const string KeigenZeiritsuMark = "軽減税率マーク{0}";
            public const string ShiharaiYoteigaku = "支払予定額{0}";
        }

        #endregion

        /// <summary>
        /// Resolves item values that are computed the same way in both output types. Fixed strings
        /// build the first-key heading, the period heading and the payment-kind captions from the
        /// conditions. Field values blank the outstanding balance and the payment method when they
        /// do not apply to the record.
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.FixedString)
                {
                    // The heading is the classification label, a full-width colon, then the
                    // formatted code and name of the record's first key.
                    if (context.Item.Name == "Key1Title")
                    {
                        List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;

                        // With no first key configured, the item keeps whatever value the layout
                        // or the base class gave it.
                        if (headerList[0].Key1 == KomokuID.None)
                        {
                            return;
                        }

                        S5400OutputEntity entity = context.Record as S5400OutputEntity;

                        string strBunruiId = KomokuEdit.EditBunruiId(headerList[0].Key1, headerList[0].SysInfo, true);

                        // Department keys are formatted as a department group code padded to the
                        // configured BumonKeta digits, and every other key goes through the
                        // generic EditCode formatter with an empty fifth argument.
                        if ((int)headerList[0].Key1 == (int)KomokuID.Bumon)
                        {
                            context.Item.Value = strBunruiId + "：" + KomokuEdit.EditFormBumonGroupCode(headerList[0].SysInfo.BumonKeta, entity.Key1Code, entity.Key1Mei1);
                        }
                        else
                        {
                            context.Item.Value = strBunruiId + "：" + KomokuEdit.EditCode(headerList[0].Key1, headerList[0].SysInfo, entity.Key1Code, entity.Key1Mei1, string.Empty);
                        }
                    }
                    else if (context.Item.Name == "TitleOther")
                    {
                        List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
                        // The date range is rendered with the system's era setting (Nengo) from
                        // CalcDateFrom to CalcDateTo.
                        context.Item.Value = KomokuEdit.EditDateFromTo(headerList[0].SysInfo.Nengo
                              , headerList[0].CalcDateFrom, headerList[0].CalcDateTo);
                    }
                    else if(context.Item.Name == "GenkinCaption")
                    {
                        List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
                        // The payment-kind column captions come from names stored in SysInfo, so
                        // they follow the system settings instead of fixed text.
                        context.Item.Value = headerList[0].SysInfo.ShiharaiSyubetsuGenkinMei;
                    }
                    else if (context.Item.Name == "KogiteCaption")
                    {
                        List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
                        context.Item.Value = headerList[0].SysInfo.ShiharaiSyubetsuKogiteMei;
                    }
                    else if (context.Item.Name == "FurikomiCaption")
                    {
                        List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
                        context.Item.Value = headerList[0].SysInfo.ShiharaiSyubetsuFurikomiMei;
                    }
                    else if (context.Item.Name == "TegataCaption")
                    {
                        List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
                        context.Item.Value = headerList[0].SysInfo.ShiharaiSyubetsuTegataMei;
                    }
                    else if (context.Item.Name == "SosaiCaption")
                    {
                        List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
                        context.Item.Value = headerList[0].SysInfo.ShiharaiSyubetsuSosaiMei;
                    }
                    else if (context.Item.Name == "DensaiCaption")
                    {
                        List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
                        context.Item.Value = headerList[0].SysInfo.ShiharaiSyubetsuDensaiMei;
                    }

                }
                else if (context.Item.OutputClass == OutputClass.FieldValue)
                {
                    BESysInfo sysInfo = context.Header as BESysInfo;
                    S5400OutputEntity entity = context.Record as S5400OutputEntity;

                    if(context.Item.Name == "MibaraiZandaka")
                    {   
                        // The balance is shown only when both period bounds equal their "New"
                        // counterparts. For example, a From that equals FromNew but a To that
                        // differs from ToNew sets the value to null.
                        if(!(entity.SeisanKikanFrom == entity.SeisanKikanFromNew && entity.SeisanKikanTo == entity.SeisanKikanToNew))
                        {
                            context.Item.Value = null;
                        }
                    }
                    else if (context.Item.Name == "ShiharaiSyubetsu")
                    {
                        context.Item.Value = entity.ShiharaiSyubetsuText;
                    } 
                    else if (context.Item.Name == "ShiharaiHoho")
                    {
                        PaymentType pt = entity.ShiharaiSyubetsu;

                        // Only cash, check and transfer payments show a payment method; any other
                        // payment kind gets a null value.
                        if (pt == PaymentType.Genkin || pt == PaymentType.Kogite
                            || pt == PaymentType.Furikomi)
                        {
                            context.Item.Value = entity.ShiharaiHohoText;
                        }
                        else 
                        {
                            context.Item.Value = null;
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Formats print-only field values: it suppresses repeated dates and lays out the payee
        /// code, name and second name line in one fixed-width column, and it labels breakdown rows
        /// with their tax rate.
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.FixedString)
                {
                }
                else if (context.Item.OutputClass == OutputClass.FieldValue)
                {

                    List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
                    S5400OutputEntity entity = context.Record as S5400OutputEntity;

                    // Column width for the payee items. With TorihikisakiDisplayDigits 20 and
                    // ShireKeta 6 this gives 20 + 6 + 2 = 28.
                    int fieldWidth = headerList[0].TorihikisakiDisplayDigits + headerList[0].SysInfo.ShireKeta + 2;

                    switch (context.Item.Name)
                    {
                        case "ShiharaiYoteibi":
                            // The first record on a page always prints its date. Later records
                            // blank it when the previous record has the same date and is a detail
                            // or breakdown row, so a date is printed once per run of lines; a
                            // total row in between makes it print again.
                            if (!context.PageFirstRecord)
                            {
                                S5400OutputEntity prevEntity = context.PeekPreviousRecord() as S5400OutputEntity;
                                if (prevEntity != null)
                                {
                                    if (prevEntity.ShiharaiYoteibi == entity.ShiharaiYoteibi && (prevEntity.DataKubun == BES5400.DataKubunType.Detail || prevEntity.DataKubun == BES5400.DataKubunType.ZeiUchiwake))
                                    {
                                        context.Item.Value = null;
                                    }
                                }
                            }
                            break;

                        case "ShiharaisakiCodeMei":

                            // The name is cut to the display-digit limit before EditCode joins it
                            // with the code, and the result is trimmed and right-padded to
                            // fieldWidth so that every row fills the same width.
                            string meisaiMei1 = StringTool.GetStartSubString(entity.ShiharaisakiMei1, headerList[0].TorihikisakiDisplayDigits);
                            context.Item.Value = StringTool.PadRightSpace(KomokuEdit.EditCode(KomokuID.Meisai, headerList[0].SysInfo, entity.ShiharaisakiCode, meisaiMei1).TrimEnd(), fieldWidth);

                            break;
                        case "ShiharaisakiMei2":
                            // An empty second name, for example one cleared by
                            // OnBeforeRecordOutput, leaves the item's value untouched.
                            if (string.IsNullOrEmpty(entity.ShiharaisakiMei2))
                            {
                                break;
                            }

                            // The second name is indented past the code area and shortened by the
                            // same 4 characters added to the indent. With digits 20 and ShireKeta
                            // 6 the name is cut to 16 and indented by 12, which totals the 28 of
                            // fieldWidth.
                            string meisaiMei2 = StringTool.GetStartSubString(entity.ShiharaisakiMei2, headerList[0].TorihikisakiDisplayDigits - 4);
                            context.Item.Value = StringTool.PadRightSpace(new string(' ', headerList[0].SysInfo.ShireKeta + 2 + 4) + meisaiMei2, fieldWidth);
                            break;
                        case "ZeiUchiwakeCaption":

                            // A rate of exactly zero prints the fixed non-taxable label. Any other
                            // rate is formatted from the rate, the tax kind and the system's
                            // reduced-rate mark.
                            context.Item.Value = (entity.ZeiRitsu == 0.0m) ? "非課税" : KomokuEdit.EditZeiSyubetsu(entity.ZeiRitsu, entity.ZeiSyubetsu, headerList[0].SysInfo.KeigenZeiritsuMark);
                            break;

                    }

                }
            }
        }

        /// <summary>
        /// Fills Excel cell values. Dates, the data kind and the period end are cast to int so
        /// cells receive numbers. Total rows get bracketed labels in the name column, and missing
        /// detail amounts are blanked. The numbered breakdown columns are then handled by
        /// OnBeginItemExcelUchiwake.
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.FixedString)
                {
                }
                else if (context.Item.OutputClass == OutputClass.FieldValue)
                {
                    List<BES5400Condition> headerList = context.Header as List<BES5400Condition>;
                    S5400OutputEntity entity = context.Record as S5400OutputEntity;

                    switch (context.Item.Name)
                    {
                        case "ShiharaiYoteibi":
                            context.Item.Value = (int)entity.ShiharaiYoteibi;
                            break;

                        case "DataKubun":
                            context.Item.Value = (int)entity.DataKubun;
                            break;

                        case "ShiharaisakiMei1":

                            // This first check stands outside the following else-if chain. A
                            // payment-date total keeps its label because it matches none of the
                            // later branches, while a Detail row keeps its bound name.
                            if (entity.DataKubun == BES5400.DataKubunType.ShiharaiYoteibiTotal)
                            {
                                context.Item.Value = "【支払予定日計】";
                            }

                            if (entity.DataKubun == BES5400.DataKubunType.Key2Total)
                            {
                                // The label is built from the classification name of the second
                                // key, so it changes with the key chosen in the conditions; the
                                // first-key total below is built the same way.
                                string key2Text = KomokuEdit.EditBunruiId(headerList[0].Key2, headerList[0].SysInfo, true);
                                context.Item.Value = "【" + key2Text + "計】";
                            }
                            else if (entity.DataKubun == BES5400.DataKubunType.Key1Total)
                            {
                                string key1Text = KomokuEdit.EditBunruiId(headerList[0].Key1, headerList[0].SysInfo, true);
                                context.Item.Value = "【" + key1Text + "計】";
                            }
                            else if (entity.DataKubun == BES5400.DataKubunType.KikanTotal)
                            {
                                context.Item.Value = "【期 間  合 計】";
                            }

                            break;
                        case "Genkin":
                            // Only Detail rows blank a missing amount. A total row keeps its bound
                            // value even when the nullable amount has no value.
                            if (entity.DataKubun == BES5400.DataKubunType.Detail && !entity.GenkinKingaku.HasValue)
                            {
                                context.Item.Value = null;
                            }
                            break;
                        case "Kogite":
                            if (entity.DataKubun == BES5400.DataKubunType.Detail && !entity.KogiteKingaku.HasValue)
                            {
                                context.Item.Value = null;
                            }
                            break;
                        case "Furikomi":
                            if (entity.DataKubun == BES5400.DataKubunType.Detail && !entity.FurikomiKingaku.HasValue)
                            {
                                context.Item.Value = null;
                            }
                            break;
                        case "Tegata":
                            if (entity.DataKubun == BES5400.DataKubunType.Detail && !entity.TegataKingaku.HasValue)
                            {
                                context.Item.Value = null;
                            }
                            break;
                        case "Sosai":
                            if (entity.DataKubun == BES5400.DataKubunType.Detail && !entity.SosaiKingaku.HasValue)
                            {
                                context.Item.Value = null;
                            }
                            break;
                        case "Densai":
                            if (entity.DataKubun == BES5400.DataKubunType.Detail && !entity.DensaiKingaku.HasValue)
                            {
                                context.Item.Value = null;
                            }
                            break;
                        case "SeisanKikanTo":
                            context.Item.Value = (int)entity.SeisanKikanTo;
                            break;

                    }
                }
            }

            // Runs for every item, named or not, after the switch above. The breakdown method does
            // its own name matching and leaves non-matching items alone.
            OnBeginItemExcelUchiwake(context);
        }

        /// <summary>
        /// Fills the numbered Excel breakdown columns by walking UsingZeiritsuList with a 1-based
        /// index and comparing the item name with each template formatted for that index. The first
        /// match sets the value and leaves the loop. For example, with the list [(10, normal), (8,
        /// reduced)], "GenkinCaption2" matches on the second pass and gets the cash caption
        /// followed by "2". "Genkin3" matches nothing, so its value stays unchanged.
        /// </summary>
        private void OnBeginItemExcelUchiwake(DocumentContext context)
        {

            //内訳描画処理
            BES5400Condition cond = (context.Header as List<BES5400Condition>)[0];

            if (cond == null)
                return;

            // With the breakdown option off, the numbered columns get no values from this method.
            if (!cond.IsZeiritsuUchiwake)
                return;

            // The index is advanced only at the bottom of each pass; every matching branch leaves
            // the loop before that, so index stays equal to the position of the matching rate.
            int index = 1;

            switch (context.Item.OutputClass)
            {
                case OutputClass.FixedString:
                    foreach (var zeiritsu in UsingZeiritsuList)
                    {
                        if (context.Item.Name == string.Format(ItemNames.ZeiritsuCaption, index))
                        {
                            context.Item.Value = string.Format(TitleCaption.Zeiritsu, index);
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.KeigenZeiritsuMarkCaption, index))
                        {
                            context.Item.Value = string.Format(TitleCaption.KeigenZeiritsuMark, index);
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.ShiharaiYoteigakuCaption, index))
                        {
                            context.Item.Value = string.Format(TitleCaption.ShiharaiYoteigaku, index);
                            break;
                        }
                        // A new if chain starts here, but it behaves like a continuation because
                        // every earlier branch exits the loop with break.
                        if (context.Item.Name == string.Format(ItemNames.GenkinCaption, index))
                        {
                            context.Item.Value = cond.SysInfo.ShiharaiSyubetsuGenkinMei + index.ToString();
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.KogiteCaption, index))
                        {
                            context.Item.Value = cond.SysInfo.ShiharaiSyubetsuKogiteMei + index.ToString();
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.FurikomiCaption, index))
                        {
                            context.Item.Value = cond.SysInfo.ShiharaiSyubetsuFurikomiMei + index.ToString();
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.TegataCaption, index))
                        {
                            context.Item.Value = cond.SysInfo.ShiharaiSyubetsuTegataMei + index.ToString();
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.SosaiCaption, index))
                        {
                            context.Item.Value = cond.SysInfo.ShiharaiSyubetsuSosaiMei + index.ToString();
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.DensaiCaption, index))
                        {
                            context.Item.Value = cond.SysInfo.ShiharaiSyubetsuDensaiMei + index.ToString();
                            break;
                        }
                        index++;
                    }
                    break;

                case OutputClass.FieldValue:
                    // The breakdown values come from the record's UchiwakeList entry with the same
                    // rate and tax kind as the list position being tested.
                    S5400OutputEntity entity = context.Record as S5400OutputEntity;

                    foreach (var zeiritsu in UsingZeiritsuList)
                    {

                        // The lookup runs on every pass before any name check, and it yields null
                        // when the record has no list or no entry for this rate and kind.
                        var uchiwake = entity.UchiwakeList == null ? null : entity.UchiwakeList.Find(
                            item => 
                            {
                                return item.ZeiRitsu == zeiritsu.Item1 && item.ZeiSyubetsu == zeiritsu.Item2;
                            });

                        if (context.Item.Name == string.Format(ItemNames.Zeiritsu, index))
                        {
                            if (uchiwake == null)
                            {
                                // Without a matching entry the column still shows the configured
                                // rate, so every row lists the same rates in the same columns.
                                context.Item.Value = zeiritsu.Item1;
                            }
                            else
                            {
                                context.Item.Value = uchiwake.ZeiRitsu;
                            }

                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.KeigenZeiritsuMark, index))
                        {

                            if(uchiwake == null)
                            {
                                // The reduced-rate mark from SysInfo is shown only for the
                                // KeigenZeiritsu kind, and other kinds get an empty string.
                                context.Item.Value = zeiritsu.Item2 == TaxKind.KeigenZeiritsu ? cond.SysInfo.KeigenZeiritsuMark : string.Empty;
                            }
                            else
                            {
                                context.Item.Value = uchiwake.ZeiSyubetsu == TaxKind.KeigenZeiritsu ? cond.SysInfo.KeigenZeiritsuMark : string.Empty;
                            }
                            
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.ShiharaiYoteigaku, index))
                        {
                            if(uchiwake == null)
                            {
                                // A missing entry shows zero rather than an empty cell for the
                                // scheduled amount.
                                context.Item.Value = decimal.Zero;
                            }
                            else
                            {
                                context.Item.Value = uchiwake.ShiharaiYoteigaku;
                                // UseMinusColor marks the cell for the negative-amount colour
                                // whenever the scheduled amount is below zero.
                                context.Item.UseMinusColor = uchiwake.ShiharaiYoteigaku < decimal.Zero;
                            }
                            
                            break;
                        }
                        if (context.Item.Name == string.Format(ItemNames.Genkin, index))
                        {
                            // The cell is blank when no entry exists, or when a Detail row's entry
                            // lacks this amount. A total row whose entry lacks the amount falls to
                            // the else branch and shows 0 through GetValueOrDefault.
                            if ((uchiwake == null) || ((entity.DataKubun == BES5400.DataKubunType.Detail) && (uchiwake.GenkinKingaku == null)))
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                context.Item.Value = uchiwake.GenkinKingaku.GetValueOrDefault();
                                // A null amount reads as 0 through GetValueOrDefault, so the minus
                                // colour is set only for a present, negative amount; the other
                                // payment kinds below follow the same pattern.
                                context.Item.UseMinusColor = uchiwake.GenkinKingaku.GetValueOrDefault() < 0 && uchiwake.GenkinKingaku != null;
                            }
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.Kogite, index))
                        {
                            if ((uchiwake == null) || ((entity.DataKubun == BES5400.DataKubunType.Detail) && (uchiwake.KogiteKingaku == null)))
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                context.Item.Value = uchiwake.KogiteKingaku.GetValueOrDefault();
                                context.Item.UseMinusColor = uchiwake.KogiteKingaku.GetValueOrDefault() < 0 && uchiwake.KogiteKingaku != null;
                            }
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.Furikomi, index))
                        {
                            if (( uchiwake == null) || ((entity.DataKubun == BES5400.DataKubunType.Detail) && (uchiwake.FurikomiKingaku == null)))
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                context.Item.Value = uchiwake.FurikomiKingaku.GetValueOrDefault();
                                context.Item.UseMinusColor = uchiwake.FurikomiKingaku.GetValueOrDefault() < 0 && uchiwake.FurikomiKingaku != null;
                            }
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.Tegata, index))
                        {
                            if ((uchiwake == null) || ((entity.DataKubun == BES5400.DataKubunType.Detail) && (uchiwake.TegataKingaku == null)))
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                context.Item.Value = uchiwake.TegataKingaku.GetValueOrDefault();
                                context.Item.UseMinusColor = uchiwake.TegataKingaku.GetValueOrDefault() < 0 && uchiwake.TegataKingaku != null;
                            }
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.Sosai, index))
                        {
                            if ((uchiwake == null) || ((entity.DataKubun == BES5400.DataKubunType.Detail) && (uchiwake.SosaiKingaku == null)))
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                context.Item.Value = uchiwake.SosaiKingaku.GetValueOrDefault();
                                context.Item.UseMinusColor = uchiwake.SosaiKingaku.GetValueOrDefault() < 0 && uchiwake.SosaiKingaku != null;
                            }
                            break;
                        }
                        else if (context.Item.Name == string.Format(ItemNames.Densai, index))
                        {
                            if ((uchiwake == null) || ((entity.DataKubun == BES5400.DataKubunType.Detail) && (uchiwake.DensaiKingaku == null)))
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                context.Item.Value = uchiwake.DensaiKingaku.GetValueOrDefault();
                                context.Item.UseMinusColor = uchiwake.DensaiKingaku.GetValueOrDefault() < 0 && uchiwake.DensaiKingaku != null;
                            }
                            break;
                        }
                        index++;
                    }

                    break;
            }
        }

        /// <summary>
        /// True only after OnEndRecordOutput has inserted a second-line row for the record just
        /// written. It is reset at the start of each call, and derived classes can read it but not
        /// set it.
        /// </summary>
        protected bool IsInserted { get; private set; }

        /// <summary>
        /// On print output with the breakdown option on, this adds a RowMei2 row after a first-line
        /// row whose record has no breakdown entries. A record that does have entries is followed
        /// by its breakdown rows instead, so the layout always gets a second line.
        /// </summary>
        protected override void OnEndRecordOutput(DocumentContext context)
        {
            IsInserted = false;

            // 税率別内訳在り、かつExcelでない場合
            if((context.Header as List<BES5400Condition>)[0].IsZeiritsuUchiwake && context.OutputType != OutputType.Excel)
            {
                S5400OutputEntity entity = context.Record as S5400OutputEntity;

                if (entity == null)
                {
                    return;
                }

                // Blank, second-key heading and end-line rows never take a second line.
                if (entity.RowType == RowType.RowBlank || entity.RowType == RowType.RowKey2 || entity.RowType == RowType.RowEndLine)
                {
                    return;
                }

                // 内訳が無い行で内訳がある行数よりも途中改ページが発生しない場合
                if(context.RowType == RowType.RowDefaultLine1)
                {
                    if(entity.UchiwakeList == null || !entity.UchiwakeList.Any())
                    {
                        IsInserted = true;
                        // A detail carries its payee's second name into the inserted row. The
                        // total rows below insert the row with only the data kind, so their second
                        // line is empty.
                        InsertRow(new S5400OutputEntity(new BES5400()) { DataKubun = entity.DataKubun, ShiharaisakiMei2=entity.ShiharaisakiMei2, RowType = RowType.RowMei2 });
                    }
                }
                else if(context.RowType == RowType.RowShiharaiYoteibiTotalLine1)
                {
                    if(entity.UchiwakeList == null || !entity.UchiwakeList.Any())
                    {
                        IsInserted = true;
                        InsertRow(new S5400OutputEntity(new BES5400()) { DataKubun = entity.DataKubun, RowType = RowType.RowMei2 });
                    }
                }
                else if(context.RowType == RowType.RowKey2TotalLine1)
                {
                    if (entity.UchiwakeList == null || !entity.UchiwakeList.Any())
                    {
                        IsInserted = true;
                        InsertRow(new S5400OutputEntity(new BES5400()) { DataKubun = entity.DataKubun, RowType = RowType.RowMei2 });
                    }
                }
                else if(context.RowType == RowType.RowKey1TotalLine1)
                {
                    if (entity.UchiwakeList == null || !entity.UchiwakeList.Any())
                    {
                        IsInserted = true;
                        InsertRow(new S5400OutputEntity(new BES5400()) { DataKubun = entity.DataKubun, RowType = RowType.RowMei2 });
                    }
                }
                else if(context.RowType == RowType.RowKikanTotalLine1)
                {
                    if (entity.UchiwakeList == null || !entity.UchiwakeList.Any())
                    {
                        IsInserted = true;
                        InsertRow(new S5400OutputEntity(new BES5400()) { DataKubun = entity.DataKubun, RowType = RowType.RowMei2 });
                    }
                }

            }
        }

        /// <summary>
        /// Decides whether a page break comes before the next record, and only for print output;
        /// Excel returns false at once. The last record has no next record and never forces a
        /// break.
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context) 
        {
            if (context.OutputType == OutputType.Excel){
                return false;
            }

            S5400OutputEntity currentEntity = context.Record as S5400OutputEntity;
            S5400OutputEntity nextEntity = context.PeekNextRecord() as S5400OutputEntity;
            BES5400Condition cond = (context.Header as List<BES5400Condition>)[0];

            if (currentEntity != null && nextEntity != null)
            {
                // An end-line row always closes its page.
                if (currentEntity.RowType == RowType.RowEndLine)
                {
                    return true;
                }

                // A first-key total ends the page unless the next record is its own breakdown row
                // or the period total. Each first-key group then starts on a new page, and the
                // period total stays with the last group.
                if ((currentEntity.DataKubun == BES5400.DataKubunType.Key1Total || currentEntity.DataKubun == BES5400.DataKubunType.Key1TotalZeiUchiwake)
                    && (nextEntity.DataKubun != BES5400.DataKubunType.Key1TotalZeiUchiwake && nextEntity.DataKubun != BES5400.DataKubunType.KikanTotal))
                {
                    return true;
                }

                if (cond.IsZeiritsuUchiwake)
                {
                    // A next record of a first-line kind without breakdown entries needs two rows
                    // (its first line and the inserted RowMei2), so fewer than 2 rows of the count
                    // reported for RowDefaultLine1 starts a new page.
                    if ((nextEntity.UchiwakeList == null || !nextEntity.UchiwakeList.Any())
                        &&(nextEntity.DataKubun == BES5400.DataKubunType.Detail || nextEntity.DataKubun == BES5400.DataKubunType.ShiharaiYoteibiTotal || nextEntity.DataKubun == BES5400.DataKubunType.Key2Total || nextEntity.DataKubun == BES5400.DataKubunType.Key1Total || nextEntity.DataKubun == BES5400.DataKubunType.KikanTotal)
                        && context.IsPrintAbleRowCount(RowType.RowDefaultLine1) < 2 )
                    {
                        return true;
                    }else if(cond.IsZeiritsuUchiwake && (nextEntity.UchiwakeList != null && (nextEntity.UchiwakeList.Count + 1 > context.IsPrintAbleRowCount(RowType.RowDefaultLine1))) ){
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Excel header caption for a key's code column: departments get the fixed group-code
        /// caption, and other keys get their SysInfo name with a code suffix.
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            if (key == KomokuID.Bumon)
            {
                return "部門グループコード";
            }
            else
            {
                return sysInfo.GetName(key, false) + "コード";
            }
        }

        /// <summary>
        /// The matching caption for the key's name column follows the same department rule, with a
        /// name suffix for other keys.
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            if (key == KomokuID.Bumon)
            {
                return "部門グループ名";
            }
            else
            {
                return sysInfo.GetName(key, false) + "名";
            }
        }

        #region  行タイプ名

        /// <summary>
        /// RowType
        /// </summary>
        protected static class RowType
        {
            /// <summary>
            /// Each value equals its identifier and is compared with == against entity.RowType and
            /// context.RowType, so the comparison is ordinal and case-sensitive, and changing a
            /// value changes which row name every check above matches.
            /// </summary>
            public const string RowKey2 = "RowKey2";
            public const string RowDefault = "RowDefault";
            public const string RowDefaultLine1 = "RowDefaultLine1";
            public const string RowDefaultZeiUchiwake = "RowDefaultZeiUchiwake";
            public const string RowShiharaiYoteibiTotal = "RowShiharaiYoteibiTotal";
            public const string RowShiharaiYoteibiTotalLine1 = "RowShiharaiYoteibiTotalLine1";
            public const string RowShiharaiYoteibiTotalZeiUchiwake = "RowShiharaiYoteibiTotalZeiUchiwake";
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey2TotalLine1 = "RowKey2TotalLine1";
            public const string RowKey2TotalZeiUchiwake = "RowKey2TotalZeiUchiwake";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKey1TotalLine1 = "RowKey1TotalLine1";
            public const string RowKey1TotalZeiUchiwake = "RowKey1TotalZeiUchiwake";
            public const string RowKikanTotal = "RowKikanTotal";
            public const string RowKikanTotalLine1 = "RowKikanTotalLine1";
            public const string RowKikanTotalZeiUchiwake = "RowKikanTotalZeiUchiwake";
            public const string RowMei2 = "RowMei2";
            public const string RowEndLine = "RowEndLine";
            public const string RowBlank = "RowBlank";
        }
        #endregion
    }
}
