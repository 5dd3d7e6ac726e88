/*
 * Shapes how H6500 report records are rendered, both for print and for direct Excel output. Each
 * hook takes the first BEH6500Condition from the header list and the current H6500OutputEntity
 * from the context. SetRowType picks a layout row from the record's DataKubun, the item hooks fill
 * or clear cell and paragraph values, and OnAfterRecordOutput inserts blank spacer rows.
 * NeedToNextPage breaks pages after Key1 subtotals. Spacer rows and page breaks are skipped for
 * ExcelDirect output, and the tabular flag also turns spacer rows off.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H6500
{
    /// <summary>
    /// 債権明細表のレポート出力を行うクラスです。
    /// </summary>
    internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BEH6500Condition>
    {
        /// <summary>
        /// Set once by the constructor; when true, OnAfterRecordOutput inserts no blank rows.
        /// </summary>
        private bool m_isTabularle;
        public ReportOutputDocument(bool isTabular)
        {
            m_isTabularle = isTabular;
        }

        /// <summary>
        /// ページ出力が開始された時の処理を行います。
        /// </summary>
        /// <param name="context">レポートドキュメントのコンテキスト情報</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            base.OnBeginPage(context);

            if (context.OutputType == OutputType.ExcelDirect)
            {
                // The header is expected to be a list whose first element is the condition. It is
                // indexed without a check, so a header of another type or an empty list throws.
                var header = context.Header as List<BEH6500Condition>;
                var hMei = string.Empty;
                // The sheet name suffix depends on Key3: H6500_Kijitsu gives 債権明細表(期日別), and any
                // other Key3 gives 債権明細表(得意先別).
                if(header[0].Key3 == KomokuID.H6500_Kijitsu)
                {
                    hMei = "(期日別)";
                }
                else
                {
                    hMei = "(得意先別)";
                }

                context.SheetName = ("債権明細表" + hMei);
            }
        }

        /// <summary>
        /// 行のフォーマットを決定します。
        /// </summary>
        /// <param name="context">レポートドキュメントのコンテキスト情報</param>
        protected override void SetRowType(DocumentContext context)
        {
            var entity = context.Record as H6500OutputEntity;

            // A DataKubun value not listed here leaves RowType unchanged.
            switch (entity.DataKubun)
            {
                case BEH6500.DataKubunType.Kabarai:
                    entity.RowType = "RowKey2";
                    break;
                case BEH6500.DataKubunType.Sonota:
                    entity.RowType = "RowDefault";
                    break;
                case BEH6500.DataKubunType.Key3Subtotal:
                    entity.RowType = "RowKey3Total";
                    break;
                case BEH6500.DataKubunType.Key2Subtotal:
                    entity.RowType = "RowKey2Total";
                    break;
                case BEH6500.DataKubunType.Key1Subtotal:
                    entity.RowType = "RowKey1Total";
                    break;
                case BEH6500.DataKubunType.Kikan:
                    entity.RowType = "RowKikanTotal";
                    break;
            }
        }

        /// <summary>
        /// 帳票への出力が完了した時の処理を行います。
        /// </summary>
        /// 余分なスペースとなる行の挿入を行います。
        /// <param name="context">レポートドキュメントのコンテキスト情報</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            //実際に余分な行を挿入する！
            var condition= context.Header as List<BEH6500Condition>;

            // Spacer rows apply only to paginated output, so Excel direct output and the tabular
            // layout return before any insertion.
            if (context.OutputType == OutputType.ExcelDirect)
            {
                return;
            }

            //明細表型の判定
            if(m_isTabularle)
            {
                return;
            }

            // Casts without a null check, so a record of another type throws when DataKubun is
            // read.
            var entity = context.Record as H6500OutputEntity;
            // After a Key3 subtotal, a blank row is added only when the next record is a detail
            // row (Sonota or Kabarai). A following subtotal, or the end of data where the next
            // record is null, gets no spacer.
            if (entity.DataKubun == BEH6500.DataKubunType.Key3Subtotal)
            {
                var next = context.PeekNextRecord() as H6500OutputEntity;
                if (next != null)
                    if (next.DataKubun == BEH6500.DataKubunType.Sonota || next.DataKubun== BEH6500.DataKubunType.Kabarai)
                    {
                        // The spacer is built from the current record with RowType RowBlank, so it
                        // is not sent through SetRowType's DataKubun mapping.
                        InsertRow(new H6500OutputEntity(entity) { RowType = "RowBlank" });
                    }

            }
            else if (entity.DataKubun == BEH6500.DataKubunType.Key2Subtotal)
            {
                // After a Key2 subtotal, a spacer is added only when a Kabarai row follows.
                var next = context.PeekNextRecord() as H6500OutputEntity;
                if (next != null && next.DataKubun == BEH6500.DataKubunType.Kabarai)
                {
                    InsertRow(new H6500OutputEntity(entity) { RowType = "RowBlank" });
                }
            }
        }

        /// <summary>
        /// 帳票のフィールドへのデータ設定が開始される直前の処理を行います。
        /// </summary>
        /// <param name="context">レポートドキュメントのコンテキスト情報</param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            base.OnBeginItemCommon(context);

            // Only Cell items are adjusted here; paragraphs pass through with just the base
            // handling.
            if (context.Item.OutputClass == OutputClass.Cell)
            {
                var header = context.Header as List<BEH6500Condition>;
                var entity = context.Record as H6500OutputEntity;

                switch (context.Item.Name)
                {
                    case "Key3TotalCaption":
                        // When Key3 is the customer code, the caption is the item name from
                        // KomokuEdit, wrapped as 【…計】; otherwise a fixed 期日 caption is used.
                        if (header[0].Key3 == KomokuID.H6500_Tokuisaki_Code)
                        {
                            context.Item.Value = "【" + KomokuEdit.EditBunruiId(header[0].Key3, header[0].SysInfo, true) + "計】";
                        }
                        else
                        {
                            context.Item.Value = "【期   日   計】";
                        }
                        break;

                    case "Key2TotalCaption":
                        context.Item.Value = KomokuEdit.EditBunruiId(header[0].Key2, header[0].SysInfo, true);
                        break;

                    case "Key1TotalCaption":
                        context.Item.Value = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true);
                        break;

                    case "Syubetsu":
                        // Only Tegata and Denshi get a display name from SysInfo, and any other
                        // payment type keeps the value already set.
                        if (entity.Syubetsu == PaymentType.Tegata)
                            context.Item.Value = header[0].SysInfo.NyukinSyubetsuTegataMei;
                        else if (entity.Syubetsu == PaymentType.Denshi)
                            context.Item.Value = header[0].SysInfo.NyukinSyubetsuDensaiMei;
                        break;

                    case "Nyukingaku":
                        // Negative deposit amounts are flagged so they are drawn in the minus
                        // color.
                        context.Item.UseMinusColor = entity.Nyukingaku < 0;
                        break;
                }
            }
        }

        /// <summary>
        /// 帳票のフィールドへのデータ設定が開始される直前の処理を行います。
        /// </summary>
        /// <param name="context">レポートドキュメントのコンテキスト情報</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            if (context.Item.OutputClass == OutputClass.Paragraph)
            {
                var header = context.Header as List<BEH6500Condition>;

                switch (context.Item.Name)
                {
                    case "Key1Title":
                        var data = context.Record as H6500OutputEntity;
                        // The title is composed as item name, then ：, then the code and name.
                        // Department group codes are formatted with BumonKeta through a dedicated
                        // editor, and all other keys go through EditCode.
                        var key1 = KomokuEdit.EditBunruiId(header[0].Key1, header[0].SysInfo, true);
                        var edit1 = string.Empty;
                        if(header[0].Key1 == KomokuID.BumonGroupCD)
                        {
                            edit1= KomokuEdit.EditFormBumonGroupCode(header[0].SysInfo.BumonKeta, data.Key1Code, data.Key1Mei1);
                        }
                        else
                        {
                            edit1 = KomokuEdit.EditCode(header[0].Key1, header[0].SysInfo, data.Key1Code, data.Key1Mei1);
                        }
                        context.Item.Value = key1 + "：" + edit1;
                        break;

                    case "TitleNyukinbi":
                        // Both title lines format their from–to range with the era setting held in
                        // SysInfo.
                        context.Item.Value = "入金日  " + KomokuEdit.EditDateFromTo(header[0].SysInfo.Nengo, header[0].CalcDateFrom, header[0].CalcDateTo);
                        break;

                    case "TitleOther":
                        context.Item.Value = "期日    " + KomokuEdit.EditDateFromTo(header[0].SysInfo.Nengo, header[0].KijitsuFrom, header[0].KijitsuTo);
                        break;
                }
            }
            else if (context.Item.OutputClass == OutputClass.Cell)
            {
                var header = context.Header as List<BEH6500Condition>;

                switch (context.Item.Name)
                {
                    case "Key2Title":
                        var data = context.Record as H6500OutputEntity;
                        var edit2 = string.Empty;
                        // Same code formatting as Key1Title, but for Key2 and prefixed with ■
                        // instead of an item name.
                        if (header[0].Key2 == KomokuID.BumonGroupCD)
                        {
                            edit2= KomokuEdit.EditFormBumonGroupCode(header[0].SysInfo.BumonKeta, data.Key2Code, data.Key2Mei1);
                        }
                        else
                        {
                            edit2 = KomokuEdit.EditCode(header[0].Key2, header[0].SysInfo, data.Key2Code, data.Key2Mei1);
                        }
                        context.Item.Value = "■" + edit2;
                        break;

                    case "Kijitsu":
                        var recordK = context.Record as H6500OutputEntity;
                        // The date is kept only when it is not IntDate.Enpty and either Key3 is
                        // the customer code, or Key3 is Kijitsu and the row is the top of its Key3
                        // group. Otherwise it is cleared; for example, a non-top row grouped by
                        // Kijitsu shows no date.
                        if (!(((header[0].Key3 == KomokuID.H6500_Tokuisaki_Code) || (header[0].Key3 == KomokuID.H6500_Kijitsu && recordK.IsKey3TopRow)) && (recordK.Kijitsu != IntDate.Enpty)))
                        {
                            context.Item.Value = null;
                        }

                        break;

                    case "Tokuisaki1":
                        var recordT1 = context.Record as H6500OutputEntity;
                        // The customer is filled in on every row when grouping by Kijitsu, but
                        // only on a group's top row when grouping by customer code. In every other
                        // case the value is left as it was.
                        if ((header[0].Key3 == KomokuID.H6500_Kijitsu) || (header[0].Key3 == KomokuID.H6500_Tokuisaki_Code && recordT1.IsKey3TopRow))
                        {
                             // The target width is display digits plus code digits plus 2; for
                             // example, 20 and 6 give 28. The name is cut to the display digits,
                             // combined with the code by EditCode, stripped of trailing spaces,
                             // then right-padded to that width.
                             var widthTo = (header[0].TorihikisakiDisplayDigits + header[0].SysInfo.TokuisakiKeta + 2);
                            var tMei = StringTool.GetStartSubString(recordT1.TokuisakiMei1, header[0].TorihikisakiDisplayDigits);
                            context.Item.Value = StringTool.PadRightSpace(KomokuEdit.EditCode(KomokuID.Torihikisaki, header[0].SysInfo, recordT1.TokuisakiCode, tMei).TrimEnd(), widthTo);
                        }

                        break;
                    case "Tokuisaki2":
                        var recordT2 = context.Record as H6500OutputEntity;
                        if ((header[0].Key3 == KomokuID.H6500_Kijitsu) || (header[0].Key3 == KomokuID.H6500_Tokuisaki_Code && recordT2.IsKey3TopRow))
                        {
                            var widthT = (header[0].TorihikisakiDisplayDigits + header[0].SysInfo.TokuisakiKeta + 2);
                            // The second name line is cut to 4 fewer characters and indented by
                            // code digits + 2 + 4 spaces. For example, with a 6-digit code and 20
                            // display digits, that is 12 spaces plus up to 16 name characters,
                            // padded to 28.
                            var tMei = StringTool.GetStartSubString(recordT2.TokuisakiMei2, header[0].TorihikisakiDisplayDigits - 4);
                            context.Item.Value = StringTool.PadRightSpace(new string(' ', header[0].SysInfo.TokuisakiKeta + 2 + 4) + tMei, widthT);
                        }

                        break;

                    case "Kensu":
                        var record = context.Record as H6500OutputEntity;
                        // The count is formatted with group separators and no decimals; for
                        // example, 1234 becomes 1,234 件 under a culture that uses a comma
                        // separator.
                        context.Item.Value = "" + string.Format("{0:n0}", record.Kensu) + " 件";
                        break;

                }
            }

        }

        /// <summary>
        /// 帳票のフィールドへのデータ設定が開始される直前の処理を行います。
        /// </summary>
        /// <param name="context">レポートドキュメントのコンテキスト情報</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            if (context.Item.OutputClass == OutputClass.Cell)
            {
                var header = context.Header as List<BEH6500Condition>;
                var record = context.Record as H6500OutputEntity;

                switch (context.Item.Name)
                {
                    case "Kijitsu":
                        // For Excel, dates and the data kind are written as raw integers rather
                        // than formatted text.
                        context.Item.Value = (int)record.Kijitsu;
                        break;
                    case "Nyukinbi":
                        context.Item.Value = (int)record.Nyukinbi;
                        break;
                    case "DataKubun":
                        context.Item.Value = (int)record.DataKubun;
                        break;
                }
            }
        }

        /// <summary>
        /// 帳票出力で次ページを出力する必要があるかを返します。
        /// </summary>
        /// <param name="context">レポートドキュメントのコンテキスト情報</param>
        /// <returns>次ページを出力する場合は true を返し、それ以外では false を返します。</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Direct Excel output is never broken into pages by this rule.
            if (context.OutputType == OutputType.ExcelDirect)
            {
                return false;
            }

            // Both records are null-checked here, so the last record, which has no next record,
            // never requests a break.
            var entity = context.Record as H6500OutputEntity;
            var next = context.PeekNextRecord() as H6500OutputEntity;

            if (entity != null && next != null)
            {
                // A new page starts after every Key1 subtotal, except when the Kikan total
                // follows, which then stays on the same page.
                if (entity.DataKubun == BEH6500.DataKubunType.Key1Subtotal && next.DataKubun != BEH6500.DataKubunType.Kikan)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Excelのキーコードの列名キャプションを設定します。
        /// </summary>
        /// <param name="key">キーの列選択値</param>
        /// <param name="sysInfo">システム情報管理クラス</param>
        /// <returns>Excelのキーコードの列名キャプション</returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            //債権明細表では部門グループ追加の為独自で設定を行う
            var caption = string.Empty;

            // A department group has no name lookup here and is labeled directly; every other key
            // takes its name from SysInfo. For example, BumonGroupCD yields 部門グループコード.
            if (key == KomokuID.BumonGroupCD)
            {
                caption = "部門グループ";
            }
            else
            {
                caption = sysInfo.GetName(key, false);
            }

            return caption + "コード";
        }

        /// <summary>
        /// Excelのキー名称の列名キャプションを設定します。
        /// </summary>
        /// <param name="key">キーの列選択値</param>
        /// <param name="sysInfo">システム情報管理クラス</param>
        /// <returns>Excelのキー名称の列名キャプション</returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            //債権明細表では部門グループ追加の為独自で設定を行う
            var caption = string.Empty;

            // Uses the same rule as the code caption but ends in 名; for example, BumonGroupCD
            // yields 部門グループ名.
            if (key == KomokuID.BumonGroupCD)
            {
                caption = "部門グループ";
            }
            else
            {
                caption = sysInfo.GetName(key, false);
            }

            return caption + "名";
        }
    }
}
