/*
 * Shows a date-range transfer list as a tree of groups beside a virtual grid. Each tree node is
 * one Key1Code taken from the GoukeiFooter rows of the document's AllResult. Selecting a node
 * filters ReportResult into m_DisplayEntity, and the grid then pulls each cell from that list
 * through ViewMain_DemandCellData. The "KoteiColumn" holds the warehouse and product cells side by
 * side, and the body adds one cell spanning both, so resizing and width saving must keep all of
 * them in step. Column widths round-trip through ReportController.KomokuColumnList: InitializeView
 * reads them, PutColWidths writes the screen widths back and SetColWidths applies them again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClientIF;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SF300
{
    /// <summary>
    /// Report form whose grid has three columns ("KoteiColumn", "ColSuryo", "ColKingaku") and the
    /// same names in the head, body and foot.
    /// </summary>
    public class MainForm
        : PelrinixReportViewFormBase
    {
        #region プロパティ
        /// <summary>
        /// ドキュメントクラスのインスタンスを取得します。
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            // Casts the base document to this report's ViewDocument; a document of any other type
            // makes the cast throw InvalidCastException.
            get { return (ViewDocument)base.ViewDocument; }
        }

        /// <summary>
        /// コントローラクラスのインスタンスを取得または設定します。
        /// </summary>
        internal new ReportController ReportController
        {
            get { return (ReportController)base.ReportController; }
            set { base.ReportController = value; }
        }
        #endregion
        #region フィールド
        /// <summary>
        /// データビューに表示するデータのリストです。
        /// </summary>
        private List<BESF300> m_DisplayEntity;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 振替日の範囲入力です。
        /// </summary>
        private TormetoRangeDate RangeDate;
        #endregion
        /// <summary>
        /// <see cref="MainForm"/> の新しいインスタンスを初期化します。
        /// </summary>
        public MainForm()
            : base()
        {
            // Created before any view work so that UpdateViewData, DemandCellData and
            // GetRowCopyData always find a list, even if it is empty.
            m_DisplayEntity = new List<BESF300>();

            this.InitializeComponent();

            // The controller below receives this container, and Dispose releases it, so it is
            // created here when the designer code did not supply one.
            if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }

            // The controller is assigned only after InitializeComponent, so the designer code
            // cannot read ReportController.
            this.ReportController = new ReportController(this, this.components);

            // Either end of the date range changing calls the inherited ReCalcValue_Changed
            // handler.
            RangeDate.DateChangedFrom += new EventHandler(ReCalcValue_Changed);
            RangeDate.DateChangedTo += new EventHandler(ReCalcValue_Changed);
        }

        #region 初期化
        /// <summary>
        /// 画面項目の初期値を設定します。
        /// </summary>
        protected override void InitializeFormItemValues()
        {
            // The date range starts from the dates stored in the current condition;
            // RetrieveFormItemValues writes them back the same way.
            RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;
            RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;

            // The header label names the opposite warehouse side: when Key1 is the shipping
            // warehouse code the cell is titled with the receiving warehouse name, and otherwise
            // with the shipping warehouse name. The "KoteiColumn" and "AiteSokoCodeCell" lookups
            // need the head columns built in InitializeView to exist already.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.ShukkaDenpyo_SokoCode)
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].CellStyle.FixText
                    = this.ReportController.SysInfo.GetName(KomokuID.NyukoDenpyo_SokoCode, false);
            }
            else
            {
                this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].CellStyle.FixText
                    = this.ReportController.SysInfo.GetName(KomokuID.ShukkaDenpyo_SokoCode, false);
            }

            // The tree title is the display name of the Key1 item that the report groups by.
            this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            // The foot label is the edited Key1 classification name followed by "計".
            // SetFooterTitle rebuilds the same text each time the data changes.
            string footText = TORMETO.Pelrinix.ClTools.KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true);
            this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiGotoCell"].CellStyle.FixText = footText + "計";
            this.PelrinixInquiryTable.ViewMain.FootTextHeight = 1.0F;
        }

        /// <summary>
        /// 画面項目の値を収集条件にセットします。
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            this.ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;
        }
        #endregion

        #region ビュー設定
        /// <summary>
        /// データビューを初期化します。
        /// </summary>
        protected override void InitializeView()
        {
            // The base setup runs first, and then the three columns are added to the head, body
            // and foot in the same order and with the same names, which SetColWidths relies on
            // when it indexes all three by one name.
            base.InitializeView();

            // A width stays 0 when KomokuColumnList has no item with that name.
            float column1Width = 0F;
            float column2Width = 0F;
            #region ColumnWidth
            // Only the "AiteSokoCode" and "SyohinMei" items are read here; "continue" skips the
            // second test once the first has matched.
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                if (item.Name == "AiteSokoCode")
                {
                    column1Width = item.ColumnWidth;
                    continue;
                }
                if (item.Name == "SyohinMei")
                {
                    column2Width = item.ColumnWidth;
                    continue;
                }
            }
            #endregion
            #region ヘッダー

            #region 工程列
            // The head "KoteiColumn" places two cells side by side: the warehouse cell at x = 0
            // with width w1, and the product cell at x = w1 with width w2. With w1 = 80 and w2 =
            // 200 the product cell starts at 80 and the pair spans 280.
            TormetoColumn koteiHeadColumn = new TormetoColumn("KoteiColumn");

            TormetoCell cell = CreateCellFixText("AiteSokoCodeCell", string.Empty);
            cell.TextLocation = new PointF(0F, 0F);
            cell.TextWidth = column1Width;
            koteiHeadColumn.Cells.Add(cell);

            // The product cell is added last on purpose, because ViewMain_ColumnUserResized treats
            // the last cell of "KoteiColumn" as the one that absorbs a cell resize.
            cell = CreateCellFixText("SyohinCell", "商品");
            cell.TextLocation = new PointF(column1Width, 0F);
            cell.TextWidth = column2Width;
            koteiHeadColumn.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(koteiHeadColumn);
            #endregion
            #region 数量列
            TormetoColumn suryoHeadColumn = new TormetoColumn("ColSuryo");

            cell = CreateCellFixText("SuryoCell", "数量");
            suryoHeadColumn.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(suryoHeadColumn);
            #endregion
            #region 金額列
            TormetoColumn kingakuHeadColumn = new TormetoColumn("ColKingaku");

            cell = CreateCellFixText("KingakuCell", "金額");
            kingakuHeadColumn.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.HeadColumns.Add(kingakuHeadColumn);
            #endregion

            // Lets the user resize the head columns; the same call follows the body and the foot.
            SetUserResize(this.PelrinixInquiryTable.ViewMain.HeadColumns);

            #endregion
            #region ボディ

            #region 工程列
            TormetoColumn koteiBodyColumn = new TormetoColumn("KoteiColumn");

            // The Key2MeiCell_KOTEI cell starts at x = 0 and spans w1 + w2, so on Key2Meisai rows
            // its "■" caption covers both of the cells added after it, which DemandCellData leaves
            // borderless and empty on those rows.
            cell = CreateCellText("Key2MeiCell_KOTEI");
            cell.TextLocation = new PointF(0F, 0F);
            cell.TextWidth = column1Width + column2Width;
            koteiBodyColumn.Cells.Add(cell);

            cell = CreateCellText("AiteSokoCodeCell");
            cell.TextLocation = new PointF(0F, 0F);
            cell.TextWidth = column1Width;
            koteiBodyColumn.Cells.Add(cell);

            // Added last, so in the body SyohinCell is also the last cell and is widened by cell
            // resizes in the same way as in the head.
            cell = CreateCellText("SyohinCell");
            cell.TextLocation = new PointF(column1Width, 0F);
            cell.TextWidth = column2Width;
            koteiBodyColumn.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(koteiBodyColumn);
            #endregion
            #region 数量列
            TormetoColumn suryoBodyColumn = new TormetoColumn("ColSuryo");

            cell = CreateCellNumber("SuryoCell");
            suryoBodyColumn.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(suryoBodyColumn);
            #endregion
            #region 金額列
            TormetoColumn kingakuBodyColumn = new TormetoColumn("ColKingaku");

            cell = CreateCellNumber("KingakuCell");
            kingakuBodyColumn.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.BodyColumns.Add(kingakuBodyColumn);
            #endregion

            SetUserResize(this.PelrinixInquiryTable.ViewMain.BodyColumns);

            #endregion
            #region フッター

            #region 工程列
            // The foot "KoteiColumn" uses the report title colours and holds one centred cell
            // whose text, the Key1 name followed by "計", is set in InitializeFormItemValues and
            // SetFooterTitle.
            TormetoColumn koteiFootColumn = new TormetoColumn("KoteiColumn");
            koteiFootColumn.Style = new TormetoColumnStyle(
                DefaultLabelStyle.ReportTitleForeColor
                , DefaultLabelStyle.ReportTitleBackColor);

            cell = new TormetoCell("KoteiGotoCell");
            cell.DefaultValue = string.Empty;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.CellStyle.LineAlignment = StringAlignment.Center;
            cell.CellStyle.BorderSide = CellBorderSide.All;
            cell.CellStyle.BorderColor = System.Drawing.SystemColors.Window;
            cell.CellStyle.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            koteiFootColumn.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(koteiFootColumn);
            #endregion
            #region 数量列
            var suryoFootColumn = new TormetoColumn("ColSuryo");

            // The foot number cells start empty and are filled only by SetFooterValue from the
            // GoukeiFooter row.
            cell = CreateCellNumber("SuryoGotoCell");
            suryoFootColumn.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(suryoFootColumn);
            #endregion
            #region 金額列
            var kingakuFootColumn = new TormetoColumn("ColKingaku");

            cell = CreateCellNumber("KingakuGotoCell");
            kingakuFootColumn.Cells.Add(cell);

            this.PelrinixInquiryTable.ViewMain.FootColumns.Add(kingakuFootColumn);
            #endregion

            SetUserResize(this.PelrinixInquiryTable.ViewMain.FootColumns);

            #endregion
        }

        /// <summary>
        /// <see cref="TormetoView.ColumnUserResized"/> イベントに対する処理を実行します。
        /// </summary>
        protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
        {
            // The base handler runs first, and then "KoteiColumn" gets its own handling because of
            // its side-by-side and spanning cells.
            base.ViewMain_ColumnUserResized(sender, e);

            var view = PelrinixInquiryTable.ViewMain;
            // A drag on a cell border inside "KoteiColumn" changes only the last cell
            // (SyohinCell). The change is clamped so that the cell never drops below
            // MinColumnWidth: at width 100 with a drag of -90 and a minimum of 30, IncreasedWidth
            // becomes -(100 - 30) = -70, which leaves exactly 30.
            if (e.ResizedTarget == ResizedTarget.Cell && e.TargetName == "KoteiColumn")
            {
                var column = view.HeadColumns[e.TargetName];
                if (column.Cells[column.Cells.Count - 1].TextWidth + e.IncreasedWidth < MinColumnWidth) {
                    // The clamped value is written back into the event arguments, so the body
                    // update below applies the same amount as the head.
                    e.IncreasedWidth = -1F * (column.Cells[column.Cells.Count - 1].TextWidth - MinColumnWidth);
                }
                column.Cells[column.Cells.Count - 1].TextWidth += e.IncreasedWidth;

                // The body's SyohinCell and the spanning Key2MeiCell_KOTEI grow by the same
                // amount, so the spanning cell keeps matching the sum of the two cells beneath it.
                column = view.BodyColumns[e.TargetName];
                column.Cells[column.Cells.Count - 1].TextWidth += e.IncreasedWidth;
                column.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;

                // Returns so that a cell resize is not handled a second time as a column resize.
                return;
            }

            // For a whole-column resize, "KoteiColumn" in the head and body goes through
            // AdjustColumnResize, and the spanning body cell is widened first; the foot uses its
            // own helper because it holds a single cell.
            if (e.ResizedTarget == ResizedTarget.Column)
            {
                AdjustColumnResize(view.HeadColumns["KoteiColumn"], e);

                var bodyColumn = view.BodyColumns["KoteiColumn"];
                bodyColumn.Cells["Key2MeiCell_KOTEI"].TextWidth += e.IncreasedWidth;
                AdjustColumnResize(bodyColumn, e);

                AdjustColumnResizeForFoot(view.FootColumns["KoteiColumn"], e);
            }
        }

        /// <summary>
        /// 画面現在の列幅に合わせて、
        /// 列幅パラメータを設定します。
        /// </summary>
        protected override void PutColWidths()
        {
            // Saves the on-screen widths into KomokuColumnList. Items whose ColumnName matches a
            // top-level head column copy that column's width, the "AiteSokoCode" and "SyohinMei"
            // items copy the inner cell widths, and the "TreeView" item stores the splitter
            // distance.
            foreach (var item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    // A head column width of 0 leaves the stored width unchanged.
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0F)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                }
                else if (item.Name == "AiteSokoCode")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].TextWidth;
                }
                else if (item.Name == "SyohinMei")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["SyohinCell"].TextWidth;
                }
                else if (item.Name == "TreeView")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// 列幅パラメータの値を画面列に反映させます。
        /// </summary>
        protected override void SetColWidths()
        {
            // Applies the stored widths. The two inner cell widths are summed into the width of
            // "KoteiColumn", so with AiteSokoCode = 80 and SyohinMei = 200 the column and its
            // spanning cell both become 280.
            float koteiColumnWidth = 0F;

            foreach (var item in this.ReportController.KomokuColumnList)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    // An item found in the head is assumed to exist under the same name in the
                    // body and foot, which InitializeView guarantees for "ColSuryo" and
                    // "ColKingaku".
                    this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "AiteSokoCode")
                {
                    koteiColumnWidth += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["AiteSokoCodeCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "SyohinMei")
                {
                    koteiColumnWidth += item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].Cells["SyohinCell"].TextWidth = item.ColumnWidth;
                    this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["SyohinCell"].TextWidth = item.ColumnWidth;
                }
                else if (item.Name == "TreeView")
                {
                    // The float width is truncated to int for the splitter, so 150.7 becomes 150.
                    this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                }
            }
            
            // These run after the loop, so the column width is the sum of whichever of the two
            // items were present, or 0 if neither was.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["KoteiColumn"].TextWidth = koteiColumnWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].TextWidth = koteiColumnWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].TextWidth = koteiColumnWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["KoteiColumn"].Cells["Key2MeiCell_KOTEI"].TextWidth = koteiColumnWidth;

            this.PelrinixInquiryTable.TreeViewVisible = true;
        }
        #endregion

        #region イベントハンドラオーバーライドメソッド
        /// <summary>
        /// メインドキュメントのデータを元に、画面の表示データを更新して画面を更新します。
        /// </summary>
        private void UpdateViewData()
        {
            // The list, the rows and the row count are all reset before refilling, so data from
            // the previously selected node cannot remain.
            this.m_DisplayEntity.Clear();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;

            // 選択されているツリーに合致する明細データを選択
            this.m_DisplayEntity.AddRange(
                this.ViewDocument.ReportResult.Where<BESF300>(
                    be => be.Key1Code == (string)this.TreeViewSelectedNode.Tag)
                .ToList());
            
            if (this.m_DisplayEntity.Count > 0)
            {
                // The row count is set to one less than the size of the filtered list, so 5
                // entries give 4 rows; with no entries it stays 0.
                this.PelrinixInquiryTable.ViewMain.DataRowCount = this.m_DisplayEntity.Count - 1;
            }

            // 対象のデータ件数であって、表示データ件数ではないため、
            // 件数のみ更新しておく
            this.UpdateMeisaisu();
            // Scrolls back to the top before redrawing, and refreshes the footer after the list
            // has been rebuilt so that its totals come from the new node.
            this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.Home);
            this.PelrinixInquiryTable.ViewMain.UpdateView();
            this.SetFooterTitle();
        }

        /// <summary>
        /// <see cref="TormetoView.DemandCellData"/> イベントに対する処理を実行します。
        /// </summary>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {
            var entity = new BESF300();
            var rowCell = new TormetoRowCell(args.Name);
            // RowIndex indexes m_DisplayEntity directly, so each grid row maps to the list entry
            // at the same position.
            entity = this.m_DisplayEntity[args.RowIndex];

            #region データ区分=合計Footerの処理
            // GoukeiFooter rows give no cell data here; their totals reach the foot through
            // SetFooterValue.
            if (entity.DataKubun == BESF300.DataKubunType.GoukeiFooter)
            {
                return;
            }
            #endregion
            #region 相手倉庫
            // On Key2Meisai rows the warehouse cell has no border and no value, so the spanning
            // Key2 caption shows through; every other row is bordered and shows SokoCode.
            if (args.Name == "AiteSokoCodeCell")
            {
                args.RowCell = rowCell;

                if (entity.DataKubun == BESF300.DataKubunType.Key2Meisai)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                    args.NewValue = entity.SokoCode;
                }
            }
            #endregion
            #region 商品名・商品小計名等
            else if (args.Name == "SyohinCell")
            {
                string syohinMei2Space = string.Empty;

                args.RowCell = rowCell; 
                
                if (entity.DataKubun == BESF300.DataKubunType.Key2Meisai)
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                }
                else
                {
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.All;
                }
                // SyohinKei (product subtotal) captions are centred, and all other product text is
                // left-aligned.
                if (entity.DataKubun == BESF300.DataKubunType.SyohinKei)
                {
                    args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                }
                else
                {
                    args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                }

                if (entity.DataKubun == BESF300.DataKubunType.Meisai)
                {
                    // When codes are shown (IsScd), a detail row shows the product code and name
                    // joined by EditCode; otherwise only the name.
                    if (this.ReportController.CurrentCondition.IsScd)
                    {
                        args.NewValue =
                            TORMETO.Pelrinix.ClTools.KomokuEdit.EditCode(
                                KomokuID.SyohinCode,
                                ReportController.SysInfo,
                                entity.SyohinCode,
                                entity.SyohinMei);
                    }
                    else
                    {
                        args.NewValue = entity.SyohinMei;
                    }
                }
                else if (entity.DataKubun == BESF300.DataKubunType.SyohinKei)
                {
                    // The subtotal caption wraps the edited Key2 classification name as "【name計】".
                    string syohinKeiName = TORMETO.Pelrinix.ClTools.KomokuEdit.EditBunruiId(
                                this.ReportController.CurrentCondition.Key2,
                                this.ReportController.SysInfo,
                                true);
                    args.NewValue = "【" + syohinKeiName + "計】";
                }
                else if (entity.DataKubun == BESF300.DataKubunType.SyohinMei2)
                {
                    // The second name line is indented with spaces: SyohinKeta + 2 of them when
                    // codes are shown (6 digits give 8 spaces), otherwise 4.
                    if (this.ReportController.CurrentCondition.IsScd)
                    {
                        syohinMei2Space
                            = string.Empty.PadLeft(this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2);
                    }
                    else
                    {
                        syohinMei2Space = string.Empty.PadLeft(4);
                    }

                    args.NewValue = syohinMei2Space + entity.SyohinMei2;
                }
                else if (entity.DataKubun == BESF300.DataKubunType.KikakuColorSize)
                {
                    // Specification, colour and size lines use the same indent as SyohinMei2,
                    // followed by the text that GetDisplayStringKikakuColorSize builds from the
                    // current condition.
                    if (this.ReportController.CurrentCondition.IsScd)
                    {
                        syohinMei2Space
                            = string.Empty.PadLeft(this.ReportController.CurrentCondition.SysInfo.SyohinKeta + 2);
                    }
                    else
                    {
                        syohinMei2Space = string.Empty.PadLeft(4);
                    }

                    args.NewValue = syohinMei2Space
                        + TORMETO.Pelrinix.ClTools.KomokuEdit.GetDisplayStringKikakuColorSize(
                                entity.KikakuKataban,
                                entity.Color,
                                entity.Size,
                                this.ReportController.CurrentCondition);
                }
            }
            #endregion
            #region 工程明細用
            else if (args.Name == "Key2MeiCell_KOTEI")
            {
                args.RowCell = rowCell;

                // Only Key2Meisai rows fill the spanning cell, with "■" before the Key2 code and
                // name; on every other row it has a row cell but no value.
                if (entity.DataKubun == BESF300.DataKubunType.Key2Meisai)
                {
                    args.NewValue = "■" + TORMETO.Pelrinix.ClTools.KomokuEdit.EditCode(
                        this.ReportController.CurrentCondition.Key2,
                        ReportController.SysInfo,
                        entity.Key2Code,
                        entity.Key2Mei1);
                }
            }
            #endregion
            #region 表示スペースが付与されていないもの
            else
            {
                // Key2 caption rows and the two product sub-lines leave the quantity and amount
                // blank, so numbers appear only on rows of other kinds, such as Meisai and
                // SyohinKei.
                if (entity.DataKubun == BESF300.DataKubunType.Key2Meisai
                    || entity.DataKubun == BESF300.DataKubunType.SyohinMei2
                    || entity.DataKubun == BESF300.DataKubunType.KikakuColorSize)
                {
                    return;
                }

                #region 数量
                if (args.Name == "SuryoCell")
                {
                    // Quantity is formatted with each row's own SuryoKeta digits, while the amount
                    // below always uses the fixed Digit.Kingaku.
                    args.NewValue = ClTool.GetDisplayString(
                        entity.Suryo,
                        entity.SuryoKeta,
                        NumericEditType.Suryo,
                        false,
                        false);
                }
                #endregion
                #region 金額
                else if (args.Name == "KingakuCell")
                {
                    args.NewValue = ClTool.GetDisplayString(
                        entity.Kingaku,
                        Digit.Kingaku,
                        NumericEditType.UnipriceKingaku,
                        false,
                        false);
                }
                #endregion
            }
            #endregion
        }
        /// <summary>
        /// フッタ領域を設定します。
        /// </summary>
        private void SetFooterTitle()
        {
            string footText = TORMETO.Pelrinix.ClTools.KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true);
            this.PelrinixInquiryTable.ViewMain.FootColumns["KoteiColumn"].Cells["KoteiGotoCell"].CellStyle.FixText = footText + "計";

            // Takes the first GoukeiFooter row of the selected node's list; with none, Find
            // returns null and SetFooterValue does nothing.
            BESF300 entity = m_DisplayEntity.Find(delegate(BESF300 entity_) 
            {
                return entity_.DataKubun == BESF300.DataKubunType.GoukeiFooter;
            });
            this.SetFooterValue(entity);
        }
        /// <summary>
        /// フッタ領域の項目を編集します。
        /// </summary>
        private void SetFooterValue(BESF300 entity)
        {
            // With no total row, the foot cells keep whatever values they already had.
            if (entity == null)
            {
                return;
            }

            // Formats the totals in the same way as the body cells in DemandCellData, so the foot
            // and body number styles match.
            string suryoString = ClTool.GetDisplayString(
                entity.Suryo,
                entity.SuryoKeta,
                NumericEditType.Suryo,
                false,
                false);
            string kingaku = ClTool.GetDisplayString(
                entity.Kingaku,
                Digit.Kingaku,
                NumericEditType.UnipriceKingaku,
                false,
                false);

            this.PelrinixInquiryTable.ViewMain.SetFootCellValue("SuryoGotoCell", suryoString);
            this.PelrinixInquiryTable.ViewMain.SetFootCellValue("KingakuGotoCell", kingaku);
        }

        /// <summary>
        /// 画面入力項目の表示形式と値の正当性を検証します。
        /// 検証に通らなかった場合はエラーメッセージを表示し、リターンを返します。
        /// </summary>
        public override bool ValidateFormItemValues()
        {
            // The date control completes any pending entry and runs Exchange before the base
            // validation reads the range.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();

            return base.ValidateFormItemValues();
        }

        /// <summary>
        /// ステータスバーの明細数字を更新します。
        /// </summary>
        protected override void UpdateRowCount()
        {
            // The status bar first shows the document's AddedRecordCount; UpdateMeisaisu later
            // replaces it with the detail count of the selected node.
            RecordCount.Text = string.Format("{0}件", ViewDocument.AddedRecordCount);
            StatusBar.Update();

            // 明細データ件数ではなく、並び順測定時に併せて対象データ件数を明細に反映させる
            string allUnti = string.Empty;
            // The tree is built from AllResult: one group per Key1Code among its GoukeiFooter
            // rows.
            var unLstGrp = this.ViewDocument.AllResult
                .Where(be => be.DataKubun == BESF300.DataKubunType.GoukeiFooter)
                .GroupBy(be => be.Key1Code);
            foreach (var group in unLstGrp)
            {
                // A node is added only when no node with that key exists, so repeated calls do not
                // duplicate nodes. Its key and Tag are both the Key1Code that UpdateViewData
                // filters on, and its text is the code and Key1Mei1 of the group's first row.
                if (!this.PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key))
                {
                    var keyFirst = group.First();
                    string opKey2Mei = keyFirst.Key1Mei1;
                    allUnti = TORMETO.Pelrinix.ClTools.KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, group.Key, opKey2Mei);
                    this.PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, allUnti).Tag = group.Key;
                }
            }

            // Selects the first node when any exist; with an empty tree no node is selected.
            if (0 < this.PelrinixInquiryTable.TreeView.Nodes.Count)
            {
                this.TreeViewSelectedNode = this.PelrinixInquiryTable.TreeView.Nodes[0];
            }
        }

        /// <summary>
        /// ツリービューの選択変更後に起愛するイベントを発生させます。
        /// </summary>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // Every change of tree selection rebuilds the list, the rows, the count and the footer
            // for the new Key1Code.
            UpdateViewData();
        }

        /// <summary>
        /// ビューの表示データ出力が完了したときに起こるイベントを発生させます。
        /// </summary>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            // Completions reported by any other document are ignored.
            if (viewDocument != this.ViewDocument)
            {
                return;
            }

            var doc = viewDocument as ViewDocument;
            this.ProgressBarVisible = false;
            StatusMessage.Text = doc.Canceled ? MessageConstants.CancelComplete : MessageConstants.ViewComplete;

            // After a cancel only the status message changes, and the view is left as it was.
            if (doc.Canceled)
            {
                return;
            }

            // With no data at all, the count is cleared, an information box says there is nothing
            // to show, and focus returns to the date range so that it can be changed.
            if (doc.AllResult.Count == 0)
            {
                RecordCount.Text = string.Empty;
                TormetoMessageBox.ShowInformation(
                    this,
                    "対象データがありません。",
                    this.ReportController.Caption);

                RangeDate.Focus();
                return;
            }

            PelrinixInquiryTable.ViewMain.TabStop = true;
            this.UpdateMeisaisu();
            PelrinixInquiryTable.TreeView.Focus();
        }
        /// <summary>
        /// 行データのコピー用データ一覧を取得します。
        /// </summary>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {
            // The base returns one string per target cell, in the same order as targetCellNames,
            // which the index counter below relies on.
            List<string> copyData = base.GetRowCopyData(rowIndex, targetCellNames);
            var displayEntity = new BESF300();
            displayEntity = this.m_DisplayEntity[rowIndex];

            int targetCellCount = 0;
            foreach (string targetCell in targetCellNames)
            {
                // Blank cells stay blank, so caption rows copy no numbers. Non-blank quantity and
                // amount cells are rebuilt from the entity's values through GetCopyValueString
                // instead of taking the displayed text.
                if (!string.IsNullOrEmpty(copyData[targetCellCount].Trim()))
                {
                    switch (targetCell)
                    {
                        case "SuryoCell":
                            copyData[targetCellCount] = ClTool.GetCopyValueString(
                                displayEntity.Suryo,
                                displayEntity.SuryoKeta);
                            break;

                        case "KingakuCell":
                            copyData[targetCellCount] = ClTool.GetCopyValueString(
                                displayEntity.Kingaku,
                                Digit.Kingaku);
                            break;
                    }
                }

                targetCellCount++;
            }

            return copyData;
        }

        /// <summary>
        /// 業務エラー時の表示を行います。
        /// </summary>
        /// <param name="obj">エラー情報オブジェクト</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base display runs first; the business-error display follows only when the object
            // is a result over a list of BESF300.
            base.DisplayConstraintError(obj);

            var result = obj as BusinessEntityResult<List<BESF300>>;
            if (result == null)
            {
                return;
            }

            this.ShowBusinessError(result);
        }

        /// <summary>
        /// 出力項目設定時に起こるイベントを発生させます。
        /// </summary>
        protected override void OnOutputSettings()
        {
            // The condition is cloned before the dialog so that the settings from before and after
            // can be compared, and PutColWidths runs first so that the dialog gets the current
            // screen widths.
            BESF300Condition currentCondition = this.ReportController.CurrentCondition.Clone();

            this.PutColWidths();
            if (this.ReportController.ShowItemSelectDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // With an unchanged condition nothing is redrawn.
            if (!currentCondition.Equals(this.ReportController.CurrentCondition))
            {
                // 項目設定により、必要なデータが無くなるものは即時に作り直す
                if (currentCondition.IsSyohinMei2 != this.ReportController.CurrentCondition.IsSyohinMei2
                    || currentCondition.IsKikaku != this.ReportController.CurrentCondition.IsKikaku
                    || currentCondition.IsColor != this.ReportController.CurrentCondition.IsColor
                    || currentCondition.IsSize != this.ReportController.CurrentCondition.IsSize)
                {
                    // Changing any of the four display flags changes which sub-lines exist, so
                    // ReportResult is rebuilt from AllResult through CreateDisplayData and the
                    // selected node is reloaded at once.
                    if (this.ViewDocument != null)
                    {
                        this.ViewDocument.ReportResult.Clear();
                        this.ViewDocument.ReportResult.AddRange(
                            this.ReportController.CreateDisplayData(this.ViewDocument.AllResult));

                        this.UpdateViewData();
                    }
                }

                // After any change the stored widths are applied again, the view is redrawn and
                // the foot label and totals are refreshed.
                this.SetColWidths();
                this.PelrinixInquiryTable.ViewMain.UpdateView();
                this.SetFooterTitle();

                this.PelrinixInquiryTable.ViewMain.Focus();
            }
        }

        /// <summary>
        ///  ステータスバーの明細数を更新します。
        /// </summary>
        private void UpdateMeisaisu()
        {
            // Counts only Meisai rows of the selected node, so caption, subtotal, sub-line and
            // total rows are not included.
            RecordCount.Text = string.Format(
                "{0}件",
                this.m_DisplayEntity.Count(entity => entity.DataKubun == BESF300.DataKubunType.Meisai));
            StatusBar.Update();
        }
        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container created in the constructor is released only on an explicit dispose,
            // and then the base form cleans up.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナのサポートに必要なメソッドです。 
        /// このメソッドの内容は、
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.RangeDate = new TormetoRangeDate();
            this.tormetoPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelInquiryTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // PelrinixInquiryTable
            // 
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(548, 150);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Size = new System.Drawing.Size(572, 199);
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.panel2.Controls.Add(this.RangeDate);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Size = new System.Drawing.Size(548, 25);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(464, 0);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.panelInquiryTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInquiryTable.Location = new System.Drawing.Point(12, 37);
            this.panelInquiryTable.Size = new System.Drawing.Size(548, 150);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 270);
            this.FunctionBar.Size = new System.Drawing.Size(572, 24);
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 10;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "振替日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(366, 20);
            this.RangeDate.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(572, 316);
            this.MinimumSize = new System.Drawing.Size(570, 350);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "振替一覧表";
            this.TitleString = "出荷倉庫別・振替一覧表";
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
