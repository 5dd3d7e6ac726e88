/*
 * Shows a report as a grid split into header, body and two-line footer columns, optionally beside
 * a tree that groups rows by a first key. InitializeView builds every column once, SetColWidths
 * and PutColWidths move widths between the grid and ReportController.KomokuColumnList, and
 * InitializeFormItemValues and RetrieveFormItemValues move the date range between the RangeDate
 * control and ReportController.CurrentCondition. When a run finishes, ViewCompleted calls
 * UpdateViewData, which fills ViewDocument.DisplayEntity from ReportResult, sets the row count and
 * refreshes the footer. The grid then asks for each cell through ViewMain_DemandCellData, and
 * GetRowCopyData reads the same DisplayEntity by row index, so all of them depend on DisplayEntity
 * being set first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;
using TORMETO.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S6400
{
    /// <summary>
    /// 支払実績表の表示フォームクラスです。
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region 列・セル名称

        /// <summary>
        /// Column names are shared by the head, body and foot collections, so one name such as
        /// COLKOTEI finds the matching column in each part. Cell names are the keys compared in
        /// ViewMain_DemandCellData and GetRowCopyData.
        /// </summary>
        private const string COLKOTEI = "ColKotei";
        private const string CELLSHIHARAIYOTEIBI = "CellShiharaiYoteibi";
        private const string CELLSHIHARAISAKIMEI1 = "CellShiharaisakiMei1";
        private const string KEY2MEICELLKOTEI = "Key2MeiCell_KOTEI";
        private const string COLKURIKOSHIZANDAKA = "ColKurikoshiZandaka";
        private const string CELLKURIKOSHIZANDAKA = "CellKurikoshiZandaka";
        private const string COLSEISANBI = "ColSeisanbi";
        private const string CELLSEISANBI = "CellSeisanbi";
        private const string COLSHIRE = "ColShire";
        private const string CELLSHIRE = "CellShire";
        private const string COLSHIHARAIGAKU = "ColShiharaiGaku";
        private const string CELLSHIHARAIGAKU = "CellShiharaiGaku";
        private const string COLMIBARAIZANDAKA = "ColMibaraiZandaka";
        private const string CELLMIBARAIZANDAKA = "CellMibaraiZandaka";
        /// <summary>
        /// Foot1 cells form the upper footer line and Foot2 cells the lower one.
        /// UpdateFootCellValue writes the amount cells by literal strings equal to these values, so
        /// renaming a constant means changing those literals too.
        /// </summary>
        private const string FOOT1KKOTEI = "Foot1ColKotei";
        private const string FOOT2COLKOTEI = "Foot2ColKotei";
        private const string FOOT1COLKURIKOSHIZANDAKA = "Foot1ColKurikoshiZandaka";
        private const string FOOT2COLKURIKOSHIZANDAKA = "Foot2ColKurikoshiZandaka";
        private const string FOOT1COLSEISANBI = "Foot1ColSeisanbi";
        private const string FOOT2COLSEISANBI = "Foot2ColSeisanbi";
        private const string FOOT1COLSHIRE = "Foot1ColShire";
        private const string FOOT2COLSHIRE = "Foot2ColShire";
        private const string FOOT1COLSHIHARAIGAKU = "Foot1ColShiharaiGaku";
        private const string FOOT2COLSHIHARAIGAKU = "Foot2ColShiharaiGaku";
        private const string FOOT1COLMIBARAIZANDAKA = "Foot1ColMibaraiZandaka";
        private const string FOOT2COLMIBARAIZANDAKA = "Foot2ColMibaraiZandaka";

        /// <summary>
        /// Fixed header captions, passed to CreateCellFixText in InitializeView.
        /// </summary>
        private const string CellNameShiharaiYoteibi = "支払予定";
        private const string CellNameShiharaisaki = "支払先";
        private const string CellNameKurikoshiZandaka = "繰越残高";
        private const string CellNameSeisanbi = "精算日";
        private const string CellNameSeisanShire = "精算期間仕入";
        private const string CellNameShiharaiGaku = "支払金額(現在迄)";
        private const string CellNameMibaraiZandaka = "未払残高";

        #endregion

        /// <summary>支払実績表の印刷物データ機能の取得。</summary>
        internal ViewDocument ViewDocument
        {
            // Narrows the base document to this report's ViewDocument type; the cast throws
            // InvalidCastException if the base holds a different type.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>支払実績表の印刷物データ機能の取得。</summary>
        internal ReportController ReportController
        {
            // The setter stores into the base property, so the base class and this form use the
            // same controller instance.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        #region フォームの初期化

        /// <summary>
        ///  支払実績表の表示フォームクラスのコンストラクタです。
        /// </summary>
        public MainForm()
        {
            // Must run first, because RangeDate is created here and the handlers below are
            // attached to it.
            this.InitializeComponent();
            // The designer code never creates the container, so one is made here; that way
            // ReportController gets a non-null container and Dispose releases it.
            if (null == this.components)
            {
                this.components = new System.ComponentModel.Container();
            }
            // Assigned through the property setter, which hands the controller to the base form.
            ReportController = new ReportController(this, this.components);
            // Changing either end of the date range calls the base recalculation handler.
            this.RangeDate.DateChangedFrom += new EventHandler(base.ReCalcValue_Changed);
            this.RangeDate.DateChangedTo += new EventHandler(base.ReCalcValue_Changed);
        }


        /// <summary>
        /// ビューを初期化します。
        /// </summary>
        protected override void InitializeView()
        {
            // Base initialization runs before any column is added here.
            base.InitializeView();
            TormetoColumn wColumnG = default(TormetoColumn);
            TormetoCell wCell = default(TormetoCell);
            decimal wTreeViewColumnWidth = decimal.Zero;
            decimal wShiharaiYoteibiColumnWidth = decimal.Zero;
            // Reads the saved widths of the date and payee items, which share the combined
            // COLKOTEI column. An item missing from the list leaves its width at zero.
            foreach (KomokuItem wKomokuItem in ReportController.KomokuColumnList)
            {
                if (wKomokuItem.Name == "ShiharaisakiMei1")
                {
                    wTreeViewColumnWidth = (decimal)wKomokuItem.ColumnWidth;
                }
                else if (wKomokuItem.Name == "ShiharaiYoteibi")
                {
                    wShiharaiYoteibiColumnWidth = (decimal)wKomokuItem.ColumnWidth;
                }
            }

            #region ヘッダー列

            //支払予定日・支払先ヘッダー用列
            wColumnG = new TormetoColumn(COLKOTEI);
            // The header of COLKOTEI holds two cells side by side: the date caption at x = 0 and
            // the payee caption shifted right by the date width. For example, widths 80 and 150
            // put the payee caption at x = 80.
            wCell = CreateCellFixText(CELLSHIHARAIYOTEIBI, CellNameShiharaiYoteibi);
            wCell.TextWidth = (float)wShiharaiYoteibiColumnWidth;
            wCell.TextLocation = new PointF(0, 0);
            wColumnG.Cells.Add(wCell);
            wCell = CreateCellFixText(CELLSHIHARAISAKIMEI1, CellNameShiharaisaki);
            wCell.TextWidth = (float)wTreeViewColumnWidth;
            wCell.TextLocation = new PointF((float)wShiharaiYoteibiColumnWidth, 0);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(wColumnG);

            //繰越残高ヘッダー用列
            wColumnG = new TormetoColumn(COLKURIKOSHIZANDAKA);
            wCell = CreateCellFixText(CELLKURIKOSHIZANDAKA, CellNameKurikoshiZandaka);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(wColumnG);

            //精算日ヘッダー用列
            wColumnG = new TormetoColumn(COLSEISANBI);
            wCell = CreateCellFixText(CELLSEISANBI, CellNameSeisanbi);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(wColumnG);

            //精算期間仕入ヘッダー用列
            wColumnG = new TormetoColumn(COLSHIRE);
            wCell = CreateCellFixText(CELLSHIRE, CellNameSeisanShire);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(wColumnG);

            //支払金額ヘッダー用列
            wColumnG = new TormetoColumn(COLSHIHARAIGAKU);
            wCell = CreateCellFixText(CELLSHIHARAIGAKU, CellNameShiharaiGaku);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(wColumnG);

            //未払残高ヘッダー用列
            wColumnG = new TormetoColumn(COLMIBARAIZANDAKA);
            wCell = CreateCellFixText(CELLMIBARAIZANDAKA, CellNameMibaraiZandaka);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(wColumnG);
            // Turns on user resizing for the header columns; the body and foot columns are enabled
            // the same way after they are built.
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            #endregion

            #region ボディ列

            //支払予定日・支払先ボディ用列
            wColumnG = new TormetoColumn(COLKOTEI);
            // KEY2MEICELLKOTEI spans date plus payee width (80 + 150 = 230 in the example) from
            // the origin, on top of the two cells below. It gets text only on DataShiharaiName
            // rows, where DemandCellData leaves the date and payee cells blank and borderless, so
            // the heading shows across both.
            wCell = CreateCellText(KEY2MEICELLKOTEI);
            wCell.TextLocation = new PointF(0, 0);
            wCell.TextWidth = (float)wShiharaiYoteibiColumnWidth + (float)wTreeViewColumnWidth;
            wColumnG.Cells.Add(wCell);
            // Dates are right-aligned; the payee cell below starts where the date cell ends.
            wCell = this.CreateCellText(CELLSHIHARAIYOTEIBI, StringAlignment.Far);
            wCell.TextWidth = (float)wShiharaiYoteibiColumnWidth;
            wCell.TextLocation = new PointF(0, 0);
            wColumnG.Cells.Add(wCell);
            wCell = CreateCellText(CELLSHIHARAISAKIMEI1);
            wCell.TextWidth = (float)wTreeViewColumnWidth;
            wCell.TextLocation = new PointF((float)wShiharaiYoteibiColumnWidth, 0);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(wColumnG);

            //繰越残高ボディ用列
            wColumnG = new TormetoColumn(COLKURIKOSHIZANDAKA);
            // Amount columns use number cells and get formatted text from DemandCellData.
            wCell = this.CreateCellNumber(CELLKURIKOSHIZANDAKA);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(wColumnG);

            //精算日ボディ用列
            wColumnG = new TormetoColumn(COLSEISANBI);
            // The settlement date is a right-aligned text cell, not a number cell.
            wCell = this.CreateCellText(CELLSEISANBI, StringAlignment.Far);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(wColumnG);

            //精算期間仕入ボディ用列
            wColumnG = new TormetoColumn(COLSHIRE);
            wCell = this.CreateCellNumber(CELLSHIRE);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(wColumnG);

            //支払金額ボディ用列
            wColumnG = new TormetoColumn(COLSHIHARAIGAKU);
            wCell = this.CreateCellNumber(CELLSHIHARAIGAKU);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(wColumnG);

            //未払残高ボディ用列
            wColumnG = new TormetoColumn(COLMIBARAIZANDAKA);
            wCell = this.CreateCellNumber(CELLMIBARAIZANDAKA);
            wColumnG.Cells.Add(wCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(wColumnG);

            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);//ボディ部分の列幅Resize設定

            #endregion

            #region フット列

            //フット行
            wColumnG = new TormetoColumn(COLKOTEI);
            // The footer caption column uses the report title colors and holds one caption cell
            // per footer line.
            wColumnG.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);

            // The captions start empty; InitializeFormItemValues fills them once it knows whether
            // grouping by Key1 is active.
            wCell = CreateCellFixText(FOOT1KKOTEI, "");
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            // y = 1 with height 1 puts this cell on the second footer line, under the first cell
            // at y = 0.
            wCell = CreateCellFixText(FOOT2COLKOTEI, "");
            wCell.TextLocation = new PointF(0, 1);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(wColumnG);

            // Each amount footer column has an upper cell (y = 0) and a lower cell (y = 1),
            // matching the two rows UpdateFootCellValue can write.
            wColumnG = new TormetoColumn(COLKURIKOSHIZANDAKA);
            wCell = CreateCellNumber(FOOT1COLKURIKOSHIZANDAKA);
            wCell.TextLocation = new PointF(0, 0);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            wCell = CreateCellNumber(FOOT2COLKURIKOSHIZANDAKA);
            wCell.TextLocation = new PointF(0, 1);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(wColumnG);

            // UpdateFootCellValue writes no value into these settlement date footer cells, so they
            // stay empty.
            wColumnG = new TormetoColumn(COLSEISANBI);
            wCell = CreateCellNumber(FOOT1COLSEISANBI);
            wCell.TextLocation = new PointF(0, 0);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            wCell = CreateCellNumber(FOOT2COLSEISANBI);
            wCell.TextLocation = new PointF(0, 1);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(wColumnG);

            wColumnG = new TormetoColumn(COLSHIRE);
            wCell = this.CreateCellNumber(FOOT1COLSHIRE);
            wCell.TextLocation = new PointF(0, 0);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            wCell = this.CreateCellNumber(FOOT2COLSHIRE);
            wCell.TextLocation = new PointF(0, 1);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(wColumnG);

            wColumnG = new TormetoColumn(COLSHIHARAIGAKU);
            wCell = this.CreateCellNumber(FOOT1COLSHIHARAIGAKU);
            wCell.TextLocation = new PointF(0, 0);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            wCell = this.CreateCellNumber(FOOT2COLSHIHARAIGAKU);
            wCell.TextLocation = new PointF(0, 1);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(wColumnG);

            wColumnG = new TormetoColumn(COLMIBARAIZANDAKA);
            wCell = this.CreateCellNumber(FOOT1COLMIBARAIZANDAKA);
            wCell.TextLocation = new PointF(0, 0);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            wCell = this.CreateCellNumber(FOOT2COLMIBARAIZANDAKA);
            wCell.TextLocation = new PointF(0, 1);
            wCell.TextHeight = 1;
            wColumnG.Cells.Add(wCell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(wColumnG);
            base.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);

            #endregion
        }
        #endregion
        #region 画面制御 関数

        /// <summary>
        /// Adds one tree node for each distinct Key1Code among the Key1Total rows of the result,
        /// then selects the first node.
        /// </summary>
        protected override void UpdateRowCount()
        {
            base.UpdateRowCount();

            // Without a first grouping key there is no tree to fill.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None) return;

            string wTreeNode = string.Empty;
            // GroupBy gives each Key1Code once, and the ContainsKeyOnBinary check skips keys that
            // already have a node, so calling this again adds no duplicates.
            foreach (var wGroup in this.ViewDocument.ReportResult.Where(be => be.DataKubun == BES6400.DataKubunType.Key1Total).GroupBy(be => be.Key1Code))
            {
                if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(wGroup.Key))
                {
                    // The node caption uses the name from the first row of the group.
                    string wKey1Mei1 = wGroup.First().Key1Mei1;
                    // The caption format depends on the grouping kind: year-month keys are
                    // formatted as dates, department keys with the department digit setting, and
                    // any other key with its code and name.
                    if (this.ReportController.CurrentCondition.Key1 == KomokuID.Nengetsu)
                        wTreeNode = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)0, wGroup.Key);
                    else if (this.ReportController.CurrentCondition.Key1 == KomokuID.Bumon)
                        wTreeNode = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, wGroup.Key, wKey1Mei1);
                    else
                        wTreeNode = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, wGroup.Key, wKey1Mei1);

                    // Tag keeps the raw Key1Code, which UpdateViewData compares against each row's
                    // Key1Code.
                    this.PelrinixInquiryTable.TreeView.Nodes.Add(wGroup.Key, wTreeNode).Tag = wGroup.Key;
                }
            }

            // The first node is selected only when at least one node exists.
            if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
        }

        /// <summary>
        /// フッターの表示を更新する。
        /// </summary>
        private void UpdateFooter()
        {
            #region Nullﾁｪｯｸ
            // Without a document there is nothing to total.
            if (null == this.ViewDocument) return;
            #endregion

            // Find returns the first Total row or null; UpdateFootCellValue ignores null, so the
            // footer then keeps its old values.
            BES6400 wAllData = this.ViewDocument.ReportResult.Find(entity => entity.DataKubun == BES6400.DataKubunType.Total);

            // With grouping, the upper line shows the first Key1Total row of DisplayEntity, which
            // is the selected node's subtotal because DisplayEntity was filtered by that key. The
            // lower line shows the grand total. Without grouping, only the upper line is written,
            // matching the one-line footer height set in InitializeFormItemValues.
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.None)
            {//TreeView選択中の場合は上段に表示する
                BES6400 wSelectedTreeNode = this.ViewDocument.DisplayEntity.Find(entity => entity.DataKubun == BES6400.DataKubunType.Key1Total);
                this.UpdateFootCellValue(wSelectedTreeNode, 0);

                this.UpdateFootCellValue(wAllData, 1);
            }
            else this.UpdateFootCellValue(wAllData, 0);
        }

        /// <summary>
        /// 引数で指定したフォッターのデータをフォッターに更新する。
        /// </summary>
        /// <param name="target">表示対象のエンティティ</param>
        /// <param name="row">フォッターのどの行に表示するか：0が上、1が下</param>
        private void UpdateFootCellValue(BES6400 target, int row)
        {
            // A null entity leaves the chosen footer line as it was.
            if (null == target) return;

            // Formats the amounts with the same settings the body cells use, so footer and body
            // figures look alike.
            string wKurikoshiZandaka = ClTool.GetDisplayString(target.KurikoshiZandaka, Digit.None, NumericEditType.Digit, false);
            string wShihara = ClTool.GetDisplayString(target.ShimekiriKikanShire, Digit.None, NumericEditType.Digit, false);
            string wShiharaiKingaku = ClTool.GetDisplayString(target.ShiharaiKingaku, Digit.None, NumericEditType.Digit, false);
            string wMibaraiZandaka = ClTool.GetDisplayString(target.MibaraiZandaka, Digit.None, NumericEditType.Digit, false);

            // Only 0 (upper) and 1 (lower) write anything; any other row value does nothing.
            switch (row)
            {
                case 0:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColKurikoshiZandaka", wKurikoshiZandaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColShire", wShihara);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColShiharaiGaku", wShiharaiKingaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot1ColMibaraiZandaka", wMibaraiZandaka);
                    break;
                case 1:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColKurikoshiZandaka", wKurikoshiZandaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColShire", wShihara);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColShiharaiGaku", wShiharaiKingaku);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue("Foot2ColMibaraiZandaka", wMibaraiZandaka);
                    break;
            }
        }

        /// <summary>
        /// 明細のViewの表示を更新する。
        /// </summary>
        private void UpdateViewData()
        {
            // Clears rows before the null check, so old rows disappear even when no document
            // exists.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (null == this.ViewDocument) return;
            // Without grouping, DisplayEntity refers to the same list as ReportResult, Total row
            // included. With grouping it becomes a new list of rows whose Key1Code equals the
            // selected node's Tag, without the grand Total row; this needs a selected node.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult;
            }
            else
            {
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult.Where(be =>
                be.Key1Code == (string)this.TreeViewSelectedNode.Tag
                && be.DataKubun != BES6400.DataKubunType.Total).ToList();
            }
            if (0 < this.ViewDocument.DisplayEntity.Count)
            {
                // The row count is one less than the entity count: 10 entries give 9 body rows.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;
                // Runs only for a non-empty list, so an empty selection keeps the old record count
                // text.
                UpdateKensu(this.ViewDocument.DisplayEntity);
            }

            //---------------------------------------------------------
            //Viewの表示
            //---------------------------------------------------------
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            // Scrolls back to the first row before repainting. The footer is refreshed after
            // DisplayEntity is set, because UpdateFooter reads it.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.First);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            //Foot値
            this.UpdateFooter();
            //Cursor
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
                this.PelrinixInquiryTable.ViewMain.Focus();
            else
                this.PelrinixInquiryTable.TreeView.Select();
        }
        /// <summary>
        /// 件数を更新する。
        /// </summary>
        /// <param name="displayEntity">表示エンティティ</param>
        private void UpdateKensu(List<BES6400> displayEntity)
        {
            if (null != displayEntity)
            {
                // Counts only Data rows, so headings, subtotals and totals are not included in the
                // "件" figure.
                this.RecordCount.Text = string.Format("{0}件", displayEntity.Count(entity => entity.DataKubun == BES6400.DataKubunType.Data));
                //最新のレスポンスで画面表示する
                this.StatusBar.Update();
            }
        }
        #endregion
        #region "Formイベントをオーバーライド"

        /// <summary>
        /// 画面のデータ入力部の初期値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The calendar style and the first focused item come from system and input settings
            // held by the controller.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            // An empty stored date leaves the control's current value as it is.
            if (this.ReportController.CurrentCondition.CalcDateFrom != IntDate.Empty) this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            if (this.ReportController.CurrentCondition.CalcDateTo != IntDate.Empty) this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            // When IsLatestResultOnly is set, the date control is limited to
            // RangeInputTarget.Current; otherwise both ends are enabled.
            if (this.ReportController.CurrentCondition.IsLatestResultOnly)
                this.RangeDate.RangeEnabled = RangeInputTarget.Current;
            else
                this.RangeDate.RangeEnabled = RangeInputTarget.Both;

            // Without grouping, the footer is one line high and its first caption reads the period
            // total. With grouping it is two lines: the first caption is the Key1 name plus "計"
            // for the subtotal and the second is the period total. This matches the lines
            // UpdateFooter writes.
            string wTotalName = string.Empty;
            string wFootName = string.Empty;
            float wFootHeight = 0;
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {
                this.PelrinixInquiryTable.TreeViewTitle = string.Empty;
                wTotalName = "期 間  合 計";
                wFootHeight = 1;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
                wTotalName = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1,
                    this.ReportController.SysInfo, true) + "計";
                wFootName = "期 間  合 計";
                wFootHeight = 2;
            }

            // The footer height must match how many caption lines are filled, because the second
            // caption cell sits at y = 1.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = wFootHeight;
            this.PelrinixInquiryTable.ViewMain.FootColumns[COLKOTEI].Cells[FOOT1KKOTEI].CellStyle.FixText = wTotalName;
            this.PelrinixInquiryTable.ViewMain.FootColumns[COLKOTEI].Cells[FOOT2COLKOTEI].CellStyle.FixText = wFootName;
        }


        /// <summary>
        /// 画面のデータ入力部の値を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // CompleteCurrent and Exchange are called on the control before its dates are read, so
            // CurrentCondition gets the control's settled From and To values.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        /// <summary>
        /// ツリービューが選択された際の制御
        /// </summary>
        /// <param name="sender">ツリービュー</param>
        /// <param name="args">発生イベント</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Each node selection filters DisplayEntity again for the new key and redraws the grid
            // and footer.
            UpdateViewData();
        }

        /// <summary>
        /// Viewのイベント「表示したいデータのリクエスト」
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="args">デマンドセル用の引数</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            #region Nullﾁｪｯｸ
            // Requests that arrive before a document or display list exists, or for a row index
            // past the list, leave the cell empty.
            if (null == this.ViewDocument || null == this.ViewDocument.DisplayEntity) return;
            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count) return;
            #endregion

            BES6400 wEntity = this.ViewDocument.DisplayEntity[args.RowIndex];
            // A new row cell is built for each request, so style changes apply only to this cell
            // of this row.
            TormetoRowCell wCell = new TormetoRowCell(args.Name);

            // On heading rows the date cell is blank and has no borders, letting the spanning
            // heading cell show. Other rows get all four borders, and a date appears only when
            // ShiharaiYoteiVisible is true and the date is non-zero.
            if (args.Name == CELLSHIHARAIYOTEIBI)
            {
                args.RowCell = wCell;

                if (wEntity.DataKubun == BES6400.DataKubunType.DataShiharaiName)
                {
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.None;
                    return;
                }
                args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Left | TORMETO.Controls.CellBorderSide.Right | TORMETO.Controls.CellBorderSide.Top | TORMETO.Controls.CellBorderSide.Bottom;
                if (wEntity.ShiharaiYoteiVisible && wEntity.ShiharaiYoteibi != 0)
                {
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, wEntity.ShiharaiYoteibi, DateDisplayStyle.NengoWithYear); ;
                }
            }
            else if (args.Name == CELLSHIHARAISAKIMEI1)
            {
                args.RowCell = wCell;

                if (wEntity.DataKubun == BES6400.DataKubunType.DataShiharaiName)
                {
                    args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.None;
                    return;
                }
                args.RowCell.CellStyle.BorderSide = TORMETO.Controls.CellBorderSide.Left | TORMETO.Controls.CellBorderSide.Right | TORMETO.Controls.CellBorderSide.Top | TORMETO.Controls.CellBorderSide.Bottom;
                // Payee text depends on the row kind: Data rows show the code and names,
                // payment-date totals and group totals show a centered bracketed label (the group
                // label uses the Key2 name), and any other kind stays blank with borders.
                switch (wEntity.DataKubun)
                {
                    case BES6400.DataKubunType.Data:
                        args.NewValue = KomokuEdit.EditCode(KomokuID.RefShiharaisaki, ReportController.SysInfo, wEntity.ShiharaisakiCode, wEntity.ShiharaisakiMei1, wEntity.ShiharaisakiMei2);
                        break;
                    case BES6400.DataKubunType.ShiharaiTotal:
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        args.NewValue = "【支払予定日計】";
                        break;
                    case BES6400.DataKubunType.GroupTotal:
                        args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                        args.NewValue = "【" + KomokuEdit.EditBunruiId(ReportController.CurrentCondition.Key2, this.ReportController.SysInfo, true) + "計】";
                        break;
                }
            }
            else if (args.Name == KEY2MEICELLKOTEI)
            {
                // Only heading rows get this text: "■" followed by the Key2 code and name, with
                // department codes formatted using the department digit setting.
                if (wEntity.DataKubun == BES6400.DataKubunType.DataShiharaiName)
                {
                    if (ReportController.CurrentCondition.Key2 == KomokuID.Bumon)
                    {
                        args.NewValue = "■" + KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, wEntity.Key2Code, wEntity.Key2Mei1);
                    }
                    else
                    {
                        args.NewValue = "■" + KomokuEdit.EditCode(ReportController.CurrentCondition.Key2, ReportController.SysInfo, wEntity.Key2Code, wEntity.Key2Mei1);
                    }
                }
            }
            else
            {
                // Heading rows show no dates or amounts.
                if (wEntity.DataKubun == BES6400.DataKubunType.DataShiharaiName) return;

                if (args.Name == CELLSEISANBI)
                {
                    // A settlement date appears only on Data rows whose SeisanKikanTo is not
                    // empty.
                    if (wEntity.DataKubun == BES6400.DataKubunType.Data && wEntity.SeisanKikanTo != IntDate.Empty)
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, (int)wEntity.SeisanKikanTo);
                }
                else if (args.Name == CELLKURIKOSHIZANDAKA)
                {
                    args.NewValue = ClTool.GetDisplayString(wEntity.KurikoshiZandaka, Digit.None, NumericEditType.Digit, false);
                }
                else if (args.Name == CELLSHIRE)
                {
                    args.NewValue = ClTool.GetDisplayString(wEntity.ShimekiriKikanShire, Digit.None, NumericEditType.Digit, false);
                }
                else if (args.Name == CELLSHIHARAIGAKU)
                {
                    args.NewValue = ClTool.GetDisplayString(wEntity.ShiharaiKingaku, Digit.None, NumericEditType.Digit, false);
                }
                else if (args.Name == CELLMIBARAIZANDAKA)
                {
                    // A negative unpaid balance is shown only when IsLatestResultOnly is set;
                    // otherwise, for example, -500 leaves the cell blank.
                    if (wEntity.MibaraiZandaka >= 0 || this.ReportController.CurrentCondition.IsLatestResultOnly)
                        args.NewValue = ClTool.GetDisplayString(wEntity.MibaraiZandaka, Digit.None, NumericEditType.Digit, false);
                }
            }
        }

        /// <summary>
        /// 列幅変更の制御をおこなう。
        /// </summary>
        /// <param name="sender">当オブジェクトを参照しているオブジェクト。</param>
        /// <param name="e">発生したイベント。</param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            //列幅Resize処理
            base.ViewMain_ColumnUserResized(sender, e);

            // The base handler runs first with the original IncreasedWidth, before any change made
            // below.
            TormetoView wView = this.PelrinixInquiryTable.ViewMain;

            // A body resize of the combined column goes to the payee part. If the new payee width
            // would drop below MinColumnWidth, IncreasedWidth is changed so the width becomes 5:
            // width 40 with a change of -60 becomes a change of -35.
            if (e.ResizedTarget == ResizedTarget.Body && e.TargetName == COLKOTEI)
            {//Body部の支払予定日の列幅を調整した時には支払先の列幅を調整する
                TormetoColumn wHeadColumn = wView.HeadColumns[e.TargetName];
                // The last header cell is the payee caption, because InitializeView adds it after
                // the date caption.
                float wTreeViewColumnWidth = wHeadColumn.Cells[wHeadColumn.Cells.Count - 1].TextWidth;
                if (wTreeViewColumnWidth + e.IncreasedWidth < this.MinColumnWidth)
                    e.IncreasedWidth = -1f * (wTreeViewColumnWidth - 5f);
                wHeadColumn.Cells[wHeadColumn.Cells.Count - 1].TextWidth = wTreeViewColumnWidth + e.IncreasedWidth;

                // The body payee cell and the spanning heading cell get the same, possibly
                // clamped, change as the header payee cell, so all three stay aligned.
                TormetoColumn wBodyColumn = wView.BodyColumns[e.TargetName];
                float wBodyHeaderTreeViewColumnWidth = wBodyColumn.Cells[CELLSHIHARAISAKIMEI1].TextWidth;
                wBodyColumn.Cells[CELLSHIHARAISAKIMEI1].TextWidth = wBodyHeaderTreeViewColumnWidth + (float)e.IncreasedWidth;
                wBodyColumn.Cells[KEY2MEICELLKOTEI].TextWidth += (float)e.IncreasedWidth;
            }
            else if (e.ResizedTarget == ResizedTarget.Header)
            {//Header部の支払予定日・支払先の列幅を調整した時には、フッター部、明細部の支払予定日・支払先の列幅を調整する            
                //Header部の支払予定日・支払先をResizeする
                this.AdjustColumnResize(wView.HeadColumns[COLKOTEI], e);

                //Body部の支払予定日をResizeする
                TormetoColumn wBodyColumn = wView.BodyColumns[COLKOTEI];
                // The spanning heading cell gets the header change directly before the body column
                // itself is adjusted.
                TormetoCell wCell = wBodyColumn.Cells[KEY2MEICELLKOTEI];
                wCell.TextWidth += (float)e.IncreasedWidth;

                //Body部の支払予定日・支払先をResizeする                
                AdjustColumnResize(wBodyColumn, e);

                //Foot部の支払予定日・支払先をResizeする                
                AdjustColumnResizeForFoot(wView.FootColumns[COLKOTEI], e);
            }
        }

        /// <summary>
        /// 列幅を設定する。
        /// </summary>
        protected override void SetColWidths()
        {
            // Items whose ColumnName matches a whole column set its head, body and foot widths.
            // The date and payee items set the sub-cells of column 0 and add up to the combined
            // width, so 80 + 150 gives 230 for COLKOTEI and its heading cell. The TreeView item
            // sets the splitter position.
            float wColumnWidth = 0;
            foreach (KomokuItem wKomokuItem in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[wKomokuItem.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[wKomokuItem.ColumnName].TextWidth = wKomokuItem.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[wKomokuItem.ColumnName].TextWidth = wKomokuItem.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[wKomokuItem.ColumnName].TextWidth = wKomokuItem.ColumnWidth;
                }
                else if (wKomokuItem.Name == "ShiharaiYoteibi")
                {
                    wColumnWidth += wKomokuItem.ColumnWidth;

                    // Index 0 is COLKOTEI because InitializeView adds that column first in each
                    // part.
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[CELLSHIHARAIYOTEIBI].TextWidth = wKomokuItem.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells[CELLSHIHARAIYOTEIBI].TextWidth = wKomokuItem.ColumnWidth;
                }
                else if (wKomokuItem.Name == "ShiharaisakiMei1")
                {
                    wColumnWidth += wKomokuItem.ColumnWidth;

                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[CELLSHIHARAISAKIMEI1].TextWidth = wKomokuItem.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells[CELLSHIHARAISAKIMEI1].TextWidth = wKomokuItem.ColumnWidth;
                }
                else if (wKomokuItem.Name == "TreeView")
                {//画面上のツリービューの幅を設定
                    PelrinixInquiryTable.SplitterDistance = (int)wKomokuItem.ColumnWidth;
                }
            }

            this.PelrinixInquiryTable.ViewMain.HeadColumns[COLKOTEI].TextWidth = wColumnWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[COLKOTEI].TextWidth = wColumnWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns[COLKOTEI].TextWidth = wColumnWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells[KEY2MEICELLKOTEI].TextWidth = wColumnWidth;

            // The tree is shown only when a first grouping key is set.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.None)
            {//Topが有効（Treeが表示しない）
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }
            else this.PelrinixInquiryTable.TreeViewVisible = true;
        }

        /// <summary>
        /// 列幅をconfig画面から呼出し可能なように退避する。
        /// </summary>
        protected override void PutColWidths()
        {
            // Works the opposite way from SetColWidths. A zero whole-column width is not saved, so
            // the previous value is kept. The combined column is not saved on its own; it is
            // rebuilt next time as the sum of the date and payee widths.
            foreach (KomokuItem wKomokuItem in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[wKomokuItem.ColumnName] != null)
                {
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[wKomokuItem.ColumnName].TextWidth != 0)
                        wKomokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[wKomokuItem.ColumnName].TextWidth;
                }
                else if (wKomokuItem.Name == "ShiharaiYoteibi")
                {
                    wKomokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[CELLSHIHARAIYOTEIBI].TextWidth;
                }
                else if (wKomokuItem.Name == "ShiharaisakiMei1")
                {
                    wKomokuItem.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[CELLSHIHARAISAKIMEI1].TextWidth;
                }
                else if (wKomokuItem.Name == "TreeView")
                {//ツリービューの幅を退避                    
                    wKomokuItem.ColumnWidth = (float)this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// 処理が完了(中断)されたときに発生するイベント
        /// </summary>
        /// <param name="cancel">中断時にTrueが設定</param>
        /// <param name="viewDocument">このイベントを発生しているオブジェクト</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            #region 他Documentなら何もせず処理終了
            // Comparing as object references ignores completions from any other document instance.
            if ((object)viewDocument != (object)this.ViewDocument) return;
            #endregion

            ViewDocument wDocument = viewDocument as ViewDocument;
            base.ProgressBarVisible = false;
            // Hides the progress bar and shows the break message only when the run was canceled; a
            // canceled run stops here.
            this.StatusMessage.Text = wDocument.Canceled ? Messages.ProcessBreak : string.Empty;
            if (wDocument.Canceled) return;
            // An empty result shows a message and returns focus to the date range; otherwise the
            // grid is filled.
            if (wDocument.ReportResult.Count == 0)
            {
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.RangeDate.Focus();
            }
            else
            {
                this.UpdateViewData();
            }
        }

        #region ★1.1.0.0 add

        /// <summary>
        /// サーバーから返却されたビジネスエラーの通知を受け取ります。(サーバー側から呼ばれます)
        /// </summary>
        /// <param name="obj">通知されたビジネスエラー情報。</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base handling always runs; the business error display follows only when the
            // object is a result for this report's entity list.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BES6400>> be = obj as BusinessEntityResult<List<BES6400>>;
            #region Nullﾁｪｯｸ
            if (null == be) return;
            #endregion

            this.ShowBusinessError(be);
        }

        #endregion

        /// <summary>
        /// ビューのクリップボードコピー時の、行をコピーする時の セルの値を設定 
        /// </summary>
        /// <param name="rowIndex">コピー時の 行の番号</param>
        /// <param name="targetCellNames">コピー時の、対象となる セルの名称</param>
        /// <returns>行をコピーする時のセルの値</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base supplies the displayed text of each target cell. Non-empty entries are then
            // replaced with raw values, amounts through GetCopyValueString and dates with the
            // yyyy/MM/dd format. The payment date is replaced only on Data rows.
            List<string> wList = base.GetRowCopyData(rowIndex, targetCellNames);

            BES6400 wRowData = new BES6400();
            // rowIndex indexes DisplayEntity directly, the same way DemandCellData does.
            wRowData = this.ViewDocument.DisplayEntity[rowIndex];

            //----------------------------
            //Cellの値を編集する
            //----------------------------
            int wIndex = 0;
            // wIndex keeps each name in targetCellNames lined up with its entry in wList; cells
            // left empty by the view stay empty.
            foreach (string wCellName in targetCellNames)
            {
                if (PelrinixStringTool.IsNullOrEmpty(wList[wIndex]) == false)
                {//Viewの値が未設定であるときは編集しない
                    switch (wCellName)
                    {
                        case CELLSHIHARAIYOTEIBI:
                            if (wRowData.DataKubun == BES6400.DataKubunType.Data)
                            {
                                wList[wIndex] = wRowData.ShiharaiYoteibi.ToString("yyyy/MM/dd");
                            }
                            break;
                        case CELLSEISANBI:
                            wList[wIndex] = wRowData.SeisanKikanTo.ToString("yyyy/MM/dd");
                            break;
                        case CELLKURIKOSHIZANDAKA:
                            wList[wIndex] = ClTool.GetCopyValueString(wRowData.KurikoshiZandaka, Digit.None);
                            break;
                        case CELLSHIRE:
                            wList[wIndex] = ClTool.GetCopyValueString(wRowData.ShimekiriKikanShire, Digit.None);
                            break;
                        case CELLSHIHARAIGAKU:
                            wList[wIndex] = ClTool.GetCopyValueString(wRowData.ShiharaiKingaku, Digit.None);
                            break;
                        case CELLMIBARAIZANDAKA:
                            wList[wIndex] = ClTool.GetCopyValueString(wRowData.MibaraiZandaka, Digit.None);
                            break;
                    }
                }
                wIndex++;
            }

            return wList;
        }

        /// <summary>
        /// Releases the container created in the constructor, along with anything registered in it,
        /// before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
                
        #endregion
    }
}
