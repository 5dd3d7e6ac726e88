/*
 * Drives HP300 report output through the hooks of PelrinixReportOutputDocumentBase. SetRowType
 * gives each record a main row type and lists extra rows in AnyRowTypes. OnBeforeRecordOutput asks
 * for a new page when the main row and its extras would not fit together. OnAfterRecordOutput
 * inserts copies of the record for a blank row and for each extra row type. The item hooks fill in
 * or blank out header and cell values, and NeedToNextPage breaks pages when Key1Code changes. The
 * condition is always read from the first element of context.Header, cast to
 * List<BEHP300Condition>.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.HP300
{
    class HP300OutputDocument : PelrinixReportOutputDocumentBase<BEHP300Condition>
    {
        protected override void OnBeginPage(DocumentContext context)
        {
            // The base runs first; the sheet name is set only for HTML output.
            base.OnBeginPage(context);

            if (context.OutputType == BaseFramework.OutputType.Html)
            {
                context.SheetName = "ABCランクアップダウン表";
            }
        }

        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            // データ行出力前
            var record = context.Record as HP300OutputEntity;

            // Only Normal rows get the fit check; total rows such as GokeiZenHan are never moved
            // on their own.
            if (record.DataKubun == BEHP300.DataKubunType.Normal)
            {
                // 明細部
                var types = new List<string>(record.AnyRowTypes);
                // The main row type is added to the extra types so the whole group is measured at
                // once. For example, RowDefault_Syohin plus RowSyohinMei2 and RowKikakuKataban
                // must fit together, or the page breaks before the main row.
                types.Add(record.RowType);

                // 改ページができる場合改ページする。
                if (!context.IsPrintAbleRow(types))
                {
                    context.NextPage = true;
                }
            }
        }

        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            HP300OutputEntity dataRow = context.Record as HP300OutputEntity;
            HP300OutputEntity nextRecord = context.PeekNextRecord() as HP300OutputEntity;
            List<BEHP300Condition> header =
                context.Header as List<BEHP300Condition>;
            // The hooks take the condition from header[0]. The "as" cast yields null when Header
            // is not a List<BEHP300Condition>.
            BEHP300Condition condition = header[0];

            // データ明細行出力後
            if (dataRow.DataKubun == BEHP300.DataKubunType.Normal)
            {
                // 商品かつ全体合計用が後続しない場合B行を挿入
                if (condition.ABCType == ABCType.Syohin
                    && dataRow.RowType == "RowDefault_Syohin"
                    && dataRow.AnyRowTypes.Count == 0)
                {
                    // The blank row is a copy of the current record with only RowType changed. It
                    // is added only for Syohin main rows that have no extra rows, so a product
                    // with extra lines gets no blank row.
                    InsertRow(new HP300OutputEntity(dataRow)
                    {
                        RowType = "RowBlank"
                    });
                }

                // 付加情報部の出力有無の判定
                dataRow.AnyRowTypes.ForEach(type =>
                {
                    // Each extra row is inserted as its own copy, in list order. Because
                    // SetRowType adds RowSyohinMei2 before RowKikakuKataban, they print in that
                    // order.
                    InsertRow(new HP300OutputEntity(dataRow)
                    {
                        RowType = type
                    });
                });
            }
        }

        protected override void SetRowType(DocumentContext context)
        {
            var dataRow = context.Record as HP300OutputEntity;
            List<BEHP300Condition> header =
                context.Header as List<BEHP300Condition>;
            BEHP300Condition condition = header[0];

            // The list is cleared first so that calling this again for the same record does not
            // pile up duplicate extra rows.
            dataRow.AnyRowTypes.Clear();

            // Total rows always get RowKey2, whatever the ABCType.
            if (dataRow.DataKubun == BEHP300.DataKubunType.GokeiZenHan)
            {
                dataRow.RowType = "RowKey2";
            }
            else if (condition.ABCType == ABCType.TorihikisakiFirst)
            {
                // TorihikisakiFirst uses the plain row; every other ABCType goes through the
                // product branch below.
                dataRow.RowType = "RowDefault";
            }
            else // 商品別
            {
                dataRow.RowType = "RowDefault_Syohin";
                if (condition.IsSyohinMei2
                    && !String.IsNullOrEmpty(dataRow.SyohinMei2))
                {
                    // An extra row is added only when the flag is on and the record actually has
                    // text. A product with an empty SyohinMei2 gets no second-name row even if
                    // IsSyohinMei2 is set.
                    dataRow.AnyRowTypes.Add("RowSyohinMei2");
                }
                if ((condition.IsKikaku
                    && !String.IsNullOrEmpty(dataRow.KikakuKataban))
                    || (condition.IsColor
                    && !String.IsNullOrEmpty(dataRow.Color))
                    || (condition.IsSize
                    && !String.IsNullOrEmpty(dataRow.Size)))
                {
                    // A single RowKikakuKataban row covers any mix of kikaku, color and size, and
                    // is added at most once.
                    dataRow.AnyRowTypes.Add("RowKikakuKataban");
                }
            }
        }

        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);
            // Only Cell items are adjusted; Line items keep whatever the base assigned.
            if (context.Item.OutputClass == OutputClass.Cell)
            {
                HP300OutputEntity record = context.Record as HP300OutputEntity;
                if (context.Item.Name == "Mark")
                {
                    if (!(String.IsNullOrEmpty(record.HikakuRank)))
                    {
                        // The mark is replaced by HikakuMark only when HikakuRank has text;
                        // otherwise the base value stays.
                        context.Item.Value = record.HikakuMark;
                    }
                }
                else if (context.Item.Name == "HikakuUriage" ||
                         context.Item.Name == "UriageHiritsu" ||
                         context.Item.Name == "HikakuJuni" ||
                         context.Item.Name == "HikakuRank")
                {
                    // With no HikakuRank, all four comparison cells are blanked so no stale or
                    // zero comparison values show.
                    if (String.IsNullOrEmpty(record.HikakuRank))
                    {
                        context.Item.Value = string.Empty;
                    }
                }
            }
        }

        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            List<BEHP300Condition> header =
                context.Header as List<BEHP300Condition>;
            BEHP300Condition condition = header[0];
            // Line items are header texts built from the condition alone; Cell items further down
            // also read the current record.
            if (context.Item.OutputClass == OutputClass.Line)
            {
                if (context.Item.Name == "Title")
                {
                    // The title is one of two fixed prefixes, picked by whether ABCType is Syohin,
                    // followed by a fixed suffix.
                    context.Item.Value = (condition.ABCType == ABCType.Syohin
                        ? "商品"
                        : "得意先")
                        + "別・ランクアップ／ダウン表";
                }
                else if (context.Item.Name == "Key1Title")
                {
                    HP300OutputEntity record = context.Record as HP300OutputEntity;
                    var title = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo, true);
                    // The label from EditBunruiId is joined to the current record's Key1 code and
                    // name with a full-width colon.
                    context.Item.Value = title + "："
                        + KomokuEdit.EditCode(condition.Key1,
                        condition.SysInfo, record.Key1Code, record.Key1Mei);
                }
                else if (context.Item.Name == "TitleOther")
                {
                    context.Item.Value = ABCTool.EditTitleOther(
                        condition.SysInfo, condition.ABCKikanTaisyo, true);
                }
                else if (context.Item.Name == "Key3Caption")
                {
                    if (condition.ABCType == ABCType.Syohin)
                    {
                        context.Item.Value = KomokuEdit.EditBunruiId(
                            KomokuID.Syohin, condition.SysInfo, true).Trim();
                    }
                    else
                    {
                        context.Item.Value = KomokuEdit.EditBunruiId(
                            KomokuID.Tokuisaki, condition.SysInfo, true).Trim();
                    }
                }
                else if (context.Item.Name == "Hikaku1Caption")
                {
                    var work = ABCTool.EditKikanTitle(condition.SysInfo,
                        condition.ABCKikanHikaku);
                    // The period title is split at its first "～". For "A～B", Hikaku1Caption
                    // becomes "A ～" and Hikaku2Caption becomes " B". Both captions expect the
                    // title to contain "～".
                    context.Item.Value =
                        work.Substring(0, work.IndexOf("～")) + " ～";
                }
                else if (context.Item.Name == "Hikaku2Caption")
                {
                    var work = ABCTool.EditKikanTitle(condition.SysInfo,
                        condition.ABCKikanHikaku);
                    context.Item.Value =
                        " " + work.Substring(work.IndexOf("～") + 1);
                }
            }
            else if (context.Item.OutputClass == OutputClass.Cell)
            {
                HP300OutputEntity record = context.Record as HP300OutputEntity;
                if (context.Item.Name == "Key2Title")
                {
                    // The Key2 heading is the code and name from EditCode, prefixed with "■".
                    context.Item.Value = "■" + KomokuEdit.EditCode(condition.Key2,
                        condition.SysInfo, record.Key2Code, record.Key2Mei);
                }
                else if (context.Item.Name == "Kanri_Code_Mei1")
                {
                    int itemDigits;
                    string kanriMei;

                    // The digit limit is SyohinMeiDisplayDigits plus the code part when IsScd
                    // (SyohinKeta + 2 + 1), or plus 1 otherwise. So SyohinKeta 8 with 20 display
                    // digits allows 31 digits.
                    if (condition.ABCType == ABCType.Syohin)
                    {
                        kanriMei = "";
                        if (condition.IsScd)
                        {
                            itemDigits =
                                condition.SysInfo.SyohinKeta + 2 + 1;
                            kanriMei = record.JisekiKanriMark
                                + KomokuEdit.EditCode(KomokuID.Syohin,
                            condition.SysInfo, record.Key3Code, record.Key3Mei1);
                        }
                        else
                        {
                            itemDigits = 1;
                            kanriMei = record.JisekiKanriMark + record.Key3Mei1;
                        }
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(kanriMei,
                            condition.SyohinMeiDisplayDigits + itemDigits);
                    }
                    else
                    {
                        // Torihikisaki text always includes the code. Its limit is
                        // TorihikisakiDisplayDigits + TokuisakiKeta + 2 + 1.
                        var work = record.JisekiKanriMark + KomokuEdit.EditCode(KomokuID.Tokuisaki,
                            condition.SysInfo, record.Key3Code, record.Key3Mei1);
                        itemDigits = condition.SysInfo.TokuisakiKeta + 2 + 1;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(
                            work, condition.TorihikisakiDisplayDigits + itemDigits);
                    }
                }
                else if (context.Item.Name == "Mei2")
                {
                    if (condition.ABCType == ABCType.Syohin)
                    {
                        // For products this cell is emptied; a product's second name comes through
                        // the separate "SyohinMei2" cell instead.
                        context.Item.Value = null;
                    }
                    else
                    {
                        int itemDigits = condition.SysInfo.TokuisakiKeta + 2 + 1;
                        // Key3Mei2 is preceded by TokuisakiKeta + 7 spaces and then cut to
                        // TorihikisakiDisplayDigits + TokuisakiKeta + 3 digits. With TokuisakiKeta
                        // 6, that is 13 spaces and a limit of display digits + 9.
                        var baseText = new string(' ', condition.SysInfo.TokuisakiKeta + 7)
                            + record.Key3Mei2;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(
                            baseText,
                            condition.TorihikisakiDisplayDigits + itemDigits);
                    }
                }
                else if (context.Item.Name == "SyohinMei2")
                {
                    if (condition.ABCType == ABCType.Syohin)
                    {
                        // The indent has the same width as the code part in "Kanri_Code_Mei1":
                        // SyohinKeta + 2 + 1 spaces when IsScd, else 1.
                        var baseSpace = condition.IsScd
                            ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2 + 1)
                            : string.Empty.PadLeft(1);
                        context.Item.Value = baseSpace + KomokuEdit.GetDisplayDigitText(
                            record.SyohinMei2, condition.SyohinMei2DisplayDigits);
                    }
                }
                else if (context.Item.Name == "Kikaku_Color_Size")
                {
                    if (condition.ABCType == ABCType.Syohin)
                    {
                        var baseSpace = condition.IsScd
                            ? string.Empty.PadLeft(condition.SysInfo.SyohinKeta + 2 + 1)
                            : string.Empty.PadLeft(1);
                        // Kikaku is taken from position 0 for KikakuKatabanDisplayDigits
                        // characters, color for 7 and size for 5. EditKikakuColorSize then
                        // combines the three pieces using the condition.
                        var displayKikaku = BaseFramework.StringTool.GetSubString(
                            record.KikakuKataban, 0, condition.KikakuKatabanDisplayDigits);

                        var displayColor = BaseFramework.StringTool.GetSubString(
                            record.Color, 0, 7);
                        var displaySize = BaseFramework.StringTool.GetSubString(
                            record.Size, 0, 5);

                        context.Item.Value = baseSpace + KomokuEdit.EditKikakuColorSize(
                            displayKikaku, displayColor, displaySize, condition);
                    }
                }
            }
        }

        protected override bool NeedToNextPage(DocumentContext context)
        {
            // 次の行のキー1コードが現在行と違うときは改葉する。
            HP300OutputEntity record = context.Record as HP300OutputEntity;
            HP300OutputEntity nextRecord = context.PeekNextRecord() as HP300OutputEntity;
            // A break is requested only when both the current and the next record exist and their
            // Key1Code values differ. The last record therefore never forces a break.
            if (record != null && nextRecord != null
                && record.Key1Code != nextRecord.Key1Code)
            {
                return true;
            }
            return false;
        }
    }
}
