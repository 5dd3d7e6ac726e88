/*
 * Builds a report grid and its tree of headings, and fills the grid cell by cell from report rows.
 * The constructor creates the ReportController and sends both RangeDate change events to one
 * handler. InitializeView builds matching head, body and foot columns, with one composite column,
 * ColKotei, that holds five sub-cells placed side by side using widths from KomokuColumnList. The
 * date range moves between RangeDate and CurrentCondition through InitializeFormItemValues and
 * RetrieveFormItemValues. When a run finishes, ViewCompleted calls UpdateViewData, which filters
 * ReportResult into DisplayEntity and sets the row count; the grid then pulls each value through
 * ViewMain_DemandCellData. Whether CurrentCondition.Key1 is KomokuID.None decides whether the
 * heading tree is used and whether the footer has one row or two.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S6C00
{
    /// <summary>Form is a target client.</summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region プロパティ
        /// <summary>This controller is a controller of this client.</summary>
        internal ViewDocument ViewDocument
        {
            // Casts whatever the base class holds, so a document of another type throws
            // InvalidCastException; when the base value is null, the cast gives null, which the
            // null checks in UpdateFooter, UpdateViewData and ViewMain_DemandCellData rely on.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>This controller is a controller of this client.</summary>
        internal ReportController ReportController
        {
            // The setter stores the controller in the base property, so this typed view and
            // base-class code share one controller instance.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        #endregion

        #region 初期化処理

        /// <summary>
        /// クライアント初期化処理を実行します。
        /// </summary>
        public MainForm()
        {
            // The designer code must run first, because RangeDate is created there and its events
            // are subscribed a few lines below.
            InitializeComponent();
            // The designer code shown never assigns components, so it is still null here; a
            // Container is created so the controller gets a non-null container, which
            // Dispose(bool) disposes along with the form.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            // The controller is created only after components exists, because the container is
            // passed to it.
            ReportController = new ReportController(this, components);

            // DateChangedFromイベント、DateChangedToイベントで共通処理を呼び出す
            RangeDate.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
            RangeDate.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
        }

        /// <summary>
        /// ビューを初期化します。
        /// </summary>
        protected override void InitializeView()
        {
            // The base view is set up first, and then columns are added to
            // PelrinixInquiryTable.ViewMain.
            base.InitializeView();

            // 列幅を取得
            float AllShiharaiSumiWidth = 0;
            float ShirebiWidth = 0;
            float DenpyoNoWidth = 0;
            float ShiharaiSumiWidth = 0;
            float SyohinMeiWidth = 0;
            // Each width is taken from the KomokuColumnList item whose Name matches. A missing
            // name leaves that width at 0, a repeated name keeps the width of the last match, and
            // items with other names are ignored here.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "AllShiharaiSumi")
                    AllShiharaiSumiWidth = item.ColumnWidth;
                else if (item.Name == "Shirebi")
                    ShirebiWidth = item.ColumnWidth;
                else if (item.Name == "DenpyoNo")
                    DenpyoNoWidth = item.ColumnWidth;
                else if (item.Name == "ShiharaiSumi")
                    ShiharaiSumiWidth = item.ColumnWidth;
                else if (item.Name == "SyohinMei")
                    SyohinMeiWidth = item.ColumnWidth;
            }

            // 列ヘッダ
            var colKotei = new TormetoColumn("ColKotei");
            // The five header sub-cells go left to right, and each one's X offset is the sum of
            // the widths before it. Note the order is AllShiharaiSumi, Shirebi, DenpyoNo,
            // ShiharaiSumi, SyohinMei. With widths 20, 70, 60, 20 and 150, the offsets are 0, 20,
            // 90, 150 and 170.
            var cell = this.CreateCellFixText("AllShiharaiSumiCell", "済");
            cell.TextWidth = AllShiharaiSumiWidth;
            cell.TextLocation = new PointF(0, 0);
            colKotei.Cells.Add(cell);
            cell = this.CreateCellFixText("ShirebiCell", "仕入日");
            cell.TextWidth = ShirebiWidth;
            cell.TextLocation = new PointF(AllShiharaiSumiWidth, 0);
            colKotei.Cells.Add(cell);
            cell = this.CreateCellFixText("DenpyoNoCell", "伝票No");
            cell.TextWidth = DenpyoNoWidth;
            cell.TextLocation = new PointF(AllShiharaiSumiWidth + ShirebiWidth, 0);
            colKotei.Cells.Add(cell);
            cell = this.CreateCellFixText("ShiharaiSumiCell", "済");
            cell.TextWidth = ShiharaiSumiWidth;
            // ShiharaiSumi comes after DenpyoNo, so its offset adds DenpyoNoWidth even though the
            // variables are declared in another order.
            cell.TextLocation = new PointF(AllShiharaiSumiWidth + ShirebiWidth + DenpyoNoWidth, 0);
            colKotei.Cells.Add(cell);
            cell = this.CreateCellFixText("SyohinMeiCell", "商品");
            cell.TextWidth = SyohinMeiWidth;
            // SyohinMei starts after all four earlier sub-cells; the terms are added in a
            // different order, but the total is the same.
            cell.TextLocation = new PointF(AllShiharaiSumiWidth + ShirebiWidth + ShiharaiSumiWidth + DenpyoNoWidth, 0);
            colKotei.Cells.Add(cell);

            // ColKotei must stay the first head and body column, because SetColWidths and
            // PutColWidths reach its sub-cells through HeadColumns[0] and BodyColumns[0].
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colKotei);
            
            var colSeisanbi = new TormetoColumn("ColSeisanbi");
            cell = this.CreateCellFixText("SeisanbiCell", "精算日");
            colSeisanbi.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colSeisanbi);

            var colBumonCode = new TormetoColumn("ColBumonCode");
            cell = this.CreateCellFixText("BumonCodeCell", "部門");
            colBumonCode.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colBumonCode);

            var colTantousyaCode = new TormetoColumn("ColTantousyaCode");
            cell = this.CreateCellFixText("TantousyaCodeCell", "担当");
            colTantousyaCode.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colTantousyaCode);

            var colIrisu = new TormetoColumn("ColIrisu");
            // The header texts for Irisu, Hakosu, Tani, SyohinMei2, Kikaku, Color and Size come
            // from SysInfo names, so those labels follow system settings; the other headers use
            // fixed text.
            cell = this.CreateCellFixText("IrisuCell", this.ReportController.SysInfo.IrisuMei);
            colIrisu.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colIrisu);

            var colHakosu = new TormetoColumn("ColHakosu");
            cell = this.CreateCellFixText("HakosuCell", this.ReportController.SysInfo.HakosuMei);
            colHakosu.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colHakosu);

            var colSuryo = new TormetoColumn("ColSuryo");
            cell = this.CreateCellFixText("SuryoCell", "数量");
            colSuryo.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colSuryo);

            var colTani = new TormetoColumn("ColTani");
            cell = this.CreateCellFixText("TaniCell", this.ReportController.SysInfo.TaniMei);
            colTani.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colTani);

            var colTanka = new TormetoColumn("ColTanka");
            cell = this.CreateCellFixText("TankaCell", "単価");
            colTanka.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colTanka);

            var colKingaku = new TormetoColumn("ColKingaku");
            cell = this.CreateCellFixText("KingakuCell", "金額");
            colKingaku.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colKingaku);

            var colBiko = new TormetoColumn("ColBiko");
            cell = this.CreateCellFixText("BikoCell", "備考");
            colBiko.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colBiko);

            var colSyohinMei2 = new TormetoColumn("ColSyohinMei2");
            cell = this.CreateCellFixText("SyohinMei2Cell", this.ReportController.SysInfo.SyohinMei2Mei);
            colSyohinMei2.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colSyohinMei2);

            var colKikaku = new TormetoColumn("ColKikaku");
            cell = this.CreateCellFixText("KikakuCell", this.ReportController.SysInfo.KikakuMei);
            colKikaku.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colKikaku);

            var colColor = new TormetoColumn("ColColor");           
            cell = this.CreateCellFixText("ColorCell", this.ReportController.SysInfo.ColorMei);
            colColor.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colColor);

            var colSize = new TormetoColumn("ColSize");           
            cell = this.CreateCellFixText("SizeCell", this.ReportController.SysInfo.SizeMei);
            colSize.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(colSize);

            // User resizing is applied to the whole head collection once every head column has
            // been added.
            SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            // データ
            colKotei = new TormetoColumn("ColKotei");
            // 項目２
            cell = CreateCellText("Key2MeiCell_KOTEI");
            // Key2MeiCell_KOTEI starts at 0,0 and spans the total width of all five sub-cells, so
            // it overlaps them. ViewMain_DemandCellData fills it only on heading rows, where the
            // sub-cells have no borders, so the heading text reads across the whole column. With
            // the widths above, it is 320 wide.
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = AllShiharaiSumiWidth + ShirebiWidth + ShiharaiSumiWidth + DenpyoNoWidth + SyohinMeiWidth;
            colKotei.Cells.Add(cell);
            // 済
            cell = CreateCellText("AllShiharaiSumiCell", StringAlignment.Center);
            // The two check-mark sub-cells are centred; the date and slip number sub-cells are
            // right-aligned.
            cell.TextWidth = AllShiharaiSumiWidth;
            cell.TextLocation = new PointF(0, 0);
            colKotei.Cells.Add(cell);
            // 仕入日
            cell = CreateCellText("ShirebiCell", StringAlignment.Far);
            cell.TextWidth = ShirebiWidth;
            cell.TextLocation = new PointF(AllShiharaiSumiWidth, 0);
            colKotei.Cells.Add(cell);
            // 伝票No
            cell = CreateCellText("DenpyoNoCell", StringAlignment.Far);
            cell.TextWidth = DenpyoNoWidth;
            cell.TextLocation = new PointF(AllShiharaiSumiWidth + ShirebiWidth, 0);
            colKotei.Cells.Add(cell);
            // 済
            cell = CreateCellText("ShiharaiSumiCell", StringAlignment.Center);
            cell.TextWidth = ShiharaiSumiWidth;
            cell.TextLocation = new PointF(AllShiharaiSumiWidth + ShirebiWidth + DenpyoNoWidth, 0);
            colKotei.Cells.Add(cell);
            // 商品
            cell = CreateCellText("SyohinMeiCell");
            cell.TextWidth = SyohinMeiWidth;
            cell.TextLocation = new PointF(AllShiharaiSumiWidth + ShirebiWidth + ShiharaiSumiWidth + DenpyoNoWidth, 0);
            colKotei.Cells.Add(cell);

            // Body columns use the same names as the head columns, so SetColWidths can index head,
            // body and foot by one ColumnName. Key2MeiCell_KOTEI is added first, so the last body
            // cell of ColKotei is SyohinMeiCell.
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colKotei);
            
            colSeisanbi = new TormetoColumn("ColSeisanbi");
            // Date and numeric body cells use StringAlignment.Far; code, name and text cells use
            // the default alignment.
            cell = CreateCellText("SeisanbiCell", StringAlignment.Far);
            colSeisanbi.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colSeisanbi);

            colBumonCode = new TormetoColumn("ColBumonCode");
            cell = CreateCellText("BumonCodeCell");
            colBumonCode.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colBumonCode);

            colTantousyaCode = new TormetoColumn("ColTantousyaCode");
            cell = CreateCellText("TantousyaCodeCell");
            colTantousyaCode.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colTantousyaCode);

            colIrisu = new TormetoColumn("ColIrisu");
            cell = CreateCellText("IrisuCell", StringAlignment.Far);
            colIrisu.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colIrisu);

            colHakosu = new TormetoColumn("ColHakosu");
            cell = CreateCellText("HakosuCell", StringAlignment.Far);
            colHakosu.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colHakosu);

            colSuryo = new TormetoColumn("ColSuryo");
            cell = CreateCellText("SuryoCell", StringAlignment.Far);
            colSuryo.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colSuryo);

            colTani = new TormetoColumn("ColTani");
            cell = CreateCellText("TaniCell");
            colTani.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colTani);

            colTanka = new TormetoColumn("ColTanka");
            cell = CreateCellText("TankaCell", StringAlignment.Far);
            colTanka.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colTanka);

            colKingaku = new TormetoColumn("ColKingaku");
            cell = CreateCellText("KingakuCell", StringAlignment.Far);
            colKingaku.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colKingaku);

            colBiko = new TormetoColumn("ColBiko");
            cell = CreateCellText("BikoCell");
            colBiko.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colBiko);

            colSyohinMei2 = new TormetoColumn("ColSyohinMei2");
            cell = CreateCellText("SyohinMei2Cell");
            colSyohinMei2.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colSyohinMei2);

            colKikaku = new TormetoColumn("ColKikaku");
            cell = CreateCellText("KikakuCell");
            colKikaku.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colKikaku);

            colColor = new TormetoColumn("ColColor");
            cell = CreateCellText("ColorCell");
            colColor.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colColor);

            colSize = new TormetoColumn("ColSize");
            cell = CreateCellText("SizeCell");
            colSize.Cells.Add(cell);            
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(colSize);

            // Resizing is enabled only after the body collection is complete, in the same way as
            // for the head.
            SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

            // フッタ
            colKotei = new TormetoColumn("ColKotei");
            // The footer's ColKotei holds the row titles, drawn in the report title colours. It
            // has two stacked cells one unit high, and the second is at Y 1.
            // InitializeFormItemValues sets their texts.
            colKotei.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
            cell = CreateCellFixText("KoteiCell1", "");
            cell.TextHeight = 1;
            colKotei.Cells.Add(cell);
            cell = CreateCellFixText("KoteiCell2", "");
            // Placed at Y 1 so it forms the second footer row, which holds a value only when a
            // heading key is in use and FootTextHeight is 2.
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            colKotei.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colKotei);

            colSeisanbi = new TormetoColumn("ColSeisanbi");
            // Every other footer column gets one cell per footer row through AddTextFootCell. Of
            // these, only KingakuCell1 and KingakuCell2 are ever given values, in
            // UpdateFootCellValue.
            AddTextFootCell(colSeisanbi, "SeisanbiCell1", "SeisanbiCell2", StringAlignment.Near);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colSeisanbi);

            colBumonCode = new TormetoColumn("ColBumonCode");
            AddTextFootCell(colBumonCode, "BumonCodeCell1", "BumonCodeCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colBumonCode);

            colTantousyaCode = new TormetoColumn("ColTantousyaCode");
            AddTextFootCell(colTantousyaCode, "TantousyaCodeCell1", "TantousyaCodeCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colTantousyaCode);

            colIrisu = new TormetoColumn("ColIrisu");
            AddTextFootCell(colIrisu, "IrisuCell1", "IrisuCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colIrisu);

            colHakosu = new TormetoColumn("ColHakosu");
            AddTextFootCell(colHakosu, "HakosuCell1", "HakosuCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colHakosu);

            colSuryo = new TormetoColumn("ColSuryo");
            AddTextFootCell(colSuryo, "SuryoCell1", "SuryoCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colSuryo);

            colTani = new TormetoColumn("ColTani");
            AddTextFootCell(colTani, "TaniCell1", "TaniCell2", StringAlignment.Near);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colTani);

            colTanka = new TormetoColumn("ColTanka");
            AddTextFootCell(colTanka, "TankaCell1", "TankaCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colTanka);

            colKingaku = new TormetoColumn("ColKingaku");
            AddTextFootCell(colKingaku, "KingakuCell1", "KingakuCell2", StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colKingaku);

            colBiko = new TormetoColumn("ColBiko");
            AddTextFootCell(colBiko, "BikoCell1", "BikoCell2", StringAlignment.Near);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colBiko);

            colSyohinMei2 = new TormetoColumn("ColSyohinMei2");
            AddTextFootCell(colSyohinMei2, "SyohinMei2Cell1", "SyohinMei2Cell2", StringAlignment.Near);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colSyohinMei2);

            colKikaku = new TormetoColumn("ColKikaku");
            AddTextFootCell(colKikaku, "KikakuCell1", "KikakuCell2", StringAlignment.Near);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colKikaku);

            colColor = new TormetoColumn("ColColor");
            AddTextFootCell(colColor, "ColorCell1", "ColorCell2", StringAlignment.Near);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colColor);

            colSize = new TormetoColumn("ColSize");
            AddTextFootCell(colSize, "SizeCell1", "SizeCell2", StringAlignment.Near);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(colSize);

            // Resizing is enabled for the footer too, so all three collections take part in column
            // resizing.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// フッタセルを追加するメソッドです。
        /// </summary>
        /// <param name="column">フッタセルを追加する対象列</param>
        /// <param name="cell1Name">フッタセル1行目の名前</param>
        /// <param name="cell2Name">フッタセル2行目の名前</param>
        /// <param name="alignment">フッタセルに表示される文字の配置</param>
        private void AddTextFootCell(TormetoColumn column, string cell1Name, string cell2Name, StringAlignment alignment)
        {
            // Adds two stacked one-unit cells, the first at the default location and the second at
            // Y 1. The names given here are the keys SetFootCellValue uses later.
            var cell = CreateCellText(cell1Name, alignment);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
            cell = CreateCellText(cell2Name, alignment);
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
        }

        /// <summary>
        /// 行数を初期化します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // The base row count is set first; the heading tree is built only when a heading key
            // is selected.
            base.UpdateRowCount();

            //見出し科目の場合のみツリーを設定
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                string headingName = string.Empty;
                // Only KmkSumBalance rows are used, grouped by Key1Code, so each heading code
                // gives one tree node. Codes that are already keys in the tree are skipped, so
                // calling this again adds no duplicates.
                foreach (var grouping in this.ViewDocument.ReportResult.Where(be => be.DataKubun == BES6C00.DataKubunType.KmkSumBalance).GroupBy(be => be.Key1Code))
                {
                    //未登録の場合のみツリーに追加
                    if (PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(grouping.Key) == false)
                    {
                        string headingCode = grouping.Key;
                        // The heading's names are taken from the first row of its group; later
                        // rows in the group are not checked.
                        string key1Mei1 = grouping.First().Key1Mei1;
                        string key1Mei2 = grouping.First().Key1Mei2;

                        // 部門グループコード
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.BumonGrp)
                        {
                            // Department group headings are formatted with BumonKeta; every other
                            // heading key goes through EditCode with both names.
                            headingName = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, headingCode, key1Mei1);
                        }
                        else
                        {
                            headingName = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1,
                                this.ReportController.SysInfo, headingCode, key1Mei1, key1Mei2);
                        }
                        // The node is keyed by the code, and its Tag also holds the code.
                        // UpdateViewData casts Tag to string and uses it to filter DisplayEntity.
                        TreeNode myNode = this.PelrinixInquiryTable.TreeView.Nodes.Add(grouping.Key, headingName);
                        myNode.Tag = grouping.Key;
                    }
                }

                if (this.PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                {
                    // Selecting the first node gives TreeViewSelectedNode a value before
                    // UpdateViewData reads its Tag. If no KmkSumBalance rows exist, no node is
                    // added and nothing is selected.
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// フッタを更新します。
        /// </summary>
        private void UpdateFooter()
        {
            // With no document there are no totals to show, and both footer cells keep their old
            // values.
            if (this.ViewDocument == null)
            {
                return;
            }

            // 合計・持越ビューデータを探す
            BES6C00 sumBE = this.ViewDocument.ReportResult.Find(entity => entity.DataKubun == BES6C00.DataKubunType.SumBalance);

            // The period total (SumBalance) is searched in ReportResult, because UpdateViewData
            // removes SumBalance rows from DisplayEntity when a heading is in use. The heading
            // total is searched in DisplayEntity, so it belongs to the selected node. With a
            // heading, the heading total goes to row 0 and the period total to row 1; without one,
            // the period total goes to row 0.
            int rowIndex = 0;
            //見出し計持越は見出し科目単位でデータを作成する。
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {
                BES6C00 kmkSumBalanceBE = this.ViewDocument.DisplayEntity.Find(entity => entity.DataKubun == BES6C00.DataKubunType.KmkSumBalance);
                // The post-increment writes row 0 and leaves rowIndex at 1 for the period total.
                UpdateFootCellValue(kmkSumBalanceBE, rowIndex++);
            }
            UpdateFootCellValue(sumBE, rowIndex);
        }

        /// <summary>
        /// フッタの値を更新する
        /// </summary>
        /// <param name="target"></param>
        /// <param name="row"></param>
        private void UpdateFootCellValue(BES6C00 target, int row)
        {
            // Find returns null when no row matches, and then the footer cell is not written.
            if (target == null)
            {
                return;
            }
            // Uses the same amount text as the body's KingakuCell, so footer and body totals are
            // formatted alike.
            string kingakuText = DataHelper.GetKingakuText(this.ReportController.CurrentCondition, target);
            // Only two footer rows exist, so a row index other than 0 or 1 is ignored.
            switch (row)
            {
                case 0:
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KingakuCell1", kingakuText);
                    break;
                case 1:
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("KingakuCell2", kingakuText);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 画面処理
        /// <summary>
        /// ビューデータで画面の表示を更新します。
        /// </summary>
        private void UpdateViewData()
        {
            // ビューが初期化された様子が見えないように
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            // Rows are cleared and the count is set to 0 before DisplayEntity is replaced, so the
            // view has no row to request while the list changes.
            PelrinixInquiryTable.ViewMain.Rows.Clear();

            // With no document, the view stays empty and the footer is not touched.
            if (this.ViewDocument == null)
            {
                return;
            }

            //見出し科目がないなら全表示
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // Without a heading, DisplayEntity is the same list object as ReportResult, not a
                // copy.
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult;
            }
            //見出し科目があるなら見出し科目ごとに表示
            else
            {
                // With a heading, only rows whose Key1Code equals the selected node's Tag are
                // kept, minus the SumBalance row, whose total comes into the footer from
                // ReportResult. TreeViewSelectedNode must already be set, as UpdateRowCount does.
                // ToList makes a new list each time.
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.Where(be =>
                    (be.Key1Code == (string)this.TreeViewSelectedNode.Tag)
                    && be.DataKubun != BES6C00.DataKubunType.SumBalance)
                    .ToList();
            }

            // An empty list leaves DataRowCount at 0, and the record count text is not changed.
            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                // 繰越行・合計行があるのでDataRowCountはBodyColumnsの項目数より１行少ない
                PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;
                // Only Data rows are counted. With 10 rows, 6 of them Data, DataRowCount is 9 and
                // the text reads 6件.
                this.RecordCount.Text = string.Format("{0}件",
                    this.ViewDocument.DisplayEntity.Count(entity => entity.DataKubun == BES6C00.DataKubunType.Data));
                // The status bar is updated at once so the new count shows before the grid is
                // redrawn.
                this.StatusBar.Update();
            }

            // The grid is scrolled back to the top and redrawn before the footer is updated, so a
            // newly chosen heading starts at its first row.
            PelrinixInquiryTable.ViewMain.TabStop = true;
            PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Start);
            PelrinixInquiryTable.ViewMain.UpdateView();
            this.UpdateFooter();

            // Focus goes to the grid when there is no heading, or to the tree so the user can move
            // between headings.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                PelrinixInquiryTable.ViewMain.Focus();
            }
            else
            {
                this.PelrinixInquiryTable.TreeView.Select();
            }
        }
        #endregion

        #region 入出力制御
        /// <summary>
        /// 画面項目にビジネスエンティティの値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Copies calendar style, first focus item and the From and To dates from the
            // controller into RangeDate; RetrieveFormItemValues copies the dates back.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            string controlTitle = string.Empty;
            string footTitle1 = string.Empty;
            string footTitle2 = string.Empty;
            float footHeight = 0;

            //見出し科目がないなら期間合計の一行
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // With no heading, the tree has no title and the footer has one row, the period
                // total.
                PelrinixInquiryTable.TreeViewTitle = string.Empty;
                footTitle1 = "期 間  合 計";
                footHeight = 1;
            }
            //見出し科目があるなら計と期間の分の行
            else
            {
                // With a heading, the tree is titled with the key's name and the footer has two
                // rows: the heading total, labelled with the key plus 計, then the period total.
                // FootTextHeight must agree with the row indexes UpdateFooter writes.
                PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
                footTitle1 = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true)
                    + "計";
                footTitle2 = "期 間  合 計";
                footHeight = 2;
            }
            // The footer height, 1 or 2, is set before the titles, so the second title row exists
            // only when it is needed.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = footHeight;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiCell1"].CellStyle.FixText = footTitle1;
            // In the one-row case KoteiCell2 is set to the empty string.
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiCell2"].CellStyle.FixText = footTitle2;
        }

        /// <summary>
        /// 画面項目からビジネスエンティティに値を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // RangeDate is completed and exchanged before its dates are read, and the read values
            // are copied into CurrentCondition.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        /// <summary>
        /// 見出し科目選択変更イベントの実装
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="args">イベントデータ</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each change of selected heading re-filters DisplayEntity and redraws grid and
            // footer.
            this.UpdateViewData();
        }

        /// <summary>
        /// セルデータ要求イベントの実装
        /// </summary>
        /// <param name="sender">イベントハンドラ</param>
        /// <param name="args">イベントデータ</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The grid asks for one cell at a time by row index and cell name; with no document or
            // no display list, the cell stays empty.
            if (this.ViewDocument == null || this.ViewDocument.DisplayEntity == null)
            {
                return;
            }

            // データソースの行数以上が要求されたときは何もしない。
            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count)
            {
                return;
            }

            // The requested row's entity decides both the value and, for ColKotei sub-cells, the
            // border style.
            BES6C00 entity = this.ViewDocument.DisplayEntity[args.RowIndex];

            // A fresh row cell is made for each request, but only the five ColKotei sub-cells
            // assign it to args.RowCell, so only they override the column's style.
            var cell = new TormetoRowCell(args.Name);

            // For the ColKotei sub-cells, heading rows (ShiharaisakiHead, EigyousyoHead) get no
            // border, so the spanning Key2MeiCell_KOTEI text shows through; all other rows get
            // bottom and side borders.
            if (args.Name == "AllShiharaiSumiCell")
            {
                args.RowCell = cell;
                if (entity.DataKubun == BES6C00.DataKubunType.ShiharaisakiHead
                    || entity.DataKubun == BES6C00.DataKubunType.EigyousyoHead)
                {
                    // 見出し行は罫線を表示しない
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.No;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.EachSide;
                    // This mark is shown per slip: only on a slip's top Data row, and only when
                    // IsShiharaiZumiAll is set. ShiharaiSumiCell below checks the flag on each row
                    // instead.
                    if (entity.DataKubun == BES6C00.DataKubunType.Data && entity.IsTopRowInDenpyo
                        && entity.IsShiharaiZumiAll)
                    {
                        args.NewValue = "済";
                    }
                }
            }
            else if (args.Name == "ShirebiCell")
            {
                args.RowCell = cell;
                if (entity.DataKubun == BES6C00.DataKubunType.ShiharaisakiHead
                    || entity.DataKubun == BES6C00.DataKubunType.EigyousyoHead)
                {
                    // 見出し行は罫線を表示しない
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.No;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.EachSide;
                    // The purchase date is shown only on a slip's top Data row, and only when it
                    // is set; it is formatted with the Nengo setting.
                    if (entity.DataKubun == BES6C00.DataKubunType.Data && entity.IsTopRowInDenpyo
                        && entity.Shirebi != IntDate.None)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo,
                            1, (int)entity.Shirebi);
                    }
                }
            }
            else if (args.Name == "ShiharaiSumiCell")
            {
                args.RowCell = cell;
                if (entity.DataKubun == BES6C00.DataKubunType.ShiharaisakiHead
                    || entity.DataKubun == BES6C00.DataKubunType.EigyousyoHead)
                {
                    // 見出し行は罫線を表示しない
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.No;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.EachSide;
                    // Unlike the slip-level mark, this one is shown on every Data row whose
                    // ShiharaiSumiFlag is On, with no top-row check.
                    if (entity.DataKubun == BES6C00.DataKubunType.Data
                        && entity.ShiharaiSumiFlag == OnOffType.On)
                    {
                        args.NewValue = "済";
                    }
                }
            }
            else if (args.Name == "DenpyoNoCell")
            {
                args.RowCell = cell;
                if (entity.DataKubun == BES6C00.DataKubunType.ShiharaisakiHead
                    || entity.DataKubun == BES6C00.DataKubunType.EigyousyoHead)
                {
                    // 見出し行は罫線を表示しない
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.No;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.EachSide;
                    // A slip number of 0 leaves the cell blank.
                    if (entity.DataKubun == BES6C00.DataKubunType.Data && entity.IsTopRowInDenpyo
                        && entity.DenpyoNo != 0)
                    {
                        args.NewValue = entity.DenpyoNo;
                    }
                }
            }
            else if (args.Name == "SyohinMeiCell")
            {
                args.RowCell = cell;
                if (entity.DataKubun == BES6C00.DataKubunType.ShiharaisakiHead
                    || entity.DataKubun == BES6C00.DataKubunType.EigyousyoHead)
                {
                    // 見出し行は罫線を表示しない
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.No;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Bottom | TORMETO.Controls.CellBorderSide.EachSide;
                    // SyohinMeiCell content depends on the row kind. Kinds not listed in this
                    // switch leave it empty but still get the normal border.
                    switch (entity.DataKubun)
                    {
                        case BES6C00.DataKubunType.Data:
                            // IsScd switches between code plus name and name only.
                            // OnOutputSettings redraws the grid when this flag changes.
                            if (this.ReportController.CurrentCondition.IsScd)
                            {
                                args.NewValue = KomokuEdit.EditCode(KomokuID.Syohin, this.ReportController.SysInfo,
                                    entity.SyohinCode, entity.SyohinMei);
                            }
                            else
                            {
                                args.NewValue = entity.SyohinMei;
                            }
                            break;
                        case BES6C00.DataKubunType.Shohizei:
                            //scd対応　インデントをSyohinKetaで変更する
                            if (this.ReportController.CurrentCondition.IsScd)
                            {
                                // With IsScd, the text is indented by SyohinKeta plus 2 spaces;
                                // for example, a SyohinKeta of 6 puts 8 spaces before 消費税等.
                                args.NewValue = new string(' ', this.ReportController.SysInfo.SyohinKeta + 2) + "消費税等";
                            }
                            else
                            {
                                args.NewValue = "消費税等";
                            }
                            break;
                        case BES6C00.DataKubunType.Tekiyo:
                            // Tekiyo rows show text only when the Tekiyo value is not null or
                            // empty.
                            if (!PelrinixStringTool.IsNullOrEmpty(entity.Tekiyo))
                            {
                                args.NewValue = "摘要：" + entity.Tekiyo;
                            }
                            break;
                        case BES6C00.DataKubunType.NyukasakiGou:
                            args.NewValue = DataHelper.GetSpotMei(entity.SpotMei1, entity.SpotMei2);
                            break;
                        case BES6C00.DataKubunType.NyukasakiSyohizei:
                            // Total rows put their centred label in the product sub-cell.
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            args.NewValue = "【期間消費税等】";
                            break;
                        case BES6C00.DataKubunType.ShiharaisakiGou:
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            args.NewValue = "【支払先    計】";
                            break;
                        case BES6C00.DataKubunType.EigyousyoGou:
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            args.NewValue = "【入荷先    計】";
                            break;
                    }
                }
            }
            else if (args.Name == "SyohinMei2Cell")
            {
                // SyohinMei2 is shown for every row kind, headings included, because it has no
                // DataKubun check.
                args.NewValue = entity.SyohinMei2;
            }
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                // Only heading rows fill this spanning cell: ShiharaisakiHead with ■, code and
                // both names, EigyousyoHead indented with □, code and Mei2. Both use
                // KomokuID.SeikyuSakiRen for formatting.
                if (entity.DataKubun == BES6C00.DataKubunType.ShiharaisakiHead)
                {
                    args.NewValue = "■" + KomokuEdit.EditCode(KomokuID.SeikyuSakiRen, this.ReportController.SysInfo,
                        entity.ShiharaisakiCode, entity.ShiharaisakiMei1, entity.ShiharaisakiMei2);
                }
                else if (entity.DataKubun == BES6C00.DataKubunType.EigyousyoHead)
                {
                    args.NewValue = "  □" + KomokuEdit.EditCode(KomokuID.SeikyuSakiRen, this.ReportController.SysInfo,
                        entity.NyukasakiCode, entity.NyukasakiMei2);
                }
            }
            else if (args.Name == "SeisanbiCell")
            {
                // The settlement date is shown only on a slip's top Data row, only when it is set
                // and differs from Shirebi; a date equal to the purchase date is left blank.
                if (entity.DataKubun != BES6C00.DataKubunType.ShiharaisakiHead
                    && entity.DataKubun != BES6C00.DataKubunType.EigyousyoHead)
                {
                    if (entity.DataKubun == BES6C00.DataKubunType.Data
                        && entity.IsTopRowInDenpyo
                        && entity.Seisanbi != IntDate.None && entity.Seisanbi != entity.Shirebi)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo,
                            1, (int)entity.Seisanbi);
                    }
                }
            }
            else if (args.Name == "BumonCodeCell")
            {
                if (entity.DataKubun != BES6C00.DataKubunType.ShiharaisakiHead
                    && entity.DataKubun != BES6C00.DataKubunType.EigyousyoHead)
                {
                    // Department and person codes are shown only on a slip's top Data row, like
                    // the other slip-level fields.
                    if (entity.DataKubun == BES6C00.DataKubunType.Data && entity.IsTopRowInDenpyo)
                    {
                        args.NewValue = entity.BumonCode;
                    }
                }
            }
            else if (args.Name == "TantousyaCodeCell")
            {
                if (entity.DataKubun != BES6C00.DataKubunType.ShiharaisakiHead
                    && entity.DataKubun != BES6C00.DataKubunType.EigyousyoHead)
                {
                    if (entity.DataKubun == BES6C00.DataKubunType.Data && entity.IsTopRowInDenpyo)
                    {
                        args.NewValue = entity.TantosyaCode;
                    }
                }
            }
            else
            {
                // 見出し行には値を表示しない
                if (entity.DataKubun != BES6C00.DataKubunType.ShiharaisakiHead
                    && entity.DataKubun != BES6C00.DataKubunType.EigyousyoHead)
                {
                    // 数量が0の明細行を印刷しない
                    if (entity.MasterKubun == MasterType.Open && entity.Suryo == 0)
                    {
                        // Open master rows with Suryo 0 leave every remaining cell blank, amount
                        // and remarks included. Cells handled above, such as SyohinMei2, still
                        // show.
                        return;
                    }

                    // Irisu and Hakosu are shown for any non-heading row kind when they are not 0,
                    // formatted with the row's own Keta value.
                    if (args.Name == "IrisuCell")
                    {
                        // 入数(0でなければ)
                        if (entity.Irisu != 0)
                        {
                            args.NewValue = ClTool.GetDisplayString(entity.Irisu, entity.IrisuKeta,
                                NumericEditType.Irisu, true);
                        }
                    }
                    else if (args.Name == "HakosuCell")
                    {
                        // 箱数(0でなければ)
                        if (entity.Hakosu != 0)
                        {
                            args.NewValue = ClTool.GetDisplayString(entity.Hakosu, entity.HakosuKeta,
                                NumericEditType.Hakosu, true);
                        }
                    }
                    else if (args.Name == "SuryoCell")
                    {
                        // 数量(データで、0でなく、マスタ種別が通常・決まり有料・隠し有料の場合)
                        if (entity.DataKubun == BES6C00.DataKubunType.Data
                            && entity.Suryo != 0
                            && (entity.MasterKubun == MasterType.Teikei
                                || entity.MasterKubun == MasterType.Kimari
                                || entity.MasterKubun == MasterType.Open)
                            )
                        {
                            // Suryo is shown only on Data rows with a non-zero quantity and a
                            // Teikei, Kimari or Open master type; SuryoCell copy data in
                            // GetRowCopyData uses the same master types.
                            args.NewValue = ClTool.GetDisplayString(entity.Suryo, entity.SuryoKeta, NumericEditType.Suryo, true);
                        }
                    }
                    else if (args.Name == "TaniCell")
                    {
                        // 単位
                        args.NewValue = DataHelper.GetTani(entity);
                    }
                    else if (args.Name == "TankaCell")
                    {
                        // 単価(0でなく、マスタ種別が通常の場合に表示する)
                        if (entity.Tanka != 0)
                        {
                            // Tanka is shown only for Teikei rows with a non-zero price.
                            if (entity.MasterKubun == MasterType.Teikei)
                            {
                                args.NewValue = ClTool.GetDisplayString(entity.Tanka, entity.TankaKeta,
                                    NumericEditType.Tanka, true);
                            }
                        }
                    }
                    else if (args.Name == "KikakuCell")
                    {
                        args.NewValue = entity.KikakuKataban;
                    }
                    else if (args.Name == "ColorCell")
                    {
                        args.NewValue = entity.Color;
                    }
                    else if (args.Name == "SizeCell")
                    {
                        args.NewValue = entity.Size;
                    }
                    else
                    {
                        // Kingaku and Biko stay blank for Open master rows.
                        if (entity.MasterKubun != MasterType.Open)
                        {
                            // 金額
                            if (args.Name == "KingakuCell")
                            {
                                // NyukasakiGou rows never show an amount, and Tekiyo rows show one
                                // only when IsGokeiKingaku is set; every other kind shows the
                                // amount text.
                                if (entity.DataKubun != BES6C00.DataKubunType.NyukasakiGou)
                                {
                                    if (entity.DataKubun != BES6C00.DataKubunType.Tekiyo)
                                    {
                                        args.NewValue = DataHelper.GetKingakuText(this.ReportController.CurrentCondition, entity);
                                    }
                                    else if (this.ReportController.CurrentCondition.IsGokeiKingaku)
                                    {
                                        args.NewValue = DataHelper.GetKingakuText(this.ReportController.CurrentCondition, entity);
                                    }
                                }
                            }
                            else if (args.Name == "BikoCell")
                            {
                                args.NewValue = entity.Biko;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 列にサイズ変更があったときの処理を実装します。
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">イベントの引数</param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base handler runs first. ColKotei is one grid column with five sub-cells, so
            // only its last sub-cell (SyohinMei) absorbs a width change. The other four keep their
            // widths.
            base.ViewMain_ColumnUserResized(sender, e);
            TormetoView view = this.PelrinixInquiryTable.ViewMain;
            if (e.ResizedTarget == ResizedTarget.BodyAndHead && e.TargetName == "ColKotei")
            {
                // 最後のセルの横幅が最小列幅を下回らないように
                TormetoColumn headColumn = view.HeadColumns[e.TargetName];
                // If the last sub-cell would drop below MinColumnWidth, IncreasedWidth is
                // rewritten so the cell ends up 5 wide; for example, a 40-wide cell gets an
                // increase of -35. The clamped value is used for every later step.
                if ((headColumn.Cells[headColumn.Cells.Count - 1]).TextWidth
                    + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * ((headColumn.Cells[headColumn.Cells.Count - 1]).TextWidth - 5);
                }
                // For ColKotei, the head's last cell is SyohinMeiCell, so the same name is widened
                // in head and body.
                TormetoCell headCell = headColumn.Cells[headColumn.Cells.Count - 1];
                // セルに存在する２つの項目を幅を調整する
                headCell.TextWidth = headCell.TextWidth + e.IncreasedWidth;

                // In the body, both SyohinMeiCell and the spanning Key2MeiCell_KOTEI grow by the
                // same amount, so heading text still covers the full column.
                TormetoColumn bodyColumn = view.BodyColumns[e.TargetName];
                TormetoCell bodyCell = bodyColumn.Cells[bodyColumn.Cells.Count - 1];
                bodyCell.TextWidth = bodyCell.TextWidth + e.IncreasedWidth;
                TormetoCell bodyCell2 = bodyColumn.Cells["Key2MeiCell_KOTEI"];
                bodyCell2.TextWidth = bodyCell2.TextWidth + e.IncreasedWidth;
            }
            else if (e.ResizedTarget == ResizedTarget.Head)
            {
                // In a head-only resize, ColKotei is adjusted in head, body and foot, and
                // Key2MeiCell_KOTEI grows by the same IncreasedWidth so it still matches the body
                // column.
                AdjustColumnResize(view.HeadColumns["ColKotei"], e);
                TormetoColumn bodyColumn = view.BodyColumns["ColKotei"];
                TormetoCell bodyCell = bodyColumn.Cells["Key2MeiCell_KOTEI"];
                // セルに存在する２つの項目を幅を調整する
                bodyCell.TextWidth = bodyCell.TextWidth + e.IncreasedWidth;
                AdjustColumnResize(bodyColumn, e);
                // フッタ列のサイズ調整
                AdjustColumnResizeForFoot(view.FootColumns["ColKotei"], e);
            }
        }

        /// <summary>
        /// 列幅を設定します。
        /// </summary>
        protected override void SetColWidths()
        {
            //固定列の合計幅計算用
            float kmkWidth = 0;

            // For each KomokuColumnList item, a matching grid column gets its width in head, body
            // and foot. Names of ColKotei sub-cells set sub-cell widths in column 0 and add to
            // kmkWidth. TreeView sets the splitter.
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                // A null result from the head indexer means the item is not a whole column. Body
                // and foot are indexed without a check because InitializeView gave all three
                // collections the same names.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "AllShiharaiSumi")
                {
                    // The five sub-cell widths are added together; 20, 70, 20, 60 and 150 give
                    // ColKotei and Key2MeiCell_KOTEI a width of 320.
                    kmkWidth += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["AllShiharaiSumiCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["AllShiharaiSumiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "Shirebi")
                {
                    kmkWidth += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShirebiCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShirebiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "ShiharaiSumi")
                {
                    kmkWidth += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaiSumiCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["ShiharaiSumiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "DenpyoNo")
                {
                    kmkWidth += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["DenpyoNoCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["DenpyoNoCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "SyohinMei")
                {
                    kmkWidth += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyohinMeiCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["SyohinMeiCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The stored width is cast to int for SplitterDistance, so any fraction is
                    // dropped.
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }

            // ColKotei's total width is applied only after the loop, when every sub-cell width has
            // been added up.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = kmkWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = kmkWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = kmkWidth;
            // The spanning heading cell gets the same total, so it still covers all five
            // sub-cells.
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = kmkWidth;

            // 見出しのツリー表示の要・不要を指定
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                // The tree pane is shown only when a heading key is selected, in line with
                // UpdateRowCount and UpdateViewData.
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewVisible = true;
            }
            //マスタからの設定によって消す物
            if (!this.ReportController.CurrentCondition.IsSeisanbi)
            {
                // Columns turned off in CurrentCondition are hidden by setting their width to 0
                // after the stored widths are applied, so the flags win. PutColWidths skips zero
                // widths, so a hidden column keeps its saved width.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSeisanbi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSeisanbi"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSeisanbi"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsBumon)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBumonCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBumonCode"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsTanto)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTantousyaCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTantousyaCode"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTantousyaCode"].TextWidth = 0;
            }
            //入数箱数まとめて
            if (!this.ReportController.CurrentCondition.IsIrisu)
            {
                // IsIrisu hides both Irisu and Hakosu together.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColIrisu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColIrisu"].TextWidth = 0;

                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColHakosu"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColHakosu"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsTani)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTani"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColTani"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsBiko)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColBiko"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColBiko"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsSyohinMei2)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSyohinMei2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSyohinMei2"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSyohinMei2"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsKikaku)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKikaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKikaku"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColKikaku"].TextWidth = 0;

            }
            if (!this.ReportController.CurrentCondition.IsColor)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColColor"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColColor"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColColor"].TextWidth = 0;
            }
            if (!this.ReportController.CurrentCondition.IsSize)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColSize"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColSize"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColSize"].TextWidth = 0;
            }
        }
        /// <summary>
        /// 列幅情報を取り込みます。
        /// </summary>
        protected override void PutColWidths()
        {
            // This is the reverse of SetColWidths: current grid widths are written back into
            // KomokuColumnList, with whole columns read by ColumnName and ColKotei sub-cells by
            // Name.
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // A width of 0 means the column is hidden, so the stored width is left
                    // unchanged and returns when the column is shown again.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else if (item.Name == "AllShiharaiSumi")
                {
                    // Sub-cell widths are read from the head only; ViewMain_ColumnUserResized
                    // widens the matching body cells by the same amount.
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["AllShiharaiSumiCell"].TextWidth;
                }
                else if (item.Name == "Shirebi")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShirebiCell"].TextWidth;
                }
                else if (item.Name == "ShiharaiSumi")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["ShiharaiSumiCell"].TextWidth;
                }
                else if (item.Name == "DenpyoNo")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["DenpyoNoCell"].TextWidth;
                }
                else if (item.Name == "SyohinMei")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["SyohinMeiCell"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The tree splitter position is stored as this item's width, and SetColWidths
                    // reads it back.
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }

            }
        }

        /// <summary>
        /// ビューが完成したときの処理を実装します。
        /// </summary>
        /// <param name="cancel">キャンセルの有無</param>
        /// <param name="viewDocument">ビュードキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for any document other than the current one is ignored.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            var doc = viewDocument as ViewDocument;

            // The progress bar is hidden and the status text set before the cancel check, so a
            // cancelled run also shows its final state.
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = doc.Canceled ? "中止されました" : "終了しました";
            if (doc.Canceled)
            {
                return;
            }

            // データがないときは対象データがない旨を表示して戻る
            if (doc.ReportResult.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }

            // Only a finished, non-empty run reaches here to fill the grid.
            this.UpdateViewData();
        }

        /// <summary>
        /// 入力エラー発生時の画面項目に対する処理を実装します。
        /// </summary>
        /// <param name="obj">ビジネスエンティティ</param>
        protected override void DisplayConstraintError(object obj)
        {
            // After base handling, only a BusinessEntityResult of a BES6C00 list is passed to
            // ShowBusinessError; any other object stops here.
            base.DisplayConstraintError(obj);
            var resultBase = obj as BusinessEntityResult<List<BES6C00>>;
            if (resultBase == null)
            {
                return;
            }

            ShowBusinessError(resultBase);
        }

        #region 印刷
        /// <summary>
        /// 出力設定ボタンのクリックイベントから呼び出されます。出力条件の条件による中止は行えます。
        /// </summary>
        protected override void OnOutputSettings()
        {
            // とっておく
            var beCure = this.ReportController.CurrentCondition.Clone();
            // baseで出力条件の入力
            base.OnOutputSettings();

            // The condition is copied before base.OnOutputSettings, so changes can be found with
            // Equals. Only an IsScd change redraws grid and footer, because product and tax text
            // depend on it; any change returns focus to the grid.
            if (!beCure.Equals(this.ReportController.CurrentCondition))
            {
                if (beCure.IsScd != this.ReportController.CurrentCondition.IsScd)
                {
                    this.PelrinixInquiryTable.ViewMain.UpdateView();
                    this.UpdateFooter();
                }
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        #endregion

        /// <summary>
        /// ズームボタンのクリックイベントから呼び出されます。
        /// </summary>
        /// <param name="row">ズーム対象行</param>
        protected override void ExecuteZoom(int row)
        {
            base.ExecuteZoom(row);

            // The row's NyukaHoho picks which client is launched, "S4100" for Normal and "S4400"
            // otherwise, and the row's HeaderId is passed.
            var bes = this.ViewDocument.DisplayEntity[row];
            //仕入入口次第でズーム先の入力者を変更
            if (bes.NyukaHoho == ArrivalMethod.Normal)
            {
                //アウトプットコントローラからクライアント起動処理を呼び出す。
                this.ReportController.CallLaunchClient("S4100", bes.HeaderId, true);
            }
            else
            {
                this.ReportController.CallLaunchClient("S4400", bes.HeaderId, true);
            }
        }
        #endregion

        #region ダイアログ表示
        /// <summary>
        /// ズーム
        /// </summary>
        /// <returns></returns>
        protected override bool GetZoomEnabled()
        {
            // When the base denies zoom, the row is not checked. Otherwise the top row of the
            // selection decides.
            bool zoomFlg = base.GetZoomEnabled();
            if (!zoomFlg)
            {
                return false;
            }
            Rectangle r = PelrinixInquiryTable.ViewMain.SelectedArea;
            int rowIndex = r.Y;

            // Zoom is allowed only for Data, Tekiyo, Shohizei and NyukasakiGou rows; headings and
            // total rows return false.
            switch (this.ViewDocument.DisplayEntity[rowIndex].DataKubun)
            {
                case BES6C00.DataKubunType.Data:
                case BES6C00.DataKubunType.Tekiyo:
                case BES6C00.DataKubunType.Shohizei:
                case BES6C00.DataKubunType.NyukasakiGou:
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        #region コピーボタン制御

        /// <summary>
        /// 該当行のコピー対象内容を取得する
        /// </summary>
        /// <param name="rowIndex">対象行データ</param>
        /// <param name="targetCellNames">対象セル名受け取り領域</param>
        /// <returns>コピー対象値受け取り領域</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base list gives displayed text in the order of targetCellNames. Some entries are
            // replaced with plain values taken from the entity.
            var copyData = base.GetRowCopyData(rowIndex, targetCellNames);
            var beData = new BES6C00();
            beData = this.ViewDocument.DisplayEntity[rowIndex];

            // 対象セル数をループ
            for (int i = 0; i < targetCellNames.Count; i++)
            {
                var targetCellName = targetCellNames[i];

                // Cells that show nothing stay empty in the copy, so only values
                // ViewMain_DemandCellData actually displayed are replaced.
                if (PelrinixStringTool.IsNullOrEmpty(copyData[i]))
                {
                    continue;
                }

                switch (targetCellName)
                {
                    // The purchase date is rewritten only for Data rows; for other rows the
                    // displayed text is kept.
                    case "ShirebiCell":
                        if (beData.DataKubun != BES6C00.DataKubunType.Data)
                        {
                            continue;
                        }
                        copyData[i] = beData.Shirebi.ToString("yyyy/MM/dd");
                        break;
                    case "SeisanbiCell":
                        // This cell is filled only on top Data rows, so the empty check above
                        // already limits the case; the date is rewritten with the yyyy/MM/dd
                        // pattern.
                        copyData[i] = beData.Seisanbi.ToString("yyyy/MM/dd");
                        break;
                    //入り数と箱数は共通処理がなさそうだから端数処理方式が変わっても対応した形とする
                    case "IrisuCell":
                        // Numbers are copied with GetCopyValueString and the row's own Keta value,
                        // not the display format.
                        copyData[i] = ClTool.GetCopyValueString(beData.Irisu, beData.IrisuKeta);
                        break;
                    case "HakosuCell":
                        copyData[i] = ClTool.GetCopyValueString(beData.Hakosu, beData.HakosuKeta);
                        break;
                    case "SuryoCell":
                        // Suryo uses the same three master types as the display rule; for other
                        // types the displayed text is kept.
                        if (beData.MasterKubun != MasterType.Teikei
                            && beData.MasterKubun != MasterType.Kimari
                            && beData.MasterKubun != MasterType.Open)
                        {
                            continue;
                        }
                        copyData[i] = ClTool.GetCopyValueString(beData.Suryo, beData.SuryoKeta);
                        break;
                    case "TankaCell":
                        copyData[i] = ClTool.GetCopyValueString(beData.Tanka, beData.TankaKeta);
                        break;
                    case "KingakuCell":
                        // The amount value is taken again from the condition and the row, and
                        // GetKingakuSuffix is appended.
                        copyData[i] = ClTool.GetCopyValueString(DataHelper.GetKingaku(this.ReportController.CurrentCondition, beData)) +
                            DataHelper.GetKingakuSuffix(beData);
                        break;
                }
            }
            // Cells with no case in the switch, such as codes and names, keep the text shown in
            // the grid.
            return copyData;
        }

        #endregion

    }
}
