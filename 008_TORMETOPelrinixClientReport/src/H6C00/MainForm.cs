/*
 * Displays a report of unpaid sales details as a tree pane plus a grid, built on
 * PelrinixReportViewFormBase, with a sales-date range as its only on-form condition.
 * InitializeView builds matching head, body and foot columns once. SetColWidths and PutColWidths
 * move widths between that layout and ReportController.KomokuColumnList. When a result arrives,
 * ViewCompleted calls UpdateViewData, which puts the rows to show into ViewDocument.DisplayEntity,
 * and ViewMain_DemandCellData then fills each cell on demand from that list. When
 * CurrentCondition.Key1 is set, UpdateRowCount builds a tree of Key1 codes, the selected node
 * filters the rows, and the footer shows a group subtotal above the period total.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.ClientProxy;
using TORMETO.EBTool;
using TORMETO.EDocIntegration;

namespace TORMETO.Pelrinix.Client.Report.H6C00
{
    /// <summary>
    /// 未入金売上明細表
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// Exposes the base view document as this report's ViewDocument type; it is a direct cast,
        /// so a non-null document of any other type throws InvalidCastException.
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get
            {
                return (ViewDocument)base.ViewDocument;
            }
        }

        /// <summary>
        /// Typed access to the base controller; the constructor stores the instance through this
        /// setter, and every use in this form reads it back through the getter's cast.
        /// </summary>
        internal ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // Windows フォーム デザイナで必要です。
            InitializeComponent();

            // The designer code never assigns components, so a container is created here before it
            // is passed to the ReportController constructor; Dispose in the designer part then
            // disposes it with the form.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }

            // Controllerの生成と初期化
            ReportController = new ReportController(this, components);

            // 売上日(日付)
            RangeDate.DateChangedFrom += this.ReCalcValue_Changed;
            // Both ends of the sales-date range feed the same base handler, so editing either date
            // goes through ReCalcValue_Changed.
            RangeDate.DateChangedTo += this.ReCalcValue_Changed;
        }

        /// <summary>
        /// Builds the three column sets the grid draws: head labels, body cells filled by
        /// ViewMain_DemandCellData, and two-line footer cells. Each set gets the same column names
        /// in the same order, because SetColWidths, PutColWidths and the resize handler look up
        /// HeadColumns, BodyColumns and FootColumns by these names. base.InitializeView runs first.
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();

            // --- ビューに列と行を追加してセル定義を行います。
            TormetoColumn column;
            TormetoCell cell;

            // 先に見出しの列情報を取得
            float c_済 = 0;
            float c_売上日 = 0;
            float c_伝票番号 = 0;
            float c_済2 = 0;
            float c_商品 = 0;

            // Only these five item names are read here; every other item is sized later in
            // SetColWidths.
            foreach (KomokuItem item in ReportController.KomokuColumnList)
            {
                if (item.Name == "AllNyukinSumi")       // 入金済
                {
                    c_済 = item.ColumnWidth;
                }
                else if (item.Name == "Uriagebi")       // 売上日
                {
                    c_売上日 = item.ColumnWidth;
                }
                else if (item.Name == "DenpyoNo")       // 伝票番号
                {
                    c_伝票番号 = item.ColumnWidth;
                }
                else if (item.Name == "NyukinSumi")     // 入金済
                {
                    c_済2 = item.ColumnWidth;
                }
                else if (item.Name == "SyohinMei")      // 商品名
                {
                    c_商品 = item.ColumnWidth;
                }
            }

            //--------------
            // 見出し部と明細部

            column = new TormetoColumn("ColKotei");
            // The head ColKotei column holds five labels side by side, each placed at the running
            // sum of the widths before it. For widths 20, 60, 50, 20 and 150, the labels start at
            // x = 0, 20, 80, 130 and 150, and the pieces span 300.
            cell = CreateCellFixText("AllNyukinSumiCell", "済");
            cell.TextWidth = c_済;
            cell.TextLocation = new PointF(0, 0);
            column.Cells.Add(cell);
            cell = CreateCellFixText("UriagebiCell", "売上日");
            cell.TextWidth = c_売上日;
            cell.TextLocation = new PointF(c_済 , 0);
            column.Cells.Add(cell);
            cell = CreateCellFixText("DenpyoNoCell", "伝票No");
            cell.TextWidth = c_伝票番号;
            cell.TextLocation = new PointF(c_済 + c_売上日 , 0);
            column.Cells.Add(cell);
            cell = CreateCellFixText("NyukinSumiCell", "済");
            cell.TextWidth = c_済2;
            cell.TextLocation = new PointF(c_済 + c_売上日 + c_伝票番号, 0);
            column.Cells.Add(cell);
            cell = CreateCellFixText("SyohinMeiCell", "商品");
            cell.TextWidth = c_商品;
            cell.TextLocation = new PointF(c_済 + c_売上日 + c_済2 + c_伝票番号 , 0);
            column.Cells.Add(cell);
            // ColKotei must be the first head and body column, because SetColWidths and
            // PutColWidths reach its sub-cells through HeadColumns[0] and BodyColumns[0].
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColSeikyubi");
            cell = CreateCellFixText("SeikyubiCell", "請求日");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColBumonCode");
            cell = CreateCellFixText("BumonCodeCell", "部門");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColTantousyaCode");
            cell = CreateCellFixText("TantousyaCodeCell", "担当");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColIrisu");
            // The labels for pack count, case count, unit, second product name, spec, color and
            // size are read from SysInfo instead of fixed text.
            cell = CreateCellFixText("IrisuCell", ReportController.SysInfo.IrisuMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColHakosu");
            cell = CreateCellFixText("HakosuCell", ReportController.SysInfo.HakosuMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColSuryo");
            cell = CreateCellFixText("SuryoCell", "数量");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColTani");
            cell = CreateCellFixText("TaniCell", ReportController.SysInfo.TaniMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColTanka");
            cell = CreateCellFixText("TankaCell", "単価");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColUriagedaka");
            cell = CreateCellFixText("UriagedakaCell", "売上");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColBiko");
            cell = CreateCellFixText("BikoCell", "備考");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColSyohinMei2");
            cell = CreateCellFixText("SyohinMei2Cell", ReportController.SysInfo.SyohinMei2Mei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColKikaku");
            cell = CreateCellFixText("KikakuCell", ReportController.SysInfo.KikakuMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColColor");
            cell = CreateCellFixText("ColorCell", ReportController.SysInfo.ColorMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColSize");
            cell = CreateCellFixText("SizeCell", ReportController.SysInfo.SizeMei);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            // ユーザーリサイズ設定
            SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);

            //--------------
            // 明細部

            column = new TormetoColumn("ColKotei");
            // Body ColKotei starts with Key2MeiCell_KOTEI at (0,0), as wide as all five pieces
            // together and lying under the five separate cells added after it.
            // ViewMain_DemandCellData gives it text only for TokuiYokei and NounyusakiYokei rows,
            // and on those rows it leaves the five cells empty and borderless, so the heading can
            // run across the whole width.
            cell = CreateCellText("Key2MeiCell_KOTEI");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = c_済 + c_売上日 + c_伝票番号 + c_済2 + c_商品;
            column.Cells.Add(cell);

            // The check marks are centered, and the date and slip number that follow are
            // right-aligned; the product cell uses the overload without an alignment.
            cell = CreateCellText("AllNyukinSumiCell", StringAlignment.Center);
            cell.TextWidth = c_済;
            cell.TextLocation = new PointF(0, 0);
            column.Cells.Add(cell);

            cell = CreateCellText("UriagebiCell", StringAlignment.Far);
            cell.TextWidth = c_売上日;
            cell.TextLocation = new PointF(c_済, 0);
            column.Cells.Add(cell);

            cell = CreateCellText("DenpyoNoCell", StringAlignment.Far);
            cell.TextWidth = c_伝票番号;
            cell.TextLocation = new PointF(c_済 + c_売上日, 0);
            column.Cells.Add(cell);

            cell = CreateCellText("NyukinSumiCell", StringAlignment.Center);
            cell.TextWidth = c_済2;
            cell.TextLocation = new PointF(c_済 + c_売上日 + c_伝票番号 , 0);
            column.Cells.Add(cell);

            cell = CreateCellText("SyohinMeiCell");
            cell.TextWidth = c_商品;
            cell.TextLocation = new PointF(c_済 + c_売上日 + c_済2 + c_伝票番号, 0);
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColSeikyubi");
            cell = CreateCellText("SeikyubiCell", StringAlignment.Far);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColBumonCode");
            cell = CreateCellText("BumonCodeCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColTantousyaCode");
            cell = CreateCellText("TantousyaCodeCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColIrisu");
            cell = CreateCellText("IrisuCell", StringAlignment.Far);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColHakosu");
            cell = CreateCellText("HakosuCell", StringAlignment.Far);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColSuryo");
            cell = CreateCellText("SuryoCell", StringAlignment.Far);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColTani");
            cell = CreateCellText("TaniCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColTanka");
            cell = CreateCellText("TankaCell", StringAlignment.Far);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColUriagedaka");
            cell = CreateCellText("UriagedakaCell", StringAlignment.Far);
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColBiko");
            cell = CreateCellText("BikoCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColSyohinMei2");
            cell = CreateCellText("SyohinMei2Cell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColKikaku");
            cell = CreateCellText("KikakuCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColColor");
            cell = CreateCellText("ColorCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColSize");
            cell = CreateCellText("SizeCell");
            column.Cells.Add(cell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            // ユーザーリサイズ設定
            SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

            //--------------
            // フッタ。合計値欄

            column = new TormetoColumn("ColKotei");
            // The footer's first column uses the report-title colors and holds two one-line label
            // cells stacked at y 0 and y 1. Their text is left empty here and is set in
            // InitializeFormItemValues to match the Key1 choice.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            cell = CreateCellFixText("KoteiCell1", ""); // 固定文字はシステム固有部に設定
            cell.TextHeight = 1;    // 初期表示は1行分（計のみの時は2行に可変する）
            column.Cells.Add(cell);
            cell = CreateCellFixText("KoteiCell2", "");
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;    // 初期表示は1行分（計のみの時は2行に可変する）
            column.Cells.Add(cell);

            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColSeikyubi");
            // Every other footer column gets the same pair of stacked cells, named with suffixes 1
            // and 2. Only UriagedakaCell1 and UriagedakaCell2 receive values, written by
            // UpdateFootCellValue.
            AddTextFootCell(column, "SeikyubiCell1", "SeikyubiCell2", StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColBumonCode");
            AddTextFootCell(column, "BumonCodeCell1", "BumonCodeCell2", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColTantousyaCode");
            AddTextFootCell(column, "TantousyaCodeCell1", "TantousyaCodeCell2", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColIrisu");
            AddTextFootCell(column, "IrisuCell1", "IrisuCell2", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColHakosu");
            AddTextFootCell(column, "HakosuCell1", "HakosuCell2", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColSuryo");
            AddTextFootCell(column, "SuryoCell1", "SuryoCell2", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColTani");
            AddTextFootCell(column, "TaniCell1", "TaniCell2", StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColTanka");
            AddTextFootCell(column, "TankaCell1", "TankaCell2", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColUriagedaka");
            AddTextFootCell(column, "UriagedakaCell1", "UriagedakaCell2", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColBiko");
            AddTextFootCell(column, "BikoCell1", "BikoCell2", StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColSyohinMei2");
            AddTextFootCell(column, "SyohinMei2Cell1", "SyohinMei2Cell2", StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColKikaku");
            AddTextFootCell(column, "KikakuCell1", "KikakuCell2", StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColColor");
            AddTextFootCell(column, "ColorCell1", "ColorCell2", StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            column = new TormetoColumn("ColSize");
            AddTextFootCell(column, "SizeCell1", "SizeCell2", StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            // リサイズ設定
            SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);

        }

        private void AddTextFootCell(TormetoColumn column, string cell1Name, string cell2Name, StringAlignment alignment)
        {
            TormetoCell cell = CreateCellText(cell1Name, alignment);
            cell.TextHeight = 1;    // 初期表示は1行分（計のみの時は2行に可変する）
            column.Cells.Add(cell);
            cell = CreateCellText(cell2Name, alignment);
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;    // 初期表示は1行分（計のみの時は2行に可変する）
            column.Cells.Add(cell);
        }

        // このビューの行数（ヘッダ・明細について）を更新する。左ペインの大分類から呼ぶ。
        protected override void UpdateRowCount()
        {
            // After the base update, fills the left tree only when a Key1 grouping is chosen; with
            // KomokuID.None the tree is not touched, and SetColWidths hides it.
            base.UpdateRowCount();
            // コードが設定されている場合は左木構造表示

            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                string formatted_code = String.Empty;

                // Adds one node per distinct Key1Code among HeaderKomoku rows; the first row of
                // each group supplies the names used in the node label.
                foreach (var item2 in this.ViewDocument.ReportResult.Where(be => be.DataKubun == BEH6C00.DataKubunType.HeaderKomoku).GroupBy(be => be.Key1Code))
                {
                    // Codes already present as node keys are skipped, so calling this again adds
                    // no duplicate nodes.
                    if (PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(item2.Key) == false)
                    {
                        // 部門ツリーメモリ領域
                        string treeViewMei = item2.First().Key1Mei1;
                        string treeViewMei2 = item2.First().Key1Mei2;

                        // Department-group codes go through their own formatter, with
                        // SysInfo.BumonKeta as the code width; every other Key1 goes through the
                        // general EditCode with both names.
                        if ((int)this.ReportController.CurrentCondition.Key1 == (int)TORMETO.Pelrinix.BusinessEntity.KomokuID.BumonCodeG)
                        { //引数の[部門コード桁数]には、SysInfo.BumonKetaを渡せば部門の桁数を反映できる。
                            formatted_code = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, item2.Key, treeViewMei);
                        }
                        else
                        {
                            formatted_code = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, item2.Key, treeViewMei, treeViewMei2);
                        }

                        // The node key and Tag both hold the raw code. UpdateViewData casts the
                        // selected node's Tag to string and compares it with Key1Code, so the Tag
                        // must stay a string.
                        TreeNode key1Code = PelrinixInquiryTable.TreeView.Nodes.Add(item2.Key, formatted_code);

                        key1Code.Tag = item2.Key;
                    }
                }
                // Selecting the first node gives UpdateViewData a node whose Tag it can filter on;
                // with no header rows the tree stays empty and no node is selected.
                if (0 < PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        private void UpdateFooter()
        {
            if (this.ViewDocument == null) { return; }

            // フッタ
            BEH6C00 Footer = this.ViewDocument.ReportResult
                .Find(entity => entity.DataKubun == BEH6C00.DataKubunType.Footer);

            // row counts the footer lines used so far; it is incremented after the group line, so
            // the total lands one line lower.
            int row = 0;
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                // 左ペインが選択されていたら、左ペインと合計の両方を表示
                BEH6C00 Key1 = this.ViewDocument.DisplayEntity
                    .Find(entity => entity.DataKubun == BEH6C00.DataKubunType.HeaderKomoku);

                // The group subtotal is the first HeaderKomoku entity in the filtered
                // DisplayEntity, so UpdateViewData must set DisplayEntity before this runs.
                UpdateFootCellValue(Key1, row++);
            }

            UpdateFootCellValue(Footer, row);
        }

        /// <summary>
        /// Formats the entity's amount with DataHelper.GetKingakuText under the current condition
        /// and writes it to UriagedakaCell1 or UriagedakaCell2. A null entity, meaning no footer or
        /// group row was found, leaves the cell as it was, and rows other than 0 and 1 are ignored.
        /// </summary>
        private void UpdateFootCellValue(BEH6C00 target, int row)
        {
            if (target == null) { return; }

            string value = DataHelper.GetKingakuText(this.ReportController.CurrentCondition, target);

            switch (row)
            {
                case 0:
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("UriagedakaCell1", value);
                    break;
                case 1:
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("UriagedakaCell2", value);
                    break;
            }
        }

        // このビューのデータを更新する。左ペイン、Departmentsから呼ぶ。
        private void UpdateViewData()
        {
            // Clears the grid before the null check, so without a document the view is left empty
            // instead of showing the previous rows.
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (this.ViewDocument == null) { return; }

            // Without a Key1 grouping, the whole result, including the Footer entity, becomes
            // DisplayEntity.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // 左ペインが未選択なら全部表示
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult;
            }
            else
            {
                // 左ペイン選択があったら、フィルタして表示。ただし、合計はフィルタしない
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.Where(
                    be => be.Key1Code == (string)this.TreeViewSelectedNode.Tag &&
                    be.DataKubun != BEH6C00.DataKubunType.Footer).ToList();
            }
            // With a grouping, DisplayEntity holds only rows whose Key1Code equals the selected
            // node's Tag and leaves out the Footer entity, which UpdateFooter reads from
            // ReportResult instead.
            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                // The grid's DataRowCount is set to one less than the number of entities in
                // DisplayEntity; for example, 10 entities give 9.
                PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;

                // The record count covers only DataBody entities, so headings, subtotals and
                // description rows are not counted; 12 entities of which 8 are DataBody show 8件.
                RecordCount.Text = string.Format("{0}件",
                    this.ViewDocument.DisplayEntity.Count(entity => entity.DataKubun == BEH6C00.DataKubunType.DataBody));
                StatusBar.Update();
            }

            // The view scrolls to the top and redraws before the footer is written, so cells are
            // requested against the new DisplayEntity.
            PelrinixInquiryTable.ViewMain.TabStop = true;
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Top);
            PelrinixInquiryTable.ViewMain.UpdateView();
            UpdateFooter();

            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // FirstFocusViewは初期化してある
                PelrinixInquiryTable.ViewMain.Focus();
            }
            else
            {
                // With a grouping, focus goes back to the tree instead of the grid.
                PelrinixInquiryTable.TreeView.Select();
            }
        }

        /// <summary>
        /// Copies condition values onto the form: the date control's calendar style, first focus
        /// and range come from the controller, and the footer labels and height follow Key1.
        /// Without a grouping there is one footer line, labeled as the period total. With a
        /// grouping there are two lines: the group name plus 計, above the period total, matching
        /// UpdateFooter's line order.
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // 売上日
            RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
            RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            string footMei1 = string.Empty;
            string footMei2 = string.Empty;
            float footHeight = 0;
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                PelrinixInquiryTable.TreeViewTitle = string.Empty;
                footMei1 = "期 間  合 計";
                footHeight = 1;
            }
            else
            {
                // The tree title is the grouping's display name, taken from SysInfo.
                PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1, false);
                footMei1 = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
                footMei2 = "期 間  合 計";
                footHeight = 2;
            }
            // FootTextHeight must agree with the number of footer lines that UpdateFooter fills.
            PelrinixInquiryTable.ViewMain.FootTextHeight = footHeight;
            PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiCell1"].CellStyle.FixText = footMei1;
            PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiCell2"].CellStyle.FixText = footMei2;
        }

        /// <summary>
        /// Reads the date range back into CurrentCondition; the control's CompleteCurrent and
        /// Exchange are called before FromIntDate and ToIntDate are read.
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            RangeDate.CompleteCurrent();
            RangeDate.Exchange();

            this.ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
        }

        /// <summary>
        /// Each change of the tree selection rebuilds the list for the newly selected group.
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // 左ペインTreeView > SelectedNodeの変更時のイベント
            // 右の部分（一覧表示）を構築
            UpdateViewData();
        }

        /// <summary>
        /// Supplies one cell at a time for the row at args.RowIndex in DisplayEntity, chosen by
        /// args.Name; a cell whose args.NewValue is never set stays blank. The five ColKotei
        /// sub-cells get a fresh TormetoRowCell so their border can differ per row: none on
        /// TokuiYokei and NounyusakiYokei heading rows, Outline otherwise. Several values appear
        /// only on the first row of a slip (IsTopRowInDenpyo), so the later lines of the same slip
        /// show blanks there.
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // データテーブルを更新する
            if (this.ViewDocument == null || this.ViewDocument.DisplayEntity == null) { return; }
            // An index past the end of DisplayEntity produces no value instead of throwing.
            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count) { return; }

            BEH6C00 be = this.ViewDocument.DisplayEntity[args.RowIndex];
            TormetoRowCell newCell = new TormetoRowCell(args.Name);

            if (args.Name == "AllNyukinSumiCell")
            {
                args.RowCell = newCell; // 見出しセルとの違い表現のために、見出しセルをコピってから書き換える

                if (be.DataKubun == BEH6C00.DataKubunType.TokuiYokei ||
                    be.DataKubun == BEH6C00.DataKubunType.NounyusakiYokei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                    // The whole-slip paid mark appears once per slip, on its first DataBody row,
                    // and only when IsNyukinZumiAll is true.
                    if (be.DataKubun == BEH6C00.DataKubunType.DataBody
                        && be.IsTopRowInDenpyo
                        && be.IsNyukinZumiAll == true)
                    {
                        args.NewValue = "済";
                    }
                }
            }
            else if (args.Name == "UriagebiCell")
            {
                args.RowCell = newCell; // 見出しセルとの違い表現のために、見出しセルをコピってから書き換える

                if (be.DataKubun == BEH6C00.DataKubunType.TokuiYokei ||
                    be.DataKubun == BEH6C00.DataKubunType.NounyusakiYokei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                    // A sales date of zero is treated as absent and left blank; otherwise the date
                    // is formatted with EditDate under SysInfo.Nengo.
                    if (be.DataKubun == BEH6C00.DataKubunType.DataBody
                        && be.IsTopRowInDenpyo
                        && be.Uriagebi != 0)
                    {
                        args.NewValue = KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 1, be.Uriagebi);
                    }
                }
            }
            else if (args.Name == "NyukinSumiCell")
            {
                args.RowCell = newCell; // 見出しセルとの違い表現のために、見出しセルをコピってから書き換える

                if (be.DataKubun == BEH6C00.DataKubunType.TokuiYokei ||
                    be.DataKubun == BEH6C00.DataKubunType.NounyusakiYokei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                    // Unlike the slip-level mark, this per-line mark appears on every DataBody row
                    // whose NyukinSumiFlag is On, not just on the first row of the slip.
                    if (be.DataKubun == BEH6C00.DataKubunType.DataBody
                        && be.NyukinSumiFlag == OnOffType.On)
                    {
                        args.NewValue = "済";
                    }
                }
            }
            else if (args.Name == "DenpyoNoCell")
            {
                args.RowCell = newCell; // 見出しセルとの違い表現のために、見出しセルをコピってから書き換える

                if (be.DataKubun == BEH6C00.DataKubunType.TokuiYokei ||
                    be.DataKubun == BEH6C00.DataKubunType.NounyusakiYokei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;
                    // The slip number appears on the slip's first DataBody row and is skipped when
                    // it is zero.
                    if (be.DataKubun == BEH6C00.DataKubunType.DataBody
                        && be.IsTopRowInDenpyo
                        && be.DenpyoNo != 0)
                    {
                        args.NewValue = be.DenpyoNo;
                    }
                }
            }
            else if (args.Name == "SyohinMeiCell")
            {
                // Heading rows return before the border is set to Outline, which leaves this cell
                // borderless for them.
                args.RowCell = newCell; // 見出しセルとの違い表現のために、見出しセルをコピってから書き換える

                if (be.DataKubun == BEH6C00.DataKubunType.TokuiYokei ||
                    be.DataKubun == BEH6C00.DataKubunType.NounyusakiYokei)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                    return;
                }

                args.RowCell.CellStyle.BorderSide = CellBorderSide.Outline;

                // Only the kinds listed below get text. The category rows return without a value,
                // and any kind not listed falls to default and stays blank.
                switch (be.DataKubun)
                {
                    case BEH6C00.DataKubunType.CategoryTax:             // 消費税等
                    case BEH6C00.DataKubunType.CategoryScd:             // 摘要簡素化
                    case BEH6C00.DataKubunType.CategorySpot:            // 相殺は枠線不必要
                    case BEH6C00.DataKubunType.NounyusakiYokei:         // 納入先予定
                        return;
                    case BEH6C00.DataKubunType.DataBody:
                        // With IsScd on, detail lines show the product code plus name through
                        // EditCode. OnOutputSettings redraws the view when IsScd changes because
                        // this text depends on it.
                        if ((this.ReportController.CurrentCondition).IsScd)
                        {
                            args.NewValue = KomokuEdit.EditCode(KomokuID.ShohinCode, ReportController.SysInfo, be.SyohinCode, be.SyohinMei);
                        }
                        else
                        {
                            args.NewValue = be.SyohinMei;
                        }
                        break;
                    case BEH6C00.DataKubunType.Description:
                        // With IsScd on, the tax label is indented by SyohinKeta + 2 spaces so it
                        // sits where product names start after their codes; for SyohinKeta 6 that
                        // is 8 spaces before 消費税等.
                        if ((this.ReportController.CurrentCondition).IsScd)
                        {
                            // 摘要簡素化をONにした場合、商品コードと位置を合わせる
                            args.NewValue = string.Concat(new string(' ', this.ReportController.SysInfo.SyohinKeta + 2), "消費税等"); // 商品コード分と半角スペース2つ分
                        }
                        else
                        {
                            args.NewValue = "消費税等";
                        }
                        break;
                    case BEH6C00.DataKubunType.KisyuDescription:
                        if (PelrinixStringTool.IsNullOrEmpty(be.Tekiyo)) { return; } // 期首何某"様"分の摘要が無かったら見送る
                        args.NewValue = "摘要：" + be.Tekiyo;
                        break;
                    case BEH6C00.DataKubunType.Description2:
                        // Description2 rows show both spot names combined by
                        // DataHelper.GetSpotMei.
                        args.NewValue = DataHelper.GetSpotMei(be.SpotMei1, be.SpotMei2);
                        break;
                    case BEH6C00.DataKubunType.CategoryPeriodTax:      // 期間消費税
                        // Total and period-tax labels are centered; the alignment is set on this
                        // row's own cell, so other rows keep theirs.
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        args.NewValue = "【期間消費税等】";
                        break;
                    case BEH6C00.DataKubunType.TokuiSubTotal:           // 得意先計
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        args.NewValue = "【得意先    計】";
                        break;
                    case BEH6C00.DataKubunType.NounyusakiSubTotal:      // 納入先計
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        args.NewValue = "【納入先    計】";
                        break;
                    default:
                        break;
                }
            }
            else if (args.Name == "SyohinMei2Cell")
            {
                // The second product name is shown for every row kind, heading rows included.
                args.NewValue = be.SyohinMei2;
            }
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                // Heading rows only. Customer headings get ■ with the code and both names.
                // Delivery headings are indented with □ and show the delivery code, formatted
                // under the customer-code rule, with its second name.
                if (be.DataKubun == BEH6C00.DataKubunType.TokuiYokei)           // 得意先予定
                {
                    args.NewValue = "■" +KomokuEdit.EditCode(KomokuID.TokuisakiCode, ReportController.SysInfo, be.TokuisakiCode, be.TokuisakiMei1 , be.TokuisakiMei2 );
                }
                else if (be.DataKubun == BEH6C00.DataKubunType.NounyusakiYokei) // 納入先予定
                {
                    args.NewValue = "  □" + KomokuEdit.EditCode(KomokuID.TokuisakiCode, ReportController.SysInfo, be.NonyusakiCode, be.NonyusakiMei2);
                }
            }
            else // ↓ ↓ ↓ ↓ 数量など ↓ ↓ ↓ ↓ 
            {
                // Every remaining cell stays blank on heading rows.
                if (be.DataKubun == BEH6C00.DataKubunType.TokuiYokei ||
                    be.DataKubun == BEH6C00.DataKubunType.NounyusakiYokei)
                {
                    return;
                }

                if (args.Name == "SeikyubiCell")
                {
                    // The billing date appears only on the slip's first DataBody row, and only
                    // when it is set and differs from the sales date, so a billing date equal to
                    // the sales date is left blank.
                    if (be.DataKubun == BEH6C00.DataKubunType.DataBody
                        && be.IsTopRowInDenpyo
                        && be.Seikyubi != 0 && be.Seikyubi != be.Uriagebi)
                    {
                        args.NewValue = KomokuEdit.EditDate(ReportController.SysInfo.Nengo, 1, be.Seikyubi);
                    }
                }
                else if (args.Name == "BumonCodeCell")
                {
                    // Department and staff codes also appear only once per slip.
                    if (be.DataKubun == BEH6C00.DataKubunType.DataBody &&
                        be.IsTopRowInDenpyo)
                    {
                        args.NewValue = be.BumonCode;
                    }
                }
                else if (args.Name == "TantousyaCodeCell")
                {
                    if (be.DataKubun == BEH6C00.DataKubunType.DataBody &&
                        be.IsTopRowInDenpyo)
                    {
                        args.NewValue = be.TantosyaCode;
                    }
                }
                else
                {
                    // Komi rows with zero quantity show nothing in any of the remaining cells,
                    // including the numbers, unit, spec, color and size.
                    if (be.MasterKubun == MasterType.Komi &&
                        be.Suryo == 0) { return; }

                    if (args.Name == "IrisuCell")
                    {
                        // ゼロはセルに表示しない
                        if (be.Irisu != 0)
                        {
                            // Numbers are formatted by ClTool.GetDisplayString using the row's own
                            // digit count, such as IrisuKeta here and HakosuKeta below.
                            args.NewValue = ClTool.GetDisplayString(be.Irisu, be.IrisuKeta, NumericEditType.Irisu, true);
                        }
                    }
                    else if (args.Name == "HakosuCell")
                    {
                        if (be.Hakosu != 0)
                        {
                            args.NewValue = ClTool.GetDisplayString(be.Hakosu, be.HakosuKeta, NumericEditType.Hakosu, true);
                        }
                    }
                    else if (args.Name == "SuryoCell")
                    {
                        // Quantity appears only on DataBody rows from the Syohin, Jyutyu or Komi
                        // masters, and only when it is nonzero.
                        if (be.DataKubun == BEH6C00.DataKubunType.DataBody
                         && (be.MasterKubun == MasterType.Syohin
                            || be.MasterKubun == MasterType.Jyutyu
                            || be.MasterKubun == MasterType.Komi)
                        && be.Suryo != 0)
                        {
                            args.NewValue = ClTool.GetDisplayString(be.Suryo, be.SuryoKeta, NumericEditType.Suryo, true);
                        }
                    }
                    else if (args.Name == "TaniCell")
                    {
                        // The unit text is chosen by DataHelper.GetTani from the whole entity.
                        args.NewValue = DataHelper.GetTani(be);
                    }
                    else if (args.Name == "TankaCell")
                    {
                        if (be.Tanka != 0)
                        {
                            // Unit price appears only on Syohin-master rows with a nonzero price.
                            if (be.MasterKubun == MasterType.Syohin)
                            {
                                args.NewValue = ClTool.GetDisplayString(be.Tanka, be.TankaKeta, NumericEditType.Tanka, true);
                            }
                        }
                    }
                    else if (args.Name == "KikakuCell")
                    {
                        args.NewValue = be.KikakuKataban;
                    }
                    else if (args.Name == "ColorCell")
                    {
                        args.NewValue = be.Color;
                    }
                    else if (args.Name == "SizeCell")
                    {
                        args.NewValue = be.Size;
                    }
                    else
                    {
                        // Komi rows get no amount and no note, whatever their quantity.
                        if (be.MasterKubun == MasterType.Komi)
                        {
                            return;
                        }

                        if (args.Name == "UriagedakaCell")
                        {
                            // Opening-period memo rows show an amount only when IsGokeiKingaku is
                            // on, Description2 rows show none, and every other kind that reaches
                            // here gets GetKingakuText.
                            if (be.DataKubun == BEH6C00.DataKubunType.KisyuDescription)
                            {
                                if (this.ReportController.CurrentCondition.IsGokeiKingaku)
                                {
                                    args.NewValue = DataHelper.GetKingakuText(this.ReportController.CurrentCondition, be);
                                }
                            }
                            else if (be.DataKubun != BEH6C00.DataKubunType.Description2) // 相殺の場合は金額は無しにする。
                            {
                                args.NewValue = DataHelper.GetKingakuText(this.ReportController.CurrentCondition, be);
                            }
                        }
                        else if (args.Name == "BikoCell")
                        {
                            args.NewValue = be.Biko;
                        }
                    }
                }
            }
        }

        // 見出し部分のリサイズ時のイベントハンドラ
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // After the base handling, applies e.IncreasedWidth to the packed ColKotei pieces so
            // the head and body stay in step.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView view = this.PelrinixInquiryTable.ViewMain;

            // 可変長なので、「摘要（品名コード）」列は、記録しません
            if (e.ResizedTarget == ResizedTarget.Cell && e.TargetName == "ColKotei")
            {
                // A drag inside ColKotei changes the width of its last head cell, the product
                // label. The same amount is added to the body's last cell and to
                // Key2MeiCell_KOTEI, so the heading text keeps spanning all five pieces.
                TormetoColumn Headcolumn1 = view.HeadColumns[e.TargetName];
                // If the change would take the last cell below MinColumnWidth, the increase is
                // reduced so the cell ends at 5. For example, a 40-wide cell dragged by -38, with
                // MinColumnWidth 10, gets an increase of -35.
                if (Headcolumn1.Cells[Headcolumn1.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * ((Headcolumn1.Cells[Headcolumn1.Cells.Count - 1].TextWidth) - 5);
                }

                TormetoCell Headcell1 = Headcolumn1.Cells[Headcolumn1.Cells.Count - 1];
                Headcell1.TextWidth = Headcell1.TextWidth + e.IncreasedWidth;

                // 見出し増やしたら、明細部も増やす必要がある
                TormetoColumn Bodycolumn = view.BodyColumns[e.TargetName];
                TormetoCell Bodycell = Bodycolumn.Cells[Bodycolumn.Cells.Count - 1];
                Bodycell.TextWidth = Bodycell.TextWidth + e.IncreasedWidth;
                TormetoCell Bodycell2 = Bodycolumn.Cells["Key2MeiCell_KOTEI"];
                Bodycell2.TextWidth = Bodycell2.TextWidth + e.IncreasedWidth;
            }
            else if (e.ResizedTarget == ResizedTarget.Column)
            {
                // 見出し部は、可変長を意識した設定を行っている訳ではないので、個別に処理する
                // 部門選択分リサイズ
                this.AdjustColumnResize(
                    view.HeadColumns["ColKotei"], e);

                // A drag of the whole column also widens Key2MeiCell_KOTEI by the same amount. The
                // head, body and footer ColKotei columns are then passed to AdjustColumnResize and
                // AdjustColumnResizeForFoot with the same event.
                TormetoColumn Bodycolumn = view.BodyColumns["ColKotei"];
                TormetoCell Cell = Bodycolumn.Cells["Key2MeiCell_KOTEI"];
                Cell.TextWidth = Cell.TextWidth + e.IncreasedWidth;

                // 部門毎に固有のリサイズ処理
                AdjustColumnResize(Bodycolumn, e);

                // フッタ: コメント部分（品名コードから摘要まで）
                AdjustColumnResizeForFoot(view.FootColumns["ColKotei"], e);
            }
        }

        /// <summary>
        /// Applies saved widths from KomokuColumnList to all three column sets, then hides optional
        /// columns by giving them width 0. Items naming a whole column set the head, body and foot
        /// alike; the five ColKotei pieces set their head and body cells and add to kotei; the
        /// TreeView item sets the splitter position. The sum becomes the width of ColKotei in every
        /// set and of Key2MeiCell_KOTEI: widths 20, 60, 50, 20 and 150 give 300.
        /// </summary>
        protected override void SetColWidths()
        {
            float kotei = 0;

            foreach (KomokuItem item in ReportController.KomokuColumnList)
            {
                // 単品リサイズカラム
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // A name that matches a head column is handled here, and continue skips the
                    // name checks below.
                    PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;

                    // ビュー配置の初期化化時に、本体以外の調整をここで実施
                    PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    continue;
                }

                // 摘要（品名コード付き）部だけのリサイズカラム
                if (item.Name == "AllNyukinSumi")
                {
                    kotei += item.ColumnWidth;
                    // HeadColumns[0] and BodyColumns[0] are the ColKotei columns added first in
                    // InitializeView.
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["AllNyukinSumiCell"].TextWidth = item.ColumnWidth;

                    // 明細部を調整
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["AllNyukinSumiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "Uriagebi")
                {
                    kotei += item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["UriagebiCell"].TextWidth = item.ColumnWidth;

                    // 明細部を調整
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["UriagebiCell"].TextWidth = item.ColumnWidth;

                }
                else if (item.Name == "NyukinSumi")
                {
                    kotei += item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["NyukinSumiCell"].TextWidth = item.ColumnWidth;

                    // 明細部を調整
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["NyukinSumiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "DenpyoNo")
                {
                    kotei += item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["DenpyoNoCell"].TextWidth = item.ColumnWidth;

                    // 明細部を調整
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["DenpyoNoCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "SyohinMei")
                {
                    kotei += item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyohinMeiCell"].TextWidth = item.ColumnWidth;

                    // 明細部を調整
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["SyohinMeiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The stored width is a float and is truncated to int for the splitter.
                    PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            // 摘要（品名コード付き）部のカラム見出しなど（文字が無い部分）にリサイズを反映
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth
                = kotei;
            PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth
                = kotei;
            PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth
                = kotei;

            // 明細部
            PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = kotei;

            //-------------------
            // 部門不要時の調整
            //------------------
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // The tree pane is shown only when a Key1 grouping exists.
                PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                PelrinixInquiryTable.TreeViewVisible = true;
            }

            // Columns switched off in the condition are hidden with width 0 in the head, body and
            // foot together; PutColWidths skips zero widths, so their saved size is kept.
            if (this.ReportController.CurrentCondition.IsSeikyubi == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSeikyubi"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColSeikyubi"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColSeikyubi"].TextWidth = 0;
            }

            if (this.ReportController.CurrentCondition.IsBumon == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColBumonCode"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColBumonCode"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColBumonCode"].TextWidth = 0;
            }

            if (this.ReportController.CurrentCondition.IsTanto == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColTantousyaCode"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColTantousyaCode"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColTantousyaCode"].TextWidth = 0;
            }

            // IsIrisu hides both the pack-count and the case-count columns.
            if (this.ReportController.CurrentCondition.IsIrisu == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColIrisu"].TextWidth = 0;

                PelrinixInquiryTable.ViewMain.HeadColumns["ColHakosu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColHakosu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColHakosu"].TextWidth = 0;
            }

            if (this.ReportController.CurrentCondition.IsTani == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColTani"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColTani"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColTani"].TextWidth = 0;
            }

            if (this.ReportController.CurrentCondition.IsBiko == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColBiko"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColBiko"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColBiko"].TextWidth = 0;
            }

            if (this.ReportController.CurrentCondition.IsSyohinMei2 == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinMei2"].TextWidth = 0;
            }

            if (this.ReportController.CurrentCondition.IsKikaku == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColKikaku"].TextWidth = 0;
            }

            if (this.ReportController.CurrentCondition.IsColor == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColColor"].TextWidth = 0;
            }

            if (this.ReportController.CurrentCondition.IsSize == false)
            {
                PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.FootColumns["ColSize"].TextWidth = 0;
            }
        }

        // 画面を閉じる時など、KomokuItemへ現在の状態を格納して後で保存出来るようにします
        protected override void PutColWidths()
        {
            // Whole columns at width 0, which includes those hidden by the condition, keep the
            // width already stored in their item.
            foreach (KomokuItem item in ReportController.KomokuColumnList)
            {
                // 単品リサイズカラム
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                    continue;
                }
                // 摘要（品名コード付き）部だけのリサイズカラム
                if (item.Name == "AllNyukinSumi")
                {
                    // Sub-cell widths are read from HeadColumns[0] and saved even when they are
                    // zero, unlike whole columns.
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["AllNyukinSumiCell"].TextWidth;
                }
                else if (item.Name == "Uriagebi")
                {
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["UriagebiCell"].TextWidth;
                }
                else if (item.Name == "NyukinSumi")
                {
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["NyukinSumiCell"].TextWidth;
                }
                else if (item.Name == "DenpyoNo")
                {
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["DenpyoNoCell"].TextWidth;
                }
                else if (item.Name == "SyohinMei")
                {
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyohinMeiCell"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The tree width is saved from the splitter whether or not the tree is
                    // visible.
                    item.ColumnWidth = PelrinixInquiryTable.SplitterDistance ;
                }
            }
        }

        /// <summary>
        /// Runs when a retrieval finishes; a result for any document other than the current one is
        /// dropped.
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            if (viewDocument != this.ViewDocument) return;

            ViewDocument reportResult = viewDocument as ViewDocument;

            // 実処理後の後始末
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = reportResult.Canceled ? "" : "";

            // 中断した場合は、何もせずに終る。
            if (reportResult.Canceled) { return; }

            // 該当データ無し
            if (reportResult.ReportResult.Count == 0)
            {
                // An empty result shows a message titled with the controller's caption and returns
                // focus to the date range without touching the grid.
                TormetoMessageBox.ShowInformation(this,
                                              "対象データがありません。",
                                              this.ReportController.Caption);

                RangeDate.Focus();
                return;
            }
            
            // Only a result that is neither cancelled nor empty reaches UpdateViewData.
            UpdateViewData();
        }

        /// <summary>
        /// After the base handling, if obj is this report's BusinessEntityResult of a BEH6C00 list,
        /// it is also shown through ShowBusinessError; any other object is left to the base alone.
        /// </summary>
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);

            TORMETO.BaseFramework.BusinessEntityResult<System.Collections.Generic.List<TORMETO.Pelrinix.BusinessEntity.BEH6C00>> reportResult =
                obj as TORMETO.BaseFramework.BusinessEntityResult<System.Collections.Generic.List<TORMETO.Pelrinix.BusinessEntity.BEH6C00>>;
            if (reportResult == null) { return; }

            ShowBusinessError(reportResult);
        }

        // ページ設定。呼出しは、ボタンと、[F3]キーによる方法より。

        protected override void OnOutputSettings()
        {
            // The condition is cloned before base.OnOutputSettings, so that changes made during it
            // can be found afterwards with Equals.
            BEH6C00Condition currentCondition = this.ReportController.CurrentCondition.Clone() as BEH6C00Condition;

            base.OnOutputSettings();

            BEH6C00Condition newCondition = this.ReportController.CurrentCondition;

            // When the condition comes back equal, nothing is redrawn or refocused.
            if (currentCondition.Equals(newCondition) == false)
            {
                // 摘要簡素化の区分が変われば、【摘要簡素化】と明細部のレイアウトを変更
                if (currentCondition.IsScd != this.ReportController.CurrentCondition.IsScd)
                {
                    // The product and tax-label text depends on IsScd, so the grid and footer are
                    // redrawn from the data already loaded, without a new retrieval.
                    this.PelrinixInquiryTable.ViewMain.UpdateView();
                    UpdateFooter();
                }

                // 再表示時にはデータビューのフォーカスに来るようにする。
                PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        /// <summary>
        /// Opens the H4100 client for the entity at the given display row, passing its HeaderId;
        /// GetZoomEnabled limits which rows can get here.
        /// </summary>
        protected override  void ExecuteZoom(int row)
        {
            base.ExecuteZoom(row);

            // ここから下は、この帳票に固有な処理
            BEH6C00 be = this.ViewDocument.DisplayEntity[row];

            this.ReportController.CallLaunchClient("H4100", be.HeaderId, true );
        }

        /// <summary>
        /// The top of the selected area (SelectedArea.Y) is used as the DisplayEntity index. Only
        /// detail, memo, tax and Description2 rows allow zoom, so headings and totals do not.
        /// </summary>
        protected override bool GetZoomEnabled()
        {
            // 親処理(この関数の呼び元)のGetZoomEnabledを実行し、
            // trueならば返値で、falseならば追加処理の続行。
            if (base.GetZoomEnabled() == false) return false;

            // ズームを有効にしたい行データの区分は絞り込んで指定する
            Rectangle rect = this.PelrinixInquiryTable.ViewMain.SelectedArea;
            // ズームで呼べる客先は、売上のみ。
            int index = rect.Y;
            switch (this.ViewDocument.DisplayEntity[index].DataKubun)
            {
                case BEH6C00.DataKubunType.DataBody: // 明細行
                case BEH6C00.DataKubunType.KisyuDescription: // 摘要欄
                case BEH6C00.DataKubunType.Description: // 消費税欄
                case BEH6C00.DataKubunType.Description2: //相殺
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Starts from the base's space-padded display strings and, for each non-empty one, puts in
        /// raw values for dates, quantities, prices and amounts; empty entries stay empty. index
        /// walks result in step with targetCellNames, so both lists must be in the same order.
        /// </summary>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            List<string> result = base.GetRowCopyData(rowIndex, targetCellNames);

            BEH6C00 be = new BEH6C00();
            be = this.ViewDocument.DisplayEntity[rowIndex];

            int index = 0;
            foreach (string name in targetCellNames)
            {
                // 親メソッドで固有項目が省かれずに入りきるだけ格納された"固定長文字列"が返される（スペース詰め）ので
                // 空白か置換を行う
                if (PelrinixStringTool.IsNullOrEmpty(result[index]) == false)
                {
                    // 必要に応じて格納するデータを差し替える
                    switch (name)
                    {
                        case "UriagebiCell":
                            // The sales date is replaced only on DataBody rows; other rows keep
                            // the base text.
                            if (be.DataKubun != BEH6C00.DataKubunType.DataBody) { break; }
                            result[index] = be.Uriagebi.ToString("yyyy/MM/dd"); //闇雲に固定長表示の後方転置するより、表示粒度丸め込みを使用せずベタ書きがベター 52377
                            break;
                        case "SeikyubiCell":
                            // The billing date is replaced on every row kind whose base text is
                            // non-empty.
                            result[index] = be.Seikyubi.ToString("yyyy/MM/dd"); //闇雲に固定長表示の後方転置するより、表示粒度丸め込みを使用せずベタ書きがベター 52377
                            break;
                        case "IrisuCell":
                            // Counts, quantities and prices go through ClTool.GetCopyValueString
                            // with the row's own digit count.
                            result[index] = ClTool.GetCopyValueString(be.Irisu, be.IrisuKeta);
                            break;
                        case "HakosuCell":
                            result[index] = ClTool.GetCopyValueString(be.Hakosu, be.HakosuKeta);
                            break;
                        case "SuryoCell":
                            // The quantity is replaced only for the Syohin, Jyutyu and Komi
                            // masters; other rows keep the base text.
                            if (be.MasterKubun != MasterType.Syohin &&
                                be.MasterKubun != MasterType.Jyutyu &&
                                be.MasterKubun != MasterType.Komi)
                            {
                                break;
                            }
                            result[index] = ClTool.GetCopyValueString(be.Suryo, be.SuryoKeta);
                            break;
                        case "TankaCell":
                            result[index] = ClTool.GetCopyValueString(be.Tanka, be.TankaKeta);
                            break;
                        case "UriagedakaCell":
                            // デフォの置換ルールだと、コード型の値が"123-"(String)の様になるので置き換え
                            result[index] = ClTool.GetCopyValueString(DataHelper.GetKingaku(this.ReportController.CurrentCondition, be), Digit.Nondisplaying) + DataHelper.GetKingakuSuffix(be);
                            break;
                    }
                }
                index++;
            }

            return result;
        }
    }
}
