/*
 * Shows a provisional shipment and return ledger as a report viewer with a tree on the left and a
 * grid whose head, body and foot sections are built in code. InitializeView builds the grid
 * columns and the tree nodes are made in UpdateRowCount, both from the same fetched rows. When a
 * fetch finishes, ViewCompleted calls UpdateViewData, which filters ViewDocument.ReportResult into
 * ViewDocument.DisplayEntity using the selected tree node; UpdateFooter then fills the total rows.
 * The grid asks ViewMain_DemandCellData for each cell's text on demand, indexing DisplayEntity by
 * row, so DisplayEntity must be rebuilt whenever the selection changes. Column widths move between
 * the grid and ReportController.KomokuColumnList through SetColWidths and PutColWidths. Zoom and
 * row copy read the same DisplayEntity rows.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.BusinessEntity;
using System.Collections.Generic;
using System.Data;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.UITools;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.SE200
{
    /// <summary>
    /// SE200 仮出荷受払帳のメインフォームです。
    /// </summary>
    public class MainForm : PelrinixReportViewFormBase
    {
        /// <summary>
        /// Date range input for the calculation period; InitializeFormItemValues loads it from
        /// CurrentCondition.CalcDateFrom/CalcDateTo and RetrieveFormItemValues writes it back, and
        /// both of its change events go to ReCalcValue_Changed.
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDate;

        /// <summary>
        /// Container handed to the ReportController in the constructor and released in Dispose; the
        /// constructor creates it when InitializeComponent leaves it null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose call (disposing true), not on
            // the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region #Designer
        /// <summary>
        /// Hides the base property with a typed view; the cast throws InvalidCastException if the
        /// base holds a document of another type, and yields null when the base value is null,
        /// which UpdateViewData and UpdateFooter check.
        /// </summary>
        internal new ViewDocument ViewDocument { get { return (ViewDocument)base.ViewDocument; } }
        /// <summary>
        /// Typed view of the base controller; the setter stores into the base so base-class code
        /// and this form share the same instance.
        /// </summary>
        internal new ReportController ReportController { get { return (ReportController)base.ReportController; } set { base.ReportController = value; } }

        /// <summary>
        /// 帳票処理クラスを初期化するため[インスタンス生成時に]に呼ばれます。
        /// </summary>
        public MainForm()
        {
            // Form のデザイナ サポートに必要です。
            this.InitializeComponent();
            // InitializeComponent in this form never creates the container, so it is created here
            // before being passed to the controller.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            // The controller must exist before any override below runs, since InitializeView,
            // OnLoad and the width methods all read ReportController.
            this.ReportController = new ReportController(this, this.components);

            // 開始日付が変更されたとき
            this.RangeDate.DateChangedFrom += new System.EventHandler(this.ReCalcValue_Changed);

            // 終了日付が変更されたとき
            this.RangeDate.DateChangedTo += new System.EventHandler(this.ReCalcValue_Changed);

        }
        /// <summary>
        /// このメソッドの内容をコード エディタで変更しないでください。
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
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(610, 145);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(634, 207);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RangeDate);
            this.panel2.Size = new System.Drawing.Size(611, 31);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(527, 0);
            this.ButtonCalc.TabIndex = 1;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 50);
            this.panelInquiryTable.Size = new System.Drawing.Size(610, 145);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 274);
            this.FunctionBar.Size = new System.Drawing.Size(634, 24);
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
            this.ClientSize = new System.Drawing.Size(634, 320);
            this.MinimumSize = new System.Drawing.Size(650, 358);
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "仮出荷受払帳";
            this.ZoomVisible = true;
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region #Table
        /// <summary>
        /// 表示対象ビューのセルを作成します．
        /// </summary>
        protected override void InitializeView()
        {
            // The base call runs first; every column below is appended to the collections it
            // prepares.
            base.InitializeView();

            TormetoColumn column = null;
            TormetoCell tormetoCell = null;
            // Both widths stay 0 when KomokuColumnList has no KanriNo or SyukasakiKey item, so the
            // matching cells start collapsed.
            float width_Kanrino = 0;
            float width_Soko = 0;

            string syu = string.Empty;
            string mod = string.Empty;

            // If an item name appears more than once, the last width read wins.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "KanriNo")
                    width_Kanrino = item.ColumnWidth;
                else if (item.Name == "SyukasakiKey")
                    width_Soko = item.ColumnWidth;
            }            

            // The fixed head column holds two cells side by side: KanriNoCell from x=0 and
            // Key3Cell starting at x=width_Kanrino. With widths 80 and 120, Key3Cell spans 80 to
            // 200.
            column = new TormetoColumn("ColKotei");
            tormetoCell = CreateCellFixText("KanriNoCell", "管理No");
            tormetoCell.TextWidth = width_Kanrino;
            tormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            column.Cells.Add(tormetoCell);
            tormetoCell = CreateCellFixText("Key3Cell", "Key3");
            tormetoCell.TextWidth = width_Soko;
            tormetoCell.TextLocation = new System.Drawing.PointF(width_Kanrino, 0);
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column); 

            column = new TormetoColumn("ColLotNo");
            tormetoCell = CreateCellFixText("LotNoCell", "ロットNo");
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);

            column = new TormetoColumn("ColLotYukoKigen");
            tormetoCell = CreateCellFixText("LotYukoKigenCell", "ロット期限");
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);            
            
            column = new TormetoColumn("ColHizuke");
            tormetoCell = CreateCellFixText("HizukeCell", "日付"); 
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            
            syu = string.Empty;
            mod = string.Empty;

            // The quantity headers depend on the partner type: UkeireKamoku gets
            // deposit/return-back labels, every other type gets shipment/return labels; the
            // remainder header is always A minus B.
            if (this.ReportController.Torihikisaki == KomokuID.UkeireKamoku)
            {
                syu = "A.預り数";
                mod = "B.戻し数";
            }
            else
            {
                syu = "A.出荷数";
                mod = "B.戻り数";
            }

            column = new TormetoColumn("ColSyukasu");
            tormetoCell = CreateCellFixText("SyukasuCell", syu);
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            column = new TormetoColumn("ColModorisu");
            tormetoCell = CreateCellFixText("ModorisuCell", mod);
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            column = new TormetoColumn("ColZansu");
            tormetoCell = CreateCellFixText("ZansuCell", "残数(A-B)");
            
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            column = new TormetoColumn("ColBiko");
            tormetoCell = CreateCellFixText("BikoCell", "備考");
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(column);
            // Resizing is enabled only after the whole head section is populated.
            SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);


            // The body fixed column overlays three cells: Key2MeiCell_KOTEI spans both widths
            // (80+120=200 in the example above) at the origin, while KanriNoCell and Key3Cell sit
            // on top of it. ViewMain_DemandCellData gives Key2MeiCell_KOTEI text only for Meisai
            // rows and the other two only for non-Meisai rows, so the overlapping cells do not
            // show text together.
            column = new TormetoColumn("ColKotei");
            tormetoCell = CreateCellText("Key2MeiCell_KOTEI");
            tormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            tormetoCell.TextWidth = width_Kanrino + width_Soko;
            column.Cells.Add(tormetoCell);
            // Management numbers are right-aligned in the body, unlike the default alignment of
            // Key3Cell.
            tormetoCell = CreateCellText("KanriNoCell", System.Drawing.StringAlignment.Far);
            tormetoCell.TextWidth = width_Kanrino;
            tormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            column.Cells.Add(tormetoCell);
            tormetoCell = CreateCellText("Key3Cell");
            tormetoCell.TextWidth = width_Soko;
            tormetoCell.TextLocation = new System.Drawing.PointF(width_Kanrino, 0);
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColLotNo");
            tormetoCell = CreateCellText("LotNoCell", System.Drawing.StringAlignment.Near);
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);

            column = new TormetoColumn("ColLotYukoKigen");
            tormetoCell = CreateCellNumber("LotYukoKigenCell");
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column); 
            
            column = new TormetoColumn("ColHizuke");
            tormetoCell = CreateCellText("HizukeCell", System.Drawing.StringAlignment.Far);
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            column = new TormetoColumn("ColSyukasu");
            tormetoCell = CreateCellText("SyukasuCell", System.Drawing.StringAlignment.Far);
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            column = new TormetoColumn("ColModorisu");
            tormetoCell = CreateCellText("ModorisuCell", System.Drawing.StringAlignment.Far);
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            column = new TormetoColumn("ColZansu");
            tormetoCell = CreateCellText("ZansuCell", System.Drawing.StringAlignment.Far);
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            column = new TormetoColumn("ColBiko");
            tormetoCell = CreateCellText("BikoCell");
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(column);
            SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

            //
            // Fフッタ行１の設定
            //
            column = new TormetoColumn("ColKotei");
            // The foot fixed column uses the report title colors and holds two one-line label
            // cells stacked at y=0 and y=1; InitializeFormItemValues writes the subtotal and total
            // captions into them.
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
            // The caption is left empty here because it depends on the selected Key1 and is set
            // after the condition is known.
            tormetoCell = CreateCellFixText("KoteiCell1", "");
            tormetoCell.TextHeight = 1;
            column.Cells.Add(tormetoCell);
            tormetoCell = CreateCellFixText("KoteiCell2", "");
            tormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            tormetoCell.TextHeight = 1;
            column.Cells.Add(tormetoCell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //
            // ロットNo
            //
            column = new TormetoColumn("ColLotNo");
            // Every other foot column gets two stacked cells whose suffixes 1 and 2 match footer
            // rows 0 and 1 in UpdateFootCellValue.
            this.AddTextFootCell(column, "LotNoCell1", "LotNoCell2", System.Drawing.StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //
            // ロット有効期限
            //
            column = new TormetoColumn("ColLotYukoKigen");
            this.AddTextFootCell(column, "LotYukoKigenCell1", "LotYukoKigenCell2", System.Drawing.StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //
            // 日付
            //
            column = new TormetoColumn("ColHizuke");
            this.AddTextFootCell(column, "HizukeCell1", "HizukeCell2", System.Drawing.StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //
            // 出荷数
            //
            column = new TormetoColumn("ColSyukasu");
            this.AddTextFootCell(column, "SyukasuCell1", "SyukasuCell2", System.Drawing.StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //
            // 戻り数
            //
            column = new TormetoColumn("ColModorisu");
            this.AddTextFootCell(column, "ModorisuCell1", "ModorisuCell2", System.Drawing.StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //
            // 残数
            //
            column = new TormetoColumn("ColZansu");
            this.AddTextFootCell(column, "ZansuCell1", "ZansuCell2", System.Drawing.StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            //
            // 備考
            //
            column = new TormetoColumn("ColBiko");
            this.AddTextFootCell(column, "BikoCell1", "BikoCell2", System.Drawing.StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(column);

            // Same resize setup as for the head and body sections.
            SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// 文字セルを指定した列に追加します。
        /// </summary>
        private void AddTextFootCell(TormetoColumn column, string cell1Name, string cell2Name, System.Drawing.StringAlignment alignment)
        {
            // Builds the two one-line-high foot cells of a column; the second is moved to y=1 so
            // that, with FootTextHeight 2, the two footer rows sit one above the other.
            TormetoCell tormetoCell;

            tormetoCell = this.CreateCellText(cell1Name, alignment);
            tormetoCell.TextHeight = 1;
            column.Cells.Add(tormetoCell);

            tormetoCell = this.CreateCellText(cell2Name, alignment);
            tormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            tormetoCell.TextHeight = 1;
            column.Cells.Add(tormetoCell);
        }
        #endregion

        #region #Display
        /// <summary>
        /// 毎（第１キー）を選んでいなければ true です。条件画面の「なし」は KomokuIDNothing、保存した条件の既定は None です。
        /// </summary>
        private bool Key1Nashi
        {
            // Picks between the one-level and two-level layouts throughout this form: tree
            // structure, footer height, and which total rows are used.
            get { return this.ReportController.CurrentCondition.Key1 == KomokuID.None || this.ReportController.CurrentCondition.Key1 == KomokuID.KomokuIDNothing; }
        }

        /// <summary>
        /// 行数を再設定します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Fills the tree from the total rows of AllResult. With stock management on, it adds
            // one root per Key1 code from GokeiLine rows. With it off and no Key1 selected, it
            // adds one root per warehouse code from GokeiLine2 rows. Otherwise it adds warehouse
            // roots with Key1 children, both from GokeiLine rows.
            base.UpdateRowCount();
            //保管場所体系対応
            TreeNode node = null;
            string keyText = string.Empty;
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                this.ViewDocument.AllResult.FindAll(source => source.DataKubun == BESE200.DataKubunType.GokeiLine).
                    ForEach(key =>
                    {
                        // Looks for an existing root with this code; a root is added only when
                        // none is found, so several total rows with the same code produce one
                        // node.
                        node = PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(key.Key1Code);
                        if (node == null)
                        {
                            keyText = KomokuEdit.EditCode(ReportController.CurrentCondition.Key1, ReportController.SysInfo, key.Key1Code, key.Key1Mei1);
                            node = PelrinixInquiryTable.TreeView.Nodes.Add(key.Key1Code, keyText);
                            // The Tag holds the raw code; UpdateViewData and UpdateFooter read
                            // Tag.ToString() back as their filter key.
                            node.Tag = key.Key1Code;
                        }
                    });
            }
            else if (this.Key1Nashi)
            {
                this.ViewDocument.AllResult.FindAll(source => source.DataKubun == BESE200.DataKubunType.GokeiLine2).
                    ForEach(key =>
                    {
                        node = PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(key.SokoCode);
                        if (node == null)
                        {
                            // Warehouse roots are labelled with the storage-location
                            // classification format, not with Key1's format.
                            keyText = KomokuEdit.EditCode(KomokuID.HokankashoBunrui, ReportController.SysInfo, key.SokoCode, key.SokoMei);
                            node = PelrinixInquiryTable.TreeView.Nodes.Add(key.SokoCode, keyText);
                            node.Tag = key.SokoCode;
                        }
                    });

            }
            else
            {
                TreeNode key1node = null;
                string key1Text = string.Empty;
                this.ViewDocument.AllResult.FindAll(source => source.DataKubun == BESE200.DataKubunType.GokeiLine).
                    ForEach(key =>
                    {
                        node = PelrinixInquiryTable.TreeView.Nodes.FindOnBinary(key.SokoCode);
                        if (node == null)
                        {
                            keyText = KomokuEdit.EditCode(KomokuID.HokankashoBunrui, ReportController.SysInfo, key.SokoCode, key.SokoMei);
                            node = PelrinixInquiryTable.TreeView.Nodes.Add(key.SokoCode, keyText);
                            node.Tag = key.SokoCode;
                        }

                        // A Key1 child is added under a warehouse only once, however many total
                        // rows repeat the same pair.
                        if (!node.Nodes.ContainsKeyOnBinary(key.Key1Code))
                        {
                            key1Text = KomokuEdit.EditCode(ReportController.CurrentCondition.Key1, ReportController.SysInfo, key.Key1Code, key.Key1Mei1);
                            key1node = node.Nodes.Add(key.Key1Code, key1Text);
                            key1node.Tag = key.Key1Code;
                        }
                        // Runs on every matching row, so each warehouse stays expanded as children
                        // are added.
                        node.ExpandAll();

                    });
            }

            // Selects the first root so UpdateViewData has a key to filter on; when no total rows
            // exist the tree stays empty and the selection is not changed.
            if (PelrinixInquiryTable.TreeView.Nodes.Count > 0)
                this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
        }
        /// <summary>
        /// フッターの表示を更新します。
        /// </summary>
        private void UpdateFooter()
        {
            // Nothing to show before a document exists.
            if (this.ViewDocument == null)
                return;

            // Footer row index: 0 maps to the cells ending in 1 and 1 to those ending in 2.
            int row = 0;

            // With Key1 selected, row 0 gets the Key1 subtotal (the GokeiLine row left in
            // DisplayEntity by UpdateViewData) and row++ moves the main total to row 1. With no
            // Key1, the main total goes to row 0. This matches the captions and FootTextHeight set
            // in InitializeFormItemValues.
            if (!this.Key1Nashi)
            {
                //　副主
                BESE200 subFooter = ViewDocument.DisplayEntity.Find(entity => entity.DataKubun == BESE200.DataKubunType.GokeiLine);
                this.UpdateFootCellValue(subFooter, row++);
            }

            //　主集
            BESE200 mainFooter = null;
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // With stock management on, the main total is the first GokeiLine2 row of the
                // whole result, whatever is selected in the tree.
                mainFooter = ViewDocument.ReportResult.Find(entity => entity.DataKubun == BESE200.DataKubunType.GokeiLine2);
            }
            else
            {
                // Without a selection, the method returns before the main total is written; a
                // subtotal written above stays.
                if (TreeViewSelectedNode == null)
                    return;

                // A child node's warehouse code is on its parent and a root holds it directly;
                // either way the main total is that warehouse's GokeiLine2 row.
                string sokoKey = TreeViewSelectedNode.Parent != null ? TreeViewSelectedNode.Parent.Tag.ToString() : TreeViewSelectedNode.Tag.ToString();
                mainFooter = ViewDocument.ReportResult.Find(entity => (entity.SokoCode == sokoKey) && (entity.DataKubun == BESE200.DataKubunType.GokeiLine2));
            }
            
            // Find yields null when no row matches, and UpdateFootCellValue then leaves the
            // previous footer text in place.
            this.UpdateFootCellValue(mainFooter, row);
        }

        /// <summary>
        /// 指定した行のセルに値を表示します。
        /// </summary>
        private void UpdateFootCellValue(BESE200 target, int row)
        {
            // A null row writes nothing, so the cells keep whatever they last showed.
            if (target == null)
                return;
            // 出荷数
            string syukasu = ClTool.GetDisplayString(target.Syukasu, target.SuryoKeta, NumericEditType.D_NoDefinition, false);
            // 戻り数
            string modorisu = ClTool.GetDisplayString(target.Modorisu, target.SuryoKeta, NumericEditType.D_NoDefinition, false);
            // 残数
            string zansu = ClTool.GetDisplayString(target.Zansu, target.SuryoKeta, NumericEditType.D_NoDefinition, false);

            // Only rows 0 and 1 exist in the foot section; any other index is ignored.
            switch (row)
            {
                case 0:
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("SyukasuCell1", syukasu);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("ModorisuCell1", modorisu);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("ZansuCell1", zansu);
                    break;
                case 1:
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("SyukasuCell2", syukasu);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("ModorisuCell2", modorisu);
                    PelrinixInquiryTable.ViewMain.SetFootCellValue("ZansuCell2", zansu);
                    break;
            }
        }
        /// <summary>
        /// ビューの帳票データを更新します。
        /// </summary>
        private void UpdateViewData()
        {
            // The grid is emptied before the null check, so a missing document leaves an empty
            // grid rather than stale rows.
            PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (this.ViewDocument == null)
            {
                return;
            }
            //
            //保管場所体系対応
            //
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // With stock management on and no Key1, every row except GokeiLine2 is shown;
                // GokeiLine2 rows are kept out of the grid because UpdateFooter reads them from
                // ReportResult.
                if (this.Key1Nashi)
                {
                    this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.
                        Where(be => be.DataKubun != BESE200.DataKubunType.GokeiLine2).
                        ToList();

                }
                else
                {
                    // With Key1 selected, the selected root's Tag is the Key1 code built in
                    // UpdateRowCount.
                    string key1Key = this.TreeViewSelectedNode.Tag.ToString();
                    this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.
                            Where(be => (be.Key1Code == key1Key) && (be.DataKubun != BESE200.DataKubunType.GokeiLine2)).
                            ToList();
                }
            }
            else
            {
                // Without stock management the filter needs a selected node; with none, the grid
                // stays cleared.
                if (this.TreeViewSelectedNode == null)
                {
                    return;
                }
                // A child node means both the warehouse (parent Tag) and Key1 (own Tag) are known.
                if (this.TreeViewSelectedNode.Parent != null)
                {
                    string sokoKey = this.TreeViewSelectedNode.Parent.Tag.ToString();
                    string key1 = this.TreeViewSelectedNode.Tag.ToString();
                      this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.
                            Where(be => (be.SokoCode == sokoKey) && (be.Key1Code == key1) && (be.DataKubun != BESE200.DataKubunType.GokeiLine2)).
                            ToList();
                }
                else if (!this.Key1Nashi && this.TreeViewSelectedNode.Nodes.Count > 0)
                {
                    string sokoKey = this.TreeViewSelectedNode.Tag.ToString();
                    string key1 = this.TreeViewSelectedNode.Nodes[0].Tag.ToString();
                    this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.
                        Where(be => (be.SokoCode == sokoKey) && (be.Key1Code == key1) && (be.DataKubun != BESE200.DataKubunType.GokeiLine2)).
                        ToList();
                }
                else
                {
                    // A warehouse root without children, as when no Key1 is selected, shows every
                    // row of that warehouse.
                    string sokoKey = this.TreeViewSelectedNode.Tag.ToString();
                    this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.
                        Where(be => (be.SokoCode == sokoKey) && (be.DataKubun != BESE200.DataKubunType.GokeiLine2)).
                        ToList();
                }
            }
            // DisplayEntity may still hold GokeiLine rows, which UpdateFooter needs; they are left
            // out of DataRowCount, while ViewMain_DemandCellData indexes DisplayEntity directly by
            // row number. The record count counts only Detail rows. For example, 1 HeaderLine, 4
            // Detail, 1 KanriNoKeiLine and 1 GokeiLine give 6 grid rows and a count of 4.
            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count(entity=> entity.DataKubun != BESE200.DataKubunType.GokeiLine2 && entity.DataKubun != BESE200.DataKubunType.GokeiLine);
                RecordCount.Text = string.Format("{0}件", this.ViewDocument.DisplayEntity.Count(entity => entity.DataKubun == BESE200.DataKubunType.Detail));
                StatusBar.Update();
            }
            // The grid is scrolled to the top and redrawn before the footer is filled;
            // UpdateFooter must run after DisplayEntity is rebuilt because it reads the subtotal
            // from it.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Top);
            PelrinixInquiryTable.ViewMain.UpdateView();
            UpdateFooter();

            // Focus goes to the grid when there is no tree to use, otherwise to the tree.
            if (this.PelrinixInquiryTable.TreeView.Nodes.Count == 0)
                PelrinixInquiryTable.ViewMain.Focus();
            else
                PelrinixInquiryTable.TreeView.Select();

        }
        #endregion

        #region #EventHandler

        /// <summary>
        /// フォームのロード時の処理
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The date range caption follows the partner type, the same split as the quantity
            // headers in InitializeView.
            if (this.ReportController.Torihikisaki == KomokuID.UkeireKamoku)
            {
                this.RangeDate.RangeGroupBoxText = "預り日・戻し日(&A)";
            }
            else
            {
                this.RangeDate.RangeGroupBoxText = "出荷日・戻り日(&A)";
            }

            //保管場所体系対応
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                // With stock management on, the first range condition set to HokankashoBunrui is
                // cleared to None; because of the else-if chain, at most one of Hani1, Hani2 and
                // Hani3 is cleared.
                if (this.ReportController.CurrentCondition.Hani1 == KomokuID.HokankashoBunrui)
                {
                    this.ReportController.CurrentCondition.Hani1 = KomokuID.None;
                }
                else if (this.ReportController.CurrentCondition.Hani2 == KomokuID.HokankashoBunrui)
                {
                    this.ReportController.CurrentCondition.Hani2 = KomokuID.None;
                }
                else if (this.ReportController.CurrentCondition.Hani3 == KomokuID.HokankashoBunrui)
                {
                    this.ReportController.CurrentCondition.Hani3 = KomokuID.None;
                }
            }

        }

        /// <summary>
        /// フォームに値を入れます。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // 年号表示スタイル
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;

            // Which end of the range gets focus first comes from the controller's date input
            // setting.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            // 計算日付で、入力項目データの初期化
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // 選択している得意先区分で、入力項目データの初期化
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["Key3Cell"].CellStyle.FixText = ReportController.SysInfo.GetName(ReportController.Torihikisaki);
            // The base caption is a grand total when stock management is on, and a warehouse total
            // otherwise.
            string baseText = ReportController.SysInfo.ZaikoKanri == RevOnOffType.On ? "合        計" : "倉  庫    計";
            string subText = string.Empty;
            string mainText = string.Empty;
            float height = 0;
            // No Key1 gives a one-row footer holding only the base caption. Otherwise the footer
            // has two rows: row 1 shows the Key1 classification subtotal and row 2 the base
            // caption, matching UpdateFooter's row order.
            if (this.Key1Nashi)
            {
                PelrinixInquiryTable.TreeViewTitle = ReportController.SysInfo.ZaikoKanri==RevOnOffType.On?string.Empty:"倉庫";
                subText = baseText;
                height = 1;
            }
            else
            {
                // The tree title is the Key1 name, prefixed with a warehouse label when the roots
                // are warehouses.
                PelrinixInquiryTable.TreeViewTitle = (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On ? string.Empty : "倉庫－") + ReportController.SysInfo.GetName(ReportController.CurrentCondition.Key1);
                subText = KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key1, ReportController.SysInfo) + "計";
                mainText = baseText;
                height = 2;
            }
            // This height decides how many foot rows the grid lays out, so it must agree with the
            // rows UpdateFooter fills.
            PelrinixInquiryTable.ViewMain.FootTextHeight = height;
            PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiCell1"].CellStyle.FixText = subText;
            PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["KoteiCell2"].CellStyle.FixText = mainText;
        }

        /// <summary>
        /// 入力値の取得を行います。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // The control is brought to its final state through CompleteCurrent and Exchange
            // before its dates are copied back, the reverse of what InitializeFormItemValues
            // loads.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            this.ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
        }

        /// <summary>
        /// ツリーの選択が変更された時に呼ばれます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each change of tree selection re-filters DisplayEntity and refreshes the grid and
            // footer.
            UpdateViewData();
            
        }

        /// <summary>
        /// Supplies each body cell's text when the grid asks for it. Meisai rows fill only the
        /// fixed column's item label. HeaderLine rows show management number, partner, lot and
        /// carried-over remainder. Detail rows show date, quantities, remainder and note.
        /// KanriNoKeiLine and Key2KeiLine rows show a centered caption with subtotals. Cells left
        /// without NewValue stay blank.
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            //部分請求
            if (this.ViewDocument == null || this.ViewDocument.DisplayEntity == null)
            {
                return;
            }

            // Guards against requests beyond DisplayEntity, since the grid row count and the list
            // are set separately.
            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count)
            {
                return;
            }

            BESE200 entity = this.ViewDocument.DisplayEntity[args.RowIndex];
            TormetoRowCell cell = new TormetoRowCell(args.Name);

            //管理ｎｏ
            if (args.Name == "KanriNoCell")
            {
                // A fresh RowCell is assigned so its border can be set per row: Meisai rows have
                // no border, other rows get a bottom frame line.
                args.RowCell = cell;

                // 明細行
                if (entity.DataKubun == BESE200.DataKubunType.Meisai)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Off;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Off | CellBorderSide.FrameBottomOn;
                    if (entity.DataKubun == BESE200.DataKubunType.HeaderLine)
                    {
                        // Among non-Meisai rows, only the HeaderLine row shows the management
                        // number; subtotal rows leave it blank.
                        args.NewValue = entity.KanriNo;
                    }
                }
            }
            //Key3
            else if (args.Name == "Key3Cell")
            {
                args.RowCell = cell;
                // 明細行
                if (entity.DataKubun == BESE200.DataKubunType.Meisai)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Off;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.Off | CellBorderSide.FrameBottomOn;
                    switch (entity.DataKubun)
                    {
                        case BESE200.DataKubunType.HeaderLine:
                            // The partner is formatted according to the partner type chosen for
                            // this report, using its code and both name parts.
                            args.NewValue = KomokuEdit.EditCode(ReportController.Torihikisaki, ReportController.SysInfo, entity.SyukasakiCode, entity.SyukasakiMei1, entity.SyukasakiMei2);
                            break;
                        case BESE200.DataKubunType.KanriNoKeiLine:
                            args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                            args.NewValue = "【管理No    計】";
                            break;
                        case BESE200.DataKubunType.Key2KeiLine:
                            args.RowCell.CellStyle.Alignment = System.Drawing.StringAlignment.Center;
                            // The Key2 subtotal caption uses the Key2 classification name in its
                            // short form.
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key2, ReportController.SysInfo, true) + "計】";
                            break;
                    }
                } 
            }
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                args.RowCell = cell;
                if (entity.DataKubun == BESE200.DataKubunType.Meisai)
                {
                    // Meisai rows label the item with a lot-style caption when Key2 is one of the
                    // two lot keys, otherwise with the item number format.
                    args.NewValue = (ReportController.CurrentCondition.Key2 == KomokuID.Key2ShohinLot || ReportController.CurrentCondition.Key2 == KomokuID.HinbanTokiLot) ?
                        "■" + KomokuEdit.EditLotCaption(ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1)
                        : "■" + KomokuEdit.EditCode(KomokuID.Hinban, this.ReportController.SysInfo, entity.Key2Code, entity.Key2Mei1);
                }
            }
            else if (entity.DataKubun == BESE200.DataKubunType.Meisai)
            {
                // Meisai rows end here, so every column right of the fixed column stays blank for
                // them.
                return;
            }
            else if (args.Name == "HizukeCell")
            {
                // Only Detail rows show a date; header and subtotal rows leave it empty.
                if (entity.DataKubun == BESE200.DataKubunType.Detail)
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, entity.Hizuke);
            }
            else if (args.Name == "SyukasuCell")
            {
                // Subtotal rows and Detail rows both show the shipped quantity, but pass a
                // different last argument to GetDisplayString; HeaderLine rows leave it blank.
                if (entity.DataKubun == BESE200.DataKubunType.Key2KeiLine || entity.DataKubun == BESE200.DataKubunType.KanriNoKeiLine)
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Syukasu, entity.SuryoKeta, NumericEditType.D_NoDefinition,false);
                }
                else if (entity.DataKubun == BESE200.DataKubunType.Detail)
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Syukasu, entity.SuryoKeta, NumericEditType.D_NoDefinition,true);
                }
            }
            else if (args.Name == "ModorisuCell")
            {
                // Same row rules as the shipped quantity cell, applied to the returned quantity.
                if (entity.DataKubun == BESE200.DataKubunType.Key2KeiLine || entity.DataKubun == BESE200.DataKubunType.KanriNoKeiLine)
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Modorisu, entity.SuryoKeta, NumericEditType.D_NoDefinition, false);
                }
                else if (entity.DataKubun == BESE200.DataKubunType.Detail)
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Modorisu, entity.SuryoKeta, NumericEditType.D_NoDefinition, true);
                }
            }
            else if (args.Name == "ZansuCell")
            {
                // HeaderLine rows show the remainder carried over from before the period; every
                // other non-Meisai row shows its own remainder.
                if (entity.DataKubun == BESE200.DataKubunType.HeaderLine)
                {
                    args.NewValue = ClTool.GetDisplayString(entity.KurikoshiZansu, entity.SuryoKeta, NumericEditType.D_NoDefinition, false);
                }
                else
                {
                    args.NewValue = ClTool.GetDisplayString(entity.Zansu, entity.SuryoKeta, NumericEditType.D_NoDefinition, false);
                }
            }
            else if (args.Name == "BikoCell")
            {
                // HeaderLine rows get the carried-over caption; Detail rows show their note;
                // subtotal rows stay blank.
                if (entity.DataKubun == BESE200.DataKubunType.HeaderLine)
                {
                    args.NewValue = "【繰越残数】";
                }
                else if (entity.DataKubun == BESE200.DataKubunType.Detail)
                {
                    args.NewValue = entity.Biko;
                }
            }
            else if (args.Name == "LotNoCell")
            {
                // Lot number appears only on HeaderLine rows.
                if (entity.DataKubun == BESE200.DataKubunType.HeaderLine)
                {
                    args.NewValue = entity.LotNo;
                }
            }
            else if (args.Name == "LotYukoKigenCell")
            {
                // The lot expiry is shown only on HeaderLine rows whose lot limit is not
                // IntDate.Empty.
                if ((entity.LotLimit != IntDate.Empty) && (entity.DataKubun == BESE200.DataKubunType.HeaderLine))
                {
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, entity.LotLimit);
                }
            }
        }
        #endregion

        #region #ColumnWidth
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // After the base handling, keeps the overlapping cells of the fixed column in step
            // with the resized width.
            base.ViewMain_ColumnUserResized(sender, e);
            TormetoView viewMain = PelrinixInquiryTable.ViewMain;
            // 区分項目１の合計フッター項目の最終列の列幅が変更された
            if (e.ResizedTarget == ResizedTarget.FootCell && e.TargetName == "ColKotei")
            {
                // Dragging the fixed foot column changes only the last cell of the fixed column.
                // The head column is read to find that cell's current width.
                TormetoColumn column = viewMain.HeadColumns[e.TargetName];
                // If the drag would leave that cell below MinColumnWidth, the delta is rewritten
                // so the cell ends at 5. For example, a width of 40 dragged by -50 gives -10, so
                // IncreasedWidth becomes -(40-5) = -35 and the width becomes 5.
                if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = (-1) * (column.Cells[column.Cells.Count - 1].TextWidth - 5);
                }
                TormetoCell modifyCell = column.Cells[column.Cells.Count - 1];
                modifyCell.TextWidth = modifyCell.TextWidth + e.IncreasedWidth;
                // The same delta goes to the body's last cell and to the full-span
                // Key2MeiCell_KOTEI, so the item label keeps covering both key cells.
                column = viewMain.BodyColumns[e.TargetName];                
                modifyCell = column.Cells[column.Cells.Count - 1];
                modifyCell.TextWidth = modifyCell.TextWidth + e.IncreasedWidth;
                modifyCell = column.Cells["Key2MeiCell_KOTEI"];
                modifyCell.TextWidth = modifyCell.TextWidth + e.IncreasedWidth;
            }
            // 区分項目１の列幅が変更された
            else if (e.ResizedTarget == ResizedTarget.Column)
            {
                // For a column resize, the head and body fixed columns go through
                // AdjustColumnResize, and the body's full-span cell is widened by the same delta
                // first; the foot column goes through AdjustColumnResizeForFoot.
                this.AdjustColumnResize(viewMain.HeadColumns["ColKotei"], e);
                TormetoColumn column = viewMain.BodyColumns["ColKotei"];
                TormetoCell modifyCell = column.Cells["Key2MeiCell_KOTEI"];
                modifyCell.TextWidth = modifyCell.TextWidth + e.IncreasedWidth;
                this.AdjustColumnResize(column, e);
                this.AdjustColumnResizeForFoot(viewMain.FootColumns["ColKotei"], e);
            }

        }

        protected override void SetColWidths()
        {
            // Sum of the management number and partner widths, used as the width of the whole
            // fixed column.
            float KoteiWidth = 0;
            foreach (KomokuItem item in ReportController.KomokuColumnList)
            {

                // Items that name a grid column set that column in all three sections; the fixed
                // column's items are handled through their inner cells.
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "KanriNo")
                {
                    // Only the head and body inner cells are sized; the foot fixed column gets the
                    // summed width below.
                    KoteiWidth = KoteiWidth + item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KanriNoCell"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["KanriNoCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "SyukasakiKey")
                {
                    KoteiWidth = KoteiWidth + item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Key3Cell"].TextWidth = item.ColumnWidth;
                    PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key3Cell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The TreeView item stores the splitter position as its width.
                    PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }
            // With KanriNo 80 and SyukasakiKey 120, the fixed column and the body's full-span
            // label both become 200.
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = KoteiWidth;
            PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = KoteiWidth;
            PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = KoteiWidth;
            PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = KoteiWidth;


            // With stock management on and no Key1 the tree is hidden, because UpdateViewData then
            // shows every row without reading a selection.
            if (ReportController.SysInfo.ZaikoKanri == RevOnOffType.On && this.Key1Nashi)
            {
                PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                PelrinixInquiryTable.TreeViewVisible = true;
            }
            // Lot number and lot expiry are hidden by setting their width to 0 when the lot option
            // is off or the partner type is UkeireKamoku.
            if (this.ReportController.CurrentCondition.SysInfo.LotOption == OnOffType.Off || ReportController.Torihikisaki == KomokuID.UkeireKamoku)
            {
                // 列表示で出力しない場合は列幅を0に設定
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotNo"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotNo"].TextWidth = 0;
            }

            if (this.ReportController.CurrentCondition.SysInfo.LotOption == OnOffType.Off || ReportController.Torihikisaki == KomokuID.UkeireKamoku)
            {
                // 列表示で出力しない場合は列幅を0に設定
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColLotYukoKigen"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColLotYukoKigen"].TextWidth = 0;
                this.PelrinixInquiryTable.ViewMain.FootColumns["ColLotYukoKigen"].TextWidth = 0;
            }
        }

        /// <summary>
        /// Copies the current widths back into KomokuColumnList, the reverse of SetColWidths.
        /// </summary>
        protected override void PutColWidths()
        {
            foreach (KomokuItem item in ReportController.KomokuColumnList)
            {
                if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // A width of 0, as set for hidden lot columns, is not saved, so the previously
                    // stored width is kept for when the column is shown again.
                    if (PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else if (item.Name == "KanriNo")
                {
                    // The fixed column's parts are saved from the head cells, which SetColWidths
                    // sizes together with the body cells.
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["KanriNoCell"].TextWidth;
                }
                else if (item.Name == "SyukasakiKey")
                {
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Key3Cell"].TextWidth;
                }
                else if (item.Name == "SyohinKey")
                {
                    // A SyohinKey item is saved with the same Key3Cell width as SyukasakiKey.
                    item.ColumnWidth = PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Key3Cell"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    item.ColumnWidth = PelrinixInquiryTable.SplitterDistance;
                }
            }
        }
        #endregion

        #region #OutPut
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Ignores completions that belong to a document other than the current one.
            if (viewDocument != ViewDocument) return;

            ViewDocument document = viewDocument as ViewDocument;
            base.ProgressBarVisible = false;
            StatusMessage.Text = document.Canceled ? "" : "";

            // A canceled fetch stops after the progress bar is hidden and leaves the grid as it
            // was.
            if (document.Canceled)
            {
                return;
            }
            else if (document.ReportResult.Count == 0)
            {
                // With no rows, a message is shown and focus returns to the date range so the
                // period can be changed.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                this.RangeDate.Focus();
                return;
            }
            else
            {
                // Only a non-empty, non-canceled result refreshes the grid and footer.
                UpdateViewData();
            }
        }
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);

            // Only results of the BESE200 list type are shown as business errors; other objects
            // get just the base handling.
            BusinessEntityResult<List<BESE200>> result = obj as BusinessEntityResult<List<BESE200>>;

            if (result == null)
                return;

            ShowBusinessError(result);

        }
        #endregion

        #region #Zoom
        protected override void ExecuteZoom(int row)
        {
            base.ExecuteZoom(row);

            // The row index is used directly on DisplayEntity; GetZoomEnabled allows zoom only on
            // HeaderLine and Detail rows.
            BESE200 entity = this.ViewDocument.DisplayEntity[row];

            // Opens the slip entry client for the row's HeaderId: SD100 when this report runs as
            // SD200, SE100 otherwise.
            if (ReportController.ProgramId == "SD200")
                this.ReportController.CallLaunchClient("SD100", entity.HeaderId, true);
            else
            {
                this.ReportController.CallLaunchClient("SE100", entity.HeaderId,true );
            }
        }
        protected override bool GetZoomEnabled()
        {
            if (base.GetZoomEnabled() == false)
            {
                return false;
            }
            System.Drawing.Rectangle selectedArea = PelrinixInquiryTable.ViewMain.SelectedArea;
            // Only the top row of the selection is checked.
            int row = selectedArea.Y;
            var kubun = this.ViewDocument.DisplayEntity[row].DataKubun;
            // Zoom is offered only for rows that carry a slip header: HeaderLine and Detail rows.
            if (kubun == BESE200.DataKubunType.HeaderLine || kubun == BESE200.DataKubunType.Detail)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region #RowCopy
        /// <summary>
        /// 行コピー用のデータを取得します。
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="targetCellNames"></param>
        /// <returns></returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // Starts from the base's displayed strings and replaces the non-empty date and
            // quantity values with values suited for pasting.
            List<string> values = base.GetRowCopyData(rowIndex, targetCellNames);

            BESE200 entity = new BESE200();
            entity = this.ViewDocument.DisplayEntity[rowIndex];

            // 選択した列毎に取得する行を判断します。
            int columnIndex = 0;
            // values and targetCellNames are walked together by position, so each string is
            // matched to the cell name at the same index.
            foreach (string columnName in targetCellNames)
            {
                // Empty entries are kept empty, so cells the grid leaves blank, such as quantities
                // on header rows, stay blank in the copy.
                if (!PelrinixStringTool.IsNullOrEmpty(values[columnIndex]))
                {
                    switch (columnName)
                    {
                        case "HizukeCell":
                            // Dates are written in yyyy/MM/dd form instead of the era-style
                            // display.
                            values[columnIndex] = entity.Hizuke.ToString("yyyy/MM/dd");
                            break;
                        case "SyukasuCell":
                            // Quantities use the copy format for the row's decimal digits rather
                            // than the display format.
                            values[columnIndex] = ClTool.GetCopyValueString(entity.Syukasu, entity.SuryoKeta);
                            break;
                        case "ModorisuCell":
                            values[columnIndex] = ClTool.GetCopyValueString(entity.Modorisu,entity.SuryoKeta);
                            break;
                        case "ZansuCell":
                            values[columnIndex] = ClTool.GetCopyValueString(entity.Zansu, entity.SuryoKeta);
                            break;
                        case "LotYukoKigenCell":
                            values[columnIndex] = entity.LotLimit.ToString("yyyy/MM/dd");
                            break;
                        default:
                            break;
                    }

                }
                columnIndex++;
            }
            return values;
        }
        #endregion
    }
}
