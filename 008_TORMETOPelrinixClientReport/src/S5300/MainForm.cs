/*
 * Shows a list of S5300Result entries in a two-line-per-row table where the user ticks which rows
 * to output and sets a per-row count, then hands the list to the report controller for print or
 * preview. ViewCompleted receives the loaded ViewDocument, and UpdateViewData sizes the table to
 * S5300Result, so a table row index always equals a list index. ViewMain_DemandCellData reads
 * values from that list by row index, while the validating, value-changed and UpdateRecord paths
 * write edits back into it. Column widths move between the controller's KomokuColumnList and the
 * table through SetColWidths and PutColWidths. Pending edits are committed with ValidateInputRow
 * before print, preview, bulk checking, condition editing or closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.ClientTemplates.OutputControllerBase;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Tools;
using System.Drawing;

namespace TORMETO.Pelrinix.Client.Report.S5300
{
    /// <summary>
    /// 仕入先伝票フォームクラスです。
    /// </summary>
    public partial class MainForm : PelrinixReportTableFormBase
    {
        #region プロパティ

        // 画面から参照できるViewDocument
        internal ViewDocument ViewDocument
        {
            // Casts the base document to this screen's type, so it returns null until the base
            // holds one; UpdateMeisaisu and MainTable_ValidatingCell check for that null.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// Typed view of the base controller; the constructor assigns it once, and every handler
        /// below reads conditions, column widths and the print data list through it.
        /// </summary>
        internal ReportController ReportController
        {
            get
            {
                return (ReportController)base.ReportController;
            }

            set
            {
                base.ReportController = value;
            }
        }

        #endregion

        #region メンバ変数

        private List<BES5300> m_DisplayEntity = new List<BES5300>();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// InitializeComponent must run first so the designer's layout is in place before the
        /// controller is created against this form.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();

            // The designer code never assigns components, so a container is created here; the
            // controller is handed this container, and Dispose releases it together with the form.
            if (this.components == null)
            {
                this.components = new Container();
            }

            this.ReportController = new ReportController(this, this.components);
        }

        #endregion

        #region 画面初期処理

        /// <summary>
        /// メイン画面の初期化処理
        /// </summary>
        protected override void InitializeMainView()
        {
            // The row count is zeroed before the columns are rebuilt, so the table asks for no
            // cell data while its layout is incomplete.
            base.MainTable.DataRowCount = 0;
            InitializeView();

            //最左列見出し固定
            base.MainTable.FixBeginColumnCount = 1;

            //選択方法は行を選択
            base.MainTable.SelectRowMode = true;
            //列指定を行わない
            base.MainTable.SelectColumnsMode = false;

            //入力制御する
            base.MainTable.InputFrameMode = true;
            // Only one row can be selected at a time, matching the row-based focus moves done in
            // MainTable_ClickCell.
            base.MainTable.MultiSelectMode = false;

            //範囲選択を行わない
            base.MainTable.SplitterEnabled = false;
            //編集モードを有効
            MainTable.AutoInputMode = true;

            //見出しの右クリックメニューを設定
            base.MainTable.HeadContextMenuStrip = ContextMenuStripHeader;

            // Redraws once with the final settings before the handlers below are attached, so this
            // first refresh raises none of them.
            base.MainTable.UpdateView();

            //遷移方向の設定
            InitializeInputDirection((Controls.InputDirection)ReportController.ConditionCollection[0].InputDirection);

            // Hooking these events last means none of them fire while the columns and options
            // above are being set up.
            base.MainTable.ClickCell += this.MainTable_ClickCell;
            MainTable.ValidatingCell += this.MainTable_ValidatingCell;
            MainTable.CellValueChanged += this.MainTable_CellValueChanged;
            MainTable.ValidatedCell += this.MainTable_ValidatedCell;
            MainTable.EnterFirstCellFocus += this.MainTable_EnterFirstCellFocus;

        }

        /// <summary>
        /// Only Vertical and Horizontal are handled; any other stored value leaves the table's
        /// current direction and the saved condition untouched. Each branch sets the direction and
        /// then calls the matching OnCursorMoveState override, which sets it again and writes it
        /// back to the condition.
        /// </summary>
        private void InitializeInputDirection(InputDirection inputDirection)
        {
            //遷移方向
            if (inputDirection == InputDirection.Vertical)
            {
                MainTable.InputDirection = InputDirection.Vertical;
                //遷移方向：縦
                OnCursorMoveStateV();
                return;
            }
            if (inputDirection == InputDirection.Horizontal)
            {
                MainTable.InputDirection = InputDirection.Horizontal;
                //遷移方向：横
                OnCursorMoveStateH();
                return;
            }
        }

        /// <summary>
        /// 列の初期化
        /// </summary>
        protected override void InitializeView()
        {
            // The base setup runs first; the head and body columns defined below are added after
            // whatever it prepares.
            base.InitializeView();
            TormetoColumn TormetoColumn;
            TormetoCell TormetoCell;

            // 複数行の列見出しの結合セル幅
            float koteiColumnIsOutput = 0f, koteiColumnOutputCount = 0f;

            // 結合する列の幅を列要素から取得する
            foreach (KomokuItem KomokuItem in ReportController.KomokuColumnList)
            {
                // Widths of the two cells sharing the fixed first column are taken from the
                // controller's column list by item name; if either item is missing, its width
                // stays 0 and the cell is laid out with no width.
                if (KomokuItem.Name == "IsOutput")
                    koteiColumnIsOutput = KomokuItem.ColumnWidth;
                if (KomokuItem.Name == "OutputCount")
                    koteiColumnOutputCount = KomokuItem.ColumnWidth;
            }

            #region Head(2段)
            // Every head column spans two text lines; two-cell columns stack their cells at y 0
            // and y 1, and single-cell columns leave their one cell without a height setting.
            base.MainTable.HeadTextHeight = 2;
            #region ColKoteiColumn

            // 出力
            TormetoColumn = new TormetoColumn("KoteiColumn");
            TormetoCell = this.CreateCellFixText("IsOutput", "出力");
            // The check and count headings sit side by side in one column named KoteiColumn, the
            // second shifted right by the first's width. With widths 40 and 50, the count heading
            // starts at x 40 and runs to 90.
            TormetoCell.TextLocation = new PointF(0, 0);
            TormetoCell.TextWidth = koteiColumnIsOutput;
            TormetoColumn.Cells.Add(TormetoCell);

            // 枚数
            TormetoCell = this.CreateCellFixText("OutputCount", "枚数");
            TormetoCell.TextLocation = new PointF(koteiColumnIsOutput, 0);
            TormetoCell.TextWidth = koteiColumnOutputCount;
            TormetoColumn.Cells.Add(TormetoCell);
            // This is head column 0, which SetColWidths, the resize handler and the
            // AllowUserResize lines below reach by index 0 as well as by name.
            this.MainTable.HeadColumns.Add(TormetoColumn);
            #endregion
            #region ColShiresakiCode

            // 仕入先コード
            TormetoColumn = new TormetoColumn("ColShiresakiCode");
            TormetoCell = new TormetoCell("仕入先コード", CellType.String);
            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.HeadColumns.Add(TormetoColumn);
            #endregion
            #region ColShiresakiMei1

            // 仕入先名称
            TormetoColumn = new TormetoColumn("ColShiresakiMei1");

            TormetoCell = new TormetoCell("仕入先名１", CellType.String);
            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextHeight =1;
            TormetoColumn.Cells.Add(TormetoCell);

            TormetoCell = new TormetoCell("仕入先名２", CellType.String);
            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.HeadColumns.Add(TormetoColumn);
            #endregion
            #region ColSenpoTantousyaMei

            // 先方担当者名
            TormetoColumn = new TormetoColumn("ColSenpoTantousyaMei");
            TormetoCell = new TormetoCell("先方担当者名", CellType.String);
            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);

            // 敬称
            TormetoCell = new TormetoCell("敬称", CellType.String);

            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.HeadColumns.Add(TormetoColumn);
            #endregion
            #region ColTel

            // 電話番号
            TormetoColumn = new TormetoColumn("ColTel");
            TormetoCell = new TormetoCell("電話番号", CellType.String);
            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            // FAX
            TormetoCell = new TormetoCell("FAX", CellType.String);
            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.HeadColumns.Add(TormetoColumn);
            #endregion
            #region ColYubinBango

            // 郵便番号
            TormetoColumn = new TormetoColumn("ColYubinBango");
            TormetoCell = new TormetoCell("郵便番号", CellType.String);
            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.HeadColumns.Add(TormetoColumn);
            #endregion
            #region ColJyusyo1

            // 住所１
            TormetoColumn = new TormetoColumn("ColJyusyo1");
            TormetoCell = new TormetoCell("住所１", CellType.String);
            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            // 住所２
            TormetoCell = new TormetoCell("住所２", CellType.String);
            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.HeadColumns.Add(TormetoColumn);
            #endregion

            // Applied only to the head columns built so far; the body columns get the same call
            // once they are complete.
            SetUserResize(this.MainTable.HeadColumns);
            #endregion

            #region Body(2段)
            // Body rows also take two text lines, so each record shows as an upper and a lower
            // line in every column.
            base.MainTable.BodyTextHeight = 2;

            #region ColKoteiColumn

            // 出力
            TormetoColumn = new TormetoColumn("KoteiColumn");
            // The output check box is editable and a tab stop; its changes are written straight to
            // the entity by MainTable_CellValueChanged.
            TormetoCell = new TormetoCell("IsOutput", CellType.CheckBox);
            TormetoCell.CellStyle.Alignment = StringAlignment.Center;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;

            TormetoCell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.BorderColor = System.Drawing.SystemColors.Window;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextWidth = koteiColumnIsOutput;
            TormetoCell.EditMode = true;
            TormetoCell.Enabled = true;
            TormetoCell.TabStop = true;
            TormetoColumn.Cells.Add(TormetoCell);

            // 枚数
            TormetoCell = this.CreateCellText("BlankOutputCount", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = 0;
            TormetoCell.TextLocation = new System.Drawing.PointF(koteiColumnIsOutput, 0);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);


            // The count is entered on the lower line and limited to 1 through 999 with at most 3
            // digits, a range that fits the short used by MainTable_ValidatingCell and
            // UpdateRecord.
            TormetoCell = new TormetoCell("OutputCount", CellType.Number);
            TormetoCell.MaxLimit = 999;
            TormetoCell.MinLimit = 1;
            TormetoCell.LimitLength = 3;
            TormetoCell.FormatComma = false;
            TormetoCell.CellStyle.Alignment = StringAlignment.Far;
            TormetoCell.CellStyle.LineAlignment = StringAlignment.Center;
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.BorderColor = System.Drawing.SystemColors.Window;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(koteiColumnIsOutput, 1);
            TormetoCell.TextHeight = 1;
            TormetoCell.TextWidth = koteiColumnOutputCount;
            TormetoCell.EditMode = true;
            TormetoCell.Enabled = true;
            TormetoCell.TabStop = true;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.BodyColumns.Add(TormetoColumn);
            #endregion
            #region ColShiresakiCode

            // 仕入先コード
            TormetoColumn = new TormetoColumn("ColShiresakiCode");
            
            // Single-value columns put a blank cell on the upper line and the value on the lower
            // line, keeping every record two lines high.
            TormetoCell = this.CreateCellText("BlankShiresakiCode", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);

            TormetoCell = this.CreateCellText("ShiresakiCode", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.BodyColumns.Add(TormetoColumn);
            #endregion
            #region ColShiresakiMei1

            // 仕入先名称
            TormetoColumn = new TormetoColumn("ColShiresakiMei1");

            TormetoCell = this.CreateCellText("ShiresakiMei1", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);

            TormetoCell = this.CreateCellText("ShiresakiMei2", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.BodyColumns.Add(TormetoColumn);
            #endregion
            #region ColSenpoTantousyaMei

            // 先方担当者名
            TormetoColumn = new TormetoColumn("ColSenpoTantousyaMei");

            TormetoCell = this.CreateCellText("SenpoTantousyaMei", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);

            TormetoCell = this.CreateCellText("Keisyo", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.BodyColumns.Add(TormetoColumn);
            #endregion
            #region ColTel

            // 電話番号
            TormetoColumn = new TormetoColumn("ColTel");

            TormetoCell = this.CreateCellText("Tel", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);

            TormetoCell = this.CreateCellText("Fax", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.BodyColumns.Add(TormetoColumn);
            #endregion
            #region ColYubinBango

            // 郵便番号
            TormetoColumn = new TormetoColumn("ColYubinBango");

            TormetoCell = this.CreateCellText("BlankYubinBango", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);

            TormetoCell = this.CreateCellText("YubinBango", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.BodyColumns.Add(TormetoColumn);
            #endregion
            #region ColJyusyo1

            // 住所１
            TormetoColumn = new TormetoColumn("ColJyusyo1");

            TormetoCell = this.CreateCellText("Jyusyo1", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 0);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);

            TormetoCell = this.CreateCellText("Jyusyo2", StringAlignment.Near);
            TormetoCell.CellStyle.BorderSide = CellBorderSide.Left | CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Bottom;
            TormetoCell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            TormetoCell.TextLocation = new System.Drawing.PointF(0, 1);
            TormetoCell.TextHeight = 1;
            TormetoColumn.Cells.Add(TormetoCell);
            this.MainTable.BodyColumns.Add(TormetoColumn);
            #endregion

            // Run after all body columns exist; the lines that follow then turn resizing off for
            // the fixed first column and both its head cells, and because they come later, their
            // settings are the ones left in place.
            SetUserResize(this.MainTable.BodyColumns);
            #endregion
            MainTable.HeadColumns[0].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[0].AllowUserResize = false;
            MainTable.HeadColumns[0].Cells[1].AllowUserResize = false;

            // Applies the new head and body definitions to the table; row data comes later from
            // UpdateViewData.
            this.MainTable.UpdateTable();
        }

        /// <summary>
        /// 明細数表示を更新します
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Nothing is done with no document or an empty result, so the count label keeps its
            // earlier text in that case.
            if (this.ViewDocument != null && this.ViewDocument.S5300Result.Count() != 0)
            {
                // Counts rows whose output flag is set and shows it over the total; 3 ticked rows
                // out of 10 show as 3/10 followed by the counter text.
                int count = this.ViewDocument.S5300Result.FindAll(target => { return target.IsOutput; }).Count();
                this.RecordCount.Text = string.Format("{0}/{1}件", count, this.ViewDocument.S5300Result.Count());
                // Repaints the status bar at once so the new count shows even while a longer
                // operation is still running.
                this.StatusBar.Update();
            }
        }

        /// <summary>
        /// ワークテーブルデータを再取得しView上を更新します。
        /// </summary>
        private void UpdateViewData()
        {
            // Rows are cleared and the count zeroed before the new count is set, so no row refers
            // to data from an earlier load.
            this.MainTable.Rows.Clear();
            this.MainTable.DataRowCount = 0;
            // Keeps the tree view's selected node before the table is rebuilt.
            this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.SelectedNode;

            // Viewの行数をセット
            this.MainTable.DataRowCount = ViewDocument.S5300Result.Count;
            // 明細数を更新します。
            this.UpdateMeisaisu();

            // List先頭へ
            this.MainTable.ScrollVertical(false, ScrollChangeType.Home);
            // After scrolling to the top, this redraw fetches the visible cells again through
            // ViewMain_DemandCellData.
            this.MainTable.UpdateView();
        }

        #endregion

        #region 変更検知

        /// <summary>
        /// 条件パネルの初期化処理
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // 定義なし
        }

        /// <summary>
        /// 条件パネルで変更されたデータをBEにセットする
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // 定義なし
        }

        #endregion

        #region メッセージ取得

        /// <summary>
        /// フレームワークからメッセージを受取るメソッドです。
        /// 送信元でUpdateRowCount()が実行された時に起動します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // 明細数を更新します。
            this.UpdateMeisaisu();
        }

        #endregion

        #region 再表示

        /// <summary>
        /// 再表示
        /// </summary>
        protected override void DisplayConstraintError(object obj)
        {
            //ステータスの情報を削除
            this.StatusMessage.Text = string.Empty;
            // Status text and count are cleared before the result type is checked, so they end up
            // blank even when obj is not the expected result and nothing else is shown.
            this.RecordCount.Text = string.Empty;
            // プログレスバーを非表示にします。
            this.ProgressBarVisible = false;

            //処理結果
            BusinessEntityResult<List<BES5300>> result = obj as BusinessEntityResult<List<BES5300>>;
            if (result == null)
            {
                return;
            }

            // Only a BusinessEntityResult holding a BES5300 list reaches this point.
            this.ShowBusinessError(result);
        }

        /// <summary>
        /// 列配置を画面に反映
        /// </summary>
        protected override void SetColWidths()
        {
            // Accumulates the widths of the two cells packed into the fixed first column, which
            // has no entry of its own in the column list.
            float sum = 0f;
            foreach (KomokuItem KomokuItem in this.ReportController.KomokuColumnList)
            {
                // Items whose ColumnName matches a head column set that head column and the body
                // column of the same name; the body lookup relies on both having been created
                // under one name in InitializeView.
                if (this.MainTable.HeadColumns[KomokuItem.ColumnName] != null)
                {
                    this.MainTable.HeadColumns[KomokuItem.ColumnName].TextWidth = KomokuItem.ColumnWidth;
                    this.MainTable.BodyColumns[KomokuItem.ColumnName].TextWidth = KomokuItem.ColumnWidth;
                }
                else if (KomokuItem.Name == "IsOutput")
                {
                    // The check and count cells are resized inside column 0 and their widths
                    // summed; with 40 and 50, KoteiColumn becomes 90 wide in both head and body.
                    sum += KomokuItem.ColumnWidth;
                    this.MainTable.HeadColumns[0].Cells["IsOutput"].TextWidth = KomokuItem.ColumnWidth;
                    this.MainTable.BodyColumns[0].Cells["IsOutput"].TextWidth = KomokuItem.ColumnWidth;
                }

                else if(KomokuItem.Name == "OutputCount")
                {
                    sum += KomokuItem.ColumnWidth;
                    this.MainTable.HeadColumns[0].Cells["OutputCount"].TextWidth = KomokuItem.ColumnWidth;
                    this.MainTable.BodyColumns[0].Cells["OutputCount"].TextWidth = KomokuItem.ColumnWidth;
                }
            }

            this.MainTable.HeadColumns["KoteiColumn"].TextWidth = sum;
            this.MainTable.BodyColumns["KoteiColumn"].TextWidth = sum;

            // A foot height of 0 leaves no footer line under the table.
            this.MainTable.FootTextHeight = 0;
        }

        /// <summary>
        /// Reverse of SetColWidths: copies head column widths back into the column list; a zero
        /// width is skipped so the stored width is kept, and items with no head column of that name
        /// are not changed.
        /// </summary>
        protected override void PutColWidths()
        {
            foreach (KomokuItem KomokuItem in this.ReportController.KomokuColumnList)
            {
                // columnwidthをKomokuItemに渡す
                if (this.MainTable.HeadColumns[KomokuItem.ColumnName] != null)
                {
                    if (this.MainTable.HeadColumns[KomokuItem.ColumnName].TextWidth != 0)
                    {
                        KomokuItem.ColumnWidth =
                            this.MainTable.HeadColumns[KomokuItem.ColumnName].TextWidth;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// 画面表示
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // The flag is set before the base runs, so the base's show handling already sees it.
            this.ReportController.CurrentCondition.LoadOnInit = true;
            base.OnShown(e);
        }

        protected override void OnEditCondition()
        {
            // Commits any cell still being edited so the condition screen works with up-to-date
            // row data.
            this.MainTable.ValidateInputRow();
            base.OnEditCondition();

        }

        #endregion

        #region 出力処理

        /// <summary>
        /// 出力完了イベント
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completions for any other document are ignored, so only the document this form holds
            // can refill the table.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            ViewDocument target = viewDocument as ViewDocument;

            // プログレスバーを非表示にします。
            this.ProgressBarVisible = false;
            this.StatusMessage.Text = this.ViewDocument.Canceled ? "" : "";
            // A cancelled load leaves the table as it was, after the progress bar has been hidden.
            if (target.Canceled)
            {
                return;
            }


            //取得件数なしの場合
            if (target.S5300Result.Count == 0)
            {
                // インフォメーションダイアログを表示します。
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                // With no rows the information box is shown and the main form is marked as not in
                // use, so the table is not filled.
                this.ReportController.UseMainForm = false;
                return;
            }

            //テーブルに対するキー操作を可能にする
            MainTable.TabStop = true;

            // メイン画面の表示を開始します。
            this.ReportController.UseMainForm = true;

            //実データ読み込み
            this.UpdateViewData();
        }

        /// <summary>
        /// The base handling runs first; this override then keeps the two cells of the fixed first
        /// column in step with one another.
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // For a head resize of KoteiColumn, only its last head cell and the body count cell
            // take the change, so the check cell keeps its width.
            base.ViewMain_ColumnUserResized(sender, e);
            TormetoView tormetoView = this.MainTable;

            // 複数行見出しの列の場合
            if (e.ResizedTarget == ResizedTarget.Head &&
                e.TargetName == "KoteiColumn")
            {
                // 見出し列
                TormetoColumn headColumn = tormetoView.HeadColumns[e.TargetName];

                //見出し最右列へのリサイズ数値をデータ行にコピー
                if (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth + e.IncreasedWidth < this.MinColumnWidth)
                {
                    // If the change would bring the last cell below MinColumnWidth, it is replaced
                    // by one that leaves the cell 5 wide: a 30-wide cell gets an increase of -25.
                    e.IncreasedWidth = -1 * (headColumn.Cells[headColumn.Cells.Count - 1].TextWidth - 5);
                }
                TormetoCell headCell = headColumn.Cells[headColumn.Cells.Count - 1];
                headCell.TextWidth += e.IncreasedWidth;

                // データ列
                TormetoColumn bodyColumn = tormetoView.BodyColumns[e.TargetName];

                //複数行見出しの列がリサイズされた場合
                //リサイズ数値をデータ行にコピー
                //単数列下のフッター列幅を結合列幅にする
                TormetoCell footCell = bodyColumn.Cells["OutputCount"];

                // The body count cell follows the same change so the lower line stays aligned with
                // its heading.
                footCell.TextWidth += e.IncreasedWidth;
                return;
            }

            //単数列の列見出しがリサイズされた場合
            if (e.ResizedTarget == ResizedTarget.Column)
            {
                // 最右列をリサイズしたら結合した列もリサイズ
                this.AdjustColumnResize(tormetoView.HeadColumns["KoteiColumn"], e);

                // For a single-column resize, both KoteiColumn head and body go through
                // AdjustColumnResize, and the body count cell is widened by the same amount
                // between the two calls.
                TormetoColumn bodyColumn2 = tormetoView.BodyColumns["KoteiColumn"];

                //単数列下のフッター列幅を結合列幅にする
                TormetoCell footCell2 = bodyColumn2.Cells["OutputCount"];

                footCell2.TextWidth += e.IncreasedWidth;

                this.AdjustColumnResize(bodyColumn2, e);

                return;
            }
        }

        #endregion

        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            BES5300 data = new BES5300();

            // The entity is taken by row index, which lines up with S5300Result because
            // UpdateViewData set the row count from that list.
            data = this.ViewDocument.S5300Result[args.RowIndex];

            if (args.Name == "IsOutput")
            {
                args.NewValue = (object)data.IsOutput;

                return;
            }
            if (args.Name == "OutputCount")
            {
                // A stored count of 0 shows the first condition's base print count instead; with
                // count 0 and base 2, the cell shows 2.
                args.NewValue = (int)(data.OutputCount == 0 ? this.ReportController.ConditionCollection[0].BasePrintCount : data.OutputCount);
                return;
            }


            if (args.Name == "ShiresakiCode")
            {
                args.NewValue = data.ShiresakiCode;

                return;
            }
            if (args.Name == "YubinBango")
            {
                args.NewValue = data.YubinBango;

                return;
            }
            if (args.Name == "Jyusyo1")
            {
                args.NewValue = data.Jyusyo1;

                return;
            }
            if (args.Name == "Jyusyo2")
            {
                args.NewValue = data.Jyusyo2;

                return;
            }
            if (args.Name == "ShiresakiMei1")
            {
                args.NewValue = data.ShiresakiMei1;

                return;
            }
            if (args.Name == "ShiresakiMei2")
            {
                args.NewValue = data.ShiresakiMei2;

                return;
            }
            if (args.Name == "Keisyo")
            {
                // The second title is shown only when a contact name is present and the first
                // condition turns contact names on; otherwise the first title is used.
                if (!PelrinixStringTool.IsNullOrEmpty(data.SenpoTantosyaMei) && this.ReportController.ConditionCollection[0].IsSenpoTantosya)
                {
                    args.NewValue = data.Keisyo2;

                    return;
                }
                args.NewValue = data.Keisyo;

                return;
            }
            if (args.Name == "Tel")
            {
                args.NewValue = data.TelNo;

                return;
            }
            if (args.Name == "Fax")
            {
                args.NewValue = data.FaxNo;

                return;
            }
            // Blank filler cells and any other names match no branch and are given no value.
            if (args.Name == "SenpoTantousyaMei")
            {
                args.NewValue = data.SenpoTantosyaMei;

                return;
            }

        }

        /// <summary>
        /// Point.Y is used as the row index; clicks on the check or count cell focus that cell, and
        /// the blank filler above the count focuses the count on the same row.
        /// </summary>
        private void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            // 行クリック時
            if (args.ElementType == ViewElementType.Row)
            {
                // 出力列と枚数列はフォーカスする
                if (args.CellName == "IsOutput" || args.CellName == "OutputCount")
                {
                    MainTable.SetCellFocus(args.Point.Y, args.CellName);
                }
                else if (args.CellName == "BlankOutputCount")
                {
                    MainTable.SetCellFocus(args.Point.Y, "OutputCount");

                }
            }
        }

        private void MainTable_EnterFirstCellFocus(object sender, HandleCellEventArgs args)
        {
            // Every such event is marked as handled.
            args.Handled = true;
        }

        private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // With no document loaded, every cell edit is refused.
            if (this.ViewDocument == null)
            {
                args.Cancel = true;
                return;
            }

            // 枚数
            if (args.CellName == "OutputCount")
            {
                // An empty or non-positive count cancels the edit and sets MoveForCancel; a valid
                // one such as 5 is stored in the row's entity as a short.
                if (PelrinixStringTool.IsNullOrEmpty(args.NewValue.ToString()) ||
                    int.Parse(args.NewValue.ToString()) <= 0)
                {
                    args.Cancel = true;
                    args.MoveForCancel = true;
                    return;
                }

                this.ViewDocument.S5300Result[args.Point.Y].OutputCount = short.Parse(args.NewValue.ToString());
            }
        }

        private void MainTable_ValidatedCell(object sender, CellEventArgs args)
        {
        }

        private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // 出力列チェック時
            if (args.CellName == "IsOutput")
            {
                // The check state is written to the entity as soon as it changes, so the count
                // label follows every tick without waiting for UpdateRecord.
                this.ViewDocument.S5300Result[args.Point.Y].IsOutput = (bool)args.EditingValue;

                // 画面左下の件数表示も変更
                this.UpdateMeisaisu();
            }
        }
        #region 画面操作
        /// <summary>
        /// 全チェック
        /// </summary>
        protected override void OnAllCheck()
        {
            // With no rows shown there is nothing to change, and the document may not be loaded.
            if (this.MainTable.DataRowCount == 0)
            {
                return;
            }

            // A pending edit is committed first, then every entity is set and the table is redrawn
            // from the list, so the view matches the new flags.
            MainTable.ValidateInputRow();

            foreach (var item in this.ViewDocument.S5300Result)
            {
                item.IsOutput = true;
            }
            this.MainTable.UpdateView();

            this.UpdateMeisaisu();
        }

        /// <summary>
        /// 全解除
        /// </summary>
        protected override void OnAllUncheck()
        {
            if (this.MainTable.DataRowCount == 0)
            {
                return;
            }

            MainTable.ValidateInputRow();

            foreach (var item in this.ViewDocument.S5300Result)
            {
                item.IsOutput = false;
            }

            this.MainTable.UpdateView();

            this.UpdateMeisaisu();
        }

        /// <summary>
        /// カーソル位置：縦
        /// </summary>
        protected override void OnCursorMoveStateV()
        {
            // カーソル移動方向
            base.OnCursorMoveStateV();

            // 入力方向を縦にして条件に保存する
            MainTable.InputDirection = InputDirection.Vertical;
            // Persists the chosen direction in the first condition as a short, the form
            // InitializeMainView reads back at startup.
            ReportController.ConditionCollection[0].InputDirection = (short)InputDirection.Vertical;

        }

        /// <summary>
        /// カーソル位置：横
        /// </summary>
        protected override void OnCursorMoveStateH()
        {
            // カーソル移動方向
            base.OnCursorMoveStateH();
            
            // 入力方向を横にして条件に保存する
            MainTable.InputDirection = InputDirection.Horizontal;
            ReportController.ConditionCollection[0].InputDirection = (short)InputDirection.Horizontal;

        }

        /// <summary>
        /// Print commits the pending edit, copies table values into the entities, then fills the
        /// controller's data list with the whole result, ticked or not, before the base prints.
        /// </summary>
        protected override void OnFilePrint()
        {
            if (this.MainTable.DataRowCount == 0)
            {
                return;
            }
            MainTable.ValidateInputRow();
            this.UpdateRecord();
            this.ReportController.ViewDataList.Clear();
            this.ReportController.ViewDataList.AddRange(this.ViewDocument.S5300Result);
            base.OnFilePrint();
        }

        /// <summary>
        /// Same sequence as print, plus SetCondition on the controller before the data list is
        /// refilled.
        /// </summary>
        protected override void OnFilePreview()
        {
            if (this.MainTable.DataRowCount == 0)
            {
                return;
            }
            MainTable.ValidateInputRow();
            UpdateRecord();
            this.ReportController.SetCondition();
            this.ReportController.ViewDataList.Clear();
            this.ReportController.ViewDataList.AddRange(this.ViewDocument.S5300Result);
            base.OnFilePreview();
        }
        /// <summary>
        /// Print setup only updates the controller's condition; row data is not copied here.
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            if (this.MainTable.DataRowCount == 0)
            {
                return;
            }
            this.ReportController.SetCondition();
            base.OnFilePrintSetting();
        }
        #endregion
        protected override void OnClosing(CancelEventArgs e)
        {
            // Commits a cell still being edited before the base closing logic runs.
            MainTable.ValidateInputRow();
            base.OnClosing(e);
        }
        /// <summary>
        /// Reads the check and count of every row back from the table into its entity by index,
        /// then refreshes the count label; it assumes the table has one row per entity, as
        /// UpdateViewData set up.
        /// </summary>
        private void UpdateRecord()
        {
            for (int i = 0; i < this.ViewDocument.S5300Result.Count; i++)
            {
                this.ViewDocument.S5300Result[i].IsOutput = (bool)this.MainTable.GetCellValue(i, "IsOutput");
                // The count is read as text and parsed to a short, relying on the 1 to 999 limit
                // set on the cell.
                this.ViewDocument.S5300Result[i].OutputCount = short.Parse(this.MainTable.GetCellValue(i, "OutputCount").ToString());
            }
            UpdateMeisaisu();
        }

    }
}
