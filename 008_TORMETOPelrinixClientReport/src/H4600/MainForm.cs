/*
 * Shows one two-row grid record per invoice in ViewDocument.H4600Result. The user ticks which
 * records to output and enters a copy count for each, and the ticked records are handed to
 * ReportController.DataList for printing or preview. ListIsOutput runs in parallel with
 * H4600Result, one entry per row index. UpdateRowCount rebuilds it, DemandCellData reads it to
 * draw the tick and count cells, and the cell events and UpdateRecord write grid values back into
 * it. It must hold at least as many entries as H4600Result before rows are drawn or printed,
 * because every access is by row index. Column widths travel between the grid and
 * ReportController.KomokuColumnList through SetColWidths, PutColWidths and OnRestoreWidth.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.H4600
{
    /// <summary>
    /// 見積明細表メインフォームです。
    /// </summary>
    public class MainForm : PelrinixReportTableFormBase
    {
        /// <summary>
        /// Designer component container handed to ReportController in the constructor and disposed
        /// in Dispose; the constructor creates it when the designer code leaves it null, so the
        /// controller never receives null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region プロパティ
        
        /// <summary>
        /// ViewDocumentを取得します。
        /// </summary>
        internal ViewDocument ViewDocument
        {
            // Casts the base document to this report's ViewDocument type, so any other document
            // type held by the base throws InvalidCastException on first access.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// ReportControllerを取得または設定します。
        /// </summary>
        internal new H4600.ReportController ReportController
        {
            // Hides the base property with the H4600 controller type; the setter still stores into
            // the base property, so base-class code and this form share one controller instance.
            get { return (H4600.ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        #endregion
        #region メンバ変数
        /// <summary>
        /// 受注伝票出力判定リスト
        /// </summary>
        internal List<BEIsOutput> ListIsOutput { get; set; }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// H4600_MainForm のコンストラクタです。
        /// </summary>
        public MainForm()
        {
            // Must run before the controller is built, because the container check below depends
            // on what InitializeComponent leaves in components.
            InitializeComponent();
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            // Passes this form and the guaranteed non-null container; from here on
            // ReportController returns this instance through the cast in the property getter.
            this.ReportController = new ReportController(this, this.components);
        }
        #endregion

        #region 画面制御関連メソッド
        /// <summary>
        /// メイン画面の初期化
        /// </summary>
        protected override void InitializeMainView()
        {
            // Starts with no data rows; UpdateViewData later sets the row count from H4600Result
            // once a load finishes.
            MainTable.DataRowCount = 0;

            // Builds the header and body columns first, so the settings below and the column index
            // 0 used by FixBeginColumnCount refer to KoteiColumn, which InitializeView adds first.
            InitializeView();
            // One leading column, KoteiColumn with the tick, count, date and slip-number cells, is
            // the fixed column.
            MainTable.FixBeginColumnCount = 1;
            MainTable.SelectRowMode = true;
            MainTable.SelectColumnsMode = false;
            MainTable.InputFrameMode = true;
            MainTable.MultiSelectMode = false;
            MainTable.SplitterEnabled = false;
            this.MainTable.AutoInputMode = true;

            // Gives the header area the context menu supplied by the base form.
            MainTable.HeadContextMenuStrip = this.ContextMenuStripHeader;

            // The initial input direction comes from the stored condition as a short cast to the
            // enum; F5 and F6 write it back in the same form, so the choice is kept with the
            // condition between loads.
            MainTable.UpdateView();
            //初期の入力方向をセットする
            InitializeInputDirection((InputDirection)ReportController.ConditionCollection[0].InputDirection);

            //イベントの追加
            this.MainTable.ClickCell += MainTable_ClickCell;
            // ValidatingCell checks OutputCount input, CellValueChanged keeps ListIsOutput in step
            // with tick clicks, and ValidatedCell then copies every row's values back through
            // UpdateRecord.
            this.MainTable.ValidatingCell += MainTable_ValidatingCell;
            this.MainTable.CellValueChanged += MainTable_CellValueChanged;
            this.MainTable.ValidatedCell += MainTable_ValidatedCell;
            //フォーカス設定のタイミングが早すぎるので無効化
            this.MainTable.EnterFirstCellFocus += new EventHandler<HandleCellEventArgs>(MainTable_EnterFirstCellFocus);
        }

        /// <summary>
        /// 初期の入力方向をセットする
        /// </summary>
        /// <param name="inputDirection"></param>
        private void InitializeInputDirection(InputDirection inputDirection)
        {
            // Any value other than Vertical or Horizon changes nothing; each branch also calls the
            // F5 or F6 handler, which runs the base handler and writes the same direction back
            // into the condition.
            if (inputDirection == InputDirection.Vertical)
            {
                //縦
                MainTable.InputDirection = InputDirection.Vertical;
                OnCursorMoveStateV();
            }
            else if (inputDirection == InputDirection.Horizon)
            {
                //横
                MainTable.InputDirection = InputDirection.Horizon;
                OnCursorMoveStateH();
            }
        }

        /// <summary>
        /// ビューコントロールの見出し行・明細行を初期化する
        /// </summary>
        protected override void InitializeView()
        {
            // ヘッダー部初期化
            base.InitializeView();

            // col and cell are reused for every column and cell built below; each is added to its
            // collection before being reassigned.
            TormetoColumn col;
            TormetoCell cell;

            // 項目幅取得処理
            float isOutput = 0;             // 出力欄の幅
            // Widths stay 0 when KomokuColumnList has no item of that name, which collapses the
            // matching cell and shifts later offsets left; when a name appears twice the last
            // item's width wins.
            float outputCount = 0;          // 出力枚数の幅
            float juchuUriagebi = 0;   // 売上日の幅
            float juchuDenpyoNo = 0;        // 伝票Noの幅
            float Tekiyomei = 0;            // 摘要欄の幅

            // Matches by item.Name, not ColumnName, because these five widths belong to cells
            // inside columns rather than to whole grid columns.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "IsOutput")
                {
                    isOutput = item.ColumnWidth;
                }
                else if (item.Name == "OutputCount")
                {
                    outputCount = item.ColumnWidth;
                }
                else if (item.Name == "JuchuUriagebi")
                {
                    juchuUriagebi = item.ColumnWidth;
                }
                else if (item.Name == "JuchuDenpyoNo")
                {
                    juchuDenpyoNo = item.ColumnWidth;
                }
                else if (item.Name == "Tekiyomei")
                {
                    Tekiyomei = item.ColumnWidth;
                }
            }

            #region 見出し情報設定

            // Header uses two text rows; every two-cell header column below stacks its cells at y
            // 0 and y 1 with height 1 to fill them.
            MainTable.HeadTextHeight = 2.0f;    //見出し行の数指定

            // KoteiColumn lays its four header cells side by side on one row; each x offset is the
            // running sum of the widths before it, e.g. widths 30, 40, 80 and 60 give x positions
            // 0, 30, 70 and 150.
            col = new TormetoColumn("KoteiColumn");

            // チェック欄
            cell = CreateCellFixText("IsOutput", "出力");
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextWidth = isOutput;
            col.Cells.Add(cell);

            // 出力枚数
            cell = this.CreateCellFixText("OutputCount", "枚数");
            cell.TextLocation = new PointF(isOutput, 0.0f);
            cell.TextWidth = outputCount;
            col.Cells.Add(cell);

            // 売上日
            cell = CreateCellFixText("JuchuUriagebi", "売上日");
            cell.TextLocation = new PointF(isOutput + outputCount, 0.0f);
            cell.TextWidth = juchuUriagebi;
            col.Cells.Add(cell);

            // 伝票No
            cell = CreateCellFixText("JuchuDenpyoNo", "伝票No");
            cell.TextLocation = new PointF(isOutput + outputCount + juchuUriagebi, 0.0f);
            cell.TextWidth = juchuDenpyoNo;
            col.Cells.Add(cell);

            MainTable.HeadColumns.Add(col);
            

            // 宛先種別
            col = new TormetoColumn("ColAtesakiSyubetsu");
            // A single label cell with no location or size set, for a column whose one header
            // label covers both header rows.
            cell = new TormetoCell("宛先種別", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // 宛先コード
            col = new TormetoColumn("ColAtesakiCode");
            cell = new TormetoCell("宛先コード", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // 宛先名
            col = new TormetoColumn("ColAtesakiMei");
            // Two header labels stacked: row 0 at y 0 and row 1 at y 1, each one row high.
            cell = new TormetoCell("宛先名１", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = new TormetoCell("宛先名２", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0f, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // 摘要欄
            col = new TormetoColumn("ColTekiyomei");
            cell = new TormetoCell("摘要名", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            // The lower header row of ColTekiyomei is split into two equal halves of the Tekiyomei
            // width, e.g. width 200 gives 税抜合計 x 0 width 100 and 税込合計 x 100 width 100; the resize
            // and restore handlers keep this split.
            cell = new TormetoCell("税抜合計", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextWidth = Tekiyomei * 0.5f;
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = new TormetoCell("税込合計", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(Tekiyomei * 0.5f, 1.0f);
            cell.TextHeight = 1.0f;
            cell.TextWidth = Tekiyomei * 0.5f;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // 先方担当者名
            col = new TormetoColumn("ColSenpoTantousyaMei");
            cell = new TormetoCell("先方担当者名", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = new TormetoCell("敬称", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // 取引先電話番号
            col = new TormetoColumn("ColTel");
            cell = new TormetoCell("電話番号", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = new TormetoCell("FAX", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // 取引先郵便番号
            col = new TormetoColumn("ColYubinBango");
            cell = new TormetoCell("郵便番号", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // 取引先住所
            col = new TormetoColumn("ColJyusyo1");
            cell = new TormetoCell("住所１", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = new TormetoCell("住所２", CellType.MultiLineLabel);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.HeadColumns.Add(col);

            // ユーザリサイズの設定
            this.SetUserResize(MainTable.HeadColumns);

            #endregion

            #region 明細情報設定

            // Each record also takes two body text rows, matching the header layout cell for cell.
            MainTable.BodyTextHeight = 2.0f;    //明細行の数指定

            col = new TormetoColumn("KoteiColumn");

            // チェック欄
            cell = new TormetoCell("IsOutput", CellType.CheckBox);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.CellStyle.BorderColor = SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextWidth = isOutput;
            cell.EditMode = true;
            cell.Enabled = true;
            cell.TabStop = true;
            col.Cells.Add(cell);

            // 出力枚数
            cell = this.CreateCellText("BlankOutputCount", StringAlignment.Near);
            cell.TextLocation = new PointF(isOutput, 0.0f);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.TextHeight = 1.0f;
            cell.TextWidth = outputCount;
            col.Cells.Add(cell);

            // Count input limited to 1..999 and three digits without comma grouping, which keeps
            // parsed values inside short range for the short.Parse calls in ValidatingCell and
            // UpdateRecord.
            cell = new TormetoCell("OutputCount", CellType.Number);
            cell.MaxLimit = 999;
            cell.MinLimit = 1;
            cell.LimitLength = 3;
            cell.FormatComma = false;
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.CellStyle.BorderColor = SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            // Placed on row 1 under the blank at the same x as the header's 枚数 label, so the
            // header and body columns line up only while isOutput is the same in both.
            cell.TextLocation = new PointF(isOutput, 1.0f);
            cell.TextHeight = 1.0f;
            cell.TextWidth = outputCount;
            cell.EditMode = true;
            cell.Enabled = true;
            cell.TabStop = true;
            col.Cells.Add(cell);

            // 売上日
            cell = this.CreateCellText("BlankJuchuUriagebi", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutput + outputCount, 0.0f);
            cell.TextWidth = juchuUriagebi;
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            // Filled by DemandCellData from the header's Uriagebi; the header label above it
            // switches between 売上日 and 受注日 in UpdateViewTitleName.
            cell = this.CreateCellText("JuchuUriagebi", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutput + outputCount, 1.0f);
            cell.TextWidth = juchuUriagebi;
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);

            // 伝票No
            cell = this.CreateCellText("BlankJuchuDenpyoNo", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutput + outputCount + juchuUriagebi, 0.0f);
            cell.TextWidth = juchuDenpyoNo;
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);

            // Added last in the body KoteiColumn, so it is the cell the fixed-column resize in
            // ViewMain_ColumnUserResized treats as the last cell.
            cell = this.CreateCellText("JuchuDenpyoNo", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(isOutput + outputCount + juchuUriagebi, 1.0f);
            cell.TextWidth = juchuDenpyoNo;
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);

            MainTable.BodyColumns.Add(col);

            // 宛先種別
            col = new TormetoColumn("ColAtesakiSyubetsu");
            // Type, code and postal-code columns use a blank row 0 with the value on row 1, as in
            // KoteiColumn.
            cell = this.CreateCellText("BlankAtesakiSyubetsu", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = this.CreateCellText("AtesakiSyubetsu", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            // 宛先コード
            col = new TormetoColumn("ColAtesakiCode");
            cell = this.CreateCellText("BlankAtesakiCode", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = this.CreateCellText("AtesakiCode", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            // 宛先名
            col = new TormetoColumn("ColAtesakiMei");
            // Name, remarks, contact, phone and address columns show data on both rows with full
            // borders, unlike the blank-topped columns.
            cell = this.CreateCellText("AtesakiMei1", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = this.CreateCellText("AtesakiMei2", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            // 摘要欄
            col = new TormetoColumn("ColTekiyomei");
            // The remarks column uses its full width on row 0; the lower row is split into
            // ZeinukiGokei and ZeikomiGokei like the header, e.g. width 200 gives two cells 100
            // wide at x 0 and x 100.
            cell = this.CreateCellText("TekiyoMei", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = this.CreateCellText("ZeinukiGokei", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            cell.TextWidth = Tekiyomei * 0.5f;
            col.Cells.Add(cell);
            cell = this.CreateCellText("ZeikomiGokei", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(Tekiyomei * 0.5f, 1.0f);
            cell.TextHeight = 1.0f;
            cell.TextWidth = Tekiyomei * 0.5f;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            // 先方担当者名
            col = new TormetoColumn("ColSenpoTantousyaMei");
            cell = this.CreateCellText("SenpoTantousyaMei", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = this.CreateCellText("Keisyo", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            // 取引先電話番号
            col = new TormetoColumn("ColTel");
            cell = this.CreateCellText("Tel", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = this.CreateCellText("Fax", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            // 取引先郵便番号
            col = new TormetoColumn("ColYubinBango");
            cell = this.CreateCellText("BlankYubinBango", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = this.CreateCellText("YubinBango", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.RightBottomStyle2Side;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            // 取引先住所
            col = new TormetoColumn("ColJyusyo1");
            cell = this.CreateCellText("Jyusyo1", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0.0f, 0.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            cell = this.CreateCellText("Jyusyo2", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.AllSide;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new PointF(0, 1.0f);
            cell.TextHeight = 1.0f;
            col.Cells.Add(cell);
            MainTable.BodyColumns.Add(col);

            // ユーザリサイズ可
            this.SetUserResize(MainTable.BodyColumns);

            //リサイズ不可
            MainTable.HeadColumns[0].AllowUserResize = false;
            // The four KoteiColumn header cells and 税抜合計 cannot be resized one by one; their
            // widths follow the column-level handling in ViewMain_ColumnUserResized and the split
            // in OnRestoreWidth.
            MainTable.HeadColumns[0].Cells[0].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[1].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[2].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[3].AllowUserResize = false;
            // Looks the cell up by the name given as the first TormetoCell argument, which for
            // header labels is the label text itself.
            MainTable.HeadColumns["ColTekiyomei"].Cells["税抜合計"].AllowUserResize = false;

            #endregion

            // Applies the finished head and body layout to the table.
            MainTable.UpdateTable();

        }
        /// <summary>
        /// ステータスバーの出力件数更新
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Updates only when both the tick list and the document exist and there is at least
            // one result; with zero results the label keeps its previous text. Example: 10 results
            // with 7 ticked show "7/10件".
            if (null != this.ListIsOutput && null != this.ViewDocument && this.ViewDocument.H4600Result.Count() > 0)
            {
                int num = this.ListIsOutput.FindAll(target => target.IsOutput).Count();
                RecordCount.Text = string.Format("{0}/{1}件", num, this.ViewDocument.H4600Result.Count());
                this.StatusBar.Update();
            }
        }
        /// <summary>
        /// 画面表示
        /// </summary>
        private void UpdateViewData()
        {
            // タグのデータをクリア
            MainTable.Rows.Clear();
            MainTable.DataRowCount = 0;
            // Records the tree node selected at the time the data is shown.
            this.TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;
            // データの行数を設定
            MainTable.DataRowCount = this.ViewDocument.H4600Result.Count;
            
            //件数を更新
            UpdateMeisaisu();

            // 表示位置修正
            MainTable.ScrollVertical(false, ScrollChangeType.ScrollHome);
            // 表示
            MainTable.UpdateView();
        }

        /// <summary>
        /// 見出しにコードとか名前とか設定するやつ
        /// </summary>
        private void UpdateViewTitleName()
        {
            string codeName = "";
            string name1 = "";
            string name2 = "";

            // SelectedIndex 0 and 1 choose labels from the target-slip setting, 2 forces the
            // customer labels and 3 the direct-delivery labels; any other index leaves all three
            // strings empty and blanks the headers.
            switch (ReportController.CurrentCondition.SelectedIndex)
            {
                case 0:
                case 1:
                    //得意先（先方請求）かつ直送ある
                    if (ReportController.ConditionCollection[0].TargetSlip == BEInvoiceCondition.TargetSlipType.SeikyuSakiFirst
                        && ReportController.InvoiceCondition.IsSendChokusosaki)
                    {
                        codeName = "宛先コード";
                        name1 = "宛先名１";
                        name2 = "宛先名２";
                    }
                    //直送（先方請求）かつ直送ある
                    else if (ReportController.ConditionCollection[0].TargetSlip == BEInvoiceCondition.TargetSlipType.ChokusosakiFirst
                        && ReportController.CurrentCondition.IsSendChokusosaki)
                    {
                        codeName = "直送先コード";
                        name1 = "直送先名１";
                        name2 = "直送先名２";
                    }
                    else
                    {
                        codeName = "得意先コード";
                        name1 = "得意先名１";
                        name2 = "得意先名２";
                    }

                    //見出しの売上日、伝票Noの設定に使う
                    if (ReportController.CurrentCondition.SelectedIndex == 0)
                    {
                        //売上日で指定
                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[2].CellStyle.FixText = "売上日";
                        // Cells 2 and 3 of the first header column are the JuchuUriagebi and
                        // JuchuDenpyoNo labels in KoteiColumn's build order; cases 2 and 3 leave
                        // whatever text they last held.
                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[3].CellStyle.FixText = "伝票No";
                    }
                    else
                    {
                        //受注日で指定
                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[2].CellStyle.FixText = "受注日";
                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[3].CellStyle.FixText = "受注No";
                    }
                    break;

                case 2:
                    //得意先（取引先請求）
                    codeName = "得意先コード";
                    name1 = "得意先名１";
                    name2 = "得意先名２";
                    break;
                case 3:
                    //直送先（取引先請求）
                    codeName = "直送先コード";
                    name1 = "直送先名１";
                    name2 = "直送先名２";
                    break;
            }

            // Indices 2 and 3 follow the build order in InitializeView, where code is the third
            // column and name the fourth; reordering those columns there would relabel the wrong
            // headers here.
            PelrinixInquiryTable.ViewMain.HeadColumns[2].Cells[0].CellStyle.FixText = codeName;
            PelrinixInquiryTable.ViewMain.HeadColumns[3].Cells[0].CellStyle.FixText = name1;
            PelrinixInquiryTable.ViewMain.HeadColumns[3].Cells[1].CellStyle.FixText = name2;
        }

        /// <summary>
        /// FormItemの表示に関する初期化処理を行います。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
        }

        /// <summary>
        /// FormItemから値を取得し、ViewDocumentのプロパティを更新します。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
        }

        /// <summary>
        /// 検索条件設定画面を表示し、ユーザーが設定した条件を保持します。
        /// 元々表示で使用していた条件の参照渡しをして、コピー作成後
        /// ユーザー設定画面にコピーしたインスタンスを渡して、
        /// OKボタンが押下され、キャンセルがされない場合は、
        /// 変更したインスタンスを条件のコントローラに返します。
        /// </summary>
        public override void ShowCondition()
        {
            //最後の明細行チェック
            MainTable.ValidateInputRow();

            // ValidateInputRow runs first so a pending cell edit is committed before the condition
            // dialog opens; after the dialog the headers are relabelled for the possibly changed
            // condition.
            base.ShowCondition();

            UpdateViewTitleName();
            return;
        }

        /// <summary>
        /// ロードさせた最後に表示用明細の行数を変更してください。
        /// また件数が０件だった場合に、表示を変更してください。
        /// この時、ページアップダウンボタンの使用不可は考慮されています。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Rebuilds the tick list from scratch after each load, so every row starts ticked with
            // the base count and earlier ticks and counts are discarded.
            InitializeListIsOutput();

            //件数を更新
            UpdateMeisaisu();
        }

        /// <summary>
        /// WebAPI呼出し中にビジネスエラーが発生した時の処理を行なってください。
        /// </summary>
        /// <param name="obj">The obj.</param>
        protected override void DisplayConstraintError(object obj)
        {
            base.DisplayConstraintError(obj);

            // Only results carrying a list of invoices are shown through ShowBusinessError; any
            // other object gets the base handling alone.
            BusinessEntityResult<List<BEInvoice>> value = obj as BusinessEntityResult<List<BEInvoice>>;

            if (value == null)
            {
                return;
            }

            this.ShowBusinessError(value);
        }

        /// <summary>
        /// 項目幅取得
        /// </summary>
        protected override void SetColWidths()
        {
            // Sum of the fixed cell widths applied to the whole KoteiColumn, e.g. 30 + 40 + 80 +
            // 60 = 210 when SelectedIndex is at most 1, or 70 when the date and number widths are
            // skipped.
            float KoteiColumnWidth = 0;     //固定列全体の幅

            // 幅設定
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                // An item whose ColumnName names a grid column sets that column's width in both
                // head and body; the code treats a null lookup as "not a column" and tries the
                // KoteiColumn cell names next.
                if (this.MainTable.HeadColumns[item.ColumnName] != null)
                {
                    this.MainTable.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.MainTable.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                //出力欄
                else if (item.Name == "IsOutput")
                {
                    KoteiColumnWidth += item.ColumnWidth;
                    this.MainTable.HeadColumns["KoteiColumn"].Cells["IsOutput"].TextWidth = item.ColumnWidth;
                    this.MainTable.BodyColumns["KoteiColumn"].Cells["IsOutput"].TextWidth = item.ColumnWidth;
                }
                //OutputCount
                else if (item.Name == "OutputCount")
                {
                    KoteiColumnWidth += item.ColumnWidth;
                    this.MainTable.HeadColumns["KoteiColumn"].Cells["OutputCount"].TextWidth = item.ColumnWidth;
                    this.MainTable.BodyColumns["KoteiColumn"].Cells["OutputCount"].TextWidth = item.ColumnWidth;
                }
                //売上日で帳票番号を指定した場合
                else if (item.Name == "JuchuUriagebi" && ReportController.ConditionCollection[0].SelectedIndex <= 1)
                {
                    KoteiColumnWidth += item.ColumnWidth;
                    this.MainTable.HeadColumns["KoteiColumn"].Cells["JuchuUriagebi"].TextWidth = item.ColumnWidth;
                    this.MainTable.BodyColumns["KoteiColumn"].Cells["JuchuUriagebi"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "JuchuDenpyoNo" && ReportController.ConditionCollection[0].SelectedIndex <= 1)
                {
                    KoteiColumnWidth += item.ColumnWidth;
                    this.MainTable.HeadColumns["KoteiColumn"].Cells["JuchuDenpyoNo"].TextWidth = item.ColumnWidth;
                    this.MainTable.BodyColumns["KoteiColumn"].Cells["JuchuDenpyoNo"].TextWidth = item.ColumnWidth;
                }
            }
            // Head and body KoteiColumn get the same total so the fixed area stays aligned between
            // header and rows.
            this.MainTable.HeadColumns["KoteiColumn"].TextWidth = KoteiColumnWidth;
            this.MainTable.BodyColumns["KoteiColumn"].TextWidth = KoteiColumnWidth;

            // 得意先
            if (ReportController.ConditionCollection[0].SelectedIndex >= 2)
            {
                //取引先から出力する場合=>列を非表示にする
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColAtesakiSyubetsu"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColAtesakiSyubetsu"].TextWidth = 0.0f;

                //摘要欄も非表示にする
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColTekiyomei"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColTekiyomei"].TextWidth = 0.0f;
            }
            else if (!(ReportController.ConditionCollection[0].TargetSlip == BEInvoiceCondition.TargetSlipType.SeikyuSakiFirst 
                && ReportController.InvoiceCondition.IsSendChokusosaki))
            {
                //先方請求かつ直送先ありではない場合 宛先種別の列を非表示にする
                this.PelrinixInquiryTable.ViewMain.HeadColumns["ColAtesakiSyubetsu"].TextWidth = 0.0f;
                this.PelrinixInquiryTable.ViewMain.BodyColumns["ColAtesakiSyubetsu"].TextWidth = 0.0f;
            }

            //2行目を非表示に変更
            this.MainTable.FootTextHeight = 0.0f;
        }

        /// <summary>
        /// 項目幅取得
        /// </summary>
        protected override void PutColWidths()
        {
            // Copies the current header widths back into KomokuColumnList for items naming a grid
            // column; zero widths are skipped so a column hidden by SetColWidths does not
            // overwrite its stored width with 0.
            foreach (KomokuItem item in this.ReportController.KomokuColumnList)
            {
                if (this.MainTable.HeadColumns[item.ColumnName] != null &&
                    this.MainTable.HeadColumns[item.ColumnName].TextWidth != 0.0f)
                {
                    item.ColumnWidth = this.MainTable.HeadColumns[item.ColumnName].TextWidth;
                }
            }
        }

        /// <summary>
        /// フォームが初めて表示される直前に発生します。
        /// </summary>
        /// <param name="e">System.EventArgs</param>
        protected override void OnShown(EventArgs e)
        {
            //初起動の帳票は必ず１回　帳票を出力
            ReportController.CurrentCondition.LoadOnInit = true;
            // Setting LoadOnInit before the base call makes the first display of the form perform
            // a load.
            base.OnShown(e);
        }

        /// <summary>
        /// OnEditCondition
        /// </summary>
        protected override void OnEditCondition()
        {
            //最後の明細行チェック
            MainTable.ValidateInputRow();

            // Commits the row being edited before the base opens condition editing, so its values
            // reach ListIsOutput through the validated-cell path.
            base.OnEditCondition();
        }

        #endregion

        #region ビューのイベント
        /// <summary>
        /// 画面表示と束縛を行う
        /// </summary>
        /// <param name="cancel"></param>
        /// <param name="viewDocument"></param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Ignores completions for any document other than the one this form holds.
            if (viewDocument != ViewDocument)
            {
                return;
            }

            // The as-cast yields the same instance as ViewDocument, which the check above
            // confirmed.
            ViewDocument viewDoc = viewDocument as ViewDocument;

            // プログレスバーを非表示、ステータスバーを更新
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = ViewDocument.Canceled ? "" : "";

            // On cancel the handler returns before touching rows, tick state or UseMainForm.
            if (viewDoc.Canceled)
            {
                // 処理中断
                return;
            }

            // With no rows the form is marked unused; the grid was emptied as the calculation began.
            if (viewDoc.H4600Result.Count == 0)
            {
                // Reports that there is no target data, titled with the controller caption, then
                // marks the form unused and leaves the grid untouched.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                this.ReportController.UseMainForm = false;
                return;
            }

            //データありの場合は明細部を有効化
            MainTable.TabStop = true;
            this.ReportController.UseMainForm = true;

            // 画面更新、データの束縛
            UpdateViewData();
        }

        /// <summary>
        /// 列をユーザー側でリサイズした場合の明細部の列のサイズ調整を行ないます。
        /// 幅の調整のルールに沿って、ResizedTargetによって分かれています。
        /// ColumnとCell共に共通で処理する部分は共通部分に纏めます。
        /// ColumnとCellで処理が異なる部分はResizedTargetによって分岐します。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">ColumnUserResizedEventArgs</param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            //基本の処理はBaseに任せる
            base.ViewMain_ColumnUserResized(sender, e);
            // All further lookups use MainTable for both head and body columns.
            TormetoView view = MainTable;

            //固定列のリサイズか
            if (e.ResizedTarget == ResizedTarget.LckColumn && e.TargetName == "KoteiColumn")
            {
                //LCK固定列確認
                TormetoColumn lckColumn = view.HeadColumns[e.TargetName];
                //LCK固定列のうち最終のセル幅の計算
                if (lckColumn.Cells[lckColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    //リサイズがマイナス方向で縮み過ぎた時
                    //LCK固定列のうち、最終のセルの幅を算出すると最少幅MinColumnWidth未満となる場合
                    //リサイズ幅を終端固定文字の回復出来る幅に差し替える。
                    e.IncreasedWidth = -1 * (lckColumn.Cells[lckColumn.Cells.Count - 1].TextWidth - 5);
                }

                TormetoCell cell;

                //LCKの最終固定文字セルサイズ情報の調整
                cell = lckColumn.Cells[lckColumn.Cells.Count - 1];
                // The adjusted IncreasedWidth is used from here on, so the header and body cells
                // always move by the same amount.
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                //表示行データ明細部の列情報 調整
                lckColumn = view.BodyColumns[e.TargetName];
                //表示行データ明細部の列情報の最終セル 調整
                cell = lckColumn.Cells[lckColumn.Cells.Count - 1];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                //表示行データ明細部の列情報の出力枚数 調整
                cell = lckColumn.Cells["OutputCount"];
                // The body count cell also grows by the same amount, since it is the body cell the
                // user types into.
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                return;
            }

            //列（明細部＋明細行）に設定されているか
            //単体処理
            if (e.TargetName == "税込合計" || e.TargetName == "ColTekiyomei")
            {
                //見出し行とデータ行のどちらからリサイズ指示があったか判定してください
                TormetoColumn headColumn = view.HeadColumns["ColTekiyomei"];
                //ビューサイズの見出し行の情報調整
                headColumn.Cells["税抜合計"].TextWidth = (headColumn.TextWidth + e.IncreasedWidth) * 0.5f;
                headColumn.Cells["税込合計"].TextLocation = new PointF((headColumn.TextWidth + e.IncreasedWidth) * 0.5f, 1f);
                headColumn.Cells["税込合計"].TextWidth = (headColumn.TextWidth + e.IncreasedWidth) * 0.5f;

                //表示行データ明細部の列情報 調整
                TormetoColumn bodyColumn = view.BodyColumns["ColTekiyomei"];
                bodyColumn.Cells["ZeinukiGokei"].TextWidth = (bodyColumn.TextWidth + e.IncreasedWidth) * 0.5f;
                bodyColumn.Cells["ZeikomiGokei"].TextLocation = new PointF((bodyColumn.TextWidth + e.IncreasedWidth) * 0.5f, 1f);
                bodyColumn.Cells["ZeikomiGokei"].TextWidth = (bodyColumn.TextWidth + e.IncreasedWidth) * 0.5f;

                return;
            }


            //Columnのみ処理
            if (e.ResizedTarget == ResizedTarget.Column)
            {
                //LCK固定列調整
                this.AdjustColumnResize(view.HeadColumns["KoteiColumn"], e);
                //明細部の列を取る。
                TormetoColumn bodyColumn = view.BodyColumns["KoteiColumn"];

                //明細部の列で限定の列ごとに調整します。
                TormetoCell cell;
                // OutputCount
                cell = bodyColumn.Cells["OutputCount"];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                //明細部の列に対して、推奨の幅調整を行います。
                this.AdjustColumnResize(bodyColumn, e);

                return;
            }
        }

        /// <summary>
        /// ビューの元データとなるヘッダーを束縛
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Each requested cell reads the BEInvoice at the row index; cell names not listed
            // below, including every Blank* placeholder, get no value.
            BEInvoice item = this.ViewDocument.H4600Result[args.RowIndex];

            switch (args.Name)
            {
                case "IsOutput":                                                            //出力判定
                    // Tick state comes from ListIsOutput, not from the invoice, so F2, F3 and
                    // clicks show after a redraw.
                    args.NewValue = ListIsOutput[args.RowIndex].IsOutput;
                    break;
                case "OutputCount":                                                         //印刷部数
                    // A stored count of 0 shows the condition's base count, e.g. 0 with base 2
                    // shows 2; any other stored count is shown as is.
                    args.NewValue = ListIsOutput[args.RowIndex].OutputCount == 0
                                        ? ReportController.ConditionCollection[0].BaseOutputCount
                                        : (int)ListIsOutput[args.RowIndex].OutputCount;
                    break;
                case "JuchuUriagebi":
                    // Sale date is formatted by KomokuEdit.EditDate using the system era setting;
                    // Uriagebi is cast to int for the call.
                    args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, (int)item.Header.Uriagebi);
                    break;
                case "JuchuDenpyoNo":                                                       //伝票番号
                    args.NewValue = item.Header.DenpyoNo;
                    break;
                case "AtesakiSyubetsu":                                                     // 宛先種別
                    // A row counts as a direct-delivery destination when ChokusosakiCode is not
                    // empty, otherwise as a customer.
                    args.NewValue = PelrinixStringTool.IsNullOrEmpty(item.Header.ChokusosakiCode) ? "得意先" : "直送先";
                    break;
                case "AtesakiCode":                                                         // 宛先コード
                    // Shows the direct-delivery code only when direct delivery is sent and the row
                    // has one, e.g. an empty ChokusosakiCode shows TokuisakiCode even when sending
                    // to direct delivery.
                    args.NewValue = ReportController.ConditionCollection[0].IsSendChokusosaki
                                    && !PelrinixStringTool.IsNullOrEmpty(item.Header.ChokusosakiCode)
                                        ? item.Header.ChokusosakiCode : item.Header.TokuisakiCode;
                    break;
                case "TekiyoMei":                                                           // 摘要
                    args.NewValue = item.Header.Tekiyo;
                    break;
                case "ZeinukiGokei":                                                        // 税抜合計
                    // Both totals are formatted by ClTool.GetDisplayString as currency without
                    // decimal digits.
                    args.NewValue = ClTool.GetDisplayString(item.Header.ZeinukiGokei, Digit.No, NumericEditType.Currency, false);
                    break;
                case "ZeikomiGokei":                                                        // 税込合計
                    args.NewValue = ClTool.GetDisplayString(item.Header.KingakuGokei, Digit.No, NumericEditType.Currency, false);
                    break;
                case "YubinBango":                                                          // 郵便番号
                    args.NewValue = item.Header.Yubin;
                    break;
                case "Jyusyo1":                                                             // 住所１
                    args.NewValue = item.Header.Jyusyo1;
                    break;
                case "Jyusyo2":                                                             // 住所２
                    args.NewValue = item.Header.Jyusyo2;
                    break;
                case "AtesakiMei1":                                                         // 宛先名１
                    // Both name cells always show the customer name fields, whichever code the
                    // code cell shows.
                    args.NewValue = item.Header.TokuisakiMei1;
                    break;
                case "AtesakiMei2":                                                         // 宛先名２
                    args.NewValue = item.Header.TokuisakiMei2;
                    break;
                case "Keisyo":                                                              // 敬称
                    // Keisyo2 is shown when the row has a contact person's name, Keisyo when it
                    // has none.
                    if (!PelrinixStringTool.IsNullOrEmpty(item.Header.SenpoTantosyaMei))
                    {
                        args.NewValue = item.Header.Keisyo2;
                    } else
                    {
                        args.NewValue = item.Header.Keisyo;
                    }
                    break;
                case "Tel":                                                                 // 電話番号
                    args.NewValue = item.Header.TelNo;
                    break;
                case "Fax":                                                                 // FAX
                    args.NewValue = item.Header.FaxNo;
                    break;
                case "SenpoTantousyaMei":                                                   // 先方担当者名
                    args.NewValue = item.Header.SenpoTantosyaMei;
                    break;
            }
        }

        /// <summary>
        /// 出力判定リストを作成します。
        /// 明細部に表示予定の件数分作成し、トグルボタンを出力対象に初期化します
        /// </summary>
        private void InitializeListIsOutput()
        {
            // One entry per loaded result, all ticked, each starting at the condition's base
            // count; replaces any earlier list.
            ListIsOutput = new List<BEIsOutput>();
            for (int i = 0; i < this.ViewDocument.H4600Result.Count; i++)
            {
                ListIsOutput.Add(new BEIsOutput { IsOutput = true, OutputCount = this.ReportController.ConditionCollection[0].BaseOutputCount });
            }
        }

        /// <summary>
        /// セルがクリックされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="args">CellEventArgs</param>
        void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            //明細部のセルがクリックされた時、選択行なしならば自動的に選択する
            if (args.ElementType == ViewElementType.Data)
            {
                // Clicking a tick or count cell in a data row moves focus to that cell;
                // args.Point.Y is the row index.
                if (args.CellName == "IsOutput" || args.CellName == "OutputCount")
                {
                    MainTable.SetCellFocus(args.Point.Y, args.CellName);
                }
                // 出力部数の入力欄にマウス操作でフォーカスを当てられない
                else if (args.CellName == "BlankOutputCount")
                {
                    // Clicks on the blank cell above the count input are sent to the OutputCount
                    // cell of the same row.
                    MainTable.SetCellFocus(args.Point.Y, "OutputCount");
                }
            }
        }
        
        /// <summary>
        /// 初期フォーカスが効かない対策
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="args">HandleCellEventArgs</param>
        void MainTable_EnterFirstCellFocus(object sender, HandleCellEventArgs args)
        {
            // Marking the event handled stops the grid from moving focus to the first cell itself.
            args.Handled = true;
            return;
        }

        /// <summary>
        /// セルの入力文字が変更されようとしているときのイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="args">CancelCellEventArgs</param>
        void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // With no document there is nothing to store into, so every edit is cancelled.
            if (this.ViewDocument == null)
            {
                args.Cancel = true;
                return;
            }
            
            //出力枚数
            if (args.CellName == "OutputCount")
            {
                // An empty count or one of 0 or less is rejected and MoveForCancel is set; a
                // non-numeric value would make int.Parse throw here.
                if (PelrinixStringTool.IsNullOrEmpty(args.NewValue.ToString()) || int.Parse(args.NewValue.ToString()) <= 0)
                {
                    args.Cancel = true;
                    args.MoveForCancel = true;
                    return;
                }
                // Stores the accepted count on the invoice itself; ListIsOutput gets it afterwards
                // through UpdateRecord when the cell is validated.
                this.ViewDocument.H4600Result[args.Point.Y].OutputCount = short.Parse(args.NewValue.ToString());
            }
        }

        /// <summary>
        /// セルの入力文字が変更されたときのイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="args">CellEventArgs</param>
        void MainTable_ValidatedCell(object sender, CellEventArgs args)
        {
            // After any cell validates, every row's tick and count are read back from the grid
            // into ListIsOutput and the status count is refreshed.
            UpdateRecord();
        }

        /// <summary>
        /// IsOutputカラムが変更したとき
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="args">EditingCellEventArgs</param>
        void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            //IsOutputリストの値変更
            if (args.CellName == "IsOutput")
            {
                //IsOutputリストの値更新
                ListIsOutput[args.Point.Y].IsOutput = (bool)args.EditingValue;

                //ステータス更新
                UpdateMeisaisu();
            }
        }

        /// <summary>
        /// F2：全チェック
        /// </summary>
        protected override void OnAllCheck()
        {
            //０件の場合は何もしない
            if (MainTable.DataRowCount == 0)
            {
                return;
            }

            //入力途中の行をロックする
            MainTable.ValidateInputRow();

            //再描画
            foreach (BEIsOutput value in ListIsOutput)
            {
                value.IsOutput = true;
            }

            // Redraw makes the grid fetch the new ticks from ListIsOutput through DemandCellData.
            MainTable.UpdateView();

            //ステータス更新
            UpdateMeisaisu();
        }

        /// <summary>
        /// F3：全チェック外し
        /// </summary>
        protected override void OnAllUncheck()
        {
            //０件の場合は何もしない
            if (MainTable.DataRowCount == 0)
            {
                // Same guard and order as F2, setting every tick off instead.
                return;
            }

            //入力途中の行をロックする
            MainTable.ValidateInputRow();

            //再描画
            foreach (BEIsOutput value in ListIsOutput)
            {
                value.IsOutput = false;
            }

            MainTable.UpdateView();

            //ステータス更新
            UpdateMeisaisu();
        }

        /// <summary>
        /// F5：縦方向入力指示の押下イベント
        /// </summary>
        protected override void OnCursorMoveStateV()
        {
            // Base handling runs first; the direction is then applied to the grid and stored as a
            // short in the condition, where InitializeMainView reads it next time.
            base.OnCursorMoveStateV();

            //カーソル移動 縦方向
            MainTable.InputDirection = InputDirection.Vertical;

            this.ReportController.ConditionCollection[0].InputDirection = (short)InputDirection.Vertical;
        }

        /// <summary>
        /// F6：横方向入力指示の押下イベント
        /// </summary>
        protected override void OnCursorMoveStateH()
        {
            // Horizontal counterpart of F5 with the same order of steps.
            base.OnCursorMoveStateH();

            //カーソル移動 横方向
            MainTable.InputDirection = InputDirection.Horizon;

            this.ReportController.ConditionCollection[0].InputDirection = (short)InputDirection.Horizon;
        }

        /// <summary>
        /// F7：印刷をクリックした時の処理
        /// </summary>
        protected override void OnFilePrint()
        {
            // Printing requires at least one row; the steps run in a fixed order: commit the edit,
            // copy grid values into ListIsOutput, build DataList, then let the base print.
            if (MainTable.DataRowCount == 0)
            {
                return;
            }

            MainTable.ValidateInputRow();

            //RecordListを更新する
            //別リストのアイテムを変更すると、RecordListには反映されない
            UpdateRecord();

            //印刷対象となる得意先リストを作成
            CreatePrintRecord();

            //親フォームの印刷メニュー押下
            base.OnFilePrint();
        }

        /// <summary>
        /// F8：プレビューをクリックした時の処理
        /// </summary>
        protected override void OnFilePreview()
        {
            // Same order as printing, with SetCondition added before DataList is built.
            if (MainTable.DataRowCount == 0)
            {
                return;
            }

            MainTable.ValidateInputRow();

            //RecordListを更新する
            //別リストのアイテムを変更すると、RecordListには反映されない
            UpdateRecord();

            //変更された列幅情報を取得を行う
            this.ReportController.SetCondition();

            //印刷対象となる得意先リストを作成
            CreatePrintRecord();

            //親フォームのプレビュー押下
            base.OnFilePreview();
        }

        /// <summary>
        /// F9：印刷設定をクリックした時の処理
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            // Print settings also need rows, but no edit commit or DataList; only the controller
            // settings are refreshed.
            if (MainTable.DataRowCount == 0)
            {
                return;
            }

            //変更された列幅情報を取得を行う
            this.ReportController.SetCondition();

            base.OnFilePrintSetting();
        }

        /// <summary>
        /// メインフォームクローズ時の処理
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Commits the row being edited before the base closing logic runs.
            MainTable.ValidateInputRow();

            base.OnClosing(e);
        }

        /// <summary>
        /// 列幅を元に戻す処理
        /// </summary>
        /// <remarks>
        /// フォーム表示中、「行を元の幅に戻す」処理を上書く。
        /// </remarks>
        protected override void OnRestoreWidth()
        {
            // Base restores the stored widths; the remarks column's lower-row halves are then
            // re-split from the stored Tekiyomei width, e.g. 180 gives two cells 90 wide with the
            // second at x 90.
            base.OnRestoreWidth();

            // Each item named Tekiyomei reapplies the split, so a duplicate entry leaves the last
            // one's width.
            foreach(KomokuItem t in this.ReportController.KomokuColumnList)
            {
                //Tekiyomeiのみ
                if (t.Name == "Tekiyomei")
                {
                    TormetoColumn head = MainTable.HeadColumns["ColTekiyomei"];
                    head.Cells["税抜合計"].TextWidth = t.ColumnWidth * 0.5f;
                    head.Cells["税込合計"].TextLocation = new PointF(t.ColumnWidth * 0.5f, 1.0f);
                    head.Cells["税込合計"].TextWidth = t.ColumnWidth * 0.5f;

                    TormetoColumn body = MainTable.BodyColumns["ColTekiyomei"];
                    body.Cells["ZeinukiGokei"].TextWidth = t.ColumnWidth * 0.5f;
                    body.Cells["ZeikomiGokei"].TextLocation = new PointF(t.ColumnWidth * 0.5f, 1.0f);
                    body.Cells["ZeikomiGokei"].TextWidth = t.ColumnWidth * 0.5f;
                }
            }
        }

        /// <summary>
        /// レコードの最新状態にする
        /// </summary>
        private void UpdateRecord()
        {
            //IsOutputの値を更新する。
            for(int i = 0;i < ViewDocument.H4600Result.Count; i++)
            {
                // Reads each row's tick back from the grid and casts it to bool; the row count
                // comes from H4600Result, so ListIsOutput must be at least that long.
                ListIsOutput[i].IsOutput = (bool)MainTable.GetCellValue(i, "IsOutput");
                // The count is read as text and parsed to short; the cell's 1..999 limit keeps it
                // in range.
                ListIsOutput[i].OutputCount = short.Parse(MainTable.GetCellValue(i, "OutputCount").ToString());
            }

            //ステータス更新
            UpdateMeisaisu();
        }

        /// <summary>
        /// 印刷用レコードを作る。
        /// </summary>
        private void CreatePrintRecord()
        {
            // A new list is built on every call, so DataList only ever holds the current
            // selection.
            this.ReportController.DataList = new List<BEInvoice>();
            //IsOutputがTRUEのデータのみDataListに詰める
            for (int i = 0; i < ViewDocument.H4600Result.Count; i++)
            {
                // Only ticked rows are added, in grid order, e.g. ticks on rows A and C of A, B, C
                // give DataList A then C.
                if (ListIsOutput[i].IsOutput)
                {
                    //出力部数の値を更新する。
                    this.ViewDocument.H4600Result[i].OutputCount = ListIsOutput[i].OutputCount;
                    this.ReportController.DataList.Add(this.ViewDocument.H4600Result[i]);
                }
            }
        }
        #endregion

        #region デザインーコード
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose, then always lets the base
            // release its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を当クラスのコード エディタで変更しないでください。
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
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(660, 363);
            this.PelrinixInquiryTable.TreeViewVisible = false;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(684, 387);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 12);
            this.panelInquiryTable.Size = new System.Drawing.Size(660, 363);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 446);
            this.AllCheckVisible = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonCalcVisible = false;
            this.ClientSize = new System.Drawing.Size(684, 492);
            this.EditCopyPasteVisible = false;
            this.EditTableVisible = false;
            this.MinimumSize = new System.Drawing.Size(534, 330);
            this.MoveDirectionVisible = true;
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.RecalcVisible = false;
            this.Text = "H4500MainForm";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
