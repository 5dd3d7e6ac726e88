/*
 * The form lists the records of a loaded view document in a table that gives each record two text
 * lines and a checkbox, and it sends only the checked records to print or preview.
 * InitializeMainView builds the header and body columns through InitializeView and hooks up the
 * table events. After a load, ViewCompleted rebuilds ListIsOutput with every flag set and sets the
 * row count. From then on the table pulls each cell's text through ViewMain_DemandCellData.
 * ListIsOutput shares its row index with ViewDocument.H4400Result, so the two lists must keep the
 * same length. Checkbox edits and the all-check and all-uncheck commands change those flags and
 * refresh the "checked/total" label. Before print or preview, CreatePrintRecord copies the checked
 * records into ReportController.DataList.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Controls;
using TORMETO.Pelrinix.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TORMETO.Pelrinix.ClTools;
using System.Linq;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using BEIsOutput = TORMETO.Pelrinix.Client.Report.H2300.BEIsOutput;

namespace TORMETO.Pelrinix.Client.Report.H4400
{
    /// <summary>
    /// 一括合計請求書の帳票です。(テーブル形式)
    /// </summary>
    public class MainForm : PelrinixReportTableFormBase
    {
        /// <summary>
        /// Container for this form's components. The constructor creates it when it is still null
        /// and passes it to the ReportController, and Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ビュードキュメント
        /// マウントされていない(帳票パネルで作成したものでない)場合はnullが返る
        /// </summary>
        internal ViewDocument ViewDocument
        {
            get
            {
                // A null base value passes through the cast as null. A base document of any other
                // type would make the cast throw.
                return (ViewDocument)base.ViewDocument;
            }
        }
        /// <summary>
        /// レポートコントローラー
        /// マウントされていない(帳票パネルで作成したものでない)場合はnullが返る
        /// </summary>
        internal ReportController ReportController
        {
            get
            {
                // Same cast rule as ViewDocument: null stays null, and a controller of another
                // type throws.
                return (ReportController)base.ReportController;
            }
            set
            {
                // The value is stored in the base property, so the base class and this form share
                // one controller.
                base.ReportController = value;
            }
        }

        /// <summary>
        /// 帳票出力の対象データ
        /// </summary>
        internal List<BEIsOutput> ListIsOutput { get; set; }

        /// <summary>
        /// 初期化を行うコンストラクタ
        /// </summary>
        public MainForm()
        {
            // The designer method shown below never assigns components, so the null check that
            // follows normally creates the container here.
            InitializeComponent();

            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }

            // The controller is created in the constructor, before InitializeMainView runs.
            // InitializeView reads ReportController.SysInfo and KomokuColumnList, so those calls
            // depend on the controller existing first.
            this.ReportController = new ReportController(this, this.components);

        }

        /// <summary>
        /// 画面初期化グループの初期化<para/>
        /// 画面を開いた時に一度呼ばれます
        /// </summary>
        protected override void InitializeMainView()
        {
            // No rows exist before a document is loaded. ViewMain_DemandCellData indexes
            // H4400Result directly and would fail if the table asked for a row now.
            MainTable.DataRowCount = 0;

            // The columns must exist before the fixed-column count, selection modes and context
            // menu below are applied to them.
            this.InitializeView();

            // 先頭列を固定する
            this.MainTable.FixBeginColumnCount = 1;

            // 複数行選択モード
            this.MainTable.SelectRowMode = true;
            // Only whole rows are selected; single columns cannot be selected.
            this.MainTable.SelectColumnsMode = false;

            // 入力モードの設定
            this.MainTable.InputFrameMode = true;
            // Input goes through the table's input frame, and only one cell is in edit at a time.
            this.MainTable.MultiSelectMode = false;

            // スプリッタを無効にする
            this.MainTable.SplitterEnabled = false;

            // 自動入力モード
            MainTable.AutoInputMode = true;

            // ヘッダ部分のコンテキストメニューをセットする
            MainTable.HeadContextMenuStrip = this.ContextMenuStripHeader;

            // ビューを再描画する
            MainTable.UpdateView();

            // クリック
            this.MainTable.ClickCell += new CellEventHandler(this.MainTable_ClickCell);

            // 値チェック
            this.MainTable.ValidatingCell += new CancelCellEventHandler(this.MainTable_ValidatingCell);

            // 値を変更した瞬間
            this.MainTable.CellValueChanged += new EditingCellEventHandler(this.MainTable_CellValueChanged);

            // 表の値変更後
            this.MainTable.ValidatedCell += new CellEventHandler(this.MainTable_ValidatedCell);

            // 入力可能セルにフォーカスを取らなかったとき
            this.MainTable.EnterFirstCellFocus += MainTable_EnterFirstCellFocus;
        }
        /// <summary>
        /// 列・行の設定を行います
        /// </summary>
        protected override void InitializeView()
        {
            // The base setup runs first, and the head and body column sets are then added on top
            // of it.
            base.InitializeView();

            TormetoColumn col;
            TormetoCell cell;

            //コードテーブルから列幅のマスタを取得
            KomokuDefWidth kw = new KomokuDefWidth(ReportController.SysInfo);

            // These four default widths, read by item name, are all placed side by side inside the
            // single KoteiColumn. They are used both for the column's total width and for each
            // cell's x offset.
            float widthIsOutput = kw.GetDefaultWidth("IsOutput");    //出力可能か
            float widthDenku = kw.GetDefaultWidth("Denku");    //伝区
            float widthUriagebi = kw.GetDefaultWidth("Uriagebi");    //売上日
            float widthDenpyoNo = kw.GetDefaultWidth("DenpyoNo");    //伝票No

            //見出し行の項目を作成
            MainTable.HeadTextHeight = 2;

            // KoteiColumn is the first header column added, so later code can refer to it as
            // HeadColumns[0]. Its cells sit side by side in the order IsOutput, Denku, Uriagebi,
            // DenpyoNo, so Cells[2] and Cells[3] are the date and number headers.
            col = new TormetoColumn("KoteiColumn");
            // The column is exactly as wide as its four cells together. For example, widths 20,
            // 30, 60 and 50 give a total of 160.
            col.TextWidth = widthIsOutput + widthDenku + widthUriagebi + widthDenpyoNo;

            //---見出し行1行目

            cell = CreateCellFixText("IsOutput", "出力");
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextWidth = widthIsOutput;
            col.Cells.Add(cell);

            cell = CreateCellFixText("Denku", "伝区");
            // Each cell starts where the previous cells end. With the example widths, Denku starts
            // at 20, Uriagebi at 50 and DenpyoNo at 110.
            cell.TextLocation = new System.Drawing.PointF(widthIsOutput, 0f);
            cell.TextWidth = widthDenku;
            col.Cells.Add(cell);

            cell = CreateCellFixText("Uriagebi", "売上日");
            cell.TextLocation = new System.Drawing.PointF(widthIsOutput + widthDenku, 0f);
            cell.TextWidth = widthUriagebi;
            col.Cells.Add(cell);

            cell = CreateCellFixText("DenpyoNo", "伝票No");
            cell.TextLocation = new System.Drawing.PointF(widthIsOutput + widthDenku + widthUriagebi, 0f);
            cell.TextWidth = widthDenpyoNo;
            col.Cells.Add(cell);

            //項目名の作成
            this.MainTable.HeadColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColAtesakiSyubetsu");

            //列内にセルを作成
            cell = new TormetoCell("宛先種別", 0);
            // A single header cell is centred on both axes across the two-line header height.
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cell);
            //項目名の作成
            this.MainTable.HeadColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColAtesakiCode");

            //列内にセルを作成
            cell = new TormetoCell("宛先コード", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cell);
            //項目名の作成
            this.MainTable.HeadColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColAtesakiMei");

            //列内にセルを作成
            cell = new TormetoCell("宛先名１", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            // This column stacks two header cells, one at y 0 and one at y 1, each one line high.
            // Together they fill the two-line header.
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = new TormetoCell("宛先名２", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            //項目名の作成
            this.MainTable.HeadColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColTekiyomei");

            //列内にセルを作成
            cell = new TormetoCell("摘要名", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            //コードテーブルから摘要名の列幅を取得
            float defaultWidth = kw.GetDefaultWidth("Tekiyomei");
            // The width stored in the controller's item list for "Tekiyomei" overrides the default
            // width. This value is split evenly between the two amount cells on the second line,
            // in both the header and the body.
            if (ReportController.KomokuColumnList.Find(komoku => komoku.Name == "Tekiyomei") != null)
            {
                // The stored ColumnWidth of the matching item replaces the default width read
                // above.
                defaultWidth = ReportController.KomokuColumnList.Find(komoku => komoku.Name == "Tekiyomei").ColumnWidth;
            }

            // The second header line of the 摘要 column is split into two halves. For example, a
            // width of 200 gives two cells 100 wide, and the second one starts at x 100.
            cell = new TormetoCell("税抜合計", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextWidth = defaultWidth * 0.5f;
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = new TormetoCell("税込合計", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            // The right half starts exactly where the left half ends.
            cell.TextLocation = new System.Drawing.PointF(defaultWidth * 0.5f, 1f);
            cell.TextHeight = 1f;
            cell.TextWidth = defaultWidth * 0.5f;
            col.Cells.Add(cell);
            

            //項目名の作成
            this.MainTable.HeadColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColSenpoTantousyaMei");

            //列内にセルを作成
            cell = new TormetoCell("先方担当者名", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = new TormetoCell("敬称", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            //項目名の作成
            this.MainTable.HeadColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColTel");

            //列内にセルを作成
            cell = new TormetoCell("電話番号", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = new TormetoCell("FAX", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            //項目名の作成
            this.MainTable.HeadColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColYubinBango");

            //列内にセルを作成
            cell = new TormetoCell("郵便番号", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            col.Cells.Add(cell);

            //項目名の作成
            this.MainTable.HeadColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColJyusyo1");

            //列内にセルを作成
            cell = new TormetoCell("住所１", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = new TormetoCell("住所２", 0);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            //項目名の作成
            this.MainTable.HeadColumns.Add(col);

            //列幅変更部分にアタッチ
            SetUserResize(this.MainTable.HeadColumns);

            //本体部分の項目を作成
            this.MainTable.BodyTextHeight = 2;

            // The body KoteiColumn matches the header in name, width and cell offsets. Resize
            // handling and SetColWidths look up the head and body columns under the same name.
            col = new TormetoColumn("KoteiColumn");
            col.TextWidth = widthIsOutput + widthDenku + widthUriagebi + widthDenpyoNo;

            // This is the only editable cell and the only tab stop in a row. The name "IsOutput"
            // is what DemandCellData, ClickCell, CellValueChanged and GetCellValue all rely on.
            cell = new TormetoCell("IsOutput", CellType.CheckBox);
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.BorderColor = SystemColors.Window;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextWidth = widthIsOutput;
            cell.EditMode = true;
            cell.Enabled = true;
            cell.TabStop = true;
            col.Cells.Add(cell);

            // The Blank cells sit on the first line, above each value. No branch in
            // ViewMain_DemandCellData matches a Blank name, so these cells receive no value and
            // the real value appears on the second line.
            cell = CreateCellText("BlankDenku", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(widthIsOutput, 0f);
            cell.TextWidth = widthDenku;
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            // The name matches the "Denku" branch of ViewMain_DemandCellData, which supplies the
            // edited slip type.
            cell = CreateCellText("Denku", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(widthIsOutput, 1f);
            cell.TextWidth = widthDenku;
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            cell = CreateCellText("BlankUriagebi", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(widthIsOutput + widthDenku, 0f);
            cell.TextWidth = widthUriagebi;
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            cell = CreateCellText("Uriagebi", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(widthIsOutput + widthDenku, 1f);
            cell.TextWidth = widthUriagebi;
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            // The number column is right-aligned on both lines, so numbers line up on their last
            // digit.
            cell = CreateCellText("BlankDenpyoNo", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(widthIsOutput + widthDenku + widthUriagebi, 0f);
            cell.TextWidth = widthDenpyoNo;
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            cell = CreateCellText("DenpyoNo", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(widthIsOutput + widthDenku + widthUriagebi, 1f);
            cell.TextWidth = widthDenpyoNo;
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            //項目の作成
            this.MainTable.BodyColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColAtesakiSyubetsu");

            //列内にセルを作成
            cell = CreateCellText("BlankAtesakiSyubetsu", StringAlignment.Near);
            // The empty top cell draws no border, and the value below draws only its right and
            // bottom edges. The column therefore reads as one box holding its value on the second
            // line.
            cell.CellStyle.BorderSide = CellBorderSide.None;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = CreateCellText("AtesakiSyubetsu", StringAlignment.Near);
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            //項目の作成
            this.MainTable.BodyColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColAtesakiCode");

            //列内にセルを作成
            cell = CreateCellText("BlankAtesakiCode", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.None;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            // The value comes from either the direct-delivery code or the customer code, depending
            // on the per-row flag in ViewMain_DemandCellData.
            cell = CreateCellText("AtesakiCode", StringAlignment.Near);
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            //項目の作成
            this.MainTable.BodyColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColAtesakiMei");

            //列内にセルを作成
            cell =  CreateCellText("AtesakiMei1", StringAlignment.Near);
            // The two name lines each get a full 3D border, just like their header cells.
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = CreateCellText("AtesakiMei2", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            //項目の作成
            this.MainTable.BodyColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColTekiyomei");

            //列内にセルを作成
            cell = CreateCellText("TekiyoMei", StringAlignment.Near);
            // The tax-exclusive and tax-inclusive totals below use the same half-width split as
            // their header cells. The resize and restore handlers look them up by these names.
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);

            // Amounts are right-aligned.
            cell = CreateCellText("ZeinukiGokei", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextHeight = 1f;
            cell.TextWidth = defaultWidth * 0.5f;
            col.Cells.Add(cell);
            cell = CreateCellText("ZeikomiGokei", StringAlignment.Far);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            // This starts at the same half-width offset as the 税込合計 header cell. Header and body
            // must stay aligned, which is why every resize path updates both.
            cell.TextLocation = new System.Drawing.PointF(defaultWidth * 0.5f, 1f);
            cell.TextHeight = 1f;
            cell.TextWidth = defaultWidth * 0.5f;
            col.Cells.Add(cell);

            //項目の作成
            this.MainTable.BodyColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColSenpoTantousyaMei");

            //列内にセルを作成
            cell = CreateCellText("SenpoTantousyaMei", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = CreateCellText("Keisyo", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            //項目の作成
            this.MainTable.BodyColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColTel");

            //列内にセルを作成
            cell = CreateCellText("Tel", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = CreateCellText("Fax", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            //項目の作成
            this.MainTable.BodyColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColYubinBango");

            //列内にセルを作成
            cell = CreateCellText("BlankYubinBango", StringAlignment.Near);            
            // The postal code uses the same blank-above, value-below layout as the other
            // single-value columns.
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = CreateCellText("YubinBango", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            //項目の作成
            this.MainTable.BodyColumns.Add(col);

            //列宣言
            col = new TormetoColumn("ColJyusyo1");

            //列内にセルを作成
            cell = CreateCellText("Jyusyo1", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 0f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            cell = CreateCellText("Jyusyo2", StringAlignment.Near);
            cell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TextLocation = new System.Drawing.PointF(0f, 1f);
            cell.TextHeight = 1f;
            col.Cells.Add(cell);
            //項目の作成
            this.MainTable.BodyColumns.Add(col);

            //列幅変更部分にアタッチ
            SetUserResize(this.MainTable.BodyColumns);

            // 固定列の列幅変更を禁止
            this.MainTable.HeadColumns[0].AllowUserResize = false;
            // HeadColumns[0] is KoteiColumn. Resizing is turned off for the whole column and for
            // each of its four header cells, so the layout built from the four default widths
            // stays fixed.
            this.MainTable.HeadColumns[0].Cells[0].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[1].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[2].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[3].AllowUserResize = false;

            // 半分ずつに割っているためユーザーによる列幅の変更を禁止する
            this.MainTable.HeadColumns["ColTekiyomei"].Cells["税抜合計"].AllowUserResize = false;

            // ビュー再描画
            this.MainTable.UpdateTable();
        }

        /// <summary>
        /// 出力項目を更新する
        /// </summary>
        private void UpdateMeisaisu()
        {
            // The method returns early before a load, with no document, or when there are no
            // records. In those cases the count label keeps its previous text.
            if (ListIsOutput == null || ViewDocument == null || ViewDocument.H4400Result.Count() == 0) return;
            // The number of checked rows goes over the total number of records. For example, 5 of
            // 8 rows checked shows "5/8件".
            int count = ListIsOutput.FindAll(target => target.IsOutput).Count();
            RecordCount.Text = string.Format("{0}/{1}件", count, ViewDocument.H4400Result.Count());
            // The status bar is repainted right away, because this method also runs from inside
            // the cell edit event.
            StatusBar.Update();
        }

        /// <summary>
        /// ビューにデータを更新する
        /// </summary>
        private void UpdateViewData()
        {
            // The rows are cleared and the count is set to zero before the new count is set, so
            // nothing from a previous load is left in the table.
            this.MainTable.Rows.Clear();
            // データ件数を更新
            this.MainTable.DataRowCount = 0;

            // The tree view's current selection is copied into TreeViewSelectedNode when the data
            // is shown.
            TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.SelectedNode;

            // データ件数
            this.MainTable.DataRowCount = ViewDocument.H4400Result.Count;
            // 「レポートデータ」件
            UpdateMeisaisu();

            // 位置を先頭に戻す
            MainTable.ScrollVertical(false, ScrollChangeType.Top);
            // ビュー更新
            MainTable.UpdateView();
        }

        /// <summary>
        /// 表示の切り替え
        /// </summary>
        private void UpdateViewTitleName()
        {
            // 得意先コード
            // 得意先名1
            string colCode = "";
            // All three labels start empty. A SelectedIndex outside 0 to 3 matches no case, and
            // the code and name headers are then blanked.
            string colMei1 = "";
            string colMei2 = "";

            // 直送先を宛先にしない印刷形式か
            bool sendChokubaiSaki = false;

            // sendChokubaiSaki is set only when Convenikit is On and PrintTypeOutput is 6 or 7.
            // When set, it forces the customer labels for SelectedIndex 0 and 1.
            if (ReportController.SysInfo.Convenikit == OnOffType.On)
            {
                if (ReportController.CurrentCondition.PrintTypeOutput == 6
                    || ReportController.CurrentCondition.PrintTypeOutput == 7)
                {
                    sendChokubaiSaki = true;
                }
            } 

            // Cases 0 and 1 share the logic that picks between destination, direct-delivery and
            // customer labels. Cases 2 and 3 choose a fixed label set.
            switch (ReportController.CurrentCondition.SelectedIndex)
            {
                case 0:
                case 1:
                    // ChokusoDenpyo 0 gives the destination labels and 1 gives the direct-delivery
                    // labels. Both require IsSendChokusosaki and require that sendChokubaiSaki is
                    // not set; anything else falls back to customer labels. For example,
                    // ChokusoDenpyo 1 with IsSendChokusosaki true and sendChokubaiSaki false gives
                    // "直送先コード".
                    if (ReportController.CurrentCondition.ChokusoDenpyo == 0
                        && ReportController.DeliveryCondition.IsSendChokusosaki
                        && sendChokubaiSaki == false)
                    {
                        // 宛先
                        colCode = "宛先コード";
                        colMei1 = "宛先名１";
                        colMei2 = "宛先名２";
                    }
                    else if (ReportController.CurrentCondition.ChokusoDenpyo == 1
                        && ReportController.DeliveryCondition.IsSendChokusosaki
                        && sendChokubaiSaki == false)
                    {
                        // 直送先
                        colCode = "直送先コード";
                        colMei1 = "直送先名１";
                        colMei2 = "直送先名２";
                    }
                    else
                    {
                        // 得意先
                        colCode = "得意先コード";
                        colMei1 = "得意先名１";
                        colMei2 = "得意先名２";
                    }

                    // Inside the shared case, index 0 labels the date and number headers for sales
                    // and index 1 labels them for orders.
                    if (ReportController.CurrentCondition.SelectedIndex == 0)
                    {
                        // 売上日
                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[2].CellStyle.FixText = "売上日";

                        // 伝票番号
                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[3].CellStyle.FixText = "伝票No";
                    }
                    else
                    {
                        // 売上日
                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[2].CellStyle.FixText = "受注日";

                        // 伝票番号
                        PelrinixInquiryTable.ViewMain.HeadColumns[0].Cells[3].CellStyle.FixText = "受注No";
                    }
                    break;
                // 得意先の場合
                case 2:
                    colCode = "得意先コード";
                    colMei1 = "得意先名１";
                    colMei2 = "得意先名２";
                    break;
                // 直送先の場合
                case 3:
                    colCode = "直送先コード";
                    colMei1 = "直送先名１";
                    colMei2 = "直送先名２";
                    break;
            }

            this.PelrinixInquiryTable.ViewMain.HeadColumns[2].Cells[0].CellStyle.FixText = colCode;
            this.PelrinixInquiryTable.ViewMain.HeadColumns[3].Cells[0].CellStyle.FixText = colMei1;
            this.PelrinixInquiryTable.ViewMain.HeadColumns[3].Cells[1].CellStyle.FixText = colMei2;
        }

        /// <summary>
        /// 画面項目の初期化<para/>
        /// ビューを開く時に一度だけ呼ばれます
        /// </summary>
        protected override void InitializeFormItemValues()
        {
        }
        /// <summary>
        /// 画面項目の取得<para/>
        /// 条件画面から戻った時に呼ばれます
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
        }
        /// <summary>
        /// 「読込条件」の表示
        /// </summary>
        public override void ShowCondition()
        {
            // The headers are relabelled after the base display, so they follow whatever condition
            // is current at that point.
            base.ShowCondition();

            UpdateViewTitleName();
        }
        /// <summary>
        /// 「レポートデータ件数」を更新する
        /// </summary>
        protected override void UpdateRowCount()
        {
            // この帳票の場合、「レポートデータ」はないので何もしない
        }
        /// <summary>
        /// ビジネスエラーの結果表示
        /// </summary>
        /// <param name="obj"></param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base handling runs first. The business error display below runs only when obj is
            // a result for a List<BEH4400>; null or any other type returns after the base call.
            base.DisplayConstraintError(obj);
            BusinessEntityResult<List<BEH4400>> result = obj as BusinessEntityResult<List<BEH4400>>;

            if (result == null)
            {
                return;
            }

            // ビジネスエラーを表示
            this.ShowBusinessError(result);
        }
        /// <summary>
        /// コードテーブルから列幅をセットする<para/>
        /// 列を用意した後に呼ばれます
        /// </summary>
        protected override void SetColWidths()
        {
            // コードテーブルの幅データ
            foreach (KomokuItem komoku in ReportController.KomokuColumnList)
            {
                // Only items whose ColumnName matches a header column get a width. InitializeView
                // creates head and body columns under the same names, so the body lookup on the
                // next line finds its column too.
                if (MainTable.HeadColumns[komoku.ColumnName] != null)
                {
                    MainTable.HeadColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                    MainTable.BodyColumns[komoku.ColumnName].TextWidth = komoku.ColumnWidth;
                }
            }

            // 得意先指定・直送先指定の場合
            if (ReportController.ConditionCollection[0].SelectedIndex > 1)
            {
                // When the first condition's SelectedIndex is above 1, the address-type and 摘要
                // columns are hidden by giving them zero width. Those are the customer and
                // direct-delivery cases in UpdateViewTitleName.
                PelrinixInquiryTable.ViewMain.HeadColumns["ColAtesakiSyubetsu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColAtesakiSyubetsu"].TextWidth = 0;

                PelrinixInquiryTable.ViewMain.HeadColumns["ColTekiyomei"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColTekiyomei"].TextWidth = 0;
            }
            // 直送データを出力しない || 納品書に直送データを表示しない
            else if (ReportController.ConditionCollection[0].ChokusoDenpyo != 0
                || (!ReportController.DeliveryCondition.IsSendChokusosaki))
            {
                // Only the address-type column is hidden here; the 摘要 column keeps its width.
                PelrinixInquiryTable.ViewMain.HeadColumns["ColAtesakiSyubetsu"].TextWidth = 0;
                PelrinixInquiryTable.ViewMain.BodyColumns["ColAtesakiSyubetsu"].TextWidth = 0;
            }
            else if (ReportController.SysInfo.Convenikit == OnOffType.On)
            {
                // This uses the same Convenikit and PrintTypeOutput 6 or 7 test as
                // UpdateViewTitleName and ViewMain_DemandCellData. With it, all rows show customer
                // data, so the address-type column is hidden.
                if (this.ReportController.CurrentCondition.PrintTypeOutput == 6
                    || this.ReportController.CurrentCondition.PrintTypeOutput == 7)
                {
                    PelrinixInquiryTable.ViewMain.HeadColumns["ColAtesakiSyubetsu"].TextWidth = 0;
                    PelrinixInquiryTable.ViewMain.BodyColumns["ColAtesakiSyubetsu"].TextWidth = 0;
                }
            }

            // A height of zero means the table shows no footer row.
            MainTable.FootTextHeight = 0;
        }
        /// <summary>
        /// コードテーブルに列幅をセットする<para/>
        /// 画面を閉じた後で呼ばれます
        /// </summary>
        protected override void PutColWidths()
        {
            //コードテーブルの幅データ
            foreach (KomokuItem komoku in ReportController.KomokuColumnList)
            {
                // 列幅の取得
                if (MainTable.HeadColumns[komoku.ColumnName] != null
                 && MainTable.HeadColumns[komoku.ColumnName].TextWidth != 0)
                {
                    // Columns with zero width, such as those hidden by SetColWidths, are skipped.
                    // Their stored widths are not overwritten with zero, so the next SetColWidths
                    // call restores them.
                    komoku.ColumnWidth = MainTable.HeadColumns[komoku.ColumnName].TextWidth;
                }
            }
        }

        /// <summary>
        /// Sets the load-on-init flag of the current condition before the base show handling runs.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // The flag has to be set before base.OnShown, so that the base handling reads it as
            // true.
            ReportController.CurrentCondition.LoadOnInit = true;
            base.OnShown(e);
        }

        /// <summary>
        /// 条件画面呼び出し <para/>
        /// 条件画面を呼ぶ時はこのメソッドで行ってください
        /// </summary>
        protected override void OnEditCondition()
        {
            // A pending checkbox edit is committed before the condition screen opens, so the edit
            // is not lost.
            this.MainTable.ValidateInputRow();

            base.OnEditCondition();
        }

        /// <summary>
        /// ロード後処理
        /// </summary>
        /// <param name="cancel">キャンセルならtrue</param>
        /// <param name="viewDocument">処理の対象となったビュードキュメント</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // 別の画面に対する処理の結果であれば処理をしない
            if (viewDocument != ViewDocument)
            {
                // Documents are compared by reference. Completion notices for any other document
                // are ignored.
                return;
            }

            ViewDocument _viewDocument = viewDocument as ViewDocument;

            // The progress bar is hidden for both finished and cancelled loads.
            ProgressBarVisible = false;
            StatusMessage.Text = ViewDocument.Canceled ? "" : "";

            if (_viewDocument.Canceled)
            {
                return;
            }
            else
            {
                // When no records are found, the user is told and UseMainForm is cleared.
                // ListIsOutput and the table rows are left untouched.
                if (_viewDocument.H4400Result.Count == 0)
                {
                    TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                    ReportController.UseMainForm = false;
                    return;
                }
                MainTable.TabStop = true;

                // ListIsOutput must be rebuilt before UpdateViewData. The new row count makes the
                // table ask for cells, and both the IsOutput cells and the count label read
                // ListIsOutput by row index.
                InitializeListIsOutput();

                ReportController.UseMainForm = true;

                // 表示
                UpdateViewData();
            }
        }

        /// <summary>
        /// 列幅変更後の列内のセル幅を調整する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base resize handling runs before the extra adjustments for the fixed column and
            // the split amount column.
            base.ViewMain_ColumnUserResized(sender, e);

            TormetoView tormetoView = MainTable;

            // When a cell inside KoteiColumn is resized, the change is always applied to its last
            // cell, DenpyoNo, in both the header and the body.
            if (e.ResizedTarget == ResizedTarget.CellData && e.TargetName == "KoteiColumn")
            {
                TormetoColumn hCol = tormetoView.HeadColumns[e.TargetName];
                // If the last cell would end up narrower than MinColumnWidth, the increase is
                // limited so that the cell ends up 5 wide. For example, a width of 40 with a
                // change of -50 becomes a change of -35.
                if (hCol.Cells[hCol.Cells.Count - 1].TextWidth + (float)e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * (hCol.Cells[hCol.Cells.Count - 1].TextWidth - 5);
                }

                TormetoCell hCell = hCol.Cells[hCol.Cells.Count - 1];
                hCell.TextWidth += (float)e.IncreasedWidth;

                TormetoColumn bCol = tormetoView.BodyColumns[e.TargetName];
                TormetoCell bCell = bCol.Cells[bCol.Cells.Count - 1];
                bCell.TextWidth += (float)e.IncreasedWidth;
            }
            else if (e.TargetName == "税込合計" || e.TargetName == "ColTekiyomei")
            {
                // 税抜合計・税込合計
                TormetoColumn hCol = tormetoView.HeadColumns["ColTekiyomei"];
                // The new total width is taken as the current TextWidth plus IncreasedWidth, and
                // each half gets half of it. For example, 200 widened by 40 gives two halves of
                // 120, with 税込合計 starting at x 120.
                hCol.Cells["税抜合計"].TextWidth = (hCol.TextWidth + (float)e.IncreasedWidth) * 0.5f;
                hCol.Cells["税込合計"].TextLocation = new System.Drawing.PointF((hCol.TextWidth + (float)e.IncreasedWidth) * 0.5f, 1f);
                hCol.Cells["税込合計"].TextWidth = (hCol.TextWidth + (float)e.IncreasedWidth) * 0.5f;

                TormetoColumn bCol = tormetoView.BodyColumns["ColTekiyomei"];
                // The body cells are split the same way as the header, so the amounts stay under
                // their headers.
                bCol.Cells["ZeinukiGokei"].TextWidth = (bCol.TextWidth + (float)e.IncreasedWidth) * 0.5f;
                bCol.Cells["ZeikomiGokei"].TextLocation = new System.Drawing.PointF((bCol.TextWidth + (float)e.IncreasedWidth) * 0.5f, 1f);
                bCol.Cells["ZeikomiGokei"].TextWidth = (bCol.TextWidth + (float)e.IncreasedWidth) * 0.5f;
            }
            else if (e.ResizedTarget == ResizedTarget.HeadData)
            {
                // ヘッダ部分調整
                AdjustColumnResize(tormetoView.HeadColumns["KoteiColumn"], e);
                // データ部分調整
                TormetoColumn bCol = tormetoView.BodyColumns["KoteiColumn"];
                // The body KoteiColumn gets the same adjustment as the header, so the two stay the
                // same width.
                AdjustColumnResize(bCol, e);
            }
        }

        /// <summary>ビューデータのリクエスト
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args">データのリクエストに使う引数</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // RowIndex picks the record in H4400Result. ListIsOutput is read with the same index
            // for the checkbox.
            BEInputSYK data = ViewDocument.H4400Result[(int)args.RowIndex];
            // A row shows its direct-delivery destination only when the record has a
            // direct-delivery code, ChokusoDenpyo is not 2 and IsSendChokusosaki is set. The
            // Convenikit check below can still clear it. When the flag is set, the address and
            // phone fields come from ChokusosakiCMS and the contact fields come from
            // ChokusosakiFMS; otherwise they come from InputSYKH.
            bool flgChokusosaki = (!PelrinixStringTool.IsNullOrEmpty(data.InputSYKH.ChokusosakiCode)
                && ReportController.CurrentCondition.ChokusoDenpyo != 2
                && ReportController.DeliveryCondition.IsSendChokusosaki);
            if (ReportController.SysInfo.Convenikit == OnOffType.On)
            {
                if (this.ReportController.CurrentCondition.PrintTypeOutput == 6
                    || this.ReportController.CurrentCondition.PrintTypeOutput == 7)
                {
                    flgChokusosaki = false;
                }
            }

            // 出力フラグ
            if (args.Name == "IsOutput")
            {
                // The checkbox state is kept in ListIsOutput and not in the table. That is why
                // redrawing the table after changing the list updates the checkboxes.
                args.NewValue = ListIsOutput[(int)args.RowIndex].IsOutput;
            }
            // 伝区
            else if (args.Name == "Denku")
            {
                // The slip type is turned into display text by KomokuEdit, using the sales
                // application type.
                args.NewValue = KomokuEdit.EditDenku(data.InputSYKH.Denku, PelrinixKanApplicationType.Uriage);
            }
            // 売上日
            else if (args.Name == "Uriagebi")
            {
                // The sales date is converted to int and formatted with the era setting from
                // SysInfo.Nengo.
                args.NewValue = KomokuEdit.EditDate(ReportController.SysInfo.Nengo, (short)1, (int)data.InputSYKH.Uriagebi);
            }
            // 伝票No
            else if (args.Name == "DenpyoNo")
            {
                args.NewValue = (data.InputSYKH.DenpyoNo);
            }
            // 宛先種別
            else if (args.Name == "AtesakiSyubetsu")
            {
                // The address type shows whether this row's destination fields come from the
                // direct-delivery destination or the customer.
                args.NewValue = (flgChokusosaki ? "直送先" : "得意先");
            }
            // 宛先コード
            else if (args.Name == "AtesakiCode")
            {
                args.NewValue = (flgChokusosaki ? data.InputSYKH.ChokusosakiCode : data.InputSYKH.TokuisakiCode);
            }
            // 宛先TEL
            else if (args.Name == "Tel")
            {
                args.NewValue = (flgChokusosaki ? (data.ChokusosakiCMS.cms_tel) : (data.InputSYKH.TelNo));
            }
            // 宛先FAX
            else if (args.Name == "Fax")
            {
                args.NewValue = (flgChokusosaki ? (data.ChokusosakiCMS.cms_fax) : (data.InputSYKH.FAXNo));
            }
            // 宛先郵便番号
            else if (args.Name == "YubinBango")
            {
                args.NewValue = (flgChokusosaki ? (data.ChokusosakiCMS.cms_mail) : (data.InputSYKH.YubinBango));
            }
            // 宛先住所１
            else if (args.Name == "Jyusyo1")
            {
                args.NewValue = (flgChokusosaki ? (data.ChokusosakiCMS.cms_ad1) : (data.InputSYKH.Jyusyo1));
            }
            // 宛先住所２
            else if (args.Name == "Jyusyo2")
            {
                args.NewValue = (flgChokusosaki ? (data.ChokusosakiCMS.cms_ad2) : (data.InputSYKH.Jyusyo2));
            }
            // 宛先名１
            else if (args.Name == "AtesakiMei1")
            {
                args.NewValue = (flgChokusosaki ? (data.ChokusosakiCMS.cms_mei1) : (data.InputSYKH.TokuisakiMei1));
            }
            // 宛先名２
            else if (args.Name == "AtesakiMei2")
            {
                args.NewValue = (flgChokusosaki ? (data.ChokusosakiCMS.cms_mei2) : (data.InputSYKH.TokuisakiMei2));
            }
            // 摘要名
            else if (args.Name == "TekiyoMei")
            {
                args.NewValue = (data.InputSYKH.Tekiyo);
            }
            // 税抜合計
            else if (args.Name == "ZeinukiGokei")
            {
                // The tax-exclusive total is the sales total minus the internal tax and its
                // adjustment. For example, 11000 - 1000 - 0 gives 10000, formatted with the amount
                // digits.
                args.NewValue = ClTool.GetDisplayString((data.InputSYKT.UriageGokei - data.InputSYKT.UchiZeiGokei - data.InputSYKT.UchiZeiHosei), Digit.AMOUNT, NumericEditType.DisplayFormat, false);
            }
            // 税込合計
            else if (args.Name == "ZeikomiGokei")
            {
                // When SyohizeiTsuchi is CalcTaxPelrinix.Int, tax is already inside UriageGokei, so the
                // sales total is shown as it is. Otherwise the external tax and its adjustment are
                // added on top. For example, 10000 + 1000 + 0 gives 11000.
                if (data.InputSYKH.SyohizeiTsuchi == CalcTaxPelrinix.Int)
                {
                    args.NewValue = ClTool.GetDisplayString(data.InputSYKT.UriageGokei, Digit.AMOUNT, NumericEditType.DisplayFormat, false);
                }
                else
                {
                    args.NewValue = ClTool.GetDisplayString((data.InputSYKT.UriageGokei + data.InputSYKT.SotoZeiGokei + data.InputSYKT.Hosei), Digit.AMOUNT, NumericEditType.DisplayFormat, false);
                }
            }

            // 敬称
            else if (args.Name == "Keisyo")
            {
                if (flgChokusosaki)
                {
                    // For a direct-delivery row, the contact's honorific is used only when the
                    // contact name is present and IsSenpoTantosya is set. Otherwise the
                    // destination's own honorific is used.
                    if (!PelrinixStringTool.IsNullOrEmpty(data.ChokusosakiFMS.fms_mei) && ReportController.DeliveryCondition.IsSenpoTantosya)
                    {
                        args.NewValue = data.ChokusosakiFMS.fms_keisyo;
                    }
                    else
                    {
                        args.NewValue = data.ChokusosakiCMS.cms_keisyo;
                    }
                }
                else
                {
                    // The customer side follows the same rule: Keisyo2 goes with a named contact
                    // when IsSenpoTantosya is set, and Keisyo is used otherwise.
                    if (!PelrinixStringTool.IsNullOrEmpty(data.InputSYKH.SenpoTantosyaMei) && ReportController.DeliveryCondition.IsSenpoTantosya)
                    {
                        args.NewValue = data.InputSYKH.Keisyo2;
                    }
                    else
                    {
                        args.NewValue = data.InputSYKH.Keisyo;
                    }
                }
            }
            // 先方担当者名
            else if (args.Name == "SenpoTantousyaMei")
            {
                // The contact name is shown whether or not IsSenpoTantosya is set. Only the
                // honorific depends on that setting.
                args.NewValue = (flgChokusosaki ? data.ChokusosakiFMS.fms_mei : data.InputSYKH.SenpoTantosyaMei);
            }
        }

        /// <summary>
        /// 出力項目を初期化する
        /// </summary>
        private void InitializeListIsOutput()
        {
            // A new list replaces any previous one, with one entry per record and every entry
            // checked, so each new load starts fully selected.
            ListIsOutput = new List<BEIsOutput>();
            for (int index = 0; index < ViewDocument.H4400Result.Count; ++index)
            {
                ListIsOutput.Add(new BEIsOutput()
                {
                    IsOutput = true
                });
            }
        }

        /// <summary>
        /// ビューのセルをクリックしたときに発生します
        /// </summary>
        private void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            // Only clicks on a body checkbox cell move the input frame there. args.Point.Y is used
            // as the row index.
            if (args.ElementType == ViewElementType.BodyCell && args.CellName == "IsOutput")
            {
                // 入力フレームの移動
                MainTable.SetCellFocus(args.Point.Y, args.CellName);
            }
        }

        /// <summary>
        /// 入力可能セルにフォーカスを取らなかったとき
        /// </summary>
        private void MainTable_EnterFirstCellFocus(object sender, HandleCellEventArgs args)
        {
            // TormetoTableがフォーカスを取り対応するセルの入力セルにフォーカスをセットするのを止める
            args.Handled = true;
        }

        /// <summary>
        /// 表のセル値が変更される時のチェック
        /// </summary>
        private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
        }

        /// <summary>
        /// 表のセル値が変更された時のチェック
        /// </summary>
        private void MainTable_ValidatedCell(object sender, CellEventArgs args)
        {
        }

        /// <summary>
        /// 表のセルの値を編集している時
        /// </summary>
        private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // The edit is committed first, and then the row's flag is taken from EditingValue.
            // That value is unboxed to bool, so it must hold a bool, which the checkbox cell
            // provides.
            MainTable.ValidateInputCellValue();
            ListIsOutput[args.Point.Y].IsOutput = (bool)args.EditingValue;

            // The count label is refreshed immediately, so it follows each click.
            UpdateMeisaisu();
        }

        /// <summary>
        /// 全て出力する<para/>
        /// </summary>
        protected override void OnAllCheck()
        {
            // 件数がゼロなら何もしない
            if (MainTable.DataRowCount == 0)
            {
                // With no rows, the loop below would have nothing to set, and ListIsOutput may not
                // exist before the first load.
                return;
            }

            // A pending cell edit is committed before every flag is overwritten, so a late commit
            // cannot undo the bulk change.
            MainTable.ValidateInputRow();
            foreach (var item in ListIsOutput)
            {
                item.IsOutput = true;
            }

            // The redraw makes the table ask for the IsOutput cells again, which now read the new
            // flags. UpdateRecord then reads the cell values back into ListIsOutput and refreshes
            // the count label.
            MainTable.UpdateView();
            UpdateRecord();
        }

        /// <summary>
        /// 全て出力しない<para/>
        /// </summary>
        protected override void OnAllUncheck()
        {
            // 件数がゼロなら何もしない
            if (MainTable.DataRowCount == 0)
            {
                return;
            }

            // Same order as OnAllCheck: commit the edit, clear every flag, redraw, then read back
            // and recount.
            MainTable.ValidateInputRow();
            foreach (var item in ListIsOutput)
            {
                item.IsOutput = false;
            }

            MainTable.UpdateView();
            UpdateRecord();
        }

        /// <summary>
        /// ビューで選択されている行のレポートデータを印刷する。
        /// </summary>
        protected override void OnFilePrint()
        {
            // Printing does nothing when no records are loaded.
            if (this.MainTable.DataRowCount == 0)
            {
                return;
            }
            // The pending edit is committed and the checkbox values are copied back, so DataList
            // reflects exactly what is on screen.
            this.MainTable.ValidateInputRow();

            UpdateRecord();

            // DataList is filled before the base print runs.
            CreatePrintRecord();

            base.OnFilePrint();

            
        }
        /// <summary>
        /// 印刷プレビュー
        /// </summary>
        protected override void OnFilePreview()
        {
            // 件数がゼロなら何もしない
            if (this.MainTable.DataRowCount == 0)
            {
                return;
            }

            // Preview follows the same steps as print, but it also calls SetCondition before
            // building DataList.
            this.MainTable.ValidateInputRow();

            UpdateRecord();

            this.ReportController.SetCondition();

            CreatePrintRecord();

            base.OnFilePreview();
        }
        /// <summary>
        /// 印刷設定
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            // 件数がゼロなら何もしない
            if (this.MainTable.DataRowCount == 0)
            {
                return;
            }

            // The controller's condition is set before the base print settings open.
            this.ReportController.SetCondition();

            base.OnFilePrintSetting();

            // The second pass runs only when PrintType is above 1000. ActivePrintTypeIndex is
            // advanced before ActivePrintType is checked, and it is set back to 0 afterwards
            // whether or not the second settings dialog was shown.
            if (ReportController.DeliveryCondition.PrintType > 1000)
            {
                ReportController.DeliveryCondition.ActivePrintTypeIndex++;
                // 「専用帳票」、「流し込み帳票」が選択されていたら帳票設定画面を表示しない
                if (ReportController.DeliveryCondition.ActivePrintType > 1) // 0:流し込み　1:専用帳票
                {
                    base.OnFilePrintSetting();
                }
                // 最後に0値をセット
                ReportController.DeliveryCondition.ActivePrintTypeIndex = 0;
            }
        }

        /// <summary>
        /// ビュー終了処理<para/>
        /// ウインドウを閉じる時に呼ばれます
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // A pending checkbox edit is committed before the base close handling runs.
            MainTable.ValidateInputRow();
            base.OnClosing(e);
        }

        /// <summary>
        /// レポートデータを更新する
        /// </summary>
        private void UpdateRecord()
        {
            // The loop runs to the record count and indexes ListIsOutput at each position, so the
            // list must be as long as H4400Result. Each cell value is unboxed to bool.
            for (int index = 0; index < ViewDocument.H4400Result.Count; index++)
            {
                ListIsOutput[index].IsOutput = (bool)MainTable.GetCellValue(index, "IsOutput");
            }

            // The count label is refreshed from the updated flags.
            UpdateMeisaisu();
        }

        /// <summary>
        /// プリントデータを作成する
        /// </summary>
        private void CreatePrintRecord()
        {
            // A new list replaces the previous one, so only the current selection is printed.
            // Record order is kept: for example, flags true, false, true put records 0 and 2 into
            // DataList.
            ReportController.DataList = new List<BEInputSYK>();

            for (int index = 0; index < ViewDocument.H4400Result.Count; index++)
            {
                if (ListIsOutput[index].IsOutput)
                {
                    ReportController.DataList.Add(ViewDocument.H4400Result[index]);
                }
            }
        }

        /// <summary>
        /// 列幅を元に戻す。
        /// </summary>
        protected override void OnRestoreWidth()
        {
            // The base restores the stored column widths. The amount halves are then recomputed
            // from the restored width, because the halves are cell widths that a column-width
            // reset does not split.
            base.OnRestoreWidth();

            // 本体データ部分
            TormetoColumn bCol = MainTable.BodyColumns["ColTekiyomei"];
            // The null checks skip the split when the 摘要 column is missing from either set.
            if (bCol != null)
            {
                // Each half is half of the restored column width. For example, 180 gives 90 each,
                // with the second half starting at x 90.
                bCol.Cells["ZeinukiGokei"].TextWidth = bCol.TextWidth * 0.5f;
                bCol.Cells["ZeikomiGokei"].TextLocation = new System.Drawing.PointF(bCol.TextWidth * 0.5f, 1f);
                bCol.Cells["ZeikomiGokei"].TextWidth = bCol.TextWidth * 0.5f;
            }

            TormetoColumn hCol = MainTable.HeadColumns["ColTekiyomei"];
            if (hCol != null)
            {
                hCol.Cells["税抜合計"].TextWidth = hCol.TextWidth * 0.5f;
                hCol.Cells["税込合計"].TextLocation = new System.Drawing.PointF(hCol.TextWidth * 0.5f, 1f);
                hCol.Cells["税込合計"].TextWidth = hCol.TextWidth * 0.5f;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in the constructor, and through it the components the
            // form added to it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets this report's panel sizes and window size. It hides the execute and zoom commands,
        /// the calculate button, copy and paste, table editing and recalculation, and shows the
        /// all-check commands and the progress bar.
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
            // MainForm
            // 
            this.AllCheckVisible = true;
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
            this.Text = "H4400MainForm";
            this.Controls.SetChildIndex(this.FunctionBar, 0);
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
