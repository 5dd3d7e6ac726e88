/*
 * Gives the shared report output document its S6500 payables-listing behaviour through overridden
 * hooks. Every hook reads context.Header as a list of conditions and uses only the first one,
 * whose aggregation keys choose captions and which rows show a value. Each record is read as an
 * S6500OutputEntity. SetRowType maps its DataKubun to a layout row name. OnAfterRecordOutput adds
 * blank separator rows, and NeedToNextPage breaks pages after key 1 totals. The item hooks
 * reformat fields differently for the printed list and for Excel. The constructor flag for the
 * tabular layout only turns off blank-row insertion.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S6500
{
    /// <summary>
    /// データ出力文書を扱うクラスです。
    /// (帳票、任意帳票、ExcelCSVのデータ出力先によらずに一つのクラス内で各帳票の特性を記述します。)
    /// </summary>
    internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BES6500Condition>
    {
        /// <summary>
        /// 横型かどうか。
        /// </summary>
        bool m_isTabularle;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="isTabular">横型かどうか。</param>
        public ReportOutputDocument(bool isTabular)
            : base()
        {
            // This flag is read only by OnAfterRecordOutput, where a tabular layout skips the
            // blank separator rows.
            m_isTabularle = isTabular;
        }
        #endregion

        #region イベント
        /// <summary>
        /// 帳票の1ページ目の描画前に呼ばれます。
        /// </summary>
        /// <param name="context">帳票が使用するコンテキストです。</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            base.OnBeginPage(context);
            if (context.OutputType == OutputType.Excel)
            {
                // Header is expected to be a non-empty List<BES6500Condition>, and only its first
                // element is consulted here and in the other hooks.
                var conditions = context.Header as List<BES6500Condition>;
                string key3Title = string.Empty;

                // Only a Kijitsu key 3 gets the date suffix; every other key 3 value falls to the
                // payee suffix. For example, Key3 = Kijitsu gives the sheet name "債務明細表(期日別)".
                if (conditions[0].Key3 == KomokuID.Kijitsu)
                {
                    key3Title = "(期日別)";
                }
                else
                {
                    key3Title = "(支払先別)";
                }
                context.SheetName = "債務明細表" + key3Title;
            }
        }

        /// <summary>
        /// 引数で受け取った文書コンテキストの行種類を変更します。
        /// </summary>
        /// <param name="context">データ出力文書のコンテキスト。</param>
        protected override void SetRowType(DocumentContext context)
        {
            var entity = context.Record as S6500OutputEntity;

            // DataKubun values not listed here leave RowType as it was. The key 3 heading row uses
            // the "RowKey2" row definition.
            switch (entity.DataKubun)
            {
                case BES6500.DataKubunType.SummaryKey3RowName:
                    entity.RowType = "RowKey2";
                    break;

                case BES6500.DataKubunType.DetailRowName:
                    entity.RowType = "RowDefault";
                    break;

                case BES6500.DataKubunType.SummaryKey3Name:
                    entity.RowType = "RowKey3Total";
                    break;

                case BES6500.DataKubunType.SummaryKey2Name:
                    entity.RowType = "RowKey2Total";
                    break;

                case BES6500.DataKubunType.SummaryKey1Name:
                    entity.RowType = "RowKey1Total";
                    break;

                case BES6500.DataKubunType.SummaryKikanName:
                    entity.RowType = "RowKikanTotal";
                    break;
            }
        }

        /// <summary>
        /// 引数で受け取った文書コンテキストの<see cref="IPelrinixOutputEntity"/>の後に<see cref="IPelrinixOutputEntity">挿入が必要な場合<see cref="IPelrinixOutputEntity"/>オブジェクトを挿入します。
        /// </summary>
        /// <param name="context">データ出力文書のコンテキスト。</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            #region EXCEL出力時は行追加は行わない
            // Blank separator rows are added only in non-Excel output with the non-tabular layout.
            // Both early returns leave the record stream unchanged.
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }
            #endregion

            #region 横型帳票の場合は行追加は行わない
            if (m_isTabularle)
            {
                return;
            }
            #endregion

            var entity = context.Record as S6500OutputEntity;

            // PeekNextRecord looks ahead without consuming the record, so whether a separator is
            // added depends on what follows. A null next record, as at the end of the data, never
            // adds one.
            if (entity.DataKubun == BES6500.DataKubunType.SummaryKey2Name)
            {
                var nextEntity = context.PeekNextRecord() as S6500OutputEntity;
                if (nextEntity != null && nextEntity.DataKubun == BES6500.DataKubunType.SummaryKey3RowName)
                {
                    // After a key 2 total, a blank row is added only when a key 3 heading row
                    // follows. It is a new entity built from the current one with RowType set to
                    // RowBlank.
                    InsertRow(new S6500OutputEntity(entity) { RowType = "RowBlank" });
                }
            }
            else if (entity.DataKubun == BES6500.DataKubunType.SummaryKey3Name)
            {
                // After a key 3 total, a detail row or a key 3 heading row adds a blank row, while
                // a following total row does not. For example, the sequence detail, key 3 total,
                // detail produces detail, key 3 total, blank, detail.
                var nextEntity = context.PeekNextRecord() as S6500OutputEntity;
                if (nextEntity != null)
                {
                    // A following detail row or key 3 heading row triggers the blank row.
                    if (nextEntity.DataKubun == BES6500.DataKubunType.DetailRowName || nextEntity.DataKubun == BES6500.DataKubunType.SummaryKey3RowName)
                    {
                        InsertRow(new S6500OutputEntity(entity) { RowType = "RowBlank" });
                    }
                }
            }
        }

        /// <summary>
        /// 出力項目に共通の処理を記述したイベントです。
        /// </summary>
        /// <param name="context">帳票が使用するコンテキスト。</param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base processing runs first, then Excel-class items have their values overridden.
            base.OnBeginItemCommon(context);

            if (context.Item.OutputClass == OutputClass.Excel)
            {
                var conditions = context.Header as List<BES6500Condition>;
                var item = context.Record as S6500OutputEntity;

                if (context.Item.Name == "Key3TotalCaption")
                {
                    //集計キー3のキャプションのプロパティを変える
                    if (conditions[0].Key3 == KomokuID.Shiharaisaki)
                    {
                        // With a payee key 3, the caption becomes 【<key name>計】 built from
                        // EditBunruiId. Any other key 3 gets the fixed, space-padded date-total
                        // caption.
                        context.Item.Value = "【" + KomokuEdit.EditBunruiId(conditions[0].Key3, conditions[0].SysInfo, true) + "計】";
                    }
                    else
                    {
                        context.Item.Value = "【期   日   計】";
                    }
                }
                else if (context.Item.Name == "Key2TotalCaption")
                {
                    //集計キー2のキャプションのプロパティを変える
                    context.Item.Value = KomokuEdit.EditBunruiId(conditions[0].Key2, conditions[0].SysInfo, true);
                }
                else if (context.Item.Name == "Key1TotalCaption")
                {
                    //集計キー1のキャプションのプロパティを変える
                    context.Item.Value = KomokuEdit.EditBunruiId(conditions[0].Key1, conditions[0].SysInfo, true);
                }
                else if (context.Item.Name == "Syubetsu")
                {
                    // Only the Tegata and Densai payment types are given a name from SysInfo. Any
                    // other type keeps the value already set for the item.
                    if (item.Syubetsu == PaymentType.Tegata)
                    {
                        context.Item.Value = conditions[0].SysInfo.ShiharaiSyubetsuTegataMei;
                    }
                    else if (item.Syubetsu == PaymentType.Densai)
                    {
                        context.Item.Value = conditions[0].SysInfo.ShiharaiSyubetsuDensaiMei;
                    }
                }
                else if (context.Item.Name == "Shiharaigaku")
                {
                    // Only strictly negative amounts are drawn in the minus colour; zero is not.
                    context.Item.UseMinusColor = (item.Shiharaigaku < 0);
                }
            }
        }

        /// <summary>
        /// 出力項目に印刷専用の処理を記述したイベントです。
        /// </summary>
        /// <param name="context">帳票が使用するコンテキスト。</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);

            // Ichiran-class items are the search-condition title lines of the printed list.
            if (context.Item.OutputClass == OutputClass.Ichiran)
            {
                var conditions = context.Header as List<BES6500Condition>;

                if (context.Item.Name == "Key1Title")
                {
                    //検索条件出力の集計キー1のキャプションのプロパティを変える
                    var item = context.Record as S6500OutputEntity;
                    // The result reads "<key 1 name>：<code and name>". A department-group key is
                    // formatted with the department digit count from SysInfo, and other keys go
                    // through EditCode.
                    string key = KomokuEdit.EditBunruiId(conditions[0].Key1, conditions[0].SysInfo, true);
                    string value = string.Empty;
                    if (conditions[0].Key1 == KomokuID.BumonGroupCode)
                    {
                        value = KomokuEdit.EditFormBumonGroupCode(conditions[0].SysInfo.BumonKeta, item.Key1Code, item.Key1Mei1);
                    }
                    else
                    {
                        value = KomokuEdit.EditCode(conditions[0].Key1, conditions[0].SysInfo, item.Key1Code, item.Key1Mei1);
                    }
                    context.Item.Value = key + "：" + value;
                }
                else if (context.Item.Name == "TitleShiharaibi")
                {
                    // The label and its trailing spaces make the payment-date range line up with
                    // the due-date line below it.
                    context.Item.Value = "支払日  " + KomokuEdit.EditDateFromTo(conditions[0].SysInfo.Nengo, conditions[0].CalcDateFrom, conditions[0].CalcDateTo);
                }
                else if (context.Item.Name == "TitleOther")
                {
                    //検索条件出力の期日の表示を桁合わせする
                    context.Item.Value = "期日    " + KomokuEdit.EditDateFromTo(conditions[0].SysInfo.Nengo, conditions[0].KijitsuFrom, conditions[0].KijitsuTo);
                }
            }
            else if (context.Item.OutputClass == OutputClass.Excel)
            {
                var conditions = context.Header as List<BES6500Condition>;
                var entity = context.Record as S6500OutputEntity;

                if (context.Item.Name == "Key2Title")
                {
                    //集計キー2の見出しのプロパティを変える
                    string value = string.Empty;
                    // Key 2 headings in Excel follow the same rule as key 1 (department group
                    // versus other keys) and are prefixed with "■".
                    if (conditions[0].Key2 == KomokuID.BumonGroupCode)
                    {
                        value = KomokuEdit.EditFormBumonGroupCode(conditions[0].SysInfo.BumonKeta, entity.Key2Code, entity.Key2Mei1);
                    }
                    else
                    {
                        value = KomokuEdit.EditCode(conditions[0].Key2, conditions[0].SysInfo, entity.Key2Code, entity.Key2Mei1);
                    }
                    context.Item.Value = "■" + value;
                }

                #region 期日の出力
                else if (context.Item.Name == "Kijitsu")
                {
                    // The due date is cleared unless it is non-zero and either key 3 is the payee
                    // or key 3 is the date and this row starts a key 3 group. For example, with
                    // Key3 = Kijitsu, the second row of the same date group has IsKey3TopRow
                    // false, so the date prints once per group.
                    if (!((conditions[0].Key3 == KomokuID.Shiharaisaki || (conditions[0].Key3 == KomokuID.Kijitsu && entity.IsKey3TopRow))
                        && entity.Kijitsu != (IntDate)0))
                    {
                        context.Item.Value = null;
                        return;
                    }
                }
                #endregion

                #region 支払先の出力
                else if (context.Item.Name == "Shiharaisaki1")
                {
                    //支払先1(支払先コード)を出力する
                    if (conditions[0].Key3 == KomokuID.Kijitsu || (conditions[0].Key3 == KomokuID.Shiharaisaki && entity.IsKey3TopRow))
                    {
                        // The width is the display digits plus the supplier code digits plus 2 for
                        // the separator. For example, 20 display digits and a ShireKeta of 6 give
                        // 28. The name is cut to the display digits, edited together with the
                        // code, trimmed and then right-padded to 28.
                        var totalDigits = conditions[0].TorihikisakiDisplayDigits + conditions[0].SysInfo.ShireKeta + 2;
                        var shiharaisakiMei1 = StringTool.GetStartSubString(entity.ShiharaisakiMei1, conditions[0].TorihikisakiDisplayDigits);
                        var value = KomokuEdit.EditCode(KomokuID.Torihikisaki, conditions[0].SysInfo, entity.ShiharaisakiCode, shiharaisakiMei1).TrimEnd();
                        context.Item.Value = StringTool.PadRightSpace(value, totalDigits);
                    }
                }
                else if (context.Item.Name == "Shiharaisaki2")
                {
                    if (conditions[0].Key3 == KomokuID.Kijitsu || (conditions[0].Key3 == KomokuID.Shiharaisaki && entity.IsKey3TopRow))
                    {
                        var totalDigits = conditions[0].TorihikisakiDisplayDigits + conditions[0].SysInfo.ShireKeta + 2;
                        var shiharaisakiMei2 = StringTool.GetStartSubString(entity.ShiharaisakiMei2, conditions[0].TorihikisakiDisplayDigits - 4);
                        var value = new string(' ', conditions[0].SysInfo.ShireKeta + 2 + 4) + shiharaisakiMei2;
                        context.Item.Value = StringTool.PadRightSpace(value, totalDigits);
                    }
                }
                #endregion

                else if (context.Item.Name == "Kensu")
                {
                    //件数出力用に編集する
                    context.Item.Value = string.Format("{0:n0}", entity.Kensu) + " 件";
                }
            }
        }

        /// <summary>
        /// 出力項目にExcel出力に必要な処理を記述したイベントです。
        /// (必要に応じて印刷、一覧にも記述可能です。)
        /// </summary>
        /// <param name="context">帳票が使用するコンテキスト。</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            // In this Excel hook, the dates and the data kind are written as int values rather
            // than as formatted text.
            if (context.Item.OutputClass == OutputClass.Excel)
            {
                var entity = context.Record as S6500OutputEntity;

                if (context.Item.Name == "Kijitsu")
                {
                    context.Item.Value = (int)entity.Kijitsu;
                }
                else if (context.Item.Name == "Shiharaibi")
                {
                    context.Item.Value = (int)entity.Shiharaibi;
                }
                else if (context.Item.Name == "DataKubun")
                {
                    context.Item.Value = (int)entity.DataKubun;
                }
            }
        }

        /// <summary>
        /// 改ページ処理実行時に出力文書が次ページが必要かどうか判断します。
        /// </summary>
        /// <param name="context">帳票が使用するコンテキスト。</param>
        /// <returns>次ページが必要な場合はtrue、改ページ処理で次ページ改ページを行わない場合はfalse。</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel output never requests a page break.
            if (context.OutputType == OutputType.Excel)
            {
                return false;
            }

            var entity = context.Record as S6500OutputEntity;

            var nextEntity = context.PeekNextRecord() as S6500OutputEntity;

            if (entity != null && nextEntity != null)
            {
                // A page break follows a key 1 total unless the next record is the period total.
                // The last record has no next record, so it never triggers a break. For example,
                // key 1 total then detail breaks the page, while key 1 total then period total
                // does not.
                if (entity.DataKubun == BES6500.DataKubunType.SummaryKey1Name && nextEntity.DataKubun != BES6500.DataKubunType.SummaryKikanName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Excelキーコードのキャプションを取得します。
        /// </summary>
        /// <param name="key">集計キー。</param>
        /// <param name="sysInfo">システム情報。</param>
        /// <returns>Excelキーコードのキャプション。</returns>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            string name = string.Empty;
            // The department group has no name from SysInfo, so it uses a fixed label. Other keys
            // take their name from GetName, and "コード" is then appended.
            if (key == KomokuID.BumonGroupCode)
            {
                name = "部門グループ";
            }
            else
            {
                name = sysInfo.GetName(key, false);
            }
            return name + "コード";
        }

        /// <summary>
        /// Excelキー名1のキャプションを取得します。
        /// </summary>
        /// <param name="key">集計キー。</param>
        /// <param name="sysInfo">システム情報。</param>
        /// <returns>Excelキー名1のキャプション。</returns>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            string name = string.Empty;
            // This follows the same key-name rule as the code caption, with "名" appended instead
            // of "コード".
            if (key == KomokuID.BumonGroupCode)
            {
                name = "部門グループ";
            }
            else
            {
                name = sysInfo.GetName(key, false);
            }
            return name + "名";
        }
        #endregion
    }
}
