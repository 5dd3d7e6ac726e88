/*
 * Shows a report's search results in a grid with two text lines per record, where each row has an
 * output checkbox, and sends only the checked records to print or preview. When the controller
 * finishes loading (ViewCompleted), a flag list is built with every entry set to true and the
 * table's row count is set. Cell contents are then supplied on demand from
 * ViewDocument.H2200Result by row index. The flag list and the result list are matched by index.
 * Checkbox edits, check-all and uncheck-all write into the flags and refresh a "checked/total"
 * counter. Print and preview first copy the grid's checkbox values into the flags, push the
 * screen's conditions to the controller, and then fill the controller's DataList with the checked
 * records only. Column widths come from the controller's KomokuColumnList. The first, fixed column
 * is made of three cells side by side, and the requirement column is split into two equal halves
 * on its second line.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Controls.ListView;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;
using BEIsOutput = TORMETO.Pelrinix.Client.Report.H2300.BEIsOutput;

namespace TORMETO.Pelrinix.Client.Report.H2200
{
    public class MainForm : PelrinixReportTableFormBase
    {
        #region フィールド

        /// <summary>
        /// 表示データのリスト
        /// </summary>
        private List<BEInputTokuisakiInfo> m_DisplayEntity = new List<BEInputTokuisakiInfo>();

        #endregion

        #region プロパティ

        /// <summary>
        /// 出力ビューデータ
        /// </summary>
        internal ViewDocument ViewDocument
        {
            // The base ViewDocument is cast to this report's ViewDocument type, so any other type
            // stored in the base throws InvalidCastException when this property is read.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// 出力コントローラ
        /// </summary>
        internal ReportController ReportController
        {
            // Like ViewDocument, the getter casts the base controller, so the base must hold this
            // report's ReportController type; the constructor stores one through the setter.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        /// <summary>
        /// 出力フラグ(出力情報リスト)
        /// </summary>
        internal List<BEIsOutput> ListIsOutput { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // The designer code only adjusts inherited controls and never creates the components
            // container, so it may still be null after this call.
            InitializeComponent();

            // The container is created here if needed so it can be passed to the ReportController
            // constructor; Dispose later disposes the same container.
            if (this.components == null) 
            {
                // Creating the container before the controller matters, because the controller
                // constructor receives this.components and would otherwise get null.
                this.components = new System.ComponentModel.Container();
            }
            // The controller must exist before InitializeMainView and InitializeView run, since
            // they read ReportController.KomokuColumnList for the column widths.
            this.ReportController = new ReportController(this, this.components);
        }

        /// <summary>
        ///  メインビューを初期化します。
        /// </summary>
        protected override void InitializeMainView()
        {
            //列数設定
            this.MainTable.DataRowCount = 0;
            
            //ビューの共通設定
            InitializeView();

            //列を固定
            this.MainTable.FixBeginColumnCount = 1;
            //行選択モード
            this.MainTable.SelectRowMode = true;
            //列選択モード
            this.MainTable.SelectColumnsMode = false;
            //入力枠モード
            this.MainTable.InputFrameMode = true;
            //複数行選択モード
            this.MainTable.MultiSelectMode = false;
            //スプリッタの位置が変更可能か
            this.MainTable.SplitterEnabled = false;
            //入力時の自動入力モード
            this.MainTable.AutoInputMode = true;
            //見出し部分のコンテキストメニュー登録
            this.MainTable.HeadContextMenuStrip = this.ContextMenuStripHeader;
            //テーブルの更新
            this.MainTable.UpdateView();

            //セルクリックイベントの追加
            this.MainTable.ClickCell += new CellEventHandler(this.MainTable_ClickCell);
            // The validating handler is registered even though its body is empty, so validation
            // events reach a handler that does nothing.
            this.MainTable.ValidatingCell += new CancelCellEventHandler(this.MainTable_ValidatingCell);
            // CellValueChanged is how a checkbox click reaches ListIsOutput: the handler commits
            // the cell, stores the bool for that row and refreshes the counter.
            this.MainTable.CellValueChanged += new EditingCellEventHandler(this.MainTable_CellValueChanged);
            // First-cell focus is suppressed by MainTable_EnterFirstCellFocus, which marks the
            // event as handled.
            this.MainTable.EnterFirstCellFocus += new EventHandler<HandleCellEventArgs>(MainTable_EnterFirstCellFocus);
        }

        /// <summary>
        /// ビューの共通設定
        /// </summary>
        protected override void InitializeView()
        {
            //見出しを作成
            base.InitializeView();

            //列の幅
            float wIsOutput = 0;
            // Each width starts at 0 and stays 0 if KomokuColumnList has no item with the matching
            // Name, in which case that cell gets zero width and the cells to its right shift left
            // by nothing.
            float wMitsumoribi = 0;
            float wMitsumoriNo = 0;
            float wYokenmei = 0;
            foreach (KomokuItem item in ReportController.KomokuColumnList)
            {
                // Items are matched on Name here, while SetColWidths and PutColWidths match on
                // ColumnName; only these four names are read in this loop.
                switch (item.Name)
                {
                    case "IsOutput":
                        wIsOutput = item.ColumnWidth;
                        break;
                    case "Mitsumoribi":
                        wMitsumoribi = item.ColumnWidth;
                        break;
                    case "MitsumoriNo":
                        wMitsumoriNo = item.ColumnWidth;
                        break;
                    case "Yokenmei":
                        wYokenmei = item.ColumnWidth;
                        break;
                }
            }

            //表示列設定
            this.MainTable.HeadTextHeight = 2;
            // Heading layout uses two text lines (HeadTextHeight 2); most columns stack two cells
            // at y 0 and y 1, each one line high.
            TormetoColumn col;

            #region 見出し行

            // The fixed column's heading puts its three cells on one line from left to right.
            // Their x positions are 0, wIsOutput and wIsOutput+wMitsumoribi; with widths 40, 80
            // and 60 the cells start at 0, 40 and 120.
            col = new TormetoColumn("KoteiColumn");

            TormetoCell cell;

            //選択
            cell = CreateCellFixText("IsOutput", "出力");
            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = wIsOutput;
            col.Cells.Add(cell);

            //見積日
            cell = CreateCellFixText("Mitsumoribi", "見積日");
            cell.TextLocation = new PointF(wIsOutput, 0);
            cell.TextWidth = wMitsumoribi;
            col.Cells.Add(cell);

            //見積No
            cell = CreateCellFixText("MitsumoriNo", "見積No");
            cell.TextLocation = new PointF(wIsOutput + wMitsumoribi, 0);
            cell.TextWidth = wMitsumoriNo;
            col.Cells.Add(cell);

            this.MainTable.HeadColumns.Add(col);

            //得意先コード
            col = new TormetoColumn("ColTokuisakiCode");

            // This heading cell sets no TextLocation or TextHeight, unlike the stacked two-line
            // headings in the neighbouring columns.
            cell = new TormetoCell("得意先コード", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;

            col.Cells.Add(cell);

            this.MainTable.HeadColumns.Add(col);

            //得意先名
            col = new TormetoColumn("ColTokuisakiMei1");

            // The two name headings stack at y 0 and y 1, matching the body cells TokuisakiMei1
            // and TokuisakiMei2 at the same positions.
            cell = new TormetoCell("得意先名１", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = new TormetoCell("得意先名２", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.HeadColumns.Add(col);

            //要件
            col = new TormetoColumn("ColYokenmei");

            cell = new TormetoCell("要件", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            // The heading cells in this column are named by their display text, and
            // ViewMain_ColumnUserResized, OnRestoreWidth and the resize lock below look them up by
            // these exact strings.
            cell = new TormetoCell("税抜合計", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 1);
            // The second line is split into two halves of the column width. With wYokenmei 200,
            // the pre-tax cell takes x 0 to 100 and the tax-included cell takes x 100 to 200.
            cell.TextWidth = wYokenmei * 0.5f;
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = new TormetoCell("税込合計", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            // The tax-included heading starts where the pre-tax half ends, so the two halves
            // together fill the column.
            cell.TextLocation = new PointF(wYokenmei * 0.5f, 1);
            cell.TextHeight = 1;
            cell.TextWidth = wYokenmei * 0.5f;
            col.Cells.Add(cell);

            this.MainTable.HeadColumns.Add(col);

            //先方担当者名
            col = new TormetoColumn("ColSenpoTantousyaMei");

            cell = new TormetoCell("先方担当者名", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = new TormetoCell("敬称", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.HeadColumns.Add(col);

            //電話番号
            col = new TormetoColumn("ColTel");

            cell = new TormetoCell("電話番号", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = new TormetoCell("FAX", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.HeadColumns.Add(col);

            //郵便番号
            col = new TormetoColumn("ColYubinBango");

            // Like the customer code heading, the postal code heading is a single cell with no
            // explicit location or height.
            cell = new TormetoCell("郵便番号", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;

            col.Cells.Add(cell);

            this.MainTable.HeadColumns.Add(col);

            //住所
            col = new TormetoColumn("ColJyusyo1");

            cell = new TormetoCell("住所１", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = new TormetoCell("住所２", CellType.String);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.HeadColumns.Add(col);

            //列幅変更制御
            SetUserResize(this.MainTable.HeadColumns);
            #endregion

            #region 明細部

            //明細行の基本的な定義
            this.MainTable.BodyTextHeight = 2;

            col = new TormetoColumn("KoteiColumn");

            //選択
            cell = new TormetoCell("IsOutput", CellType.Logical);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.BorderColor = SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextWidth = wIsOutput;
            cell.EditMode = true;
            cell.Enabled = true;
            cell.TabStop = true;
            col.Cells.Add(cell);

            //見積日
            cell = CreateCellText("BlankMitsumoribi", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(wIsOutput, 0);
            cell.TextWidth = wMitsumoribi;
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            //見積日
            cell = CreateCellText("Mitsumoribi", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(wIsOutput, 1);
            cell.TextWidth = wMitsumoribi;
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            //見積No
            cell = CreateCellText("BlankMitsumoriNo", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.TBR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(wIsOutput + wMitsumoribi, 0);
            cell.TextWidth = wMitsumoriNo;
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            //見積No
            cell = CreateCellText("MitsumoriNo", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.TBR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(wIsOutput + wMitsumoribi, 1);
            cell.TextWidth = wMitsumoriNo;
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.BodyColumns.Add(col);

            //得意先コード
            col = new TormetoColumn("ColTokuisakiCode");

            cell = CreateCellText("BlankTokuisakiCode", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBR;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = CreateCellText("TokuisakiCode", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBR;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.BodyColumns.Add(col);

            //得意先名
            col = new TormetoColumn("ColTokuisakiMei1");

            cell = CreateCellText("TokuisakiMei1", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = CreateCellText("TokuisakiMei2", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.BodyColumns.Add(col);

            //要件
            col = new TormetoColumn("ColYokenmei");

            cell = CreateCellText("Yoken", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            // The body's pre-tax and tax-included cells use the same half-width split as their
            // headings, so they line up under them.
            cell = CreateCellText("ZeinukiGokei", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            cell.TextWidth = wYokenmei * 0.5f;
            col.Cells.Add(cell);

            cell = CreateCellText("ZeikomiGokei", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(wYokenmei * 0.5f, 1);
            cell.TextHeight = 1;
            cell.TextWidth = wYokenmei * 0.5f;
            col.Cells.Add(cell);

            this.MainTable.BodyColumns.Add(col);

            //先方担当者名
            col = new TormetoColumn("ColSenpoTantousyaMei");

            cell = CreateCellText("SenpoTantousyaMei", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = CreateCellText("Keisyo", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.BodyColumns.Add(col);

            //電話番号
            col = new TormetoColumn("ColTel");

            cell = CreateCellText("Tel", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = CreateCellText("Fax", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.BodyColumns.Add(col);

            //郵便番号
            col = new TormetoColumn("ColYubinBango");

            // The postal code column follows the same Blank-above, value-below pattern as the
            // customer code column.
            cell = CreateCellText("BlankYubinBango", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBR;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = CreateCellText("YubinBango", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBR;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.BodyColumns.Add(col);

            //住所
            col = new TormetoColumn("ColJyusyo1");

            cell = CreateCellText("Jyusyo1", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 0);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            cell = CreateCellText("Jyusyo2", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.TBLR;
            cell.CellStyle.Border = BorderStyle.Fixed3D;

            cell.TextLocation = new PointF(0, 1);
            cell.TextHeight = 1;
            col.Cells.Add(cell);

            this.MainTable.BodyColumns.Add(col);
            //列幅変更制御
            SetUserResize(this.MainTable.BodyColumns);
            #endregion

            //列幅変更制御
            this.MainTable.HeadColumns[0].AllowUserResize = false;
            // All three heading cells of the fixed column are locked against user resizing, as is
            // the column itself. Resizing the whole fixed column is handled in
            // ViewMain_ColumnUserResized, which gives all of the change to its last cell.
            this.MainTable.HeadColumns[0].Cells[0].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[1].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[2].AllowUserResize = false;
            // The pre-tax half is locked because its width is always recomputed as half the column
            // width when the column or the tax-included cell is resized.
            this.MainTable.HeadColumns["ColYokenmei"].Cells["税抜合計"].AllowUserResize = false;

            //更新
            this.MainTable.UpdateTable();
        }

        /// <summary>
        /// 明細数の更新
        /// </summary>
        private void UpdateMeisaisu()
        {
            // The counter is left unchanged before ViewCompleted has built the flag list.
            if (this.ListIsOutput == null)
            {
                return;
            }

            if (this.ViewDocument == null)
            {
                return;
            }

            // With no results, the counter is not written, so the "0/0" case never appears.
            if (this.ViewDocument.H2200Result.Count() == 0)
            {
                return;
            }

            // Only flags set to true are counted. For example, 3 checked out of 5 results gives
            // the text "3/5件".
            int cnt = this.ListIsOutput.FindAll(target => target.IsOutput).Count();
            this.RecordCount.Text = string.Format("{0}/{1}件", cnt, ViewDocument.H2200Result.Count());
            this.StatusBar.Update();
        }

        /// <summary>
        /// ビューデータの更新
        /// </summary>
        private void UpdateViewData()
        {
            //テーブルのクリア
            this.MainTable.Rows.Clear();
            // The row count is reset to 0 before it is set from the new results, so the grid
            // starts empty and then requests cell data only for the new range of rows.
            this.MainTable.DataRowCount = 0;

            // The tree view's selected node is stored in TreeViewSelectedNode before the rows are
            // rebuilt.
            this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.SelectedNode;

            //列数設定
            this.MainTable.DataRowCount = this.ViewDocument.H2200Result.Count;

            //明細件数
            this.UpdateMeisaisu();

            // The view scrolls back to the top so a new result set is not shown at the old scroll
            // position.
            this.MainTable.ScrollVertical(false, ScrollChangeType.Top);
            this.MainTable.UpdateView();
        }

        #region オーバーライド

        /// <summary>
        /// 帳票出力条件フォームの値をコントロールに設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
        }

        /// <summary>
        /// コントロールから帳票出力条件の値を取得します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
        }

        /// <summary>
        /// 件数メッセージを表示します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            //明細件数
            this.UpdateMeisaisu();
        }

        /// <summary>
        /// オペレーションの結果エラーの場合のハンドラ
        /// </summary>
        /// <param name="obj">取得データ</param>
        protected override void DisplayConstraintError(object obj)
        {
            //共通処理
            base.DisplayConstraintError(obj);

            //エラー取得
            BusinessEntityResult<List<BEH2200>> obj2 = obj as BusinessEntityResult<List<BEH2200>>;
            // If obj is not a BusinessEntityResult of BEH2200 lists, only the base handling runs
            // and no business error is shown.
            if (obj2 == null)
            {
                return;
            }

            // The result has already passed the base handling above before its business error is
            // shown.
            this.ShowBusinessError(obj2);
        }

        /// <summary>
        /// 列幅特殊調整
        /// </summary>
        protected override void SetColWidths()
        {
            //出力,見積日,見積Noの幅を計算
            float headCol0width = 0;

            // Items whose ColumnName matches a heading column set that column's width in both
            // heading and body. The other items are treated as cells inside the fixed column.
            foreach (KomokuItem column in ReportController.KomokuColumnList)
            {
                if (this.MainTable.HeadColumns[column.ColumnName] != null)
                {
                    this.MainTable.HeadColumns[column.ColumnName].TextWidth = column.ColumnWidth;
                    this.MainTable.BodyColumns[column.ColumnName].TextWidth = column.ColumnWidth;
                }
                else
                {
                    switch (column.Name)
                    {
                        case "IsOutput":
                            // The fixed column's width is the sum of its three cell widths. For
                            // example, items of 40, 80 and 60 give a KoteiColumn width of 180.
                            headCol0width = headCol0width + column.ColumnWidth;
                            this.MainTable.HeadColumns[0].Cells["IsOutput"].TextWidth         = column.ColumnWidth;
                            this.MainTable.BodyColumns[0].Cells["IsOutput"].TextWidth         = column.ColumnWidth;
                            break;
                        case "Mitsumoribi":
                            headCol0width = headCol0width + column.ColumnWidth;
                            // The date and number cells are reached through
                            // PelrinixInquiryTable.ViewMain, while the output cell is reached through
                            // MainTable.
                            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["Mitsumoribi"].TextWidth      = column.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["Mitsumoribi"].TextWidth      = column.ColumnWidth;
                            break;
                        case "MitsumoriNo":
                            headCol0width = headCol0width + column.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells["MitsumoriNo"].TextWidth      = column.ColumnWidth;
                            this.PelrinixInquiryTable.ViewMain.BodyColumns[0].Cells["MitsumoriNo"].TextWidth      = column.ColumnWidth;
                            break;
                    }
                }
            }
            // The summed width is applied after the loop, so it includes every matched
            // fixed-column item whatever its order in the list.
            this.MainTable.HeadColumns["KoteiColumn"].TextWidth = headCol0width;
            this.MainTable.BodyColumns["KoteiColumn"].TextWidth = headCol0width;
            // Foot height is forced to 0, so this grid shows no footer row.
            this.MainTable.FootTextHeight = 0;
        }

        /// <summary>
        /// 列幅取り出し
        /// </summary>
        protected override void PutColWidths()
        {
            //形(フォーム)列幅更新
            //可変項目は更新しない
            foreach (KomokuItem column in ReportController.KomokuColumnList)
            {
                // Only items that match a named heading column are written back, and only when the
                // width is non-zero. The fixed column's inner cells and zero widths leave the
                // stored value as it was.
                if (this.MainTable.HeadColumns[column.ColumnName] != null)
                {
                    if (this.MainTable.HeadColumns[column.ColumnName].TextWidth != 0)
                    {
                        column.ColumnWidth = this.MainTable.HeadColumns[column.ColumnName].TextWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Shown イベント
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnShown(EventArgs e)
        {
            //データ取得用フラグ設定
            this.ReportController.CurrentCondition.LoadOnInit = true;

            // The flag is set before base.OnShown so the base already sees LoadOnInit as true when
            // it runs.
            base.OnShown(e);
        }

        /// <summary>
        /// 表示条件変更前のハンドラ
        /// </summary>
        protected override void OnEditCondition()
        {
            //支店の基準点ダブルクリックにより、表示条件を開いたときに、エラーが発生する不具合修正
            this.MainTable.ValidateInputRow();

            // Pending input in the current row is committed before the base opens the condition
            // editing.
            base.OnEditCondition();
        }

        /// <summary>
        /// コントローラ描画完了
        /// </summary>
        /// <param name="cancel">キャンセル</param>
        /// <param name="viewDocument">検索条件指定後フォームレイアウト描画用帳票ビューデータ</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for any other document object is ignored, so results of a superseded
            // request do not replace the current view.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument view = viewDocument as ViewDocument;

            //メッセージ削除
            this.ProgressBarVisible = false;
            // The progress bar is hidden and the status text is cleared whether or not the request
            // was canceled.
            this.StatusMessage.Text = this.ViewDocument.Canceled ? "" : "";

            if (view.Canceled)
            {
                return;
            }

            //対象データがありません。を出力
            if (view.H2200Result.Count == 0)
            {
                // With no results, an information box is shown and UseMainForm is set to false.
                // ListIsOutput is not rebuilt, and the row count is not changed.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);

                //フォームを開かない
                this.ReportController.UseMainForm = false;
                return;
            }

            //Tabキーが効くようにする（明細が０件の場合、不要のため、データが設定された後に行う）
            this.MainTable.TabStop = true;

            // The flags must exist with one entry per result before UpdateViewData sets the row
            // count, because ViewMain_DemandCellData and UpdateMeisaisu index ListIsOutput by the
            // same row numbers.
            this.InitializeListIsOutput();

            this.ReportController.UseMainForm = true;

            //ビューデータの更新
            UpdateViewData();
        }

        /// <summary>
        /// 列幅制御ハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="e">枠サイズ変更イベント用EventArgs</param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base resize handling runs first; the code below then adjusts the fixed column
            // and the split column.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView view1 = this.MainTable;

            //出力以降は広さ変更不可
            if (e.ResizedTarget == ResizedTarget.EntireColumn && e.TargetName == "KoteiColumn")
            {
                //タイトル行    
                TormetoColumn tormeto = view1.HeadColumns[e.TargetName];
                // When the whole fixed column is resized, all of the change goes to its last cell,
                // MitsumoriNo. If that would leave it below MinColumnWidth, the increase is
                // replaced so the cell ends at 5. For example, width 60 and increase -58 give -55,
                // which leaves width 5.
                if (tormeto.Cells[tormeto.Cells.Count - 1].TextWidth + e.IncreasedWidth < this.MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * (tormeto.Cells[tormeto.Cells.Count - 1].TextWidth - 5);
                }

                TormetoCell cell = tormeto.Cells[tormeto.Cells.Count - 1];
                // The same, possibly adjusted, increase is then applied to the last body cell,
                // which is also MitsumoriNo, so heading and body keep the same width.
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                //明細行
                tormeto = view1.BodyColumns[e.TargetName];

                cell = tormeto.Cells[tormeto.Cells.Count - 1];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
            }
            else if (e.TargetName == "税込合計" || e.TargetName == "ColYokenmei")
            {
                //見出し行以降の広さ変更時は分割列幅調整
                TormetoColumn tormeto = view1.HeadColumns["ColYokenmei"];

                // The halves are computed from the column width plus the increase. For example,
                // 200 + 40 gives each half 120, with the tax-included half placed at x 120, on
                // both the heading and the body.
                tormeto.Cells["税抜合計"].TextWidth = (tormeto.TextWidth + e.IncreasedWidth) * 0.5f;
                tormeto.Cells["税込合計"].TextLocation = new PointF((tormeto.TextWidth + e.IncreasedWidth) * 0.5f, 1);
                tormeto.Cells["税込合計"].TextWidth = (tormeto.TextWidth + e.IncreasedWidth) * 0.5f;

                tormeto = view1.BodyColumns["ColYokenmei"];

                tormeto.Cells["ZeinukiGokei"].TextWidth = (tormeto.TextWidth + e.IncreasedWidth) * 0.5f;
                tormeto.Cells["ZeikomiGokei"].TextLocation = new PointF((tormeto.TextWidth + e.IncreasedWidth) * 0.5f, 1);
                tormeto.Cells["ZeikomiGokei"].TextWidth = (tormeto.TextWidth + e.IncreasedWidth) * 0.5f;
            }
            else if (e.ResizedTarget == ResizedTarget.Column)
            {
                //KoteiColumnの行は幅制限を行う
                TormetoColumn tormeto = view1.HeadColumns["KoteiColumn"];
                // When a single cell is resized, AdjustColumnResize is applied to the fixed column
                // in both the heading and the body.
                AdjustColumnResize(tormeto, e);
                tormeto = view1.BodyColumns["KoteiColumn"];
                AdjustColumnResize(tormeto, e);
            }
        }

        /// <summary>
        /// セルデータの提出
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="args">DemandCellEventArgs</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Rows map one-to-one onto H2200Result by index. This assumes the grid's DataRowCount
            // equals the result count, which UpdateViewData sets.
            BEInputMIT beMit = this.ViewDocument.H2200Result[args.RowIndex];

            //出力
            if (args.Name == "IsOutput")
            {
                // The checkbox shows the stored flag for the row, not a field of the record, so
                // edits survive redraws only through ListIsOutput.
                args.NewValue = this.ListIsOutput[args.RowIndex].IsOutput;
            }

            //見積日
            else if (args.Name == "Mitsumoribi")
            {
                // The date is formatted by KomokuEdit.EditDate, using the era setting from the
                // controller's SysInfo.
                args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, 1, beMit.InputMITH.Mitsumoribi);
            }

            //見積No
            else if (args.Name == "MitsumoriNo")
            {
                args.NewValue = beMit.InputMITH.MitsumoriNo;
            }

            //得意先コード
            else if (args.Name == "TokuisakiCode")
            {
                args.NewValue = beMit.InputMITH.TokuisakiCode;
            }

            //電話番号
            else if (args.Name == "Tel")
            {
                args.NewValue = beMit.InputMITH.TelNo;
            }

            //FAX番号
            else if (args.Name == "Fax")
            {
                args.NewValue = beMit.InputMITH.FAXNo;
            }

            //郵便番号
            else if (args.Name == "YubinBango")
            {
                args.NewValue = beMit.InputMITH.YubinBango;
            }

            //住所１
            else if (args.Name == "Jyusyo1")
            {
                args.NewValue = beMit.InputMITH.Jyusyo1;
            }

            //住所２
            else if (args.Name == "Jyusyo2")
            {
                args.NewValue = beMit.InputMITH.Jyusyo2;
            }

            //得意先名１
            else if (args.Name == "TokuisakiMei1")
            {
                args.NewValue = beMit.InputMITH.TokuisakiMei1;
            }

            //得意先名２
            else if (args.Name == "TokuisakiMei2")
            {
                args.NewValue = beMit.InputMITH.TokuisakiMei2;
            }

            //要件
            else if (args.Name == "Yoken")
            {
                args.NewValue = beMit.InputMITH.Yoken;
            }

            //税抜合計
            else if (args.Name == "ZeinukiGokei")
            {
                // The pre-tax total is KingakuGokei minus the internal tax total. For example,
                // 11000 − 1000 is shown as 10000.
                args.NewValue = ClTool.GetDisplayString(beMit.InputMITT.KingakuGokei - (beMit.InputMITT.UchiZeiGokei), Digit.BangoSeisu, NumericEditType.NyuryokuBang, false);
            }

            //税込合計
            else if (args.Name == "ZeikomiGokei")
            {
                // The tax-included total is KingakuGokei plus the external tax total plus Hosei.
                // For example, 10000 + 1000 + 0 is shown as 11000. Both totals use the same
                // display formatting arguments.
                args.NewValue = ClTool.GetDisplayString(beMit.InputMITT.KingakuGokei + (beMit.InputMITT.SotoZeiGokei) + beMit.InputMITT.Hosei, Digit.BangoSeisu, NumericEditType.NyuryokuBang, false);
            }

            //敬称
            else if (args.Name == "Keisyo")
            {
                // Keisyo2 is used only when the counterpart contact name is not null or empty and
                // the estimate condition's IsSenpoTantosya is set; in every other case Keisyo is
                // shown.
                if (!PelrinixStringTool.IsNullOrEmpty(beMit.InputMITH.SenpoTantosyaMei) && this.ReportController.EstimateCondition.IsSenpoTantosya)
                {
                    args.NewValue = beMit.InputMITH.Keisyo2;
                }
                else
                {
                    args.NewValue = beMit.InputMITH.Keisyo;
                }
            }

            //先方担当者名
            else if (args.Name == "SenpoTantousyaMei")
            {
                args.NewValue = beMit.InputMITH.SenpoTantosyaMei;
            }
        }

        /// <summary>
        /// フォーム幅戻す
        /// </summary>
        protected override void OnRestoreWidth()
        {
            // After the base restores the widths, both halves of the split column are recomputed
            // from the restored column width, so they always total the column width.
            base.OnRestoreWidth();

            //見出し行の分割列を幅調整
            TormetoColumn tormeto = this.MainTable.HeadColumns["ColYokenmei"];

            // The null checks skip the split adjustment if a column named ColYokenmei is not found
            // in the heading or body columns.
            if (tormeto != null)
            {
                tormeto.Cells["税抜合計"].TextWidth = tormeto.TextWidth * 0.5f;
                tormeto.Cells["税込合計"].TextLocation = new PointF(tormeto.TextWidth * 0.5f, 1);
                tormeto.Cells["税込合計"].TextWidth = tormeto.TextWidth * 0.5f;
            }

            //明細行の分割列を幅調整
            tormeto = this.MainTable.BodyColumns["ColYokenmei"];

            if (tormeto != null)
            {
                tormeto.Cells["ZeinukiGokei"].TextWidth = tormeto.TextWidth * 0.5f;
                tormeto.Cells["ZeikomiGokei"].TextLocation = new PointF(tormeto.TextWidth * 0.5f, 1);
                tormeto.Cells["ZeikomiGokei"].TextWidth = tormeto.TextWidth * 0.5f;
            }
        }
        #endregion

        #region リスト作成

        /// <summary>
        /// 出力フラグ(出力情報リスト)初期化
        /// </summary>
        private void InitializeListIsOutput()
        {
            // A new list is built each time results arrive, with one entry per result and all
            // entries true. Every row therefore starts checked, and the counter starts at
            // total/total.
            this.ListIsOutput = new List<BEIsOutput>();

            for (int i = 0; i < this.ViewDocument.H2200Result.Count; i++)
            {
                ListIsOutput.Add(new BEIsOutput { IsOutput = true });
            }
        }
        #endregion

        #region メインビュー イベント ハンドラ

        /// <summary>
        /// セル選択イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="args">セルイベントのデータ</param>
        private void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            //クリック位置のセル種別が明細行
            if (args.ElementType == ViewElementType.InfiniteElement && args.CellName == "IsOutput")
            {
                // A click on a data-area IsOutput cell moves focus to that cell on the clicked
                // row; args.Point.Y is used as the row index.
                this.MainTable.SetCellFocus(args.Point.Y, args.CellName);
            }
        }

        /// <summary>
        /// 最初のセルがフォーカスを得た際に発生するイベント処理
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="args">HandleCellEventArgs</param>
        private void MainTable_EnterFirstCellFocus(object sender, HandleCellEventArgs args)
        {
            //不要であるため処理をキャンセルする
            args.Handled = true;
        }

        /// <summary>
        /// セル入力時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="args">セルイベントのデータ</param>
        private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
        }

        /// <summary>
        /// セルの値を変更時のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元オブジェクト</param>
        /// <param name="args">セルイベントのデータ</param>
        private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            //カレントセルの値を更新
            this.MainTable.ValidateInputCellValue();

            //出力状態を入力データリストに設定
            this.ListIsOutput[args.Point.Y].IsOutput = (bool)args.EditingValue;

            //明細数の更新
            this.UpdateMeisaisu();
        }

        #endregion

        #region コマンドイベントハンドラ

        /// <summary>
        /// 全選択ハンドラ。
        /// 画面データセット後に使用できます。
        /// </summary>
        protected override void OnAllCheck()
        {
            //対象データがありません。を出い
            if (this.MainTable.DataRowCount == 0)
            {
                // With no rows loaded, ListIsOutput may be null or left from earlier results, so
                // the command does nothing.
                return;
            }

            // The current row's edit is committed first, so a pending checkbox value cannot
            // overwrite the bulk change later.
            this.MainTable.ValidateInputRow();

            //画面表示の更新
            foreach (BEIsOutput output in this.ListIsOutput)
            {
                // Only the flags are changed here; the grid shows the new values after UpdateView
                // asks for cell data again.
                output.IsOutput = true;
            }

            //画面表示の更新
            this.MainTable.UpdateView();

            //表示データの更新
            this.UpdateRecord();
        }

        /// <summary>
        /// 全選択解除ハンドラ。
        /// 画面データセット後に使用できます。
        /// </summary>
        protected override void OnAllUncheck()
        {
            //対象データがありません。を出い
            if (this.MainTable.DataRowCount == 0)
            {
                // As in OnAllCheck, nothing happens when the grid has no rows.
                return;
            }

            this.MainTable.ValidateInputRow();

            //画面表示の更新
            foreach (BEIsOutput output in this.ListIsOutput)
            {
                // Every flag is cleared, so the counter reads 0/total after UpdateRecord runs.
                output.IsOutput = false;
            }

            //画面表示の更新
            this.MainTable.UpdateView();

            //表示データの更新
            this.UpdateRecord();
        }

        /// <summary>
        /// 印刷ハンドラ。
        /// 画面データセット後に使用できます。
        /// </summary>
        protected override void OnFilePrint()
        {
            //対象データがありません。を出い
            if (this.MainTable.DataRowCount == 0)
            {
                // Printing is skipped with no rows, so DataList is not rebuilt and the base print
                // does not run.
                return;
            }

            //出力状態を入力データリストに設定
            this.UpdateRecord();

            //画面で変更した情報を設定データへ反映する
            this.ReportController.SetCondition();

            // The order matters. UpdateRecord syncs the flags from the grid, SetCondition pushes
            // the screen's changes, and only then is DataList built from the flags and passed on
            // to the base print.
            this.CreatePrintRecord();

            base.OnFilePrint();
        }

        /// <summary>
        /// 印刷プレビューハンドラ。
        /// 画面データセット後に使用できます。
        /// </summary>
        protected override void OnFilePreview()
        {
            //対象データがありません。を出い
            if (this.MainTable.DataRowCount == 0)
            {
                // Preview follows the same sequence as print, so it shows exactly the checked
                // records.
                return;
            }

            //出力状態を入力データリストに設定
            this.UpdateRecord();

            //画面で変更した情報を設定データへ反映する
            this.ReportController.SetCondition();

            // DataList is rebuilt before base.OnFilePreview, so the preview reflects the latest
            // checkbox state.
            this.CreatePrintRecord();

            base.OnFilePreview();
        }

        /// <summary>
        /// 印刷設定ハンドラ。
        /// 画面データセット後に使用できます。
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            //対象データがありません。を出い
            if (this.MainTable.DataRowCount == 0)
            {
                // Print setup only pushes the conditions; it does not rebuild DataList.
                return;
            }

            //画面で変更した情報を設定データへ反映する
            this.ReportController.SetCondition();

            base.OnFilePrintSetting();
        }

        /// <summary>
        /// 終了ハンドラ
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The current row's input is committed before the base handles closing.
            this.MainTable.ValidateInputRow();

            base.OnClosing(e);
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 出力状態を入力データリスト取得
        /// </summary>
        private void UpdateRecord()
        {
            // The pending edit is committed before the loop so the grid reports its latest
            // checkbox value.
            this.MainTable.ValidateInputRow();

            // The loop runs over the result count and indexes ListIsOutput with the same index, so
            // both lists must have the same length.
            for (int i = 0; i < this.ViewDocument.H2200Result.Count; i++)
            {
                // The grid's IsOutput value is cast to bool for each row and stored as that row's
                // flag.
                ListIsOutput[i].IsOutput = (bool)this.MainTable.GetCellValue(i, "IsOutput");
            }

            //明細数の更新
            this.UpdateMeisaisu();
        }

        /// <summary>
        /// 印刷データ作成
        /// </summary>
        private void CreatePrintRecord()
        {
            // A new list is created on each call, so records from an earlier print are not carried
            // over. If no row is checked, DataList is empty.
            this.ReportController.DataList = new List<BEInputMIT>();

            for (int i = 0; i < this.ViewDocument.H2200Result.Count; i++)
            {
                // Checked records are added in their result order, so the printed order follows
                // the grid order.
                if (ListIsOutput[i].IsOutput)
                {
                    this.ReportController.DataList.Add(this.ViewDocument.H2200Result[i]);
                }
            }
        }

        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false</param>
        protected override void Dispose(bool disposing)
        {
            // The components container created in the constructor is disposed only when disposing
            // is true.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            // The base form's disposal runs last, after the components container created in the
            // constructor has been disposed.
            base.Dispose(disposing);
        }

        #region フォーム デザイナで生成されたコード

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(660, 359);
            this.PelrinixInquiryTable.TreeViewVisible = false;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(684, 383);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 12);
            this.panelInquiryTable.Size = new System.Drawing.Size(660, 359);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 446);
            // 
            // CommandExecute
            // 
            this.CommandExecute.Enabled = false;
            this.CommandExecute.Visible = false;
            // 
            // FunctionZoom
            // 
            this.FunctionZoom.Enabled = false;
            this.FunctionZoom.Visible = false;
            // 
            // AllCheckVisible
            // 
            this.AllCheckVisible = true;
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonCalcVisible = false;
            this.ClientSize = new System.Drawing.Size(684, 492);
            this.EditCopyPasteVisible = false;
            this.EditTableVisible = false;
            this.MinimumSize = new System.Drawing.Size(534, 330);
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.RecalcVisible = false;
            this.Text = "H2200MainForm";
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
