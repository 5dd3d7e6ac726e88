/*
 * Formats the payment results report record by record as the output engine processes it. Each
 * record's DataKubun sets its row type. In non-tabular print output, blank rows are added after
 * some totals, and a new page starts after each Key1 total. Item handlers fill captions, trim and
 * pad supplier names to the configured digits, blank negative unpaid balances, and turn dates and
 * kinds into integers for Excel. The header is read as a list of conditions, and only element 0 is
 * used.
 */
using TORMETO.Pelrinix.Common;
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S6400
{

    /// <summary>
    /// 支払実績表の帳票出力ドキュメントの生成と制御を行うクラスです。
    /// </summary>
    internal class ReportOutputDocument : PelrinixReportOutputDocumentBase<BES6400Condition>
    {
        #region Constructor

        /// <summary>
        /// 支払実績表の帳票出力ドキュメントのコンストラクタです。
        /// </summary>
        /// <param name="isTabular">金額の表形式出力</param>
        public ReportOutputDocument(bool isTabular)
        {
            // OnAfterRecordOutput is the only place this flag is read.
            this.m_isTabularle = isTabular;
        }

        #endregion

        #region Fields

        /// <summary>金額を表形式で出力するかどうか</summary>
        private bool m_isTabularle;

        #endregion

        #region Events

        /// <summary>
        /// ページ開始時イベントハンドラです。
        /// </summary>
        protected override void OnBeginPage(OutputTools.DocumentContext context)
        {
            // The base handler runs first. Excel then gets a fixed sheet name.
            base.OnBeginPage(context);

            // Excelシート名は支払表を設定
            if (context.OutputType == BaseFramework.OutputType.Excel)
            {
                context.SheetName = "支払実績表";
            }
        }

        /// <summary>行タイプをセットします</summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void SetRowType(DocumentContext context)
        {
            // Any DataKubun not covered below leaves RowType unchanged. Blank rows become RowKey2,
            // the heading row of a Key2 group.
            S6400OutputEntity record = context.Record as S6400OutputEntity;
            switch (record.DataKubun)
            {
                case BES6400.DataKubunType.Blank:    //支払予定日 + 取引先無し時の空白行            
                    record.RowType = "RowKey2";
                    break;

                case BES6400.DataKubunType.Normal:   //明細情報
                    record.RowType = "RowDefault";
                    break;

                case BES6400.DataKubunType.YoteibiTotal: //支払予定日計
                    record.RowType = "RowYoteibiTotal";
                    break;

                case BES6400.DataKubunType.Key2Total:    //集計項目2計
                    record.RowType = "RowKey2Total";
                    break;

                case BES6400.DataKubunType.Key1Total: //集計項目1計
                    record.RowType = "RowKey1Total";
                    break;

                case BES6400.DataKubunType.KikanTotal: //集計期間計
                    record.RowType = "RowKikanTotal";
                    break;
            }
        }

        /// <summary>
        /// レコード出力後の拡張イベントハンドラです。
        /// </summary>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            // Blank rows are only added in print output that is not tabular.
            if (context.OutputType == BaseFramework.OutputType.Excel)
            {
                return;
            }

            if (this.m_isTabularle)
            {
                return;
            }

            List<BES6400Condition> conditionList = context.Header as List<BES6400Condition>;
            S6400OutputEntity record = context.Record as S6400OutputEntity;

            // When a Key2 total is followed by a Blank row, a blank line is added between the
            // groups. A Key2 total at the end of the data gets none.
            if (record.DataKubun == BES6400.DataKubunType.Key2Total)
            {
                S6400OutputEntity nextReport = context.PeekNextRecord() as S6400OutputEntity;
                if (nextReport != null && nextReport.DataKubun == BES6400.DataKubunType.Blank)
                {
                    S6400OutputEntity entity = new S6400OutputEntity(record);
                    entity.RowType = "RowBlank";
                    this.InsertRow(entity);
                }
            }
            else if (record.DataKubun == BES6400.DataKubunType.YoteibiTotal)
            {
                // Nothing is added after the last record. A following Key2, Key1 or period total
                // also adds no blank line.
                S6400OutputEntity nextReport = context.PeekNextRecord() as S6400OutputEntity;
                if (nextReport != null)
                {
                    // A following Normal row or Blank heading row adds the blank line.
                    if (nextReport.DataKubun == BES6400.DataKubunType.Normal || nextReport.DataKubun == BES6400.DataKubunType.Blank)
                    {
                        // The blank row is built from a copy of the current record, with only its
                        // RowType changed.
                        S6400OutputEntity entity = new S6400OutputEntity(record);
                        entity.RowType = "RowBlank";
                        this.InsertRow(entity);
                    }
                }
            }
        }

        /// <summary>
        /// 項目出力開始時の拡張イベント共通ハンドラです。。
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base handler runs before the item-specific values below are set.
            base.OnBeginItemCommon(context);

            // 出力項目
            if (context.Item.OutputClass == OutputClass.Normal)
            {
                List<BES6400Condition> conditionList = context.Header as List<BES6400Condition>;
                S6400OutputEntity record = context.Record as S6400OutputEntity;

                //未払残高がマイナスの場合は空白とする（最新実績のみ出力時を除く）
                if (context.Item.Name == "MibaraiZandaka")
                {
                    // For example, an unpaid balance of -500 prints empty unless
                    // IsLatestResultOnly is set, in which case the value is kept.
                    if (record.MibaraiZandaka < 0 && !conditionList[0].IsLatestResultOnly)
                    {
                        context.Item.Value = null;
                        return;
                    }
                }
                else if (context.Item.Name == "Key2TotalCaption")
                {
                    // The total-row captions show the name of the selected key, Key2 here and Key1
                    // below.
                    context.Item.Value = KomokuEdit.EditBunruiId(conditionList[0].Key2, conditionList[0].SysInfo, true);
                }
                else if (context.Item.Name == "Key1TotalCaption")
                {
                    context.Item.Value = KomokuEdit.EditBunruiId(conditionList[0].Key1, conditionList[0].SysInfo, true);
                }
            }
        }

        /// <summary>
        /// プリント時の項目の拡張イベントハンドラです。。
        /// </summary>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            // 罫線上のタイトル
            if (context.Item.OutputClass == OutputClass.SheetTitle)
            {
                List<BES6400Condition> conditionList = context.Header as List<BES6400Condition>;

                if (context.Item.Name == "Key1Title")
                {
                    S6400OutputEntity report = context.Record as S6400OutputEntity;
                    // The title is built as "caption：code/name". For a department group, the code
                    // is formatted using the department digit count.
                    string edit1 = KomokuEdit.EditBunruiId(conditionList[0].Key1, conditionList[0].SysInfo, true);
                    string edit2 = string.Empty;
                    if (conditionList[0].Key1 == KomokuID.BumonGroup)   //部門グループ時
                    {
                        edit2 = KomokuEdit.EditFormBumonGroupCode(conditionList[0].SysInfo.BumonKeta, report.Key1Code, report.Key1Mei1);
                    }
                    else
                    {
                        edit2 = KomokuEdit.EditCode(conditionList[0].Key1, conditionList[0].SysInfo, report.Key1Code, report.Key1Mei1);
                    }
                    context.Item.Value = string.Format("{0}：{1}", edit1, edit2);
                }
                else if (context.Item.Name == "TitleOther")
                {
                    if (conditionList[0].IsLatestResultOnly)
                    {
                        //最新実績のみ出力の場合は、日付開始を支払予定日として日付終了には何も表示しない
                        context.Item.Value = KomokuEdit.EditDateFromTo(conditionList[0].SysInfo.Nengo, conditionList[0].CalcDateFrom, IntDate.Empty);
                    }
                    else
                    {
                        // Outside latest-only mode, the title shows the whole range from
                        // CalcDateFrom to CalcDateTo.
                        context.Item.Value = KomokuEdit.EditDateFromTo(conditionList[0].SysInfo.Nengo, conditionList[0].CalcDateFrom, conditionList[0].CalcDateTo);
                    }
                }
            }
            //出力項目
            else if (context.Item.OutputClass == OutputClass.Normal)
            {
                List<BES6400Condition> conditionList = context.Header as List<BES6400Condition>;
                S6400OutputEntity record = context.Record as S6400OutputEntity;
                if (context.Item.Name == "Key2Title")
                {
                    string edit2 = string.Empty;
                    if (conditionList[0].Key2 == KomokuID.BumonGroup)
                    {
                        edit2 = KomokuEdit.EditFormBumonGroupCode(conditionList[0].SysInfo.BumonKeta, record.Key2Code, record.Key2Mei1);
                    }
                    else
                    {
                        edit2 = KomokuEdit.EditCode(conditionList[0].Key2, conditionList[0].SysInfo, record.Key2Code, record.Key2Mei1);
                    }
                    // The Key2 heading is the code and name, prefixed with ■.
                    context.Item.Value = string.Format("■{0}", edit2);
                }
                //支払予定日
                else if (context.Item.Name == "ShiharaiYoteibi")
                {
                    //支払予定日が表示対象の場合のみ表示
                    if (!(context.PageFirstRecord && record.DataKubun == BES6400.DataKubunType.Normal)
                        && !record.ShiharaiYoteiVisible)
                    {
                        // The date is kept on a Normal row that starts a page, so a page that
                        // begins inside a group still shows it. Otherwise it is kept only when
                        // ShiharaiYoteiVisible is true.
                        context.Item.Value = null;
                    }
                }
                //支払先
                else if (context.Item.Name == "ShiharaisakiMei1")
                {
                    // For example, 20 display digits and a ShireKeta of 6 give a width of 28. The
                    // name is cut to 20 characters, and the code and name are padded right to 28.
                    int width = conditionList[0].TorihikisakiDisplayDigits + conditionList[0].SysInfo.ShireKeta + 2;

                    string name = StringTool.GetStartSubString(record.ShiharaisakiMei1, conditionList[0].TorihikisakiDisplayDigits);
                    context.Item.Value = StringTool.PadRightSpace(KomokuEdit.EditCode(KomokuID.Torihikisaki, conditionList[0].SysInfo, record.ShiharaisakiCode, name).TrimEnd(), width);
                }
                else if (context.Item.Name == "ShiharaisakiMei2")
                {
                    int width = conditionList[0].TorihikisakiDisplayDigits + conditionList[0].SysInfo.ShireKeta + 2;

                    // With 20 digits and a ShireKeta of 6, the second name is cut to 16
                    // characters, placed after 12 spaces and padded to 28. This puts it 4
                    // positions further in than the first name.
                    string name = StringTool.GetStartSubString(record.ShiharaisakiMei2, conditionList[0].TorihikisakiDisplayDigits - 4);
                    context.Item.Value = StringTool.PadRightSpace(new string(' ', conditionList[0].SysInfo.ShireKeta + 2 + 4) + name, width);
                }
            }
        }

        /// <summary>
        /// 項目出力開始時の拡張イベントハンドラです。(Excel出力時)
        /// </summary>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);

            if (context.Item.OutputClass == OutputClass.Normal)
            {
                List<BES6400Condition> conditionList = context.Header as List<BES6400Condition>;
                S6400OutputEntity record = context.Record as S6400OutputEntity;
                if (context.Item.Name == "ShiharaiYoteibi")
                {
                    // Excel receives the date, data kind and period end as integers instead of
                    // formatted text.
                    context.Item.Value = (int)record.ShiharaiYoteibi;
                }
                else if (context.Item.Name == "DataKubun")
                {
                    context.Item.Value = (int)record.DataKubun;
                }
                else if (context.Item.Name == "SeisanKikanTo")
                {
                    context.Item.Value = (int)record.SeisanKikanTo;
                }
            }
        }

        /// <summary>
        /// 改ページが必要かを判定します。
        /// </summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // Excel出力時
            if (context.OutputType == BaseFramework.OutputType.Excel)
            {
                // Excel output never starts a new page.
                return false;
            }

            S6400OutputEntity record = context.Record as S6400OutputEntity;
            S6400OutputEntity nextRecord = context.PeekNextRecord() as S6400OutputEntity;

            //集計項目１計の後に期間合計以外のデータが続く場合
            if (record != null && nextRecord != null
                && record.DataKubun == BES6400.DataKubunType.Key1Total && nextRecord.DataKubun != BES6400.DataKubunType.KikanTotal)
            {
                // A Key1 total starts a new page unless it is followed by the period total or is
                // the last record.
                return true;
            }

            return false;
        }

        #endregion //Events

        #region Methods

        /// <summary>
        /// コード列のタイトル（Excel時）を取得
        /// </summary>
        protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
        {
            // A department group uses a fixed label. Other keys take their name from the system
            // info, with "コード" appended.
            string edit = string.Empty;
            if (key == KomokuID.BumonGroup)
            {
                edit = "部門グループ";
            }
            else
            {
                edit = sysInfo.GetName(key, false);
            }
            return edit + "コード";
        }

        /// <summary>
        /// 名称１列のタイトル（Excel時）を取得
        /// </summary>
        protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
        {
            // This follows the same rule as the code caption, with "名" appended instead.
            string edit = string.Empty;
            if (key == KomokuID.BumonGroup)
            {
                edit = "部門グループ";
            }
            else
            {
                edit = sysInfo.GetName(key, false);
            }
            return edit + "名";
        }
        
        #endregion //Methods

    }
}
