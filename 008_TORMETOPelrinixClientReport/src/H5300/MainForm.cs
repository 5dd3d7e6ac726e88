/*
 * Runs a print screen for a per-customer accounts list: a virtual table shows the rows of
 * ViewDocument.H5300Result, and the user ticks rows and sets copy counts before printing or
 * previewing. The table owns no data; it asks for each cell through ViewMain_DemandCellData, and
 * edits flow back into the same entities through the cell events. The first entry of
 * ReportController.ConditionCollection is shared state: it supplies the default copy count, the
 * honorific rule and the input direction, and it receives the direction whenever it changes.
 * Column widths travel between ReportController.KomokuColumnList and the table in SetColWidths and
 * PutColWidths. The constructor must create the controller before InitializeMainView runs, because
 * the view reads the controller's column list and conditions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.ClientTemplates.OutputClients;
using Constants = TORMETO.Pelrinix.ClientIF.MessageConstants;

namespace TORMETO.Pelrinix.Client.Report.H5300
{
    /// <summary>
    /// 01_お客様別売掛金一覧表印刷メイン画面
    /// </summary>
    public class MainForm : PelrinixReportTableFormBase
    {
        /// <summary>
        /// 01_お客様別売掛金一覧表印刷ビュー情報
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            // A direct cast, so a base document of another type throws InvalidCastException, while
            // a null base value comes back as null.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// 01_お客様別売掛金一覧表印刷帳票コントローラ
        /// </summary>
        internal new ReportController ReportController
        {
            // Same cast rule as ViewDocument; the setter stores the controller in the base class,
            // where every base behaviour also sees it.
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }

        #region フィールド
        /// <summary>
        /// 表示用のデータを格納するためのリスト
        /// </summary>
        List<BEH5300> m_DisplayEntity = new List<BEH5300>();

        #endregion

        #region 初期化処理

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // コンポーネントの初期化
            InitializeComponent();

            // InitializeComponent below never assigns components, so the container is created here
            // before the controller receives it.
            if (components == null)
            {
                components = new Container();
            }
            // The controller gets this form and the container, and Dispose releases the container,
            // so whatever the controller adds to it is disposed with the form.
            this.ReportController = new ReportController(this, components);

        }
        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// コントロールを初期化します。
        /// </summary>
        protected override void InitializeMainView()
        {

            //テーブルの初期化
            MainTable.DataRowCount = 0;
            
            // DataRowCount is zeroed first so the table asks for no row data while InitializeView
            // is still adding and replacing columns.
            InitializeView();

            //初期カーソルの設定
            MainTable.FixBeginColumnCount = 1;
            MainTable.SelectRowMode = true;         //行・列どちらの移動でも、行単位で選択状態になる
            MainTable.SelectColumnsMode = false;    //列の移動は停止する
            MainTable.InputFrameMode = true;        //フレームカーソルになる
            MainTable.MultiSelectMode = false;      //複数カーソル選択はできない
            MainTable.SplitterEnabled = false;      //列枠カーソルを不可にする
            // Works with InputFrameMode so a focused editable cell accepts typing directly.
            MainTable.AutoInputMode = true;

            // The header right-click menu comes from the base form's ContextMenuStripHeader.
            MainTable.HeadContextMenuStrip = ContextMenuStripHeader;
            
            // Redraws once with the settings above, before the input direction and event handlers
            // are applied.
            MainTable.UpdateView();

            //入力方向の初期化
            InitializeInputDirection((InputDirection)ReportController.ConditionCollection[0].InputDirection);

            // Handlers are attached after the columns exist and after the direction is restored;
            // each call of this method attaches them again, so it must run only once per form.
            MainTable.ClickCell += MainTable_ClickCell;
            // ValidatingCell checks the copy count and writes it into the entity before the table
            // accepts it.
            this.MainTable.ValidatingCell += MainTable_ValidatingCell;
            // CellValueChanged is where the output check box is written back, on every change
            // rather than on leaving the cell.
            this.MainTable.CellValueChanged += MainTable_CellValueChanged;
            this.MainTable.ValidatedCell += MainTable_ValidatedCell;
            this.MainTable.EnterFirstCellFocus += MainTable_EnterFirstCellFocus;
        }


        /// <summary>
        /// 入力方向を初期化します。
        /// </summary>
        /// <param name="inputDirection"></param>
        private void InitializeInputDirection(InputDirection inputDirection)
        {
            // The stored direction is a short in the condition; a value that is neither Vertical
            // nor Horizontal leaves the table's direction unchanged.
            if (inputDirection == InputDirection.Vertical)
            {
                this.MainTable.InputDirection = InputDirection.Vertical;
                // OnCursorMoveStateV sets the table direction again and writes Vertical back to
                // the condition, so the value read on start-up is stored again unchanged.
                this.OnCursorMoveStateV();
            }
            else
            {
                if (inputDirection == InputDirection.Horizontal)
                {
                    this.MainTable.InputDirection = InputDirection.Horizontal;
                    this.OnCursorMoveStateH();
                }
            }
        }

        /// <summary>
        /// ビューを初期化します。
        /// </summary>
        protected override void InitializeView()
        {
            // The base builds its part of the view first; the columns below are added after it.
            base.InitializeView();

            TormetoColumn         tormetoColumn;
            TormetoCell           tormetoCell;
            // Both widths stay 0 when the column list has no item with that name, and the fixed
            // cells are then laid out with zero width.
            float             outPutCheckWith = 0;
            float             outPutCountWith = 0;

            // If a name appears more than once, the last matching item's width wins.
            foreach (KomokuItem komokuItem in this.ReportController.KomokuColumnList)
            {
                if (komokuItem.Name == "IsOutput")
                {
                    outPutCheckWith = komokuItem.ColumnWidth;
                }
                else if (komokuItem.Name == "OutputCount")
                {
                    outPutCountWith = komokuItem.ColumnWidth;
                }
            }

            //ヘッダテキストの高さ(2行)
            MainTable.HeadTextHeight = 2f;

            #region ヘッダカラム

            //区分
            tormetoColumn = new TormetoColumn("KoteiColumn");
            // The fixed head column holds two cells side by side, the check at x 0 and the count
            // right after it; with a check width of 30 and a count width of 40 the count cell
            // starts at x 30.
            tormetoCell =
                this.CreateCellFixText("IsOutput", "出力");
            {
                tormetoCell.TextLocation = new PointF(0, 0);
                tormetoCell.TextWidth = outPutCheckWith;
            }
            tormetoColumn.Cells.Add(tormetoCell);

            tormetoCell =
                this.CreateCellFixText("OutputCount", "枚数");
            {
                tormetoCell.TextLocation = new PointF(outPutCheckWith, 0);
                tormetoCell.TextWidth = outPutCountWith;
            }
            tormetoColumn.Cells.Add(tormetoCell);
            // The fixed column is added first, so HeadColumns[0] and BodyColumns[0] refer to it in
            // SetColWidths and at the end of this method.
            MainTable.HeadColumns.Add(tormetoColumn);

            tormetoColumn = new TormetoColumn("ColTokuisakiCode");
            // A single cell in this column; with HeadTextHeight 2 and no TextHeight set, it spans
            // the header height.
            tormetoCell = new TormetoCell("得意先コード", CellType.String)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                }
            };
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.HeadColumns.Add(tormetoColumn);

            //得意先名１・２
            tormetoColumn = new TormetoColumn("ColTokuisakiMei1");
            // Two stacked cells per column: TextLocation y 0 is the upper text row and y 1 the
            // lower one, each one row high to fill the two-row header.
            tormetoCell = new TormetoCell("得意先名１", CellType.String)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    BorderSide = CellBorderSide.All,
                    Border = BorderStyle.Fixed3D
                },
                TextLocation = new PointF(0, 0),
                TextHeight = 1,
            };
            tormetoColumn.Cells.Add(tormetoCell);

            tormetoCell = new TormetoCell("得意先名２", CellType.String)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    BorderSide = CellBorderSide.All,
                    Border = BorderStyle.Fixed3D
                },
                TextLocation = new PointF(0, 1),
                TextHeight = 1,
            };
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.HeadColumns.Add(tormetoColumn);

            //先方担当者名
            tormetoColumn = new TormetoColumn("ColSenpoTantousyaMei");
            tormetoCell = new TormetoCell("先方担当者名", CellType.String)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    BorderSide = CellBorderSide.All,
                    Border = BorderStyle.Fixed3D,
                },
                TextLocation = new PointF(0, 0),
                TextHeight = 1,
            };
            tormetoColumn.Cells.Add(tormetoCell);

            tormetoCell = new TormetoCell("敬称", CellType.String)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    BorderSide = CellBorderSide.All,
                    Border = BorderStyle.Fixed3D,
                },
                TextLocation = new PointF(0, 1),
                TextHeight = 1,
            };
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.HeadColumns.Add(tormetoColumn);

            //	電話番号・FAX番号
            tormetoColumn = new TormetoColumn("ColTel");
            tormetoCell = new TormetoCell("電話番号", CellType.String)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    BorderSide = CellBorderSide.All,
                    Border = BorderStyle.Fixed3D
                },
                TextLocation = new PointF(0, 0),
                TextHeight = 1,
            };
            tormetoColumn.Cells.Add(tormetoCell);

            tormetoCell = new TormetoCell("FAX", CellType.String)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    BorderSide = CellBorderSide.All,
                    Border = BorderStyle.Fixed3D
                },
                TextLocation = new PointF(0, 1),
                TextHeight = 1,
            };
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.HeadColumns.Add(tormetoColumn);

            //	郵便番号
            tormetoColumn = new TormetoColumn("ColYubinBango");
            // Like the code column, the postal header is one cell spanning both header rows.
            tormetoCell = new TormetoCell("郵便番号", CellType.String)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                }
            };
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.HeadColumns.Add(tormetoColumn);

            //	住所１・２
            tormetoColumn = new TormetoColumn("ColJyusyo1");
            tormetoCell = new TormetoCell("住所１", CellType.String)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    BorderSide = CellBorderSide.All,
                    Border = BorderStyle.Fixed3D
                },
                TextLocation = new PointF(0, 0),
                TextHeight = 1,
            };
            tormetoColumn.Cells.Add(tormetoCell);

            tormetoCell = new TormetoCell("住所２", CellType.String)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    BorderSide = CellBorderSide.All,
                    Border = BorderStyle.Fixed3D
                },
                TextLocation = new PointF(0, 1),
                TextHeight = 1,
            };
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.HeadColumns.Add(tormetoColumn);
            #endregion

            //ユーザ設定処理
            SetUserResize(MainTable.HeadColumns);

            //本体列のテキストの高さを設定(2行)
            MainTable.BodyTextHeight = 2;

            #region ボディカラム

            //区分
            tormetoColumn = new TormetoColumn("KoteiColumn");
            // The editable check box sits alone in the fixed column's upper row, with the same
            // width as its head cell.
            tormetoCell = new TormetoCell("IsOutput", CellType.Check)
            {
                CellStyle =
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    BorderSide = CellBorderSide.All,
                    BorderColor = SystemColors.Window,
                    Border = BorderStyle.Fixed3D
                },
                TextLocation = new PointF(0, 0),
                TextWidth = outPutCheckWith,
                EditMode = true,
                Enabled = true,
                TabStop = true
            };
            tormetoColumn.Cells.Add(tormetoCell);

            //	一行目印刷枚数
            tormetoCell = CreateCellText("BlankOutputCount", StringAlignment.Near);
            // This blank cell fills the upper row beside the check box, directly above the count
            // cell, so the count cell has empty space above it; MainTable_ClickCell redirects
            // clicks on it to the count.
            tormetoCell.CellStyle.BorderSide = (CellBorderSide.Right | CellBorderSide.Bottom);
            tormetoCell.TextLocation = new PointF(outPutCheckWith, 0);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);

            //	二行目印刷枚数
            tormetoCell = new TormetoCell("OutputCount", CellType.Number)
            {
                MaxLimit = 999,
                MinLimit = 1,
                LimitLength = 3,
                FormatComma = false,
                CellStyle =
                {
                    Alignment = StringAlignment.Far,
                    LineAlignment = StringAlignment.Center,
                    BorderSide = CellBorderSide.Right | CellBorderSide.Bottom,
                    BorderColor = SystemColors.Window,
                    Border = BorderStyle.Fixed3D
                },
                TextLocation = new PointF(outPutCheckWith, 1),
                TextHeight = 1,
                TextWidth = outPutCountWith,
                EditMode = true,
                Enabled = true,
                TabStop = true,

            };
            // The count cell accepts 1 to 999 with at most three digits; MainTable_ValidatingCell
            // additionally rejects empty and non-positive values.
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.BodyColumns.Add(tormetoColumn);

            //得意先コード
            tormetoColumn = new TormetoColumn("ColTokuisakiCode");
            // The code, and below it the postal number, use an empty upper cell so the value sits
            // in the lower text row; these blank cells get no value in ViewMain_DemandCellData.
            tormetoCell = CreateCellText("BlankTokuisakiCode", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = (CellBorderSide.Right | CellBorderSide.Bottom);
            tormetoCell.TextLocation = new PointF(0, 0);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);

            tormetoCell = CreateCellText("TokuisakiCode", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            tormetoCell.TextLocation = new PointF(0, 1);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.BodyColumns.Add(tormetoColumn);

            //得意先名１・２
            tormetoColumn = new TormetoColumn("ColTokuisakiMei1");
            // Two-line body columns mirror the header layout: the first value in row 0, the second
            // in row 1.
            tormetoCell = CreateCellText("TokuisakiMei1", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = CellBorderSide.All;
            tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
            tormetoCell.TextLocation = new PointF(0, 0);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);

            tormetoCell = CreateCellText("TokuisakiMei2", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = CellBorderSide.All;
            tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
            tormetoCell.TextLocation = new PointF(0, 1);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.BodyColumns.Add(tormetoColumn);

            //	先方担当者名
            tormetoColumn = new TormetoColumn("ColSenpoTantousyaMei");
            tormetoCell = CreateCellText("SenpoTantousyaMei", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = CellBorderSide.All;
            tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
            tormetoCell.TextLocation = new PointF(0, 0);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);

            tormetoCell = CreateCellText("Keisyo", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = CellBorderSide.All;
            tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
            tormetoCell.TextLocation = new PointF(0, 1);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.BodyColumns.Add(tormetoColumn);

            //	電話番号・FAX番号
            tormetoColumn = new TormetoColumn("ColTel");
            tormetoCell = CreateCellText("Tel", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = CellBorderSide.All;
            tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
            tormetoCell.TextLocation = new PointF(0, 0);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);

            tormetoCell = CreateCellText("Fax", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = CellBorderSide.All;
            tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
            tormetoCell.TextLocation = new PointF(0, 1);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.BodyColumns.Add(tormetoColumn);

            //	郵便番号
            tormetoColumn = new TormetoColumn("ColYubinBango");
            tormetoCell = CreateCellText("BlankYubinBango", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = (CellBorderSide.Right | CellBorderSide.Bottom);
            tormetoCell.TextLocation = new PointF(0, 0);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);

            tormetoCell = CreateCellText("YubinBango", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = CellBorderSide.Right | CellBorderSide.Bottom;
            tormetoCell.TextLocation = new PointF(0, 1);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.BodyColumns.Add(tormetoColumn);

            //	住所１・２
            tormetoColumn = new TormetoColumn("ColJyusyo1");
            tormetoCell = CreateCellText("Jyusyo1", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = CellBorderSide.All;
            tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
            tormetoCell.TextLocation = new PointF(0, 0);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);
            
            tormetoCell = CreateCellText("Jyusyo2", StringAlignment.Near);
            tormetoCell.CellStyle.BorderSide = CellBorderSide.All;
            tormetoCell.CellStyle.Border = BorderStyle.Fixed3D;
            tormetoCell.TextLocation = new PointF(0, 1);
            tormetoCell.TextHeight = 1;
            tormetoColumn.Cells.Add(tormetoCell);
            MainTable.BodyColumns.Add(tormetoColumn);
            #endregion

            //ユーザ設定処理
            SetUserResize(MainTable.BodyColumns);

            // 先頭列のリサイズを不可にする
            this.MainTable.HeadColumns[0].AllowUserResize = false;
            // Only the two cells of the fixed head column are locked here; body cell resizing is
            // handled in ViewMain_ColumnUserResized.
            this.MainTable.HeadColumns[0].Cells[0].AllowUserResize = false;
            this.MainTable.HeadColumns[0].Cells[1].AllowUserResize = false;

            // Applies the full column layout; rows are still zero until ViewCompleted sets
            // DataRowCount.
            MainTable.UpdateTable();
        }

        /// <summary>
        /// 明細数を設定
        /// </summary>
        private void UpdateMeisaisu()
        {
            // With no document or an empty list the label is left as it was, so it can keep the
            // previous text.
            if ((ViewDocument != null) && (this.ViewDocument.H5300Result.Count != 0))
            {
                // Counts rows whose IsOutput is true; with 3 of 10 rows ticked the label reads
                // 3/10 followed by the count suffix.
                var checkedCount =
                    this.ViewDocument.H5300Result.FindAll(target => target.IsOutput).Count;

                RecordCount.Text = string.Format("{0}/{1}件",
                    checkedCount,
                    this.ViewDocument.H5300Result.Count);
                // Forces the status bar to repaint right away, so the count follows each check box
                // click.
                StatusBar.Update();
            }
        }

        /// <summary>
        /// 表示データ更新処理
        /// </summary>
        private void UpdateViewData()
        {
            // Rows are cleared and the count zeroed before the new count is set, so the table
            // drops every cell it already asked for and asks again.
            MainTable.Rows.Clear();

            MainTable.DataRowCount = 0;

            // Keeps the tree view's selected node in the base form's property, even though the
            // tree view is hidden in this form.
            TreeViewSelectedNode = PelrinixInquiryTable.TreeView.SelectedNode;
            // Only the count is given to the table; cell values are then pulled row by row from
            // H5300Result through ViewMain_DemandCellData.
            MainTable.DataRowCount = ViewDocument.H5300Result.Count;

            UpdateMeisaisu();

            // Scrolls the vertical bar with the End change type, then redraws with the new rows.
            MainTable.ScrollVertical(false, ScrollChangeType.End);
            MainTable.UpdateView();
        }

        /// <summary>
        /// フォームの初期値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
        }

        /// <summary>
        /// このフォームに表示されている表の各項目の値を保持する各入力項目のデータモデルをセットアップします。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
        }

        /// <summary>
        /// 別の外部Formから復帰したときに呼ばれます。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Only the ticked/total label is refreshed; the table rows are not rebuilt.
            UpdateMeisaisu();
        }

        /// <summary>
        /// エラー内容を表示します。
        /// </summary>
        /// <param name="obj"></param>
        protected override void DisplayConstraintError(object obj)
        {
            // Status text, count and progress bar are cleared first, even when the object turns
            // out to be of another type and nothing is shown.
            StatusMessage.Text = string.Empty;
            RecordCount.Text = string.Empty;
            ProgressBarVisible = false;

            // Only a result of List<BEH5300> is shown as a business error; anything else ends here
            // silently.
            var businessResult = obj as BusinessEntityResult<List<BEH5300>>;
            if (businessResult == null) return;

            //警告処理
            this.ShowBusinessError(businessResult);
        }

        /// <summary>
        /// 列幅の設定を行います。
        /// </summary>
        protected override void SetColWidths()
        {
            // The fixed column's width is the sum of its two cell widths; with IsOutput 30 and
            // OutputCount 40 the fixed column becomes 70.
            float koteiColImageWidth = 0;
            foreach (KomokuItem komokuItem in this.ReportController.KomokuColumnList)
            {
                //ヘッダ・ボディカラムの幅を設定
                //ヘッダは固有文言
                if (MainTable.HeadColumns[komokuItem.ColumnName] != null)
                {
                    MainTable.HeadColumns[komokuItem.ColumnName].TextWidth = komokuItem.ColumnWidth;
                    // Assumes a body column exists under every ColumnName that has a head column.
                    MainTable.BodyColumns[komokuItem.ColumnName].TextWidth = komokuItem.ColumnWidth;
                }
                //区分
                else if (komokuItem.Name == "IsOutput")
                {
                    // Reached only when the item's ColumnName matches no head column, so the fixed
                    // cells are recognised by Name instead.
                    koteiColImageWidth = koteiColImageWidth + komokuItem.ColumnWidth;
                    MainTable.HeadColumns[0].Cells["IsOutput"].TextWidth = komokuItem.ColumnWidth;
                    MainTable.BodyColumns[0].Cells["IsOutput"].TextWidth = komokuItem.ColumnWidth;
                }
                //枚数
                else if (komokuItem.Name == "OutputCount")
                {
                    koteiColImageWidth = koteiColImageWidth + komokuItem.ColumnWidth;
                    MainTable.HeadColumns[0].Cells["OutputCount"].TextWidth = komokuItem.ColumnWidth;
                    MainTable.BodyColumns[0].Cells["OutputCount"].TextWidth = komokuItem.ColumnWidth;
                }
            }
            // Set after the loop so the column width covers both fixed cells; if neither item is
            // in the list it becomes 0.
            MainTable.HeadColumns["KoteiColumn"].TextWidth = koteiColImageWidth;
            MainTable.BodyColumns["KoteiColumn"].TextWidth = koteiColImageWidth;
            // No footer row is shown for this table.
            MainTable.FootTextHeight = 0;
        }
        /// <summary>
        /// 最新の列パラメータを取得します。
        /// </summary>
        protected override void PutColWidths()
        {
            // Copies widths back only for items whose ColumnName is a head column, so the fixed
            // cells' widths are not copied back here.
            foreach (KomokuItem komokuItem in this.ReportController.KomokuColumnList)
            {
                if (MainTable.HeadColumns[komokuItem.ColumnName] != null)
                {
                    //ユーザによるヘッダカラム幅の変更があった場合
                    if (MainTable.HeadColumns[komokuItem.ColumnName].TextWidth != 0)
                    {
                        // A width of 0 is skipped, so the list keeps its previous width for that
                        // column.
                        komokuItem.ColumnWidth = MainTable.HeadColumns[komokuItem.ColumnName].TextWidth;
                    }
                }
            }
        }

        /// <summary>
        /// フォームの表示後に呼ばれます。
        /// </summary>
        /// <param name="e">イベント データを格納している System.EventArgs</param>
        protected override void OnShown(EventArgs e)
        {
            // Set before base.OnShown runs, so the condition asks for data to load as the form
            // first appears.
            this.ReportController.CurrentCondition.LoadOnInit = true;
            base.OnShown(e);
        }

        /// <summary>
        /// 抽出条件ボタン押下時に呼ばれます。
        /// </summary>
        protected override void OnEditCondition()
        {
            // Commits a pending cell edit into the data before the condition screen opens.
            MainTable.ValidateInputRow();
            base.OnEditCondition();
        }

        /// <summary>
        /// 01_お客様別売掛金一覧表印刷取得完了時に呼ばれます。
        /// </summary>
        /// <param name="cancel">取得がキャンセルされたかどうか</param>
        /// <param name="viewDocument">viewDocument</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // A completion for any document other than the current one is ignored.
            if (viewDocument != ViewDocument) return;

            var document = viewDocument as ViewDocument;

            ProgressBarVisible = false;

            // Shows the cancel or the complete message; after the check above, document and
            // ViewDocument are the same object.
            StatusMessage.Text = ViewDocument.Canceled ? Constants.SM_QUERY_CANCEL : Constants.SM_QUERY_COMPLETE;

            // On cancel the table keeps whatever rows it showed before.
            if (document.Canceled) return;

            if (document.H5300Result.Count == 0)
            {
                // An empty result shows a message and marks the main form as unused, leaving the
                // table as it was.
                TormetoMessageBox.ShowInformation(this, "対象データがありません。", ReportController.Caption);
                ReportController.UseMainForm = false;
                return;
            }

            // The table only becomes a tab stop once there are rows to edit.
            MainTable.TabStop = true;
            ReportController.UseMainForm = true;

            UpdateViewData();

        }

        /// <summary>
        /// テーブルの列がリサイズされた後に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base handling runs first, with the resize amount as the table reported it.
            base.ViewMain_ColumnUserResized(sender, e);

            var mainTable = MainTable;
            // Dragging the fixed column in the body changes only its count part; the check box
            // width stays as it is.
            if (e.ResizedTarget == ResizedTarget.BodyCell
                && e.TargetName == "KoteiColumn"
                )
            {
                var headCol = mainTable.HeadColumns[e.TargetName];

                // When the drag would make the last head cell narrower than MinColumnWidth, the
                // amount is rewritten to leave that cell 5 wide; with a width of 40 and a drag of
                // -38, the amount becomes -35 and the cell ends at 5.
                if (headCol.Cells[headCol.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth)
                {
                    e.IncreasedWidth = -1 * (headCol.Cells[headCol.Cells.Count - 1].TextWidth - 5);
                }

                // The same change is applied to the last head cell and to the body's count cell,
                // so the fixed column's head and body stay aligned.
                headCol.Cells[headCol.Cells.Count - 1].TextWidth += e.IncreasedWidth;

                var bodyCol = mainTable.BodyColumns[e.TargetName];
                // In the body the count is the last cell (the order is check, blank, count); the
                // blank cell above it has no width of its own and follows the column.
                bodyCol.Cells["OutputCount"].TextWidth += e.IncreasedWidth;
            }
            else if (e.ResizedTarget == ResizedTarget.HeadCell)
            {
                // A head resize goes through AdjustColumnResize for the fixed head column; the
                // body count cell then gets the same change before its column is adjusted, so body
                // and head stay the same width.
                this.AdjustColumnResize(mainTable.HeadColumns["KoteiColumn"], e);
                var bodyCol= mainTable.BodyColumns["KoteiColumn"];
                bodyCol.Cells["OutputCount"].TextWidth += e.IncreasedWidth;
                this.AdjustColumnResize(bodyCol, e);
            }
        }

        /// <summary>
        /// ビューの要求した明細データを提供します
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // The row index maps straight into H5300Result, so it must stay below the DataRowCount
            // set in UpdateViewData.
            var data = new BEH5300();

            data = this.ViewDocument.H5300Result[args.RowIndex];

            // Each requested cell name is matched against the fields below; names with no match,
            // such as the blank cells, leave NewValue unset.
            if (args.Name == "IsOutput") { args.NewValue = data.IsOutput; }
            // A stored count of 0 is shown as the condition's base print count; with 0 stored and
            // a base of 2 the cell shows 2, while the entity keeps 0 until the user edits it.
            if (args.Name == "OutputCount") { args.NewValue = (int)((data.OutputCount == 0) ? this.ReportController.ConditionCollection[0].BasePrintCount : data.OutputCount); }

            if (args.Name == "TokuisakiCode") { args.NewValue = data.TokuisakiCode; }
            if (args.Name == "YubinBango") { args.NewValue = data.YubinBango; }
            if (args.Name == "Jyusyo1") { args.NewValue = data.Jyusyo1; }
            if (args.Name == "Jyusyo2") { args.NewValue = data.Jyusyo2; }
            if (args.Name == "TokuisakiMei1") { args.NewValue = data.TokuisakiMei1; }
            if (args.Name == "TokuisakiMei2") { args.NewValue = data.TokuisakiMei2; }
            if (args.Name == "Keisyo")
            {
                // The second honorific is used only when a contact name is present and the
                // condition asks for contact names; otherwise the first one is shown.
                if (!PelrinixStringTool.IsNullOrEmpty(data.SenpoTantosyaMei)
                    && this.ReportController.ConditionCollection[0].IsSenpoTantosya)
                {
                    args.NewValue = data.Keisyo2;
                }
                else
                {
                    args.NewValue = data.Keisyo;
                }
            }

            if (args.Name == "Tel") { args.NewValue = data.TelNo; }
            if (args.Name == "Fax") { args.NewValue = data.FaxNo; }
            if (args.Name == "SenpoTantousyaMei") { args.NewValue = data.SenpoTantosyaMei; }
        }

        /// <summary>
        /// セルをクリックした際に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void MainTable_ClickCell(object sender, CellEventArgs args)
        {
            // Clicks on the header and other parts are ignored.
            if (args.ElementType == ViewElementType.BodyCell)
            {
                // 列移動
                if (args.CellName == "IsOutput" || args.CellName == "OutputCount")
                {
                    // Focuses the clicked row's check or count cell; the row comes from the click
                    // point's Y.
                    MainTable.SetCellFocus(args.Point.Y, args.CellName);
                    return;
                }

                // 空白部分をクリックした場合の入力位置
                if (args.CellName == "BlankOutputCount")
                {
                    // A click on the blank cell above the count moves focus to the count in the
                    // same row.
                    MainTable.SetCellFocus(args.Point.Y, "OutputCount");
                }
            }
        }

        /// <summary>
        /// 先頭セルが選択された時に呼び出されます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void MainTable_EnterFirstCellFocus(object sender, HandleCellEventArgs args)
        {
            // Marks the event as handled, so the table treats entering the first cell as already
            // dealt with.
            args.Handled = true;
        }

        /// <summary>
        /// セルの入力後、再検索へ移る前に呼ばれます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void MainTable_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // With no document, every cell edit is refused.
            if (this.ViewDocument == null)
            {
                args.Cancel = true;
                return;
            }

            if (args.CellName == "OutputCount" )
            {
                // An empty or non-positive count is refused and MoveForCancel is set, so the edit
                // does not stand.
                if (PelrinixStringTool.IsNullOrEmpty(args.NewValue.ToString()) ||
                    int.Parse(args.NewValue.ToString()) <= 0)
                {
                    args.Cancel = true;
                    args.MoveForCancel = true;
                    return;
                }

                // The count is written straight into the entity, so print and preview see it
                // without another step; the three-digit limit keeps it within short.
                this.ViewDocument.H5300Result[args.Point.Y].OutputCount = short.Parse(args.NewValue.ToString()); 
            }
        }


        /// <summary>
        /// セルの入力後、再検索へ移る前に呼ばれます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void MainTable_ValidatedCell(object sender, CellEventArgs args)
        {
        }


        /// <summary>
        /// セルの値が変更された後で呼び出されます。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void MainTable_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // The check box value is stored as soon as it changes, and the ticked count follows at
            // once.
            if (args.CellName == "IsOutput")
            {
                this.ViewDocument.H5300Result[args.Point.Y].IsOutput = (bool)args.EditingValue;
                UpdateMeisaisu();
            }
        }

        /// <summary>
        /// 全チェックを押したときに呼ばれます
        /// </summary>
        protected override void OnAllCheck()
        {
            // Does nothing when the table has no rows.
            if (MainTable.DataRowCount == 0) return;

            // Commits a pending edit first, so a count being typed is not lost when the view
            // redraws.
            MainTable.ValidateInputRow();

            foreach (var entity in this.ViewDocument.H5300Result)
            {
                entity.IsOutput = true;
            }

            // Redraws so the table asks again for every IsOutput value, then updates the
            // ticked/total label.
            MainTable.UpdateView();
            UpdateMeisaisu();
        }

        /// <summary>
        /// 全解除を押したときに呼ばれます
        /// </summary>
        protected override void OnAllUncheck()
        {
            // Same order as OnAllCheck: skip an empty table, commit the edit, change every entity,
            // then redraw and recount.
            if (MainTable.DataRowCount == 0) return;

            MainTable.ValidateInputRow();

            foreach (var entity in this.ViewDocument.H5300Result)
            {
                entity.IsOutput = false;
            }

            MainTable.UpdateView();
            UpdateMeisaisu();
        }

        /// <summary>
        /// 入力方向が垂直方向に変更されたときに呼ばれます
        /// </summary>
        protected override void OnCursorMoveStateV()
        {
            // The new direction is written into the condition as well, and
            // InitializeInputDirection reads it from there on the next start-up.
            base.OnCursorMoveStateV();
            MainTable.InputDirection = InputDirection.Vertical;
            this.ReportController.ConditionCollection[0].InputDirection = (short)InputDirection.Vertical;
        }

        /// <summary>
        /// 入力方向が水平方向に変更されたときに呼ばれます。
        /// </summary>
        protected override void OnCursorMoveStateH()
        {
            // Mirrors OnCursorMoveStateV for the horizontal direction.
            base.OnCursorMoveStateH();
            MainTable.InputDirection = InputDirection.Horizontal;
            this.ReportController.ConditionCollection[0].InputDirection = (short)InputDirection.Horizontal;
        }

        /// <summary>
        /// このメソッドは印刷ボタンを押したときに呼ばれます。
        /// </summary>
        protected override void OnFilePrint()
        {
            // Printing is skipped when the table is empty.
            if(MainTable.DataRowCount == 0) return;

            // Commits the current edit so its count is in the entity before the list is copied.
            MainTable.ValidateInputRow();
            ReportController.ViewDataList.Clear();

            // The whole result list is handed over, ticked and unticked rows alike, as the same
            // entity objects the table edits.
            ReportController.ViewDataList.AddRange(this.ViewDocument.H5300Result);

            base.OnFilePrint();
        }
        /// <summary>
        /// このメソッドはプレビューを押したときに呼ばれます。
        /// </summary>
        protected override void OnFilePreview()
        {
            if (MainTable.DataRowCount == 0) return;

            MainTable.ValidateInputRow();
            // Preview refreshes the controller's condition before the data is handed over.
            ReportController.SetCondition();
            ReportController.ViewDataList.Clear();

            ReportController.ViewDataList.AddRange(this.ViewDocument.H5300Result);

            base.OnFilePreview();
        }

        /// <summary>
        /// このメソッドはページ設定を押したときに呼ばれます
        /// </summary>
        protected override void OnFilePrintSetting()
        {
            if (MainTable.DataRowCount == 0) return;

            // Page setup refreshes the condition too, but passes no row data to the controller.
            ReportController.SetCondition();
            base.OnFilePrintSetting();
        }


        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container holds what the constructor gave the controller, so it is disposed only
            // on explicit disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Created in the constructor when InitializeComponent leaves it null, then passed to the
        /// report controller.
        /// </summary>
        IContainer components;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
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
            this.PelrinixInquiryTable.Size = new Size(512, 363);
            this.PelrinixInquiryTable.TreeViewVisible = false;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new Size(536, 387);
            // 
            // panel2
            // 
            this.panel2.Size = new Size(512, 45);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new Point(428, 23);
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new Point(12, 12);
            this.panelInquiryTable.Size = new Size(512, 363);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new Point(0, 446);
            this.FunctionBar.Size = new Size(536, 24);
            // 
            // MainForm
            // 
            this.AllCheckVisible = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ButtonCalcVisible = false;
            this.ClientSize = new Size(536, 492);
            this.EditTableVisible = false;
            this.MinimumSize = new Size(534, 330);
            this.MoveDirectionVisible = true;
            this.Name = "MainForm";
            this.ProgressBarVisible = true;
            this.RecalcVisible = false;
            this.Text = "H5300MainForm";
            this.tormetoPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelInquiryTable.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
