/*
 * Drives a report screen that lists BESE300 rows in a grid with a carried-over count, two movement
 * counts and a remainder, next to a tree used to pick which group of rows is shown. InitializeView
 * builds the head, body and two-row foot layout once, and SetColWidths and PutColWidths move
 * widths between that layout and ReportController.KomokuColumnList. UpdateRowCount fills the tree
 * from ViewDocument.ReportResult, storing raw codes in each node's Tag. ViewCompleted and every
 * tree selection call UpdateViewData, which filters ReportResult into DisplayEntity, the list that
 * ViewMain_DemandCellData, UpdateFooter and GetRowCopyData all read by row. How rows are grouped
 * and totalled depends on SysInfo.ZaikoKanri and on whether CurrentCondition.Key1 is KomokuID.Non.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.ClientProxy;
using TORMETO.Controls;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.SE300
{
    /// <summary>
    /// MainForm は、ユーザーインタフェースを表します。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// コンテナを定義する必須デザイナ変数です。
        /// </summary>
        private IContainer components;

        #region プロパティ

        /// <summary>
        /// 日付範囲
        /// </summary>
        private TormetoRangeDate RangeDate;

        /// <summary>
        /// ビュードキュメントを取得します。
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get
            {
                // Casts the base document to this report's ViewDocument type; a null base value
                // comes back as null, which the update and cell-data methods test for, while a
                // document of another type would throw InvalidCastException here.
                return (ViewDocument)base.ViewDocument;
            }
        }

        /// <summary>
        /// レポートコントローラーを取得または設定します。
        /// </summary>
        internal ReportController ReportController
        {
            get
            {
                // Same cast pattern as ViewDocument; the constructor stores a ReportController
                // through the setter, so later reads get that object back unless
                // base.ReportController is replaced elsewhere.
                return (ReportController)base.ReportController;
            }
            set
            {
                base.ReportController = value;
            }
        }

        #endregion

        /// <summary>
        /// MainForm クラスの新しいインスタンスを作成します。
        /// </summary>
        public MainForm()
        {

            // InitializeComponent must run first because it creates RangeDate, whose events are
            // subscribed below; the designer method never assigns components, so the null check
            // that follows creates the container.
            InitializeComponent();

            if (this.components == null)
                this.components = new Container();
            // The controller receives this form and the container; Dispose disposes that same
            // container on the disposing path.
            this.ReportController = new ReportController(this, this.components);

            // A change at either end of the date range calls the base ReCalcValue_Changed handler,
            // so the From and To edits are reported as separate events.
            this.RangeDate.DateChangedFrom += new EventHandler(base.ReCalcValue_Changed);
            this.RangeDate.DateChangedTo += new EventHandler(base.ReCalcValue_Changed);

        }

        /// <summary>
        /// ビュー要素を初期化します。
        /// </summary>
        protected override void InitializeView()
        {
            // The base layout is set up first. The loop below only reads KomokuColumnList, so the
            // widths used here are whatever the controller holds when the view is built, and
            // SetColWidths assigns the same widths again whenever it runs.
            base.InitializeView();

            TormetoColumn column;
            TormetoCell cell;
            // keiryoMasterWidth is the KanriNo width and meishoMasterWidth the Key3 width. Both
            // stay 0 when no matching item applies, so a Key2 that is neither KomokuID.Syukasaki
            // nor Torihikisaki leaves the Key3 cells zero wide.
            float keiryoMasterWidth = 0;
            float meishoMasterWidth = 0;

            //  コントローラで設定した列幅を取得
            foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
            {
                string komokuName = komoku.Name;
                if (komokuName == "KanriNo")
                {
                    keiryoMasterWidth = komoku.ColumnWidth;
                }
                else if (komokuName == "SyukasakiKey")
                {
                    // 出荷先が取引先と一致する場合は、Key3の列幅を取得しておく
                    if ((this.ReportController.CurrentCondition).Key2 == KomokuID.Syukasaki)
                    {
                        // If both the SyukasakiKey and SyohinKey conditions hold, the item later
                        // in KomokuColumnList wins, because each branch overwrites
                        // meishoMasterWidth.
                        meishoMasterWidth = komoku.ColumnWidth;
                    }
                }
                else if (komokuName == "SyohinKey")
                {
                    // 品名が取引先と一致する場合は、Key3の列幅を取得しておく
                    if ((this.ReportController.CurrentCondition).Key2 == this.ReportController.Torihikisaki)
                    {
                        meishoMasterWidth = komoku.ColumnWidth;
                    }
                }
            }

            #region KotaiColumn
            //  固定項目
            column = new TormetoColumn("ColKotei");

            //  管理No
            cell = this.CreateCellFixText("KanriNoCell", "管理No");
            // Head cells of the fixed column sit side by side, with KanriNoCell starting at x 0
            // and Key3Cell starting where KanriNoCell ends. For example, with a KanriNo width of
            // 60 and a Key3 width of 120, Key3Cell spans 60 to 180.
            cell.TextWidth = keiryoMasterWidth;
            cell.TextLocation = new PointF(0, 0);
            column.Cells.Add(cell);

            //  KEY3
            cell = this.CreateCellFixText("Key3Cell", "Key3");
            cell.TextWidth = meishoMasterWidth;
            cell.TextLocation = new PointF(keiryoMasterWidth, 0);
            column.Cells.Add(cell);

            // ColKotei is added first to head, body and foot. SetColWidths and PutColWidths reach
            // it as HeadColumns[0] and BodyColumns[0], so it has to stay the first column added.
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //  繰越在庫残
            column = new TormetoColumn("ColKurikoshiZansu");

            cell = this.CreateCellFixText("KurikoshiZansuCell", "A.繰越残数");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //  KEY2によって列ヘッダーを変更
            String syukasu = String.Empty;
            String modorisu = String.Empty;

            // 出荷数と預り数、戻り数と戻し数を切り替える
            if (this.ReportController.Torihikisaki == KomokuID.Azukari)
            {
                // When Torihikisaki is KomokuID.Azukari, the B and C headers use the 預り/戻し
                // wording, and otherwise 出荷/戻り. OnLoad switches the date caption on the same test,
                // so the two must be kept in step.
                syukasu = "B.預り数";
                modorisu = "C.戻し数";
            }
            else
            {
                syukasu = "B.出荷数";
                modorisu = "C.戻り数";
            }

            //  出荷数
            column = new TormetoColumn("ColSyukasu");

            cell = this.CreateCellFixText("SyukasuCell", syukasu);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //  戻り数
            column = new TormetoColumn("ColModorisu");

            cell = this.CreateCellFixText("ModorisuCell", modorisu);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            //  残数
            column = new TormetoColumn("ColZansu");
            // The header labels the remainder as A+B-C, but the form only displays the Zansu value
            // carried by each row and never computes it.
            cell = this.CreateCellFixText("ZansuCell", "残数(A+B-C)");
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);
            #endregion

            #region BodyColumn
            //  固定項目
            column = new TormetoColumn("ColKotei");

            //  KEY2(小区分・中区分・倉庫名称)
            cell = this.CreateCellText("Key2MeiCell_KOTEI");
            // Key2MeiCell_KOTEI starts at x 0 and is as wide as KanriNoCell and Key3Cell together,
            // so it overlaps both. ViewMain_DemandCellData gives it a value only on Kyoyo rows,
            // which in turn get no value in those two cells.
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = keiryoMasterWidth + meishoMasterWidth;
            column.Cells.Add(cell);

            //  管理No
            cell = this.CreateCellText("KanriNoCell", StringAlignment.Far);
            cell.TextWidth = keiryoMasterWidth;
            cell.TextLocation = new PointF(0, 0);
            column.Cells.Add(cell);

            //  KEY3
            cell = this.CreateCellText("Key3Cell");
            cell.TextWidth = meishoMasterWidth;
            cell.TextLocation = new PointF(keiryoMasterWidth, 0);
            column.Cells.Add(cell);

            // Body columns use the same names and order as the head columns, because
            // ViewMain_ColumnUserResized and SetColWidths look up a head column and its body
            // column by one shared name.
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //  繰越在庫残
            column = new TormetoColumn("ColKurikoshiZansu");

            cell = this.CreateCellText("KurikoshiZansuCell", StringAlignment.Far);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //  出荷数
            column = new TormetoColumn("ColSyukasu");

            cell = this.CreateCellText("SyukasuCell", StringAlignment.Far);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //  戻り数
            column = new TormetoColumn("ColModorisu");

            cell = this.CreateCellText("ModorisuCell", StringAlignment.Far);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            //  残数
            column = new TormetoColumn("ColZansu");

            cell = this.CreateCellText("ZansuCell", StringAlignment.Far);
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

            #endregion

            #region FootColumn
            //  固定項目
            column = new TormetoColumn("ColKotei");
            // The fixed foot column carries the row captions; InitializeFormItemValues fills
            // KoteiCell1 and KoteiCell2 according to whether a subtotal row exists.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            cell = this.CreateCellFixText("KoteiCell1", "");
            // Each foot cell is one unit high, and the second sits at y 1, giving two foot rows.
            // InitializeFormItemValues sets FootTextHeight to 1 when Key1 is KomokuID.Non and to 2
            // otherwise.
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = this.CreateCellFixText("KoteiCell2", "");
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //  繰越在庫残
            column = new TormetoColumn("ColKurikoshiZansu");
            // Each numeric foot column gets a Cell1/Cell2 pair through AddTextFootCell.
            // UpdateFootCellValue writes to these exact names, so a rename has to be made in both
            // places.
            this.AddTextFootCell(column, "KurikoshiZansuCell1"
                                        , "KurikoshiZansuCell2"
                                        , StringAlignment.Far);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //  出荷数
            column = new TormetoColumn("ColSyukasu");
            this.AddTextFootCell(column, "SyukasuCell1"
                                        , "SyukasuCell2"
                                        , StringAlignment.Far);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //  戻り数
            column = new TormetoColumn("ColModorisu");
            this.AddTextFootCell(column, "ModorisuCell1"
                                        , "ModorisuCell2"
                                        , StringAlignment.Far);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //  残数
            column = new TormetoColumn("ColZansu");
            this.AddTextFootCell(column, "ZansuCell1"
                                        , "ZansuCell2"
                                        , StringAlignment.Far);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);
            #endregion
        }

        /// <summary>
        /// Builds the two stacked foot cells of one column. The first keeps its default location
        /// with height 1, and the second is placed at y 1 with height 1, both using the given
        /// alignment, which matches the layout of the fixed foot column.
        /// </summary>
        private void AddTextFootCell(TormetoColumn column, string cell1Name, string cell2Name, StringAlignment alignment)
        {
            var cell = this.CreateCellText(cell1Name, alignment);
            cell.TextHeight = 1;
            column.Cells.Add(cell);

            cell = this.CreateCellText(cell2Name, alignment);
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            column.Cells.Add(cell);
        }

        /// <summary>
        /// ツリービューのノードを作成します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // The base runs first. A node is added only when FindOnBinary does not already find
            // its key, so several rows sharing a code yield one node. Each node's Tag holds the
            // bare code, which UpdateViewData and UpdateFooter read back with Tag.ToString() to
            // filter ReportResult.
            base.UpdateRowCount();

            // With ZaikoKanri On, one root is made per Key1Code from Kei rows. Otherwise, when
            // Key1 is KomokuID.Non, one root is made per SokoCode from Goukei rows. In every other
            // case, a root per SokoCode gets one child per Key1Code, both taken from Kei rows.
            TreeNode node = null;

            string keyText = string.Empty;

            // 在庫利用ON時
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // 倉庫・商品コード一覧出力
                this.ViewDocument.ReportResult
                    .FindAll(source => source.DataKubun == BESE300.DataKubunType.Kei)
                    .ForEach(key => 
                    {
                        // 挿入位置をバイナリサーチで検索し、見つからない場合はその箇所を返す
                        node = this.PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(key.Key1Code
                                                                                            , false);
                        // 既存に存在しない場合は、挿入ノードを追加
                        if (node == null)
                        {
                            keyText = KomokuEdit.EditCode(KomokuID.Souko, this.ReportController.SysInfo
                                                                                , key.Key1Code, key.Key1Mei1);
                            // The displayed text comes from KomokuEdit.EditCode, while the key
                            // passed to Nodes.Add and the Tag keep the bare code, so later lookups
                            // by code still match.
                            node = this.PelrinixInquiryTable.TreeView.Nodes.Add(key.Key1Code, keyText);
                            node.Tag = key.Key1Code;
                        }
                    });
            }
            // 倉庫計
            else if (this.ReportController.CurrentCondition.Key1 == KomokuID.Non)
            {
                this.ViewDocument.ReportResult
                    .FindAll(source => source.DataKubun == BESE300.DataKubunType.Goukei)
                    .ForEach(key =>
                    {
                        // 挿入位置をバイナリサーチで検索し、見つからない場合はその箇所を返す
                        node = this.PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(key.SokoCode
                                                                                            , false);
                        // 既存に存在しない場合は、挿入ノードを追加
                        if (node == null)
                        {
                            keyText = KomokuEdit.EditCode(KomokuID.Souko, this.ReportController.SysInfo
                                                                                , key.SokoCode, key.SokoMei);
                            node = this.PelrinixInquiryTable.TreeView.Nodes.Add(key.SokoCode, keyText);
                            node.Tag = key.SokoCode;
                        }
                    });
            }
            // データ表示
            else
            {
                //  階層化の下段ツリーノード
                TreeNode key1node = null;
                string key1Text = string.Empty;

                this.ViewDocument.ReportResult
                    .FindAll(source => source.DataKubun == BESE300.DataKubunType.Kei)
                    .ForEach(key =>
                    {
                        // 挿入位置をバイナリサーチで検索し、見つからない場合はその箇所を返す
                        node = this.PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(key.SokoCode
                                                                                            , false);
                        // 既存に存在しない場合は、挿入ノードを追加
                        if (node == null)
                        {
                            keyText = KomokuEdit.EditCode(KomokuID.Souko, this.ReportController.SysInfo
                                                                                , key.SokoCode, key.SokoMei);
                            node = this.PelrinixInquiryTable.TreeView.Nodes.Add(key.SokoCode, keyText);
                            node.Tag = key.SokoCode;
                        }

                        // Child nodes are keyed by Key1Code under their warehouse node. The same
                        // Key1Code under two SokoCodes therefore produces two children, while a
                        // repeat under the same SokoCode is skipped by ContainsKeyOnBinary.
                        if (!node.Nodes.ContainsKeyOnBinary(key.Key1Code))
                        {
                            key1Text = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo
                                                                                , key.Key1Code, key.Key1Mei1);
                            key1node = node.Nodes.Add(key.Key1Code, key1Text);
                            key1node.Tag = key.Key1Code;
                        }

                        // ExpandAll runs for every Kei row, including rows that added no node, so
                        // each root that has children ends up expanded.
                        node.ExpandAll();
                    });
            }

            // With no nodes nothing is selected here. In the non-ZaikoKanri branches,
            // UpdateViewData and UpdateFooter then return early because TreeViewSelectedNode is
            // null.
            if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
            {
                this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
            }
        }

        /// <summary>
        /// フッターの情報を更新する
        /// </summary>
        private void UpdateFooter()
        {
            // 画面に表示指定されているデータがないならスキップ
            if (this.ViewDocument == null)
            {
                return;
            }

            // rowIndex puts the subtotal, when there is one, in foot row 0 and moves the total to
            // row 1. When Key1 is KomokuID.Non, no subtotal is written and the total lands in row
            // 0, matching the captions and FootTextHeight set in InitializeFormItemValues.
            int rowIndex = 0;

            // 倉庫集計でない場合
            BESE300 current = null;
            // The subtotal is the first Kei row in DisplayEntity, so it follows the current
            // selection. UpdateViewData therefore has to assign DisplayEntity before this method
            // runs.
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.Non)
            {
                //  小計行のデータ取得
                current = this.ViewDocument.DisplayEntity.Find(
                                                        entity => entity.DataKubun == BESE300.DataKubunType.Kei);

                // 小計の場合
                this.UpdateFootCellValue(current, rowIndex++);
            }

            // 在庫利用ONなら
            current = null;
            // With ZaikoKanri On there is a single total: the first Goukei row in the whole
            // ReportResult, whatever node is selected.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // 合計行のデータ取得
                current = this.ViewDocument.ReportResult.Find(
                                                    entity => entity.DataKubun == BESE300.DataKubunType.Goukei);
                this.UpdateFootCellValue(current, rowIndex);
            }
            else
            {
                if(this.TreeViewSelectedNode == null)
                {
                    return;
                }
                // Otherwise the total is the Goukei row of the selected warehouse. A child node
                // takes its SokoCode from its parent's Tag and a root from its own Tag, so
                // selecting child K1 under root S01 looks up the Goukei row whose SokoCode is S01.
                string sokoKey = ((this.TreeViewSelectedNode.Parent != null) ? this.TreeViewSelectedNode.Parent.Tag.ToString()
                                                                : this.TreeViewSelectedNode.Tag.ToString());
                // 倉庫計行のデータ取得
                current = this.ViewDocument.ReportResult.Find(
                                                    entity => entity.SokoCode == sokoKey
                                                    && entity.DataKubun == BESE300.DataKubunType.Goukei);

                this.UpdateFootCellValue(current, rowIndex);
            }
        }

        /// <summary>
        /// フッターの指定された行に対象となるデータをセットする
        /// </summary>
        private void UpdateFootCellValue(BESE300 target, int row)
        {
            // 表示行がないなら処理を抜ける
            if (target == null)
            {
                // A null target writes nothing, so when no matching row is found, that foot row's
                // cells are left as they were.
                return;
            }

            // 値を作成
            string kurikoshiZansu = ClTool.GetDisplayString(target.KurikoshiZansu
                                                                , target.SuryoKeta
                                                                , NumericEditType.Numeric);
            string syukasu = ClTool.GetDisplayString(target.Syukasu
                                                                , target.SuryoKeta
                                                                , NumericEditType.Numeric);
            string modorisu = ClTool.GetDisplayString(target.Modorisu
                                                                , target.SuryoKeta
                                                                , NumericEditType.Numeric);
            string zansu = ClTool.GetDisplayString(target.Zansu
                                                                , target.SuryoKeta
                                                                , NumericEditType.Numeric);

            // All four values are formatted with the row's own SuryoKeta before the switch. Row
            // values other than 0 and 1 match no case and set nothing.
            switch (row)
            {
                // フッター１行目
                case 0:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KurikoshiZansuCell1"
                                                                                , kurikoshiZansu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SyukasuCell1"
                                                                                , syukasu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ModorisuCell1"
                                                                                , modorisu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ZansuCell1"
                                                                                , zansu);
                    break;

                // フッター２行目
                case 1:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KurikoshiZansuCell2"
                                                                                , kurikoshiZansu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SyukasuCell2"
                                                                                , syukasu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ModorisuCell2"
                                                                                , modorisu);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("ZansuCell2"
                                                                                , zansu);
                    break;
            }
        }

        /// <summary>
        /// ビュー情報を更新します
        /// </summary>
        private void UpdateViewData()
        {
            //  表示を初期化する
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            // Row count and rows are cleared before any other check, so a null ViewDocument, or no
            // selected node outside ZaikoKanri mode, leaves an empty grid.
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (this.ViewDocument == null)
            {
                return;
            }

            //  在庫管理機能利用時
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // With ZaikoKanri On and Key1 set to KomokuID.Non, every non-Goukei row is shown;
                // with Key1 set, rows are narrowed to the Key1Code in the selected root's Tag.
                // Goukei rows are never placed in DisplayEntity, so their values appear only in
                // the footer.
                if (this.ReportController.CurrentCondition.Key1 == KomokuID.Non)
                {
                    //  表示するデータをセットする（合計行はセットしない）
                    this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.Where(be => be.DataKubun != BESE300.DataKubunType.Goukei).ToList();
                }
                else
                {
                    string key1Key = this.TreeViewSelectedNode.Tag.ToString();
                    //  表示するデータをセットする（合計行はセットしない）
                    this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.Where(
                                                                    be => be.Key1Code == key1Key
                                                                    && be.DataKubun != BESE300.DataKubunType.Goukei).ToList();
                }
            }
            else
            {
                if(this.TreeViewSelectedNode == null)
                {
                    return;
                }

                // コード階層
                if (this.TreeViewSelectedNode.Parent != null)
                {
                    // A child node is selected here, so rows must match both the parent's SokoCode
                    // and the child's own Key1Code.
                    string sokoKey = this.TreeViewSelectedNode.Parent.Tag.ToString();
                    string key1 = this.TreeViewSelectedNode.Tag.ToString();
                    //  表示するデータをセットする（合計行はセットしない）
                    this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.Where(
                                                                be => be.SokoCode == sokoKey
                                                                    && be.Key1Code == key1
                                                                    && be.DataKubun != BESE300.DataKubunType.Goukei).ToList();
                }
                // デフォルト階層
                else
                {
                    // A root selected while Key1 is set and the root has children shows the rows
                    // of its first child, so clicking S01 with children K1 and K2 shows the S01/K1
                    // rows. A root without children, or Key1 equal to KomokuID.Non, shows every
                    // non-Goukei row of that SokoCode.
                    if (this.ReportController.CurrentCondition.Key1 != KomokuID.Non
                        && 0 < this.TreeViewSelectedNode.Nodes.Count)
                    {
                        string sokoKey = this.TreeViewSelectedNode.Tag.ToString();
                        string key1 = this.TreeViewSelectedNode.Nodes[0].Tag.ToString();
                        //  表示するデータをセットする（合計行はセットしない）
                        this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.Where(
                                                                    be => be.SokoCode == sokoKey
                                                                        && be.Key1Code == key1
                                                                        && be.DataKubun != BESE300.DataKubunType.Goukei).ToList();
                    }
                    else
                    {
                        string sokoKey = this.TreeViewSelectedNode.Tag.ToString();
                        //  表示するデータをセットする（合計行はセットしない）
                        this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.Where(
                                                                    be => be.SokoCode == sokoKey
                                                                        && be.DataKubun != BESE300.DataKubunType.Goukei).ToList();
                    }
                }
            }

            // DataRowCount leaves out Goukei and Kei rows, while the record label counts only
            // Hyojun rows. For DisplayEntity holding one Kyoyo, three Hyojun, one Syuukei and one
            // Kei row, DataRowCount is 5 and the label reads 3件; the Kei values reach the footer
            // through UpdateFooter.
            if (0 < this.ViewDocument.DisplayEntity.Count)
            {
                //  表示されているデータ数
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count
                                                                     (entity => entity.DataKubun != BESE300.DataKubunType.Goukei
                                                                     && entity.DataKubun != BESE300.DataKubunType.Kei);
                this.RecordCount.Text = string.Format("{0}件"
                                                , this.ViewDocument.DisplayEntity.Count(
                                                        entity => entity.DataKubun == BESE300.DataKubunType.Hyojun));
                this.StatusBar.Update();
            }

            // 表示行をセットしてもスクロールが残っていると以降の表示が狂うので強制的に（ここがベターではないようだが）初期化
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Home);

            this.PelrinixInquiryTable.ViewMain.UpdateView();

            // UpdateFooter has to run after DisplayEntity is reassigned above, because its
            // subtotal lookup reads DisplayEntity.
            this.UpdateFooter();

            // Focus goes to the grid when the tree has no nodes, and to the tree otherwise.
            if (this.PelrinixInquiryTable.TreeView.Nodes.Count == 0)
            {
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
            else
            {
                this.PelrinixInquiryTable.TreeView.Select();
            }
        }

        #region MainFormのイベント

        /// <summary>
        /// フォームロード前の処理を処理します
        /// </summary>
        /// <param name="e"></param>
        override protected void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // 出荷先/取引先の選択に、「預り日」「戻し日」「出荷日」「戻り日」を切り替え表示する
            if (this.ReportController.Torihikisaki == KomokuID.Azukari)
            {
                // The date box caption follows the same Torihikisaki test as the B and C headers
                // in InitializeView, replacing the caption set in InitializeComponent.
                this.RangeDate.RangeGroupBoxText = "預り日・戻し日(&A)";
            }
            else
            {
                this.RangeDate.RangeGroupBoxText = "出荷日・戻り日(&A)";
            }

            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // With ZaikoKanri On, a range condition on KomokuID.Souko is reset to
                // KomokuID.Non. The else-if chain clears only the first of Hani1, Hani2 and Hani3
                // that holds it, so if Hani1 and Hani3 both held it, only Hani1 is reset.
                if(this.ReportController.CurrentCondition.Hani1 == KomokuID.Souko)
                {
                    this.ReportController.CurrentCondition.Hani1 = KomokuID.Non;
                }
                else if (this.ReportController.CurrentCondition.Hani2 == KomokuID.Souko)
                {
                    this.ReportController.CurrentCondition.Hani2 = KomokuID.Non;
                }
                else if (this.ReportController.CurrentCondition.Hani3 == KomokuID.Souko)
                {
                    this.ReportController.CurrentCondition.Hani3 = KomokuID.Non;
                }
            }
        }

        /// <summary>
        /// フォーム項目の値を初期化します。
        /// </summary>
        override protected void InitializeFormItemValues()
        {
            #region 条件部初期化

            //  和暦西暦設定の値でコントロールプロパティを初期化する
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            // The date box is loaded from CurrentCondition's CalcDateFrom and CalcDateTo, and
            // RetrieveFormItemValues writes the values back the other way.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            #endregion

            #region ビュー部（列）初期化

            //  Keyの列ヘッダーを設定（固定幅ではないため、初回表示時にしか値を書き込まない、、、）
            //（二回行き来すると、styleが形成されていないため、エラーが発生する）
            if (this.ReportController.CurrentCondition.Key2 == KomokuID.Syukasaki)
            {
                // The Key3 header shows the SysInfo name of Torihikisaki when Key2 is
                // KomokuID.Syukasaki, and a fixed product label otherwise. The lookup by name
                // needs ColKotei and Key3Cell to exist, so InitializeView must have run first.
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["Key3Cell"].CellStyle.FixText
                    = this.ReportController.SysInfo.GetName(this.ReportController.Torihikisaki);
            }
            else
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["Key3Cell"].CellStyle.FixText
                    = "商品";
            }

            //  ツリービューノード表示制御
            string goukeiCaption = (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On
                                                            ? "合        計" : "倉  庫    計");
            string koteiTextCell1Caption = string.Empty;
            string koteiTextCell2Caption = string.Empty;
            float footTextHeight = 0;

            // With Key1 set to KomokuID.Non, the footer has one row captioned as the total.
            // Otherwise it has two rows: the first is captioned with Key1's bunrui text plus 計 for
            // the subtotal, and the second as the total. With ZaikoKanri On, the tree title is
            // empty or just Key1's name.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Non)
            {
                this.PelrinixInquiryTable.TreeViewTitle = (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On
                                                                                            ? string.Empty : "倉庫");
                koteiTextCell1Caption = goukeiCaption;
                footTextHeight = 1;
            }
            else
            {
                string key1Name = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1);

                this.PelrinixInquiryTable.TreeViewTitle = (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On
                                                                                            ? string.Empty : "倉庫－") + key1Name;

                koteiTextCell1Caption = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1,
                                                                            this.ReportController.SysInfo, true) + "計";

                koteiTextCell2Caption = goukeiCaption;
                footTextHeight = 2;
            }

            this.PelrinixInquiryTable.ViewMain.FootTextHeight = footTextHeight;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"]
                                    .Cells["KoteiCell1"].CellStyle.FixText = koteiTextCell1Caption;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"]
                                    .Cells["KoteiCell2"].CellStyle.FixText = koteiTextCell2Caption;

            #endregion
        }

        /// <summary>
        /// フォーム項目の入力値を取得し返します。
        /// </summary>
        override protected void RetrieveFormItemValues()
        {
            // CompleteCurrent and Exchange both run before the dates are read, so CalcDateFrom and
            // CalcDateTo receive the values as they stand after both calls.
            this.RangeDate.CompleteCurrent();

            this.RangeDate.Exchange();

            // 転記先の列名にコントロールのプロパティ（日付）をセットする
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        #endregion

        #region MainFormのGridのイベント

        /// <summary>
        /// ツリービュー表示先変更直後の処理を処理します。
        /// </summary>
        override protected void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Every selection change refilters DisplayEntity and then redraws the grid and footer
            // through UpdateViewData.
            this.UpdateViewData();
        }

        /// <summary>
        /// ビューでデータの要求があった際の処理を処理します。
        /// </summary>
        override protected void ViewMain_DemandCellData(Object sender, DemandCellEventArgs args)
        {
            // 表示データがないならスキップ
            if (this.ViewDocument == null
                || this.ViewDocument.DisplayEntity == null)
            {
                return;
            }

            int index = args.RowIndex;
            // An index at or past the end of DisplayEntity returns without setting RowCell or
            // NewValue, so that cell stays empty.
            if (this.ViewDocument.DisplayEntity.Count <= index)
            {
                return;
            }
            BESE300 be = this.ViewDocument.DisplayEntity[index];

            // A TormetoRowCell is created for each request but assigned only in the KanriNoCell,
            // Key3Cell and Key2MeiCell_KOTEI branches; the numeric cells set only NewValue.
            TormetoRowCell cell = new TormetoRowCell(args.Name);
            if (args.Name == "KanriNoCell")
            {
                args.RowCell = cell;
                // Kyoyo rows, whose only text is the Key2MeiCell_KOTEI cell spanning this cell and
                // Key3Cell, draw both cells without borders, while every other row kind gets full
                // borders.
                if (be.DataKubun == BESE300.DataKubunType.Kyoyo)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Blank;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                }

                //  管理№は、0はなしを意味するので0以外を設定する。
                if (be.DataKubun == BESE300.DataKubunType.Hyojun && be.KanriNo != 0)
                {
                    // Non-Hyojun rows never show a KanriNo, and a Hyojun row with KanriNo 0 shows
                    // an empty cell rather than 0.
                    args.NewValue = be.KanriNo;
                }
            }
            #region KEY3列
            else if (args.Name == "Key3Cell")
            {
                args.RowCell = cell;
                if (be.DataKubun == BESE300.DataKubunType.Kyoyo)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Blank;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                }

                String key3Margin = String.Empty;
                // For Hyojun rows where Key2 equals Torihikisaki, the Key3 fields are edited as
                // KomokuID.Syohin, with the code when IsScd is true and Key3Mei1 alone when it is
                // false. Otherwise they are edited with the code as the Torihikisaki item. Kyoyo
                // rows have no case and get no text.
                switch (be.DataKubun)
                {
                    //  標準設定
                    case BESE300.DataKubunType.Hyojun:
                        // 帳票の場合
                        if(this.ReportController.CurrentCondition.Key2 == this.ReportController.Torihikisaki)
                        {
                            // 商品の場合
                            //  コード付き名称使用
                            if (this.ReportController.CurrentCondition.IsScd)
                            {
                                args.NewValue = KomokuEdit.EditCode(KomokuID.Syohin,
                                                                        this.ReportController.SysInfo,
                                                                        be.Key3Code, be.Key3Mei1, be.Key3Mei2);
                            }
                            // 商品名称使用
                            else
                            {
                                args.NewValue = be.Key3Mei1;

                            }
                            break;
                        }
                        // 取引先の場合
                        args.NewValue = KomokuEdit.EditCode(this.ReportController.Torihikisaki,
                                                                this.ReportController.SysInfo,
                                                                be.Key3Code, be.Key3Mei1, be.Key3Mei2);
                        break;

                    //  小計行
                    case BESE300.DataKubunType.Syuukei:
                        // Syuukei rows show a centered, bracketed label built from Key2's bunrui
                        // text and 計.
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2, 
                                                                        this.ReportController.SysInfo, true) + "計】";
                        break;

                    //  商品情報
                    case BESE300.DataKubunType.Syohin:
                        // Syohin and Kikaku rows are indented by SyohinKeta + 2 spaces when codes
                        // are shown and by 4 otherwise. For example, with SyohinKeta 6 and IsScd
                        // true, the margin is 8 spaces.
                        key3Margin = (this.ReportController.CurrentCondition.IsScd
                                            ? String.Empty.PadLeft(ReportController.CurrentCondition.SysInfo.SyohinKeta + 2)
                                            : String.Empty.PadLeft(4));
                        args.NewValue = key3Margin + be.SyohinMei2;
                        break;

                    //  企画カタバン・色・サイズ
                    case BESE300.DataKubunType.Kikaku:

                        key3Margin = (this.ReportController.CurrentCondition.IsScd
                                            ? String.Empty.PadLeft(ReportController.CurrentCondition.SysInfo.SyohinKeta + 2)
                                            : String.Empty.PadLeft(4));

                        args.NewValue = key3Margin + KomokuEdit.GetDisplayStringKikakuColorSize(be.KikakuKataban, be.Color
                                                                                    , be.Size, this.ReportController.CurrentCondition);
                        break;
                }
            }
            #endregion
            #region 取引先を表示する箇所
            else if(args.Name == "Key2MeiCell_KOTEI")
            {
                args.RowCell = cell;

                // 見出し行の場合
                if (be.DataKubun == BESE300.DataKubunType.Kyoyo)
                {
                    // Only Kyoyo rows fill this spanning cell, with a marker followed by Key2's
                    // code and names edited for the Key2 item; other row kinds leave it empty.
                    args.NewValue = "■" + KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key2,
                                                            this.ReportController.SysInfo
                                                            , be.Key2Code, be.Key2Mei1, be.Key2Mei2);
                }
            }
            #endregion
            else
            {
                // 上部ツリー構造物は、処理を抜ける
                if (be.DataKubun == BESE300.DataKubunType.Kyoyo
                    || be.DataKubun == BESE300.DataKubunType.Syohin
                    || be.DataKubun == BESE300.DataKubunType.Kikaku)
                {
                    // Kyoyo, Syohin and Kikaku rows leave all four numeric cells empty. Hyojun,
                    // Syuukei and any other kind continue and are formatted with the row's
                    // SuryoKeta.
                    return;
                }

                if (args.Name == "KurikoshiZansuCell")
                {
                    args.NewValue = ClTool.GetDisplayString(be.KurikoshiZansu, be.SuryoKeta
                                                                                    , NumericEditType.Numeric);
                }
                else if (args.Name == "SyukasuCell")
                {
                    args.NewValue = ClTool.GetDisplayString(be.Syukasu, be.SuryoKeta
                                                                                    , NumericEditType.Numeric);
                }
                else if (args.Name == "ModorisuCell")
                {
                    args.NewValue = ClTool.GetDisplayString(be.Modorisu, be.SuryoKeta
                                                                                    , NumericEditType.Numeric);
                }
                else if (args.Name == "ZansuCell")
                {
                    args.NewValue = ClTool.GetDisplayString(be.Zansu, be.SuryoKeta
                                                                                    , NumericEditType.Numeric);
                }
            }
        }

        /// <summary>
        /// ビュー列幅ユーザ変更発生後の新しい列幅を返します。
        /// </summary>
        override protected void ViewMain_ColumnUserResized(Object sender, ColumnUserResizedEventArgs e)
        {
            // The base handler runs first; the code below then adjusts this form's own
            // fixed-column cells using the same IncreasedWidth.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView viewMain = this.PelrinixInquiryTable.ViewMain;
            if (e.ResizedTarget == ResizedTarget.FreeColumn)
            {
                //  固定項目の最終列の幅が小さくなった場合
                if (e.TargetName == "ColKotei")
                {
                    TormetoColumn column = viewMain.HeadColumns[e.TargetName];
                    // For the fixed column, only its last cell, Key3Cell, absorbs the change. If
                    // the result would fall under MinColumnWidth, IncreasedWidth is rewritten so
                    // the cell ends at width 5: when the check triggers for a Key3Cell 40 wide,
                    // IncreasedWidth becomes -35.
                    if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                    {
                        e.IncreasedWidth = -1 * (column.Cells[column.Cells.Count - 1].TextWidth - 5);
                    }

                    // The possibly rewritten IncreasedWidth is applied to Key3Cell in head and
                    // body and to the body's Key2MeiCell_KOTEI, keeping the spanning cell as wide
                    // as the cells under it; the foot fixed column is not changed on this path.
                    TormetoCell cell = column.Cells[column.Cells.Count - 1];
                    cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                    column = viewMain.BodyColumns[e.TargetName];
                    cell = column.Cells[column.Cells.Count - 1];
                    cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                    cell = column.Cells["Key2MeiCell_KOTEI"];
                    cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
                }
            }
            else if (e.ResizedTarget == ResizedTarget.ScrollableColumn)
            {
                // When a scrollable column is resized, the fixed columns of head, body and foot
                // are adjusted through AdjustColumnResize and AdjustColumnResizeForFoot, and the
                // body's Key2MeiCell_KOTEI is widened by the same IncreasedWidth.
                this.AdjustColumnResize(viewMain.HeadColumns["ColKotei"], e);
                TormetoColumn koteiColumnBody = viewMain.BodyColumns["ColKotei"];
                TormetoCell cell = koteiColumnBody.Cells["Key2MeiCell_KOTEI"];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
                this.AdjustColumnResize(koteiColumnBody, e);
                this.AdjustColumnResizeForFoot(viewMain.FootColumns["ColKotei"], e);
            }
        }

        #endregion

        #region Common処理

        /// <summary>
        /// レポート明細列の幅を設定します。
        /// </summary>
        override protected void SetColWidths()
        {
            // Items whose ColumnName is a view column set that column's width in head, body and
            // foot. Other items are matched by Name, size cells inside ColKotei and add to
            // keiryoMasterWidth. With KanriNo 60 and a matching SyukasakiKey 120, ColKotei and
            // Key2MeiCell_KOTEI both become 180 wide; a SyukasakiKey or SyohinKey whose condition
            // fails adds nothing.
            float keiryoMasterWidth = 0;

            //  コントローラで設定した列幅を取得
            foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
            {
                // A null from the HeadColumns indexer routes an item to the fixed-column branch.
                // When it is not null, the BodyColumns and FootColumns indexers are used with the
                // same name and need to hold that column too.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                }
                else
                {
                    string komokuName = komoku.Name;
                    if (komokuName == "KanriNo")
                    {
                        keiryoMasterWidth += komoku.ColumnWidth;

                        this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KanriNoCell"].TextWidth
                                                                                        = komoku.ColumnWidth;
                        this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KanriNoCell"].TextWidth
                                                                                        = komoku.ColumnWidth;
                    }
                    else if (komokuName == "SyukasakiKey")
                    {
                        // 出荷先が取引先と一致する場合は、Key3の列幅を取得しておく
                        if ((this.ReportController.CurrentCondition).Key2 == KomokuID.Syukasaki)
                        {
                            keiryoMasterWidth += komoku.ColumnWidth;

                            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Key3Cell"].TextWidth
                                                                                            = komoku.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key3Cell"].TextWidth
                                                                                            = komoku.ColumnWidth;
                        }
                    }
                    else if (komokuName == "SyohinKey")
                    {
                        // 品名が取引先と一致する場合は、Key3の列幅を取得しておく
                        if ((this.ReportController.CurrentCondition).Key2 == this.ReportController.Torihikisaki)
                        {
                            keiryoMasterWidth += komoku.ColumnWidth;

                            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Key3Cell"].TextWidth
                                                                                            = komoku.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key3Cell"].TextWidth
                                                                                            = komoku.ColumnWidth;
                        }
                    }
                    else if (komokuName == "TreeView")
                    {
                        // The TreeView item's ColumnWidth carries the splitter position between
                        // tree and grid, cast to int here and copied back by PutColWidths.
                        PelrinixInquiryTable.SplitterDistance = (int)komoku.ColumnWidth;
                    }
                }
            }

            //  固定項目列の幅を更新
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = keiryoMasterWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = keiryoMasterWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = keiryoMasterWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = keiryoMasterWidth;

            // The tree is hidden only when ZaikoKanri is On and Key1 is KomokuID.Non, the case in
            // which UpdateViewData shows all non-Goukei rows without reading a selection.
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On
                && this.ReportController.CurrentCondition.Key1 == KomokuID.Non)
            {
                PelrinixInquiryTable.TreeViewVisible = false;
                return;
            }
            PelrinixInquiryTable.TreeViewVisible = true;
        }

        /// <summary>
        /// レポート明細列幅を控えます。
        /// </summary>
        override protected void PutColWidths()
        {
            //  コントローラで設定した列幅を取得
            foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
                {
                    // A zero width in a view column is not copied back, so the stored width is
                    // kept. The KanriNo and splitter widths are copied unconditionally, and the
                    // Key3 width only under the same Key2 conditions SetColWidths used to apply
                    // it.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth != 0)
                    {
                        komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth;
                    }
                }
                else
                {
                    string komokuName = komoku.Name;
                    if (komokuName == "KanriNo")
                    {
                        komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KanriNoCell"].TextWidth;
                    }
                    else if (komokuName == "SyukasakiKey")
                    {
                        if ((this.ReportController.CurrentCondition).Key2 == KomokuID.Syukasaki)
                        {
                            komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Key3Cell"].TextWidth;
                        }
                    }
                    else if (komokuName == "SyohinKey")
                    {
                        if ((this.ReportController.CurrentCondition).Key2 == this.ReportController.Torihikisaki)
                        {
                            komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Key3Cell"].TextWidth;
                        }
                    }
                    else if (komokuName == "TreeView")
                    {
                        komoku.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                    }
                }
            }
        }

        /// <summary>
        /// ビュー要求処理完了直後の処理を処理します
        /// </summary>
        override protected void ViewCompleted(Boolean cancel, IViewDocument viewDocument)
        {
            // 自身の集計情報以外ならスキップする
            if (viewDocument != this.ViewDocument)
            {
                // Completions for any other document are ignored and leave this form untouched.
                return;
            }

            ViewDocument vd = viewDocument as ViewDocument;

            //  ProgressBar非表示
            this.ProgressBarVisible = false;

            //  StatusBar
            StatusMessage.Text = vd.Canceled ? "" : ""; //  中断時表示(StatusMessageの表示は消さないので、何も表示されない)

            // 処理が中止なら処理を抜ける
            if (vd.Canceled)
            {
                // A canceled run stops right after hiding the progress bar, before the data
                // checks.
                return;
            }

            // 対象データがないなら
            if (vd.ReportResult.Count == 0)
            {
                // An empty ReportResult shows an information message and returns focus to the date
                // range, without calling UpdateViewData.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);

                this.RangeDate.Focus();
                return;
            }

            // ビュー情報を更新する。
            this.UpdateViewData();
        }

        /// <summary>
        /// 入力チェックでエラーが発生した場合の処理を処理します
        /// </summary>
        override protected void DisplayConstraintError(Object obj)
        {
            base.DisplayConstraintError(obj);

            // The base handler always runs. The business-error display is added only when obj is a
            // BusinessEntityResult<List<BESE300>>; any other type, or null, stops after the base
            // call.
            BusinessEntityResult<List<BESE300>> result = obj as BusinessEntityResult<List<BESE300>>;
            if (result == null)
            {
                return;
            }

            base.ShowBusinessError(result);
        }

        #endregion

        #region コピー関連イベントで使用する処理をオーバーライド

        /// <summary>
        /// 保有するビューのセルの値をリストにセットして返す
        /// </summary>
        /// <param name="rowIndex">対象とする行番号</param>
        /// <param name="targetCellNames">引数名のセルが対象</param>
        /// <returns>対象行のセルの値が格納されたリスト</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<String> targetCellNames)
        {
            // まずは親クラスのビューの値を取得
            List<string> viewBodyValue = base.GetRowCopyData(rowIndex, targetCellNames);

            // 独自のビューデータ取得
            BESE300 currentBe = new BESE300();
            // rowIndex indexes DisplayEntity directly, the same list ViewMain_DemandCellData draws
            // from, so the entity copied is the one shown on that row.
            currentBe = this.ViewDocument.DisplayEntity[rowIndex];

            int index = 0;
            // viewBodyValue and targetCellNames are walked in step by index. Empty values are
            // skipped with index still advanced, so the blank numeric cells of Kyoyo, Syohin and
            // Kikaku rows stay blank in the copy.
            foreach (string targetCellname in targetCellNames)
            {
                // 文字列以外の項目に対して（親処理で文字列以外はdoubleにキャストされている）
                if (PelrinixStringTool.IsNullOrEmpty(viewBodyValue[index]))
                {
                    index++;
                    continue;
                }
                switch (targetCellname)
                {
                    case "KurikoshiZansuCell":
                        // Numeric cells are replaced by ClTool.GetCopyValueString of the raw
                        // quantity and SuryoKeta instead of the displayed text; cells with any
                        // other name keep the value from the base.
                        viewBodyValue[index] = ClTool.GetCopyValueString(currentBe.KurikoshiZansu, currentBe.SuryoKeta);
                        break;

                    case "SyukasuCell":
                        viewBodyValue[index] = ClTool.GetCopyValueString(currentBe.Syukasu, currentBe.SuryoKeta);
                        break;

                    case "ModorisuCell":
                        viewBodyValue[index] = ClTool.GetCopyValueString(currentBe.Modorisu, currentBe.SuryoKeta);
                        break;

                    case "ZansuCell":
                        viewBodyValue[index] = ClTool.GetCopyValueString(currentBe.Zansu, currentBe.SuryoKeta);
                        break;
                }

                index++;
            }

            return viewBodyValue;
        }

        #endregion

        /// <summary>
        /// 帳票設定ボタンが押下された直後の処理を処理します
        /// </summary>
        protected override void OnOutputSettings()
        {
            // The condition is cloned before the dialog so it can be compared with whatever
            // condition the dialog leaves in CurrentCondition.
            BESE300Condition currentCondition = this.ReportController.CurrentCondition.Clone();

            //ユーザ列幅を控える

            this.PutColWidths();

            // PutColWidths has just stored the current widths into KomokuColumnList, so the dialog
            // starts from them. Any result other than OK ends here with no redraw.
            if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                return;
            }

            BESE300Condition newCondition = this.ReportController.CurrentCondition;

            //  見出し変更時は、Mainに再描画要求する。
            if (!currentCondition.Equals(newCondition))
            {
                // Only a change in IsSyohinMei2, IsKikaku, IsColor or IsSize rebuilds the rows
                // through CreateDisplayData; other differences found by Equals only reapply widths
                // and refresh.
                if (currentCondition.IsSyohinMei2 != newCondition.IsSyohinMei2
                    || currentCondition.IsKikaku != newCondition.IsKikaku
                    || currentCondition.IsColor != newCondition.IsColor
                    || currentCondition.IsSize != newCondition.IsSize)
                {
                    if (this.ViewDocument != null)
                    {
                        // 集計データを作り直し
                        this.ViewDocument.ReportResult.Clear();
                        // ReportResult is cleared and refilled in place from AllResult, and
                        // UpdateViewData then refilters DisplayEntity from it.
                        this.ViewDocument.ReportResult.AddRange(
                                                this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));

                        this.UpdateViewData();
                    }
                }

                //表示列情報更新
                SetColWidths();

                // The view, footer and focus are refreshed for any change the Equals test detects,
                // even when the rows were not rebuilt.
                this.PelrinixInquiryTable.ViewMain.UpdateView();

                this.UpdateFooter();

                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        /// <summary>
        /// 使用されているリソースに、後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is the container the constructor created and handed to ReportController;
            // it is disposed only on the disposing path, before the base form's own cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナサポートに必要なメソッドです。このメソッドの内容を
        /// コードエディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(568, 141);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(592, 203);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RangeDate);
            this.panel2.Size = new System.Drawing.Size(569, 32);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(485, 0);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 50);
            this.panelInquiryTable.Size = new System.Drawing.Size(568, 141);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 274);
            this.FunctionBar.Size = new System.Drawing.Size(592, 24);
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 19;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "出荷日・戻り日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(420, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 320);
            this.MinimumSize = new System.Drawing.Size(608, 358);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "仮出荷一覧表";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }

}
