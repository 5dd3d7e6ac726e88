/*
 * Lays out the report from H7900OutputEntity records. For each record, SetRowType chooses the row
 * type the record prints as and fills AnyRowTypes with the follow-on rows. OnAfterRecordOutput
 * turns that list into copies of the record and inserts them, expanding the settlement-fee row
 * into one row per settlement entry. OnBeginItemPrint fills named header and body items, using the
 * first condition in the header list. Across pages the document keeps m_Kamoku, m_Page and
 * m_BookMarkCode, so that page numbers and Excel bookmarks restart whenever the account group
 * changes. NeedToNextPage starts a new page when Key1Code changes or after an Urikake receipt
 * record.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H7900
{
    internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BEH7900Condition>
    {
        /// <summary>
        /// These names must match the row names in the report's design layout. "RowBlank" is also
        /// used, but as a literal rather than a constant here.
        /// </summary>
        protected static class H7900RowType
        {
            public const string RowDefault = "RowDefault";
            public const string RowUriageKarikataMei = "RowUriageKarikataMei";
            public const string RowUriageKarikataUrikakekin = "RowUriageKarikataUrikakekin";
            public const string RowUriageKarikataGenkin = "RowUriageKarikataGenkin";
            public const string RowUriageKarikataCard = "RowUriageKarikataCard";
            public const string RowUriageKarikataSonota = "RowUriageKarikataSonota";
            public const string RowUriageKarikataKessai = "RowUriageKarikataKessai";
            public const string RowUriageKarikataKessaiFee = "RowUriageKarikataKessaiFee";
            public const string RowUriageKarikataLine = "RowUriageKarikataLine";
            public const string RowUriageKarikataGokei = "RowUriageKarikataGokei";
            public const string RowUriageKarikataGokei2 = "RowUriageKarikataGokei2";
            public const string RowUriageKashikataMei = "RowUriageKashikataMei";
            public const string RowUriageKashikataCaption1 = "RowUriageKashikataCaption1";
            public const string RowUriageKashikataCaption2 = "RowUriageKashikataCaption2";
            public const string RowUriageKashikataLine = "RowUriageKashikataLine";
            public const string RowUriageKashikataMeisai = "RowUriageKashikataMeisai";
            public const string RowUriageKashikataKazeiGokei = "RowUriageKashikataKazeiGokei";
            public const string RowUriageKashikataChoseigaku_1 = "RowUriageKashikataChoseigaku_1";
            public const string RowUriageKashikataChoseigaku_2 = "RowUriageKashikataChoseigaku_2";
            public const string RowUriageKashikataHiKazeiGokei = "RowUriageKashikataHiKazeiGokei";
            public const string RowUriageKashikataSub1 = "RowUriageKashikataSub1";
            public const string RowUriageKashikataSub2 = "RowUriageKashikataSub2";
            public const string RowNyukinMei = "RowNyukinMei";
            public const string RowNyukinCaption = "RowNyukinCaption";
            public const string RowNyukinLine = "RowNyukinLine";
            public const string RowNyukinGenkin = "RowNyukinGenkin";
            public const string RowNyukinKogite = "RowNyukinKogite";
            public const string RowNyukinFurikomi = "RowNyukinFurikomi";
            public const string RowNyukinTegata = "RowNyukinTegata";
            public const string RowNyukinSosai = "RowNyukinSosai";
            public const string RowNyukinNebiki = "RowNyukinNebiki";
            public const string RowNyukinSonota = "RowNyukinSonota";
            public const string RowNyukinDensai = "RowNyukinDensai";
            public const string RowNyukinKariukeHoka = "RowNyukinKariukeHoka";
            public const string RowNyukinMaeukeHoka = "RowNyukinMaeukeHoka";
        }

        /// <summary>
        /// Pages are grouped into Urikake and everything else. None is only the starting state, and
        /// GetKamokuOutputFlag never returns it.
        /// </summary>
        private enum KamokuOutputFlag
        {
            None,
            Urikake,
            KariukeMaeuke,
        }

        /// <summary>
        /// Both are 13 spaces inside different brackets. The adjustment frame items choose WakuA
        /// when the first line shows the plain adjustment amount, and WakuC otherwise.
        /// </summary>
        private const string WakuA = "{             }";
        private const string WakuC = "[             ]";

        /// <summary>
        /// Holds the Key1 code that last produced a level-2 bookmark. Setting it to null forces the
        /// next page to emit one again.
        /// </summary>
        private string m_BookMarkCode;
        private KamokuOutputFlag m_Kamoku;
        /// <summary>
        /// Holds the page number within the current account group. OnBeginPage resets it to 1 on
        /// the first page of a new group and otherwise adds one.
        /// </summary>
        private int m_Page = 1;

        private KamokuOutputFlag GetKamokuOutputFlag(NSKamokuType kamoku)
        {
            // Every account other than Urikake maps to KariukeMaeuke, so Kariuke and Maeuke
            // records share one page count and one level-1 bookmark.
            if (kamoku == NSKamokuType.Urikake)
            {
                return KamokuOutputFlag.Urikake;
            }
            else
            {
                return KamokuOutputFlag.KariukeMaeuke;
            }
        }

        public ReportOutputDocument()
        {
        }

        protected override void OnBeginDocument(DocumentContext context)
        {
            // m_Kamoku goes back to None so that the first page counts as a group change, which
            // sets m_Page to 1 and emits the first bookmark. m_Page and m_BookMarkCode are not
            // reset here; that first-page path takes care of them.
            base.OnBeginDocument(context);

            // 科目
            m_Kamoku = KamokuOutputFlag.None;
        }

        protected override void OnBeginPage(DocumentContext context)
        {
            // The header is a list of conditions, and only its first element is used. If either
            // cast fails, the page is left as it is and no state changes.
            var condition = context.Header as List<BEH7900Condition>;
            var outputEntity = context.Record as H7900OutputEntity;
            if (condition == null || outputEntity == null)
            {
                return;
            }
            // ページ番号
            if (m_Kamoku != GetKamokuOutputFlag(outputEntity.Kamoku))
            {
                // For example, three Urikake pages are numbered 1, 2 and 3, and the first Kariuke
                // page after them starts again at 1.
                m_Page = 1;
            }
            else
            {
                m_Page = m_Page + 1;
            }
            // Bookmarks are only set for Excel output. Page numbering above applies to every
            // output type.
            if (context.OutputType == OutputType.Excel)
            {
                if (m_Kamoku != GetKamokuOutputFlag(outputEntity.Kamoku))
                {
                    // Clearing the saved code means that a record with the same Key1 code as the
                    // last bookmark still gets a level-2 bookmark under the new level-1 entry.
                    context.BookMark1 = outputEntity.Kamoku == NSKamokuType.Urikake ? "売掛金" : "仮受金・前受金";
                    // 科目が変わったときは、同じコードでもしおりを出力する
                    m_BookMarkCode = null;
                }
                // A level-2 bookmark is emitted only when a grouping key is chosen and the code
                // differs from the last one bookmarked.
                if (condition[0].Key1 != KomokuID.KomokuIDNone && m_BookMarkCode != outputEntity.BookMarkCode)
                {
                    var s = string.Empty;
                    if (condition[0].Key1 == KomokuID.BumonGroup)
                    {
                        // Department groups are formatted with the configured BumonKeta digit
                        // count. Other keys use the general code formatter with the empty second
                        // name.
                        s = KomokuEdit.EditFormBumonGroupCode(condition[0].SysInfo.BumonKeta, outputEntity.BookMarkCode, outputEntity.BookMarkMei1);
                    }
                    else
                    {
                        s = KomokuEdit.EditCode(condition[0].Key1, condition[0].SysInfo, outputEntity.BookMarkCode, outputEntity.BookMarkMei1, outputEntity.BookMarkMei2);
                    }
                    context.BookMark2 = s.Trim();
                    m_BookMarkCode = outputEntity.BookMarkCode;
                }
            }

            // The group is recorded only after both comparisons above, so those comparisons always
            // see the previous page's group.
            m_Kamoku = GetKamokuOutputFlag(outputEntity.Kamoku);
        }

        protected override void SetRowType(DocumentContext context)
        {
            var outputEntity = context.Record as H7900OutputEntity;
            // The list is cleared first so that a repeated call for the same record does not add
            // its row types twice.
            outputEntity.AnyRowTypes.Clear();

            switch (outputEntity.DataKubun)
            {
                case BEH7900CL.DataKubunType.Karikata:
                    // A Karikata record prints as the heading row and queues the fixed debit rows.
                    // The second total row is added only when fees carry both a Soto and an Uchi
                    // tax type.
                    outputEntity.RowType = H7900RowType.RowUriageKarikataMei;
                    outputEntity.AnyRowTypes.Add("RowBlank");
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKarikataUrikakekin);
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKarikataGenkin);
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKarikataCard);
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKarikataSonota);
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKarikataKessai);
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKarikataKessaiFee);
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKarikataLine);
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKarikataGokei);
                    if (outputEntity.RowGokeiCount() == 2)
                    {
                        outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKarikataGokei2);
                    }
                    outputEntity.AnyRowTypes.Add("RowBlank");
                    outputEntity.AnyRowTypes.Add("RowBlank");
                    break;

                case BEH7900CL.DataKubunType.Kashikata:
                    // The next record decides whether a blank row separates this detail row from
                    // another Kashikata detail row. When the next record has a different kind, no
                    // blank row is added.
                    var next = context.PeekNextRecord() as H7900OutputEntity;
                    if (outputEntity.IsFirstMeisai)
                    {
                        // The first detail record prints the section heading, captions and rule.
                        // Its own detail row is queued after them, but only when SyukeiSumiFlag is
                        // set.
                        outputEntity.RowType = H7900RowType.RowUriageKashikataMei;
                        outputEntity.AnyRowTypes.Add("RowBlank");
                        outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKashikataCaption1);
                        outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKashikataCaption2);
                        outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKashikataLine);
                        if (outputEntity.SyukeiSumiFlag)
                        {
                            outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKashikataMeisai);
                            if (next.DataKubun == BEH7900CL.DataKubunType.Kashikata)
                            {
                                outputEntity.AnyRowTypes.Add("RowBlank");
                            }
                        }
                    }
                    else
                    {
                        // Later detail records print directly as detail rows.
                        outputEntity.RowType = H7900RowType.RowUriageKashikataMeisai;
                        if (next.DataKubun == BEH7900CL.DataKubunType.Kashikata)
                        {
                            outputEntity.AnyRowTypes.Add("RowBlank");
                        }
                    }
                    break;

                case BEH7900CL.DataKubunType.KashikataLine:
                    // The closing record of the credit section prints the rule and then the
                    // totals. Adjustment rows appear only when the adjustment amounts call for
                    // them.
                    outputEntity.RowType = H7900RowType.RowUriageKashikataLine;
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKashikataKazeiGokei);
                    if (IsOutputChoseigaku1(outputEntity))
                    {
                        outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKashikataChoseigaku_1);
                    }
                    if (IsOutputChoseigaku2(outputEntity))
                    {
                        outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKashikataChoseigaku_2);
                    }
                    outputEntity.AnyRowTypes.Add("RowBlank");
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKashikataHiKazeiGokei);
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKashikataSub1);
                    outputEntity.AnyRowTypes.Add(H7900RowType.RowUriageKashikataSub2);
                    break;

                case BEH7900CL.DataKubunType.Nyukin:
                    // The first generated type becomes this record's own row and the rest follow
                    // it. When the heading is skipped, the record itself prints as "RowBlank".
                    var rowTypes = GetNyukinRowTypes(outputEntity, IsSkipNyukinMei(context, outputEntity));
                    outputEntity.RowType = rowTypes.First();
                    outputEntity.AnyRowTypes.AddRange(rowTypes.Skip(1));
                    break;
            }
        }

        private bool IsOutputChoseigaku1(H7900OutputEntity outputEntity)
        {
            return outputEntity.Choseigaku != 0 ||
                outputEntity.SyohizeiChoseigaku != 0 ||
                outputEntity.UchiZeiChoseigaku != 0 ||
                outputEntity.UchiZeiSyohizeiChoseigaku != 0;
        }

        private bool IsOutputChoseigaku2(H7900OutputEntity outputEntity)
        {
            return (outputEntity.Choseigaku != 0 && outputEntity.SyohizeiChoseigaku != 0) ||
                (outputEntity.UchiZeiChoseigaku != 0 && outputEntity.UchiZeiSyohizeiChoseigaku != 0);
        }

        /// <summary>
        /// 入金明細をスキップするかを判定する
        /// </summary>
        private bool IsSkipNyukinMei(DocumentContext context, H7900OutputEntity outputEntity)
        {

            // With no previous record, the heading is never skipped. It is skipped only for a
            // Maeuke record that directly follows a Kariuke record with the same Key1Code, so both
            // print under one heading.
            var prev = context.PeekPreviousRecord() as H7900OutputEntity;
            if (prev == null)
            {
                return false;
            }
            return (outputEntity.Key1Code == prev.Key1Code &&
                outputEntity.Kamoku == NSKamokuType.Maeuke &&
                prev.Kamoku == NSKamokuType.Kariuke);
        }

        private IEnumerable<string> GetNyukinRowTypes(H7900OutputEntity outputEntity, bool skipNyukinMei)
        {
            // For example, an Urikake record with Kariuke 0 and Maeuke 100 that is not skipped
            // yields: Mei, Blank, Caption, Line, Genkin, Kogite, Furikomi, Tegata, Sosai, Nebiki,
            // Sonota, Densai, Blank, MaeukeHoka.
            if (!skipNyukinMei)
            {
                yield return H7900RowType.RowNyukinMei;
            }
            yield return "RowBlank";
            yield return H7900RowType.RowNyukinCaption;
            yield return H7900RowType.RowNyukinLine;
            yield return H7900RowType.RowNyukinGenkin;
            yield return H7900RowType.RowNyukinKogite;
            yield return H7900RowType.RowNyukinFurikomi;
            yield return H7900RowType.RowNyukinTegata;
            // The offset and discount rows are only produced for Urikake.
            if (outputEntity.Kamoku == NSKamokuType.Urikake)
            {
                yield return H7900RowType.RowNyukinSosai;
                yield return H7900RowType.RowNyukinNebiki;
            }
            yield return H7900RowType.RowNyukinSonota;
            yield return H7900RowType.RowNyukinDensai;
            // A single blank row comes before the Kariuke and Maeuke rows, and only when at least
            // one of them will be printed.
            if (outputEntity.Kariuke != 0 || outputEntity.Maeuke != 0)
            {
                yield return "RowBlank";
            }
            if (outputEntity.Kariuke != 0)
            {
                yield return H7900RowType.RowNyukinKariukeHoka;
            }
            if (outputEntity.Maeuke != 0)
            {
                yield return H7900RowType.RowNyukinMaeukeHoka;
            }
        }

        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            // Items with no name are left exactly as the layout defines them.
            if (!PelrinixStringTool.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.Fram)
                {
                    var condition = context.Header as List<BEH7900Condition>;
                    var outputEntity = context.Record as H7900OutputEntity;

                    if (context.Item.Name == "PageManually")
                    {
                        // For example, page 3 prints as "3ページ".
                        context.Item.Value = m_Page.ToString("#####0") + "ページ";
                    }
                    else if (context.Item.Name == "Kamoku")
                    {
                        // For Urikake records the item keeps the value from the layout.
                        if (outputEntity.Kamoku == NSKamokuType.Kariuke || outputEntity.Kamoku == NSKamokuType.Maeuke)
                        {
                            context.Item.Value = "【仮受金・前受金】";
                        }
                    }
                    else if (context.Item.Name == "Key1Title")
                    {
                        var value = string.Empty;
                        // Each grouping key gets its own prefix. With no key chosen, the title
                        // reads as a company-wide total.
                        if (condition[0].Key1 == KomokuID.KomokuIDNone)
                        {
                            value = "全社合計";
                        }
                        else if (condition[0].Key1 == KomokuID.BumonGroup)
                        {
                            value = "部門ｸﾞﾙｰﾌﾟ：" + KomokuEdit.EditFormBumonGroupCode(condition[0].SysInfo.BumonKeta,
                                outputEntity.Key1Code, outputEntity.Key1Mei);
                        }
                        else if (condition[0].Key1 == KomokuID.Tantobumon)
                        {
                            value = "担当部門：" + KomokuEdit.EditCode(condition[0].Key1, condition[0].SysInfo,
                                outputEntity.Key1Code, outputEntity.Key1Mei);
                        }
                        else if (condition[0].Key1 == KomokuID.MainTantobumon)
                        {
                            value = "主担当部門：" + KomokuEdit.EditCode(condition[0].Key1, condition[0].SysInfo,
                                outputEntity.Key1Code, outputEntity.Key1Mei);
                        }
                        context.Item.Value = value;
                    }
                    else if (context.Item.Name == "TitleOther")
                    {
                        // The period comes from the first condition and uses the configured era
                        // setting.
                        context.Item.Value = KomokuEdit.EditDateFromTo(condition[0].SysInfo.Nengo, condition[0].CalcDateFrom, condition[0].CalcDateTo);
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Body)
                {
                    var condition = context.Header as List<BEH7900Condition>;
                    var outputEntity = context.Record as H7900OutputEntity;

                    if (context.Item.Name == "UchiZeigakuWaku")
                    {
                        // 内消費税額枠
                        context.Item.UseMinusColor = (outputEntity.UchiZeigaku < 0);
                    }
                    else if (context.Item.Name == "Choseigaku_1")
                    {
                        // 調整額（１行目）
                        var value = GetChoseigaku1(outputEntity);
                        // A zero value cancels the item, and a negative value switches on the
                        // minus colour. The three adjustment items below follow the same pattern.
                        context.Item.Cancel = (value == 0);
                        context.Item.UseMinusColor = (value < 0);
                        context.Item.Value = value;
                    }
                    else if (context.Item.Name == "Choseigaku_2")
                    {
                        // 調整額（２行目）
                        var value = GetChoseigaku2(outputEntity);
                        context.Item.Cancel = (value == 0);
                        context.Item.UseMinusColor = (value < 0);
                        context.Item.Value = value;
                    }
                    else if (context.Item.Name == "UchiZeiChoseigaku_1")
                    {
                        // 税込消費税端数調整額（１行目）
                        var value = GetUchizeiChoseigaku1(outputEntity);
                        context.Item.Cancel = (value == 0);
                        context.Item.UseMinusColor = (value < 0);
                        context.Item.Value = value;
                    }
                    else if (context.Item.Name == "UchiZeiChoseigaku_2")
                    {
                        // 税込消費税端数調整額(２行目)
                        var value = GetUchizeiChoseigaku2(outputEntity);
                        context.Item.Cancel = (value == 0);
                        context.Item.UseMinusColor = (value < 0);
                        context.Item.Value = value;
                    }
                    else if (context.Item.Name == "ChoseigakuWaku_1")
                    {
                        // 調整額（１行目）
                        var value = GetChoseigaku1(outputEntity);
                        context.Item.Cancel = (value == 0);
                        context.Item.UseMinusColor = (value < 0);
                        context.Item.Value = (outputEntity.Choseigaku != 0) ? WakuA : WakuC;
                    }
                    else if (context.Item.Name == "ChoseigakuWaku_2")
                    {
                        // 調整額（２行目）
                        var value = GetChoseigaku2(outputEntity);
                        context.Item.Cancel = (value == 0);
                        context.Item.UseMinusColor = (value < 0);
                        context.Item.Value = WakuC;
                    }
                    else if (context.Item.Name == "UchiZeiChoseigakuWaku_1")
                    {
                        // 税込消費税端数調整額（１行目）
                        var value = GetUchizeiChoseigaku1(outputEntity);
                        context.Item.Cancel = (value == 0);
                        context.Item.UseMinusColor = (value < 0);
                        // The same rule as ChoseigakuWaku_1, applied to the Uchi amounts.
                        context.Item.Value = (outputEntity.UchiZeiChoseigaku != 0) ? WakuA : WakuC;
                    }
                    else if (context.Item.Name == "UchiZeiChoseigakuWaku_2")
                    {
                        // 税込消費税端数調整額(２行目)
                        var value = GetUchizeiChoseigaku2(outputEntity);
                        context.Item.Cancel = (value == 0);
                        context.Item.UseMinusColor = (value < 0);
                        context.Item.Value = WakuC;
                    }
                    else if (context.Item.Name == "NyukinUrikakekinHokaCaption")
                    {
                        context.Item.Value = GetNyukinUrikakekinHokaCaption(outputEntity.Kamoku);
                    }
                    else if (context.Item.Name == "ZeiSyubetsu")
                    {
                        //※マークで、内税を表す
                        context.Item.Value = (outputEntity.ZeiSyubetsu == TaxKind.Uchizei) ? "※" : string.Empty;
                    }

                    else if (context.Item.Name == "NyukinGenkinCaption")
                    {
                        // The receipt-type captions come from the system settings instead of fixed
                        // text, so each caption item shows the configured name.
                        context.Item.Value = condition[0].SysInfo.NyukinSyubetsuGenkinMei;
                    }
                    else if (context.Item.Name == "NyukinKogiteCaption")
                    {
                        context.Item.Value = condition[0].SysInfo.NyukinSyubetsuKogiteMei;
                    }
                    else if (context.Item.Name == "NyukinFurikomiCaption")
                    {
                        context.Item.Value = condition[0].SysInfo.NyukinSyubetsuFurikomiMei;
                    }
                    else if (context.Item.Name == "NyukinTegataCaption")
                    {
                        context.Item.Value = condition[0].SysInfo.NyukinSyubetsuTegataMei;
                    }
                    else if (context.Item.Name == "NyukinSosaiCaption")
                    {
                        context.Item.Value = condition[0].SysInfo.NyukinSyubetsuSosaiMei;
                    }
                    else if (context.Item.Name == "NyukinNebikiCaption")
                    {
                        context.Item.Value = condition[0].SysInfo.NyukinSyubetsuNebikiMei;
                    }
                    else if (context.Item.Name == "NyukinSonotaCaption")
                    {
                        context.Item.Value = condition[0].SysInfo.NyukinSyubetsuSonotaMei;
                    }
                    else if (context.Item.Name == "NyukinDensaiCaption")
                    {
                        context.Item.Value = condition[0].SysInfo.NyukinSyubetsuDensaiMei;
                    }
                }
            }
        }

        /// <summary>
        /// 調整額(１行目)を取得します。
        /// </summary>
        /// <param name="dataRow">データ行</param>
        /// <returns>調整額(１行目)</returns>
        private decimal GetChoseigaku1(H7900OutputEntity dataRow)
        {
            if (dataRow.Choseigaku != 0)
            {
                return dataRow.Choseigaku;
            }
            else
            {
                return dataRow.SyohizeiChoseigaku;
            }
        }

        /// <summary>
        /// 調整額(２行目)を取得します。
        /// </summary>
        /// <param name="dataRow">データ行</param>
        /// <returns>調整額(２行目)</returns>
        private decimal GetChoseigaku2(H7900OutputEntity dataRow)
        {
            if (dataRow.Choseigaku != 0)
            {
                return dataRow.SyohizeiChoseigaku;
            }
            else
            {
                return 0m;
            }
        }

        /// <summary>
        /// 税込消費税端数調整額(１行目)を取得します。
        /// </summary>
        /// <param name="dataRow">データ行</param>
        /// <returns>税込消費税端数調整額(１行目)</returns>
        private decimal GetUchizeiChoseigaku1(H7900OutputEntity dataRow)
        {
            // The same split as GetChoseigaku1, applied to the Uchi adjustment pair.
            if (dataRow.UchiZeiChoseigaku != 0)
            {
                return dataRow.UchiZeiChoseigaku;
            }
            else
            {
                return dataRow.UchiZeiSyohizeiChoseigaku;
            }
        }

        /// <summary>
        /// 税込消費税端数調整額(２行目)を取得します。
        /// </summary>
        /// <param name="dataRow">データ行</param>
        /// <returns>税込消費税端数調整額(２行目)</returns>
        private decimal GetUchizeiChoseigaku2(H7900OutputEntity dataRow)
        {
            if (dataRow.UchiZeiChoseigaku != 0)
            {
                return dataRow.UchiZeiSyohizeiChoseigaku;
            }
            else
            {
                return 0m;
            }
        }

        /// <summary>
        /// 科目に応じた、入金タイトル名(1行目)を取得します。
        /// </summary>
        private string GetNyukinUrikakekinHokaCaption(NSKamokuType kamoku)
        {
            // Any account type other than these three gets an empty caption.
            switch (kamoku)
            {
                case NSKamokuType.Urikake:
                    return "・売掛金他";
                case NSKamokuType.Kariuke:
                    return "・仮受金他";
                case NSKamokuType.Maeuke:
                    return "・前受金他";
                default:
                    return string.Empty;
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            var outputEntity = context.Record as H7900OutputEntity;
            // The follow-on rows are inserted in the order of AnyRowTypes, which SetRowType filled
            // for this same record.
            CreateMeisaiOutputEntities(outputEntity, outputEntity.AnyRowTypes).ForEach(delegate(H7900OutputEntity target)
                { InsertRow(target); });
        }

        /// <summary>
        /// レポート出力で明細部の情報作成
        /// </summary>
        /// <param name="entity">出力内容</param>
        /// <param name="rowTypes">作るべきRowTYpeの一覧</param>
        private List<H7900OutputEntity> CreateMeisaiOutputEntities(H7900OutputEntity entity, List<string> rowTypes)
        {
            var result = new List<H7900OutputEntity>();
            rowTypes.ForEach(delegate(string type)
                {
                    // The fee row expands into one KessaiInfo entity per settlement entry, in list
                    // order. An empty UriageKessaiInfoList produces no fee rows at all.
                    if (type == H7900RowType.RowUriageKarikataKessaiFee)
                    {
                        result.AddRange(entity.UriageKessaiInfoList
                            .Select(target => new H7900OutputEntityKessaiInfo(entity, target)
                                {
                                    RowType = type
                                }));
                    }
                    else
                    {
                        // Every other type, "RowBlank" included, becomes a single copy of the
                        // record with that RowType.
                        result.Add(new H7900OutputEntity(entity)
                            {
                                RowType = type
                            });
                    }
                });
            return result;
        }

        protected override bool NeedToNextPage(DocumentContext context)
        {
            var outputEntity = context.Record as H7900OutputEntity;
            var next = context.PeekNextRecord() as H7900OutputEntity;

            // No page break is requested after the last record, or when a record is not an
            // H7900OutputEntity.
            if (outputEntity == null || next == null)
            {
                return false;
            }

            // コードが変わったとき
            if (outputEntity.Key1Code != next.Key1Code)
            {
                // Each Key1 group starts on a new page, which also triggers the bookmark checks in
                // OnBeginPage.
                return true;
            }

            // 売掛金の入金のとき
            if (outputEntity.DataKubun == BEH7900CL.DataKubunType.Nyukin &&
                GetKamokuOutputFlag(outputEntity.Kamoku) == KamokuOutputFlag.Urikake)
            {
                // An Urikake receipt record ends the Urikake part, so the Kariuke and Maeuke
                // records that follow start on a new page with their own numbering.
                return true;
            }

            return false;
        }
    }
}
