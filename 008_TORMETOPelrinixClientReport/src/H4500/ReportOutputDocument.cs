/*
 * Fills the H4500 label report item by item as the output framework visits each one. For printed
 * output, a body item named after a label column (Label1 to Label4) plus a field suffix gets that
 * field from the matching label of the H4500OutputEntity record, which is first copied into a
 * fresh H4500LabelEntity. For Excel output, the sheet is named, header captions are chosen from
 * the first BEH4500Condition in the header list, and body items are read from an
 * H4500ExcelOutputEntity. NeedToNextPage never requests a page break.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4500
{
    internal class ReportOutputDocument : H4500OutputDocumentBase
    {
        /// <summary>
        /// Only sets IsTestData; all output behaviour comes from the base class.
        /// </summary>
        public ReportOutputDocument(bool isTestData)
        {
            this.IsTestData = isTestData;
        }
    }

    internal class H4500OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH4500Condition>
    {
        protected static class H4500RowType
        {
            public const string RowKey2 = "RowKey2";
            public const string RowDefault = "RowDefault";
            public const string RowJunigai = "RowJunigai";
            public const string RowKey2Total = "RowKey2Total";
            public const string RowKey1Total = "RowKey1Total";
            public const string RowKikanTotal = "RowKikanTotal";
        }

        protected override void OnBeginPage(DocumentContext context)
        {
            // The sheet name is set only for Excel; other output types leave it alone.
            if (context.OutputType == OutputType.Excel) {
                context.SheetName = "出荷ラベル";
            }
        }

        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);            
        }

        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            var condition = context.Header as List<BEH4500Condition>;
            var record = context.Record as H4500OutputEntity;
            // Header items pass through unchanged; only body items are filled here.
            if (context.Item.OutputClass == OutputClass.Body) {
                var label = new H4500LabelEntity();
                // An item whose column is not one of the four labels reads its fields from the
                // empty label created above.
                switch (context.Item.ColumnName) {
                    case "Label1":
                        // When the record has no such label, the item is left as designed.
                        if (record.Label1 == null) {
                            return;
                        }
                        record.Label1.CopyTo(label);                        
                        break;
                    case "Label2":
                        if (record.Label2 == null) {
                            return;
                        }
                        record.Label2.CopyTo(label);
                        break; 
                    case "Label3":
                        if (record.Label3 == null) {
                            return;
                        }
                        record.Label3.CopyTo(label);
                        break; 
                    case "Label4":
                        if (record.Label4 == null) {
                            return;
                        }
                        record.Label4.CopyTo(label);
                        break; 
                }
                // Item names are the column name plus a field name, so Label2Mei1 takes Mei1 of
                // the second label; a name matching no field keeps its value.
                if (context.Item.Name == context.Item.ColumnName + "YubinBango") {
                    context.Item.Value = PelrinixStringTool.ConvertPostCode(label.YubinBango);
                } else if (context.Item.Name == context.Item.ColumnName + "Jyusyo1") {
                    context.Item.Value = label.Jyusyo1;
                } else if (context.Item.Name == context.Item.ColumnName + "Jyusyo2") {
                    // When a first address line is present, the second is indented by two spaces;
                    // without it, the second line stands alone and unindented.
                    if (PelrinixStringTool.IsNullOrEmpty(label.Jyusyo1)) {
                        context.Item.Value = label.Jyusyo2;
                    } else {
                        context.Item.Value = new String(' ', 2) + label.Jyusyo2;
                    }
                } else if (context.Item.Name == context.Item.ColumnName + "Mei1") {
                    context.Item.Value = label.Mei1;
                } else if (context.Item.Name == context.Item.ColumnName + "Mei2") {
                    context.Item.Value = label.Mei2;
                } else if (context.Item.Name == context.Item.ColumnName + "Mei3") {
                    context.Item.Value = label.Mei3;
                } else if (context.Item.Name == context.Item.ColumnName + "DenpyoNo") {
                    // A slip number of zero cancels the item instead of printing it. Otherwise the
                    // format's digit count is 6 when the setting in the first condition is
                    // SixDegit, and 8 for any other setting.
                    if (label.DenpyoNo != 0) {
                        context.Item.Format = "({0:" + (condition[0].SysInfo.DenpyoNoKeta == DenpyoNoKetaType.SixDegit ? "6" : "8") + "B})";
                        context.Item.Value = label.DenpyoNo;
                    } else {
                        context.Item.Cancel = true;
                    }
                }
            }
        }

        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);
            // Only the first condition in the header list drives the Excel captions.
            var condition = (context.Header as List<BEH4500Condition>)[0];
            switch (context.Item.OutputClass) {
                case OutputClass.Header:
                    this.EditExcelHeaderItem(context, condition);
                    break;
                case OutputClass.Body:
                    this.EditExcelBodyItem(context, condition);
                    break;
            }            
        }

        private void EditExcelHeaderItem(DocumentContext context, BEH4500Condition condition)
        {
            var name = context.Item.Name;
            if (name == "UriagebiCaption") {
                // Only indices 0 and 1 set a caption; any other index leaves the designed text.
                switch (condition.SelectedIndex) {
                    case 0: context.Item.Value = "売上日"; break;  // "売上伝票"
                    case 1: context.Item.Value = "受注日"; break;  // "受注伝票"
                }
            } else if (name == "DenpyoNoCaption") {
                switch (condition.SelectedIndex) {
                    case 0: context.Item.Value = "伝票No"; break; // "売上伝票"
                    case 1: context.Item.Value = "受注No"; break;  // "受注伝票"
                }
            } else if (condition.ChokusoDenpyo == BEH4500.ChokusoDenpyoType.A && condition.IsSendChokusosaki) {
                switch (name) {
                    case "TorihikisakiCodeCaption": context.Item.Value = "宛先コード"; break;
                    case "TorihikisakiMei1Caption": context.Item.Value = "宛先名１"; break; 
                    case "TorihikisakiMei2Caption": context.Item.Value = "宛先名２"; break;
                }
            } else {
                // && binds tighter than ||, so this is true for index 3 alone, or for any index
                // but 2 when IsSendChokusosaki is set and ChokusoDenpyo is B; index 2 with B and
                // sending set gives false and the Tokuisaki captions.
                var isChokusosakiKijutsu = condition.SelectedIndex == 3 || 
                    condition.SelectedIndex != 2 && condition.IsSendChokusosaki && condition.ChokusoDenpyo == BEH4500.ChokusoDenpyoType.B;
                switch (name) {
                    case "TorihikisakiCodeCaption": context.Item.Value = isChokusosakiKijutsu ? "直送先コード" : "得意先コード"; break;
                    case "TorihikisakiMei1Caption": context.Item.Value = isChokusosakiKijutsu ? "直送先名１" : "得意先名１"; break;
                    case "TorihikisakiMei2Caption": context.Item.Value = isChokusosakiKijutsu ? "直送先名２" : "得意先名２"; break;
                }

            }
        }

        private void EditExcelBodyItem(DocumentContext context, BEH4500Condition condition)
        {
            var name = context.Item.Name;
            var entity = (H4500ExcelOutputEntity)context.Record;
            // A record counts as Chokusosaki only when sending is enabled and it actually has a
            // ChokusosakiCode; otherwise the Tokuisaki code is shown.
            var isChokusosaki = condition.IsSendChokusosaki && !string.IsNullOrEmpty(entity.ChokusosakiCode);
            switch (name) {
                case "Uriagebi": context.Item.Value = (int)entity.Uriagebi; break;
                case "AtesakiSyubetu": context.Item.Value = isChokusosaki ? "直送先" : "得意先"; break;
                case "TorihikisakiCode": context.Item.Value = isChokusosaki ? entity.ChokusosakiCode : entity.TokuisakiCode; break;
                // The two name columns always show the Tokuisaki names, whichever code is shown
                // beside them.
                case "TorihikisakiMei1": context.Item.Value = entity.TokuisakiMei1; break;
                case "TorihikisakiMei2": context.Item.Value = entity.TokuisakiMei2; break;
                case "SenpoTantosyaKeisyo":
                case "TantoBusyo":
                case "Yakusyoku":
                case "KeitaiTelNo":
                case "SenpoTantosyaMailAddress":
                case "SenpoTantosyaTelNo":
                case "SenpoTantosyaFaxNo":
                    // All seven contact fields are cancelled together when SenpoTantosyaMei is
                    // empty, and shown when it is set.
                    context.Item.Cancel = string.IsNullOrEmpty(entity.SenpoTantosyaMei);
                    break;
            }
        }

        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel returns early, and printed output also ends with false, so no page break is
            // ever forced here.
            if (context.OutputType == OutputType.Excel) {
                return false;
            }
            var record = context.Record;
            var nextRecord = context.PeekNextRecord();
            return false;
        }

    }
}
