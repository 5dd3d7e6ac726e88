/*
 * Produces the S7300 ledger report by hooking the base document's lifecycle. OnBeginDocument
 * resets page and bookmark state, and OnBeginPage advances the page number and sets m_Kamoku from
 * the first condition's ProgramKey. SetRowType then maps each record's Kikan, Kubun and
 * MasterKubun to a layout row name. The OnBeginItem* hooks cancel or fill single fields per output
 * type from the first header condition and the current S7300OutputEntity. NeedToNextPage looks one
 * record ahead to force breaks after totals blocks and records that in m_FeedPaper, which
 * OnEndPage passes on when the condition's FeedPaper setting is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;

namespace TORMETO.Pelrinix.Client.Report.S7300
{
    /// <summary>
    /// Every hook reads settings from beCondition[0] only, so the header list must hold at least
    /// one BES7300Condition; further elements are not read here.
    /// </summary>
    internal class S7300OutputDocumentBase : PelrinixReportOutputDocumentBase<BES7300Condition>
    {
        /// <summary>
        /// Current page number; 0 means no page has begun in this document, which tells OnBeginPage
        /// to load StartPage instead of counting up.
        /// </summary>
        protected int m_Page;
        protected IntDate m_PrintDate;
        /// <summary>
        /// Bookmark code of the last Excel page that set BookMark1; reset to null per document, so
        /// the first Excel page with a non-null code always sets one.
        /// </summary>
        private string m_BookMarkCode;
        /// <summary>
        /// Account chosen per page from ProgramKey; it selects the HTML sheet name and the Kamoku
        /// header caption, so item hooks rely on OnBeginPage having run first.
        /// </summary>
        protected FlId m_Kamoku;
        /// <summary>
        /// Set by NeedToNextPage when it forces a break at a totals boundary, then read by
        /// OnEndPage for the page being closed.
        /// </summary>
        bool m_FeedPaper = false;

        /// <summary>
        /// Page number as last set by OnBeginPage.
        /// </summary>
        public int Page 
        {
            get { return this.m_Page; }
        }

        /// <summary>
        /// False for preview output and true otherwise; updated by each OnBeginPage call that gets
        /// a valid header list and bookmark record.
        /// </summary>
        public bool IsSetPageNo { get; private set; }

        public S7300OutputDocumentBase() : base()
        {
            IsSetPageNo = false;
        }

        /// <summary>
        /// Row names that SetRowType writes into entity.RowType; each value equals its constant's
        /// name.
        /// </summary>
        protected static class S7300RowType
        {
            public const string RowKurikoshiZandaka = "RowKurikoshiZandaka";
            public const string RowNyukasakiMei = "RowNyukasakiMei";
            public const string RowMeisaiShiharai = "RowMeisaiShiharai";
            public const string RowMeisaiShire = "RowMeisaiShire";
            public const string RowMeisaiShire2 = "RowMeisaiShire2";
            public const string RowMeisaiShire3 = "RowMeisaiShire3";
            public const string RowMeisaiShireSyohinMei2 = "RowMeisaiShireSyohinMei2";
            public const string RowMeisaiZei = "RowMeisaiZei";
            public const string RowDenpyoKei = "RowDenpyoKei";
            public const string RowDenpyoKeiLine = "RowDenpyoKeiLine";
            public const string RowNyukasakiKei = "RowNyukasakiKei";
            public const string RowKikanZei = "RowKikanZei";
            public const string RowKikanGokei = "RowKikanGokei";
            public const string RowTegataNo = "RowTegataNo";
            public const string RowZeiUchiwakeCaption = "RowZeiUchiwakeCaption";
            public const string RowZeiUchiwake = "RowZeiUchiwake";
        }
        protected override void OnBeginDocument(DocumentContext context)
        {
            base.OnBeginDocument(context);

            // Page 0 marks that no page has begun yet, so the next OnBeginPage takes StartPage.
            m_Page = 0;
            m_BookMarkCode = null;
            // Captured once when the document begins and not changed by later pages.
            m_PrintDate = IntDate.Today;
        }
        protected override void OnBeginPage(DocumentContext context)
        {
            // A header that is not a condition list, or a record without bookmark data, leaves
            // page number, account, sheet name and IsSetPageNo untouched for this page.
            List<BES7300Condition> beCondition = context.Header as List<BES7300Condition>;
            IPelrinixBookMarkOutputEntity keyEntity = context.Record as IPelrinixBookMarkOutputEntity;
            if (beCondition == null || keyEntity == null)
                return;

            // The first page uses the requested StartPage; later pages count up and wrap past
            // 999999 to 1, so a run starting at 999998 prints 999998, 999999, 1, 2.
            if (this.m_Page == 0)
            {
                m_Page = beCondition[0].StartPage;
            }
            else
            {
                m_Page++;
                if (m_Page > 999999)
                {
                    m_Page = 1;
                }
            }

            // Program key S730001 selects Kaikake and any other key selects Miharai; recomputed on
            // every page from the same first condition.
            this.m_Kamoku = (beCondition[0].ProgramKey == "S730001") ? FlId.Kaikake : FlId.Miharai;

            // The bookmark is set only when the code differs from the previous page's, so only the
            // first page of each run of equal codes writes BookMark1.
            if (context.OutputType == OutputType.Excel && this.m_BookMarkCode != keyEntity.BookMarkCode)
            {
                // The label comes from KomokuEdit.EditCode with the system info, the code and both
                // names, and is trimmed before use.
                string bookMark1 = KomokuEdit.EditCode(KomokuID.BookMarkCode, beCondition[0].SysInfo, keyEntity.BookMarkCode, keyEntity.BookMarkMei1, keyEntity.BookMarkMei2);
                context.BookMark1 = bookMark1.Trim();
                this.m_BookMarkCode = keyEntity.BookMarkCode;
            }

            // HTML sheet names depend on account and MeisaiSyoshiki; a format other than Hinmei or
            // Jyuri leaves SheetName as it was.
            if (context.OutputType == OutputType.HTML)
            {
                if (this.m_Kamoku == FlId.Kaikake)
                {
                    if (beCondition[0].MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
                        context.SheetName = "買掛金元帳（品名明細版）";
                    else if (beCondition[0].MeisaiSyoshiki == MeisaiSyoshikiType.Jyuri)
                        context.SheetName = "買掛金元帳（伝票明細版）";
                }
                else
                {
                    if (beCondition[0].MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei)
                        context.SheetName = "未払金元帳（品名明細版）";
                    else if (beCondition[0].MeisaiSyoshiki == MeisaiSyoshikiType.Jyuri)
                        context.SheetName = "未払金元帳（伝票明細版）";
                }

            }

            if (context.IsPreview)
            {
                IsSetPageNo = false;
            }
            else
            {
                IsSetPageNo = true;
            }
        }

        /// <summary>
        /// Called by SetRowType for Shire rows with MasterKubun 0 to 4 in non-HTML output when the
        /// format is not Jyuri, right after RowType is set to RowMeisaiShire; empty here so a
        /// subclass can override the detail row choice.
        /// </summary>
        protected virtual void SetMeisaiRowType(DocumentContext context)
        {
        }


        /// <summary>
        /// Clears the record's AnyRowTypes, then sets RowType from Kikan; a Kikan not listed in the
        /// switch leaves RowType unchanged.
        /// </summary>
        protected override void SetRowType(DocumentContext context)
        {
            List<BES7300Condition> beCondition = context.Header as List<BES7300Condition>;
            S7300OutputEntity entity = context.Record as S7300OutputEntity;

            entity.AnyRowTypes.Clear();

            switch (entity.Kikan)
            {
                case BES7300.KikanType.KurikoshiZandaka:
                    entity.RowType = S7300RowType.RowKurikoshiZandaka;
                    break;
                // Inside the Hinmei period Kubun picks the row; a Kubun other than these four
                // leaves RowType as it was.
                case BES7300.KikanType.Hinmei:

                    if (entity.Kubun == BES7300.KubunType.TorihikisakiMei)
                        entity.RowType = S7300RowType.RowNyukasakiMei;
                    else if (entity.Kubun == BES7300.KubunType.Denpyo)
                        entity.RowType = S7300RowType.RowNyukasakiKei;
                    else if (entity.Kubun == BES7300.KubunType.Shiharai)
                        entity.RowType = S7300RowType.RowMeisaiShiharai;
                    else if (entity.Kubun == BES7300.KubunType.Shire)
                    {
                        // Jyuri format uses RowMeisaiShire for every Shire line, whatever its
                        // MasterKubun, and skips the subclass hook.
                        if (beCondition[0].MeisaiSyoshiki == MeisaiSyoshikiType.Jyuri)
                        {
                            entity.RowType = S7300RowType.RowMeisaiShire;
                            break;
                        }
                        // MasterKubun 0 to 4 map to RowMeisaiShire, 5 to RowMeisaiZei and 6 to a
                        // slip-total row; any other value leaves RowType unchanged.
                        if (entity.MasterKubun >= 0 && entity.MasterKubun <= 4)
                        {
                            entity.RowType = S7300RowType.RowMeisaiShire;
                            if (context.OutputType != OutputType.HTML)
                                this.SetMeisaiRowType(context);
                        }
                        else if (entity.MasterKubun == 5)
                            entity.RowType = S7300RowType.RowMeisaiZei;
                        else if (entity.MasterKubun == 6)
                        {
                            // The ruled RowDenpyoKeiLine is used only when IsDenpyoGokei is set,
                            // the paper is neither Space nor SpaceKeinashi, and the output is not
                            // HTML; every other case gets plain RowDenpyoKei.
                            if (beCondition[0].IsDenpyoGokei == true && beCondition[0].Paper != YoshiType.Space && beCondition[0].Paper != YoshiType.SpaceKeinashi)
                            {
                                if (context.OutputType == OutputType.HTML)
                                    entity.RowType = S7300RowType.RowDenpyoKei;
                                else
                                    entity.RowType = S7300RowType.RowDenpyoKeiLine;
                            }
                            else
                            {
                                entity.RowType = S7300RowType.RowDenpyoKei;
                            }
                            break;
                        }
                    }
                    break;
                case BES7300.KikanType.ChokusetsuZei:
                    entity.RowType = S7300RowType.RowKikanZei;
                    break;
                case BES7300.KikanType.Gokei:
                    entity.RowType = S7300RowType.RowKikanGokei;
                    break;
                case BES7300.KikanType.ZeiUchiwakeCaption:
                    entity.RowType = S7300RowType.RowZeiUchiwakeCaption;
                    break;
                case BES7300.KikanType.ZeiUchiwake2:
                    entity.RowType = S7300RowType.RowZeiUchiwake;
                    break;
            }
        }

        /// <summary>
        /// After the base call, only named items of class Any are handled; each branch sets
        /// Item.Cancel on the current item when its row condition holds.
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
                return;
            if (context.Item.OutputClass == OutputClass.Header)
                return;
            if (context.Item.OutputClass != OutputClass.Any)
                return;

            List<BES7300Condition> beCondition = context.Header as List<BES7300Condition>;
            S7300OutputEntity entity = context.Record as S7300OutputEntity;

            if (context.Item.Name == "DenpyoNo")
            {
                // Rows with Edaban 200 cancel the slip number.
                if (entity.Edaban == 200)
                    context.Item.Cancel = true;
            }
            else if (context.Item.Name == "TekiyoMei")
            {
                // In Hinmei format, Shire rows cancel their description unless IsShireTekiyo is
                // set.
                if (beCondition[0].MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei &&
                    entity.Kubun == BES7300.KubunType.Shire && beCondition[0].IsShireTekiyo == false)
                    context.Item.Cancel = true;
            }
            else if (context.Item.Name == "Zeiritsu")
            {
                // Shire rows with MasterKubun 4 or a zero rate are cancelled, yet the rate is
                // still assigned below when IsZeiritsu is set; with IsZeiritsu off the item keeps
                // its existing value.
                if ((entity.Kubun == BES7300.KubunType.Shire && entity.MasterKubun == 4) ||
                    entity.ZeiRitsu == Decimal.Zero)
                {
                    context.Item.Cancel = true;
                }
                if (beCondition[0].IsZeiritsu)
                    context.Item.Value = entity.ZeiRitsu;
                else
                    return;
            }
            else if ((context.Item.Name == "Shire") || (context.Item.Name == "ShireOverLength"))
            {
                // Shire rows with MasterKubun 4 always cancel the amount, and MasterKubun 6 rows
                // cancel it when IsDenpyoGokei is off.
                if (entity.Kubun == BES7300.KubunType.Shire && entity.MasterKubun == 4)
                    context.Item.Cancel = true;

                if (entity.Kubun == BES7300.KubunType.Shire && entity.MasterKubun == 6 && beCondition[0].IsDenpyoGokei == false)
                    context.Item.Cancel = true;
            }
            else if ((context.Item.Name == "SyohiZei1") || (context.Item.Name == "SyohiZei1OverLength"))
            {
                // With per-slip tax output (Denpyobetsu), the tax column is cancelled on Denpyo
                // rows and, in Jyuri format, on Shire rows too.
                if (entity.Kubun == BES7300.KubunType.Denpyo && beCondition[0].OutputSyohizei == ZeiOutputType.Denpyobetsu)
                {
                    context.Item.Cancel = true;
                }
                else if (entity.Kubun == BES7300.KubunType.Shire && beCondition[0].MeisaiSyoshiki == MeisaiSyoshikiType.Jyuri && beCondition[0].OutputSyohizei == ZeiOutputType.Denpyobetsu)
                {
                    context.Item.Cancel = true;
                }
            }
            else if ((context.Item.Name == "Zandaka") || (context.Item.Name == "ZandakaOverLength"))
            {
                // ZandakaMark 0 cancels the balance column for that row.
                if (entity.ZandakaMark == 0)
                    context.Item.Cancel = true;
            }
            else if (context.Item.Name == "TegataNo")
            {
                // TegataNo is cancelled unless IsTegataNoKirokuNo is set; the Excel hook fills its
                // value by Edaban.
                if (!beCondition[0].IsTegataNoKirokuNo)
                    context.Item.Cancel = true;
            }
        }
        /// <summary>
        /// Print-path hook; unlike the common hook it also handles Header-class items, filling the
        /// period title and the account caption.
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
                return;

            if(context.Item.OutputClass == OutputClass.Header)
            {  
                List<BES7300Condition> beCondition = context.Header as List<BES7300Condition>;
                S7300OutputEntity entity = context.Record as S7300OutputEntity;

                if (context.Item.Name == "TitleOther")
                {
                    // Both ends of CalcDateFrom to CalcDateTo use the same pattern and the system
                    // Nengo setting, then are joined with a range mark inside brackets.
                    string dateFrom = StringConverter.ToDateString("yyyy年2M月2d日|ggyyyy年2M月2d日",
                                beCondition[0].SysInfo.Nengo, beCondition[0].CalcDateFrom);
                    string dateTo = StringConverter.ToDateString("yyyy年2M月2d日|ggyyyy年2M月2d日",
                                beCondition[0].SysInfo.Nengo, beCondition[0].CalcDateTo);

                    context.Item.Value = "【" + dateFrom + "～" + dateTo + "】";
                }
                else if (context.Item.Name == "Kamoku")
                {
                    // Reads m_Kamoku set in OnBeginPage, so the caption follows the first
                    // condition's ProgramKey.
                    context.Item.Value = (this.m_Kamoku == FlId.Kaikake) ? "【買掛金】" : "【未払金】";
                }
            }
            else if (context.Item.OutputClass == OutputClass.Any)
            {
                // Any-class items: some are blanked with an empty value while others are
                // cancelled, depending on the branch.
                List<BES7300Condition> beCondition = context.Header as List<BES7300Condition>;
                S7300OutputEntity entity = context.Record as S7300OutputEntity;

                if (context.Item.Name == "Raikan")
                {
                    // Raikan 1 prints an asterisk; any other value blanks the item.
                    if (entity.Raikan == 1)
                        context.Item.Value = "*";
                    else
                        context.Item.Value = string.Empty;
                }
                else if (context.Item.Name == "DenpyoNo")
                {
                    // Only blanks the number when IsOutputDenpyoNo is false; otherwise the item
                    // keeps its own value.
                    if (!entity.IsOutputDenpyoNo)
                        context.Item.Value = string.Empty;
                }
                else if (context.Item.Name == "HoseiMark")
                {
                    string shohizeiMark = string.Empty;
                    // An asterisk is produced only for line-by-line tax output (Gyobetsu) rows
                    // whose HoseiMark is 1.
                    if (beCondition[0].OutputSyohizei == ZeiOutputType.Gyobetsu && entity.HoseiMark == 1)
                        shohizeiMark = "*";
                    else
                        shohizeiMark = string.Empty;

                    // On Hyoryonashi paper with transitional measures on, the mark goes through
                    // PadRightSpace with width 1, then a space and the GetTransitionalMeasures
                    // text are appended; otherwise the bare mark is used.
                    if (beCondition[0].IsTransitionalMeasures && (beCondition[0].Paper == YoshiType.Hyoryonashi))
                        context.Item.Value = StringTool.PadRightSpace(shohizeiMark, 1) + " " + this.GetTransitionalMeasures(entity, beCondition[0], context);
                    else
                        context.Item.Value = shohizeiMark;
                }
                else if (context.Item.Name == "Color")
                {
                    // Color and Size are blanked, not cancelled, when IsKikakuColorSize is off,
                    // while Irisu and Hakosu below are cancelled when IsIriHako is off.
                    if (!beCondition[0].IsKikakuColorSize)
                        context.Item.Value = string.Empty;
                }
                else if (context.Item.Name == "Size")
                {
                    if (!beCondition[0].IsKikakuColorSize)
                        context.Item.Value = string.Empty;
                }
                else if (context.Item.Name == "Irisu")
                {
                    if (!beCondition[0].IsIriHako)
                        context.Item.Cancel = true;
                }
                else if (context.Item.Name == "Hakosu")
                {
                    if (!beCondition[0].IsIriHako)
                        context.Item.Cancel = true;
                }

            }

        }

        /// <summary>
        /// Excel path: after the base call, named Any-class items get dates written as int values
        /// and per-row digit formats, and cells that do not apply to the row kind are cancelled.
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            if (PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
                return;

            if (context.Item.OutputClass == OutputClass.Header)
                return;

            if (context.Item.OutputClass != OutputClass.Any)
                return;

            List<BES7300Condition> beCondition = context.Header as List<BES7300Condition>;
            S7300OutputEntity entity = context.Record as S7300OutputEntity;

            if (context.Item.Name == "Hizuke")
            {
                // Dates are written as their int value.
                context.Item.Value = (int)entity.Hizuke;
            }
            else if (context.Item.Name == "Hizuke2")
            {
                context.Item.Value = (int)entity.Hizuke2;
            }
            else if (context.Item.Name == "TegataKijitsu")
            {
                // Edaban 4 rows take TegataKijitsu and Edaban 8 rows ShiharaiKijitsu; every other
                // row cancels the cell, and TegataNo below splits the same way between TegataBango
                // and KirokuBango.
                if (entity.Edaban == 4)
                    context.Item.Value = (int)entity.TegataKijitsu;
                else if (entity.Edaban == 8)
                    context.Item.Value = (int)entity.ShiharaiKijitsu;
                else
                    context.Item.Cancel = true;
            }
            else if (context.Item.Name == "TegataNo")
            {
                if (entity.Edaban == 4)
                    context.Item.Value = entity.TegataBango;
                else if (entity.Edaban == 8)
                    context.Item.Value = entity.KirokuBango;
                else
                    context.Item.Cancel = true;
            }
            else if (context.Item.Name == "Irisu")
            {
                // Digit formats come from per-row digit counts on the entity, applied through the
                // base SetDigitFormat.
                base.SetDigitFormat(context, entity.IrisuKeta);
            }
            else if (context.Item.Name == "Hakosu")
            {
                base.SetDigitFormat(context, entity.HakosuKeta);
            }
            else if (context.Item.Name == "Suryo")
            {
                base.SetDigitFormat(context, entity.SuryoKeta);

                // Quantity is cancelled for MasterKubun 1 and 2 always, and for 3 and 4 only when
                // zero; MasterKubun 3 with Suryo 0 is cancelled, while with Suryo 5 it is shown.
                if (entity.MasterKubun == 1 ||
                    entity.MasterKubun == 2)
                    context.Item.Cancel = true;

                if ((entity.MasterKubun == 3 ||
                    entity.MasterKubun == 4) &&
                    entity.Suryo == Decimal.Zero)
                    context.Item.Cancel = true;
            }
            else if (context.Item.Name == "Tanka")
            {
                // Unit price is shown only on MasterKubun 0 rows; all others cancel it.
                if (entity.MasterKubun == 0)
                    base.SetDigitFormat(context, entity.TankaKeta);
                else
                    context.Item.Cancel = true;
            }
            else if (context.Item.Name == "Tani")
            {
                // MasterKubun 3 with nonzero Suryo shows fixed unit text and with zero Suryo
                // cancels it; other MasterKubun values keep the item's own value.
                if (entity.MasterKubun == 3)
                {
                    if (entity.Suryo != Decimal.Zero)
                        context.Item.Value = "%ﾚｽ";
                    else
                        context.Item.Cancel = true;
                }
            }
            else if (context.Item.Name == "KeigenZeiritsuMark")
            {
                // Shire rows with MasterKubun 4 cancel the mark; other rows show the system
                // KeigenZeiritsuMark for Keigen tax and an empty string otherwise.
                if (entity.Kubun == BES7300.KubunType.Shire && entity.MasterKubun == 4)
                    context.Item.Cancel = true;
                else
                    context.Item.Value = (entity.ZeiSyubetsu == TaxKind.Keigen) ? beCondition[0].SysInfo.KeigenZeiritsuMark : string.Empty;
            }
            else if (context.Item.Name == "TransitionalMeasures")
            {
                // With transitional measures off, the item keeps its existing value.
                if (beCondition[0].IsTransitionalMeasures)
                    context.Item.Value = this.GetTransitionalMeasures(entity, beCondition[0], context);
            }
            else if (context.Item.Name == "ZeiKubun")
            {
                // The EditZeiMark text is right-trimmed, so code 2 loses its trailing spaces and
                // the six-space default becomes an empty string.
                if (beCondition[0].IsZeiShikibetsu)
                    context.Item.Value = this.EditZeiMark(entity.ZeiMark).TrimEnd();
                else
                    context.Item.Cancel = true;
            }
        }

        /// <summary>
        /// Looks one record ahead to force a break after a totals block; HTML never breaks here,
        /// and m_FeedPaper is reset on each non-HTML call and set only when a break is forced.
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            if (context.OutputType == OutputType.HTML)
                return false;

            m_FeedPaper = false;
            S7300OutputEntity current = context.Record as S7300OutputEntity;
            S7300OutputEntity next = context.PeekNextRecord() as S7300OutputEntity;           
            List<BES7300Condition> beCondition = context.Header as List<BES7300Condition>;

            // The last record, or one that is not an S7300OutputEntity, never forces a break here.
            if ((current != null) && (next != null))
            {
                // With the rate breakdown on, Gokei, ZeiUchiwakeCaption and ZeiUchiwake2 rows stay
                // together; the sequence Gokei, Caption, ZeiUchiwake2, ZeiUchiwake2, Hinmei breaks
                // only before Hinmei.
                if (beCondition[0].IsZeiritsuUchiwake)
                {
                    if ((current.Kikan == BES7300.KikanType.ZeiUchiwake2) && (next.Kikan != BES7300.KikanType.ZeiUchiwake2)) 
                    { 
                        m_FeedPaper = true;
                        return true;
                    }
                    if ((current.Kikan == BES7300.KikanType.ZeiUchiwakeCaption) && (next.Kikan != BES7300.KikanType.ZeiUchiwake2))
                    {
                        m_FeedPaper = true;
                        return true;
                    }
                    if ((current.Kikan == BES7300.KikanType.Gokei) && (next.Kikan != BES7300.KikanType.ZeiUchiwakeCaption))
                    {
                        m_FeedPaper = true;
                        return true;
                    }
                }
                else if (current.Kikan == BES7300.KikanType.Gokei)
                {
                    m_FeedPaper = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Passes the break flag on only when the condition's FeedPaper setting is on; otherwise
        /// context.FeedPaper is left as it was.
        /// </summary>
        protected override void OnEndPage(DocumentContext context)
        {
            base.OnEndPage(context);
            List<BES7300Condition> beCondition = context.Header as List<BES7300Condition>;
            if (beCondition[0].FeedPaper == true)
                context.FeedPaper = m_FeedPaper;
        }

        /// <summary>
        /// Blank gives six spaces and Genkin is padded with two trailing spaces; a code outside the
        /// four cases returns an empty string.
        /// </summary>
        protected string EditDenku(Int16 denku)
        {
            string denkuStr = string.Empty;
            switch ((Denku)denku)
            {
                case Denku.Blank:
                    denkuStr = new string(' ', 6);
                    break;
                case Denku.Genkin:
                    denkuStr = "現金  ";
                    break;
                case Denku.Card:
                    denkuStr = "カード";
                    break;
                case Denku.Other:
                    denkuStr = "その他";
                    break;
            }

            return denkuStr;
        }
        /// <summary>
        /// Code 1 and code 2 give fixed text, with code 2 padded by two spaces; any other code,
        /// including 0, gives six spaces.
        /// </summary>
        protected string EditZeiMark(Int16 zeiMark)
        {
            string zeiMarkStr = string.Empty;
            switch (zeiMark)
            {
                case 1:
                    zeiMarkStr = "非課税";
                    break;
                case 2:
                    zeiMarkStr = "税込  ";
                    break;
                default:
                    zeiMarkStr = "      ";
                    break;
            }

            return zeiMarkStr;
        }
        /// <summary>
        /// Returns a fixed label when JigyosyaKubun is ShoheiBetsu_Uriage and
        /// InputTool.IsEligibleStart accepts the row's Hizuke; otherwise Hyoryonashi paper in
        /// Hinmei format gets four spaces for non-HTML output, and every other case gets an empty
        /// string.
        /// </summary>
        protected string GetTransitionalMeasures(S7300OutputEntity outputEntity, BES7300Condition beCondition, DocumentContext context)
        {
            string editStr = string.Empty;
            if (outputEntity.JigyosyaKubun == BusinessPersonType.ShoheiBetsu_Uriage && InputTool.IsEligibleStart(beCondition.SysInfo, outputEntity.Hizuke) == true)
            {
                editStr = "経過";
            }
            else if ((beCondition.Paper == YoshiType.Hyoryonashi) && (beCondition.MeisaiSyoshiki == MeisaiSyoshikiType.Hinmei))
            {
                if (context.OutputType != OutputType.HTML)
                    editStr = "    ";
            }

            return editStr;
        }
    }
}
