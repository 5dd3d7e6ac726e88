/*
 * Edits one earlier year's accounting period for the company: a from/to date pair plus a table of
 * monthly ranges (twelve body rows), each with an enable flag, start and end dates, a quarter, and
 * a half-year derived from the quarter. On creation the table is built, the year combo is filled
 * with the earlier terms that exist, and the controller is told to edit the one-year-before
 * entity. EntityToTable and RetrieveFormItemValues copy between that entity's ranges and the table
 * rows, pairing row i with the range whose OrderNumber is i + 1. Focus on the date area or the
 * table requests a lock from the controller, and IsRangeDateEdited makes the period check and
 * month-range auto-reset run once after each visit to the date area. OK and closing offer to save
 * through Controller.Update, closing also requires Controller.CheckChain to pass, and OnClosed
 * releases the lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Date;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.N150
{
    /// <summary>
    /// Controller supplies the edited entity (EdittingEntity), the company (Comp), locking, Update
    /// and CheckChain; the dialog itself handles layout, entity-to-table conversion and the
    /// cross-row checks.
    /// </summary>
    public class PastCompTermDialog : TormetoDialog
    {
        /// <summary>
        /// Backing field for IsModified; inside this class it is only ever set to true, by the
        /// RangeDate and table change handlers, and it decides whether OnClosing asks to save.
        /// </summary>
        private bool m_IsModified;
        private System.ComponentModel.IContainer components;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabeledComboBox ComboBoxYearBefore;
        private TORMETO.Controls.TormetoLabel LabelMonthRange;
        private TORMETO.Controls.TormetoTable TableMonthRange;
        /// <summary>
        /// Accounting-period date pair; its values are written to the entity by
        /// RetrieveFormItemValues and AutoAdjustMonthRange and are compared against the first and
        /// last enabled month ranges.
        /// </summary>
        private TORMETO.Acc.UIParts.Date.AccRangeDate RangeDate;

        /// <summary>PastCompTermDialogのController</summary>
        public PastCompTermDialogController Controller { get; set; }

        /// <summary>データ変更済みフラグ</summary>
        public bool IsModified
        {
            get
            {
                return m_IsModified;
            }
            set
            {
                m_IsModified = value;
            }
        }

        /// <summary>会計期間日付範囲の変更を判定する</summary>
        private bool IsRangeDateEdited { get; set; }

        /// <summary>コンストラクタ</summary>
        public PastCompTermDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the table's columns and rows must exist before InitializeControls selects
        /// an entity, and InitializeSize reads DataRowCount, which EntityToTable sets, so sizing
        /// comes last. The handle check skips setup when no handle exists or the form is already
        /// disposed.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (IsHandleCreated && !IsDisposed)
            {
                InitializeTableMonthRange();
                InitializeControls();
                InitializeSize();
            }
        }

        /// <summary>
        /// Calls RangeDate.Exchange before prompting. On Yes, a failed Controller.Update keeps the
        /// dialog open. On No, nothing is saved, but base.ClickOkButton still runs.
        /// </summary>
        protected override void ClickOkButton()
        {
            RangeDate.Exchange();
            if (TormetoMessageBox.Show(this, "編集中の内容を登録してよろしいですか？", Controller.ClientInfo.Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (!Controller.Update())
                {
                    // Resetting DialogResult to None stops the OK click from closing the form
                    // after a failed update.
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            base.ClickOkButton();
        }

        /// <summary>
        /// Runs the base handler first. When IsModified is set, a Yes/No/Cancel prompt follows: Yes
        /// saves and cancels the close if Update fails, No closes without saving, and Cancel keeps
        /// the form open.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (IsModified)
            {
                RangeDate.Exchange();
                DialogResult d = TormetoMessageBox.Show(this, "編集中の内容は未登録です。登録してもよろしいですか？", Controller.ClientInfo.Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (d == DialogResult.Yes)
                {
                    if (!Controller.Update())
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else if (d == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // チェインのチェック
            if (!Controller.CheckChain())
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// UnLock is called on every close path, including when no BeginLock call has succeeded.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            Controller.UnLock();

            base.OnClosed(e);
        }

        /// <summary>
        /// 各コントロールを初期化する。
        /// </summary>
        private void InitializeControls()
        {
            // The date control follows the company's calendar setting: Wareki for Japanese era
            // dates, otherwise Seireki for Western years. The date cells in
            // AddBodyForTableMonthRange use the same rule.
            RangeDate.CalendarStyle = Controller.Comp.KoyomiMode == KoyomiMode.Wareki ? CalendarStyle.Wareki : CalendarStyle.Seireki;

            // A "N years before" entry is offered only when the current term number is above N.
            // For example, Number 3 offers one and two years before, and Number 1 offers none.
            int currentTermNumber = Controller.Comp.Number;

            // 1年前決算
            if (currentTermNumber >= 2)
            {
                ComboBoxYearBefore.Items.Add(new YearNumberInfo() { YearBefore = YearBefore.OneYearBefore, CurrentTermNumber = currentTermNumber });
            }

            // 2年前決算
            if (currentTermNumber >= 3)
            {
                ComboBoxYearBefore.Items.Add(new YearNumberInfo() { YearBefore = YearBefore.TwoYearsBefore, CurrentTermNumber = currentTermNumber });
            }

            // 3年前決算
            if (currentTermNumber >= 4)
            {
                ComboBoxYearBefore.Items.Add(new YearNumberInfo() { YearBefore = YearBefore.ThreeYearsBefore, CurrentTermNumber = currentTermNumber });
            }

            // 4年前決算
            if (currentTermNumber >= 5)
            {
                ComboBoxYearBefore.Items.Add(new YearNumberInfo() { YearBefore = YearBefore.FourYearsBefore, CurrentTermNumber = currentTermNumber });
            }

            // With no entries (term 1), nothing is selected and no editing entity is chosen here.
            if (ComboBoxYearBefore.Items.Count > 0)
            {
                // If setting SelectedIndex raises SelectedIndexChanged, that handler may already
                // call ChangeEdittingEntity; the explicit call after this line selects the
                // one-year-before entity either way.
                ComboBoxYearBefore.SelectedIndex = 0;

                // デフォルトを先頭の項目（1年前決算）とする。
                Controller.ChangeEdittingEntity(YearBefore.OneYearBefore);
            }

        }

        /// <summary>
        /// 月度範囲テーブルのサイズを初期化する。
        /// </summary>
        private void InitializeSize()
        {
            // The table height fits exactly the data rows plus header and footer. For example,
            // with 12 data rows the body part is 12 × BodyHeight.
            TableMonthRange.Height = TableMonthRange.HeadHeight
                                              + TableMonthRange.BodyHeight * TableMonthRange.DataRowCount
                                              + TableMonthRange.FootHeight;
            // Shrinks the form by the table-to-OK-button gap minus the OK-button-to-status-bar
            // gap. For example, gaps of 60 and 8 shrink it by 52, leaving both gaps at 8 when the
            // buttons follow the bottom edge.
            Height -= ButtonOK.Top - TableMonthRange.Bottom - (StatusBar.Top - ButtonOK.Bottom);
        }

        /// <summary>
        /// 月度テーブルを初期化する。
        /// </summary>
        private void InitializeTableMonthRange()
        {
            // Header部
            AddHeaderForTableMonthRange();

            // Body部
            AddBodyForTableMonthRange();

            // 行/列を追加
            for (int i = 0; i < TableMonthRange.BodyRowCount; i++)
            {
                // Each of the BodyRowCount rows gets three row-columns in this order: start date,
                // end date, quarterly. EntityToTable and TableMonthRange_CellValueChanged enable
                // or disable Columns[0], [1] and [2], so changing this order changes which cells
                // they toggle.
                TableMonthRange.Rows[i] = new TormetoRow();

                TormetoRowColumn column = new TormetoRowColumn("ColStartDate");
                TableMonthRange.Rows[i].Columns.Add(column);
                column.Cells.Add(new TormetoRowCell("CellStartDate"));

                column = new TormetoRowColumn("ColEndDate");
                TableMonthRange.Rows[i].Columns.Add(column);
                column.Cells.Add(new TormetoRowCell("CellEndDate"));

                column = new TormetoRowColumn("ColQuarterly");
                TableMonthRange.Rows[i].Columns.Add(column);
                column.Cells.Add(new TormetoRowCell("CellQuarterly"));
            }

            // Applies the head and body column definitions together with the rows built above.
            TableMonthRange.UpdateTable();
        }

        /// <summary>
        /// 月度テーブルのHeaderを追加する。
        /// </summary>
        private void AddHeaderForTableMonthRange()
        {
            TormetoColumn column = null;

            // The captions and widths are paired by index and must match the six body columns
            // added in AddBodyForTableMonthRange, which use the same widths (12, 7, 23, 23, 16,
            // 10).
            string[] headers = new string[] { "月度", "有効", "開始年月日", "終了年月日", "四 半 期", "半期" };
            float[] columnWidth = new float[] { 12F, 7F, 23F, 23F, 16F, 10F };
            for (int i = 0; i < headers.Length; i++)
            {
                column = new TormetoColumn(string.Empty, columnWidth[i]);
                column.Cells.Add(CreateCaptionCell(headers[i]));
                TableMonthRange.HeadColumns.Add(column);
            }

            // The header uses the report-title colours, unlike the body, which uses the
            // table-title and table-row colours.
            TableMonthRange.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
            TableMonthRange.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportTitleBackColor;
        }

        /// <summary>
        /// 月度テーブルのBodyを追加する。
        /// </summary>
        private void AddBodyForTableMonthRange()
        {
            TormetoColumn column = null;
            TormetoCell cell = null;

            // 月度
            column = CreateDefaultColumn(12F);
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor);
            column.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor);
            // The month cell is an edit cell with Enabled false, so it only displays the "n月度"
            // text that EntityToTable writes.
            cell = new TormetoCell("CellMonth", CellType.Edit);
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.EditMode = true;
            cell.Enabled = false;
            cell.TextWidth = 10;
            cell.Partner = "CellEnableFlg";
            column.Cells.Add(cell);
            TableMonthRange.BodyColumns.Add(column);

            // 有効フラグ
            column = CreateDefaultColumn(7F);
            cell = new TormetoCell("CellEnableFlg", CellType.CheckBox);
            cell.EditMode = true;
            // A fresh row starts with its enable checkbox ticked.
            cell.DefaultValue = true;
            column.Cells.Add(cell);
            TableMonthRange.BodyColumns.Add(column);

            // 開始年月日
            column = new TormetoColumn("ColStartDate", 23F);
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            column.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell = new TormetoCell("CellStartDate", CellType.Date);
            cell.EditMode = true;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Buttom | CellBorderSide.Left;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.Alignment = StringAlignment.Near;
            // Date cells use the same Wareki/Seireki choice as RangeDate.
            cell.DateCalendarStyle = Controller.Comp.KoyomiMode == KoyomiMode.Wareki ? CalendarStyle.Wareki : CalendarStyle.Seireki;
            column.Cells.Add(cell);
            TableMonthRange.BodyColumns.Add(column);

            // 終了年月日
            column = new TormetoColumn("ColEndDate", 23F);
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            column.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell = new TormetoCell("CellEndDate", CellType.Date);
            cell.TextWidth = 23F;
            cell.EditMode = true;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Buttom | CellBorderSide.Left;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.Alignment = StringAlignment.Near;
            cell.DateCalendarStyle = Controller.Comp.KoyomiMode == KoyomiMode.Wareki ? CalendarStyle.Wareki : CalendarStyle.Seireki;
            column.Cells.Add(cell);
            TableMonthRange.BodyColumns.Add(column);

            // 四半期
            column = new TormetoColumn("ColQuarterly", 16F);
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            column.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell = new TormetoCell("CellQuarterly", CellType.ComboBox);
            cell.EditMode = true;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Buttom | CellBorderSide.Left;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.TableType = typeof(object);
            // The four choices are QuarterModeInfo wrappers. Their Equals compares only the mode,
            // so the new instances EntityToTable sets compare equal to these items.
            cell.SelectItems = new QuarterModeInfo[] { new QuarterModeInfo(QuarterMode.Qtr1), new QuarterModeInfo(QuarterMode.Qtr2),
                                                       new QuarterModeInfo(QuarterMode.Qtr3),  new QuarterModeInfo(QuarterMode.Qtr4) };
            column.Cells.Add(cell);
            TableMonthRange.BodyColumns.Add(column);

            // 半期
            column = CreateDefaultColumn(10F);
            column.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            column.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
            cell = new TormetoCell("CellHalfYearly", CellType.ComboBox);
            // The half-year cell is not editable. TableMonthRange_ValidatingCell derives it from
            // the quarter: Qtr1 and Qtr2 give Half1, Qtr3 and Qtr4 give Half2, and a cleared
            // quarter gives None.
            cell.EditMode = false;
            cell.CellStyle.BorderSide = CellBorderSide.Top | CellBorderSide.Right | CellBorderSide.Buttom | CellBorderSide.Left;
            cell.CellStyle.Border = BorderStyle.Fixed3D;
            cell.CellStyle.Alignment = StringAlignment.Center;
            cell.TableType = typeof(object);
            cell.SelectItems = new HalfModeInfo[] { new HalfModeInfo(HalfMode.None), new HalfModeInfo(HalfMode.Half1), new HalfModeInfo(HalfMode.Half2) };
            cell.Partner = "CellQuarterly";
            column.Cells.Add(cell);
            TableMonthRange.BodyColumns.Add(column);
        }

        /// <summary>
        /// キャプションセルを作成する
        /// </summary>
        /// <param name="caption">キャプションの文字</param>
        /// <returns></returns>
        private TormetoCell CreateCaptionCell(string caption)
        {
            // Builds an unnamed label cell that shows the caption centred both ways inside a 3D
            // border.
            return new TormetoCell(String.Empty, CellType.Label)
            {
                CellStyle = { LineAlignment = StringAlignment.Center,
                                            Alignment = StringAlignment.Center,
                                            FixText = caption,
                                            Border = BorderStyle.Fixed3D }
            };
        }

        /// <summary>
        /// デフォルトの列を作成する
        /// </summary>
        /// <param name="width">列の幅</param>
        private TormetoColumn CreateDefaultColumn(float width)
        {
            // Builds an unnamed column with the table-row colours; the month column then overrides
            // these with the table-title colours.
            return new TormetoColumn(string.Empty, width)
            {
                Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor),
                AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor),
            };
        }

        /// <summary>
        /// 入力値のチェックを行う
        /// </summary>
        public bool ValidateInputValues()
        {
            // The period check runs first because it may reset the month ranges and redraw the
            // table (through AutoAdjustMonthRange), so CheckMonthRanges then reads the updated
            // rows.
            if (!CheckAccountPeriod())
            {
                return false;
            }

            if (!CheckMonthRanges())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// フォーム項目を初期化する。
        /// 編集対象のエンティティを変更する際に使用する。
        /// </summary>
        public void InitializeFormItemValues()
        {
            // Without an editing entity, the form keeps whatever it shows.
            if (Controller.EdittingEntity == null)
            {
                return;
            }

            BEPastCompTerm target = Controller.EdittingEntity;

            IntDate startDate = target.StartDate;
            IntDate endDate = target.EndDate;
            // Only the start date is tested. An entity with no start date shows today as both from
            // and to.
            if (startDate == IntDate.Empty)
            {
                startDate = IntDate.Today;
                endDate = IntDate.Today;
            }

            RangeDate.FromIntDate = startDate;
            RangeDate.ToIntDate = endDate;

            // テーブル
            EntityToTable(target);
        }

        /// <summary>
        /// フォーム項目の値をエンティティに取り込む
        /// </summary>
        /// <param name="pastCompTerm">過年度会計期間</param>
        public void RetrieveFormItemValues(TORMETO.Acc.BusinessEntity.BEPastCompTerm pastCompTerm)
        {
            // Copies the period dates, then fills each table row i into the range whose
            // OrderNumber is i + 1, the same pairing EntityToTable uses.
            pastCompTerm.StartDate = RangeDate.FromIntDate;
            pastCompTerm.EndDate = RangeDate.ToIntDate;

            // 月度範囲
            for (int i = 0; i < pastCompTerm.PastMonthRangeList.Count; i++)
            {
                int orderNumber = i + 1;

                BEPastMonthRange monthRange = pastCompTerm.PastMonthRangeList.Find(delegate (BEPastMonthRange target) { return target.OrderNumber == orderNumber; });
                // A row's checkbox decides everything: an unchecked row is stored with empty dates
                // and None modes, whatever its cells still show.
                monthRange.State = (bool)(this.TableMonthRange.GetCellValue(i, "CellEnableFlg"));

                if (monthRange.State)
                {
                    // An empty date cell (null) becomes IntDate.Empty rather than failing the
                    // cast.
                    IntDate startDate = IntDate.Empty;
                    object val = this.TableMonthRange.GetCellValue(i, "CellStartDate");
                    if (val != null)
                    {
                        startDate = (IntDate)val;
                    }

                    IntDate endDate = IntDate.Empty;
                    val = this.TableMonthRange.GetCellValue(i, "CellEndDate");
                    if (val != null)
                    {
                        endDate = (IntDate)val;
                    }

                    monthRange.FromDate = startDate;
                    monthRange.ToDate = endDate;
                    // The casts expect an enabled row to hold quarter and half-year values.
                    // EntityToTable sets them for enabled ranges, and
                    // TableMonthRange_CellValueChanged fills them when a row is newly enabled.
                    monthRange.QuarterMode = ((QuarterModeInfo)this.TableMonthRange.GetCellValue(i, "CellQuarterly")).QuarterMode;
                    monthRange.HalfMode = ((HalfModeInfo)this.TableMonthRange.GetCellValue(i, "CellHalfYearly")).HalfMode;
                }
                else
                {
                    monthRange.FromDate = IntDate.Empty;
                    monthRange.ToDate = IntDate.Empty;
                    monthRange.QuarterMode = QuarterMode.None;
                    monthRange.HalfMode = HalfMode.None;
                }
            }
            // After the copy, order numbers are rebuilt so that the earliest enabled month becomes
            // number 1.
            AdjustOrderNumber(pastCompTerm.PastMonthRangeList);
        }

        /// <summary>
        /// 最初の月度を起点に月度範囲の並び順を振り直す
        /// </summary>
        /// <param name="pastMonthRangeList"></param>
        private static void AdjustOrderNumber(List<BEPastMonthRange> pastMonthRangeList)
        {
            // The first pass takes the list's first element, then switches to any enabled range
            // whose FromDate is earlier. The && binds tighter than ||, so a disabled range never
            // replaces the first pick.
            BEPastMonthRange firstMonthRange = null;
            pastMonthRangeList.ForEach(delegate (BEPastMonthRange target)
            {
                if (firstMonthRange is null || target.State && target.FromDate < firstMonthRange.FromDate)
                {
                    firstMonthRange = target;
                }
            });

            // Numbers months consecutively from the chosen start and wraps past 12 once. For
            // example, with a start month of 4, April gets 1, December 9, January 10 and March 12.
            for (int i = 0; i < pastMonthRangeList.Count; i++)
            {
                int orderNumber = i + 1;
                int month = firstMonthRange.Month + i;
                if (month > 12)
                {
                    month -= 12;
                }

                pastMonthRangeList.Find(delegate (BEPastMonthRange target) { return target.Month == month; }).OrderNumber = orderNumber;
            }
        }

        /// <summary>
        /// 月度テーブルにエンティティの値を設定する。
        /// </summary>
        /// <param name="pastCompTerm">過年度会計期間クラス</param>
        private void EntityToTable(BEPastCompTerm pastCompTerm)
        {
            // DataRowCount follows the entity's range count; InitializeSize uses it for the table
            // height.
            this.TableMonthRange.DataRowCount = pastCompTerm.PastMonthRangeList.Count;

            for (int i = 0; i < pastCompTerm.PastMonthRangeList.Count; i++)
            {
                int orderNumber = i + 1;

                // Row i shows the range numbered i + 1, so the displayed order follows
                // OrderNumber, not list position.
                BEPastMonthRange monthRange = pastCompTerm.PastMonthRangeList.Find(delegate (BEPastMonthRange target) { return target.OrderNumber == orderNumber; });

                //  月度
                this.TableMonthRange.SetCellValue(i, "CellMonth", string.Format("{0}月度", StringTool.ToZenkakuKana(monthRange.Month.ToString())));

                // 有効
                this.TableMonthRange.SetCellValue(i, "CellEnableFlg", monthRange.State);

                // Disabled ranges show blank dates and quarter, and a None half-year, which
                // HalfModeInfo displays as a dash.
                if (monthRange.State)
                {
                    // 開始年月日
                    this.TableMonthRange.SetCellValue(i, "CellStartDate", monthRange.FromDate);

                    // 終了年月日
                    this.TableMonthRange.SetCellValue(i, "CellEndDate", monthRange.ToDate);

                    // 四半期
                    this.TableMonthRange.SetCellValue(i, "CellQuarterly", new QuarterModeInfo(monthRange.QuarterMode));

                    // 半期
                    this.TableMonthRange.SetCellValue(i, "CellHalfYearly", new HalfModeInfo(monthRange.HalfMode));
                }
                else
                {
                    // 開始年月日
                    this.TableMonthRange.SetCellValue(i, "CellStartDate", null);

                    // 終了年月日
                    this.TableMonthRange.SetCellValue(i, "CellEndDate", null);

                    // 四半期
                    this.TableMonthRange.SetCellValue(i, "CellQuarterly", null);

                    // 半期
                    this.TableMonthRange.SetCellValue(i, "CellHalfYearly", new HalfModeInfo(HalfMode.None));
                }
                // Columns 0 to 2 of a row are its start, end and quarterly cells (see
                // InitializeTableMonthRange); they can be edited only while the range is enabled.
                this.TableMonthRange.Rows[i].Columns[0].Cells[0].Enabled = monthRange.State;
                this.TableMonthRange.Rows[i].Columns[1].Cells[0].Enabled = monthRange.State;
                this.TableMonthRange.Rows[i].Columns[2].Cells[0].Enabled = monthRange.State;
            }
        }

        /// <summary>会計起算日、締日の変更に合わせて月度範囲を自動で設定する</summary>
        private void AutoAdjustMonthRange()
        {
            // Runs from CheckAccountPeriod after the period passes, and only acts when the dates
            // differ from the entity's.
            RangeDate.CompleteCurrent();

            // The new dates are written to the entity before the question is asked, so the entity
            // keeps them even if the user declines the automatic reset.
            if (RangeDate.FromIntDate != Controller.EdittingEntity.StartDate || RangeDate.ToIntDate != Controller.EdittingEntity.EndDate)
            {
                Controller.EdittingEntity.StartDate = RangeDate.FromIntDate;
                Controller.EdittingEntity.EndDate = RangeDate.ToIntDate;
                // 会計起算日、締日が変更されたので月度範囲を初期値に戻す
                if (TormetoMessageBox.ShowQuestion(this, "会計期間が変更されました。\r\n月度範囲を自動設定してもよろしいですか？", Controller.ClientInfo.Caption, false))
                {
                    // On Yes, the controller rebuilds the default month ranges and the table is
                    // redrawn from them. On No, the rows keep the user's edits.
                    Controller.SetInitialMonthRanges();

                    EntityToTable(Controller.EdittingEntity);
                }
            }
        }

        /// <summary>月度終了日の変更に合わせて次の月度開始日を自動で設定する</summary>
        /// <param name="rowIndex"></param>
        /// <param name="newValue"></param>
        private void ValidateMonthlyEndDate(int rowIndex, IntDate newValue)
        {
            // An end date equal to the period end belongs to the final month, so no following
            // start date is set.
            if (newValue == RangeDate.ToIntDate)
            {
                return;
            }

            IntDate startDate = newValue.AddDays(1);
            // 20871231 matches RangeDate.AccTermTo (2087-12-31); a next-day start beyond it is not
            // written.
            if (startDate > (IntDate)20871231)
            {
                return;
            }

            // 当月終了日の１日後を次月開始日にセットする
            if (rowIndex == TableMonthRange.BodyRowCount - 1)
            {
                TableMonthRange.SetCellValue(0, "CellStartDate", startDate);
                return;
            }

            // Otherwise the row below receives the day after this row's end. For example, an end
            // of 4/20 gives the next row a start of 4/21.
            TableMonthRange.SetCellValue(rowIndex + 1, "CellStartDate", startDate);
        }

        /// <summary>会計期間のチェックを行う。</summary>
        private bool CheckAccountPeriod()
        {
            // Without a visit to the date area since the last pass, the period is accepted
            // unchecked.
            if (!IsRangeDateEdited)
            {
                return true;
            }

            // On rejection, the message asks for a period of one year or less, focus returns to
            // RangeDate, and the flag stays set, so the next check repeats.
            if (!AccEntityValidator.IsSafePeriodEndDate(RangeDate.FromIntDate, RangeDate.ToIntDate))
            {
                TormetoMessageBox.ShowExclamation(this, "会計期間は一年以内の範囲で入力してください。", Controller.ClientInfo.Caption);

                RangeDate.Focus();
                return false;
            }

            // The flag is cleared before AutoAdjustMonthRange, so any handler that reads it while
            // the question box is open finds it false.
            IsRangeDateEdited = false;
            AutoAdjustMonthRange();
            return true;
        }

        /// <summary>月度範囲データのチェックを行う。</summary>
        private bool ValidateMonthRangeRow(int rowIndex)
        {
            // Disabled rows pass without checks.
            if (!(bool)(this.TableMonthRange.GetCellValue(rowIndex, "CellEnableFlg")))
            {
                return true;
            }

            // 月度範囲
            IntDate fromDate = IntDate.Empty;
            object memo = this.TableMonthRange.GetCellValue(rowIndex, "CellStartDate");
            if (memo != null)
            {
                fromDate = (IntDate)memo;
            }

            IntDate toDate = IntDate.Empty;
            memo = this.TableMonthRange.GetCellValue(rowIndex, "CellEndDate");
            if (memo != null)
            {
                toDate = (IntDate)memo;
            }

            QuarterMode quarterMode = ((QuarterModeInfo)(this.TableMonthRange.GetCellValue(rowIndex, "CellQuarterly"))).QuarterMode;

            // 入力値を検証
            try
            {
                // The last argument names the cell. On failure, exc.Tag carries that name and is
                // used to move focus to the offending cell.
                BEPastMonthRange.ValidateFromDate(fromDate, true, true, "CellStartDate");
                BEPastMonthRange.ValidateFromDate(toDate, true, true, "CellEndDate");
                BEPastMonthRange.ValidateQuarterMode(quarterMode, true, true, "CellQuarterly");
            }
            catch (TormetoBEException exc)
            {
                TormetoExceptionBox.Show(this, exc);
                this.TableMonthRange.SetCellFocus(rowIndex, exc.Tag.ToString());
                return false;
            }
            return true;
        }

        /// <summary>四半期調整用 指定された四半期の次の四半期を返す</summary>
        /// <param name="quarterMode"></param>
        private static QuarterMode GetNextQuarterMode(QuarterMode quarterMode)
        {
            // Returns the quarter a following month may move into. Qtr4 stays Qtr4, and any other
            // value gives None. For example, after Qtr2 a month may be Qtr2 or Qtr3, but not Qtr1
            // or Qtr4.
            switch (quarterMode)
            {
                case QuarterMode.Qtr1:
                    return QuarterMode.Qtr2;
                case QuarterMode.Qtr2:
                    return QuarterMode.Qtr3;
                case QuarterMode.Qtr3:
                case QuarterMode.Qtr4:
                    return QuarterMode.Qtr4;
                default:
                    return QuarterMode.None;
            }
        }

        /// <summary>
        /// Checks a clone, so filling it from the table and renumbering it leaves EdittingEntity
        /// unchanged. Each failure shows a message and moves focus to the row concerned.
        /// </summary>
        private bool CheckMonthRanges()
        {
            BEPastCompTerm pastCompTerm = Controller.EdittingEntity.Clone();

            this.RetrieveFormItemValues(pastCompTerm);

            List<BEPastMonthRange> monthRangeList = pastCompTerm.PastMonthRangeList;

            // 有効な月度範囲を最後に参照したオブジェクト
            BEPastMonthRange lastValidMonthRange = null;
            BEPastMonthRange firstValidMonthRange = null;
            // Walks the clone's ranges by OrderNumber 1..Count. Disabled ranges are skipped, so
            // each enabled range is compared with the previous enabled one.
            for (int index = 0; index < monthRangeList.Count; index++)
            {
                int orderNum = index + 1;
                BEPastMonthRange targetMonthRange = monthRangeList.Find(delegate (BEPastMonthRange target) { return target.OrderNumber == orderNum; });
                if (targetMonthRange.State)
                {
                    // firstValidMonthRange is reassigned for every enabled range to the original
                    // entity's range of the same month. Its OrderNumber − 1 is that month's table
                    // row, which may differ from the clone's renumbered position.
                    firstValidMonthRange = Controller.EdittingEntity.PastMonthRangeList.Find(delegate (BEPastMonthRange target) { return target.Month == targetMonthRange.Month; });

                    // 月度チェック
                    //   開始年月日、終了年月日
                    if ((targetMonthRange.Month != targetMonthRange.FromDate.Month) && (targetMonthRange.Month != targetMonthRange.ToDate.Month))
                    {
                        TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
                        this.TableMonthRange.SetCellFocus(firstValidMonthRange.OrderNumber - 1, "CellStartDate");
                        return false;
                    }
                    // 終了年月日が開始年月日の2か月後の月に入っていないかチェック
                    IntDate preStartDate = targetMonthRange.FromDate.AddMonths(2);
                    preStartDate = new IntDate(new DateTime(preStartDate.Year, preStartDate.Month, 1));
                    if (targetMonthRange.ToDate >= preStartDate)
                    {
                        TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
                        this.TableMonthRange.SetCellFocus(firstValidMonthRange.OrderNumber - 1, "CellStartDate");

                        return false;
                    }

                    // The first enabled range must begin exactly on the period's start date.
                    if (lastValidMonthRange is null)
                    {
                        // 始め
                        if (targetMonthRange.FromDate != pastCompTerm.StartDate)
                        {
                            TormetoMessageBox.ShowExclamation(this, "月度範囲が会計期間と一致していません。", this.Controller.ClientInfo.Caption);
                            this.TableMonthRange.SetCellFocus(firstValidMonthRange.OrderNumber - 1, "CellStartDate");
                            return false;
                        }

                        // 最初の月度範囲を記憶する
                        lastValidMonthRange = targetMonthRange;
                    }
                    else
                    {
                        // 前月度
                        if (lastValidMonthRange.ToDate.AddDays(1) != targetMonthRange.FromDate)
                        {
                            TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
                            this.TableMonthRange.SetCellFocus(firstValidMonthRange.OrderNumber - 1, "CellStartDate");
                            return false;
                        }

                        // 四半期、次へ移動できる四半期もOKとする
                        if (targetMonthRange.QuarterMode != lastValidMonthRange.QuarterMode
                            && targetMonthRange.QuarterMode != GetNextQuarterMode(lastValidMonthRange.QuarterMode))
                        {
                            TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
                            this.TableMonthRange.SetCellFocus(firstValidMonthRange.OrderNumber - 1, "CellQuarterly");
                            return false;
                        }

                        // 月の連続性
                        int index2 = lastValidMonthRange.Month + 1;
                        if (index2 > 12)
                        {
                            index2 = 1;
                        }
                        if (targetMonthRange.Month != index2)
                        {
                            TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
                            this.TableMonthRange.SetCellFocus(firstValidMonthRange.OrderNumber - 1, "CellStartDate");
                            return false;
                        }

                        // 月度範囲の検証
                        if (!targetMonthRange.Validate())
                        {
                            TormetoMessageBox.ShowExclamation(this, targetMonthRange.GetInvalidMessage(), this.Controller.ClientInfo.Caption);
                            this.TableMonthRange.SetCellFocus(firstValidMonthRange.OrderNumber - 1, "CellStartDate");
                            return false;
                        }

                        // 参照アドレスを次に渡す
                        lastValidMonthRange = targetMonthRange;
                    }
                }
            }
            // At least one range must be enabled; otherwise focus goes to row 0's checkbox.
            if (lastValidMonthRange is null)
            {
                TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
                this.TableMonthRange.SetCellFocus(0, "CellEnableFlg");
                return false;
            }
            // The last enabled range must end exactly on the period's end date.
            if (lastValidMonthRange.ToDate != pastCompTerm.EndDate)
            {
                TormetoMessageBox.ShowExclamation(this, "月度範囲が会計期間と一致していません。", this.Controller.ClientInfo.Caption);
                this.TableMonthRange.SetCellFocus(firstValidMonthRange.OrderNumber - 1, "CellStartDate");
                return false;
            }

            return true;
        }

        /// <summary>決算期数 アクティブイベントのハンドラ</summary>
        private void ComboBoxYearBefore_Enter(object sender, EventArgs e)
        {
            // Moving from the date area to the year combo triggers the period check; its result is
            // ignored here, so focus still moves.
            if (IsRangeDateEdited)
            {
                CheckAccountPeriod();
            }
        }

        /// <summary>会計期間の日付エリアをロックする</summary>
        private void RangeDate_Enter(object sender, EventArgs e)
        {
            // A lock is requested each time the date area is entered. If the status is Lock, focus
            // is sent back to the combo, the error is shown, and the flag stays false, so no
            // period check follows.
            BusinessResult result = Controller.BeginLock();
            if (result.Status == BusinessStatus.Lock)
            {
                ComboBoxYearBefore.Focus();
                TormetoBusinessErrorBox.Show(this, result, Controller.ClientInfo.Caption);
                return;
            }

            IsRangeDateEdited = true;
        }

        /// <summary>ボタン OK アクティブイベントのハンドラ</summary>
        private void ButtonOk_Enter(object sender, EventArgs e)
        {
            // Ensures the period check and any auto-reset happen when focus moves straight from
            // the date area to OK.
            if (IsRangeDateEdited)
            {
                CheckAccountPeriod();
            }
        }

        /// <summary>決算期数の選択が変更された場合の処理を行う。</summary>
        private void ComboBoxYearBefore_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboBoxYearBefore.SelectedItem is null)
            {
                return;
            }

            YearNumberInfo numberInfo = (YearNumberInfo)ComboBoxYearBefore.SelectedItem;
            // Reselecting the year already being edited does nothing.
            if (Controller.EdittingEntity != null && numberInfo.YearBefore == Controller.EdittingEntity.YearBefore)
            {
                return;
            }

            // When the controller refuses the change, the combo is set back to the year still
            // being edited. If that raises this handler again, the same-year check returns at
            // once.
            if (!Controller.ChangeEdittingEntity(numberInfo.YearBefore))
            {
                // 変更前の項目に復帰
                ComboBoxYearBefore.SelectedItem = new YearNumberInfo() { YearBefore = Controller.EdittingEntity.YearBefore, CurrentTermNumber = Controller.Comp.Number };
            }
        }

        /// <summary>入力行が変更された場合の処理を行う。</summary>
        private void TableMonthRange_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // 会計期間のチェックを行う。
            if (IsRangeDateEdited)
            {
                // Cancelling blocks moving into another row while the period is invalid.
                if (!CheckAccountPeriod())
                {
                    // 会計期間が不正
                    args.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>日付 開始 が変更された場合の処理を行う。</summary>
        private void RangeDate_DateChangedFrom(object sender, EventArgs e)
        {
            // Any change to the start date marks the form modified, so closing will ask whether to
            // save.
            if (!IsModified)
            {
                IsModified = true;
            }
        }

        /// <summary>日付 終了 が変更された場合の処理を行う。</summary>
        private void RangeDate_DateChangedTo(object sender, EventArgs e)
        {
            // Any change to the end date marks the form modified, just as a start-date change
            // does.
            if (!IsModified)
            {
                IsModified = true;
            }
        }

        /// <summary>テーブルデータ変更の処理を行う。</summary>
        private void TableMonthRange_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            if (!IsModified)
            {
                IsModified = true;
            }

            // InputRow is the row being edited, which the flag handling below acts on.
            int rowIndex = this.TableMonthRange.InputRow;

            // 有効フラグ
            if (args.CellName == "CellEnableFlg")
            {
                // Ticking or unticking the flag enables or disables the row's start, end and
                // quarterly cells (Columns 0 to 2).
                TormetoRow row = this.TableMonthRange.Rows[rowIndex];
                row.Columns[0].Cells[0].Enabled = (bool)args.EditingValue;
                row.Columns[1].Cells[0].Enabled = (bool)args.EditingValue;
                row.Columns[2].Cells[0].Enabled = (bool)args.EditingValue;

                this.TableMonthRange.ValidateInputCellValue();

                // セル内容が空なら初期値を設定する
                if (this.TableMonthRange.GetCellValue(rowIndex, "CellStartDate") == null)
                {
                    this.TableMonthRange.SetCellValue(rowIndex, "CellStartDate", IntDate.Today);
                }

                if (this.TableMonthRange.GetCellValue(rowIndex, "CellEndDate") == null)
                {
                    this.TableMonthRange.SetCellValue(rowIndex, "CellEndDate", IntDate.Today);
                }

                if (this.TableMonthRange.GetCellValue(rowIndex, "CellQuarterly") == null)
                {
                    this.TableMonthRange.SetCellValue(rowIndex, "CellQuarterly", new QuarterModeInfo(QuarterMode.Qtr1)); // 四半期
                    this.TableMonthRange.SetCellValue(rowIndex, "CellHalfYearly", new HalfModeInfo(HalfMode.Half1));      // 半期
                }
            }
        }

        private void TableMonthRange_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // InputRow is the row whose cell is being validated.
            int rowIndex = this.TableMonthRange.InputRow;

            // 終了年月日
            if (args.CellName == "CellEndDate")
            {
                IntDate endDate = IntDate.Empty;
                if (args.NewValue != null)
                {
                    endDate = (IntDate)args.NewValue;
                }

                // A new end date pushes its next day into the following row's start (see
                // ValidateMonthlyEndDate); an empty cell is passed as IntDate.Empty.
                this.ValidateMonthlyEndDate(rowIndex, endDate);
            }

            // 四半期
            if (args.CellName == "CellQuarterly")
            {
                // The half-year follows the quarter: a cleared quarter gives None, Qtr1/Qtr2 give
                // Half1 and Qtr3/Qtr4 give Half2. Other quarter values leave the half-year
                // unchanged.
                QuarterModeInfo quarterMode = args.NewValue as QuarterModeInfo;

                if (quarterMode is null)
                {
                    this.TableMonthRange.SetCellValue(rowIndex, "CellHalfYearly", new HalfModeInfo(HalfMode.None));
                    return;
                }

                if (quarterMode.QuarterMode == QuarterMode.Qtr1 || quarterMode.QuarterMode == QuarterMode.Qtr2)
                {
                    this.TableMonthRange.SetCellValue(rowIndex, "CellHalfYearly", new HalfModeInfo(HalfMode.Half1));
                    return;
                }

                if (quarterMode.QuarterMode == QuarterMode.Qtr3 || quarterMode.QuarterMode == QuarterMode.Qtr4)
                {
                    this.TableMonthRange.SetCellValue(rowIndex, "CellHalfYearly", new HalfModeInfo(HalfMode.Half2));
                    return;
                }
            }
        }

        private void TableMonthRange_GotCellFocus(object sender, CellEventArgs args)
        {
            // フォーカスが来たときにロックを取りに行く
            if (!IsModified)
            {
                // A lock is requested on each cell focus until something is modified; once
                // IsModified is true, no further request is made.
                BusinessResult result = Controller.BeginLock();
                if (result.Status == BusinessStatus.Lock)
                {
                    ComboBoxYearBefore.Focus();
                    TormetoBusinessErrorBox.Show(this, result, Controller.ClientInfo.Caption);
                    return;
                }
            }
            // A failed period check stops the end-date adjustment below.
            if (IsRangeDateEdited)
            {
                if (!CheckAccountPeriod())
                {
                    return;
                }
            }

            // 初期の状態では何もしない
            if (this.TableMonthRange.GetCellValue(this.TableMonthRange.InputRow, "CellStartDate") == null)
            {
                return;
            }

            // 開始年月日と終了年月日の逆転を修正
            if (args.CellName == "CellEndDate")
            {
                IntDate fromDate = IntDate.Empty;
                object val = this.TableMonthRange.GetCellValue(this.TableMonthRange.InputRow, "CellStartDate");
                if (val != null)
                {
                    fromDate = (IntDate)val;
                }

                IntDate toDate = IntDate.Empty;
                val = this.TableMonthRange.GetCellValue(this.TableMonthRange.InputRow, "CellEndDate");
                if (val != null)
                {
                    toDate = (IntDate)val;
                }

                // Entering the end cell with an empty end, or one earlier than the start, copies
                // the start into it. For example, a start of 4/10 and an end of 4/5 give an end of
                // 4/10.
                if (toDate == IntDate.Empty || toDate < fromDate)
                {
                    this.TableMonthRange.SetCellValue(this.TableMonthRange.InputRow, "CellEndDate", fromDate);
                }
            }
        }

        /// <summary>
        /// 使っているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 <c>true</c>、破棄されない場合は <c>false</c>。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base form
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            FlowLayoutPanel = new TormetoFlowLayoutPanel();
            ComboBoxYearBefore = new TormetoLabeledComboBox();
            RangeDate = new AccRangeDate();
            LabelMonthRange = new TORMETO.Controls.TormetoLabel();
            TableMonthRange = new TORMETO.Controls.TormetoTable();
            FlowLayoutPanel.SuspendLayout();
            SuspendLayout();
            // 
            // ButtonOK
            // 
            ButtonOK.Location = new System.Drawing.Point(411, 368);
            ButtonOK.Text = "登録(F5)";
            ButtonOK.Enter += ButtonOk_Enter;
            // 
            // ButtonCancel
            // 
            ButtonCancel.Location = new System.Drawing.Point(489, 368);
            // 
            // ButtonHelp
            // 
            ButtonHelp.Location = new System.Drawing.Point(489, 368);
            // 
            // FlowLayoutPanel
            // 
            FlowLayoutPanel.AutoSize = true;
            FlowLayoutPanel.Controls.Add(ComboBoxYearBefore);
            FlowLayoutPanel.Controls.Add(RangeDate);
            FlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            FlowLayoutPanel.Name = "FlowLayoutPanel";
            FlowLayoutPanel.Size = new System.Drawing.Size(344, 48);
            FlowLayoutPanel.TabIndex = 0;
            // 
            // ComboBoxYearBefore
            // 
            ComboBoxYearBefore.ClientProcess = null;
            ComboBoxYearBefore.DropDownWidth = 96;
            FlowLayoutPanel.SetFlowBreak(ComboBoxYearBefore, true);
            ComboBoxYearBefore.LabelText = "決算期数(&N)";
            ComboBoxYearBefore.Location = new System.Drawing.Point(0, 0);
            ComboBoxYearBefore.MaxLabelLength = 13;
            ComboBoxYearBefore.MaxTextLength = 16;
            ComboBoxYearBefore.Name = "ComboBoxYearBefore";
            ComboBoxYearBefore.SelectedIndex = -1;
            ComboBoxYearBefore.SelectedItem = null;
            ComboBoxYearBefore.SelectedText = "";
            ComboBoxYearBefore.SelectedValue = null;
            ComboBoxYearBefore.Size = new System.Drawing.Size(174, 20);
            ComboBoxYearBefore.TabIndex = 0;
            ComboBoxYearBefore.SelectedIndexChanged += ComboBoxYearBefore_SelectedIndexChanged;
            ComboBoxYearBefore.Enter += ComboBoxYearBefore_Enter;
            // 
            // RangeDate
            // 
            RangeDate.AccTermFrom = new DateTime(1868, 9, 8, 0, 0, 0, 0);
            RangeDate.AccTermTo = new DateTime(2087, 12, 31, 0, 0, 0, 0);
            RangeDate.AutoTopMargin = false;
            RangeDate.ClientProcess = null;
            RangeDate.Holidays = null;
            RangeDate.Location = new System.Drawing.Point(0, 28);
            RangeDate.Margin = new Padding(0, 9, 0, 0);
            RangeDate.MaxLabelLength = 13;
            RangeDate.MessageCaption = "";
            RangeDate.Name = "RangeDate";
            RangeDate.ProgramName = "";
            RangeDate.RangeGroupBoxText = "会計期間(&T)";
            RangeDate.RangeGroupBoxVisible = false;
            RangeDate.Size = new System.Drawing.Size(344, 20);
            RangeDate.TabIndex = 1;
            RangeDate.YearEnabled = true;
            RangeDate.DateChangedFrom += RangeDate_DateChangedFrom;
            RangeDate.DateChangedTo += RangeDate_DateChangedTo;
            RangeDate.Enter += RangeDate_Enter;
            // 
            // LabelMonthRange
            // 
            LabelMonthRange.Location = new System.Drawing.Point(12, 68);
            LabelMonthRange.Name = "LabelMonthRange";
            LabelMonthRange.Size = new System.Drawing.Size(120, 20);
            LabelMonthRange.TabIndex = 1;
            LabelMonthRange.Text = "月度範囲(&R):";
            // 
            // TableMonthRange
            // 
            TableMonthRange.AutoInputMode = true;
            TableMonthRange.BodyRowCount = 12;
            TableMonthRange.ContextMenu = null;
            TableMonthRange.HeadContextMenu = null;
            TableMonthRange.ImeMode = System.Windows.Forms.ImeMode.Disable;
            TableMonthRange.InputFrameMode = true;
            TableMonthRange.Location = new System.Drawing.Point(12, 88);
            TableMonthRange.Margin = new Padding(0);
            TableMonthRange.Name = "TableMonthRange";
            TableMonthRange.SelectedMultiArea = new Rectangle[0];
            TableMonthRange.Size = new System.Drawing.Size(549, 268);
            TableMonthRange.TabIndex = 2;
            TableMonthRange.CellValueChanged += TableMonthRange_CellValueChanged;
            TableMonthRange.GotCellFocus += TableMonthRange_GotCellFocus;
            TableMonthRange.ValidatingCell += TableMonthRange_ValidatingCell;
            TableMonthRange.EnterInputRow += TableMonthRange_EnterInputRow;
            // 
            // PastCompTermDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(573, 424);
            Controls.Add(FlowLayoutPanel);
            Controls.Add(LabelMonthRange);
            Controls.Add(TableMonthRange);
            HelpVisible = false;
            Name = "PastCompTermDialog";
            OkText = "登録";
            Text = "過年度会計期間の設定";
            Controls.SetChildIndex(TableMonthRange, 0);
            Controls.SetChildIndex(LabelMonthRange, 0);
            Controls.SetChildIndex(FlowLayoutPanel, 0);
            Controls.SetChildIndex(ButtonCancel, 0);
            Controls.SetChildIndex(ButtonOK, 0);
            Controls.SetChildIndex(ButtonHelp, 0);
            FlowLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Combo item for a quarter. ToString supplies the display text through
        /// TermTool.GetEnumFieldText, and equality uses only the mode.
        /// </summary>
        private class QuarterModeInfo
        {
            public QuarterMode QuarterMode { get; private set; }

            public QuarterModeInfo(QuarterMode quarterMode)
            {
                QuarterMode = quarterMode;
            }

            public override string ToString()
            {
                return TermTool.GetEnumFieldText(QuarterMode.GetType(), QuarterMode);
            }

            public override bool Equals(object obj)
            {
                QuarterModeInfo quarterModeInfo = obj as QuarterModeInfo;

                if (quarterModeInfo is null)
                {
                    return false;
                }

                // Two wrappers of the same mode are equal, so a value set with a new instance
                // matches the combo's item.
                return QuarterMode == quarterModeInfo.QuarterMode;
            }
            
            public override int GetHashCode()
            {
                // The hash follows the mode, consistent with Equals.
                return QuarterMode.GetHashCode();
            }
        }

        /// <summary>
        /// Combo item for a half-year, built like QuarterModeInfo with equality by mode only.
        /// </summary>
        private class HalfModeInfo
        {
            public HalfMode HalfMode { get; private set; }

            public HalfModeInfo(HalfMode halfMode)
            {
                HalfMode = halfMode;
            }

            public override string ToString()
            {
                // Any mode other than Half1 or Half2, including None, is shown as a full-width
                // dash.
                if (HalfMode != HalfMode.Half1 && HalfMode != HalfMode.Half2)
                {
                    return "－";
                }
                return TermTool.GetEnumFieldText(HalfMode.GetType(), HalfMode);
            }

            public override bool Equals(object obj)
            {
                HalfModeInfo halfModeInfo = obj as HalfModeInfo;

                if (halfModeInfo is null)
                {
                    return false;
                }

                // Two wrappers holding the same half-year mode compare equal.
                return HalfMode == halfModeInfo.HalfMode;
            }

            public override int GetHashCode()
            {
                return HalfMode.GetHashCode();
            }
        }
    }
}
