/*
 * Adapts a report framework's document callbacks to the S7400 balance report for print, preview,
 * PDF, Excel and other output types. SetRowType maps each record's DataKubun to a template row
 * type. The before, after and end-of-record hooks then adjust rows: they insert blank, Mei2 and
 * end-line rows, and they clear repeated names. NeedToNextPage and IsPageLastRow decide page ends
 * from the number of rows still printable. The item hooks fill header captions and cell values,
 * and Excel cells get one column group per entry of UsingZeiritsuList. Most hooks read the first
 * element of context.Header cast to List<BES7400Condition>, so the header must be that list with
 * at least one condition.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S7400
{
    /// <summary>
    /// Most row insertion and page-end logic here runs only when the condition's IsZeiritsuUchiwake
    /// flag is on and the output is not Excel.
    /// </summary>
    internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BES7400Condition>
    {
        /// <summary>
        /// Output condition passed in at construction. Its OtherOutputCondition.IsTabular flag
        /// decides whether end-line rows and blank rows are inserted, which row types totals get,
        /// and one of the page-break rules.
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;

        public ReportOutputDocument(OutputConditionEx outputCondition)
        {
            m_OutputCondition = outputCondition;

        }

        /// <summary>
        /// For Excel only, the sheet is named after the first condition's Kamoku, using the same
        /// pair of titles as the "Title" header item. Other output types keep whatever the base
        /// class set.
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            base.OnBeginPage(context);

            switch (context.OutputType)
            {
                case OutputType.Excel:
                    // The header is cast with "as" and then indexed, so a header that is not a
                    // List<BES7400Condition> throws here instead of being skipped.
                    var kamoku = (context.Header as List<BES7400Condition>)[0].Kamoku == FlId.Kaikake
                            ? "買掛金残高表"
                            : "未払金残高表";
                    context.SheetName = kamoku;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs after each record in non-Excel output with the tax-rate breakdown on. It may add
        /// one extra row: a Mei2 row after a first line that has no breakdown entries, or an
        /// end-line row in tabular layout at the last record or at a predicted page end.
        /// </summary>
        protected override void OnEndRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel || context.OutputType == OutputType.ExcelNoDataBinding)
            {
                return;
            }

            // 税率内訳設定が単票出力の場合
            var con = (context.Header as List<BES7400Condition>)[0];
            if (!con.IsZeiritsuUchiwake)
            {
                return;
            }

            var rec = context.Record as S7400OutputEntity;
            if (rec == null)
            {
                return;
            }

            //広告相殺利用にて、空行に対して処理を行った場合、次のレコードがEndLine行に飛ぶため、
            //EndLine行に対しては処理を通らないようにコントロールする
            if (rec.RowType == S7400OutputEntity.ROW_BLANK || rec.RowType == S7400OutputEntity.ROW_KEY2
                || rec.RowType == S7400OutputEntity.ROW_ENDLINE)
            {
                return;
            }

            // rec1 is the same record as rec. rec2 is the next record and is null when the current
            // record is the last one, which the end-line branch below relies on.
            var rec1 = context.Record as S7400OutputEntity;
            var rec2 = context.PeekNextRecord() as S7400OutputEntity;

            // 伝票番号行を挿入
            if (context.RowType == "RowDefaultLine1")
            {
                // A Mei2 row is added only when this detail first line carries no breakdown
                // entries. A first line with entries falls through to the end-line checks instead.
                if (rec1.ZeiritsuUchiwake == null || rec1.ZeiritsuUchiwake.Count == 0)
                {
                    // The new row copies DataKubun and ShiresakiMei2, so the Mei2 item in
                    // OnBeginItemPrint prints the second name on its own line under the first.
                    this.InsertRow(new S7400OutputEntity(new BES7400())
                    {
                        DataKubun = rec1.DataKubun,
                        ShiresakiMei2 = rec1.ShiresakiMei2,
                        RowType = S7400OutputEntity.ROW_MEI2
                    });
                    return;
                }
            }

            //借方消費税集計
            if (context.RowType == "RowKey1TotalLine1" || context.RowType == "RowKikanTotalLine1" || context.RowType == "RowKey2TotalLine1")
            {
                // Same as the detail case, but for the three total first-line row types.
                // ShiresakiMei2 is not copied, so the Mei2 item on the inserted row pads an empty
                // name.
                if (rec1.ZeiritsuUchiwake == null || rec1.ZeiritsuUchiwake.Count == 0)
                {
                    this.InsertRow(new S7400OutputEntity(new BES7400())
                    {
                        DataKubun = rec1.DataKubun,
                        RowType = S7400OutputEntity.ROW_MEI2
                    });
                    return;
                }
            }


            // With rec2 null the record is the last one, so a tabular table is closed here.
            // IsPageLastRow is reached only when rec2 exists and the layout is tabular, because
            // the && below short-circuits otherwise. In non-tabular layout no end line is ever
            // inserted.
            if (rec2 == null && m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                //最終行の際には直前行で罫線行を挿入するフラグを作る
                InsertEndLine(context);
            }
            else
            {
                //広告相殺利用時、最終行のレコードが空行であった場合に発生する集計行の税率内訳行の末尾に対して罫線を入れる
                if (m_OutputCondition.OtherOutputCondition.IsTabular && IsPageLastRow(context))
                {
                        InsertEndLine(context);
                }
            }


        }

        /// <summary>
        /// Runs before each non-Excel record when the breakdown is on. When a tax-breakdown row
        /// directly follows another tax-breakdown row, it clears ShiresakiMei2, so the name prints
        /// only on the first row of such a run.
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            if (context.OutputType == OutputType.Excel || context.OutputType == OutputType.ExcelNoDataBinding)
            {
                return;
            }

            var conds = context.Header as List<BES7400Condition>;
            if (conds == null)
            {
                return;
            }

            // 税率内訳設定が単票出力の場合
            if (!conds[0].IsZeiritsuUchiwake)
            {
                return;
            }

            var record = context.Record as S7400OutputEntity;
            if (record == null)
            {
                return;
            }
            // Only the previous record's RowType is compared here. That RowType was assigned
            // earlier by SetRowType.
            var record2 = context.PeekPreviousRecord() as S7400OutputEntity;
            if (record.RowType == S7400OutputEntity.ROW_ZEI_UCHIWAKE && record2.RowType == S7400OutputEntity.ROW_ZEI_UCHIWAKE)
            {
                record.ShiresakiMei2 = string.Empty;
            }
        }

        // 末尾の行かどうかを判定
        private bool IsPageLastRow(DocumentContext context)
        {
            // Reached only from OnEndRecordOutput when a next record exists and the layout is
            // tabular, so rec2 is never null here. The method returns true when the current row
            // should be treated as the last row on the page.
            var rec1 = context.Record as S7400OutputEntity;
            var rec2 = context.PeekNextRecord() as S7400OutputEntity;

            // 末尾の合計行はOK
            if ((rec1.DataKubun == BES7400.DataKubunType.Key1Total && rec2.DataKubun != BES7400.DataKubunType.TotalRow2 && rec2.DataKubun != BES7400.DataKubunType.TotalRow1) ||
                (rec1.DataKubun == BES7400.DataKubunType.TotalRow1 && rec2.DataKubun != BES7400.DataKubunType.TotalRow2 && rec2.DataKubun != BES7400.DataKubunType.TotalRow1))
            {
                // A Key1Total or TotalRow1 record that is not followed by another TotalRow1 or
                // TotalRow2 ends its block, so it counts as a last row whatever space remains.
                return true;
            }

            // If the next record has no breakdown list, nothing extra has to fit, so the row is
            // not treated as last.
            if (rec2.ZeiritsuUchiwake == null)
            {
                return false;
            }

            // 残り行数に税率内訳が出力できなければOK
            if (rec2.DataKubun == BES7400.DataKubunType.Key2)
            {
                // When the next record is Key2, it needs its breakdown count plus 2 rows, with a
                // minimum of 4 when the count is 0 or 1. Example: a count of 3 needs 5 rows, so
                // with 4 printable rows left this returns true.
                if (rec2.ZeiritsuUchiwake.Count <= 1)
                {
                    return context.IsPrintAbleRowCount(S7400OutputEntity.ROW_DEFAULT_LINE1) < 4;
                }
                else
                {
                    return context.IsPrintAbleRowCount(S7400OutputEntity.ROW_DEFAULT_LINE1) < (rec2.ZeiritsuUchiwake.Count + 2);
                }
            }
            else
            {
                // Other record kinds need the count plus 1 rows, with a minimum of 2 when the
                // count is 0 or 1. Example: a count of 3 needs 4 rows, so 3 rows left returns
                // true.
                if (rec2.ZeiritsuUchiwake.Count <= 1)
                {
                    return context.IsPrintAbleRowCount(S7400OutputEntity.ROW_DEFAULT_LINE1) < 2;
                }
                else
                {
                    return context.IsPrintAbleRowCount(S7400OutputEntity.ROW_DEFAULT_LINE1) < (rec2.ZeiritsuUchiwake.Count + 1);
                }
            }
        }

        /// <summary>
        /// 末尾に罫線を挿入するフラグを作成する
        /// </summary>
        /// <param name="context"></param>
        private void InsertEndLine(DocumentContext context)
        {
            // The end-line row copies Key1Code and Key1Mei1 from the current record, so items that
            // read those fields still see the current key on that row. NeedToNextPage always
            // breaks the page after a ROW_ENDLINE record.
            var rec = context.Record as S7400OutputEntity;
            if (rec == null)
            {
                return;
            }

            // The row is inserted only when at least one RowEndLine still fits on the page.
            // Otherwise the call does nothing.
            if (context.IsPrintAbleRowCount("RowEndLine") >= 1)
            {
                this.InsertRow(new S7400OutputEntity(new BES7400())
                {
                    Key1Code = rec.Key1Code,
                    Key1Mei1 = rec.Key1Mei1,
                    RowType = S7400OutputEntity.ROW_ENDLINE,
                });
            }
        }

        /// <summary>
        /// Maps DataKubun to a template row type. The LINE1 variants are chosen only when the
        /// breakdown is on and the output is neither Excel nor ExcelNoDataBinding, and for the
        /// three totals the layout must also be tabular. The Key2Data case does not check
        /// IsTabular. Any other DataKubun throws TormetoArgumentException.
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            var conds = context.Header as List<BES7400Condition>;
            var rec = context.Record as S7400OutputEntity;

            // rec is used without a null check, so every record given to this method must be an
            // S7400OutputEntity.
            switch (rec.DataKubun)
            {
                case BES7400.DataKubunType.Key2:
                    rec.RowType = S7400OutputEntity.ROW_KEY2;
                    break;
                case BES7400.DataKubunType.Key2Data:
                    // 税率内訳設定が単票出力の場合
                    if (conds[0].IsZeiritsuUchiwake && context.OutputType != OutputType.Excel && context.OutputType != OutputType.ExcelNoDataBinding)
                    {
                        rec.RowType = S7400OutputEntity.ROW_DEFAULT_LINE1;
                    }
                    else
                    {
                        rec.RowType = S7400OutputEntity.ROW_DEFAULT;
                    }
                    break;
                case BES7400.DataKubunType.Key2ItemData:
                    rec.RowType = S7400OutputEntity.ROW_ZEI_UCHIWAKE;
                    break;
                case BES7400.DataKubunType.Key2Total:
                    // 税率内訳設定が単票出力の場合
                    if (conds[0].IsZeiritsuUchiwake && (m_OutputCondition.OtherOutputCondition.IsTabular && context.OutputType != OutputType.Excel) 
                        && context.OutputType != OutputType.ExcelNoDataBinding)
                    {
                        rec.RowType = S7400OutputEntity.ROW_KEY2_TOTAL_LINE1;
                    }
                    else
                    {
                        rec.RowType = S7400OutputEntity.ROW_KEY2_TOTAL;
                    }
                    break;
                case BES7400.DataKubunType.BubetuTotalRow:
                    rec.RowType = S7400OutputEntity.ROW_KEY2_ZEIUCHIWAKE;
                    break;
                case BES7400.DataKubunType.Key1Total:
                    // 税率内訳設定が単票出力の場合
                    if (conds[0].IsZeiritsuUchiwake && (m_OutputCondition.OtherOutputCondition.IsTabular && context.OutputType != OutputType.Excel)
                        && context.OutputType != OutputType.ExcelNoDataBinding)
                    {
                        rec.RowType = S7400OutputEntity.ROW_KEY1_TOTAL_LINE1;
                    }
                    else
                    {
                        rec.RowType = S7400OutputEntity.ROW_KEY1_TOTAL;
                    }
                    break;
                case BES7400.DataKubunType.TotalRow1:
                    rec.RowType = S7400OutputEntity.ROW_KEY1_ZEIUCHIWAKE;
                    break;
                case BES7400.DataKubunType.TotalRow2:
                    // 税率内訳設定が単票出力の場合
                    if (conds[0].IsZeiritsuUchiwake && (m_OutputCondition.OtherOutputCondition.IsTabular && context.OutputType != OutputType.Excel)
                        && context.OutputType != OutputType.ExcelNoDataBinding)
                    {
                        rec.RowType = S7400OutputEntity.ROW_KIKAN_TOTAL_LINE1;
                    }
                    else
                    {
                        rec.RowType = S7400OutputEntity.ROW_KIKAN_TOTAL;
                    }
                    break;
                case BES7400.DataKubunType.IkkatuZeiUchiwake:
                    rec.RowType = S7400OutputEntity.ROW_KIKAN_ZEIUCHIWAKE;
                    break;
                default:
                    throw new TormetoArgumentException();
            }
        }

        /// <summary>
        /// Applies only to Print, Preview and Pdf output, and only in non-tabular layout. After a
        /// Key2Total that is followed by a Key2 or Key2Data record, it inserts a blank row built
        /// from the total record. OnEndRecordOutput skips ROW_BLANK rows.
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            switch (context.OutputType)
            {
                case OutputType.Print:
                case OutputType.Preview:
                case OutputType.Pdf:
                    break;
                default:
                    return;
            }

            if (m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                return;
            }

            var record1 = context.Record as S7400OutputEntity;
            var record2 = context.PeekNextRecord() as S7400OutputEntity;

            // 合計の後にデータがある場合
            if (record1.DataKubun == BES7400.DataKubunType.Key2Total && record2 != null)
            {
                if (record2.DataKubun == BES7400.DataKubunType.Key2 || record2.DataKubun == BES7400.DataKubunType.Key2Data)
                {
                    this.InsertRow(new S7400OutputEntity(record1) { RowType = S7400OutputEntity.ROW_BLANK });
                }
            }
        }

        /// <summary>
        /// Fills header and footer items from the first condition and the current record. Items
        /// with an empty Name are skipped.
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            var cond = (context.Header as List<BES7400Condition>)[0];
            // rec is dereferenced only in the Key1Title case.
            var rec = context.Record as S7400OutputEntity;

            switch (context.Item.OutputClass)
            {
                case OutputClass.HeaderFooter:
                    switch (context.Item.Name)
                    {
                        case "Title":
                            var kamoku = cond.Kamoku == FlId.Kaikake ? "買掛金残高表" : "未払金残高表";
                            context.Item.Value = kamoku;
                            break;

                        case "Key1Title":
                            // When Key1 is None the item keeps its template value. Bumon uses the
                            // group-code format with SysInfo.BumonKeta, and other keys use
                            // EditCode.
                            if (cond.Key1 == KomokuID.None)
                            {
                                return;
                            }
                            var bunrui = KomokuEdit.EditBunruiId(cond.Key1, cond.SysInfo, true);
                            if (cond.Key1 == KomokuID.Bumon)
                            {
                                context.Item.Value = bunrui + "：" +
                                    KomokuEdit.EditFormBumonGroupCode(cond.SysInfo.BumonKeta, rec.Key1Code, rec.Key1Mei1);
                                break;
                            }

                            context.Item.Value = bunrui + "：" +
                                KomokuEdit.EditCode(cond.Key1, cond.SysInfo,
                                    rec.Key1Code, rec.Key1Mei1, null);
                            break;

                        case "ShiredakaCaption2":
                            // The two Caption2 items are changed only for UchizeiShow; otherwise
                            // they keep their template text. SashihikiZandakaCaption2 is always
                            // set, and it adds the "+D" term only for UchizeiShow.
                            if (cond.AmountDisplayType == AmountDisplayType.UchizeiShow)
                            {
                                context.Item.Value = "C";
                            }
                            break;
                        case "SyohizeiToCaption2":
                            if (cond.AmountDisplayType == AmountDisplayType.UchizeiShow)
                            {
                                context.Item.Value = "D";
                            }
                            break;
                        case "SashihikiZandakaCaption2":
                            if (cond.AmountDisplayType == AmountDisplayType.UchizeiShow)
                            {
                                context.Item.Value = "E(A-B+C+D)";
                            }
                            else
                            {
                                context.Item.Value = "E(A-B+C)";
                            }
                            break;
                        case "ShiharaiUchiwake1Caption":
                            // Caption N reads UchiwakeList[N-1], so if the template holds all
                            // eight captions, the list needs at least eight entries.
                            context.Item.Value = cond.UchiwakeList[0].Name;
                            break;
                        case "ShiharaiUchiwake2Caption":
                            context.Item.Value = cond.UchiwakeList[1].Name;
                            break;
                        case "ShiharaiUchiwake3Caption":
                            context.Item.Value = cond.UchiwakeList[2].Name;
                            break;
                        case "ShiharaiUchiwake4Caption":
                            context.Item.Value = cond.UchiwakeList[3].Name;
                            break;
                        case "ShiharaiUchiwake5Caption":
                            context.Item.Value = cond.UchiwakeList[4].Name;
                            break;
                        case "ShiharaiUchiwake6Caption":
                            context.Item.Value = cond.UchiwakeList[5].Name;
                            break;
                        case "ShiharaiUchiwake7Caption":
                            context.Item.Value = cond.UchiwakeList[6].Name;
                            break;
                        case "ShiharaiUchiwake8Caption":
                            context.Item.Value = cond.UchiwakeList[7].Name;
                            break;
                        case "TegataZandakaCaption":
                            {
                                // 内訳見出し名　手形種別名＋”・”＋電子債務種別名＋”残高”
                                context.Item.Value = string.Format("{0}・{1}残高", cond.SysInfo.ShiharaiSyubetsuTegataMei, cond.SysInfo.ShiharaiSyubetsuDensaiMei);
                                break;
                            }
                        case "TitleOther":
                            {
                                var str = KomokuEdit.EditDateFromTo(cond.SysInfo.Nengo, cond.CalcDateFrom, cond.CalcDateTo);
                                context.Item.Value = str;
                                break;
                            }
                        default:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 印刷指定時
        /// </summary>
        /// <param name="context"></param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Sets print cells to a fixed width, len = TorihikisakiDisplayDigits + ShireKeta + 2.
            // Example: 20 digits and a ShireKeta of 6 give a width of 28.
            base.OnBeginItemPrint(context);

            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            switch (context.Item.OutputClass)
            {
                case OutputClass.HeaderFooter:
                case OutputClass.AmountHeader:
                    //処理不要
                    break;

                case OutputClass.Item:
                    var cnd = context.Header as List<BES7400Condition>;
                    var rec = context.Record as S7400OutputEntity;
                    int len = cnd[0].TorihikisakiDisplayDigits + cnd[0].SysInfo.ShireKeta + 2;
                    switch (context.Item.Name)
                    {
                        case "Code_Mei1":
                            {
                                // The first name is cut to TorihikisakiDisplayDigits characters,
                                // formatted with the code, stripped of trailing spaces and then
                                // padded to len.
                                string mei1 = StringTool.GetStartSubString(rec.ShiresakiMei1, cnd[0].TorihikisakiDisplayDigits);
                                context.Item.Value = StringTool.PadRightSpace(KomokuEdit.EditCode(KomokuID.Torihikisaki,
                                    cnd[0].SysInfo, rec.ShiresakiCode, mei1).TrimEnd(), len);
                                break;
                            }
                        case "Mei2":
                            {
                                // The indent is ShireKeta + 6 spaces and the name is cut to digits
                                // - 4 characters, so together they fill exactly len. With 20
                                // digits and ShireKeta 6, that is 12 spaces plus at most 16
                                // characters, 28 in total.
                                string mei2 = StringTool.GetStartSubString(rec.ShiresakiMei2, cnd[0].TorihikisakiDisplayDigits - 4);

                                // 伝票番号行もコード出力文字長の長さでの区切りを付ける。
                                context.Item.Value = StringTool.PadRightSpace(new String(' ', cnd[0].SysInfo.ShireKeta + 2 + 4) + mei2, len);
                                break;
                            }
                        case "ZeiUchiwakeCaption":
                            {
                                // A zero rate gets a fixed label. Any other rate is formatted by
                                // EditZeiSyubetsu with "※" as its mark.
                                if (rec.ShireZeiRitsu == 0M)
                                {
                                    context.Item.Value = "非課税";
                                    break;
                                }

                                context.Item.Value = KomokuEdit.EditZeiSyubetsu(rec.ShireZeiRitsu, rec.ShireZeiSyubetsu, "※");
                                break;
                            }
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes DataKubun to Excel as its integer value. Then, for every named item of any class,
        /// it calls OnBeginItemExcelZeiritsuUchiwake.
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            switch (context.Item.OutputClass)
            {
                case OutputClass.HeaderFooter:
                case OutputClass.AmountHeader:
                    //処理不要
                    break;

                case OutputClass.Item:
                    var rec = context.Record as S7400OutputEntity;

                    switch (context.Item.Name)
                    {
                        case "DataKubun":
                            context.Item.Value = (int)rec.DataKubun;
                            break;
                    }

                    break;
            }

            // 税率内訳関連項目の出力
            OnBeginItemExcelZeiritsuUchiwake(context);
        }

        /// <summary>
        /// 標準親テンプレートを使う税率リスト（固有の親テンプレートを使う税率はリストに含まない）
        /// </summary>
        public List<ZeiritsuUchiwakeSet> UsingZeiritsuList { get; set; }

        /// <summary>
        /// 税率内訳関連項目の出力
        /// </summary>
        /// <param name="context"></param>
        private void OnBeginItemExcelZeiritsuUchiwake(DocumentContext context)
        {
            // The Nth entry of UsingZeiritsuList belongs to template items whose name ends in N.
            // Example: with three entries, "Shiredaka2" is matched on the second pass. The list
            // must be set, because foreach over null throws.
            var cond = (context.Header as List<BES7400Condition>)[0];
            if (cond == null)
            {
                return;
            }

            // 税率内訳設定が単票出力の場合
            if (!cond.IsZeiritsuUchiwake)
            {
                return;
            }

            // 税率枠は1から始まるため
            int zeiritsuWakuIndex = 1;

            // Header captions are fixed texts numbered by position in the list, and the method
            // returns at the first name that matches.
            switch (context.Item.OutputClass)
            {
                case OutputClass.HeaderFooter:
                    foreach (var zeiritsu in UsingZeiritsuList)
                    {
                        if (context.Item.Name == string.Format("ZeiritsuCaption{0}", zeiritsuWakuIndex))
                        {
                            context.Item.Value = string.Format("税率{0}", zeiritsuWakuIndex);
                            return;
                        }
                        else if (context.Item.Name == string.Format("KeigenZeiritsuMarkCaption{0}", zeiritsuWakuIndex))
                        {
                            context.Item.Value = string.Format("軽減税率マーク{0}", zeiritsuWakuIndex);
                            return;
                        }
                        else if (context.Item.Name == string.Format("ShiredakaCaption{0}", zeiritsuWakuIndex))
                        {
                            context.Item.Value = string.Format("税抜仕入等{0}", zeiritsuWakuIndex);
                            return;
                        }
                        else if (context.Item.Name == string.Format("SyohizeiToCaption{0}", zeiritsuWakuIndex))
                        {
                            context.Item.Value = string.Format("消費税等{0}", zeiritsuWakuIndex);
                            return;
                        }
                        else if (context.Item.Name == string.Format("ZeikomiShireCaption{0}", zeiritsuWakuIndex))
                        {
                            context.Item.Value = string.Format("税込仕入等{0}", zeiritsuWakuIndex);
                            return;
                        }
                        else if (context.Item.Name == string.Format("UchiSyohizeiToCaption{0}", zeiritsuWakuIndex))
                        {
                            context.Item.Value = string.Format("内消費税等{0}", zeiritsuWakuIndex);
                            return;
                        }

                        zeiritsuWakuIndex++;
                    }
                    break;

                case OutputClass.Item:
                    // 対象となる行はレコードの末尾消費税集計行
                    var rec = context.Record as S7400OutputEntity;
                    // Every Excel cell of class Item on every record goes through this loop, so
                    // each record's ZeiritsuUchiwake list must be non-null when the breakdown is
                    // on.
                    foreach (var zeiritsu in UsingZeiritsuList)
                    {
                        // An entry matches only when both the rate and the tax kind are equal. If
                        // none matches, the rate and mark come from the list entry and the amounts
                        // are 0.
                        var ur = rec.ZeiritsuUchiwake.Find(item => item.ShireZeiRitsu == zeiritsu.ShireZeiRitsu
                        && item.ShireZeiSyubetsu == zeiritsu.ShireZeiSyubetsu);
                        // 税率
                        if (context.Item.Name == string.Format("Zeiritsu{0}", zeiritsuWakuIndex))
                        {
                            if (ur == null)
                            {
                                context.Item.Value = zeiritsu.ShireZeiRitsu;
                            }
                            else
                            {
                                context.Item.Value = ur.ShireZeiRitsu;
                            }
                            return;
                        }
                        // 軽減
                        else if (context.Item.Name == string.Format("KeigenZeiritsuMark{0}", zeiritsuWakuIndex))
                        {
                            if (ur == null)
                            {
                                context.Item.Value = zeiritsu.ShireZeiSyubetsu == TaxKind.Keigen ? "※" : string.Empty;
                            }
                            else
                            {
                                context.Item.Value = ur.ShireZeiSyubetsu == TaxKind.Keigen ? "※" : string.Empty;
                            }
                            return;
                        }
                        // 仕入高
                        else if (context.Item.Name == string.Format("Shiredaka{0}", zeiritsuWakuIndex))
                        {
                            if (ur == null)
                            {
                                context.Item.Value = 0M;
                            }
                            else
                            {
                                context.Item.Value = ur.Shiredaka;
                                // Negative amounts turn on UseMinusColor. Zero amounts and missing
                                // entries leave the flag unchanged.
                                context.Item.UseMinusColor = (ur.Shiredaka < 0);
                            }
                            return;
                        }

                        // 消費税等
                        else if (context.Item.Name == string.Format("SyohizeiTo{0}", zeiritsuWakuIndex))
                        {
                            if (ur == null)
                            {
                                context.Item.Value = 0M;
                            }
                            else
                            {
                                context.Item.Value = ur.SyohizeiTo;
                                context.Item.UseMinusColor = (ur.SyohizeiTo < 0);
                            }
                            return;
                        }
                        // 税込仕入等
                        else if (context.Item.Name == string.Format("ZeikomiShire{0}", zeiritsuWakuIndex))
                        {
                            if (ur == null)
                            {
                                context.Item.Value = 0M;
                            }
                            else
                            {
                                context.Item.Value = ur.ZeikomiShire;
                                context.Item.UseMinusColor = (ur.ZeikomiShire < 0);
                            }
                            return;
                        }
                        // 内消費税等
                        else if (context.Item.Name == string.Format("UchiSyohizeiTo{0}", zeiritsuWakuIndex))
                        {
                            if (ur == null)
                            {
                                context.Item.Value = 0M;
                            }
                            else
                            {
                                context.Item.Value = ur.UchiSyohizeiTo;
                                context.Item.UseMinusColor = (ur.UchiSyohizeiTo < 0);
                            }
                            return;
                        }

                        zeiritsuWakuIndex++;
                    }
                    return;
            }
        }

        /// <summary>
        /// 改ページであるかを判定する
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Only OutputType.Excel returns false immediately; other output types, including
            // ExcelNoDataBinding, go through the checks below. The last record never forces a
            // break because rec2 is null.
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }

            var rec1 = context.Record as S7400OutputEntity;
            var rec2 = context.PeekNextRecord() as S7400OutputEntity;

            if (rec1 != null && rec2 != null)
            {
                var cond = (context.Header as List<BES7400Condition>)[0];

                // 仕入先ごとに改ページ指定の場合の
                // 最初の同一ページは無視
                if (context.PageFirstRecord
                    && rec1.DataKubun == BES7400.DataKubunType.Key2)
                {
                    return false;
                }

                // 末尾罫線行がある場合
                if (rec1.RowType == S7400OutputEntity.ROW_ENDLINE)
                {
                    return true;
                }

                // 残り行数に以下の行が出力できなければ
                if (((rec1.DataKubun == BES7400.DataKubunType.Key1Total || rec1.DataKubun == BES7400.DataKubunType.TotalRow1)
                    && (rec2.DataKubun != BES7400.DataKubunType.TotalRow2 && rec2.DataKubun != BES7400.DataKubunType.TotalRow1))
                    || (cond.IsZeiritsuUchiwake && (rec2.ZeiritsuUchiwake == null || rec2.ZeiritsuUchiwake.Count == 0)
                    && (rec2.DataKubun == BES7400.DataKubunType.Key2Data || rec2.DataKubun == BES7400.DataKubunType.Key1Total || rec2.DataKubun == BES7400.DataKubunType.Key2Total || rec2.DataKubun == BES7400.DataKubunType.TotalRow2) && (2 > context.IsPrintAbleRowCount(S7400OutputEntity.ROW_DEFAULT_LINE1)))
                    || (cond.IsZeiritsuUchiwake && rec2.ZeiritsuUchiwake != null && !m_OutputCondition.OtherOutputCondition.IsTabular
                    && (rec2.DataKubun == BES7400.DataKubunType.Key1Total || rec2.DataKubun == BES7400.DataKubunType.Key2Total || rec2.DataKubun == BES7400.DataKubunType.TotalRow2) && (rec2.ZeiritsuUchiwake.Count + 2 > context.IsPrintAbleRowCount(S7400OutputEntity.ROW_DEFAULT_LINE1)))
                    || (cond.IsZeiritsuUchiwake && rec2.ZeiritsuUchiwake != null && (rec2.ZeiritsuUchiwake.Count + 1 > context.IsPrintAbleRowCount(S7400OutputEntity.ROW_DEFAULT_LINE1))))
                {
                    // A break is forced when any of these hold. First, a Key1Total or TotalRow1
                    // not followed by TotalRow1 or TotalRow2 always breaks. Second, a next total
                    // or Key2Data row without entries breaks when fewer than 2 rows remain. Third,
                    // in non-tabular layout, a next total breaks when it needs more than count+2
                    // rows. Fourth, any next record with entries breaks when it needs more than
                    // count+1 rows; for example, a count of 3 with 3 rows left breaks.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Bumon gets a fixed group caption and other keys take their name from SysInfo.GetName. A
        /// code suffix is then appended to either.
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            var title = string.Empty;
            if (key==KomokuID.Bumon)
            {
                title = "部門グループ";
            }
            else
            {
                title= sysInfo.GetName(key, false);
            }
            return title + "コード";
        }

        /// <summary>
        /// Uses the same key-name rule as SetExcelKeyCodeCaption, but appends a name suffix
        /// instead.
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            var title = string.Empty;
            if (key == KomokuID.Bumon)
            {
                title = "部門グループ";
            }
            else
            {
                title = sysInfo.GetName(key, false);
            }
            return title + "名";
        }

    }
}
