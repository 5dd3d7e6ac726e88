/*
 * Builds the printed report and the Excel sheet from a sequence of S4A00OutputEntity records,
 * using the first BES4A00Condition in the header list for every setting. OnBeginDocument resets
 * the shared buffers. OnBeginPage then counts pages and writes BookMark1 and BookMark2 whenever
 * ShireKamoku or Key1Code changes, and NeedToNextPage breaks report pages on those same changes,
 * resetting the counter when ShireKamoku changes. SetRowType maps each record's DataKubun to a
 * layout row name, often peeking at the next record to drop a repeated title. The item hooks then
 * set values and formats, or cancel items by name, separately for print and for Excel, and the
 * caption overrides build Excel column headings from a KomokuID.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using Int = System.Int32;
using Str = System.String;

namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    /// <summary>
    /// 仕入明細表 印刷処理ベースクラス
    /// </summary>
    internal class S4A00OutputDocumentBase : PelrinixReportOutputDocumentBase<BES4A00Condition>
    {
        /// <summary>
        /// Key1Code last written to BookMark2. Null means nothing has been written yet, so the
        /// first qualifying page always writes the bookmark. OnBeginDocument clears it, and so does
        /// NeedToNextPage when ShireKamoku changes, which makes the next page rewrite BookMark2
        /// even if Key1Code is the same.
        /// </summary>
        protected Str bufKey1Code;
        /// <summary>
        /// Page number within the current ShireKamoku. OnBeginPage increments it before any header
        /// item prints, so the first page shows 1. NeedToNextPage sets it back to 0 on a
        /// ShireKamoku change, so the following page shows 1 again. Only the PageManually header
        /// item reads it.
        /// </summary>
        protected Int bufPageManually;
        /// <summary>
        /// Last ShireKamoku written to BookMark1. The starting value -1 makes the first page write
        /// the bookmark, as long as no record's ShireKamoku compares equal to -1.
        /// </summary>
        protected Int16 bufShireKamoku = -1;
        /// <summary>
        /// Set when the first detail row of a header has printed its Shirebi item. While it is set,
        /// the next Shirebi item for the same HeaderId takes the follow-up branch in
        /// OnBeginItemPrint, and that branch clears it again.
        /// </summary>
        protected Boolean m_PrintedShirebi = false;
        /// <summary>
        /// Seisanbi of the row whose Shirebi was printed. IntDate.Empty means there is nothing to
        /// show, and the follow-up item is then cancelled. It is only read while m_PrintedShirebi
        /// is true, and it is always assigned together with that flag.
        /// </summary>
        protected IntDate m_BufSeisanbi = IntDate.Empty;
        /// <summary>
        /// HeaderId of the row whose Shirebi was printed, or 0 when none is pending. Because the
        /// follow-up also compares this value, a pending Shirebi never carries over to a different
        /// header.
        /// </summary>
        protected Int BufHeaderId { get; set; }

        /// <summary>
        /// 印刷開始前
        /// </summary>
        protected override void OnBeginDocument(DocumentContext context)
        {
            // The base class is initialised first. Then this class resets its page counter and
            // bookmark buffers, so each run of the same instance starts at page 1 and rewrites
            // both bookmarks.
            base.OnBeginDocument(context);
            bufPageManually = 0;

            // With -1 and null, the first OnBeginPage sees ShireKamoku and Key1Code as changed.
            bufShireKamoku = -1;
            bufKey1Code = null;
            // Clearing the flag and HeaderId drops any Shirebi follow-up left pending from an
            // earlier run.
            m_PrintedShirebi = false;
            BufHeaderId = 0;
        }

        /// <summary>
        /// 1ページ印刷開始前
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            // Both casts use as. The report branch below reads condition[0] and dataRow, so it
            // needs a non-empty condition list and an S4A00OutputEntity record.
            List<BES4A00Condition> condition = context.Header as List<BES4A00Condition>;
            S4A00OutputEntity dataRow = context.Record as S4A00OutputEntity;

            // Excel output only gets a fixed sheet name. The bookmarks below are set for Report
            // output only.
            if (context.OutputType == OutputType.Excel)
            {
                context.SheetName = "仕入明細表";
            }

            // Incremented on every page for both output types, but only the PageManually header
            // item reads it.
            bufPageManually++;
            // 課目が変わったら、帳票ユーザ定義1編集
            if (context.OutputType == OutputType.Report)
            {
                // ShireKamoku is compared as Int32 against the buffered value, and BookMark1 is
                // rewritten only when it differs. For example, kamoku 1, 1, 2 on three pages
                // writes the bookmark on pages one and three.
                if ((Int32)dataRow.ShireKamoku != bufShireKamoku)
                {
                    context.BookMark1 =
                        KomokuEdit.EditKamoku(dataRow.ShireKamoku);

                    bufShireKamoku = (Int16)dataRow.ShireKamoku;
                }

                // BookMark2 is written only when Key1 is not Non, Key1Code differs from the last
                // written code (a value comparison of strings), and the row is not a Kikan total.
                // Pages that start on a Kikan total therefore keep the previous BookMark2.
                if (condition[0].Key1 != KomokuID.Non
                    && bufKey1Code != dataRow.Key1Code
                    && dataRow.DataKubun != BES4A00.DataKubunType.KikanGokeiMarks
                    && dataRow.DataKubun != BES4A00.DataKubunType.KikanGokeiNormal)
                {
                    // [3.0.1.0] 帳票ユーザ定義2編集 Start
                    if (condition[0].Key1 == KomokuID.BUMON_G)
                    {
                        // BUMON_G uses the group editor, which takes SysInfo.BumonKeta along with
                        // the code and first name.
                        context.BookMark2 = KomokuEdit.EditFormBumonGroupCode(
                            condition[0].SysInfo.BumonKeta, dataRow.Key1Code, dataRow.Key1Mei1);
                    }
                    else if (condition[0].Key1 == KomokuID.LOT_1
                        || condition[0].Key1 == KomokuID.LOT_2)
                    {
                        // LOT_1 and LOT_2 go through EditLotCaption. It receives the key ID and
                        // SysInfo but, unlike EditCode, no Key1Mei2.
                        context.BookMark2 = KomokuEdit.EditLotCaption(condition[0].Key1,
                            condition[0].SysInfo, dataRow.Key1Code, dataRow.Key1Mei1);
                    }
                    else
                    {
                        // Every other Key1 uses EditCode with the key ID, SysInfo, the code and
                        // both names.
                        context.BookMark2 =
                            KomokuEdit.EditCode(condition[0].Key1,
                            condition[0].SysInfo,
                            dataRow.Key1Code, dataRow.Key1Mei1,
                            dataRow.Key1Mei2);
                    }
                    // [3.0.1.0] 帳票ユーザ定義2編集 End

                    bufKey1Code = dataRow.Key1Code;
                }
            }
        }

        /// <summary>
        /// Hook that SetRowType calls for Meisai records on non-Excel output. The base does
        /// nothing, so the record keeps RowDefault_GeneralCommodity. An override can set another
        /// RowType or fill AnyRowTypes from the record in context.
        /// </summary>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
        }

        /// <summary>
        /// データ行ごとの印刷行タイプを決定
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            S4A00OutputEntity dataRow = context.Record as S4A00OutputEntity;
            // This is the record peeked through PeekNextRecord. All
            // of the "_NoTitle" choices below depend on what that call returns. A null result
            // always falls back to the titled row type.
            S4A00OutputEntity nextDataRow = context.PeekNextRecord() as S4A00OutputEntity;
            // Only the first condition in the header list is used, so the list must have at least
            // one entry.
            BES4A00Condition condition = (context.Header as List<BES4A00Condition>)[0];

            // AnyRowTypes is cleared on every record so that no earlier entries remain. This class
            // adds nothing to it, which leaves the SetMeisaiRowType hook free to fill it.
            dataRow.AnyRowTypes.Clear();

            // Any DataKubun not listed falls to default and keeps the RowType the record already
            // had.
            switch (dataRow.DataKubun)
            {
                case BES4A00.DataKubunType.Key2:
                    dataRow.RowType = S4A00RowType.RowKey2;
                    break;

                case BES4A00.DataKubunType.Meisai:
                    // This is the report default. For Excel it is replaced according to
                    // MasterKubun, and a MasterKubun that matches no branch keeps this value.
                    dataRow.RowType = S4A00RowType.RowDefault_GeneralCommodity;

                    if (context.OutputType == OutputType.Excel)
                    {
                        // On Excel, each MasterKubun gets its own default row, so each kind is
                        // laid out on a separate row definition.
                        if (dataRow.MasterKubun == MasterType.Ippan)
                        {
                            dataRow.RowType = S4A00RowType.RowDefault_CoarseCommerce;
                        }
                        else if (dataRow.MasterKubun == MasterType.Kosaki)
                        {
                            dataRow.RowType = S4A00RowType.RowDefault_PettyCharge;
                        }
                        else if (dataRow.MasterKubun == MasterType.Warobiki)
                        {
                            dataRow.RowType = S4A00RowType.RowDefault_Discount;
                        }
                        else if (dataRow.MasterKubun == MasterType.Zairyo)
                        {
                            // 個別
                            dataRow.RowType = S4A00RowType.RowDefault_Article;
                            // セット時
                            if (dataRow.Suryo != 0)
                            {
                                // A Zairyo row with a non-zero Suryo uses the set row. With Suryo
                                // 0 it stays RowDefault_Article.
                                dataRow.RowType = S4A00RowType.RowDefault_Set;
                            }
                        }
                    }
                    else
                    {
                        // Only report output calls the hook; the Excel path above never does.
                        SetMeisaiRowType(context);
                    }
                    break;

                case BES4A00.DataKubunType.Denpyogokei:
                    // On Excel, a Denpyogokei followed directly by another Denpyogokei or a
                    // Kazeikeigokei loses its title. For example, Denpyogokei then Kazeikeigokei
                    // gives RowDenpyoTotal_NoTitle for the first. Report output, and the last
                    // record, where there is no next record, always get RowDenpyoTotal1.
                    dataRow.RowType = context.OutputType == OutputType.Excel
                        && nextDataRow != null
                        && (nextDataRow.DataKubun == BES4A00.DataKubunType.Denpyogokei
                            || nextDataRow.DataKubun == BES4A00.DataKubunType.Kazeikeigokei)
                        ? S4A00RowType.RowDenpyoTotal_NoTitle
                        : S4A00RowType.RowDenpyoTotal1;
                    break;

                case BES4A00.DataKubunType.Denpyoshokei:
                    // Denpyoshokei loses its title only when condition.IsGokei is set and the next
                    // record is a Denpyogokei or a Kazeikeigokei. In that case Excel gets
                    // RowDenpyoTotal_NoTitle and report output gets RowDenpyoTotalAndLine. In
                    // every other case, including the last record, the result is RowDenpyoTotal1.
                    dataRow.RowType = condition.IsGokei
                        && nextDataRow != null
                        && (nextDataRow.DataKubun == BES4A00.DataKubunType.Denpyogokei
                            || nextDataRow.DataKubun == BES4A00.DataKubunType.Kazeikeigokei)
                        ? context.OutputType == OutputType.Excel
                            ? S4A00RowType.RowDenpyoTotal_NoTitle
                            : S4A00RowType.RowDenpyoTotalAndLine
                        : S4A00RowType.RowDenpyoTotal1;
                    break;

                case BES4A00.DataKubunType.Kazeikeigokei:
                case BES4A00.DataKubunType.Kazeikeishokei:
                case BES4A00.DataKubunType.Kingakuzeikeikeigokei:
                    // These three kinds share the second total row on both output types and never
                    // look at the next record.
                    dataRow.RowType = S4A00RowType.RowDenpyoTotal2;
                    break;

                case BES4A00.DataKubunType.Key2GokeiMarks:
                case BES4A00.DataKubunType.Key2GokeiNormal:
                    // A Key2 total is untitled when the next record is a Key2GokeiNormal or a
                    // Key2HeikinKingaku. For example, Key2GokeiMarks followed by Key2GokeiNormal
                    // gives RowKey2Total_NoTitle, while Key2GokeiNormal followed by
                    // Key2HeikinTanka gives RowKey2Total.
                    dataRow.RowType = nextDataRow != null
                        && (nextDataRow.DataKubun == BES4A00.DataKubunType.Key2GokeiNormal
                            || nextDataRow.DataKubun == BES4A00.DataKubunType.Key2HeikinKingaku)
                        ? S4A00RowType.RowKey2Total_NoTitle
                        : S4A00RowType.RowKey2Total;
                    break;

                case BES4A00.DataKubunType.Key2HeikinTanka:
                case BES4A00.DataKubunType.Key2HeikinKingaku:
                    // Excel shares RowTotal2 for the average rows of all three levels, while
                    // report output uses a row specific to the level.
                    if (context.OutputType == OutputType.Excel)
                    {
                        dataRow.RowType = S4A00RowType.RowTotal2;
                    }
                    else
                    {
                        dataRow.RowType = S4A00RowType.RowKey2Total2;
                    }
                    break;

                case BES4A00.DataKubunType.Key1GokeiMarks:
                case BES4A00.DataKubunType.Key1GokeiNormal:
                    // Same rule as the Key2 totals, one level up: the row is untitled when
                    // followed by Key1GokeiNormal or Key1HeikinKingaku.
                    dataRow.RowType = nextDataRow != null
                        && (nextDataRow.DataKubun == BES4A00.DataKubunType.Key1GokeiNormal
                            || nextDataRow.DataKubun == BES4A00.DataKubunType.Key1HeikinKingaku)
                        ? S4A00RowType.RowKey1Total_NoTitle
                        : S4A00RowType.RowKey1Total;
                    break;

                case BES4A00.DataKubunType.Key1HeikinTanka:
                case BES4A00.DataKubunType.Key1HeikinKingaku:
                    // Excel uses the shared RowTotal2, and report output uses the Key1 average
                    // row.
                    if (context.OutputType == OutputType.Excel)
                    {
                        dataRow.RowType = S4A00RowType.RowTotal2;
                    }
                    else
                    {
                        dataRow.RowType = S4A00RowType.RowKey1Total2;
                    }
                    break;

                case BES4A00.DataKubunType.KikanGokeiMarks:
                case BES4A00.DataKubunType.KikanGokeiNormal:
                    // Same rule for the Kikan totals: the row is untitled when followed by
                    // KikanGokeiNormal or KikanHeikinKingaku. At the last record it keeps the
                    // title.
                    dataRow.RowType = nextDataRow != null
                        && (nextDataRow.DataKubun == BES4A00.DataKubunType.KikanGokeiNormal
                            || nextDataRow.DataKubun == BES4A00.DataKubunType.KikanHeikinKingaku)
                        ? S4A00RowType.RowKikanTotal_NoTitle
                        : S4A00RowType.RowKikanTotal;
                    break;

                case BES4A00.DataKubunType.KikanHeikinTanka:
                case BES4A00.DataKubunType.KikanHeikinKingaku:
                    // Excel uses the shared RowTotal2, and report output uses the Kikan average
                    // row.
                    if (context.OutputType == OutputType.Excel)
                    {
                        dataRow.RowType = S4A00RowType.RowTotal2;
                    }
                    else
                    {
                        dataRow.RowType = S4A00RowType.RowKikanTotal2;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// True for the Denpyo shokei and gokei kinds and for the Marks and Normal gokei at the
        /// Key2, Key1 and Kikan levels. This is the same set of eight as the second case group of
        /// the tax switches below. The Heikin and Kazeikei kinds are not included.
        /// </summary>
        private bool IsTotalRow(S4A00OutputEntity target)
        {
            return (target.DataKubun == BES4A00.DataKubunType.Denpyoshokei
                || target.DataKubun == BES4A00.DataKubunType.Denpyogokei
                || target.DataKubun == BES4A00.DataKubunType.Key2GokeiMarks
                || target.DataKubun == BES4A00.DataKubunType.Key2GokeiNormal
                || target.DataKubun == BES4A00.DataKubunType.Key1GokeiMarks
                || target.DataKubun == BES4A00.DataKubunType.Key1GokeiNormal
                || target.DataKubun == BES4A00.DataKubunType.KikanGokeiMarks
                || target.DataKubun == BES4A00.DataKubunType.KikanGokeiNormal);
        }

        /// <summary>
        /// 印刷項目ごとの印刷開始前(帳票中使用：串刺し項目を"串刺し区分"で判断すること）
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // The base handling runs first, so any Value, Format or Cancel set below is applied on
            // top of it.
            base.OnBeginItemPrint(context);
            //TORMETORuleEditorが使えないので、独自にOnBeginItemPrintを作成

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                // An item without a name cannot match any branch below, so it keeps what the base
                // produced.
                return;
            }

            // 見出し
            if (context.Item.OutputClass == OutputClass.Header)
            {
                #region 見出し
                List<BES4A00Condition> condition = context.Header as List<BES4A00Condition>;
                if (context.Item.Name == "PageManually")
                {
                    // Page number within the current ShireKamoku, taken from the counter that
                    // OnBeginPage increments and NeedToNextPage resets.
                    context.Item.Value = bufPageManually;
                }
                else if (context.Item.Name == "Key3Caption")
                {
                    String swpkey3 = String.Empty;
                    // When Key2 is SYOUHIN_CD or a lot key, the caption is indented by
                    // SysInfo.ShireKeta + 2 spaces. For example, ShireKeta 6 puts 8 spaces before
                    // the caption text.
                    if (condition[0].Key2 == KomokuID.SYOUHIN_CD
                        || condition[0].Key2 == KomokuID.LOT_1
                        || condition[0].Key2 == KomokuID.LOT_2)
                    {
                        swpkey3 = swpkey3.PadLeft(condition[0].SysInfo.ShireKeta + 2);
                        context.Item.Value = swpkey3 + "仕  入  先  名";
                    }
                    else
                    {
                        // Otherwise the indent is SysInfo.SyohinKeta + 2 when IsScd is set, and
                        // nothing when it is not. This is the same rule as GetSyohinItemBlank and
                        // the Key3Mei1 detail width, which keeps captions and data aligned.
                        if (condition[0].IsScd == true)
                        {
                            swpkey3 = swpkey3.PadLeft(
                                condition[0].SysInfo.SyohinKeta + 2);
                        }

                        context.Item.Value = swpkey3 + "商      品";
                    }
                }
                else if (context.Item.Name == "Kikaku_Color_SizeCaption")
                {
                    // The shared blank keeps this caption under the same indent as the Key3
                    // caption and the Kikaku_Color_Size detail item.
                    context.Item.Value = GetSyohinItemBlank(condition[0])
                        + KomokuEdit.EditKikakuColorSizeCaption(
                            condition[0].SysInfo.KikakuMei,
                            condition[0].SysInfo.ColorMei,
                            condition[0].SysInfo.SizeMei,
                            condition[0]);
                }
                else if (context.Item.Name == "TaniKubun1Caption")
                {
                    // The unit caption is always preceded by three spaces.
                    String taninSpace = "";
                    taninSpace = taninSpace.PadLeft(3);
                    context.Item.Value = taninSpace
                        + (condition[0]).SysInfo.TaniKubun1Mei;
                }
                else if (context.Item.Name == "TaniKubun1TaniCaption")
                {
                    context.Item.Value = (condition[0]).SysInfo.TaniMei;
                }
                #endregion
            }
            // 明細
            else if (context.Item.OutputClass == OutputClass.Detail)
            {
                List<BES4A00Condition> condition = context.Header as List<BES4A00Condition>;
                S4A00OutputEntity dataRow = context.Record as S4A00OutputEntity;
                // Shirebi has three outcomes: a follow-up line that shows the buffered Seisanbi,
                // the date on the first detail row, or cancellation on any other row.
                if (context.Item.Name == "Shirebi")
                {
                    // Follow-up case, taken when a Shirebi was printed for this same HeaderId. If
                    // IsSeisanbi is set and a Seisanbi was buffered, that Seisanbi is shown with
                    // parenthesis format pieces added. Otherwise the item is cancelled. Both
                    // buffers are cleared afterwards, so each printed Shirebi gets at most one
                    // follow-up.
                    if (m_PrintedShirebi && BufHeaderId == dataRow.HeaderId)
                    {
                        context.PeekPreviousRecord();
                        if (condition[0].IsSeisanbi && m_BufSeisanbi != IntDate.Empty)
                        {
                            context.Item.Value = m_BufSeisanbi;
                            context.Item.Format += "|(|)";
                        }
                        else
                        {
                            context.Item.Cancel = true;
                        }

                        m_PrintedShirebi = false;
                        BufHeaderId = 0;
                    }
                    else if (dataRow.IsFirstMeisai)
                    {
                        // When InjiTypeSyohin is set, nothing is changed here. The first detail's
                        // Shirebi then prints as the base left it, and no follow-up is buffered.
                        if (!condition[0].InjiTypeSyohin)
                        {
                            // Only the six default detail row types print Shirebi and buffer the
                            // follow-up state. Any other RowType on a first detail cancels the
                            // item.
                            if (dataRow.RowType == S4A00RowType.RowDefault_GeneralCommodity
                                || dataRow.RowType == S4A00RowType.RowDefault_CoarseCommerce
                                || dataRow.RowType == S4A00RowType.RowDefault_PettyCharge
                                || dataRow.RowType == S4A00RowType.RowDefault_Discount
                                || dataRow.RowType == S4A00RowType.RowDefault_Article
                                || dataRow.RowType == S4A00RowType.RowDefault_Set)
                            {
                                context.Item.Format += "| | ";

                                // Buffering the flag, Seisanbi and HeaderId here is what lets the
                                // next Shirebi item of the same header take the follow-up branch
                                // above.
                                m_PrintedShirebi = true;
                                m_BufSeisanbi = dataRow.Seisanbi;
                                BufHeaderId = dataRow.HeaderId;
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }
                        }
                    }
                    else
                    {
                        // A non-first detail row with no pending follow-up shows no Shirebi.
                        context.Item.Cancel = true;
                    }
                }
                else if (context.Item.Name == "SyohizeiTo")
                {
                    // SyohizeiTo chooses its format, or replaces its value with fixed text,
                    // according to DataKubun. The <...> and (...) formats give the two tax
                    // presentations, and a non-taxable amount shows 非課税 with an empty format.
                    switch (dataRow.DataKubun)
                    {
                        case BES4A00.DataKubunType.Meisai:
                            // A Meisai with ZeiRitsu 0 shows the fixed text. Otherwise, Exclusive
                            // gets the <...> format and any other ZeikomiKubun gets the (...)
                            // format.
                            if (dataRow.ZeiRitsu != 0)
                            {
                                // 外税の場合
                                if (dataRow.ZeikomiKubun
                                    == TaxType.Exclusive)
                                {
                                    context.Item.Format = "<S,SSS,SSS,SS9>";
                                }
                                else
                                {
                                    context.Item.Format = "(S,SSS,SSS,SS9)";
                                }
                            }
                            else
                            {
                                context.Item.Format = string.Empty;
                                context.Item.Value = "非課税";
                            }

                            break;

                        case BES4A00.DataKubunType.Denpyoshokei:
                        case BES4A00.DataKubunType.Denpyogokei:
                        case BES4A00.DataKubunType.Key2GokeiMarks:
                        case BES4A00.DataKubunType.Key2GokeiNormal:
                        case BES4A00.DataKubunType.Key1GokeiMarks:
                        case BES4A00.DataKubunType.Key1GokeiNormal:
                        case BES4A00.DataKubunType.KikanGokeiMarks:
                        case BES4A00.DataKubunType.KikanGokeiNormal:
                            // Totals choose by ZeiCalcOutput: Setto shows the fixed text, Settomei
                            // gets the (...) format, and every other value gets the <...> format.
                            if (dataRow.ZeiCalcOutput == ZeiCalcOutputType.Setto)
                            {
                                context.Item.Format = string.Empty;
                                context.Item.Value = "非課税";
                            }
                            else if (dataRow.ZeiCalcOutput
                                == ZeiCalcOutputType.Settomei)
                            {
                                context.Item.Format = "(S,SSS,SSS,SS9)";
                            }
                            else
                            {
                                context.Item.Format = "<S,SSS,SSS,SS9>";
                            }

                            break;

                        case BES4A00.DataKubunType.Kazeikeigokei:
                        case BES4A00.DataKubunType.Kazeikeishokei:
                        case BES4A00.DataKubunType.Key2HeikinTanka:
                        case BES4A00.DataKubunType.Key2HeikinKingaku:
                        case BES4A00.DataKubunType.Key1HeikinTanka:
                        case BES4A00.DataKubunType.Key1HeikinKingaku:
                        case BES4A00.DataKubunType.KikanHeikinTanka:
                        case BES4A00.DataKubunType.KikanHeikinKingaku:
                            // Kazeikei totals and all average rows show the amount only for
                            // Settoden, in the (...) format; for any other ZeiCalcOutput the item
                            // is cancelled.
                            if (dataRow.ZeiCalcOutput == ZeiCalcOutputType.Settoden)
                            {
                                context.Item.Format = "(S,SSS,SSS,SS9)";
                            }
                            else
                            {
                                context.Item.Cancel = true;
                            }

                            break;

                        case BES4A00.DataKubunType.Kingakuzeikeikeigokei:
                            // This kind never shows SyohizeiTo.
                            context.Item.Cancel = true;
                            break;

                        // Other DataKubun values keep the base result.
                        default:
                            break;
                    }
                }
                else if (context.Item.Name == "Key3Mei1")
                {
                    // When Key2 is SYOUHIN_CD or a lot key, the width passed to
                    // GetDisplayDigitText adds the code column (ShireKeta + 2) to the name digits.
                    // For example, TorihikisakiDisplayDigits 20 and ShireKeta 6 give 28.
                    if (condition[0].Key2 == KomokuID.SYOUHIN_CD
                        || condition[0].Key2 == KomokuID.LOT_1
                        || condition[0].Key2 == KomokuID.LOT_2)
                    {
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(
                            dataRow.Key3Mei1,
                            condition[0].TorihikisakiDisplayDigits
                                + condition[0].SysInfo.ShireKeta + 2);
                    }
                    else
                    {
                        // Otherwise SyohinMeiDisplayDigits is widened by SyohinKeta + 2 only when
                        // IsScd is set, which matches the header indent.
                        Int32 scdSpace = condition[0].IsScd
                            ? condition[0].SysInfo.SyohinKeta + 2
                            : 0;

                        context.Item.Value = KomokuEdit.GetDisplayDigitText(
                            dataRow.Key3Mei1,
                            condition[0].SyohinMeiDisplayDigits + scdSpace);
                    }
                }
                else if (context.Item.Name == "Key3Mei2")
                {
                    // Key3Mei2 always uses the TorihikisakiDisplayDigits + ShireKeta + 2 width,
                    // whatever Key2 is.
                    context.Item.Value = KomokuEdit.GetDisplayDigitText(
                        dataRow.Key3Mei2,
                        condition[0].TorihikisakiDisplayDigits
                            + condition[0].SysInfo.ShireKeta + 2);
                }
                else if (context.Item.Name == "SyohinMei2")
                {
                    // The same blank as the captions goes in front of the width-limited
                    // SyohinMei2.
                    context.Item.Value = GetSyohinItemBlank(condition[0])
                        + KomokuEdit.GetDisplayDigitText(
                            dataRow.SyohinMei2,
                            condition[0].SyohinMei2DisplayDigits);
                }
                else if (context.Item.Name == "Kikaku_Color_Size")
                {
                    // KikakuKataban goes through GetDisplayDigitText with
                    // KikakuKatabanDisplayDigits before it is combined with Color and Size. The
                    // result is then prefixed with the shared blank.
                    context.Item.Value = GetSyohinItemBlank(condition[0])
                        + KomokuEdit.EditKikakuColorSize(
                            KomokuEdit.GetDisplayDigitText(
                                dataRow.KikakuKataban,
                                condition[0].KikakuKatabanDisplayDigits),
                            dataRow.Color,
                            dataRow.Size,
                            condition[0]);
                }
                else if (context.Item.Name == "TaniKubun")
                {
                    // Only MasterKubun Meisai rows get a unit name; other rows keep the base
                    // value.
                    if (dataRow.MasterKubun == MasterType.Meisai)
                    {
                        context.Item.Value = KomokuEdit.GetTaniKubunMei(
                            dataRow.TaniKubun, condition[0].SysInfo);
                    }
                }
                // [2.1.3.0] MOD START
                else if (context.Item.Name == "LotLimit")
                {
                    // An empty LotLimit keeps the base value. Otherwise EditDate formats it using
                    // SysInfo.Nengo.
                    if (dataRow.LotLimit != IntDate.Empty)
                    {
                        context.Item.Value = KomokuEdit.EditDate(
                            condition[0].SysInfo.Nengo, 1, (int)dataRow.LotLimit);
                    }
                }
                // [2.1.3.0] MOD END

                // 先頭以外の明細行には表示しない項目
                else if (context.Item.Name == "Denku"
                    || context.Item.Name == "Shirebi"
                    || context.Item.Name == "DenpyoNo"
                    || context.Item.Name == "ChumonNo"
                    || context.Item.Name == "BumonCode"
                    || context.Item.Name == "TantosyaCode")
                {
                    // These items appear only on the first detail row of a header and are
                    // cancelled on every other row.
                    if (!dataRow.IsFirstMeisai)
                    {
                        context.Item.Cancel = true;
                    }
                }
                else if (context.Item.Name == "KingakuZeikomiMark")
                {
                    // Print output marks tax-inclusive rows with an asterisk and clears the mark
                    // on other rows. The Excel hook writes text for this item instead.
                    context.Item.Value = dataRow.ZeikomiKubun == TaxType.Inclusive
                        ? "*" : string.Empty;
                }
            }
        }

        /// <summary>
        /// 項目ごとの印刷開始前(エクセル出力）
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            // As in the print hook, the base runs first and items without a name keep its result.
            base.OnBeginItemExcel(context);
            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }

            if (context.Item.OutputClass == OutputClass.Header)
            {
                #region 見出し
                List<BES4A00Condition> condition = context.Header as List<BES4A00Condition>;
                if (context.Item.Name == "Key3CodeCaption")
                {
                    // When Key2 is SYOUHIN_CD or a lot key, the Key3 captions are built as if the
                    // key were TORIHIKISAKI_CD; otherwise they are built for SYOUHIN_CD. The same
                    // mapping is repeated for all three Key3 caption items.
                    KomokuID key2 = (condition[0].Key2 == KomokuID.SYOUHIN_CD
                        || condition[0].Key2 == KomokuID.LOT_1
                        || condition[0].Key2 == KomokuID.LOT_2)
                        ? KomokuID.TORIHIKISAKI_CD
                        : KomokuID.SYOUHIN_CD;

                    // The overrides below turn the mapped key into the code caption.
                    context.Item.Value = SetExcelKeyCodeCaption(key2, condition[0].SysInfo);
                }
                else if (context.Item.Name == "Key3Mei1Caption")
                {
                    KomokuID key2 = (condition[0].Key2 == KomokuID.SYOUHIN_CD
                        || condition[0].Key2 == KomokuID.LOT_1
                        || condition[0].Key2 == KomokuID.LOT_2)
                        ? KomokuID.TORIHIKISAKI_CD
                        : KomokuID.SYOUHIN_CD;

                    // The mapped key goes through the first-name caption override.
                    context.Item.Value = SetExcelKeyMei1Caption(key2, condition[0].SysInfo);
                }
                else if (context.Item.Name == "Key3Mei2Caption")
                {
                    KomokuID key2 = (condition[0].Key2 == KomokuID.SYOUHIN_CD
                        || condition[0].Key2 == KomokuID.LOT_1
                        || condition[0].Key2 == KomokuID.LOT_2)
                        ? KomokuID.TORIHIKISAKI_CD
                        : KomokuID.SYOUHIN_CD;
                    // The mapped key goes through the second-name caption override.
                    context.Item.Value = SetExcelKeyMei2Caption(key2, condition[0].SysInfo);
                }
                #endregion
            }
            else if (context.Item.OutputClass == OutputClass.Detail)
            {
                List<BES4A00Condition> condition = context.Header as List<BES4A00Condition>;
                S4A00OutputEntity dataRow = context.Record as S4A00OutputEntity;
                // ここに持って来たのは、エクセルだけ別の状態にしても意味が無いったから。
                // このサブルーチンで処理しても帳票とエクセルで同じもの扱いになるので
                // 細かい設定はエクセル側をいじってやる必要がある。
                #region 明細
                if (context.Item.Name == "Key1Code"
                    && condition[0].Key1 == KomokuID.GENZEI)
                {
                    // For a GENZEI Key1, the code column and the first-name column are both
                    // derived from the Key1Code text by the rate helpers below.
                    context.Item.Value = GetKey1CodeForZeiRitsu(dataRow.Key1Code, condition[0].SysInfo);
                }
                else if (context.Item.Name == "Key1Mei1"
                    && condition[0].Key1 == KomokuID.GENZEI)
                {
                    context.Item.Value = GetKey1Mei1ForZeiRitsu(dataRow.Key1Code, condition[0].SysInfo);
                }
                else if (context.Item.Name == "ShireKamoku")
                {
                    // Excel receives ShireKamoku and DataKubun as plain integers.
                    context.Item.Value = (Int32)dataRow.ShireKamoku;
                }
                // [3.0.8.1] データ区分をExcel出力対象にセットする。 Start
                else if (context.Item.Name == "DataKubun")
                {
                    context.Item.Value = (Int32)dataRow.DataKubun;
                }
                // [3.0.8.1] End
                else if (context.Item.Name == "Key1Code"
                    && (condition[0].Key1 == KomokuID.LOT_1
                    || condition[0].Key1 == KomokuID.LOT_2))
                {
                    // For lot keys, the Key1 code and first-name columns carry SyohinCode and
                    // SyohinMei from the row instead of the Key1 fields.
                    context.Item.Value = dataRow.SyohinCode;
                }
                else if (context.Item.Name == "Key1Mei1"
                    && (condition[0].Key1 == KomokuID.LOT_1
                    || condition[0].Key1 == KomokuID.LOT_2))
                {
                    context.Item.Value = dataRow.SyohinMei;
                }
                else if (context.Item.Name == "Key1Mei2"
                    && condition[0].Key1 == KomokuID.LOT_1)
                {
                    // LOT_1 puts LotNo in the second-name column.
                    context.Item.Value = dataRow.LotNo;
                }
                else if (context.Item.Name == "Key1Mei2"
                    && condition[0].Key1 == KomokuID.LOT_2)
                {
                    // LOT_2 puts LotLimit there as an integer, or an empty string when it is
                    // IntDate.Empty. The object cast lets the conditional mix a string and an
                    // Int32.
                    context.Item.Value = dataRow.LotLimit == IntDate.Empty
                        ? (object)String.Empty
                        : (Int32)dataRow.LotLimit;
                }
                else if (context.Item.Name == "Key2Code"
                    && (condition[0].Key2 == KomokuID.LOT_1
                    || condition[0].Key2 == KomokuID.LOT_2))
                {
                    // For lot keys, the Key2 columns follow the same rules as the Key1 columns
                    // above.
                    context.Item.Value = dataRow.SyohinCode;
                }
                else if (context.Item.Name == "Key2Mei1"
                    && (condition[0].Key2 == KomokuID.LOT_1
                    || condition[0].Key2 == KomokuID.LOT_2))
                {
                    context.Item.Value = dataRow.SyohinMei;
                }
                else if (context.Item.Name == "Key2Mei2"
                    && condition[0].Key2 == KomokuID.LOT_1)
                {
                    context.Item.Value = dataRow.LotNo;
                }
                else if (context.Item.Name == "Key2Mei2"
                    && condition[0].Key2 == KomokuID.LOT_2)
                {
                    context.Item.Value = dataRow.LotLimit == IntDate.Empty
                        ? (object)String.Empty
                        : (Int32)dataRow.LotLimit;
                }
                else if (context.Item.Name == "LotLimit")
                {
                    // Unlike the lot name columns, the LotLimit column is written as an integer
                    // even when it is empty.
                    context.Item.Value = (Int32)dataRow.LotLimit;
                }
                else if (context.Item.Name == "Shirebi")
                {
                    // Excel always writes Shirebi and Seisanbi as integers on every row; the
                    // first-row and follow-up logic of the print path does not apply here.
                    context.Item.Value = (Int32)dataRow.Shirebi;
                }
                else if (context.Item.Name == "Seisanbi")
                {
                    context.Item.Value = (Int32)dataRow.Seisanbi;
                }
                else if (context.Item.Name == "SpotMei1")
                {
                    // The Spot names are written only when AitesakiId is non-zero; otherwise the
                    // base value stays.
                    if (dataRow.AitesakiId != 0)
                    {
                        context.Item.Value = dataRow.SpotMei1;
                    }
                }
                else if (context.Item.Name == "SpotMei2")
                {
                    if (dataRow.AitesakiId != 0)
                    {
                        context.Item.Value = dataRow.SpotMei2;
                    }
                }
                else if (context.Item.Name == "KingakuZeikomiMark")
                {
                    // Inclusive rows read 税込, other rows with ZeiRitsu 0 read 非課税, and the rest
                    // are empty. Inclusive takes priority even when ZeiRitsu is 0.
                    context.Item.Value = dataRow.ZeikomiKubun == TaxType.Inclusive ? "税込" :
                        dataRow.ZeiRitsu == 0 ? "非課税" : String.Empty;
                }
                else if (context.Item.Name == "SotoZeigaku")
                {
                    switch (dataRow.DataKubun)
                    {
                        case BES4A00.DataKubunType.Meisai:
                            // A Meisai shows SotoZeigaku only when it is taxed and Exclusive. Null
                            // leaves the cell blank.
                            if (dataRow.ZeiRitsu != 0 && dataRow.ZeikomiKubun == TaxType.Exclusive)
                            {
                                context.Item.Value = dataRow.SotoZeigaku;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                            break;
                        case BES4A00.DataKubunType.Denpyoshokei:
                        case BES4A00.DataKubunType.Denpyogokei:
                        case BES4A00.DataKubunType.Key2GokeiMarks:
                        case BES4A00.DataKubunType.Key2GokeiNormal:
                        case BES4A00.DataKubunType.Key1GokeiMarks:
                        case BES4A00.DataKubunType.Key1GokeiNormal:
                        case BES4A00.DataKubunType.KikanGokeiMarks:
                        case BES4A00.DataKubunType.KikanGokeiNormal:
                            // Totals show outer tax only for Dentou or Settoden. CanUseDenkei then
                            // selects SotoZeiGokei rather than SotoZeigaku.
                            if (dataRow.ZeiCalcOutput == ZeiCalcOutputType.Dentou ||
                                dataRow.ZeiCalcOutput == ZeiCalcOutputType.Settoden)
                            {
                                if (condition[0].CanUseDenkei)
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
                        // DataKubun values not listed, such as the averages, keep the base value.
                        default:
                            break;
                    }
                }
                else if (context.Item.Name == "UchiZeigaku")
                {
                    switch (dataRow.DataKubun)
                    {
                        case BES4A00.DataKubunType.Meisai:
                            // This mirrors SotoZeigaku: a Meisai shows UchiZeigaku only when it is
                            // taxed and Inclusive.
                            if (dataRow.ZeiRitsu != 0 && dataRow.ZeikomiKubun == TaxType.Inclusive)
                            {
                                context.Item.Value = dataRow.UchiZeigaku;
                            }
                            else
                            {
                                context.Item.Value = null;
                            }
                            break;
                        case BES4A00.DataKubunType.Denpyoshokei:
                        case BES4A00.DataKubunType.Denpyogokei:
                        case BES4A00.DataKubunType.Key2GokeiMarks:
                        case BES4A00.DataKubunType.Key2GokeiNormal:
                        case BES4A00.DataKubunType.Key1GokeiMarks:
                        case BES4A00.DataKubunType.Key1GokeiNormal:
                        case BES4A00.DataKubunType.KikanGokeiMarks:
                        case BES4A00.DataKubunType.KikanGokeiNormal:
                            // Totals show inner tax only for Settomei or Settoden, with
                            // CanUseDenkei selecting UchiZeiGokei.
                            if (dataRow.ZeiCalcOutput == ZeiCalcOutputType.Settomei ||
                                dataRow.ZeiCalcOutput == ZeiCalcOutputType.Settoden)
                            {
                                if (condition[0].CanUseDenkei)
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
                        default:
                            break;
                    }
                }
                else if (context.Item.Name == "TaniKubun")
                {
                    if (dataRow.MasterKubun == MasterType.Meisai)
                    {
                        // Maps PkbnType One to Five to the matching SysInfo unit name; any other
                        // value keeps the base value. The print path uses
                        // KomokuEdit.GetTaniKubunMei for the same item.
                        switch (dataRow.TaniKubun)
                        {
                            case PkbnType.One:
                                context.Item.Value = condition[0].SysInfo.TaniKubun1Mei;
                                break;
                            case PkbnType.Two:
                                context.Item.Value = condition[0].SysInfo.TaniKubun2Mei;
                                break;
                            case PkbnType.Three:
                                context.Item.Value = condition[0].SysInfo.TaniKubun3Mei;
                                break;
                            case PkbnType.Four:
                                context.Item.Value = condition[0].SysInfo.TaniKubun4Mei;
                                break;
                            case PkbnType.Five:
                                context.Item.Value = condition[0].SysInfo.TaniKubun5Mei;
                                break;
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Removes every occurrence of the mark from the code and parses the rest as a decimal. It
        /// returns null when parsing fails, and otherwise the rate together with whether the mark
        /// was present. For example, with a mark of * the code 8* gives (8, true) and 10 gives (10,
        /// false).
        /// </summary>
        private Tuple<decimal, bool> GetZeiRitsuAndIsReduced(string key1Code, string keigenZeiRitsuMark)
        {
            decimal zeiRitsu;
            if (!decimal.TryParse(key1Code.Replace(keigenZeiRitsuMark, string.Empty), out zeiRitsu))
            {
                return null;
            }

            return new Tuple<decimal, bool>(zeiRitsu, key1Code.Contains(keigenZeiRitsuMark));
        }

        /// <summary>
        /// Returns the rate with one decimal place, right-aligned to width 3, or an empty string
        /// when the code does not parse or the rate is 0. For example, 8 gives 8.0 and 10 gives
        /// 10.0, which is already wider than 3.
        /// </summary>
        private string GetKey1CodeForZeiRitsu(string key1Code, BESysInfo sysInfo)
        {
            var zeiInfo = GetZeiRitsuAndIsReduced(key1Code, sysInfo.KeigenZeiritsuMark);
            if (zeiInfo == null)
            {
                return string.Empty;
            }

            if (zeiInfo.Item1 == 0)
            {
                return string.Empty;
            }
            else
            {
                return string.Format("{0,3:F1}", zeiInfo.Item1);
            }
        }

        /// <summary>
        /// Returns the mark for a reduced rate, a single space for any other parsed rate (0
        /// included), and an empty string when the code does not parse.
        /// </summary>
        private string GetKey1Mei1ForZeiRitsu(string key1Code, BESysInfo sysInfo)
        {
            var zeiInfo = GetZeiRitsuAndIsReduced(key1Code, sysInfo.KeigenZeiritsuMark);
            if (zeiInfo == null)
            {
                return string.Empty;
            }

            if (zeiInfo.Item2)
            {
                return sysInfo.KeigenZeiritsuMark;
            }
            else
            {
                return " ";
            }
        }

        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output never breaks pages through this method.
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }

            // A break already requested in the context is honoured before any comparison with the
            // next record.
            if (context.NextPage)
            {
                return true;
            }

            S4A00OutputEntity dataRow = context.Record as S4A00OutputEntity;
            // The current record is compared with the peeked next one. At the last record there is
            // no next record, so no break happens.
            S4A00OutputEntity nextDataRow = context.PeekNextRecord() as S4A00OutputEntity;

            //--------------------------------------
            // 改ページ(課目が変わったか?)
            //--------------------------------------
            if (dataRow != null && nextDataRow != null)
            {
                // A ShireKamoku change breaks the page and resets the counter and the Key1Code
                // buffer, so the next page is numbered 1 and rewrites BookMark2.
                if (dataRow.ShireKamoku != nextDataRow.ShireKamoku)
                {
                    bufPageManually = 0;
                    bufKey1Code = null;

                    return true;
                }
                else if (dataRow.Key1Code != nextDataRow.Key1Code)
                {
                    // A change in Key1Code alone also breaks the page, but the page counter keeps
                    // running.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The first switch picks the base name: fixed text for BUMON_G and the lot keys, otherwise
        /// EditBunruiId with trailing whitespace trimmed.
        /// </summary>
        protected override Str SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // [3.1] エクセルの項目名に付加される"コード"は全半角のスペースも共に除く
            Str koumoku;
            switch (key)
            {
                case KomokuID.BUMON_G:
                    koumoku = "部門グループ";
                    break;
                case KomokuID.LOT_1:
                case KomokuID.LOT_2:
                    koumoku = "商品コード";
                    break;
                default:
                    koumoku = KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd();
                    break;
            }

            // The second switch decides the suffix. SIIRENGAPPI returns a fixed caption and
            // ignores the base name. The listed keys have no code column and return the base name
            // as it is. Every other key gets the code suffix added, so for example TORIHIKISAKI_CD
            // gets its trimmed name followed by コード.
            switch (key)
            {
                // 仕入日
                case KomokuID.SIIRENGAPPI:
                    return "仕入日";
                // 該当項目は、"コード"の項目そのものがない
                case KomokuID.DENPYO_NO:
                case KomokuID.TEKIYO_CD:
                case KomokuID.KATABAN:
                case KomokuID.COLOR:
                case KomokuID.SIZE:
                case KomokuID.CHUMON_NO:
                case KomokuID.NENGAPPI:
                // ロット
                case KomokuID.LOT_1:
                case KomokuID.LOT_2:
                // 軽減/標準
                case KomokuID.GENZEI:
                    return koumoku;
                default:
                    return koumoku + "コード";
            }
        }

        /// <summary>
        /// The first-name caption uses its own base names: fixed text for BUMON_G, TEKIYO_CD and
        /// the lot keys, otherwise SysInfo.GetName trimmed at the end.
        /// </summary>
        protected override Str SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // [3.1] エクセルの項目名に付加される"コード"は全半角のスペースも共に除く
            Str koumoku;
            switch (key)
            {
                case KomokuID.BUMON_G:
                    koumoku = "部門グループ";
                    break;
                case KomokuID.TEKIYO_CD:
                    // 商品の摘要だけ、項目名が違うので別途条件設定
                    koumoku = "摘要";
                    break;
                case KomokuID.LOT_1:
                case KomokuID.LOT_2:
                    koumoku = "商品";
                    break;
                default:
                    // 上記以外の"コード"付きはそのままに
                    koumoku = sysInfo.GetName(key, false).TrimEnd();
                    break;
            }

            // Keys with fixed wording get an empty caption, GENZEI gets a fixed caption for its
            // mark column, TORIHIKISAKI_CD gets the name suffix with １, and every other key gets
            // the plain name suffix.
            switch (key)
            {
                // 串刺し固定文言
                case KomokuID.DENPYO_NO:
                case KomokuID.KATABAN:
                case KomokuID.COLOR:
                case KomokuID.SIZE:
                case KomokuID.CHUMON_NO:
                case KomokuID.SIIRENGAPPI:
                case KomokuID.NENGAPPI:
                    return "";
                // 軽減税率マーク文言
                case KomokuID.GENZEI:
                    return "軽減税率マーク";
                // 取引先の場合は項目名も別条件に
                case KomokuID.TORIHIKISAKI_CD:
                    return koumoku + "名１";
                // 上記以外はそのままに
                default:
                    return koumoku + "名";
            }
        }

        /// <summary>
        /// Lot keys have fixed second-name captions. Every other key takes the trimmed EditBunruiId
        /// text followed by the second-name suffix.
        /// </summary>
        protected override Str SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
        {
            switch (key)
            {
                case KomokuID.LOT_1:
                    return "ロットNo";
                case KomokuID.LOT_2:
                    return "ロット期限";
                default:
                    // [3.1] エクセルの項目名に付加される"コード"は全半角のスペースも共に除く
                    return KomokuEdit.EditBunruiId(key, sysInfo, false).TrimEnd() + "名２";
            }
        }

        // [2.1.3.0] PowerEditorになくて、システム追加仕様の処理
        protected Boolean HasSyohinMei2Row(BES4A00Condition condition, String syohinMei2)
        {
            // True only when IsSyohinMei2 is set and syohinMei2 is neither null nor empty. A
            // string of spaces therefore still counts as present.
            return condition.IsSyohinMei2 == true
                && String.IsNullOrEmpty(syohinMei2) == false;
        }

        // [2.0] 規格、色、サイズの内、ひとつでも存在していればtrue
        protected Boolean HasKikakuRow(BES4A00Condition condition, S4A00OutputEntity dataRow)
        {
            // Each of IsKikaku, IsColor and IsSize is paired with its own field. One enabled flag
            // whose field is not null or empty is enough to return true.
            return (condition.IsKikaku == true
                && String.IsNullOrEmpty(dataRow.KikakuKataban) == false)
                || (condition.IsColor == true
                && String.IsNullOrEmpty(dataRow.Color) == false)
                || (condition.IsSize == true
                && String.IsNullOrEmpty(dataRow.Size) == false);
        }

        /// <summary>
        /// 商品の入力ここからブランク幅の取得
        /// </summary>
        /// <param name="condition">[in] 検索条件</param>
        /// <returns>ブランク幅</returns>
        private String GetSyohinItemBlank(BES4A00Condition condition)
        {
            // This follows the same indent rule as the Key3Caption header. For SYOUHIN_CD or lot
            // Key2 the blank is ShireKeta + 2 spaces; otherwise it is SyohinKeta + 2 when IsScd is
            // set, and empty when it is not. For example, SyohinKeta 8 with IsScd gives 10 spaces.
            if (condition.Key2 == KomokuID.SYOUHIN_CD
                || condition.Key2 == KomokuID.LOT_1
                || condition.Key2 == KomokuID.LOT_2)
            {
                return String.Empty.PadLeft(condition.SysInfo.ShireKeta + 2);
            }
            else if (condition.IsScd)
            {
                return String.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2);
            }

            return String.Empty;
        }

        /// <summary>
        /// 印刷行タイプ
        /// </summary>
        protected static class S4A00RowType
        {
            /// <summary>
            /// Each constant's value is the same text as its name. SetRowType assigns these values
            /// to RowType, and OnBeginItemPrint compares RowType against the six RowDefault detail
            /// values to decide whether Shirebi prints.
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
            public const string RowTotal2 = "RowTotal2";
            public const string RowDenpyoTotalLine = "RowDenpyoTotalLine";
            public const string RowTotalLine = "RowTotalLine";
            public const string RowKey1Key2Line = "RowKey1Key2Line";
            public const string RowKikanLine = "RowKikanLine";
        }
    }
}
