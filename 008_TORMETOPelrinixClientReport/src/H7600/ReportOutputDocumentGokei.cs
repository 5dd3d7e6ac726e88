/*
 * Controls how records of type H7600OutputEntityGokei are paged, laid out and printed as a report
 * document. Every report-wide setting is read from the first entry of the List<BEH7600Condition>
 * held in context.Header. NeedToNextPage breaks pages when denku or Key1Code changes. OnBeginPage
 * turns those group starts into PDF bookmarks. SetRowType and OnBeforeRecordOutput choose row
 * layouts and push total rows that do not fit onto a new page, while OnAfterRecordOutput inserts
 * copied records as extra correction and blank rows. OnBeginItemPrint then fills, blanks,
 * reformats or colours single print items, and the two bookmark fields are the only state kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using static TORMETO.Pelrinix.BusinessEntity.BE7600Line;
using CalcTaxPelrinix = TORMETO.Pelrinix.BusinessEntity.CalcTaxKan;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using TORMETO.Controls;

namespace TORMETO.Pelrinix.Client.Report.H7600
{
    /// <summary>
    /// Report document for the Gokei variant of H7600. All of its behaviour comes from overriding
    /// hooks of PelrinixReportOutputDocumentBase, with BEH7600Condition as the condition type.
    /// </summary>
    public class ReportOutputDocumentGokei : PelrinixReportOutputDocumentBase<BEH7600Condition>
    {
        #region field

        /// <summary>
        /// Code of the record that last produced a second-level bookmark. It is reset to null
        /// whenever the denku changes, so the first code under a new denku gets its own bookmark
        /// even if it equals the previous code.
        /// </summary>
        string m_BookMarkCode;

        /// <summary>
        /// Denku of the record that last produced a first-level bookmark, stored as short. Because
        /// it starts at -1, the first PDF page writes a denku bookmark unless its denku also casts
        /// to -1.
        /// </summary>
        short m_BookMarkDenku = -1;

        #endregion

        #region override method

        /// <summary>
        /// 新しいページを開始した時に通知されます。
        /// <param name="context">ドキュメント コンテキスト。</param>
        /// </summary>
        protected override void OnBeginPage(DocumentContext context)
        {
            // Runs at each new page. The record seen here is compared with the remembered fields,
            // so a group that spans several pages gets its bookmarks once, on its first page, and
            // not again on each following page.
            List<BEH7600Condition> conditions = context.Header as List<BEH7600Condition>;
            H7600OutputEntityGokei record = context.Record as H7600OutputEntityGokei;
            // A header or record of another type ends the method without touching bookmarks or the
            // remembered fields.
            if ((conditions == null) || (record == null)) return;

            #region Bookmark

            // Bookmarks are only made for PDF output. For any other output type the remembered
            // fields stay untouched.
            if (context.OutputType == OutputType.PDF)
            {
                // 科目、補助
                if (conditions[0].Key1 != KomokuID.None)
                {
                    // 伝区
                    if ((short)record.denku != m_BookMarkDenku)
                    {
                        // A new denku starts a first-level bookmark. Resetting m_BookMarkCode to
                        // null here makes the check below write a second-level bookmark for this
                        // record's code under the new denku.
                        string denkuEdit = Define.EditDenkuForBookmark(record.denku);
                        context.BookMark1 = denkuEdit.Trim();
                        m_BookMarkDenku = (short)record.denku;
                        m_BookMarkCode = null;
                    }

                    // The second level is written only when the record's BookMarkCode differs from
                    // the last one. Its text is built the same way as the Key1Title item: Bumon
                    // uses the group-code editor and every other key uses the general code editor.
                    if (record.BookMarkCode !=
                    m_BookMarkCode)
                    {
                        string BookMark2 = string.Empty;
                        if (conditions[0].Key1 == KomokuID.Bumon)
                        {
                            BookMark2 = KomokuEdit.EditFormBumonGroupCode(conditions[0].SysInfo.BumonKeta, record.BookMarkCode, record.BookMarkMei1);
                        }
                        else
                        {
                            // 科目ブックマーク設定
                            BookMark2 = KomokuEdit.EditCode(conditions[0].Key1, conditions[0].SysInfo, record.BookMarkCode, record.BookMarkMei1, record.BookMarkMei2);
                        }

                        context.BookMark2 = BookMark2.Trim();
                        // Remembering the code stops later pages with the same code from adding
                        // another bookmark.
                        m_BookMarkCode = record.BookMarkCode;
                    }
                }
                else
                {
                    // 伝区
                    if ((short)record.denku != m_BookMarkDenku)
                    {
                        // 伝区ブックマーク設定
                        string denkuEdit = Define.EditDenkuForBookmark(record.denku);
                        // Without a key item (Key1 is None), only denku bookmarks are made, and
                        // m_BookMarkCode is neither read nor changed.
                        context.BookMark1 = denkuEdit.Trim();
                        m_BookMarkDenku = (short)record.denku;
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// 行の種類選択
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            //OutputRecordに格納されたデータを元に
            //Reportに出力する行の種類を決定するメソッド 

            List<BEH7600Condition> conds = context.Header as List<BEH7600Condition>;
            // Maps the first condition's DetailType and the record's DataKubun to the name of the
            // row layout to use. Combinations not listed leave RowType unchanged by this method,
            // such as total kinds in either mode or any non-Uchiwake kind in Detail mode.
            H7600OutputEntityGokei newRecord = context.Record as H7600OutputEntityGokei;

            DetailType detailType = conds[0].DetailType;
            switch (detailType)
            {
                case DetailType.NonDetail:
                    switch (newRecord.DataKubun)
                    {
                        case DataKubunType.Uriage:
                        case DataKubunType.Shiire:
                            // Uriage and Shiire rows choose their layout from ZeiTsuchi. Excluded
                            // uses RowDefault2, and every other value uses RowDefault1.
                            if (newRecord.ZeiTsuchi == CalcTaxPelrinix.Excluded)
                            {
                                newRecord.RowType = "RowDefault2";
                            }
                            else
                            {
                                newRecord.RowType = "RowDefault1";
                            }
                            break;
                        case DataKubunType.Uchiwake:
                            newRecord.RowType = "RowUchiwake";
                            break;
                        case DataKubunType.Header:
                            newRecord.RowType = "RowDefault_Hedar";
                            break;
                    }
                    break;
                case DetailType.Detail:
                    switch (newRecord.DataKubun)
                    {
                        // In Detail mode, only Uchiwake rows receive a layout here.
                        case DataKubunType.Uchiwake:
                            newRecord.RowType = "RowUchiwake";
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 改ページ処理
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Looks one record ahead to decide on a page break. When either the current or the
            // next record is missing or of another type, no break is requested.
            H7600OutputEntityGokei record = context.Record as H7600OutputEntityGokei;
            H7600OutputEntityGokei nextRecord = context.PeekNextRecord() as H7600OutputEntityGokei;

            if ((record != null) && (nextRecord != null))
            {
                // A change of denku between two records always requests a break, which keeps
                // records of different denku on separate pages.
                if (record.denku != nextRecord.denku)
                {
                    return true;
                }

                // 科目が変更されたら改ページ（内訳は除く）
                if (record.Key1Code != nextRecord.Key1Code)
                {
                    // A Key1Code change also breaks, except when the next record is Uchiwake. The
                    // breakdown row then stays with the record it follows even though its code
                    // differs. For example, a row with Key1Code A followed by an Uchiwake row with
                    // code B gives no break.
                    if (nextRecord.DataKubun != DataKubunType.Uchiwake)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 改ページ処理（印字不可能な行は新しいページへ）
        /// </summary>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // Base processing runs first. Then a total row for which IsPrintAbleRow, asked about
            // the record's PrintableRowNames, answers false sets NextPage, so the record starts on
            // a fresh page.
            base.OnBeforeRecordOutput(context);
            List<BEH7600Condition> conds = context.Header as List<BEH7600Condition>;
            H7600OutputEntityGokei newRecord = context.Record as H7600OutputEntityGokei;

            // Records of another type only receive the base processing.
            if (newRecord == null) return;

            DetailType detailType = conds[0].DetailType;
            switch (detailType)
            {
                // NonDetail checks all four total kinds. Detail checks only the period totals
                // (RuikeiSum and RuikeiSumCyoseiHasu), so daily Sum rows in Detail mode are never
                // moved by this check.
                case DetailType.NonDetail:
                    switch (newRecord.DataKubun)
                    {
                        case DataKubunType.Sum:
                        case DataKubunType.SumCyoseiHasu:
                        case DataKubunType.RuikeiSum:
                        case DataKubunType.RuikeiSumCyoseiHasu:
                            if (context.IsPrintAbleRow(newRecord.PrintableRowNames) == false)
                            {
                                context.NextPage = true;
                            }
                            break;
                    }
                    break;
                case DetailType.Detail:
                    switch (newRecord.DataKubun)
                    {
                        case DataKubunType.RuikeiSum:
                        case DataKubunType.RuikeiSumCyoseiHasu:
                            if (context.IsPrintAbleRow(newRecord.PrintableRowNames) == false)
                            {
                                context.NextPage = true;
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 行出力後に発生するイベント
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // After a total record prints, adds follow-up rows. Each is a new
            // H7600OutputEntityGokei built from the printed record with its own RowType. A total
            // with HasHoseiKikan gets a layout ending in 3. When HasHoseiKikanNaiAndGai is also
            // set, a second layout ending in 4 is added, and the rows are inserted in that order.
            List<BEH7600Condition> conds = context.Header as List<BEH7600Condition>;
            H7600OutputEntityGokei newRecord = context.Record as H7600OutputEntityGokei;
            H7600OutputEntityGokei nextRecord = context.PeekNextRecord() as H7600OutputEntityGokei;

            // Adjustment rows are inserted for every total record, including the final one; the
            // blank row below still needs a following record.
            if (newRecord == null) return;

            // Layout names depend on the mode and kind. For example, a NonDetail SumCyoseiHasu
            // record with both flags set gets RowDayTotalizer3 then RowDayTotalizer4, and a Detail
            // Sum record gets RowDefault3 and RowDefault4. Detail mode has no case for
            // SumCyoseiHasu, so those records add no correction rows.
            DetailType detailType = conds[0].DetailType;
            switch (detailType)
            {
                case DetailType.NonDetail:
                    switch (newRecord.DataKubun)
                    {
                        case DataKubunType.Sum:
                            // HasHoseiKikanNaiAndGai is only checked inside HasHoseiKikan, so a 4
                            // row never appears without its 3 row.
                            if (newRecord.HasHoseiKikan)
                            {
                                InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowDayTotal3" });
                                if (newRecord.HasHoseiKikanNaiAndGai)
                                {
                                    InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowDayTotal4" });
                                }
                            }
                            break;
                        case DataKubunType.SumCyoseiHasu:
                            if (newRecord.HasHoseiKikan)
                            {
                                InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowDayTotalizer3" });
                                if (newRecord.HasHoseiKikanNaiAndGai)
                                {
                                    InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowDayTotalizer4" });
                                }
                            }
                            break;
                        case DataKubunType.RuikeiSum:
                            if (newRecord.HasHoseiKikan)
                            {
                                InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowKikanTotal3" });
                                if (newRecord.HasHoseiKikanNaiAndGai)
                                {
                                    InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowKikanTotal4" });
                                }
                            }
                            break;
                        case DataKubunType.RuikeiSumCyoseiHasu:
                            if (newRecord.HasHoseiKikan)
                            {
                                InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowKikanTotalizer3" });
                                if (newRecord.HasHoseiKikanNaiAndGai)
                                {
                                    InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowKikanTotalizer4" });
                                }
                            }
                            break;
                    }
                    break;
                case DetailType.Detail:
                    switch (newRecord.DataKubun)
                    {
                        case DataKubunType.Sum:
                            if (newRecord.HasHoseiKikan)
                            {
                                InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowDefault3" });
                                if (newRecord.HasHoseiKikanNaiAndGai)
                                {
                                    InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowDefault4" });
                                }
                            }
                            break;
                        case DataKubunType.RuikeiSum:
                            if (newRecord.HasHoseiKikan)
                            {
                                InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowKikanTotal3" });
                                if (newRecord.HasHoseiKikanNaiAndGai)
                                {
                                    InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowKikanTotal4" });
                                }
                            }
                            break;
                        case DataKubunType.RuikeiSumCyoseiHasu:
                            if (newRecord.HasHoseiKikan)
                            {
                                InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowKikanTotalizer3" });
                                if (newRecord.HasHoseiKikanNaiAndGai)
                                {
                                    InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowKikanTotalizer4" });
                                }
                            }
                            break;
                    }
                    break;
            }

            // Separately from the total rows, a RowBlank copy is inserted whenever a non-Uchiwake
            // record is followed by an Uchiwake one. This divides a breakdown block from what
            // precedes it. The call comes after any correction-row inserts for the same record,
            // and consecutive Uchiwake rows get no blank between them.
            if (newRecord.DataKubun != DataKubunType.Uchiwake && (nextRecord != null) && (nextRecord.DataKubun == DataKubunType.Uchiwake))
            {
                InsertRow(new H7600OutputEntityGokei(newRecord) { RowType = "RowBlank" });
            }
        }

        /// <summary>
        /// ドキュメントの出力時に使用される。
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            // Called per print item after the base handling; items without a name are skipped.
            // Variable items get computed text. Fixed items are given a new value only in a few
            // cases; otherwise they are cleared, given another Format, or switched to the minus
            // colour.
            base.OnBeginItemPrint(context);
            if (string.IsNullOrEmpty(context.Item.Name)) return;

            List<BEH7600Condition> conds = context.Header as List<BEH7600Condition>;
            H7600OutputEntityGokei newRecord = context.Record as H7600OutputEntityGokei;
            // The previous record lets DenpyoNo, Raikan_Mei1 and Mei2 print only once for
            // consecutive rows that share HeaderId and DataKubun.
            H7600OutputEntityGokei lastRecord = context.PeekPreviousRecord() as H7600OutputEntityGokei;

            // Scratch text shared by two cases: ZeiRitsu stores a number-format pattern in it and
            // Mei2 an indent.
            string space = string.Empty;

            switch (context.Item.OutputClass)
            {
                case OutputClass.Variable:
                    switch (context.Item.Name)
                    {
                        case "TitleOther":
                            // Period text built from SysInfo.Nengo and the CalcDateFrom to
                            // CalcDateTo range of the first condition.
                            context.Item.Value = KomokuEdit.EditDateFromTo(conds[0].SysInfo.Nengo, conds[0].CalcDateFrom, conds[0].CalcDateTo);
                            break;

                        case "SubTitle":
                            // The subtitle label comes from the record's denku. A denku outside
                            // the five listed values leaves the item untouched.
                            switch (newRecord.denku)
                            {
                                case Denku.Debit:
                                    context.Item.Value = "掛  売";
                                    break;
                                case Denku.Cash:
                                    context.Item.Value = "現  収";
                                    break;
                                case Denku.Card:
                                    context.Item.Value = "カード";
                                    break;
                                case Denku.Other:
                                    context.Item.Value = "その他";
                                    break;
                                case Denku.Credit:
                                    context.Item.Value = "ｸﾚｼﾞｯﾄ";
                                    break;
                                default:
                                    break;
                            }
                            break;

                        case "Key1Title":
                            // Filled only when a key item is chosen. The text is the key's
                            // category name, a full-width colon, then the edited code and names;
                            // for example, category X and edited code Y print as X：Y.
                            if (conds[0].Key1 != KomokuID.None)
                            {
                                // 科目ブックマーク設定
                                string komokuMei = KomokuEdit.EditBunruiId(conds[0].Key1, conds[0].SysInfo, true);
                                string komokuEdit = string.Empty;
                                if (conds[0].Key1 == KomokuID.Bumon)
                                {
                                    // 部門はコードorグループコードの編集が異なる
                                    komokuEdit = KomokuEdit.EditFormBumonGroupCode(conds[0].SysInfo.BumonKeta, newRecord.Key1Code, newRecord.Key1Mei1);
                                }
                                else
                                {
                                    komokuEdit = KomokuEdit.EditCode(conds[0].Key1, conds[0].SysInfo, newRecord.Key1Code, newRecord.Key1Mei1, newRecord.Key1Mei2);
                                }
                                context.Item.Value = komokuMei + "：" + komokuEdit;
                            }
                            break;
                    }
                    break;
                case OutputClass.Fixed:
                    switch (context.Item.Name)
                    {
                        case "TotalTitle":
                            // isUchiwake is true only when both IsZeiRitsu and
                            // IsZeiRitsuBetsuUchiwake are set. In NonDetail mode each title
                            // appears on exactly one kind of a pair: with the breakdown on Sum or
                            // RuikeiSum, without it on SumCyoseiHasu or RuikeiSumCyoseiHasu, and
                            // the other kind of the pair is blanked. Detail mode titles only the
                            // period totals.
                            bool isUchiwake = (conds[0].IsZeiRitsu && conds[0].IsZeiRitsuBetsuUchiwake);

                            if (conds[0].DetailType == DetailType.NonDetail)
                            {
                                switch (newRecord.DataKubun)
                                {
                                    case DataKubunType.Sum:
                                        context.Item.Value = isUchiwake ? "【日        計】" : string.Empty;
                                        break;
                                    case DataKubunType.SumCyoseiHasu:
                                        context.Item.Value = isUchiwake ? string.Empty : "【日        計】";
                                        break;
                                    case DataKubunType.RuikeiSum:
                                        context.Item.Value = isUchiwake ? "【期 間  合 計】" : string.Empty;
                                        break;
                                    case DataKubunType.RuikeiSumCyoseiHasu:
                                        context.Item.Value = isUchiwake ? string.Empty : "【期 間  合 計】";
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                switch (newRecord.DataKubun)
                                {
                                    case DataKubunType.RuikeiSum:
                                        context.Item.Value = isUchiwake ? "【合計】" : string.Empty;
                                        break;
                                    case DataKubunType.RuikeiSumCyoseiHasu:
                                        context.Item.Value = isUchiwake ? string.Empty : "【合計】";
                                        break;
                                }
                            }
                            break;

                        case "ZeiRitsu":
                            // A zero rate clears the item. Otherwise the pattern is Z.9 followed
                            // by a full-width space for the normal rate, or by the system's
                            // reduced-rate mark for the reduced rate. Any other TaxKind throws
                            // TormetoArgumentException.
                            if (newRecord.ZeiRitsu == 0)
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                switch (newRecord.ZeiSyubetsu)
                                {
                                    case TaxKind.Normal:
                                        space = "Z.9　";
                                        break;
                                    case TaxKind.Reduced:
                                        space = "Z.9" + conds[0].SysInfo.KeigenZeiritsuMark;
                                        break;
                                    default:
                                        throw new TormetoArgumentException("想定外のTaxKindが渡されました。");
                                }
                                context.Item.Value = StringConverter.ToMoneyString(MoneyFormat.ToMoneyFormat(space), newRecord.ZeiRitsu);
                            }
                            break;

                        case "SotoZeiUriage":
                            // SotoZeiUriage, UchiZeiUriage, HiKazeiUriage and Ararieki are all
                            // cleared on rows where either ChoseigakuFlag or UchiZeiChoseigakuFlag
                            // is Choseigaku.
                            if (newRecord.ChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku || newRecord.UchiZeiChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku)
                            {
                                context.Item.Value = null;
                            }
                            break;

                        case "SotoZeigaku_CyoseigakuFla":
                            // The value is set from SotoZeigaku in both modes; only NonDetail
                            // changes the format. With flag None, an Uriage or Shiire row with
                            // nonzero Hosei takes the format ending in *, and every other row the
                            // one ending in &nbsp. Choseigaku takes the brace format, and any
                            // other flag value keeps the existing format.
                            context.Item.Value = newRecord.SotoZeigaku;
                            if (conds[0].DetailType == DetailType.NonDetail)
                            {
                                switch (newRecord.ChoseigakuFlag)
                                {
                                    case BEH7600.ChoseigakuType.None:
                                        if ((newRecord.DataKubun == DataKubunType.Uriage || newRecord.DataKubun == DataKubunType.Shiire) && newRecord.Hosei != 0)
                                        {
                                            context.Item.Format = "ZZZ,ZZ9*";
                                        }
                                        else
                                        {
                                            context.Item.Format = "ZZZ,ZZ9&nbsp";
                                        }
                                        break;
                                    case BEH7600.ChoseigakuType.Choseigaku:
                                        context.Item.Format = "{S,SSS,SSS,SS9}";
                                        break;
                                }
                            }
                            SetMinusColor(newRecord.SotoZeigaku, context);
                            break;

                        case "Hosei":
                            switch (newRecord.DataKubun)
                            {
                                case DataKubunType.Uriage:
                                case DataKubunType.Shiire:
                                    // On Uriage and Shiire rows the correction shows only when
                                    // Hosei is nonzero and ChoseigakuFlag is neither Choseigaku
                                    // nor None. It then keeps its value and takes the bracket
                                    // format.
                                    if ((newRecord.Hosei == 0) || (newRecord.ChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku) || (newRecord.ChoseigakuFlag == BEH7600.ChoseigakuType.None))
                                    {
                                        context.Item.Value = null;
                                    }
                                    else
                                    {
                                        context.Item.Format = "[S,SSS,SSS,SS9]";
                                        SetMinusColor(newRecord.Hosei, context);
                                    }
                                    break;
                                case DataKubunType.Sum:
                                case DataKubunType.SumCyoseiHasu:
                                case DataKubunType.RuikeiSum:
                                case DataKubunType.RuikeiSumCyoseiHasu:
                                    // On total rows one cell shows a single amount: the in-period
                                    // total in braces when it is nonzero, otherwise the
                                    // out-of-period total in brackets. For example, 0 and -500
                                    // give -500 in brackets with the minus colour, and 300 and 200
                                    // give 300 in braces. Since both being zero is handled above,
                                    // one branch always assigns and format is never left null.
                                    if ((newRecord.HoseiKikanNaiGokei == 0) && (newRecord.HoseiKikanGaiGokei == 0))
                                    {
                                        context.Item.Value = null;
                                    }
                                    else
                                    {
                                        decimal hosei = 0;
                                        string format = null;
                                        if (newRecord.HoseiKikanNaiGokei != 0)
                                        {
                                            hosei = newRecord.HoseiKikanNaiGokei;
                                            format = "{S,SSS,SSS,SS9}";
                                        }
                                        else if ((newRecord.HoseiKikanNaiGokei == 0) && (newRecord.HoseiKikanGaiGokei != 0))
                                        {
                                            hosei = newRecord.HoseiKikanGaiGokei;
                                            format = "[S,SSS,SSS,SS9]";
                                        }

                                        context.Item.Value = hosei;
                                        context.Item.Format = format;
                                        SetMinusColor(hosei, context);
                                    }
                                    break;
                            }
                            break;

                        case "HoseiKikanGaiGokei":
                            // Cleared when zero; otherwise the bound value stays and a negative
                            // amount gets the minus colour.
                            if (newRecord.HoseiKikanGaiGokei == 0)
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                SetMinusColor(newRecord.HoseiKikanGaiGokei, context);
                            }
                            break;

                        case "UchiZeiUriage":
                            if (newRecord.ChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku ||
                                newRecord.UchiZeiChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku)
                            {
                                context.Item.Value = null;
                            }
                            break;

                        case "UchiZeigaku_CyoseigakuFla":
                            // Same scheme as SotoZeigaku_CyoseigakuFla, but driven by
                            // UchiZeiChoseigakuFlag and UchiZeiHosei. It uses parenthesised
                            // formats, and &nbsp is also appended to the Choseigaku brace format.
                            context.Item.Value = newRecord.UchiZeigaku;
                            if (conds[0].DetailType == DetailType.NonDetail)
                            {
                                switch (newRecord.UchiZeiChoseigakuFlag)
                                {
                                    case BEH7600.ChoseigakuType.None:
                                        if ((newRecord.DataKubun == DataKubunType.Uriage || newRecord.DataKubun == DataKubunType.Shiire) && newRecord.UchiZeiHosei != 0)
                                        {
                                            context.Item.Format = "(S,SSS,SSS,SS9)*";
                                        }
                                        else
                                        {
                                            context.Item.Format = "(S,SSS,SSS,SS9)&nbsp";
                                        }
                                        break;
                                    case BEH7600.ChoseigakuType.Choseigaku:
                                        context.Item.Format = "{S,SSS,SSS,SS9}&nbsp";
                                        break;
                                }
                            }
                            SetMinusColor(newRecord.UchiZeigaku, context);
                            break;

                        case "UchiZeiHosei":
                            switch (newRecord.DataKubun)
                            {
                                case DataKubunType.Uriage:
                                case DataKubunType.Shiire:
                                    // Mirrors Hosei with the UchiZei fields. In NonDetail mode
                                    // each chosen format gains a trailing &nbsp; Detail mode uses
                                    // the plain formats.
                                    if ((newRecord.UchiZeiHosei == 0) ||
                                        (newRecord.UchiZeiChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku) ||
                                        (newRecord.UchiZeiChoseigakuFlag == BEH7600.ChoseigakuType.None))
                                    {
                                        context.Item.Value = null;
                                    }
                                    else
                                    {
                                        context.Item.Format = conds[0].DetailType == DetailType.NonDetail ? "[S,SSS,SSS,SS9]&nbsp" : "[S,SSS,SSS,SS9]";
                                        SetMinusColor(newRecord.UchiZeiHosei, context);
                                    }
                                    break;
                                case DataKubunType.Sum:
                                case DataKubunType.SumCyoseiHasu:
                                case DataKubunType.RuikeiSum:
                                case DataKubunType.RuikeiSumCyoseiHasu:
                                    if ((newRecord.UchiZeiHoseiKikanNaiGokei == 0) && (newRecord.UchiZeiHoseiKikanGaiGokei == 0))
                                    {
                                        context.Item.Value = null;
                                    }
                                    else
                                    {
                                        decimal uchiZeiHosei = 0;
                                        string format = null;
                                        // As with Hosei, the in-period total wins whenever it is
                                        // nonzero, and the out-of-period total shows only when the
                                        // in-period one is zero.
                                        if (newRecord.UchiZeiHoseiKikanNaiGokei != 0)
                                        {
                                            uchiZeiHosei = newRecord.UchiZeiHoseiKikanNaiGokei;
                                            format = conds[0].DetailType == DetailType.NonDetail ? "{S,SSS,SSS,SS9}&nbsp" : "{S,SSS,SSS,SS9}";
                                        }
                                        else if ((newRecord.UchiZeiHoseiKikanNaiGokei == 0) && (newRecord.UchiZeiHoseiKikanGaiGokei != 0))
                                        {
                                            uchiZeiHosei = newRecord.UchiZeiHoseiKikanGaiGokei;
                                            format = conds[0].DetailType == DetailType.NonDetail ? "[S,SSS,SSS,SS9]&nbsp" : "[S,SSS,SSS,SS9]";
                                        }

                                        context.Item.Value = uchiZeiHosei;
                                        context.Item.Format = format;
                                        SetMinusColor(uchiZeiHosei, context);
                                    }
                                    break;
                            }
                            break;

                        case "UchiZeiHoseiKikanGaiGokei":
                            // Cleared when zero; otherwise the bound value stays and a negative
                            // amount gets the minus colour.
                            if (newRecord.UchiZeiHoseiKikanGaiGokei == 0)
                            {
                                context.Item.Value = null;
                            }
                            else
                            {
                                SetMinusColor(newRecord.UchiZeiHoseiKikanGaiGokei, context);
                            }
                            break;

                        case "HiKazeiUriage":
                            if (newRecord.ChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku ||
                                newRecord.UchiZeiChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku)
                            {
                                context.Item.Value = null;
                            }
                            break;

                        case "Ararieki":
                            if (newRecord.ChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku ||
                                newRecord.UchiZeiChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku)
                            {
                                context.Item.Value = null;
                            }
                            break;

                        case "RiekiRitsu":
                            // Base amount is Gokei minus all tax and correction amounts; for
                            // example, Gokei 11000 with SotoZeigaku 1000 and the rest 0 gives
                            // 10000. The rate is cleared when the base is zero, when either flag
                            // is Choseigaku, or when a positive Ararieki meets a negative base.
                            // Otherwise the bound value stays.
                            decimal kazeimagin = newRecord.Gokei - (newRecord.SotoZeigaku + newRecord.UchiZeigaku + newRecord.Hosei + newRecord.UchiZeiHosei);
                            if (newRecord.ChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku ||
                                newRecord.UchiZeiChoseigakuFlag == BEH7600.ChoseigakuType.Choseigaku ||
                                kazeimagin == 0 ||
                                (newRecord.Ararieki > 0 && kazeimagin < 0))
                            {
                                context.Item.Value = null;
                            }
                            break;

                        case "DenpyoNo":
                            // Later rows sharing HeaderId and DataKubun with the previous row lose
                            // both value and format, so the number prints once per run.
                            if (newRecord.HeaderId == lastRecord?.HeaderId && newRecord.DataKubun == lastRecord.DataKubun)
                            {
                                context.Item.Value = null;
                                context.Item.Format = null;
                            }
                            break;

                        case "Raikan_Mei1":
                            if (newRecord.HeaderId == lastRecord?.HeaderId && newRecord.DataKubun == lastRecord.DataKubun)
                            {
                                context.Item.Value = null;
                                context.Item.Format = null;
                                break;
                            }
                            // The name is cut to TorihikisakiDisplayDigits by GetDisplayDigitText.
                            // With IsTokuisakiCode, the code is left-aligned in a field
                            // TokuisakiKeta wide inside parentheses. For example, Keta 6 and code
                            // 123 give RaikanMark, then (123   ), then the name.
                            string tokuisakiMei1 = KomokuEdit.GetDisplayDigitText(newRecord.TokuisakiMei1, conds[0].TorihikisakiDisplayDigits);
                            if (conds[0].IsTokuisakiCode)
                            {
                                context.Item.Value = newRecord.RaikanMark +
                                    string.Format("({0,-" + conds[0].SysInfo.TokuisakiKeta.ToString() + "})", newRecord.TokuisakiCode) +
                                    tokuisakiMei1;
                            }
                            else
                            {
                                context.Item.Value = newRecord.RaikanMark + tokuisakiMei1;
                            }
                            break;

                        case "Mei2":
                            if (newRecord.HeaderId == lastRecord?.HeaderId && newRecord.DataKubun == lastRecord.DataKubun)
                            {
                                context.Item.Value = null;
                                context.Item.Format = null;
                                break;
                            }
                            // The indent is TokuisakiKeta + 7 spaces when the code is shown (Keta
                            // 6 gives 13) and 5 spaces otherwise. The second name is cut to four
                            // fewer display digits than Raikan_Mei1 allows.
                            space = space.PadLeft(conds[0].IsTokuisakiCode ?
                                        conds[0].SysInfo.TokuisakiKeta + 2 + 4 + 1 : 5);
                            context.Item.Value = space +
                                KomokuEdit.GetDisplayDigitText(newRecord.TokuisakiMei2, conds[0].TorihikisakiDisplayDigits - 4);
                            break;

                        default:
                            break;
                    }
                    break;
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// 符号付き卸金額に応じた色を印刷項目に設定する
        /// </summary>
        private static void SetMinusColor(decimal kingakuValue, DocumentContext context)
        {
            // Only ever turns UseMinusColor on, and only for a negative amount. Zero or positive
            // leaves the flag as it already is, so this never switches the colour off.
            if (kingakuValue < 0)
            {
                context.Item.UseMinusColor = true;
            }
        }

        #endregion
    }
}
