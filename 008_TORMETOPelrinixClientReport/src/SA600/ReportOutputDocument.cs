/*
 * Lays out the SA600 stocktaking survey document as the output engine calls its page, row and item
 * hooks. SetRowType decides which extra rows a record needs in non-tabular layout.
 * OnBeforeRecordOutput moves the record to a new page when its row set does not fit, and
 * OnAfterRecordOutput inserts the extra rows, plus a blank row for a spacing of 1. Page breaks and
 * bookmarks follow warehouse changes when ZaikoKanri is off. Item hooks fill captions from
 * SysInfo, digit formats from each record, and item-name widths from the condition's display
 * digits.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA600
{
    /// <summary>
    /// 棚卸調査表（SA600）のドキュメント
    /// </summary>
    public class ReportOutputDocument : PelrinixReportOutputDocumentBase<BESA600Condition>
    {
        /// <summary>
        /// 出力条件
        /// </summary>
        protected OutputConditionEx OutputCondition
        {
            // Set once by the constructor; its IsTabular flag decides whether SetRowType and
            // OnAfterRecordOutput add extra rows.
            get { return m_OutputCondition; }
        }

        /// <summary>
        /// 出力条件
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;

        /// <summary>
        /// ブックマークコード格納エリア
        /// </summary>
        private string m_BookMarkCode;

        /// <summary>
        /// 行タイプを定義したクラス
        /// </summary>
        protected static class SA600RowType
        {
            /// <summary>
            /// 通常行
            /// </summary>
            public const string RowDefault = "RowDefault";

            /// <summary>
            /// 通常行（企画）
            /// </summary>
            public const string RowDefault_Kikaku_Normal = "RowDefault_Kikaku";

            /// <summary>
            /// 通常行（品名2）
            /// </summary>
            public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="outputCondition">出力条件</param>
        public ReportOutputDocument(OutputConditionEx outputCondition)
        {
            m_OutputCondition = outputCondition;
        }

        /// <summary>
        /// BeginPage
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginPage(DocumentContext context)
        {
            List<BESA600Condition> condition = context.Header as List<BESA600Condition>;
            SA600OutputEntity dataRow = context.Record as SA600OutputEntity;

            if (context.OutputType == OutputType.Excel)
            {
                // The Excel sheet name is set before the ZaikoKanri check, so Excel output gets it
                // in every case.
                context.SheetName = "棚卸調査表";
            }

            // 現品管理の場合は処理しない
            if (condition[0].SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                return;
            }

            if (condition == null || dataRow == null)
            {
                return;
            }
            // m_BookMarkCode persists across pages, so a bookmark is added only when the
            // page-start record's code differs from the last one. For example, pages starting with
            // warehouses A, A, B give two bookmarks.
            if (context.OutputType == OutputType.Preview &&
                this.m_BookMarkCode != dataRow.BookMarkCode)
            {
                var bookmark1 = KomokuEdit.EditCode(KomokuID.SokoCode,
                condition[0].SysInfo, dataRow.BookMarkCode, dataRow.BookMarkMei1, dataRow.BookMarkMei2);
                context.BookMark1 = bookmark1.Trim();
                this.m_BookMarkCode = dataRow.BookMarkCode;

            }
        }

        /// <summary>
        /// 行タイプの設定処理
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void SetRowType(DocumentContext context)
        {
            var header = context.Header;
            var condition = (context.Header as List<BESA600Condition>)[0];
            var dataRow = context.Record as SA600OutputEntity;
            // Excel出力の場合は処理しない
            if (context.OutputType == OutputType.Excel)
            {
                // In Excel output, every record uses the default row and AnyRowTypes is left as it
                // is; OnBeforeRecordOutput also skips Excel, so these extra types are not used.
                dataRow.RowType = SA600RowType.RowDefault;
                return;
            }
            // Tabular layout leaves RowType and AnyRowTypes unchanged; only the non-tabular layout
            // gets extra rows.
            if (!m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // Clearing first stops extra types from piling up if a record passes through here
                // more than once. The order of the Adds below sets the order in which
                // OnAfterRecordOutput inserts rows: name 2 first, then kikaku.
                dataRow.AnyRowTypes.Clear();
                dataRow.RowType = SA600RowType.RowDefault;
                if (HasSyohinMei2Row(condition, dataRow.SyohinMei2))
                {
                    // 通常行（品名2）
                    dataRow.AnyRowTypes.Add(SA600RowType.RowDefault_SyohinMei2);
                }
                if (HasKikakuRow(condition, dataRow))
                {
                    // 通常行（企画あり）
                    dataRow.AnyRowTypes.Add(SA600RowType.RowDefault_Kikaku_Normal);
                }
            }
        }

        /// <summary>
        /// 品名2の行が存在するかを返します。
        /// </summary>
        /// <param name="condition">印刷条件</param>
        /// <param name="syohinMei2"></param>
        /// <returns>存在する場合はtrue</returns>
        protected bool HasSyohinMei2Row(BESA600Condition condition, string syohinMei2)
        {
            // Both the option and a non-empty value are needed; an enabled but empty name 2 adds
            // no row.
            return condition.IsSyohinMei2 && !string.IsNullOrEmpty(syohinMei2);
        }

        /// <summary>
        /// 企画・型番の行が存在するかを返します。
        /// </summary>
        /// <param name="condition">印刷条件</param>
        /// <param name="dataRow">データ行</param>
        /// <returns>存在する場合はtrue</returns>
        protected bool HasKikakuRow(BESA600Condition condition, SA600OutputEntity dataRow)
        {
            // Any one option with a value is enough. For example, IsKikaku on with an empty
            // KikakuKataban, but IsColor on with a non-empty Color, still gives true, and the row
            // holds kikaku, color and size together.
            return (condition.IsKikaku && !string.IsNullOrEmpty(dataRow.KikakuKataban))
                || (condition.IsColor && !string.IsNullOrEmpty(dataRow.Color))
                || (condition.IsSize && !string.IsNullOrEmpty(dataRow.Size));
        }

        /// <summary>
        /// 項目が開始される前になすべき処理
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            // The base runs first; then String items get captions and the warehouse title, and
            // Digit items get their format from the current record.
            base.OnBeginItemCommon(context);
            if (!string.IsNullOrEmpty(context.Item.Name))
            {
                if (context.Item.OutputClass == OutputClass.String)
                {
                    var header = context.Header as List<BESA600Condition>;
                    var dataRow = context.Record as SA600OutputEntity;
                    switch (context.Item.Name)
                    {
                        // 倉庫区分
                        case "SokoTitle":
                            // 現品管理の場合は処理しない
                            if (header[0].SysInfo.ZaikoKanri == RevOnOffType.On)
                            {
                                break;
                            }
                            // Builds the title as the warehouse caption, "：", then the code and
                            // name from EditCode, passing null as the second name.
                            var title = KomokuEdit.EditBunruiId(KomokuID.SokoCode, header[0].SysInfo, true);
                            context.Item.Value = title + "：" + KomokuEdit.EditCode(KomokuID.SokoCode
                                                               , header[0].SysInfo, dataRow.SokoCode, dataRow.SokoMei, (string)null);
                            break;
                        // 入数
                        case "IrisuCaption":
                            context.Item.Value = header[0].SysInfo.IrisuMei;
                            break;
                        // 単位
                        case "TaniCaption":
                            context.Item.Value = header[0].SysInfo.TaniMei;
                            break;
                        // 棚卸日
                        case "TitleOther":
                            // The TitleOther item shows the stocktaking date taken from ZaiYMDTo.
                            context.Item.Value = header[0].SysInfo.ZaiYMDTo;
                            break;
                    }
                }
                else if (context.Item.OutputClass == OutputClass.Digit)
                {
                    var header = context.Header;
                    var dataRow = context.Record as SA600OutputEntity;
                    switch (context.Item.Name)
                    {
                        case "Chobosu":
                            // Digit formats come from each record's own SuryoKeta and IrisuKeta,
                            // so different rows can show different decimals.
                            SetDigitFormat(context, dataRow.SuryoKeta);
                            break;
                        case "Irisu":
                            SetDigitFormat(context, dataRow.IrisuKeta);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 項目印刷の開始時の処理
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginItemPrint(DocumentContext context)
        {
            base.OnBeginItemPrint(context);
            if (string.IsNullOrEmpty(context.Item.Name))
            {
                return;
            }
            else if (context.Item.OutputClass == OutputClass.String)
            {
            }
            else if (context.Item.OutputClass == OutputClass.Digit)
            {
                var header = (context.Header as List<BESA600Condition>)[0];
                var dataRow = context.Record as SA600OutputEntity;
                switch (context.Item.Name)
                {
                    // 調査数量
                    case "Chobosu":
                        // The count's format is set again at print time from the record's
                        // SuryoKeta.
                        SetDigitFormat(context, dataRow.SuryoKeta);
                        break;
                    // 対象品目（スキャンコードなし）
                    case "SyohinCodeMei":
                        // When IsScd is set, the width grows by SyohinKeta + 2. This is the case
                        // in which AddEntityList put the code in front of the name. For example,
                        // SyohinKeta 8 and 30 display digits give a limit of 40.
                        var offset = header.IsScd ? header.SysInfo.SyohinKeta + 2 : 0;
                        context.Item.Value = KomokuEdit.GetDisplayDigitText(dataRow.SyohinCodeMei,
                               header.SyohinMeiDisplayDigits + offset);
                        break;
                    // 対象品名2
                    case "SyohinMei2":
                        // Pads with SyohinKeta + 2 spaces when IsScd is set, the same amount added
                        // to the SyohinCodeMei width, so name 2 starts past the code part.
                        var spaceSyohin = header.IsScd ? string.Empty.PadLeft(header.SysInfo.SyohinKeta + 2) : string.Empty;
                        context.Item.Value = spaceSyohin + KomokuEdit.GetDisplayDigitText(dataRow.SyohinMei2, header.SyohinMei2DisplayDigits);
                        break;
                    // 企画・型番
                    case "Kikaku_Color_Size":
                        var spaceKikaku = header.IsScd ? string.Empty.PadLeft(header.SysInfo.SyohinKeta + 2) : string.Empty;
                        // Only kikaku/kataban is cut to its display digits before
                        // EditKikakuColorSize joins it with color and size; color and size are
                        // passed uncut.
                        context.Item.Value = spaceKikaku + KomokuEdit.EditKikakuColorSize(
                            KomokuEdit.GetDisplayDigitText(dataRow.KikakuKataban, header.KikakuKatabanDisplayDigits), dataRow.Color, dataRow.Size, header);
                        break;
                }
            }
        }

        /// <summary>
        /// BeginItem時の処理
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeginItemExcel(DocumentContext context)
        {
            base.OnBeginItemExcel(context);
            if (!string.IsNullOrEmpty(context.Item.Name) && context.Item.OutputClass == OutputClass.String)
            {
                var header = context.Header as List<BESA600Condition>;
                switch (context.Item.Name)
                {
                    // 企画・型番
                    case "KikakuKatabanCaption":
                        // Excel captions take the names set in SysInfo, so the header labels
                        // follow the system's own item names.
                        context.Item.Value = header[0].SysInfo.KikakuMei;
                        break;
                    // 色柄
                    case "ColorCaption":
                        context.Item.Value = header[0].SysInfo.ColorMei;
                        break;
                    // サイズ
                    case "SizeCaption":
                        context.Item.Value = header[0].SysInfo.SizeMei;
                        break;
                    // 入数
                    case "IrisuCaption":
                        context.Item.Value = header[0].SysInfo.IrisuMei;
                        break;
                    // 単位
                    case "TaniCaption":
                        context.Item.Value = header[0].SysInfo.TaniMei;
                        break;
                }
            }
        }

        /// <summary>
        /// 改ページすることを表明するか
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        /// <returns>改ページする場合はtrue</returns>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            List<BESA600Condition> header = context.Header as List<BESA600Condition>;
            // Excel出力の場合は処理しない
            if (context.OutputType == OutputType.Excel)
            {
                // Excel and ZaikoKanri-on output never force a page break here.
                return false;
            }
            // 現品管理の場合は処理しない
            if (header[0].SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                return false;
            }
            SA600OutputEntity dataRow = context.Record as SA600OutputEntity;
            // At the last record PeekNextRecord gives no record, so the method returns false.
            SA600OutputEntity nextDataRow = context.PeekNextRecord() as SA600OutputEntity;

            // 倉庫が切り替わる場合は改ページする
            if (dataRow != null && nextDataRow != null)
            {
                // The strings are compared by value. For example, warehouse 001 followed by 002
                // breaks the page after the last 001 row, while rows from the same warehouse stay
                // on one page.
                if (nextDataRow.SokoCode != dataRow.SokoCode)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// データ行を出力する前に行う処理
        /// </summary>
        /// 
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnBeforeRecordOutput(DocumentContext context)
        {
            base.OnBeforeRecordOutput(context);
            // Excel出力の場合は処理しない
            if (context.OutputType == OutputType.Excel)
            {
                return;
            }
            var dataRow = context.Record as SA600OutputEntity;
            // The list is copied, so adding RowType for the test does not change the record's
            // AnyRowTypes.
            var testRowTypes = new List<string>(dataRow.AnyRowTypes);
            testRowTypes.Add(dataRow.RowType);
            // The main row and all its extra rows are tested together. If the context reports the
            // set as not printable, NextPage is set so the record and its extra rows begin on a
            // new page together.
            if (!context.IsPrintAbleRow(testRowTypes))
            {
                context.NextPage = true;
            }
        }

        /// <summary>
        /// データ行を出力した後に行う処理
        /// </summary>
        /// <param name="context">ドキュメントコンテキスト</param>
        protected override void OnAfterRecordOutput(DocumentContext context)
        {
            base.OnAfterRecordOutput(context);
            var header = context.Header as List<BESA600Condition>;
            if (!m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                var dataRow = context.Record as SA600OutputEntity;
                // One copy of the record is inserted for each extra type, in the order SetRowType
                // added them; tabular layout inserts nothing.
                dataRow.AnyRowTypes.ForEach(type =>
                {
                    this.InsertRow(new SA600OutputEntity(dataRow) { RowType = type });
                });

                // 行間隔（行）が１の場合の処理
                if (header[0].GyoKankaku == 1)
                {
                    // 出力先がプレビューまたは印刷の場合
                    if (context.OutputType <= OutputType.Preview)
                    {
                        this.InsertRow(new SA600OutputEntity(dataRow) { RowType = "RowBlank" });
                    }

                }
            }

        }
    }
}
