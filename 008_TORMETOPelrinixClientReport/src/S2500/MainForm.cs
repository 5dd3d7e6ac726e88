/*
 * Displays aggregated report rows in a grid of header, body and footer columns, next to a tree of
 * first-key groups, with a date range that feeds the aggregation condition. InitializeView builds
 * every column once. SetColWidths then either restores or takes out the inner cells of the fixed
 * ColKotei column, depending on IsSeihinKey2, and PutColWidths writes the on-screen widths back to
 * the same KomokuColumnList. Body cell values are pulled lazily by ViewMain_DemandCellData from
 * ViewDocument.DisplayEntity. The footer shows the selected group's subtotal and the period total
 * found in ViewDocument.AllResult. m_HeadCells and m_BodyCells hold the fixed cells that are taken
 * out, so a later layout pass can put them back.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Client.Report;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;
using TORMETO.Controls;
using DataKubunType = TORMETO.Pelrinix.BusinessEntity.BES2500.DataKubunType;
using NumericEditType = TORMETO.Pelrinix.ClTools.NumericEditType;
using Digit = TORMETO.Pelrinix.ClTools.Digit;
using System.Drawing;

namespace TORMETO.Pelrinix.Client.Report.S2500
{
	/// <summary>
	/// Report form whose layout switches between two modes. When the second key is Seihin or
	/// SeihinLot, several item values are shown side by side inside ColKotei and repeated values
	/// are blanked. Otherwise ColKotei keeps only Key3Cell, and the same items appear in ordinary
	/// columns that can be hidden by setting their width to zero.
	/// </summary>
	public class MainForm : PelrinixReportViewFormBase
    {
        #region フィールド
        /// <summary>
        /// 一時的に取り外したヘッダーのセル
        /// </summary>
        private List<TormetoCell> m_HeadCells = new List<TormetoCell>();

        /// <summary>
        /// 一時的に取り外した明細のセル
        /// </summary>
        private List<TormetoCell> m_BodyCells = new List<TormetoCell>();

        /// <summary>
        /// Created here or in the constructor, handed to the ReportController, and disposed
        /// together with the form in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The From and To dates of this control are copied into CalcDateFrom and CalcDateTo of the
        /// current condition by RetrieveFormItemValues, and copied back from them by
        /// InitializeFormItemValues.
        /// </summary>
        private TORMETO.Controls.TormetoRangeDate RangeDate;
        #endregion

        #region プロパティ
        #region ビュードキュメント
        /// <summary>
        /// ビュードキュメント
        /// </summary>
        internal new ViewDocument ViewDocument
        {
            get
            {
                // Casts the base document to this report's ViewDocument type, so members such as
                // AllResult, DisplayEntity and AddedRecordCount can be used without a cast at
                // every call site.
                return (ViewDocument)base.ViewDocument;
            }
        }
        #endregion

        #region 帳票コントローラー
        /// <summary>
        /// 帳票コントローラー
        /// </summary>
        internal ReportController ReportController
        {
            get
            {
                // Same cast pattern for the controller. The setter only forwards to the base
                // property, so the base class and this form always share one controller instance.
                return (ReportController)base.ReportController;
            }
            set
            {
                base.ReportController = value;
            }
        }
        #endregion

        /// <summary>
        /// 製品（製品ロット）で集計しているかどうか
        /// </summary>
        private bool IsSeihinKey2
        {
            get
            {
                // Read from the current condition on every access rather than cached. After the
                // item select dialog in OnOutputSettings changes the condition, the next layout or
                // cell request follows the new key at once.
                KomokuID key2 = this.ReportController.CurrentCondition.Key2;
                return key2 == KomokuID.Seihin || key2 == KomokuID.SeihinLot;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
		public MainForm()
		{
			// Must run first, because it creates RangeDate, which the event subscriptions below
			// and InitializeControls both use.
			InitializeComponent();

			// The designer code does not always create a container, so one is made here to give
			// the controller something to register with. Dispose releases it.
			if (this.components == null)
            {
                this.components = new System.ComponentModel.Container();
            }
            // The controller receives the form itself and the container, and is stored through the
            // property setter into the base class.
            this.ReportController = new ReportController(this, this.components);

			// A change to either end of the date range goes to the same ReCalcValue_Changed
			// handler of the base form.
			this.RangeDate.DateChangedFrom += new EventHandler(this.ReCalcValue_Changed);
            this.RangeDate.DateChangedTo += new EventHandler(this.ReCalcValue_Changed);
                
		}
        #endregion
		#region 画面の項目の初期化
        /// <summary>
        /// コントロールの初期化
        /// </summary>
        protected override void InitializeControls()
        {
            // The base initialization runs first, so the controller's SysInfo and InputDateSetting
            // are read only after base setup is done.
            base.InitializeControls();

            this.RangeDate.CalendarStyle = this.ReportController.SysInfo.Nengo;

            // Chooses which part of the date range takes the focus first, as set in the
            // controller's input date settings.
            RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
           
        }
		#endregion

        #region ValidateChildren(画面の集計値をすべて再計算する)

        /// <summary>
        /// 指定されたコントロール内にあるすべての子コントロールの検証を実行します。
        /// </summary>
        /// <returns>
        /// 指定された子コントロールの検証が成功した場合は、true; それ以外の場合は、false。
        /// </returns>
        public override bool ValidateFormItemValues()
        {
            // Finishes the edit in progress and runs the control's Exchange step before the base
            // validation, so the base checks see the final range values.
            this.RangeDate.CompleteCurrent();
            this.RangeDate.Exchange();
            return base.ValidateFormItemValues();
        }
        #endregion

        #region クラスメソッド
        /// <summary>
		/// 条件の内容からフォーム上の項目値を初期化する
		/// </summary>
        protected override void InitializeFormItemValues()
		{
            // Order matters here. Captions and dates are set first, and SortViewColumns runs last
            // because it moves columns that InitializeView has already built.
            this.PelrinixInquiryTable.TreeViewTitle = this.ReportController.SysInfo.GetName(this.ReportController.CurrentCondition.Key1, false);
            SetHeaderCaption();
            SetFootCaption();
            // CalcDateFrom and CalcDateTo are integer dates, so they go through the FromIntDate
            // and ToIntDate properties of the range control.
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;
            SortViewColumns();
		}

        /// <summary>
        /// フォーム上の項目値から条件にセットする
        /// </summary>
        protected override void RetrieveFormItemValues()
        {
            // CompleteCurrent is called first so that a date still being typed is included when
            // the range is copied into the condition.
            this.RangeDate.CompleteCurrent();
            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;
        }

        /// <summary>
        /// 入数・資材ロットの欄を集計方法に合わせて並べ替える
        /// </summary>
        private void SortViewColumns()
        {
            //製品で集計する場合は伝票Noの後ろ、それ以外は払出日の後ろに並べる
            string anchorColumnName = IsSeihinKey2 ? "ColDenpyoNo" : "ColHaraidashibi";
            // This reads the lot option through the condition's SysInfo, while InitializeView
            // reads it from the controller's SysInfo. Whether the lot columns exist depends on the
            // latter.
            bool isLot = this.ReportController.CurrentCondition.SysInfo.LotOption == OnOffType.On;
            // The three column sets below (head, body, foot) get the same moves, so the cells of
            // each row stay aligned under the same column positions.
            TormetoView view = PelrinixInquiryTable.ViewMain;

            //ヘッダー行
            TormetoColumn irisuColumn = view.HeadColumns["ColIrisu"];
            // The three columns are taken out before the anchor index is computed. This keeps the
            // index correct and means repeated calls do not add the columns twice.
            TormetoColumn lotNoColumn = view.HeadColumns["ColSizaiLotNo"];
            TormetoColumn lotKigenColumn = view.HeadColumns["ColSizaiLotYukoKigen"];
            view.HeadColumns.Remove(irisuColumn);
            view.HeadColumns.Remove(lotNoColumn);
            view.HeadColumns.Remove(lotKigenColumn);
            // Example with lot on and the Seihin key: after the removals the head order is Kotei,
            // Nyukabi, DenpyoNo, SeihinLotNo… so index is 3. SizaiLotNo goes to 3,
            // SizaiLotYukoKigen to 4 and Irisu to 5, right after DenpyoNo.
            int index = view.HeadColumns.IndexOf(view.HeadColumns[anchorColumnName]) + 1;
            if (isLot)
            {
                // With lot on, the order is lot number, lot expiry, then Irisu. With lot off, only
                // Irisu is placed after the anchor.
                view.HeadColumns.Insert(index, lotNoColumn);
                view.HeadColumns.Insert(index + 1, lotKigenColumn);
                view.HeadColumns.Insert(index + 2, irisuColumn);
            }
            else
            {
                view.HeadColumns.Insert(index, irisuColumn);
            }

            //明細行
            irisuColumn = view.BodyColumns["ColIrisu"];
            lotNoColumn = view.BodyColumns["ColSizaiLotNo"];
            lotKigenColumn = view.BodyColumns["ColSizaiLotYukoKigen"];
            view.BodyColumns.Remove(irisuColumn);
            view.BodyColumns.Remove(lotNoColumn);
            view.BodyColumns.Remove(lotKigenColumn);
            // Body columns are moved exactly like the header columns, so a body cell always sits
            // under its header caption.
            index = view.BodyColumns.IndexOf(view.BodyColumns[anchorColumnName]) + 1;
            if (isLot)
            {
                view.BodyColumns.Insert(index, lotNoColumn);
                view.BodyColumns.Insert(index + 1, lotKigenColumn);
                view.BodyColumns.Insert(index + 2, irisuColumn);
            }
            else
            {
                view.BodyColumns.Insert(index, irisuColumn);
            }

            //フッター行
            irisuColumn = view.FootColumns["ColIrisu"];
            lotNoColumn = view.FootColumns["ColSizaiLotNo"];
            lotKigenColumn = view.FootColumns["ColSizaiLotYukoKigen"];
            view.FootColumns.Remove(irisuColumn);
            view.FootColumns.Remove(lotNoColumn);
            view.FootColumns.Remove(lotKigenColumn);
            // Footer columns get the same reordering, so the two-row total cells stay under the
            // matching header and body columns.
            index = view.FootColumns.IndexOf(view.FootColumns[anchorColumnName]) + 1;
            if (isLot)
            {
                view.FootColumns.Insert(index, lotNoColumn);
                view.FootColumns.Insert(index + 1, lotKigenColumn);
                view.FootColumns.Insert(index + 2, irisuColumn);
            }
            else
            {
                view.FootColumns.Insert(index, irisuColumn);
            }

            // Applies the new column order on screen.
            view.UpdateView();
        }

        /// <summary>
        /// ヘッダーの見出しを設定する
        /// </summary>
        private void SetHeaderCaption()
        {
            // Chooses the Key3Cell header caption in priority order: the Seihin key wins over
            // IsSeihinMei, which wins over IsSeihinCode, and an empty string is used when none
            // applies. OnOutputSettings calls this again after the item dialog changes those
            // flags.
            string caption = null;
            if (IsSeihinKey2)
            {
                caption = "資材名";
            }
            else if (this.ReportController.CurrentCondition.IsSeihinMei)
            {
                caption = "製品名";
            }
            else if (this.ReportController.CurrentCondition.IsSeihinCode)
            {
                caption = "製品コード";
            }
            else
            {
                caption = string.Empty;
            }
            // Key3Cell is the cell created last in the header ColKotei column. Its caption is
            // empty until this method fills it in.
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["Key3Cell"].CellStyle.FixText = caption;
        }

        /// <summary>
        /// フッターの見出しを設定する
        /// </summary>
        private void SetFootCaption()
        {
            string caption = "期 間  合 計";
            // With Key1 set to Nashi there are no group subtotals, so the footer shrinks to one
            // row and Key1Caption shows the period total caption. SetFooterRow then writes the
            // total into the Key1 cells.
            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Nashi)
            {
                PelrinixInquiryTable.ViewMain.FootTextHeight = 1F;
                PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Key1Caption"].CellStyle.FixText = caption;
                return;
            }

            // Otherwise the footer has two rows. Row 0 gets the Key1 category name followed by 計,
            // and row 1 keeps the KikanCaption text set in InitializeView.
            PelrinixInquiryTable.ViewMain.FootTextHeight = 2F;
            PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].Cells["Key1Caption"].CellStyle.FixText = KomokuEdit.EditBunruiId(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, true) + "計";
        }
        #endregion

        #region ビュー初期化
        /// <summary>
        /// ビューの初期化
        /// </summary>
        protected override void InitializeView()
        {
            // Builds the full set of header, body and footer columns. The fixed ColKotei cells are
            // placed side by side at running x offsets taken from the saved item widths. Any width
            // left at 0 means no matching item was found, or that the option controlling it is
            // off.
            base.InitializeView();

            // Each width starts at 0 and stays 0 when no KomokuColumnList item of that name
            // exists. The summed and offset positions below then simply skip that part.
            float nyukabiWidth = 0F;
            float seihinLotNoWidth = 0F;
            float seihinLotYukoKigenWidth = 0F;
            float sokoSeihinWidth = 0F;
            float nyukasuWidth = 0F;
            float haraidashibiWidth = 0F;
            float key3MeiWidth = 0F;

            //固定欄に含める項目の幅を取得する
            if (IsSeihinKey2)
            {
                // Only in Seihin mode do the fixed cells get real widths. In the other mode only
                // Key3Cell, taken from the SeihinKey item, is sized, and SetColWidths removes the
                // other fixed cells later.
                this.ReportController.KomokuColumnList.ForEach(delegate(KomokuItem item)
                {
                    switch (item.Name)
                    {
                        case "Nyukabi":
                            nyukabiWidth = item.ColumnWidth;
                            break;
                        case "SeihinLotNo":
                            // Lot widths are read only when LotOption is not Off, and the
                            // warehouse width only when ZaikoKanri is not Off.
                            if (this.ReportController.SysInfo.LotOption != OnOffType.Off)
                            {
                                seihinLotNoWidth = item.ColumnWidth;
                            }
                            break;
                        case "SeihinLotYukoKigen":
                            if (this.ReportController.SysInfo.LotOption != OnOffType.Off)
                            {
                                seihinLotYukoKigenWidth = item.ColumnWidth;
                            }
                            break;
                        case "NyukaSokoCode":
                            if (this.ReportController.SysInfo.ZaikoKanri != RevOnOffType.Off)
                            {
                                sokoSeihinWidth = item.ColumnWidth;
                            }
                            break;
                        case "Nyukasu":
                            nyukasuWidth = item.ColumnWidth;
                            break;
                        case "Haraidashibi":
                            haraidashibiWidth = item.ColumnWidth;
                            break;
                        case "ShizaiKey":
                            key3MeiWidth = item.ColumnWidth;
                            break;
                    }
                });
            }
            else
            {
                // In this mode the Key3 width comes from the SeihinKey item, not from ShizaiKey.
                this.ReportController.KomokuColumnList.ForEach(delegate(KomokuItem item)
                {
                    if (item.Name == "SeihinKey")
                    {
                        key3MeiWidth = item.ColumnWidth;
                    }
                });
            }

            // These flags decide which optional cells and columns are created at all. Later
            // lookups by name, such as in ClearColumn and AdjustKoteiColumn, use the same tests so
            // they never ask for a column that was not built.
            bool isLot = this.ReportController.SysInfo.LotOption == OnOffType.On;
            bool isZaiko = this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On;

            //接頭行のセル作成
            TormetoColumn headColumn;
            TormetoCell headCell;
            // Running x offset inside ColKotei. Example: Nyukabi 80, lot number 100, lot expiry
            // 80, warehouse 60, Nyukasu 60 and Haraidashibi 80 give Key3Cell an x of 460.
            float headLocation = 0F;

            // ColKotei is one column holding several cells. Each cell has its own TextLocation and
            // TextWidth, all on row 0.
            headColumn = new TormetoColumn("ColKotei");
            headCell = CreateCellFixText("NyukabiKoteiCell", "入荷日");
            headCell.TextWidth = nyukabiWidth;
            headCell.TextLocation = new PointF(0F, 0F);
            headColumn.Cells.Add(headCell);
            headLocation += nyukabiWidth;

            if (isLot)
            {
                headCell = CreateCellFixText("SeihinLotNoKoteiCell", "製品ロットNo");
                headCell.TextWidth = seihinLotNoWidth;
                headCell.TextLocation = new PointF(headLocation, 0F);
                headColumn.Cells.Add(headCell);
                headLocation += seihinLotNoWidth;

                headCell = CreateCellFixText("SeihinLotYukoKigenKoteiCell", "製品ロット期限");
                headCell.TextWidth = seihinLotYukoKigenWidth;
                headCell.TextLocation = new PointF(headLocation, 0F);
                headColumn.Cells.Add(headCell);
                headLocation += seihinLotYukoKigenWidth;
            }

            if (isZaiko)
            {
                headCell = CreateCellFixText("NyukaSokoCodeKoteiCell", "倉庫(製品)");
                headCell.TextWidth = sokoSeihinWidth;
                headCell.TextLocation = new PointF(headLocation, 0F);
                headColumn.Cells.Add(headCell);
                headLocation += sokoSeihinWidth;
            }

            headCell = CreateCellFixText("NyukasuKoteiCell", "入荷数");
            headCell.TextWidth = nyukasuWidth;
            headCell.TextLocation = new PointF(headLocation, 0F);
            headColumn.Cells.Add(headCell);
            headLocation += nyukasuWidth;

            headCell = CreateCellFixText("HaraidashibiKoteiCell", "払出日");
            headCell.TextWidth = haraidashibiWidth;
            headCell.TextLocation = new PointF(headLocation, 0F);
            headColumn.Cells.Add(headCell);
            headLocation += haraidashibiWidth;

            // The caption is left empty here and filled in by SetHeaderCaption. This cell must be
            // added last, because ViewMain_ColumnUserResized resizes the last cell of ColKotei.
            headCell = CreateCellFixText("Key3Cell", string.Empty);
            headCell.TextWidth = key3MeiWidth;
            headCell.TextLocation = new PointF(headLocation, 0F);
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // The ordinary columns follow in a fixed order. SortViewColumns later moves Irisu and
            // the material lot columns by name, relative to DenpyoNo or Haraidashibi.
            headColumn = new TormetoColumn("ColNyukabi");
            headCell = CreateCellFixText("NyukabiCell", "入荷日");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            headColumn = new TormetoColumn("ColDenpyoNo");
            headCell = CreateCellFixText("DenpyoNoCell", "伝票No");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // The four lot columns exist only when the lot option is On. Every later use of them
            // checks the same option first.
            if (isLot)
            {
                headColumn = new TormetoColumn("ColSizaiLotNo");
                headCell = CreateCellFixText("SizaiLotNoCell", "資材ロットNo");
                headColumn.Cells.Add(headCell);
                PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

                headColumn = new TormetoColumn("ColSizaiLotYukoKigen");
                headCell = CreateCellFixText("SizaiLotYukoKigenCell", "資材ロット期限");
                headColumn.Cells.Add(headCell);
                PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

                headColumn = new TormetoColumn("ColSeihinLotNo");
                headCell = CreateCellFixText("SeihinLotNoCell", "製品ロットNo");
                headColumn.Cells.Add(headCell);
                PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

                headColumn = new TormetoColumn("ColSeihinLotYukoKigen");
                headCell = CreateCellFixText("SeihinLotYukoKigenCell", "製品ロット期限");
                headColumn.Cells.Add(headCell);
                PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);
            }

            headColumn = new TormetoColumn("ColIrisu");
            // The Irisu caption comes from system settings rather than a fixed string.
            headCell = CreateCellFixText("IrisuCell", this.ReportController.SysInfo.IrisuMei);
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            // Warehouse columns are built only when ZaikoKanri is On. The fixed warehouse cell
            // above follows the same rule.
            if (isZaiko)
            {
                headColumn = new TormetoColumn("ColNyukaSokoCode");
                headCell = CreateCellFixText("NyukaSokoCodeCell", "倉庫(製品)");
                headColumn.Cells.Add(headCell);
                PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);
            }

            headColumn = new TormetoColumn("ColNyukasu");
            headCell = CreateCellFixText("NyukasuCell", "入荷数");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            headColumn = new TormetoColumn("ColHaraidashibi");
            headCell = CreateCellFixText("HaraidashibiCell", "払出日");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            if (isZaiko)
            {
                headColumn = new TormetoColumn("ColSyukaSokoCode");
                headCell = CreateCellFixText("SyukaSokoCodeCell", "倉庫(資材)");
                headColumn.Cells.Add(headCell);
                PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);
            }

            headColumn = new TormetoColumn("ColHaraidashisu");
            headCell = CreateCellFixText("HaraidashisuCell", "払出数 A");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            headColumn = new TormetoColumn("ColTani");
            headCell = CreateCellFixText("TaniCell", this.ReportController.SysInfo.TaniMei);
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            headColumn = new TormetoColumn("ColGenTanka");
            headCell = CreateCellFixText("GenTankaCell", "原単価 B");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

            headColumn = new TormetoColumn("ColKingaku");
            headCell = CreateCellFixText("KingakuCell", "金額 A×B");
            headColumn.Cells.Add(headCell);
            PelrinixInquiryTable.ViewMain.HeadColumns.Add(headColumn);

			// Applied after all header columns are added, so every one of them gets the base
			// form's user resize settings.
			SetUserResize(PelrinixInquiryTable.ViewMain.HeadColumns);

            //明細行のセル作成
            TormetoColumn bodyColumn;
            TormetoCell bodyCell;
            // Running x offset for the body fixed cells, advanced in the same order as
            // headLocation above.
            float bodyLocation = 0F;

            bodyColumn = new TormetoColumn("ColKotei");
            bodyCell = CreateCellText("Key2MeiCell_KOTEI");
            bodyCell.TextLocation = new PointF(0F, 0F);
            // This cell starts at x 0 and spans the whole fixed area, overlapping the other fixed
            // cells. DemandCellData gives it text only on heading rows. With the widths in the
            // example above plus a Key3 width of 120, its width is 580.
            bodyCell.TextWidth = nyukabiWidth + seihinLotNoWidth + seihinLotYukoKigenWidth + sokoSeihinWidth + nyukasuWidth + haraidashibiWidth + key3MeiWidth;
            bodyColumn.Cells.Add(bodyCell);

            // Dates and numbers are right-aligned with StringAlignment.Far, while codes and names
            // keep the default or Near alignment.
            bodyCell = CreateCellText("NyukabiKoteiCell", StringAlignment.Far);
            bodyCell.TextLocation = new PointF(0F, 0F);
            bodyCell.TextWidth = nyukabiWidth;
            bodyColumn.Cells.Add(bodyCell);
            bodyLocation += nyukabiWidth;

            if (isLot)
            {
                bodyCell = CreateCellText("SeihinLotNoKoteiCell", StringAlignment.Near);
                bodyCell.TextWidth = seihinLotNoWidth;
                bodyCell.TextLocation = new PointF(bodyLocation, 0F);
                bodyColumn.Cells.Add(bodyCell);
                bodyLocation += seihinLotNoWidth;

                bodyCell = CreateCellText("SeihinLotYukoKigenKoteiCell", StringAlignment.Far);
                bodyCell.TextWidth = seihinLotYukoKigenWidth;
                bodyCell.TextLocation = new PointF(bodyLocation, 0F);
                bodyColumn.Cells.Add(bodyCell);
                bodyLocation += seihinLotYukoKigenWidth;
            }

            if (isZaiko)
            {
                bodyCell = CreateCellText("NyukaSokoCodeKoteiCell");
                bodyCell.TextLocation = new PointF(bodyLocation, 0F);
                bodyCell.TextWidth = sokoSeihinWidth;
                bodyColumn.Cells.Add(bodyCell);
                bodyLocation += sokoSeihinWidth;
            }

            bodyCell = CreateCellText("NyukasuKoteiCell", StringAlignment.Far);
            // In Seihin mode the position and width given here are replaced by
            // SetKoteiCellTextWidth and AdjustKoteiColumn, which SetColWidths runs. In the other
            // mode SetColWidths removes this cell.
            bodyCell.TextLocation = new PointF(nyukabiWidth, 0F);
            bodyCell.TextWidth = nyukasuWidth + sokoSeihinWidth;
            bodyColumn.Cells.Add(bodyCell);
            bodyLocation += nyukasuWidth;

            bodyCell = CreateCellText("HaraidashibiKoteiCell", StringAlignment.Far);
            bodyCell.TextLocation = new PointF(bodyLocation, 0F);
            bodyCell.TextWidth = haraidashibiWidth;
            bodyColumn.Cells.Add(bodyCell);
            bodyLocation += haraidashibiWidth;

            // Key3Cell is again the last body cell of ColKotei, matching the header. The resize
            // handler relies on this when it adjusts the last body cell.
            bodyCell = CreateCellText("Key3Cell");
            bodyCell.TextLocation = new PointF(bodyLocation, 0F);
            bodyCell.TextWidth = key3MeiWidth;
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            bodyColumn = new TormetoColumn("ColNyukabi");
            bodyCell = CreateCellText("NyukabiCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            bodyColumn = new TormetoColumn("ColDenpyoNo");
            bodyCell = CreateCellText("DenpyoNoCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            if (isLot)
            {
                bodyColumn = new TormetoColumn("ColSizaiLotNo");
                bodyCell = CreateCellText("SizaiLotNoCell");
                bodyColumn.Cells.Add(bodyCell);
                PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

                bodyColumn = new TormetoColumn("ColSizaiLotYukoKigen");
                bodyCell = CreateCellText("SizaiLotYukoKigenCell", StringAlignment.Far);
                bodyColumn.Cells.Add(bodyCell);
                PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

                bodyColumn = new TormetoColumn("ColSeihinLotNo");
                bodyCell = CreateCellText("SeihinLotNoCell");
                bodyColumn.Cells.Add(bodyCell);
                PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

                bodyColumn = new TormetoColumn("ColSeihinLotYukoKigen");
                bodyCell = CreateCellText("SeihinLotYukoKigenCell", StringAlignment.Far);
                bodyColumn.Cells.Add(bodyCell);
                PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);
            }

            bodyColumn = new TormetoColumn("ColIrisu");
            bodyCell = CreateCellNumber("IrisuCell");
            // Marks the Irisu cell's table value type as decimal, unlike the text cells around it.
            bodyCell.TableType = typeof(decimal);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            if (isZaiko)
            {
                bodyColumn = new TormetoColumn("ColNyukaSokoCode");
                bodyCell = CreateCellText("NyukaSokoCodeCell");
                bodyColumn.Cells.Add(bodyCell);
                PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);
            }

            bodyColumn = new TormetoColumn("ColNyukasu");
            bodyCell = CreateCellText("NyukasuCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            bodyColumn = new TormetoColumn("ColHaraidashibi");
            bodyCell = CreateCellText("HaraidashibiCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            if (isZaiko)
            {
                bodyColumn = new TormetoColumn("ColSyukaSokoCode");
                bodyCell = CreateCellText("SyukaSokoCodeCell");
                bodyColumn.Cells.Add(bodyCell);
                PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);
            }

            bodyColumn = new TormetoColumn("ColHaraidashisu");
            bodyCell = CreateCellText("HaraidashisuCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            bodyColumn = new TormetoColumn("ColTani");
            bodyCell = CreateCellText("TaniCell");
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            bodyColumn = new TormetoColumn("ColGenTanka");
            bodyCell = CreateCellText("GenTankaCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

            bodyColumn = new TormetoColumn("ColKingaku");
            bodyCell = CreateCellText("KingakuCell", StringAlignment.Far);
            bodyColumn.Cells.Add(bodyCell);
            PelrinixInquiryTable.ViewMain.BodyColumns.Add(bodyColumn);

			// The body columns get the same resize settings as the header columns.
			SetUserResize(PelrinixInquiryTable.ViewMain.BodyColumns);

			//フッター用
            TormetoColumn footColumn;

            footColumn = new TormetoColumn("ColKotei");
            // The footer ColKotei has its own caption cells rather than the fixed item cells, so
            // SetKoteiCellTextWidth and AdjustKoteiColumn never touch it.
            footColumn.Style = new TormetoColumnStyle(DefaultLabelStyle.ReportTitleForeColor, DefaultLabelStyle.ReportTitleBackColor);
            // Key1Caption sits on row 0 and is filled by SetFootCaption. KikanCaption sits on row
            // 1 (y = 1F) and keeps its period total text.
            TormetoCell footCell = CreateCellFixText("Key1Caption", string.Empty, StringAlignment.Center);
            footCell.TextHeight = 1F;
            footColumn.Cells.Add(footCell);

            footCell = CreateCellFixText("KikanCaption", "期 間  合 計", StringAlignment.Center);
            footCell.TextLocation = new PointF(0F, 1F);
            footCell.TextHeight = 1F;
            footColumn.Cells.Add(footCell);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

            footColumn = new TormetoColumn("ColNyukabi");
            // Each footer column gets a Key1 cell on row 0 and a Kikan cell on row 1. Only the
            // Haraidashisu and Kingaku pairs are ever given values, by SetFooterCellValue.
            AddTextFootCell(footColumn, "Key1Nyukabi", "KikanNyukabi", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

            footColumn = new TormetoColumn("ColDenpyoNo");
            AddTextFootCell(footColumn, "Key1DenpyoNo", "KikanDenpyoNo", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

            if (isLot)
            {
                footColumn = new TormetoColumn("ColSizaiLotNo");
                AddTextFootCell(footColumn, "Key1SizaiLotNo", "KikanSizaiLotNo", StringAlignment.Far);
                PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

                footColumn = new TormetoColumn("ColSizaiLotYukoKigen");
                AddTextFootCell(footColumn, "Key1SizaiLotYukoKigen", "KikanSizaiLotYukoKigen", StringAlignment.Far);
                PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

                footColumn = new TormetoColumn("ColSeihinLotNo");
                AddTextFootCell(footColumn, "Key1SeihinLotNo", "KikanSeihinLotNo", StringAlignment.Far);
                PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

                footColumn = new TormetoColumn("ColSeihinLotYukoKigen");
                AddTextFootCell(footColumn, "Key1SeihinLotYukoKigen", "KikanSeihinLotYukoKigen", StringAlignment.Far);
                PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);
            }

            footColumn = new TormetoColumn("ColIrisu");
            AddTextFootCell(footColumn, "Key1Irisu", "KikanIrisu", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

            if (isZaiko)
            {
                footColumn = new TormetoColumn("ColNyukaSokoCode");
                AddTextFootCell(footColumn, "Key1NyukaSokoCode", "KikanNyukaSokoCode", StringAlignment.Far);
                PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);
            }

            footColumn = new TormetoColumn("ColNyukasu");
            AddTextFootCell(footColumn, "Key1Nyukasu", "KikanNyukasu", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

            footColumn = new TormetoColumn("ColHaraidashibi");
            AddTextFootCell(footColumn, "Key1Haraidashibi", "KikanHaraidashibi", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

            if (isZaiko)
            {
                footColumn = new TormetoColumn("ColSyukaSokoCode");
                AddTextFootCell(footColumn, "Key1SyukaSokoCode", "KikanSyukaSokoCode", StringAlignment.Far);
                PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);
            }

            footColumn = new TormetoColumn("ColHaraidashisu");
            AddTextFootCell(footColumn, "Key1Haraidashisu", "KikanHaraidashisu", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

            footColumn = new TormetoColumn("ColTani");
            // Tani is the only footer pair aligned with Near, matching its left-aligned body cell.
            AddTextFootCell(footColumn, "Key1Tani", "KikanTani", StringAlignment.Near);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

            footColumn = new TormetoColumn("ColGenTanka");
            AddTextFootCell(footColumn, "Key1GenTanka", "KikanGenTanka", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

            footColumn = new TormetoColumn("ColKingaku");
            AddTextFootCell(footColumn, "Key1Kingaku", "KikanKingaku", StringAlignment.Far);
            PelrinixInquiryTable.ViewMain.FootColumns.Add(footColumn);

            // Called last so the footer columns get the same resize settings as the header and
            // body.
            SetUserResize(PelrinixInquiryTable.ViewMain.FootColumns);
        }

        /// <summary>
        /// フッター用のセルを追加する(1行目：集計キーの計、2行目：期間合計)
        /// </summary>
        /// <param name="column">TormetoColumn：欄</param>
        /// <param name="cell1Name">string：1行目のセルの名称</param>
        /// <param name="cell2Name">string：2行目のセルの名称</param>
        /// <param name="alignment">StringAlignment：文字の配置</param>
        private void AddTextFootCell(TormetoColumn column, string cell1Name, string cell2Name, StringAlignment alignment)
        {
            // Builds the two stacked cells of one footer column, both one text row high. The row 1
            // cell is offset to y = 1F and given a gray top border, which draws the line between
            // the subtotal row and the period total row.
            TormetoCell footCell;

            //1行目
            footCell = new TormetoCell(cell1Name, CellType.Text);
            footCell.CellStyle.Alignment = alignment;
            footCell.CellStyle.LineAlignment = StringAlignment.Center;
            footCell.TextHeight = 1f;
            column.Cells.Add(footCell);

            //2行目
            footCell = new TormetoCell(cell2Name, CellType.Text);
            footCell.CellStyle.Alignment = alignment;
            footCell.CellStyle.LineAlignment = StringAlignment.Center;
            footCell.CellStyle.BorderSide = CellBorderSide.Top;
            footCell.CellStyle.BorderColor = SystemColors.GrayText;
            footCell.CellStyle.Border = BorderStyle.FixedSingle;
            footCell.TextLocation = new PointF(0, 1F);
            footCell.TextHeight = 1f;
            column.Cells.Add(footCell);
        }

        /// <summary>
        /// カラムのユーザーサイズ変更終了後に発生するイベントです。
        /// </summary>
        /// <param name="sender">このイベントを発生させた ContainerControl</param>
        /// <param name="e">ColumnUserResizedEventArgs</param>
		protected override void ViewMain_ColumnUserResized(object sender, ColumnUserResizedEventArgs e)
		{
			//基底クラスのイベント
            base.ViewMain_ColumnUserResized(sender, e);

			// The base handler has already run with the original delta. The code below only keeps
			// the inner ColKotei cells consistent with it.
			TormetoView view = PelrinixInquiryTable.ViewMain;
            
			//固定欄のヘッダーの幅を調整した場合
			if (e.ResizedTarget == ResizedTarget.Header && e.TargetName == "ColKotei")
			{
				// Only a header drag on ColKotei is handled here. The whole change in width goes
				// to the last cell, Key3Cell, so the item cells to its left keep their widths.
				TormetoColumn column = view.HeadColumns[e.TargetName];

				TormetoCell cell = column.Cells[column.Cells.Count - 1];
                
				//調整幅の補正
				if ((cell.TextWidth + e.IncreasedWidth) < MinColumnWidth)
				{
					// Limits a shrink so the cell never goes below MinColumnWidth. Example: Key3
					// at 120 with a minimum of 20 and a drag of -150 gives 120 - 150 < 20, so the
					// delta becomes -100 and the cell ends at 20.
					e.IncreasedWidth = (-1F * (cell.TextWidth - MinColumnWidth));
				}

                // The limited delta was written back into e, so the body adjustments below use the
                // same amount as the header.
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                //明細行の最後のセルと見出しのセルも調整する
                column = view.BodyColumns[e.TargetName];
                // The last body cell is Key3Cell, because cells are restored at index + 1 after
                // Key2MeiCell_KOTEI. Growing it keeps body and header aligned.
                cell = column.Cells[column.Cells.Count - 1];
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

                cell = column.Cells["Key2MeiCell_KOTEI"];
                // The heading row's cell spans the whole fixed area, so it grows by the same delta
                // to keep covering ColKotei.
                cell.TextWidth = cell.TextWidth + e.IncreasedWidth;

				//一括拡張
			}
			else if (e.ResizedTarget == ResizedTarget.Full)
			{
                //ヘッダー行 
                AdjustColumnResize(view.HeadColumns["ColKotei"], e);

                //明細行
				TormetoColumn column = view.BodyColumns["ColKotei"];
				// In a full resize, Key2MeiCell_KOTEI is widened here by the delta. The cells of
				// the header, body and footer ColKotei are handed to the base helpers
				// AdjustColumnResize and AdjustColumnResizeForFoot.
				TormetoCell cell = column.Cells["Key2MeiCell_KOTEI"];
				cell.TextWidth = cell.TextWidth + e.IncreasedWidth;
				AdjustColumnResize(column, e);

                //フッター行
                AdjustColumnResizeForFoot(view.FootColumns["ColKotei"], e);
			}
		}
        #endregion

        #region フッター・ツリービュー
        /// <summary>
        /// フッター行の値を設定する
        /// </summary>
        /// <param name="beS2500List">List<BES2500>：集計結果</param>
        private void SetFooterRow(List<BES2500> beS2500List)
        {
            // Find returns null when AllResult has no 合計 row. SetFooterCellValue then clears the
            // Key1 cells instead of showing numbers.
            BES2500 total = beS2500List.Find(be => be.DataKubun == DataKubunType.合計);

            if (this.ReportController.CurrentCondition.Key1 == KomokuID.Nashi)
            {
                // Any gyoType other than 1 writes into the Key1 cells. With the one-row footer of
                // the Nashi case, the period total therefore appears on the only visible row.
                SetFooterCellValue(total, 2);
                return;
            }

            // The subtotal row is the 中計 entry whose Key1Code equals the Tag of the selected tree
            // node. A node must be selected here, because Tag is read without a null check.
            BES2500 key1Total = beS2500List.Find(be => be.DataKubun == DataKubunType.中計 && be.Key1Code == (string)TreeViewSelectedNode.Tag);
            // Row 0 gets the selected group's subtotal and row 1 (the Kikan cells) gets the period
            // total.
            SetFooterCellValue(key1Total, 0);
            SetFooterCellValue(total, 1);
        }

        /// <summary>
        /// フッターのセルに値を設定する
        /// </summary>
        /// <param name="entity">BES2500：表示する計の行</param>
        /// <param name="gyoType">short：1 の場合は期間合計の行</param>
        private void SetFooterCellValue(BES2500 entity, short gyoType)
        {
            // With no entity, the Key1 Haraidashisu and Kingaku cells are set to null, which
            // blanks that footer row.
            if (entity == null)
            {
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1Haraidashisu", null);
                PelrinixInquiryTable.ViewMain.SetFootCellValue("Key1Kingaku", null);
                return;
            }

            string haraidashisuCellName;
            string kingakuCellName;
            // gyoType 1 picks the Kikan cells on row 1. The values 0 and 2 used by SetFooterRow
            // both pick the Key1 cells.
            if (gyoType == 1)
            {
                haraidashisuCellName = "KikanHaraidashisu";
                kingakuCellName = "KikanKingaku";
            }
            else
            {
                haraidashisuCellName = "Key1Haraidashisu";
                kingakuCellName = "Key1Kingaku";
            }

            // The quantity uses the entity's own digit count SuryoKetaShizai, while the amount is
            // formatted with Digit.Zero.
            string haraidashisu = ClTool.GetDisplayString(entity.Haraidashisu, entity.SuryoKetaShizai, NumericEditType.Suryo, false, false);
            string kingaku = ClTool.GetDisplayString(entity.Kingaku, Digit.Zero, NumericEditType.Kingaku, false, false);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(haraidashisuCellName, haraidashisu);
            PelrinixInquiryTable.ViewMain.SetFootCellValue(kingakuCellName, kingaku);
        }

        /// <summary>
        /// ツリービューのノードを作成する
        /// </summary>
        private void CreateTreeViewNodes()
        {
            // With a Key1 grouping, one tree node is added per distinct Key1Code, taken from every
            // result row except 合計 rows. Node key and Tag are both the code, which later lookups
            // such as SetFooterRow use.
            if (this.ReportController.CurrentCondition.Key1 != KomokuID.Nashi)
            {
                string caption = string.Empty;
                foreach (IGrouping<string, BES2500> group in this.ViewDocument.AllResult
                    .Where(be => be.DataKubun != DataKubunType.合計)
                    .GroupBy(be => be.Key1Code))
                {
                    // Nodes that already exist are skipped, so running this again over the same
                    // results adds no duplicates.
                    if (!PelrinixInquiryTable.TreeView.Nodes.ContainsKeyOnBinary(group.Key))
                    {
                        BES2500 first = group.First();
                        // The caption is built from the group key and the Key1Mei1 of the group's
                        // first row.
                        caption = KomokuEdit.EditCode(this.ReportController.CurrentCondition.Key1, this.ReportController.SysInfo, group.Key, first.Key1Mei1, null);
                        PelrinixInquiryTable.TreeView.Nodes.Add(group.Key, caption).Tag = group.Key;
                    }
                }

                // The first node is selected only when nothing is selected yet, so a selection the
                // user made earlier stays.
                if (0 < PelrinixInquiryTable.TreeView.Nodes.Count && PelrinixInquiryTable.TreeView.SelectedNode == null)
                {
                    TreeViewSelectedNode = PelrinixInquiryTable.TreeView.Nodes[0];
                }
            }
            else
            {
                // Without Key1 there is no tree to pick from, so every display row is fetched at
                // once by passing null, and the grid's row count is set from it.
                this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(null);
                if (0 < this.ViewDocument.DisplayEntity.Count)
                {
                    PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
                }
            }

            // Focus is moved into the inquiry table whether or not nodes were made.
            PelrinixInquiryTable.FocusFirst();
        }
        #endregion

        #region 列幅設定
        /// <summary>
        /// 各項目の表示幅の設定し、画面の欄、セルの表示サイズを設定する
        /// </summary>
        protected override void SetColWidths()
        {
            // Sum of the widths of the fixed cells in use. At the end it becomes the width of
            // ColKotei in all three sections and of Key2MeiCell_KOTEI.
            float koteiWidth = 0F;

            if (IsSeihinKey2)
            {
                //取り外していた固定欄のセルを戻す
                if (m_HeadCells.Count > 0)
                {
                    // Puts back the cells that the other mode removed. They are stored in removal
                    // order (Nyukabi, lot number, lot expiry, warehouse, Nyukasu, Haraidashibi),
                    // which matches header indexes 0 to 5 in front of Key3Cell.
                    for (int index = 0; index < m_HeadCells.Count; index++)
                    {
                        // A NyukaSokoCodeKoteiCell entry is put back only when ZaikoKanri is not
                        // Off.
                        if (m_HeadCells[index].Name != "NyukaSokoCodeKoteiCell" || this.ReportController.SysInfo.ZaikoKanri != RevOnOffType.Off)
                        {
                            PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells.Insert(index, m_HeadCells[index]);
                            // Body indexes are shifted by one because Key2MeiCell_KOTEI sits at
                            // body index 0 and must stay first.
                            PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].Cells.Insert(index + 1, m_BodyCells[index]);
                        }
                    }
                    // Emptying both lists marks the cells as restored. The other mode uses the
                    // same empty check to know it has to remove them again.
                    m_HeadCells.Clear();
                    m_BodyCells.Clear();
                }

                // Applies each saved item width. SeihinKey is ignored in this mode. TreeView sets
                // the splitter position and shows the tree only when Key1 is not Nashi. Fixed
                // items add to koteiWidth and size both their head and body cells.
                this.ReportController.KomokuColumnList.ForEach(delegate(KomokuItem item)
                {
                    switch (item.Name)
                    {
                        case "SeihinKey":
                            break;
                        case "TreeView":
                            this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                            this.PelrinixInquiryTable.TreeViewVisible = this.ReportController.CurrentCondition.Key1 != KomokuID.Nashi;
                            break;
                        case "Nyukabi":
                            koteiWidth += item.ColumnWidth;
                            SetKoteiCellTextWidth("NyukabiKoteiCell", item.ColumnWidth);
                            break;
                        case "SeihinLotNo":
                            if (this.ReportController.SysInfo.LotOption != OnOffType.Off)
                            {
                                koteiWidth += item.ColumnWidth;
                                SetKoteiCellTextWidth("SeihinLotNoKoteiCell", item.ColumnWidth);
                            }
                            break;
                        case "SeihinLotYukoKigen":
                            if (this.ReportController.SysInfo.LotOption != OnOffType.Off)
                            {
                                koteiWidth += item.ColumnWidth;
                                SetKoteiCellTextWidth("SeihinLotYukoKigenKoteiCell", item.ColumnWidth);
                            }
                            break;
                        case "NyukaSokoCode":
                            if (this.ReportController.SysInfo.ZaikoKanri != RevOnOffType.Off)
                            {
                                koteiWidth += item.ColumnWidth;
                                SetKoteiCellTextWidth("NyukaSokoCodeKoteiCell", item.ColumnWidth);
                            }
                            break;
                        case "Nyukasu":
                            koteiWidth += item.ColumnWidth;
                            SetKoteiCellTextWidth("NyukasuKoteiCell", item.ColumnWidth);
                            break;
                        case "Haraidashibi":
                            koteiWidth += item.ColumnWidth;
                            SetKoteiCellTextWidth("HaraidashibiKoteiCell", item.ColumnWidth);
                            break;
                        case "ShizaiKey":
                            koteiWidth += item.ColumnWidth;
                            SetKoteiCellTextWidth("Key3Cell", item.ColumnWidth);
                            break;
                        default:
                            // An ordinary column gets the saved width only if the column exists
                            // and the width is above 0. Otherwise it keeps its current width. Body
                            // and footer are assumed to have a column with the same name as the
                            // header.
                            if ((this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null) && (item.ColumnWidth > 0))
                            {
                                this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                            }
                            break;
                    }
                });

                // Widths have changed, so the x positions of the fixed cells are rebuilt from
                // them.
                AdjustKoteiColumn();
            }
            else
            {
                //資材で集計する場合は固定欄から製品の項目を取り外す
                if (m_HeadCells.Count == 0)
                {
                    // Removal happens only when nothing is stored yet. Running this mode twice
                    // therefore does not look up cells that are already gone.
                    TormetoColumn headColumn = PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"];
                    TormetoColumn bodyColumn = PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"];

                    RemoveKoteiCell(headColumn, bodyColumn, "NyukabiKoteiCell");

                    // The cells removed depend on the same On tests that InitializeView used to
                    // create them. A cell that was never created is never looked up.
                    if (this.ReportController.SysInfo.LotOption == OnOffType.On)
                    {
                        RemoveKoteiCell(headColumn, bodyColumn, "SeihinLotNoKoteiCell");
                        RemoveKoteiCell(headColumn, bodyColumn, "SeihinLotYukoKigenKoteiCell");
                    }

                    if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                    {
                        RemoveKoteiCell(headColumn, bodyColumn, "NyukaSokoCodeKoteiCell");
                    }

                    RemoveKoteiCell(headColumn, bodyColumn, "NyukasuKoteiCell");
                    RemoveKoteiCell(headColumn, bodyColumn, "HaraidashibiKoteiCell");
                }

                // Same width pass for this mode, except that ShizaiKey is ignored and the
                // SeihinKey item sizes Key3Cell, the only fixed header cell left.
                this.ReportController.KomokuColumnList.ForEach(delegate(KomokuItem item)
                {
                    switch (item.Name)
                    {
                        case "ShizaiKey":
                            break;
                        case "TreeView":
                            this.PelrinixInquiryTable.SplitterDistance = (int)item.ColumnWidth;
                            this.PelrinixInquiryTable.TreeViewVisible = this.ReportController.CurrentCondition.Key1 != KomokuID.Nashi;
                            break;
                        case "SeihinKey":
                            koteiWidth += item.ColumnWidth;
                            SetKoteiCellTextWidth("Key3Cell", item.ColumnWidth);
                            break;
                        default:
                            if ((this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null) && (item.ColumnWidth > 0))
                            {
                                this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.BodyColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                                this.PelrinixInquiryTable.ViewMain.FootColumns[item.ColumnName].TextWidth = item.ColumnWidth;
                            }
                            break;
                    }
                });

                AdjustKoteiColumn();
            }

            // Example in Seihin mode: 80 + 100 + 80 + 60 + 60 + 80 + 120 gives a koteiWidth of 580
            // for ColKotei and for its heading cell.
            this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.FootColumns["ColKotei"].TextWidth = koteiWidth;
            this.PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].Cells["Key2MeiCell_KOTEI"].TextWidth = koteiWidth;

            //表示しない欄の幅を０にする
            BES2500Condition condition = this.ReportController.CurrentCondition;
            // Columns are hidden by zero width rather than removed, so the column set stays stable
            // for lookups by name, for SortViewColumns and for DemandCellData. The lot columns are
            // cleared only when they exist.
            bool isLot = condition.SysInfo.LotOption == OnOffType.On;
            if (IsSeihinKey2)
            {
                if (!condition.IsDenpyoNoSeihin)
                {
                    ClearColumn("ColDenpyoNo");
                }
                if (!condition.IsIrisuSeihin)
                {
                    ClearColumn("ColIrisu");
                }
                if (!condition.IsTaniSeihin)
                {
                    ClearColumn("ColTani");
                }
                if (!condition.IsTankaKingakuSeihin)
                {
                    ClearColumn("ColGenTanka");
                    ClearColumn("ColKingaku");
                }
                if (isLot && !condition.IsShizaiLotNoSeihin)
                {
                    ClearColumn("ColSizaiLotNo");
                }
                if (isLot && !condition.IsShizaiLotYukoKigenSeihin)
                {
                    ClearColumn("ColSizaiLotYukoKigen");
                }

                // In Seihin mode these values are shown inside ColKotei, so their ordinary columns
                // are hidden regardless of the item flags.
                ClearColumn("ColNyukabi");
                if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On)
                {
                    ClearColumn("ColNyukaSokoCode");
                }
                ClearColumn("ColNyukasu");
                ClearColumn("ColHaraidashibi");
                if (this.ReportController.SysInfo.LotOption == OnOffType.On)
                {
                    ClearColumn("ColSeihinLotNo");
                    ClearColumn("ColSeihinLotYukoKigen");
                }
            }
            else
            {
                // In the other mode each ordinary column is hidden when its item flag is off. The
                // Shizai variants of the flags are used for the columns that have both.
                if (!condition.IsIrisuShizai)
                {
                    ClearColumn("ColIrisu");
                }
                if (!condition.IsNyukabi)
                {
                    ClearColumn("ColNyukabi");
                }
                if (!condition.IsTaniShizai)
                {
                    ClearColumn("ColTani");
                }
                if (!condition.IsDenpyoNoShizai)
                {
                    ClearColumn("ColDenpyoNo");
                }
                if (!condition.IsTankaKingakuShizai)
                {
                    ClearColumn("ColGenTanka");
                    ClearColumn("ColKingaku");
                }
                if (!condition.IsNyukasu)
                {
                    ClearColumn("ColNyukasu");
                }
                if (isLot && !condition.IsSeihinLotNoShizai)
                {
                    ClearColumn("ColSeihinLotNo");
                }
                if (isLot && !condition.IsSeihinLotYukoKigenShizai)
                {
                    ClearColumn("ColSeihinLotYukoKigen");
                }
            }

            // Redraws once after all widths and hidden columns are set.
            PelrinixInquiryTable.ViewMain.UpdateView();
        }

        /// <summary>
        /// 固定欄からセルを取り外して保存する
        /// </summary>
        /// <param name="headColumn">TormetoColumn：ヘッダーの固定欄</param>
        /// <param name="bodyColumn">TormetoColumn：明細の固定欄</param>
        /// <param name="cellName">string：セルの名称</param>
        private void RemoveKoteiCell(TormetoColumn headColumn, TormetoColumn bodyColumn, string cellName)
        {
            // The head cell and body cell go to the same index of the two lists. SetColWidths
            // relies on this to put pairs back together.
            TormetoCell headCell = headColumn.Cells[cellName];
            TormetoCell bodyCell = bodyColumn.Cells[cellName];

            m_HeadCells.Add(headCell);
            headColumn.Cells.Remove(headCell);

            m_BodyCells.Add(bodyCell);
            bodyColumn.Cells.Remove(bodyCell);
        }

        /// <summary>
        /// 固定欄のセルの位置を調整する
        /// </summary>
        private void AdjustKoteiColumn()
        {
            // Lays out the fixed cells left to right, each at the sum of the widths before it. Lot
            // and warehouse widths stay 0 when those options are off. Example: Nyukabi 80 with lot
            // off and a warehouse of 60 puts Nyukasu at 140.
            if (IsSeihinKey2)
            {
                bool isLot = this.ReportController.SysInfo.LotOption == OnOffType.On;
                bool isZaiko = this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.On;

                //ヘッダー部
                TormetoColumn headColumn = PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"];
                TormetoCell nyukabiCell = headColumn.Cells["NyukabiKoteiCell"];
                TormetoCell nyukasuCell = headColumn.Cells["NyukasuKoteiCell"];
                TormetoCell haraidashibiCell = headColumn.Cells["HaraidashibiKoteiCell"];
                TormetoCell key3Cell = headColumn.Cells["Key3Cell"];

                // Nyukabi is always the leftmost fixed cell.
                nyukabiCell.TextLocation = new PointF(0F, 0F);

                float lotNoWidth = 0F;
                float lotKigenWidth = 0F;
                if (isLot)
                {
                    lotNoWidth = headColumn.Cells["SeihinLotNoKoteiCell"].TextWidth;
                    headColumn.Cells["SeihinLotNoKoteiCell"].TextLocation = new PointF(nyukabiCell.TextWidth, 0F);
                    lotKigenWidth = headColumn.Cells["SeihinLotYukoKigenKoteiCell"].TextWidth;
                    headColumn.Cells["SeihinLotYukoKigenKoteiCell"].TextLocation = new PointF(nyukabiCell.TextWidth + lotNoWidth, 0F);
                }

                float sokoWidth = 0F;
                if (isZaiko)
                {
                    sokoWidth = headColumn.Cells["NyukaSokoCodeKoteiCell"].TextWidth;
                    headColumn.Cells["NyukaSokoCodeKoteiCell"].TextLocation = new PointF(nyukabiCell.TextWidth + lotNoWidth + lotKigenWidth, 0F);
                }

                // Nyukasu, Haraidashibi and Key3 follow in that order, each shifted by the total
                // width of the cells before it.
                nyukasuCell.TextLocation = new PointF(sokoWidth + lotNoWidth + lotKigenWidth + nyukabiCell.TextWidth, 0F);
                haraidashibiCell.TextLocation = new PointF(sokoWidth + lotNoWidth + lotKigenWidth + nyukabiCell.TextWidth + nyukasuCell.TextWidth, 0F);
                key3Cell.TextLocation = new PointF(sokoWidth + lotNoWidth + lotKigenWidth + nyukabiCell.TextWidth + nyukasuCell.TextWidth + haraidashibiCell.TextWidth, 0F);

                //明細部
                TormetoColumn bodyColumn = PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"];
                TormetoCell bodyNyukabiCell = bodyColumn.Cells["NyukabiKoteiCell"];
                TormetoCell bodyNyukasuCell = bodyColumn.Cells["NyukasuKoteiCell"];
                TormetoCell bodyHaraidashibiCell = bodyColumn.Cells["HaraidashibiKoteiCell"];
                TormetoCell bodyKey3Cell = bodyColumn.Cells["Key3Cell"];

                bodyNyukabiCell.TextLocation = new PointF(0F, 0F);

                float bodyLotNoWidth = 0F;
                float bodyLotKigenWidth = 0F;
                if (isLot)
                {
                    bodyLotNoWidth = bodyColumn.Cells["SeihinLotNoKoteiCell"].TextWidth;
                    bodyColumn.Cells["SeihinLotNoKoteiCell"].TextLocation = new PointF(bodyNyukabiCell.TextWidth, 0F);
                    bodyLotKigenWidth = bodyColumn.Cells["SeihinLotYukoKigenKoteiCell"].TextWidth;
                    bodyColumn.Cells["SeihinLotYukoKigenKoteiCell"].TextLocation = new PointF(bodyNyukabiCell.TextWidth + bodyLotNoWidth, 0F);
                }

                if (isZaiko)
                {
                    bodyColumn.Cells["NyukaSokoCodeKoteiCell"].TextLocation = new PointF(bodyNyukabiCell.TextWidth + bodyLotNoWidth + bodyLotKigenWidth, 0F);
                }

                // The body cells are placed with the same running sums, so their positions match
                // the header cells above them.
                bodyNyukasuCell.TextLocation = new PointF(sokoWidth + bodyLotNoWidth + bodyLotKigenWidth + bodyNyukabiCell.TextWidth, 0F);
                bodyHaraidashibiCell.TextLocation = new PointF(sokoWidth + bodyLotNoWidth + bodyLotKigenWidth + bodyNyukabiCell.TextWidth + bodyNyukasuCell.TextWidth, 0F);
                bodyKey3Cell.TextLocation = new PointF(sokoWidth + bodyLotNoWidth + bodyLotKigenWidth + bodyNyukabiCell.TextWidth + bodyNyukasuCell.TextWidth + bodyHaraidashibiCell.TextWidth, 0F);
                // The heading cell always starts at the left edge and covers the whole fixed area.
                bodyColumn.Cells["Key2MeiCell_KOTEI"].TextLocation = new PointF(0F, 0F);
                return;
            }

            // In the other mode Key3Cell is the only remaining item cell, so it and the heading
            // cell both start at x 0.
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["Key3Cell"].TextLocation = new PointF(0F, 0F);
            TormetoColumn column = PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"];
            column.Cells["Key3Cell"].TextLocation = new PointF(0F, 0F);
            column.Cells["Key2MeiCell_KOTEI"].TextLocation = new PointF(0F, 0F);
        }

        /// <summary>
        /// 欄の幅を０にする
        /// </summary>
        /// <param name="columnName">string：欄の名称</param>
        private void ClearColumn(string columnName)
        {
            // The column must exist in all three sections. Callers check the lot and warehouse
            // options before clearing those columns.
            PelrinixInquiryTable.ViewMain.HeadColumns[columnName].TextWidth = 0F;
            PelrinixInquiryTable.ViewMain.BodyColumns[columnName].TextWidth = 0F;
            PelrinixInquiryTable.ViewMain.FootColumns[columnName].TextWidth = 0F;
        }

        /// <summary>
        /// 固定欄のセルの幅を設定する
        /// </summary>
        /// <param name="cellName">string：セルの名称</param>
        /// <param name="textWidth">float：幅</param>
        private void SetKoteiCellTextWidth(string cellName, float textWidth)
        {
            // Header and body fixed cells always get the same width. The footer ColKotei has no
            // cells with these names and is sized as a whole.
            PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells[cellName].TextWidth = textWidth;
            PelrinixInquiryTable.ViewMain.BodyColumns["ColKotei"].Cells[cellName].TextWidth = textWidth;
        }

        /// <summary>
		/// 画面の欄の表示幅を各項目に保存する
        /// </summary>
		protected override void PutColWidths()
        {
            // The reverse of SetColWidths: on-screen widths are saved into the items. With no item
            // list there is nothing to save to, so nothing happens.
            if (this.ReportController.KomokuColumnList == null)
            {
                return;
            }

            if (IsSeihinKey2)
            {
                // Fixed item widths are read from the header ColKotei cells. The lot and warehouse
                // widths are saved only when their cells exist.
                this.ReportController.KomokuColumnList.ForEach(delegate(KomokuItem item)
                {
                    switch (item.Name)
                    {
                        case "TreeView":
                            item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                            break;
                        case "Nyukabi":
                            item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["NyukabiKoteiCell"].TextWidth;
                            break;
                        case "SeihinLotNo":
                            if (this.ReportController.SysInfo.LotOption == OnOffType.On)
                            {
                                item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["SeihinLotNoKoteiCell"].TextWidth;
                            }
                            break;
                        case "SeihinLotYukoKigen":
                            if (this.ReportController.SysInfo.LotOption == OnOffType.On)
                            {
                                item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["SeihinLotYukoKigenKoteiCell"].TextWidth;
                            }
                            break;
                        case "NyukaSokoCode":
                            if (this.ReportController.SysInfo.ZaikoKanri != RevOnOffType.Off)
                            {
                                item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["NyukaSokoCodeKoteiCell"].TextWidth;
                            }
                            break;
                        case "Nyukasu":
                            item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["NyukasuKoteiCell"].TextWidth;
                            break;
                        case "Haraidashibi":
                            item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["HaraidashibiKoteiCell"].TextWidth;
                            break;
                        case "ShizaiKey":
                            item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["Key3Cell"].TextWidth;
                            break;
                        default:
                            if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                            {
                                // Zero-width columns are skipped, so a column hidden by
                                // ClearColumn keeps its last saved width and comes back at that
                                // width once it is shown again.
                                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                                {
                                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                                }
                            }
                            break;
                    }
                });
                return;
            }

            // In the other mode, an item that matches a real column saves that column's width,
            // skipping 0, and stops there. Only items without a column fall through to the
            // SeihinKey and TreeView cases.
            this.ReportController.KomokuColumnList.ForEach(delegate(KomokuItem item)
            {
                if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName] != null)
                {
                    if (this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth != 0)
                    {
                        item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns[item.ColumnName].TextWidth;
                    }
                    return;
                }

                if (item.Name == "SeihinKey")
                {
                    // SeihinKey maps to Key3Cell, which in this mode is the only item cell left in
                    // the header ColKotei.
                    item.ColumnWidth = this.PelrinixInquiryTable.ViewMain.HeadColumns["ColKotei"].Cells["Key3Cell"].TextWidth;
                    return;
                }

                if (item.Name == "TreeView")
                {
                    item.ColumnWidth = this.PelrinixInquiryTable.SplitterDistance;
                }
            });
        }
        #endregion

		#region ビューの操作

        /// <summary>
        /// 条件を画面に表示する
        /// </summary>
        public override void ShowCondition()
        {
            // Sets the title, then the form values (captions, dates, column order), then the
            // widths. The widths go last because they depend on the column order and captions
            // already being in place.
            this.TitleString = this.ReportController.CurrentCondition.Title;
            InitializeFormItemValues();
            SetColWidths();
        }

        /// <summary>
        /// 制約エラーを表示する
        /// </summary>
        /// <param name="obj">object：処理結果</param>
        protected override void DisplayConstraintError(object obj)
        {
            // The base handling always runs. Extra business errors are shown only when the result
            // is of this report's entity list type.
            base.DisplayConstraintError(obj);

            BusinessEntityResult<List<BES2500>> result = obj as BusinessEntityResult<List<BES2500>>;
            if (result == null)
            {
                return;
            }

            ShowBusinessError(result);
        }

		#region PerformShow表示が完了した時に呼ばれる
        /// <summary>
        /// 集計完了時の処理
        /// </summary>
        /// <param name="cancel"> bool：</param>
        /// <param name="viewDocument"> IViewDocument：</param>
        protected override void ViewCompleted(bool cancel, IViewDocument viewDocument)
        {
            //ビュードキュメントのチェック
            if (viewDocument != ViewDocument)
            {
                // A completion whose document is not the one this form currently holds is ignored,
                // and the screen is left as it is.
                return;
            }

            ViewDocument view = viewDocument as ViewDocument;
            // The progress bar is hidden on every path from here on, including cancel and empty
            // results.
            this.ProgressBarVisible = false;

            // On cancel the status text is cleared and the grid is left untouched.
            if (view.Canceled)
            {
                this.StatusMessage.Text = string.Empty;
                return;
            }

            this.StatusMessage.Text = string.Empty;

			//0件のチェックを行う
            if (view.AllResult.Count == 0)
            {
                // No result rows at all: the count is cleared, a message is shown and focus goes
                // back to the date range so a new range can be entered.
                this.RecordCount.Text = string.Empty;

                TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);

                this.RangeDate.Focus();
                return;
            }
            // The original cancel flag is passed on, so the helper can still show its own message
            // when no rows are displayed.
            UpdateViewHelper(cancel, view);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="cancel">キャンセルフラグ</param>
        /// <param name="view">ビュードキュメント</param>
        private void UpdateViewHelper(bool cancel,ViewDocument view)
        {
            // Runs only when there are rows to show. The grid becomes tabbable, scrolls to the top
            // and redraws before the footer and the row count are filled in.
            if (view.DisplayEntity.Count > 0)
            {
                this.PelrinixInquiryTable.ViewMain.TabStop = true;
                this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.ScrollTop);
                this.PelrinixInquiryTable.ViewMain.UpdateView();

                SetFooterRow(view.AllResult);
                this.UpdateKensu(view.DisplayEntity);
            }
            else
            {
                // The message is suppressed when cancel is true. MainForm_TreeViewAfterSelect
                // passes true, so selecting a group with no rows shows no dialog.
                if (!cancel)
                {
                    TormetoMessageBox.ShowInformation(this, "対象データがありません。", this.ReportController.Caption);
                }
            }
        }

        /// <summary>
        /// 件数表示の設定
        /// </summary>
        /// <param name="displayEntity">List<BES2500> 表示するエンティティ</param>
        private void UpdateKensu(List<BES2500> displayEntity)
        {
            // Only 明細 rows are counted, so heading and subtotal rows are left out. Example: one
            // heading, three detail rows and one subtotal show 3件.
            if (displayEntity != null)
            {
                this.RecordCount.Text = string.Format("{0}件", displayEntity.Count(entity => entity.DataKubun == DataKubunType.明細));
                StatusBar.Update();
            }
        }
        
		#endregion

        /// <summary>
        /// 集計を行った件数を更新する
        /// </summary>
        protected override void UpdateRowCount()
        {
            // Shows AddedRecordCount, then builds the tree nodes from the results held in the
            // document.
            this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.AddedRecordCount);
            StatusBar.Update();

            CreateTreeViewNodes();
        }

        /// <summary>
        /// 印刷設定ボタンのクリック時の処理
        /// </summary>
        protected override void OnOutputSettings()
        {
            // The condition is cloned first so the item flags can be compared after the dialog.
            BES2500Condition before = this.ReportController.CurrentCondition.Clone();

            //表示幅の保存
            PutColWidths();

            // Widths are saved just before the dialog, so the widths the user dragged are stored
            // in the items that SetColWidths reads back afterwards. If the dialog is not
            // confirmed, nothing else happens.
            if (this.ReportController.ShowItemSelectDialog(this) != DialogResult.OK)
            {
                return;
            }
            //ヘッダー欄の再計算
            SetHeaderCaption();

            //各欄の幅の再描画
            SetColWidths();

            // Captions and widths are updated even without data, but with no results there is
            // nothing to redraw.
            if ((this.ViewDocument == null) || (this.ViewDocument.AllResult.Count == 0))
            {
                return;
            }

            BES2500Condition after = this.ReportController.CurrentCondition;

            if (IsSeihinKey2)
            {
                // Only a change of IsTankaKingakuSeihin also fetches DisplayEntity again and
                // resets the row count. The other flags only change how the existing rows are
                // drawn.
                bool tankaKingakuChanged = before.IsTankaKingakuSeihin != after.IsTankaKingakuSeihin;

                if (before.IsDenpyoNoSeihin != after.IsDenpyoNoSeihin ||
                    before.IsShizaiCode != after.IsShizaiCode ||
                    before.IsIrisuSeihin != after.IsIrisuSeihin ||
                    before.IsTaniSeihin != after.IsTaniSeihin ||
                    tankaKingakuChanged)
                {
                    if (tankaKingakuChanged)
                    {
                        if (this.ReportController.CurrentCondition.Key1 == KomokuID.Nashi)
                        {
                            this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity(null);
                        }
                        else
                        {
                            // With Key1 set, the rows fetched are those of the selected group. Its
                            // Tag is read without a null check, so a node must be selected.
                            this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity((string)TreeViewSelectedNode.Tag);
                        }
                        this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count;
                    }
                    this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.ScrollTop);
                    this.PelrinixInquiryTable.ViewMain.UpdateView();
                    this.PelrinixInquiryTable.ViewMain.Focus();
                    // Redraws from the top, focuses the grid and fills the footer again from the
                    // full results.
                    SetFooterRow(this.ViewDocument.AllResult);
                }
            }
            else if (before.IsIrisuShizai != after.IsIrisuShizai ||
                before.IsTaniShizai != after.IsTaniShizai ||
                before.IsTankaKingakuShizai != after.IsTankaKingakuShizai ||
                before.IsSeihinCode != after.IsSeihinCode ||
                before.IsSeihinMei != after.IsSeihinMei ||
                before.IsNyukabi != after.IsNyukabi ||
                before.IsDenpyoNoShizai != after.IsDenpyoNoShizai ||
                before.IsNyukasu != after.IsNyukasu)
            {
                //明細の再描画
                this.PelrinixInquiryTable.ViewMain.ScrollVertical(false, ScrollChangeType.ScrollTop);
                // In the other mode any change to the listed Shizai or Seihin flags redraws the
                // grid and the footer. DisplayEntity is not fetched again.
                this.PelrinixInquiryTable.ViewMain.UpdateView();
                this.PelrinixInquiryTable.ViewMain.Focus();
                SetFooterRow(this.ViewDocument.AllResult);
            }
        }
        	
		#endregion

		#region 終了メソッド集
        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Runs after the base load has set up the condition. With ZaikoKanri Off, only the
            // first of Hani1, Hani2 and Hani3 that is Soko is reset to Nashi, because of the
            // else-if chain.
            base.OnLoad(e);

            //在庫管理を行わない場合は倉庫の範囲指定を解除する
            if (this.ReportController.SysInfo.ZaikoKanri == RevOnOffType.Off)
            {
                BES2500Condition condition = this.ReportController.CurrentCondition;
                if (condition.Hani1 == KomokuID.Soko)
                {
                    condition.Hani1 = KomokuID.Nashi;
                }
                else if (condition.Hani2 == KomokuID.Soko)
                {
                    condition.Hani2 = KomokuID.Nashi;
                }
                else if (condition.Hani3 == KomokuID.Soko)
                {
                    condition.Hani3 = KomokuID.Nashi;
                }
            }
        }

        /// <summary>
        /// The base restores the widths first. The footer values are then written again from
        /// AllResult, which with a Key1 grouping needs a selected tree node.
        /// </summary>
        protected override void OnRestoreWidth()
        {
            base.OnRestoreWidth();
            //ビュー上の合計行の値も戻す
            SetFooterRow(ViewDocument.AllResult);
        }

        /// <summary>
        /// 集計を行った件数を更新する
        /// </summary>
        private void UpdateKensu()
        {
            // Same count as the overload that takes a list, but it reads DisplayEntity from the
            // document directly.
            if (this.ViewDocument.DisplayEntity != null)
            {
                this.RecordCount.Text = string.Format("{0}件", this.ViewDocument.DisplayEntity.Count(entity => entity.DataKubun == DataKubunType.明細));
                StatusBar.Update();
            }
        }
		#endregion


        #region TormetoTreeView切り替え時の処理
        /// <summary>
        /// ツリービューで項目が選択された場合の処理
        /// </summary>
        /// <param name="sender">object オブジェクト</param>
        /// <param name="args">EventArgs イベントの情報</param>
        protected override void MainForm_TreeViewAfterSelect(object sender, EventArgs args)
        {
            // The row count, cell values and rows are cleared before switching groups, so no cells
            // from the previous group stay on screen.
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues();
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();

            // The selected node's Tag holds its Key1Code, which picks the group's rows.
            this.ViewDocument.DisplayEntity = this.ReportController.FindDisplayEntity((string)TreeViewSelectedNode.Tag);
            this.PelrinixInquiryTable.ViewMain.DataRowCount = this.ViewDocument.DisplayEntity.Count();

            // cancel is passed as true so an empty group shows no message.
            UpdateViewHelper(true,this.ViewDocument);
        }
        #endregion

		#region 表の値を取得する
        /// <summary>
        /// 行の種類に応じてセルの罫線を設定する
        /// </summary>
        /// <param name="dataKubun">DataKubunType：行の種類</param>
        /// <param name="args">DemandCellEventArgs：セルに値を設定するイベント用の情報</param>
        private void SetBorderSide(DataKubunType dataKubun, DemandCellEventArgs args)
        {
            // A new row cell is made for every request. Heading rows get no border, and every
            // other kind gets borders on all sides.
            args.RowCell = new TormetoRowCell(args.Name);
            switch (dataKubun)
            {
                case DataKubunType.見出し:
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                    break;
                case DataKubunType.明細:
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                    break;
                default:
                    args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                    break;
            }
        }

        /// <summary>
        /// 直前の行が明細行であればその行を取得する
        /// </summary>
        /// <param name="rowIndex">int：現在の行</param>
        /// <returns>直前の明細行。無い場合は null</returns>
        private BES2500 GetPreviousDetailRow(int rowIndex)
        {
            // Row 0 has no predecessor, and only a 明細 row counts. The first detail row after a
            // heading or subtotal therefore always shows its values.
            if (rowIndex > 0)
            {
                BES2500 previous = this.ViewDocument.DisplayEntity[rowIndex - 1];
                if (previous != null && previous.DataKubun == DataKubunType.明細)
                {
                    return previous;
                }
            }
            return null;
        }

        /// <summary>
        /// セルにセットすべき値を設定する
        /// </summary>
        /// <param name="sender">object：オブジェクト</param>
        /// <param name="args">DemandCellEventArgs：セルに値を設定するイベント用の情報</param>
        protected override void ViewMain_DemandCellData(object sender, DemandCellEventArgs args)
        {   
            // Called for each cell as it is drawn. RowIndex indexes DisplayEntity, and returning
            // without setting NewValue leaves the cell blank.
            BES2500 report = this.ViewDocument.DisplayEntity[args.RowIndex];
            KomokuID key2 = this.ReportController.CurrentCondition.Key2;
            // The ordinary Nyukabi, NyukaSoko, Nyukasu and Haraidashibi cells get values only when
            // the second key is Shizai or ShizaiLot.
            bool isShizaiKey2 = key2 == KomokuID.Shizai || key2 == KomokuID.ShizaiLot;
            BES2500 previous;
            
            switch (args.Name)
            {
                case "Key2MeiCell_KOTEI":
                    //見出し行
                    if (report.DataKubun == DataKubunType.見出し)
                    {
                        // Heading rows show ■ and then the key caption. The lot keys use the lot
                        // caption format, other keys use code and name.
                        if (key2 == KomokuID.SeihinLot || key2 == KomokuID.ShizaiLot)
                        {
                            args.NewValue = "■" + KomokuEdit.EditLotCaption(key2, this.ReportController.SysInfo, report.Key2Code, report.Key2Mei1);
                        }
                        else
                        {
                            args.NewValue = "■" + KomokuEdit.EditCode(key2, this.ReportController.SysInfo, report.Key2Code, report.Key2Mei1);
                        }
                    }
                    break;

                case "NyukabiKoteiCell":
                    // The row cell is created before the mode check, so in the other mode the cell
                    // is still given a default row cell even though it gets no value.
                    args.RowCell = new TormetoRowCell(args.Name);
                    if (IsSeihinKey2)
                    {
                        switch (report.DataKubun)
                        {
                            case DataKubunType.見出し:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                                break;
                            case DataKubunType.明細:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                                //直前の行と同じ値の場合は表示しない
                                previous = GetPreviousDetailRow(args.RowIndex);
                                // Repeated values are blanked: if the previous detail row has the
                                // same Nyukabi, this cell keeps its border but shows nothing.
                                if (previous != null && previous.Nyukabi == report.Nyukabi)
                                {
                                    return;
                                }
                                args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, (int)report.Nyukabi);
                                break;
                            default:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                                break;
                        }
                    }
                    break;

                case "NyukabiCell":
                    args.RowCell = new TormetoRowCell(args.Name);
                    if (isShizaiKey2 && report.DataKubun == DataKubunType.明細)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, (int)report.Nyukabi);
                    }
                    break;

                case "SeihinLotNoKoteiCell":
                    SetBorderSide(report.DataKubun, args);
                    if (report.DataKubun == DataKubunType.明細)
                    {
                        previous = GetPreviousDetailRow(args.RowIndex);
                        // Blanked only when the product header, Nyukabi and lot number all match
                        // the previous detail row, so a new header or date shows the lot again
                        // even if the number is the same.
                        if (previous != null && previous.HeaderIDSeihin == report.HeaderIDSeihin && previous.Nyukabi == report.Nyukabi && previous.SeihinLotNo == report.SeihinLotNo)
                        {
                            return;
                        }
                        args.NewValue = report.SeihinLotNo;
                    }
                    break;

                case "SeihinLotNoCell":
                    if (report.DataKubun == DataKubunType.明細)
                    {
                        args.NewValue = report.SeihinLotNo;
                    }
                    break;

                case "SeihinLotYukoKigenKoteiCell":
                    SetBorderSide(report.DataKubun, args);
                    if (report.DataKubun == DataKubunType.明細)
                    {
                        previous = GetPreviousDetailRow(args.RowIndex);
                        if (previous != null && previous.HeaderIDSeihin == report.HeaderIDSeihin && previous.Nyukabi == report.Nyukabi && previous.SeihinLotLimit == report.SeihinLotLimit)
                        {
                            return;
                        }
                        // An empty date (IntDate.Empty) leaves the cell blank instead of being
                        // formatted.
                        if (report.SeihinLotLimit != IntDate.Empty)
                        {
                            args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, (int)report.SeihinLotLimit);
                        }
                    }
                    break;

                case "SeihinLotYukoKigenCell":
                    if (report.DataKubun == DataKubunType.明細 && report.SeihinLotLimit != IntDate.Empty)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, (int)report.SeihinLotLimit);
                    }
                    break;

                case "NyukaSokoCodeKoteiCell":
                    args.RowCell = new TormetoRowCell(args.Name);
                    if (IsSeihinKey2)
                    {
                        switch (report.DataKubun)
                        {
                            case DataKubunType.見出し:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                                break;
                            case DataKubunType.明細:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                                previous = GetPreviousDetailRow(args.RowIndex);
                                // Same three-part match as the lot cells, here on the product
                                // warehouse code.
                                if (previous != null && previous.HeaderIDSeihin == report.HeaderIDSeihin && previous.Nyukabi == report.Nyukabi && previous.SokoCodeSeihin == report.SokoCodeSeihin)
                                {
                                    return;
                                }
                                args.NewValue = report.SokoCodeSeihin;
                                break;
                            default:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                                break;
                        }
                    }
                    break;

                case "NyukaSokoCodeCell":
                    if (isShizaiKey2 && report.DataKubun == DataKubunType.明細)
                    {
                        args.NewValue = report.SokoCodeSeihin;
                    }
                    break;

                case "NyukasuKoteiCell":
                    args.RowCell = new TormetoRowCell(args.Name);
                    if (IsSeihinKey2)
                    {
                        switch (report.DataKubun)
                        {
                            case DataKubunType.見出し:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                                break;
                            case DataKubunType.明細:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                                previous = GetPreviousDetailRow(args.RowIndex);
                                // Same duplicate test, here on the Nyukasu quantity, formatted
                                // with the product digit count SuryoKetaSeihin.
                                if (previous != null && previous.HeaderIDSeihin == report.HeaderIDSeihin && previous.Nyukabi == report.Nyukabi && previous.Nyukasu == report.Nyukasu)
                                {
                                    return;
                                }
                                args.NewValue = ClTool.GetDisplayString(report.Nyukasu, report.SuryoKetaSeihin, NumericEditType.Suryo, false, false);
                                break;
                            default:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                                break;
                        }
                    }
                    break;

                case "NyukasuCell":
                    args.RowCell = new TormetoRowCell(args.Name);
                    if (isShizaiKey2 && report.DataKubun == DataKubunType.明細)
                    {
                        args.NewValue = ClTool.GetDisplayString(report.Nyukasu, report.SuryoKetaSeihin, NumericEditType.Suryo, false, false);
                    }
                    break;

                case "HaraidashibiKoteiCell":
                    args.RowCell = new TormetoRowCell(args.Name);
                    if (IsSeihinKey2)
                    {
                        switch (report.DataKubun)
                        {
                            case DataKubunType.見出し:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                                break;
                            case DataKubunType.明細:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                                // Haraidashibi has no duplicate test, so every detail row shows
                                // its date.
                                args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, (int)report.Haraidashibi);
                                break;
                            default:
                                args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                                break;
                        }
                    }
                    break;

                case "HaraidashibiCell":
                    args.RowCell = new TormetoRowCell(args.Name);
                    if (isShizaiKey2 && report.DataKubun == DataKubunType.明細)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, (int)report.Haraidashibi);
                    }
                    break;

                case "Key3Cell":
                    args.RowCell = new TormetoRowCell(args.Name);
                    // Heading rows stay blank here because Key2MeiCell_KOTEI carries their text.
                    // Detail rows get the code or name and subtotals get 【category計】 centered. Any
                    // other row kind throws, so only these three kinds can be displayed.
                    switch (report.DataKubun)
                    {
                        case DataKubunType.見出し:
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.None;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;
                        case DataKubunType.明細:
                            args.NewValue = GetKey3CodeMei(report);
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Near;
                            break;
                        case DataKubunType.小計:
                            args.NewValue = "【" + KomokuEdit.EditBunruiId(key2, this.ReportController.SysInfo, true) + "計】";
                            args.RowCell.CellStyle.BorderSide = CellBorderSide.AllSide;
                            args.RowCell.CellStyle.Alignment = StringAlignment.Center;
                            break;
                        default:
                            throw new TormetoArgumentException();
                    }
                    break;

                case "DenpyoNoCell":
                    if (report.DataKubun == DataKubunType.明細)
                    {
                        // Repeated slip numbers are blanked only in Seihin mode, and only when the
                        // product header matches as well.
                        if (IsSeihinKey2)
                        {
                            previous = GetPreviousDetailRow(args.RowIndex);
                            if (previous != null && previous.HeaderIDSeihin == report.HeaderIDSeihin && previous.DenpyoNoSeihin == report.DenpyoNoSeihin)
                            {
                                return;
                            }
                        }
                        args.NewValue = report.DenpyoNoSeihin;
                    }
                    break;

                case "SizaiLotNoCell":
                    if (report.DataKubun == DataKubunType.明細)
                    {
                        args.NewValue = report.ShizaiLotNo;
                    }
                    break;

                case "SizaiLotYukoKigenCell":
                    if (report.DataKubun == DataKubunType.明細 && report.ShizaiLotLimit != IntDate.Empty)
                    {
                        args.NewValue = KomokuEdit.EditDate(this.ReportController.SysInfo.Nengo, (short)1, (int)report.ShizaiLotLimit);
                    }
                    break;

                case "IrisuCell":
                    // A zero Irisu is left blank rather than shown as 0.
                    if (report.DataKubun == DataKubunType.明細 && report.Irisu != decimal.Zero)
                    {
                        args.NewValue = ClTool.GetDisplayString(report.Irisu, report.IrisuKeta, NumericEditType.Irisu, false, false);
                    }
                    break;

                case "SyukaSokoCodeCell":
                    if (report.DataKubun == DataKubunType.明細)
                    {
                        args.NewValue = report.SokoCodeShizai;
                    }
                    break;

                case "HaraidashisuCell":
                    // Quantity and amount are shown on detail and subtotal rows. Tani and GenTanka
                    // only on detail rows.
                    if (report.DataKubun == DataKubunType.明細 || report.DataKubun == DataKubunType.小計)
                    {
                        args.NewValue = ClTool.GetDisplayString(report.Haraidashisu, report.SuryoKetaShizai, NumericEditType.Suryo, false, false);
                    }
                    break;

                case "TaniCell":
                    if (report.DataKubun == DataKubunType.明細)
                    {
                        args.NewValue = report.Tani;
                    }
                    break;

                case "GenTankaCell":
                    if (report.DataKubun == DataKubunType.明細)
                    {
                        args.NewValue = ClTool.GetDisplayString(report.GenTanka, report.TankaKeta, NumericEditType.Tanka, false, false);
                    }
                    break;

                case "KingakuCell":
                    if (report.DataKubun == DataKubunType.明細 || report.DataKubun == DataKubunType.小計)
                    {
                        args.NewValue = ClTool.GetDisplayString(report.Kingaku, Digit.Zero, NumericEditType.Kingaku, false, false);
                    }
                    break;

                default:
                    // An unknown cell name throws. Every body cell created in InitializeView has a
                    // case above, and a new cell needs one here too.
                    throw (new TormetoException());
            }
        }

        /// <summary>
        /// 明細行のコード・名称を作成する
        /// </summary>
        /// <param name="report">BES2500：明細行</param>
        /// <returns>表示する文字列</returns>
        private string GetKey3CodeMei(BES2500 report)
        {
            // In Seihin mode the text is the material: code with name when IsShizaiCode is set,
            // otherwise the name only. In the other mode the product is shown as code with name,
            // code only or name only according to the two flags, and null (blank) when both are
            // off.
            string str = null;
            if (IsSeihinKey2)
            {
                if (this.ReportController.CurrentCondition.IsShizaiCode)
                {
                    str = KomokuEdit.EditCode(KomokuID.Shizai, this.ReportController.SysInfo, report.ShizaiCode, report.ShizaiMei);
                }
                else
                {
                    str = report.ShizaiMei;
                }
            }
            else if (this.ReportController.CurrentCondition.IsSeihinCode && this.ReportController.CurrentCondition.IsSeihinMei)
            {
                str = KomokuEdit.EditCode(KomokuID.Seihin, this.ReportController.SysInfo, report.SeihinCode, report.SeihinMeiSyohin);
            }
            else if (this.ReportController.CurrentCondition.IsSeihinCode)
            {
                str = KomokuEdit.EditCode(KomokuID.Seihin, this.ReportController.SysInfo, report.SeihinCode, null);
            }
            else if (this.ReportController.CurrentCondition.IsSeihinMei)
            {
                str = report.SeihinMeiSyohin;
            }
            else
            {
                str = null;
            }
            return str;
        }
        #endregion

        #region クリップボード用の行データを文字列リストで取得するメソッド

        /// <summary>
        /// クリップボード用の行データを文字列リストで取得する
        /// </summary>
        /// <param name="rowIndex">対象の行</param>
        /// <param name="targetCellNames">取得するセル名</param>
        /// <returns>クリップボードにコピーする文字列リスト</returns>
        protected override List<string> GetRowCopyData(int rowIndex, List<string> targetCellNames)
        {            
            // The base returns the displayed text of each requested cell, in the same order as
            // targetCellNames.
            List<string> printTextList = base.GetRowCopyData(rowIndex, targetCellNames);

            BES2500 report = new BES2500();

            // The row at rowIndex supplies the raw values that replace the formatted text.
            report = ViewDocument.DisplayEntity[rowIndex];

            // index walks printTextList in step with targetCellNames, so both lists must have the
            // same length.
            int index = 0;
            foreach (string cellName in targetCellNames)
            {
                //値が表示されているセルのみコピー用の値に置き換える
                if (string.IsNullOrEmpty(printTextList[index].Trim()) == false)
                {
                    // Only cells that showed something are replaced, so values blanked as repeats
                    // stay blank in the copy. Dates become yyyy/MM/dd and numbers go through
                    // GetCopyValueString with each value's digit count.
                    switch (cellName)
                    {
                        case "NyukabiCell":
                        case "NyukabiKoteiCell":
                            // Heading rows keep their displayed text for the Nyukabi cells instead
                            // of a date.
                            if (report.DataKubun != DataKubunType.見出し)
                            {
                                printTextList[index] = report.Nyukabi.ToString("yyyy/MM/dd");
                            }
                            break;
                        case "SeihinLotYukoKigenCell":
                        case "SeihinLotYukoKigenKoteiCell":
                            printTextList[index] = report.SeihinLotLimit.ToString("yyyy/MM/dd");
                            break;
                        case "SizaiLotYukoKigenCell":
                            printTextList[index] = report.ShizaiLotLimit.ToString("yyyy/MM/dd");
                            break;
                        case "NyukasuCell":
                        case "NyukasuKoteiCell":
                            printTextList[index] = ClTool.GetCopyValueString(report.Nyukasu, report.SuryoKetaSeihin);
                            break;
                        case "HaraidashibiCell":
                        case "HaraidashibiKoteiCell":
                            printTextList[index] = report.Haraidashibi.ToString("yyyy/MM/dd");
                            break;
                        case "HaraidashisuCell":
                            printTextList[index] = ClTool.GetCopyValueString(report.Haraidashisu, report.SuryoKetaShizai);
                            break;
                        case "GenTankaCell":
                            printTextList[index] = ClTool.GetCopyValueString(report.GenTanka, report.TankaKeta);
                            break;
                        case "KingakuCell":
                            printTextList[index] = ClTool.GetCopyValueString(report.Kingaku, Digit.Zero);
                            break;
                        case "IrisuCell":
                            printTextList[index] = ClTool.GetCopyValueString(report.Irisu, report.IrisuKeta);
                            break;
                        default:
                            break;
                    }
                }
                index++;
            }

            return printTextList;
        }
        #endregion

        #region デザイナ
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The container holds the components registered with it, including the one made in the
            // constructor when the designer left it null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. RangeDate is created and placed in panel2 and moved to the front with
        /// SetChildIndex. The other members set here (the panels, ButtonCalc, FunctionBar and the
        /// inquiry table) come from the base form and are only given size, margin and position.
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
            this.PelrinixInquiryTable.Margin = new System.Windows.Forms.Padding(7, 28, 7, 6);
            this.PelrinixInquiryTable.Size = new System.Drawing.Size(768, 206);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(21, 19, 21, 19);
            this.tormetoPanel1.Size = new System.Drawing.Size(800, 286);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RangeDate);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.panel2.Size = new System.Drawing.Size(768, 26);
            this.panel2.Controls.SetChildIndex(this.ButtonCalc, 0);
            this.panel2.Controls.SetChildIndex(this.RangeDate, 0);
            // 
            // ButtonCalc
            // 
            this.ButtonCalc.Location = new System.Drawing.Point(656, 0);
            this.ButtonCalc.Size = new System.Drawing.Size(112, 25);
            this.ButtonCalc.TabIndex = 2;
            // 
            // panelInquiryTable
            // 
            this.panelInquiryTable.Location = new System.Drawing.Point(16, 65);
            this.panelInquiryTable.Margin = new System.Windows.Forms.Padding(0, 35, 0, 0);
            this.panelInquiryTable.Size = new System.Drawing.Size(768, 206);
            // 
            // FunctionBar
            // 
            this.FunctionBar.Location = new System.Drawing.Point(0, 352);
            this.FunctionBar.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FunctionBar.Size = new System.Drawing.Size(800, 30);
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(0, 0);
            this.RangeDate.MaxLabelLength = 11;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "出荷日(&A)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(468, 23);
            this.RangeDate.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 408);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.MinimumSize = new System.Drawing.Size(808, 440);
            this.Name = "MainForm";
            this.OutputSettingsVisible = true;
            this.ProgressBarVisible = true;
            this.ReferVisible = true;
            this.Text = "一括払出明細表";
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
