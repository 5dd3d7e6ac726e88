/*
 * Shows report rows in a grid whose head, body and two-row foot share column names, and whose
 * first column, ColKotei, packs the KaisyuYoteibi and TokuisakiMei1 sub-cells side by side.
 * InitializeView builds the columns once, and SetColWidths and PutColWidths copy widths between
 * ReportController.KomokuColumnList and the view. InitializeFormItemValues and
 * RetrieveFormItemValues move the date range between CurrentCondition and RangeDate. When the
 * report finishes, ViewCompleted calls UpdateViewData, which fills ViewDocument.DisplayEntity,
 * sets the row count and writes the footer. When CurrentCondition.Key1 is not Non, UpdateRowCount
 * adds one tree node per Key1Code, and selecting a node filters DisplayEntity to that code.
 * ViewMain_DemandCellData and GetRowCopyData both index DisplayEntity by row, so it must be filled
 * before the grid asks for cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.UITools;
using TORMETO.Controls;
using System.Drawing;
using TORMETO.Pelrinix.Tools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.H6400
{
    /// <summary>
    /// 画面定義を表すクラスを提供します。
    /// </summary>
    public partial class MainForm : PelrinixReportViewFormBase
    {
        #region "プロパティ"

        /// <summary> 出力データを管理するクラスを取得します。</summary>
        internal ViewDocument ViewDocument
        {
            // Casts the base document to this form's ViewDocument type. A null base value comes
            // back as null, which the update methods check for; a document of any other type makes
            // the cast throw.
            get
            {
                return (ViewDocument)base.ViewDocument;
            }
        }

        /// <summary>ビューコントローラを取得もしくは設定します。</summary>
        internal new ReportController ReportController
        {
            // Hides the base property with the concrete controller type. The setter writes through
            // to base.ReportController, so the base class and this form share one controller.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        #endregion

        #region "新規･破棄"

        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public MainForm()
        {
            // Runs first because RangeDate is created inside InitializeComponent, and the event
            // handlers below attach to it.
            InitializeComponent();

            // The designer code in this class never creates components, but the controller built
            // below is handed this container, so one is created here when it is missing.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }

            // コントローラ
            this.ReportController = new ReportController(this,this.components);
            
            // A change to either end of the date range calls the same ReCalcValue_Changed handler.
            this.RangeDate.DateChangedFrom += new EventHandler(ReCalcValue_Changed);
            this.RangeDate.DateChangedTo += new EventHandler(ReCalcValue_Changed);

        }

        #endregion

        #region "画面初期化"

        /// <summary>
        /// 内部コントロールの外見を初期化します。
        /// バージョンアップ等の用途で通常、利用者がカスタマイズ可能な部位を表現する為に利用されます。
        /// </summary>
        protected override void InitializeView()
        {
            // The base setup runs before any column is added here, so these columns are added on
            // top of whatever the base prepares.
            base.InitializeView();

            // The starting widths of the two ColKotei sub-cells come from the KomokuColumnList
            // items named KaisyuYoteibi and TokuisakiMei1. If an item is missing, its width stays
            // 0; if a name appears twice, the last one wins. With 80 and 200, the TokuisakiMei1
            // cell starts at x = 80, and the body's spanning cell is 280 wide.
            float KaisyuYoteibiWidth = 0;
            float TokuisakiMeiWidth = 0;
            foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
            {
                if (komoku.Name == "TokuisakiMei1")
                {
                    TokuisakiMeiWidth = komoku.ColumnWidth;
                }
                else if (komoku.Name == "KaisyuYoteibi")
                {
                    KaisyuYoteibiWidth = komoku.ColumnWidth;
                }
            }

            // 見出し - 工程
            TormetoColumn headColKotei;
            TormetoCell cell;
            // The header ColKotei holds two fixed-text cells on one line: KaisyuYoteibi at x = 0,
            // and TokuisakiMei1 just to its right.
            headColKotei = new TormetoColumn("ColKotei");
            cell = this.CreateCellFixText("CellKaisyuYoteibi", "回収予定");
            cell.TextWidth = KaisyuYoteibiWidth;
            cell.TextLocation = new PointF(0, 0);
            headColKotei.Cells.Add(cell);

            cell = this.CreateCellFixText("CellTokuisakiMei1", "得意先");
            cell.TextWidth = TokuisakiMeiWidth;
            // The x offset equals the width of the first cell, so the two cells meet edge to edge.
            // ViewMain_ColumnUserResized depends on this cell being the last one in the header
            // column.
            cell.TextLocation = new PointF(KaisyuYoteibiWidth, 0);
            headColKotei.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColKotei);
            // 見出し - 繰越残高
            TormetoColumn headColKurikoshiZandaka;
            // Each remaining header column holds a single fixed-text cell. Its width is not set
            // here; SetColWidths sets it later by matching the column name.
            headColKurikoshiZandaka = new TormetoColumn("ColKurikoshiZandaka");
            cell = this.CreateCellFixText("CellKurikoshiZandaka", "繰越残高");
            headColKurikoshiZandaka.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColKurikoshiZandaka);

            // 見出し - 請求日
            TormetoColumn headColSeikyubi;
            headColSeikyubi = new TormetoColumn("ColSeikyubi");
            cell = this.CreateCellFixText("CellSeikyubi", "請求日");
            headColSeikyubi.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColSeikyubi);

            // 見出し - 請求期間内売上
            TormetoColumn headColUriage;
            headColUriage = new TormetoColumn("ColUriage");
            cell = this.CreateCellFixText("CellUriage", "請求期間売上");
            headColUriage.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColUriage);

            // 見出し - 回収金額
            TormetoColumn headCollKaisyuKingaku;
            headCollKaisyuKingaku = new TormetoColumn("ColKaisyuKingaku");
            cell = this.CreateCellFixText("CellKaisyuKingaku", "回収金額(現在迄)");
            headCollKaisyuKingaku.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(headCollKaisyuKingaku);

            // 見出し - 未回収残高
            TormetoColumn headCollMisyuZandaka;
            headCollMisyuZandaka = new TormetoColumn("ColMisyuZandaka");
            cell = this.CreateCellFixText("CellMisyuZandaka", "未回収残高");
            headCollMisyuZandaka.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(headCollMisyuZandaka);

            // 見出し - 回収率
            TormetoColumn headColKaisyuritsu;
            headColKaisyuritsu = new TormetoColumn("ColKaisyuritsu");
            cell = this.CreateCellFixText("CellKaisyuritsu", "回収率");
            headColKaisyuritsu.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColKaisyuritsu);

            //     ユーザ列幅を調整する
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            // 明細 - 工程
            TormetoColumn bodyColKotei;
            // The body ColKotei stacks three cells. Key2MeiCell_KOTEI spans the whole width, and
            // the KaisyuYoteibi and TokuisakiMei1 cells lie over it. ViewMain_DemandCellData gives
            // the spanning cell a value only on KaisyuYoteibiTotal rows and leaves the other two
            // empty there, so each row shows either one wide label or the two sub-cells.
            bodyColKotei = new TormetoColumn("ColKotei");
            cell = this.CreateCellText("Key2MeiCell_KOTEI");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = KaisyuYoteibiWidth + TokuisakiMeiWidth;
            bodyColKotei.Cells.Add(cell);

            // Aligned to the far side because this cell holds a formatted date.
            cell = this.CreateCellText("CellKaisyuYoteibi", StringAlignment.Far);
            cell.TextWidth = KaisyuYoteibiWidth;
            cell.TextLocation = new PointF(0, 0);
            bodyColKotei.Cells.Add(cell);

            cell = this.CreateCellText("CellTokuisakiMei1");
            cell.TextWidth = TokuisakiMeiWidth;
            cell.TextLocation = new PointF(KaisyuYoteibiWidth, 0);
            bodyColKotei.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColKotei);

            // 明細 - 繰越残高
            TormetoColumn bodyColKurikoshiZandaka;
            bodyColKurikoshiZandaka = new TormetoColumn("ColKurikoshiZandaka");
            // Amount columns use number cells; their text is formatted in ViewMain_DemandCellData
            // with comma grouping and no decimals.
            cell = this.CreateCellNumber("CellKurikoshiZandaka");
            bodyColKurikoshiZandaka.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColKurikoshiZandaka);

            // 明細 - 請求日
            TormetoColumn bodyColSeikyubi;
            bodyColSeikyubi = new TormetoColumn("ColSeikyubi");
            // A text cell rather than a number cell, because it shows a formatted date
            // (SeikyuKikanTo).
            cell = this.CreateCellText("CellSeikyubi", StringAlignment.Far);
            bodyColSeikyubi.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColSeikyubi);

            // 明細 - 請求期間内売上
            TormetoColumn bodyColUriage;
            bodyColUriage = new TormetoColumn("ColUriage");
            cell = this.CreateCellNumber("CellUriage");
            bodyColUriage.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColUriage);

            // 明細 - 回収金額
            TormetoColumn bodyColKaisyuKingaku;
            bodyColKaisyuKingaku = new TormetoColumn("ColKaisyuKingaku");
            cell = this.CreateCellNumber("CellKaisyuKingaku");
            bodyColKaisyuKingaku.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColKaisyuKingaku);

            // 明細 - 未回収残高
            TormetoColumn bodyColMisyuZandaka;
            bodyColMisyuZandaka = new TormetoColumn("ColMisyuZandaka");
            cell = this.CreateCellNumber("CellMisyuZandaka");
            bodyColMisyuZandaka.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColMisyuZandaka);

            // 明細 - 回収率
            TormetoColumn bodyColKaisyuritsu;
            bodyColKaisyuritsu = new TormetoColumn("ColKaisyuritsu");
            cell = this.CreateCellNumber("CellKaisyuritsu");
            bodyColKaisyuritsu.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColKaisyuritsu);

            // ユーザ列幅を調整する
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

            // 合計 - 工程
            TormetoColumn footColKotei;
            // Every foot column has two cells, each one line high, at y = 0 and y = 1.
            // UpdateFooter fills the Foot1* cells as the first line and the Foot2* cells as the
            // second. InitializeFormItemValues sets FootTextHeight to 1 or 2, which decides how
            // much of this shows.
            footColKotei = new TormetoColumn("ColKotei");
            // Only the ColKotei foot column gets the report title colors, because it carries the
            // row labels.
            footColKotei.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
            // Created with empty text. InitializeFormItemValues writes the real label once it
            // knows whether Key1 grouping is active.
            cell = this.CreateCellFixText("Foot1ColKotei", "");
            cell.TextHeight = 1;
            footColKotei.Cells.Add(cell);
            cell = this.CreateCellFixText("Foot2ColKotei", "");
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            footColKotei.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(footColKotei);

            // 合計 - 繰越残高
            TormetoColumn footColKurikoshiZandaka;
            footColKurikoshiZandaka = new TormetoColumn("ColKurikoshiZandaka");
            cell = this.CreateCellNumber("Foot1ColKurikoshiZandaka");
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            footColKurikoshiZandaka.Cells.Add(cell);
            cell = this.CreateCellNumber("Foot2ColKurikoshiZandaka");
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            footColKurikoshiZandaka.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(footColKurikoshiZandaka);

            // 合計 - 請求日
            TormetoColumn footColSeikyubi;
            // UpdateFootCellValue never writes Foot1ColSeikyubi or Foot2ColSeikyubi, so these
            // cells keep their initial empty content.
            footColSeikyubi = new TormetoColumn("ColSeikyubi");
            cell = this.CreateCellNumber("Foot1ColSeikyubi");
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            footColSeikyubi.Cells.Add(cell);
            cell = this.CreateCellNumber("Foot2ColSeikyubi");
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            footColSeikyubi.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(footColSeikyubi);

            // 合計 - 請求期間内売上
            TormetoColumn footColUriage;
            footColUriage = new TormetoColumn("ColUriage");
            cell = this.CreateCellNumber("Foot1ColUriage");
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            footColUriage.Cells.Add(cell);
            cell = this.CreateCellNumber("Foot2ColUriage");
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            footColUriage.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(footColUriage);

            // 合計 - 回収金額
            TormetoColumn footCollKaisyuKingaku;
            footCollKaisyuKingaku = new TormetoColumn("ColKaisyuKingaku");
            cell = this.CreateCellNumber("Foot1ColKaisyuKingaku");
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            footCollKaisyuKingaku.Cells.Add(cell);
            cell = this.CreateCellNumber("Foot2ColKaisyuKingaku");
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            footCollKaisyuKingaku.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(footCollKaisyuKingaku);

            // 合計 - 未回収残高
            TormetoColumn footCollMisyuZandaka;
            footCollMisyuZandaka = new TormetoColumn("ColMisyuZandaka");
            cell = this.CreateCellNumber("Foot1ColMisyuZandaka");
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            footCollMisyuZandaka.Cells.Add(cell);
            cell = this.CreateCellNumber("Foot2ColMisyuZandaka");
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            footCollMisyuZandaka.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(footCollMisyuZandaka);

            // 合計 - 回収率
            TormetoColumn footColKaisyuritsu;
            footColKaisyuritsu = new TormetoColumn("ColKaisyuritsu");
            cell = this.CreateCellNumber("Foot1ColKaisyuritsu");
            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            footColKaisyuritsu.Cells.Add(cell);
            cell = this.CreateCellNumber("Foot2ColKaisyuritsu");
            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            footColKaisyuritsu.Cells.Add(cell);
            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(footColKaisyuritsu);

            // The foot columns go through SetUserResize just like the head and body sets.
            this.SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);


        }

        /// <summary>
        ///     行数の更新後に、集計キー1ごとのツリーノードを作成します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // The base update runs first; afterwards, tree nodes are added only when Key1 grouping
            // is active.
            base.UpdateRowCount();

            if (this.ReportController.CurrentCondition.Key1 != BusinessEntity.KomokuID.Non)
            {
                // Takes only Key1Total rows and groups them by Key1Code, which gives one group per
                // distinct code. Each group's first row supplies the name that goes into the node
                // text.
                var keyCodes =
                    from be in this.ViewDocument.ReportResult
                    where be.DataKubun == BusinessEntity.BEH6400.DataKubunType.Key1Total
                    group be by be.Key1Code
                    ;
                string keyText;
                foreach (var keyGroup in keyCodes)
                {
                    // Codes that already have a node are skipped, so calling this again adds only
                    // new codes and never duplicates a node.
                    if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(keyGroup.Key))
                    {
                        var indexData = keyGroup.First();
                        string keyMei1 = indexData.Key1Mei1;
                        // The node text depends on the kind of Key1. HakkoDate codes are edited as
                        // dates with year style 0. GroupTanki codes go through
                        // EditFormBumonGroupCode using SysInfo.BumonKeta. Any other kind goes
                        // through EditCode with the code and its name.
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.HakkoDate)
                        {
                            // 日付のフォーマットを整える
                            // 年月日のフォーマット識別を行うため、年号は西暦で取得
                            keyText = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 0, keyGroup.Key);
                        }
                        else if (this.ReportController.CurrentCondition.Key1 == KomokuID.GroupTanki)
                        {
                            // 部門グループのフォーマットを整える
                            keyText = KomokuEdit.EditFormBumonGroupCode(this.ReportController.SysInfo.BumonKeta, keyGroup.Key, keyMei1);
                        }
                        else
                        {
                            // コードはフォーマットを整える
                            keyText = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, keyGroup.Key, keyMei1);
                        }
                        // The Key1Code serves as both the node key and its Tag. UpdateViewData
                        // reads the Tag back as a string to filter rows, so the Tag must stay a
                        // string code.
                        this.PelrinixInquiryTable.TreeView.Nodes.Add(
                            keyGroup.Key,
                            keyText
                            ).Tag = keyGroup.Key;
                    }
                }

                // If the tree has nodes, the first one is selected; an empty tree leaves the
                // selection unchanged.
                if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
                {
                    this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
        }

        /// <summary>
        /// Fills the foot lines from two different lists. The grand total comes from the full
        /// ReportResult. The Key1 subtotal comes from DisplayEntity, which after UpdateViewData
        /// holds only the selected node's rows. If a row is not found, UpdateFootCellValue leaves
        /// that foot line as it was.
        /// </summary>
        private void UpdateFooter()
        {
            if (this.ViewDocument == null)
            {
                return;
            }

            // List.Find returns null when no Total row exists; that null is passed on to
            // UpdateFootCellValue.
            var totalRecord = this.ViewDocument.ReportResult.Find(
                (entity) => entity.DataKubun == BusinessEntity.BEH6400.DataKubunType.Total
                );

            if (this.ReportController.CurrentCondition.Key1 != BusinessEntity.KomokuID.Non)
            {
                // This searches DisplayEntity, not ReportResult, so the subtotal shown belongs to
                // the currently selected tree node.
                var key1TotalRecord = this.ViewDocument.DisplayEntity.Find(
                        (entity) => entity.DataKubun == BusinessEntity.BEH6400.DataKubunType.Key1Total
                        );

                // 1行目
                this.UpdateFootCellValue(key1TotalRecord, 0);
                // 2行目
                this.UpdateFootCellValue(totalRecord, 1);
            }
            else
            {
                // 1行目
                this.UpdateFootCellValue(totalRecord, 0);
            }
        }        

        /// <summary>
        ///     合計行の値を設定します。
        /// </summary>
        /// <param name="target">表示対象のエンティティ</param>
        /// <param name="row">行数</param>
        private void UpdateFootCellValue(BEH6400 target, int row)
        {
            // With a null entity, the method returns and the foot cells keep their previous text.
            if (target == null)
            {
                return;
            }
            // Amounts are shown with Digit0 and comma grouping, the same format the body cells
            // use, so the foot lines up with the rows above.
            var kurikoshiZandaka = ClTool.GetDisplayString(
                target.KurikoshiZandaka,
                PelrinixDigitConst.Digit0,
                NumericEditType.Comma,
                false,
                false
            );

            var seikyuKikanUriage = ClTool.GetDisplayString(
                target.SeikyuKikanUriage,
                PelrinixDigitConst.Digit0,
                NumericEditType.Comma,
                false,
                false
            );

            var kaisyuKingaku = ClTool.GetDisplayString(
                target.KaisyuKingaku,
                PelrinixDigitConst.Digit0,
                NumericEditType.Comma,
                false,
                false
            );

            var misyuZandaka = ClTool.GetDisplayString(
                target.MikaisyuZandaka,
                PelrinixDigitConst.Digit0,
                NumericEditType.Comma,
                false,
                false
            );
            // The rate stays blank unless its base is non-zero. With IsContainUriage the base is
            // KurikoshiZandaka + SeikyuKikanUriage; otherwise it is KurikoshiZandaka alone. For
            // example, with IsContainUriage set, KurikoshiZandaka -500 and SeikyuKikanUriage 500
            // add up to 0, so the cell stays empty. The rate is read from target.Kaisyuritsu and
            // is not computed here.
            string kaisyuritsu = string.Empty;
            if ((this.ReportController.CurrentCondition.IsContainUriage
                && (target.KurikoshiZandaka + target.SeikyuKikanUriage) != 0)
                || (!this.ReportController.CurrentCondition.IsContainUriage
                && target.KurikoshiZandaka != 0)
                )
            {
                kaisyuritsu = ClTool.GetDisplayString(
                    target.Kaisyuritsu,
                    PelrinixDigitConst.Digit1,
                    NumericEditType.Percent,
                    false,
                    false
                );
            }

            // Row 0 writes the Foot1* cells and row 1 writes the Foot2* cells; any other row value
            // writes nothing.
            switch (row)
            {
                case 0:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(
                        "Foot1ColKurikoshiZandaka",
                        kurikoshiZandaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(
                        "Foot1ColUriage",
                        seikyuKikanUriage
                        );
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(
                        "Foot1ColKaisyuKingaku",
                        kaisyuKingaku
                        );
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(
                        "Foot1ColMisyuZandaka",
                        misyuZandaka
                        );
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(
                        "Foot1ColKaisyuritsu",
                        kaisyuritsu
                        );
                    break;
                case 1:
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(
                        "Foot2ColKurikoshiZandaka",
                        kurikoshiZandaka);
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(
                        "Foot2ColUriage",
                        seikyuKikanUriage
                        );
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(
                        "Foot2ColKaisyuKingaku",
                        kaisyuKingaku
                        );
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(
                        "Foot2ColMisyuZandaka",
                        misyuZandaka
                        );
                    this.PelrinixInquiryTable.ViewMain.SetFootCellValue(
                        "Foot2ColKaisyuritsu",
                        kaisyuritsu
                        );
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the grid contents from ViewDocument: picks the rows to show, sets the row count
        /// and record count, redraws, fills the footer, and moves focus.
        /// </summary>
        private void UpdateViewData()
        {
            // The grid is cleared before the null check, so a missing document leaves an empty
            // grid rather than stale rows.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            if (this.ViewDocument == null)
            {
                return;
            }

            // Without Key1 grouping, every ReportResult row is shown, including the Total row.
            // With grouping, only the rows whose Key1Code equals the selected node's Tag are kept,
            // and the Total row is dropped because the footer shows it instead.
            if (this.ReportController.CurrentCondition.Key1 == BusinessEntity.KomokuID.Non)
            {
                this.ViewDocument.DisplayEntity = this.ViewDocument.ReportResult;
            }
            else
            {
                // This dereferences TreeViewSelectedNode, so a node must be selected whenever Key1
                // is not Non.
                this.ViewDocument.DisplayEntity = (from be in this.ViewDocument.ReportResult
                                                   where (be.Key1Code == (string)this.TreeViewSelectedNode.Tag)
                                                   && (be.DataKubun != BusinessEntity.BEH6400.DataKubunType.Total)
                                                   select be).ToList<BEH6400>();
            }

            // DataRowCount is set to one less than the number of entities: 10 entities give 9.
            // With no entities, it stays at the 0 set above, and the record count label is not
            // updated.
            if (this.ViewDocument.DisplayEntity.Count > 0)
            {
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count - 1;
                // 件数
                this.UpdateKensu(this.ViewDocument.DisplayEntity);
            }

            // After the refill, the grid scrolls back to the top, redraws, and only then is the
            // footer filled.
            this.PelrinixInquiryTable.ViewMain.TabStop = true;
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Low);
            this.PelrinixInquiryTable.ViewMain.UpdateView();

            this.UpdateFooter();
            // Focus goes to the grid when there is no tree, and to the tree when Key1 grouping is
            // active.
            if (this.ReportController.CurrentCondition.Key1 == BusinessEntity.KomokuID.Non)
            {
                this.PelrinixInquiryTable.ViewMain.Focus();
            }
            else
            {
                this.PelrinixInquiryTable.TreeView.Select();
            }
        }

        /// <summary>
        /// Counts only Detail rows, so subtotal and total rows are left out. For example, 3 Detail
        /// rows plus 2 DailySubTotal rows show a count of 3.
        /// </summary>
        private void UpdateKensu(List<BEH6400> displayEntity)
        {
            if (displayEntity != null)
            {
                this.RecordCount.Text = string.Format("{0}件",displayEntity.Count(entity => entity.DataKubun == BEH6400.DataKubunType.Detail));
                

                // Forces the status bar to repaint, so the new count appears at once.
                StatusBar.Update();
            }
        }
        #endregion

        #region "表示の更新"

        /// <summary>
        ///    フォームの項目に値を設定する際に実装します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // Copies the calendar style and first-focus setting from the controller into RangeDate
            // before any dates are loaded.
            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // An empty condition date leaves RangeDate's current value untouched rather than
            // clearing it; the same applies to the To date below.
            if (this.ReportController.CurrentCondition.CalcDateFrom != IntDate.Empty)
            {
                this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            }

            if (this.ReportController.CurrentCondition.CalcDateTo != IntDate.Empty)
            {
                this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            }

            // When IsLatestResultOnly is set, only the To end of the range can be entered.
            if (this.ReportController.CurrentCondition.IsLatestResultOnly)
            {
                this.RangeDate.RangeEnabled = RangeInputTarget.ToOnly;
            }
            else
            {
                this.RangeDate.RangeEnabled = RangeInputTarget.Both;
            }

            // 合計欄
            string footCell1 = string.Empty;
            // These three values decide the foot layout: how many lines it has and what labels the
            // ColKotei foot cells carry.
            string footCell2 = string.Empty;
            float footTextHeight = 0;
            // Without Key1, the tree title is cleared and there is one foot line, labelled as the
            // period total. With Key1, the tree gets Key1's name as its title, and the foot has
            // two lines: the first labelled from EditBunruiId of Key1 plus a suffix, the second
            // with the period-total label.
            if (this.ReportController.CurrentCondition.Key1 == BusinessEntity.KomokuID.Non)
            {
                this.PelrinixInquiryTable.TreeViewTitle = string.Empty;
                footCell1 = "期 間  合 計";
                footTextHeight = 1;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewTitle =
                    this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
                footCell1 = KomokuEdit.EditBunruiId(
                    this.ReportController.CurrentCondition.Key1,
                    this.ReportController.SysInfo,
                    true
                    ) + "計";
                footCell2 = "期 間  合 計";
                footTextHeight = 2;
            }
            // The foot height must match the number of lines UpdateFooter fills: 1 when only the
            // grand total is shown, 2 when the subtotal comes first.
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = footTextHeight;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Foot1ColKotei"].CellStyle.FixText = footCell1;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Foot2ColKotei"].CellStyle.FixText = footCell2;
        }

        /// <summary>
        ///    フォームの項目から値を取得する際に実装します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // CompleteCurrent and then Exchange are called on RangeDate before FromIntDate and
            // ToIntDate are read, so the condition gets the values after both calls have been
            // applied.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
            
        }
        #endregion

        #region PelrinixInquiryTableイベント
        /// <summary>
        /// Each node selection re-filters DisplayEntity, redraws the grid and refreshes the footer
        /// through UpdateViewData.
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            this.UpdateViewData();
        }

        /// <summary>
        /// 'ViewControlの初期情報を更新するイベント
        /// </summary>
        /// <param name="sender">    Event Sender</param>
        /// <param name="args">    Event Args</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The grid asks for one cell at a time. Each guard below returns without setting a
            // value, so a missing document, a missing list, or a row past the end shows an empty
            // cell.
            if (this.ViewDocument == null)
            {
                return;
            }

            if (this.ViewDocument.DisplayEntity == null)
            {
                return;
            }

            if (args.RowIndex >= this.ViewDocument.DisplayEntity.Count)
            {
                return;
            }

            BEH6400 output = this.ViewDocument.DisplayEntity[args.RowIndex];
            // A new TormetoRowCell is made for every request, but it is attached to args only for
            // the two ColKotei sub-cells, whose border and alignment change from row to row.
            TormetoRowCell rowCell = new TormetoRowCell(args.Name);

            // On KaisyuYoteibiTotal rows this cell has no border and no value, so the spanning
            // Key2MeiCell_KOTEI label shows through. On other rows it is bordered, and the date
            // appears only when KaisyuYoteiVisible is set and KaisyuYoteibi is not empty.
            if (args.Name == "CellKaisyuYoteibi")
            {
                args.RowCell = rowCell;
                if (output.DataKubun == BEH6400.DataKubunType.KaisyuYoteibiTotal)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.AllRound;
                    if ((output.KaisyuYoteiVisible) && (output.KaisyuYoteibi != IntDate.Empty))
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, output.KaisyuYoteibi, DateDisplayStyle.YearOnlyWareki);
                    }
                }
            }
            else if (args.Name == "CellTokuisakiMei1")
            {
                args.RowCell = rowCell;
                if (output.DataKubun == BEH6400.DataKubunType.KaisyuYoteibiTotal)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.AllRound;
                    // Detail rows show the Tokuisaki code and names through EditCode.
                    // DailySubTotal rows show a centred fixed label. Key2Total rows show a centred
                    // label built from Key2's EditBunruiId. All other kinds, such as Key1Total and
                    // Total, stay blank.
                    switch (output.DataKubun)
                    {
                        case BEH6400.DataKubunType.Detail:
                            args.NewValue = KomokuEdit.EditCode(
                                BusinessEntity.KomokuID.Tokuisaki,
                                this.ReportController.SysInfo,
                                output.TokuisakiCode,
                                output.TokuisakiMei1,
                                output.TokuisakiMei2
                                 );
                            break;
                        case BEH6400.DataKubunType.DailySubTotal:
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            args.NewValue = "【回収予定日計】";
                            break;
                        case BEH6400.DataKubunType.Key2Total:
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key2,
                                this.ReportController.SysInfo,
                                true
                                ) + "計】";
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                // The spanning cell gets text only on KaisyuYoteibiTotal rows: a leading marker
                // plus the Key2 code and name, edited with EditFormBumonGroupCode for GroupTanki
                // and EditCode otherwise.
                if (output.DataKubun == BEH6400.DataKubunType.KaisyuYoteibiTotal)
                {
                    if (this.ReportController.CurrentCondition.Key2 == KomokuID.GroupTanki)
                    {
                        args.NewValue = "■" + TORMETO.Pelrinix.ClTools.KomokuEdit.EditFormBumonGroupCode(
                            this.ReportController.SysInfo.BumonKeta,
                            output.Key2Code,
                            output.Key2Mei1
                            );
                    }
                    else
                    {
                        args.NewValue = "■" + TORMETO.Pelrinix.ClTools.KomokuEdit.EditCode(
                            this.ReportController.CurrentCondition.Key2,
                            this.ReportController.SysInfo,
                            output.Key2Code,
                            output.Key2Mei1
                            );
                    }
                }
            }
            else
            {
                // Numeric and date cells are left blank on KaisyuYoteibiTotal rows, since those
                // rows carry only the Key2 label.
                if (output.DataKubun == BEH6400.DataKubunType.KaisyuYoteibiTotal)
                {
                    return;
                }

                if (args.Name == "CellSeikyubi")
                {
                    // The billing date appears only on Detail rows with a non-empty SeikyuKikanTo;
                    // subtotal rows leave it blank.
                    if (output.DataKubun == BEH6400.DataKubunType.Detail && output.SeikyuKikanTo != IntDate.Empty)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, (int)output.SeikyuKikanTo);
                    }
                }
                else if (args.Name == "CellKurikoshiZandaka")
                {
                    args.NewValue = ClTool.GetDisplayString(
                        output.KurikoshiZandaka,
                        PelrinixDigitConst.Digit0,
                        NumericEditType.Comma,
                        false,
                        false
                    );
                }
                else if (args.Name == "CellUriage")
                {
                    args.NewValue = ClTool.GetDisplayString(
                        output.SeikyuKikanUriage,
                        PelrinixDigitConst.Digit0,
                        NumericEditType.Comma,
                        false,
                        false
                    );
                }
                else if (args.Name == "CellKaisyuKingaku")
                {
                    args.NewValue = ClTool.GetDisplayString(
                        output.KaisyuKingaku,
                        PelrinixDigitConst.Digit0,
                        NumericEditType.Comma,
                        false,
                        false
                    );
                }
                else if (args.Name == "CellMisyuZandaka")
                {
                    // A negative MikaisyuZandaka is hidden unless IsLatestResultOnly is set. For
                    // example, -200 appears only in that mode, while 0 or any positive value
                    // always appears.
                    if ((output.MikaisyuZandaka >= 0) || (this.ReportController.CurrentCondition.IsLatestResultOnly))
                    {
                        args.NewValue = ClTool.GetDisplayString(
                        output.MikaisyuZandaka,
                        PelrinixDigitConst.Digit0,
                        NumericEditType.Comma,
                        false,
                        false
                    );
                    }
                }
                else if (args.Name == "CellKaisyuritsu")
                {
                    // Uses the same non-zero-base rule as the foot rate in UpdateFootCellValue, so
                    // body and foot hide the rate in the same cases.
                    if ((this.ReportController.CurrentCondition.IsContainUriage 
                        && (output.KurikoshiZandaka + output.SeikyuKikanUriage) != 0)
                        || (!this.ReportController.CurrentCondition.IsContainUriage
                        && output.KurikoshiZandaka != 0))
                    {
                        args.NewValue = ClTool.GetDisplayString(
                        output.Kaisyuritsu,
                        PelrinixDigitConst.Digit1,
                        NumericEditType.Percent,
                        false,
                        false
                    );
                    }
                }
            }
        }

        /// <summary>
        /// The base handling runs first. ColKotei then needs extra work because its width is split
        /// across sub-cells.
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView view = this.PelrinixInquiryTable.ViewMain;

            // When a ColKotei sub-cell edge is dragged, the change goes to the last header cell,
            // TokuisakiMei1. If the new width would drop below MinColumnWidth, the change is
            // replaced by -(width - 5), so the cell ends 5 wide. For example, a width of 60 and a
            // drag of -70 give -10; if that is below MinColumnWidth, the change becomes -55 and
            // the width ends at 5.
            if ((e.ResizedTarget == ResizedTarget.CellWidth) && (e.TargetName == "ColKotei"))
            {
                // 工程リサイズ
                TormetoColumn headColumn = view.HeadColumns[e.TargetName];
                if (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth - 5);
                }
                headColumn.Cells[headColumn.Cells.Count - 1].TextWidth = headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth;

                // The body's TokuisakiMei1 cell and spanning cell grow by the same, possibly
                // clamped, amount. KaisyuYoteibi keeps its width, and the right edges of head and
                // body stay lined up.
                headColumn = view.BodyColumns[e.TargetName];
                headColumn.Cells["CellTokuisakiMei1"].TextWidth = headColumn.Cells["CellTokuisakiMei1"].TextWidth + e.IncreasedWidth;
                headColumn.Cells["Key2MeiCell_KOTEI"].TextWidth = headColumn.Cells["Key2MeiCell_KOTEI"].TextWidth + e.IncreasedWidth;
            }
            else if (e.ResizedTarget == ResizedTarget.Column)
            {
                // When the whole ColKotei column is resized, the head and body go through
                // AdjustColumnResize, and the foot goes through AdjustColumnResizeForFoot. Before
                // the body is adjusted, the spanning body cell is widened by the same amount so it
                // still covers both sub-cells.
                this.AdjustColumnResize(view.HeadColumns["ColKotei"], e);
                TormetoColumn column = view.BodyColumns["ColKotei"];
                column.Cells["Key2MeiCell_KOTEI"].TextWidth = column.Cells["Key2MeiCell_KOTEI"].TextWidth + e.IncreasedWidth;
                this.AdjustColumnResize(column, e);
                this.AdjustColumnResizeForFoot(view.FootColumns["ColKotei"], e);
            }
        }
        #endregion

        #region カラム幅関連


        /// <summary>
        /// 列幅を調整した値を使ってビューの列幅を再設定して返します
        /// </summary>
        protected override void SetColWidths()
        {
            // Applies the stored widths. Items whose ColumnName matches a view column set that
            // column's head, body and foot widths. The KaisyuYoteibi and TokuisakiMei1 items set
            // the ColKotei sub-cells, and their sum becomes ColKotei's width. The TreeView item
            // sets the splitter position. Index 0 is ColKotei because InitializeView adds it
            // first.
            float koteiWidth = 0;
            foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
            {
                // The indexer returns null for a name with no column; that is how the ColKotei
                // sub-cell items and the TreeView item fall through to the name checks below.
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                }
                else if (komoku.Name == "KaisyuYoteibi")
                {
                    koteiWidth += komoku.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellKaisyuYoteibi"].TextWidth = komoku.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellKaisyuYoteibi"].TextWidth = komoku.ColumnWidth;
                }
                else if (komoku.Name == "TokuisakiMei1")
                {
                    koteiWidth += komoku.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellTokuisakiMei1"].TextWidth = komoku.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["CellTokuisakiMei1"].TextWidth = komoku.ColumnWidth;

                }
                else if (komoku.Name == "TreeView")
                {
                    this.PelrinixInquiryTable.SplitterDistance = (int)komoku.ColumnWidth;
                }
            }
            // With widths of 80 and 200, the head, body and foot ColKotei columns and the spanning
            // body cell all become 280 wide.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = koteiWidth;

            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Key2MeiCell_KOTEI"].TextWidth = koteiWidth;

            // The tree pane is shown only when Key1 grouping is active.
            if (this.ReportController.CurrentCondition.Key1 == BusinessEntity.KomokuID.Non)
            {
                this.PelrinixInquiryTable.TreeViewVisible = false;
            }
            else
            {
                this.PelrinixInquiryTable.TreeViewVisible = true;
            }

        }

        /// <summary>
        /// ビューの列幅を控えます。
        /// </summary>
        protected override void PutColWidths()
        {
            // Stores the view's widths back into KomokuColumnList, the reverse of SetColWidths. A
            // named column whose width is 0 keeps its stored width. The sub-cell widths and the
            // splitter position are copied without that check. ColKotei's total is not stored;
            // SetColWidths rebuilds it from the two sub-cells.
            foreach (KomokuItem komoku in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName] != null)
                {
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth != 0)
                    {
                        komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[komoku.ColumnName].TextWidth;
                    }
                }
                else if (komoku.Name == "KaisyuYoteibi")
                {
                    komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellKaisyuYoteibi"].TextWidth;
                }
                else if (komoku.Name == "TokuisakiMei1")
                {
                    komoku.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["CellTokuisakiMei1"].TextWidth;
                }
                else if (komoku.Name == "TreeView")
                {
                    komoku.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }
        #endregion

        #region "帳票処理"

        /// <summary>
        /// 印刷プレビュー終了処理
        /// </summary>
        /// <param name="cancel">閉じられる前に発生するキャンセルできるイベントです。</param>
        /// <param name="viewDocument">表示対象の帳票データ</param>
        protected override void ViewCompleted(bool cancel, TORMETO.Pelrinix.Common.IViewDocument viewDocument)
        {
            // A completion for a document other than the current one is ignored. The casts to
            // object force a reference comparison.
            if ((object)viewDocument != (object)this.ViewDocument)
            {
                return;
            }
            //ここから出力用のコード
            ViewDocument docment = viewDocument as ViewDocument;

            // Hides the progress bar and clears the status message, whether the run was cancelled
            // or not.
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = docment.Canceled ? "" : "";

            // 中断されていた場合は終了
            if (docment.Canceled == true)
            {
                return;
            }

            // When there are no result rows, an information message is shown and focus goes back
            // to RangeDate. The grid is not refreshed in that case.
            if (docment.ReportResult.Count == 0)
            {
                TormetoMessageBox.ShowInformation(
                    this,
                    "対象データがありません。",
                    this.ReportController.Caption
                    );

                RangeDate.Focus();
                return;
            }

            // A completed, non-empty result fills the grid and the footer.
            this.UpdateViewData();
        }
        #endregion

        #region "イベント"

        /// <summary>
        /// 制約違反が発生した時に呼び出されます。 
        /// 不整合チェックでのエラーは制約違反エラーとなる。
        /// </summary>
        /// <param name="obj">エラー情報を持つクラスです。</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base display always runs. Business errors are then shown only when obj is a
            // BusinessEntityResult<List<BEH6400>>; any other type gets only the base handling.
            base.DisplayConstraintError(obj);

            var res = obj as BusinessEntityResult<List<BEH6400>>;
            if (res == null)
            {
                return;
            }
            this.ShowBusinessError(res);
        }

        /// <summary>
        /// 画面のセルからコピーを行うときの文字列リストを、
        /// コピー用の書式に置き換えて返します。
        /// </summary>
        /// <param name="rowIndex">現在の行</param>
        /// <param name="targetCellNames">セルの名前リスト</param>
        /// <returns>セルの文字列リスト</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
           // Starts from the base copy strings for the row and replaces each non-empty one with a
           // raw value from the entity. result and targetCellNames are paired by position, so
           // index must advance on every path, including the early continue.
           List<string> result = base.GetRowCopyData(rowIndex, targetCellNames);
           BEH6400 output = new BEH6400();
           // Reads the entity at the same row index the grid used, so DisplayEntity must still
           // hold the rows currently on screen.
           output = this.ViewDocument.DisplayEntity[rowIndex];
           int index = 0;
           foreach (string cellName in targetCellNames)
           {
               // Cells that were blank on screen stay blank in the copy. A hidden rate, a hidden
               // negative balance or a blank date is therefore never filled in with a raw value.
               if (!result[index].IsNullOrEmpty())
               {
                   switch (cellName)
                   {
                       case "CellKaisyuYoteibi":
                           // Only Detail rows have KaisyuYoteibi replaced; other row kinds keep
                           // the base text for this cell.
                           if (output.DataKubun != BEH6400.DataKubunType.Detail)
                           {
                               index++;
                               continue;
                           }
                           // Dates are copied in a fixed yyyy/MM/dd form instead of the on-screen
                           // era format.
                           result[index] = output.KaisyuYoteibi.ToString("yyyy/MM/dd");
                           break;
                       case "CellSeikyubi":
                           result[index] = output.SeikyuKikanTo.ToString("yyyy/MM/dd");
                           break;
                       case "CellKurikoshiZandaka":
                           // Amounts are copied through GetCopyValueString with Digit0 instead of
                           // the comma-grouped display text; the rate below uses Digit1.
                           result[index] = ClTool.GetCopyValueString(
                               output.KurikoshiZandaka,
                               PelrinixDigitConst.Digit0
                               );
                           break;
                       case "CellUriage":
                           result[index] = ClTool.GetCopyValueString(
                               output.SeikyuKikanUriage,
                               PelrinixDigitConst.Digit0
                               );
                           break;
                       case "CellKaisyuKingaku":
                           result[index] = ClTool.GetCopyValueString(
                               output.KaisyuKingaku,
                               PelrinixDigitConst.Digit0
                               );
                           break;
                       case "CellMisyuZandaka":
                           result[index] = ClTool.GetCopyValueString(
                               output.MikaisyuZandaka,
                               PelrinixDigitConst.Digit0
                               );
                           break;
                       case "CellKaisyuritsu":
                           result[index] = ClTool.GetCopyValueString(
                               output.Kaisyuritsu,
                               PelrinixDigitConst.Digit1
                               );
                           break;
                       default:
                           break;
                   }
                   
               }
               index++;
           }
            // The list has one entry per name in targetCellNames, in the same order.
            return result;
        }
        #endregion
    }
}
