/*
 * Runs a dialog for editing one past accounting term: a date range in RangeDate, plus a table of
 * up to twelve month ranges, each with an enabled flag, start and end dates, a quarter and a
 * derived half. Values move between the controls and the BEPastCompTerm held by
 * Controller.EdittingEntity in two directions: InitializeFormItemValues and EntityToTable fill the
 * controls, and RetrieveFormItemValues reads them back and renumbers the month ranges. IsModified
 * marks unsaved edits, and closing the dialog asks whether to save them. IsRangeDateEdited defers
 * the one-year check and the month auto-fill for the term until focus leaves RangeDate. A
 * controller lock is taken with BeginLock when editing starts and released with UnLock in
 * OnClosed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.NH30
{
	/// <summary>
	/// 月度会計期間の過年度期間を設定するダイアログです。
	/// </summary>
	public class PastCompTermDialog : TormetoDialog
	{
		#region 列挙体 --------------------------------------------------
		#region QuarterModeInfo
		/// <summary>
		/// Wraps a QuarterMode as a combo item whose text comes from TermTool. Equality and hash
		/// follow the wrapped mode, so a fresh instance stored in a cell equals the matching entry
		/// in SelectItems.
		/// </summary>
		private class QuarterModeInfo
		{
			public QuarterMode QuarterMode { get; private set; }
			public QuarterModeInfo(QuarterMode quarterMode)
			{
				this.QuarterMode = quarterMode;
			}
			public override string ToString()
			{
				return TermTool.GetEnumFieldText(QuarterMode.GetType(), QuarterMode);
			}
			public override bool Equals(object obj)
			{
				QuarterModeInfo convObj = obj as QuarterModeInfo;
				if (convObj == null)
				{
					return false;
				}
				return QuarterMode == convObj.QuarterMode;
			}
			public override int GetHashCode()
			{
				return QuarterMode.GetHashCode();
			}
		}
		#endregion
		#region HalfModeInfo
		/// <summary>
		/// Wraps a HalfMode as a combo item. Equality and hash follow the wrapped mode, as in
		/// QuarterModeInfo.
		/// </summary>
		private class HalfModeInfo
		{
			public HalfMode HalfMode { get; private set; }
			public HalfModeInfo(HalfMode halfMode)
			{
				this.HalfMode = halfMode;
			}
			public override string ToString()
			{
				// Only Half1 and Half2 get enum text; any other mode, such as None, is shown as a
				// dash.
				if (HalfMode == HalfMode.Half1 || HalfMode == HalfMode.Half2)
				{
					return TermTool.GetEnumFieldText(HalfMode.GetType(), HalfMode);
				}
				else
				{
					return "－";
				}
			}
			public override bool Equals(object obj)
			{
				HalfModeInfo convObj = obj as HalfModeInfo;
				if (convObj == null)
				{
					return false;
				}
				return HalfMode == convObj.HalfMode;
			}
			public override int GetHashCode()
			{
				return HalfMode.GetHashCode();
			}
		}
		#endregion
		#endregion

		#region フィールド --------------------------------------------------
		/// <summary>
		/// Set to true by the range-date and table change handlers; OnClosing reads it to decide
		/// whether to prompt, and TableMonthRange_GotCellFocus reads it to decide whether to take
		/// the lock.
		/// </summary>
		private bool m_IsModified;
		#endregion

		#region プロパティ --------------------------------------------------
		/// <summary>
		/// コントローラを取得又は設定します。
		/// </summary>
		public PastCompTermDialogController Controller { get; set; }
		/// <summary>
		/// 更新が行われたかどうかを設定又は取得します。
		/// </summary>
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
		/// <summary>
		/// 会計期間がEnterで入力されているかどうかを取得又は設定します。
		/// </summary>
		private bool IsRangeDateEdited { get; set; }
		#endregion

		#region 公開メソッド --------------------------------------------------
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public PastCompTermDialog()
		{
			InitializeComponent();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// The table layout is built first so that InitializeControls and InitializeSize work
			// on a table that already has its columns. InitializeSize runs last and measures the
			// table with whatever DataRowCount it holds at that point.
			if (this.IsHandleCreated && !this.IsDisposed)
			{
				InitializeTableMonthRange();
				InitializeControls();
				InitializeSize();
			}
		}

		protected override void ClickOkButton()
		{
			// Answering No skips Update but still reaches base.ClickOkButton. If Update fails,
			// DialogResult is reset to None so the dialog stays open with the user's edits.
			this.RangeDate.Exchange();

			DialogResult ret = TormetoMessageBox.Show(
				this,
				"編集中の内容を登録してよろしいですか？",
				Controller.ClientInfo.Caption,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1);

			if (ret == DialogResult.Yes)
			{
				if (!this.Controller.Update())
				{
					this.DialogResult = DialogResult.None;
					return;
				}
			}

			base.ClickOkButton();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// The prompt appears only when IsModified is set. Yes saves and cancels the close if
			// Update fails, No closes without saving, and Cancel keeps the dialog open.
			base.OnClosing(e);
            
			if (IsModified)
			{
                this.RangeDate.Exchange();

				DialogResult ret = TormetoMessageBox.Show(
					this,
					"編集中の内容は未登録です。登録してもよろしいですか？",
					Controller.ClientInfo.Caption,
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1);

				if (ret == DialogResult.Yes)
				{
					if (!this.Controller.Update())
					{
						e.Cancel = true;
						return;
					}
				}
				else if (ret == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
			}
			
            // CheckChain runs on every close attempt, whether or not there were edits, and a false
            // result keeps the dialog open.
            if (!this.Controller.CheckChain())
			{
				e.Cancel = true;
				return;
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			// Releases the lock taken by BeginLock in RangeDate_Enter or
			// TableMonthRange_GotCellFocus.
			this.Controller.UnLock();
			base.OnClosed(e);
		}
		#endregion

		#region 非公開メソッド --------------------------------------------------
		#region 初期化系メソッド
		private void InitializeControls()
		{
			this.RangeDate.CalendarStyle = this.Controller.Comp.KoyomiMode == KoyomiMode.Seireki ? CalendarStyle.Seireki : CalendarStyle.Wareki;

			int currentNumber = this.Controller.Comp.Number;

			// One entry is added per earlier term the current term number allows, up to four. For
			// example, Number 1 gives an empty list, Number 3 gives two entries, and Number 5 or
			// more gives all four.
			if (currentNumber >= 2)
			{
				ComboBoxYearBefore.Items.Add(new YearNumberInfo { YearBefore = YearBefore.YearLastBefore, CurrentTermNumber = currentNumber });
			}
			if (currentNumber >= 3)
			{
				ComboBoxYearBefore.Items.Add(new YearNumberInfo { YearBefore = YearBefore.YearBeforeLastBefore, CurrentTermNumber = currentNumber });
			}
			if (currentNumber >= 4)
			{
				ComboBoxYearBefore.Items.Add(new YearNumberInfo { YearBefore = YearBefore.YearBeforeLastBefore1, CurrentTermNumber = currentNumber });
			}
			if (currentNumber >= 5)
			{
				ComboBoxYearBefore.Items.Add(new YearNumberInfo { YearBefore = YearBefore.YearBeforeLastBefore2, CurrentTermNumber = currentNumber });
			}

			if (ComboBoxYearBefore.Items.Count > 0)
			{
				// Selecting index 0 raises SelectedIndexChanged. The explicit ChangeEdittingEntity
				// call that follows makes sure the nearest earlier term is the one being edited.
				ComboBoxYearBefore.SelectedIndex = 0;
				this.Controller.ChangeEdittingEntity(YearBefore.YearLastBefore);
			}
		}

		private void InitializeSize()
		{
			// Sizes the table to its header, its data rows and its footer. The form then shrinks
			// by the gap now left between the table and ButtonOK, minus the normal gap between
			// ButtonOK and the status bar. For example, with a 40-pixel gap above the button and a
			// 10-pixel gap below it, the form loses 30 pixels.
			TableMonthRange.Height = TableMonthRange.HeadHeight + TableMonthRange.BodyHeight * TableMonthRange.DataRowCount + TableMonthRange.FootHeight;
			this.Height -= (ButtonOK.Top - TableMonthRange.Bottom) - (StatusBar.Top - ButtonOK.Bottom);
		}

		#region 月の範囲表

		#region InitializeTableMonthRange

		private void InitializeTableMonthRange()
		{
			AddHeaderForTableMonthRange();
			AddBodyForTableMonthRange();
			// Each body row gets its own start, end and quarter columns. Their per-row cells are
			// the Columns[0], [1] and [2] whose Enabled flag EntityToTable and
			// TableMonthRange_CellValueChanged switch with the row's enabled checkbox.
			for (int i = 0; i < TableMonthRange.BodyRowCount; i++)
			{
				TableMonthRange.Rows[i] = new TormetoRow();

				TormetoRowColumn rowCol1 = new TormetoRowColumn("ColStartDate");
				TableMonthRange.Rows[i].Columns.Add(rowCol1);
				rowCol1.Cells.Add(new TormetoRowCell("CellStartDate"));

				TormetoRowColumn rowCol2 = new TormetoRowColumn("ColEndDate");
				TableMonthRange.Rows[i].Columns.Add(rowCol2);
				rowCol2.Cells.Add(new TormetoRowCell("CellEndDate"));

				TormetoRowColumn rowCol3 = new TormetoRowColumn("ColQuarterly");
				TableMonthRange.Rows[i].Columns.Add(rowCol3);
				rowCol3.Cells.Add(new TormetoRowCell("CellQuarterly"));
			}
			TableMonthRange.UpdateTable();
		}

		#endregion

		#region #InitializeTableMonthRange
		private void AddHeaderForTableMonthRange()
		{
			TormetoColumn newCol = null;
			PointF point = new PointF(0, 0);
			// The six captions and widths must stay in the same order as the body columns added in
			// AddBodyForTableMonthRange, which use the same widths: 12, 7, 23, 23, 16 and 10.
			string[] headerCaptions = { "月度", "有効", "開始年月日", "終了年月日", "四 半 期", "半期" };
			float[] headerWidths = { 12, 7, 23, 23, 16, 10 };

			for (int i = 0; i < headerCaptions.Length; i++)
			{
				newCol = new TormetoColumn(string.Empty, headerWidths[i]);
				newCol.Cells.Add(CreateCaptionCell(headerCaptions[i]));
				TableMonthRange.HeadColumns.Add(newCol);
			}

			TableMonthRange.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
			TableMonthRange.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.ReportTitleBackColor;
		}

		private void AddBodyForTableMonthRange()
		{
			TormetoColumn newCol = null;
			TormetoCell newCell = null;

			newCol = CreateDefaultColumn(12);
			newCol.Style = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor);
			newCol.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableTitleForeColor, DefaultLabelStyle.TableTitleBackColor);
			// The month label cell is display-only: it is disabled, and its partner is the enabled
			// checkbox next to it.
			newCell = new TormetoCell("CellMonth", CellType.Format);
			newCell.CellStyle.Alignment = System.Drawing.StringAlignment.Far;
			newCell.EditMode = true;
			newCell.Enabled = false;
			newCell.TextWidth = 10f;
			newCell.Partner = "CellEnableFlg";
			newCol.Cells.Add(newCell);
			TableMonthRange.BodyColumns.Add(newCol);

			newCol = CreateDefaultColumn(7);
			newCell = new TormetoCell("CellEnableFlg", CellType.Check);
			newCell.EditMode = true;
			// New rows start enabled.
			newCell.DefaultValue = true;
			newCol.Cells.Add(newCell);
			TableMonthRange.BodyColumns.Add(newCol);

			newCol = new TormetoColumn("ColStartDate", 23);
			newCol.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
			newCol.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
			newCell = new TormetoCell("CellStartDate", CellType.Date);
			newCell.EditMode = true;
			newCell.CellStyle.BorderSide = CellBorderSide.All;
			newCell.CellStyle.Border = BorderStyle.Fixed3D;
			newCell.CellStyle.Alignment = StringAlignment.Near;
			// Date cells use the Seireki or Wareki calendar, following the company's KoyomiMode,
			// as RangeDate does.
			newCell.DateCalendarStyle = this.Controller.Comp.KoyomiMode == KoyomiMode.Seireki ? CalendarStyle.Seireki : CalendarStyle.Wareki;
			newCol.Cells.Add(newCell);
			TableMonthRange.BodyColumns.Add(newCol);

			newCol = new TormetoColumn("ColEndDate", 23);
			newCol.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
			newCol.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
			newCell = new TormetoCell("CellEndDate", CellType.Date);
			newCell.TextWidth = 23;
			newCell.EditMode = true;
			newCell.CellStyle.BorderSide = CellBorderSide.All;
			newCell.CellStyle.Border = BorderStyle.Fixed3D;
			newCell.CellStyle.Alignment = StringAlignment.Near;
			newCell.DateCalendarStyle = this.Controller.Comp.KoyomiMode == KoyomiMode.Seireki ? CalendarStyle.Seireki : CalendarStyle.Wareki;
			newCol.Cells.Add(newCell);
			TableMonthRange.BodyColumns.Add(newCol);

			newCol = new TormetoColumn("ColQuarterly", 16);
			newCol.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
			newCol.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
			newCell = new TormetoCell("CellQuarterly", CellType.ComboBox);
			newCell.EditMode = true;
			newCell.CellStyle.BorderSide = CellBorderSide.All;
			newCell.CellStyle.Border = BorderStyle.Fixed3D;
			newCell.TableType = typeof(object);
			newCell.SelectItems = new object[]
			{
				new QuarterModeInfo(QuarterMode.Qtr1),
				new QuarterModeInfo(QuarterMode.Qtr2),
				new QuarterModeInfo(QuarterMode.Qtr3),
				new QuarterModeInfo(QuarterMode.Qtr4)
			};
			newCol.Cells.Add(newCell);
			TableMonthRange.BodyColumns.Add(newCol);

			newCol = CreateDefaultColumn(10);
			newCol.Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
			newCol.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor);
			newCell = new TormetoCell("CellHalfYearly", CellType.ComboBox);
			// The half cell cannot be edited directly. TableMonthRange_ValidatingCell sets its
			// value from the quarter chosen in the same row.
			newCell.EditMode = false;
			newCell.CellStyle.BorderSide = CellBorderSide.All;
			newCell.CellStyle.Border = BorderStyle.Fixed3D;
			newCell.CellStyle.Alignment = StringAlignment.Center;
			newCell.TableType = typeof(object);
			newCell.SelectItems = new object[]
			{
				new HalfModeInfo(HalfMode.None),
				new HalfModeInfo(HalfMode.Half1),
				new HalfModeInfo(HalfMode.Half2)
			};
			newCell.Partner = "CellQuarterly";
			newCol.Cells.Add(newCell);
			TableMonthRange.BodyColumns.Add(newCol);
		}

		private TormetoCell CreateCaptionCell(string caption)
		{
			TormetoCell newCell = new TormetoCell(string.Empty, CellType.Label);
			newCell.CellStyle.LineAlignment = StringAlignment.Center;
			newCell.CellStyle.Alignment = StringAlignment.Center;
			newCell.CellStyle.FixText = caption;
			newCell.CellStyle.Border = BorderStyle.Fixed3D;

			return newCell;
		}

		private TormetoColumn CreateDefaultColumn(float width)
		{
			return new TormetoColumn(string.Empty, width)
			{
				Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor),
				AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor)
			};
		}
		#endregion

		#endregion
		#endregion

		#region 検証系メソッド
		/// <summary>
		/// フォーム項目を検証します。
		/// </summary>
		public bool ValidateInputValues()
		{
			// Checks run in order and stop at the first failure. CheckAccountPeriod can rebuild
			// the month ranges before CheckMonthRanges reads them.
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
		#endregion

		#region フォーム項目関連

		public void InitializeFormItemValues()
		{
			if (this.Controller.EdittingEntity == null)
			{
				return;
			}

			BEPastCompTerm pastCompTerm = this.Controller.EdittingEntity;

			IntDate startDate = pastCompTerm.StartDate;
			IntDate endDate = pastCompTerm.EndDate;
			// An empty start date means the term has no dates yet, so both ends of the range
			// default to today.
			if (startDate == IntDate.Empty)
			{
				startDate = IntDate.Today;
				endDate = IntDate.Today;
			}
			this.RangeDate.FromIntDate = startDate;
			this.RangeDate.ToIntDate = endDate;

			EntityToTable(pastCompTerm);
		}

		public void RetrieveFormItemValues(BEPastCompTerm pastCompTerm)
		{
			pastCompTerm.StartDate = this.RangeDate.FromIntDate;
			pastCompTerm.EndDate = this.RangeDate.ToIntDate;

			// Table row i maps to the entity whose OrderNumber is i + 1, the same mapping
			// EntityToTable uses. Every order number from 1 to Count is expected to be present.
			for (int i = 0; i < pastCompTerm.PastMonthRangeList.Count; i++)
			{
				int orderNumber = i + 1;
				BEPastMonthRange entity = pastCompTerm.PastMonthRangeList.Find(delegate(BEPastMonthRange target)
				{
					return target.OrderNumber == orderNumber;
				});

				entity.State = (bool)TableMonthRange.GetCellValue(i, "CellEnableFlg");
				// Disabled rows have their dates cleared to Empty and their quarter and half set
				// to None, whatever the table still shows for them.
				if (entity.State)
				{
					IntDate fromDate = IntDate.Empty;
					object fromDateObj = TableMonthRange.GetCellValue(i, "CellStartDate");
					if (fromDateObj != null)
					{
						fromDate = (IntDate)fromDateObj;
					}
					IntDate toDate = IntDate.Empty;
					object toDateObj = TableMonthRange.GetCellValue(i, "CellEndDate");
					if (toDateObj != null)
					{
                        toDate = (IntDate)toDateObj;
					}
					entity.FromDate = fromDate;
					entity.ToDate = toDate;
					entity.QuarterMode = ((QuarterModeInfo)TableMonthRange.GetCellValue(i, "CellQuarterly")).QuarterMode;
					entity.HalfMode = ((HalfModeInfo)TableMonthRange.GetCellValue(i, "CellHalfYearly")).HalfMode;
				}
				else
				{
					entity.FromDate = IntDate.Empty;
					entity.ToDate = IntDate.Empty;
					entity.QuarterMode = QuarterMode.None;
					entity.HalfMode = HalfMode.None;
				}
			}

			// Renumbering runs after all rows are read, so it sees the final states and start
			// dates.
			AdjustOrderNumber(pastCompTerm.PastMonthRangeList);
		}

		/// <summary>
		/// オーダ番号を月の範囲がEnableBitにある場合にそれに応じて振り直す。
		/// </summary>
		private static void AdjustOrderNumber(List<BEPastMonthRange> pastMonthRangeList)
		{
			// The candidate begins as the first list element and is replaced by any enabled range
			// with an earlier start date. The result is taken as the first month of the term.
			BEPastMonthRange firstMonthRange = null;
			pastMonthRangeList.ForEach(delegate(BEPastMonthRange target)
			{
				if (firstMonthRange == null || (target.State && target.FromDate < firstMonthRange.FromDate))
				{
					firstMonthRange = target;
				}
			});

			for (int i = 0; i < pastMonthRangeList.Count; i++)
			{
				int orderNumber = i + 1;
				// Order numbers follow the calendar from that month and wrap after December. For
				// example, with April first, April gets 1, December gets 9, January gets 10 and
				// March gets 12. Each such month has to exist in the list.
				int month = firstMonthRange.Month + i;
				if (month > 12)
				{
					month -= 12;
				}

				BEPastMonthRange entity = pastMonthRangeList.Find(delegate(BEPastMonthRange target)
				{
					return target.Month == month;
				});

				entity.OrderNumber = orderNumber;
			}
		}

		private void EntityToTable(BEPastCompTerm pastCompTerm)
		{
			// The visible row count follows the list length, and row i shows the entity with
			// OrderNumber i + 1.
			TableMonthRange.DataRowCount = pastCompTerm.PastMonthRangeList.Count;
			for (int i = 0; i < pastCompTerm.PastMonthRangeList.Count; i++)
			{
				int orderNumber = i + 1;
				BEPastMonthRange entity = pastCompTerm.PastMonthRangeList.Find(delegate(BEPastMonthRange target)
				{
					return target.OrderNumber == orderNumber;
				});

				TableMonthRange.SetCellValue(i, "CellMonth", string.Format("{0}月度", StringTool.ToZenkakuKana(entity.Month.ToString())));
				TableMonthRange.SetCellValue(i, "CellEnableFlg", entity.State);
				if (entity.State)
				{
			 		TableMonthRange.SetCellValue(i, "CellStartDate", entity.FromDate);
					TableMonthRange.SetCellValue(i, "CellEndDate", entity.ToDate);
					TableMonthRange.SetCellValue(i, "CellQuarterly", new QuarterModeInfo(entity.QuarterMode));
					TableMonthRange.SetCellValue(i, "CellHalfYearly", new HalfModeInfo(entity.HalfMode));
				}
				else
				{
					// A disabled row shows blank dates and quarter, and its half is set to None so
					// that it reads as a dash.
					TableMonthRange.SetCellValue(i, "CellStartDate", null);
					TableMonthRange.SetCellValue(i, "CellEndDate", null);
					TableMonthRange.SetCellValue(i, "CellQuarterly", null);
					TableMonthRange.SetCellValue(i, "CellHalfYearly", new HalfModeInfo(HalfMode.None));
				}

				// Index 0, 1 and 2 are the row's start-date, end-date and quarter cells added in
				// InitializeTableMonthRange; they are editable only while the row is enabled.
				TableMonthRange.Rows[i].Columns[0].Cells[0].Enabled = entity.State;
				TableMonthRange.Rows[i].Columns[1].Cells[0].Enabled = entity.State;
				TableMonthRange.Rows[i].Columns[2].Cells[0].Enabled = entity.State;
			}
		}
		#endregion

		#region 振り分け関連
		/// <summary>
		/// 会計期間と月の範囲の自動振り分けを行います。
		/// </summary>
		private void AutoAdjustMonthRange()
		{
			// Finishes any date still being typed into RangeDate before its values are compared.
			this.RangeDate.CompleteCurrent();

			if (this.RangeDate.FromIntDate != this.Controller.EdittingEntity.StartDate ||
				this.RangeDate.ToIntDate != this.Controller.EdittingEntity.EndDate)
			{
				// The new range is stored in the entity even if the user declines the auto-fill,
				// so later comparisons and CheckMonthRanges use the new term dates.
				this.Controller.EdittingEntity.StartDate = this.RangeDate.FromIntDate;
				this.Controller.EdittingEntity.EndDate = this.RangeDate.ToIntDate;

				if (TormetoMessageBox.ShowQuestion(this, "会計期間が変更されました。\r\n月度範囲を自動設定してもよろしいですか？", this.Controller.ClientInfo.Caption, false))
				{
					// Accepting regenerates every month range from the new term and redraws the
					// whole table, replacing the user's rows.
					this.Controller.SetInitialMonthRanges();
					EntityToTable(this.Controller.EdittingEntity);
				}
			}
		}
		#endregion

		#region 自動補完関連
		/// <summary>
		/// 日付に終了年月（月度範囲の表）の入力補完を行います。
		/// </summary>
		/// <param name="rowIndex">終了年月が入力されている行インデックス</param>
		/// <param name="newValue">終了年月</param>
		private void ValidateMonthlyEndDate(int rowIndex, IntDate newValue)
		{
			// An end date equal to the term's end closes the last month, so no following start
			// date is filled in.
			if (newValue == this.RangeDate.ToIntDate)
			{
				return;
			}

			IntDate newConvValue = newValue.AddDays(1);
			// Stops when the next day would fall after 2087-12-31, the same upper bound set on
			// RangeDate.AccTermTo.
			if (newConvValue > (IntDate)20871231)
			{
				return;
			}

			// The last body row wraps to row 0. Otherwise the next row's start becomes the day
			// after this end; for example, a month ending on the 30th makes the next row start on
			// the 1st of the following month.
			if (rowIndex == TableMonthRange.BodyRowCount - 1)
			{
				TableMonthRange.SetCellValue(0, "CellStartDate", newConvValue);
				return;
			}

			TableMonthRange.SetCellValue(rowIndex + 1, "CellStartDate", newConvValue);
		}
		#endregion

		#region バリデータ関連
		/// <summary>
		/// 会計期間の項目を検証します。
		/// </summary>
		private bool CheckAccountPeriod()
		{
            // Only runs after RangeDate has been entered. Focus handlers call this when focus
            // moves to the year combo, the OK button or the table.
            if (!IsRangeDateEdited)
            {
                return true;
            }

			if (!AccEntityValidator.IsSafePeriodEndDate(this.RangeDate.FromIntDate, this.RangeDate.ToIntDate))
			{
				// On failure the flag stays set and focus returns to RangeDate, so the check runs
				// again on the next focus change.
				TormetoMessageBox.ShowExclamation(this, "会計期間は一年以内の範囲で入力してください。", this.Controller.ClientInfo.Caption);
				this.RangeDate.Focus();
				return false;
			}
			
			// The flag is cleared before AutoAdjustMonthRange shows its question box, so focus
			// events raised while that box is open find the flag already cleared and do not start
			// the check again.
			IsRangeDateEdited = false;

			AutoAdjustMonthRange();
			return true;
		}

		private bool ValidateMonthRangeRow(int rowIndex)
		{
			// A disabled row passes without checks.
			if (!(bool)TableMonthRange.GetCellValue(rowIndex, "CellEnableFlg"))
			{
				return true;
			}

			IntDate fromDate = IntDate.Empty;
			object fromDateObj = TableMonthRange.GetCellValue(rowIndex, "CellStartDate");
			if (fromDateObj != null)
			{
				fromDate = (IntDate)fromDateObj;
			}
			IntDate toDate = IntDate.Empty;
			object toDateObj = TableMonthRange.GetCellValue(rowIndex, "CellEndDate");
			if (toDateObj != null)
			{
				toDate = (IntDate)toDateObj;
			}
			
			QuarterMode quarterMode = ((QuarterModeInfo)TableMonthRange.GetCellValue(rowIndex, "CellQuarterly")).QuarterMode;

			try
			{
				BEPastMonthRange.ValidateFromDate(fromDate, true, true, "CellStartDate");
				BEPastMonthRange.ValidateFromDate(toDate, true, true, "CellEndDate");
				BEPastMonthRange.ValidateQuarterMode(quarterMode, true, true, "CellQuarterly");
			}
			catch (TormetoBEException exc)
			{
				// The exception's Tag carries the cell name passed to the validator, which is used
				// to put focus on the cell that failed.
				TormetoExceptionBox.Show(this, exc);
				TableMonthRange.SetCellFocus(rowIndex, exc.Tag.ToString());
				return false;
			}

			return true;
		}

		private static QuarterMode GetNextQuarterMode(QuarterMode quarterMode)
		{
			// Gives the quarter that may follow a given one. Qtr4 maps to itself, and any other
			// value, such as None, gives None.
			switch (quarterMode)
			{
				case QuarterMode.Qtr1:
					return QuarterMode.Qtr2;
				case QuarterMode.Qtr2:
					return QuarterMode.Qtr3;
				case QuarterMode.Qtr3:
				case QuarterMode.Qtr4:
					return QuarterMode.Qtr4;
			}
			return QuarterMode.None;
		}

		/// <summary>
		/// 月度範囲の項目を検証します。
		/// </summary>
		private bool CheckMonthRanges()
		{
			// 月の範囲表の連番索引が
			// エンティティと同一のものでは
			// エンティティと同一のものを取得できないため
			// エンティティ自体に格納を行ってチェックをします。
			BEPastCompTerm convPastCompTerm = this.Controller.EdittingEntity.Clone();
			// The clone receives the table values and AdjustOrderNumber renumbers it, so its
			// OrderNumber values give calendar order. The edit entity keeps the table's row order,
			// and each error focuses the row found through originalCurrentMonthRange.OrderNumber -
			// 1.
			RetrieveFormItemValues(convPastCompTerm);

			List<BEPastMonthRange> pastMonthRangeList = convPastCompTerm.PastMonthRangeList;

			BEPastMonthRange currentMonthRange = null;
			BEPastMonthRange originalCurrentMonthRange = null;

			for (int index = 0; index < pastMonthRangeList.Count; index++)
			{
				BEPastMonthRange targetMonthRange = pastMonthRangeList.Find(delegate(BEPastMonthRange target)
				{
					return target.OrderNumber == index + 1;
				});
				// Disabled rows are skipped. Because later enabled rows must follow on by month
				// and by date, the enabled rows have to form one unbroken run.
				if (targetMonthRange.State == true)
				{
					originalCurrentMonthRange = this.Controller.EdittingEntity.PastMonthRangeList.Find(delegate(BEPastMonthRange target)
					{
						return target.Month == targetMonthRange.Month;
					});

					// 開始日と終了日の月チェック
					if (targetMonthRange.Month != targetMonthRange.FromDate.Month)
					{
						// A range fails only when neither its start month nor its end month equals
						// its own Month.
						if (targetMonthRange.Month != targetMonthRange.ToDate.Month)
						{
							TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
							this.TableMonthRange.SetCellFocus(originalCurrentMonthRange.OrderNumber - 1, "CellStartDate");
							return false;
						}
					}

					// 月の長過ぎチェック
					IntDate currentToDate = targetMonthRange.FromDate.AddMonths(2);
					// The end must fall before the first day of the month two months after the
					// start. For example, a start in mid-April gives a limit of 1 June, so the
					// latest end accepted is 31 May.
					currentToDate = new IntDate(new DateTime(currentToDate.Year, currentToDate.Month, 1));
					if (targetMonthRange.ToDate >= currentToDate)
					{
						TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
						this.TableMonthRange.SetCellFocus(originalCurrentMonthRange.OrderNumber - 1, "CellStartDate");
						return false;
					}
					

					// 最初の入力チェック
					if (currentMonthRange == null)
					{
						// 会計期間の開始日と月の開始日チェック
						if (targetMonthRange.FromDate != convPastCompTerm.StartDate)
						{
							TormetoMessageBox.ShowExclamation(this, "月度範囲が会計期間と一致していません。", this.Controller.ClientInfo.Caption);
							this.TableMonthRange.SetCellFocus(originalCurrentMonthRange.OrderNumber - 1, "CellStartDate");
							return false;
						}

						// 最初の設定値を保持
						currentMonthRange = targetMonthRange;
					}
					else
					{
						// 連続性のチェック

						// 終了日の次が開始日になっているかチェック
						if (currentMonthRange.ToDate.AddDays(1) != targetMonthRange.FromDate)
						{
							TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
							this.TableMonthRange.SetCellFocus(originalCurrentMonthRange.OrderNumber - 1, "CellStartDate");
							return false;
						}

						// 四半期が一致もしくは、連続しているかチェック
						if (targetMonthRange.QuarterMode != currentMonthRange.QuarterMode)
						{
							// The quarter may stay the same or step to the next one. For example,
							// Qtr1 followed by Qtr2 passes, but Qtr1 followed by Qtr3 fails.
							if (targetMonthRange.QuarterMode != GetNextQuarterMode(currentMonthRange.QuarterMode))
							{
								TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
								this.TableMonthRange.SetCellFocus(originalCurrentMonthRange.OrderNumber - 1, "CellQuarterly");
								return false;
							}
						}

						// 月次が連続しているか
						int nextMonth = currentMonthRange.Month + 1;
						// December is followed by January.
						if (nextMonth > 12)
						{
							nextMonth = 1;
						}
						if (targetMonthRange.Month != nextMonth)
						{
							TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
							this.TableMonthRange.SetCellFocus(originalCurrentMonthRange.OrderNumber - 1, "CellStartDate");
							return false;
						}

						if (!targetMonthRange.Validate())
						{
							TormetoMessageBox.ShowExclamation(this, targetMonthRange.GetInvalidMessage(), this.Controller.ClientInfo.Caption);
							this.TableMonthRange.SetCellFocus(originalCurrentMonthRange.OrderNumber - 1, "CellStartDate");
							return false;
						}

						currentMonthRange = targetMonthRange;
					}

				}
			}

			// Fails when no row is enabled, and puts focus on the first row's checkbox.
			if (currentMonthRange == null)
			{
				TormetoMessageBox.ShowExclamation(this, "月度範囲が正しく設定されていません。\r\n月度範囲を確認してください。", this.Controller.ClientInfo.Caption);
				this.TableMonthRange.SetCellFocus(0, "CellEnableFlg");
				return false;
			}

			// 会計期間の終了日と月の終了日チェック
			if (currentMonthRange.ToDate != convPastCompTerm.EndDate)
			{
				TormetoMessageBox.ShowExclamation(this, "月度範囲が会計期間と一致していません。", this.Controller.ClientInfo.Caption);
				this.TableMonthRange.SetCellFocus(originalCurrentMonthRange.OrderNumber - 1, "CellStartDate");
				return false;
			}

			return true;
		}
		#endregion
		#endregion

		#region イベント ---------------------------------------------------
		private void ComboBoxYearBefore_Enter(object sender, EventArgs e)
		{
            if (IsRangeDateEdited)
            {
                CheckAccountPeriod();
            }
		}

		private void RangeDate_Enter(object sender, EventArgs e)
		{
			// The lock is taken when the user starts editing the range. If it fails, focus moves
			// back to the year combo, the error is shown and IsRangeDateEdited stays false.
			BusinessResult result = this.Controller.BeginLock();
			if (result.Status == BusinessStatus.Error)
			{
				this.ComboBoxYearBefore.Focus();
				TormetoBusinessErrorBox.Show(this, result, this.Controller.ClientInfo.Caption);
				return;
			}

            IsRangeDateEdited = true;
		}

		private void ButtonOk_Enter(object sender, EventArgs e)
		{
            if (IsRangeDateEdited)
            {
                CheckAccountPeriod();
            }
		}

		private void ComboBoxYearBefore_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ComboBoxYearBefore.SelectedItem == null)
			{
				return;
			}

			YearNumberInfo item = (YearNumberInfo)ComboBoxYearBefore.SelectedItem;
			if (this.Controller.EdittingEntity != null && item.YearBefore == this.Controller.EdittingEntity.YearBefore)
			{
				return;
			}
			// If the switch is refused, the combo is set back to the term still being edited. A
			// new YearNumberInfo is used for this, built with the current term number.
			if (!this.Controller.ChangeEdittingEntity(item.YearBefore))
			{
				ComboBoxYearBefore.SelectedItem = new YearNumberInfo { YearBefore = this.Controller.EdittingEntity.YearBefore, CurrentTermNumber = this.Controller.Comp.Number };
			}
		}

		private void TableMonthRange_EnterInputRow(object sender, InputRowEventArgs args)
		{
            if (IsRangeDateEdited)
            {
                // Cancelling here stops focus from entering a table row while the term range fails
                // its check.
                if (!CheckAccountPeriod())
                {
                    args.Cancel = true;
                }
            }
		}

		private void RangeDate_DateChangedFrom(object sender, EventArgs e)
		{
			if (!IsModified)
			{
				IsModified = true;
			}
		}

		private void RangeDate_DateChangedTo(object sender, EventArgs e)
		{
			if (!IsModified)
			{
				IsModified = true;
			}
		}

		private void TableMonthRange_CellValueChanged(object sender, EditingCellEventArgs args)
		{
			if (!IsModified)
			{
				IsModified = true;
			}

			int rowIdx = TableMonthRange.InputRow;

			if (args.CellName == "CellEnableFlg")
			{
				TormetoRow row = TableMonthRange.Rows[rowIdx];
				// Toggling the checkbox enables or disables the row's start, end and quarter cells
				// together. Empty dates are then filled with today, and an empty quarter is filled
				// with Qtr1 and Half1, so an enabled row never has blank required cells.
				row.Columns[0].Cells[0].Enabled = (bool)args.EditingValue;
				row.Columns[1].Cells[0].Enabled = (bool)args.EditingValue;
				row.Columns[2].Cells[0].Enabled = (bool)args.EditingValue;
				TableMonthRange.ValidateInputCellValue();

				if (TableMonthRange.GetCellValue(rowIdx, "CellStartDate") == null)
				{
					TableMonthRange.SetCellValue(rowIdx, "CellStartDate", IntDate.Today);
				}
				if (TableMonthRange.GetCellValue(rowIdx, "CellEndDate") == null)
				{
					TableMonthRange.SetCellValue(rowIdx, "CellEndDate", IntDate.Today);
				}

				if (TableMonthRange.GetCellValue(rowIdx, "CellQuarterly") == null)
				{
					TableMonthRange.SetCellValue(rowIdx, "CellQuarterly", new QuarterModeInfo(QuarterMode.Qtr1));
					TableMonthRange.SetCellValue(rowIdx, "CellHalfYearly", new HalfModeInfo(HalfMode.Half1));
				}
			}
		}

		private void TableMonthRange_ValidatingCell(object sender, CancelCellEventArgs args)
		{
			int rowIdx = TableMonthRange.InputRow;

			if (args.CellName == "CellEndDate")
			{
				IntDate newValue = IntDate.Empty;
				if (args.NewValue != null)
				{
                    newValue = (IntDate)args.NewValue;
				}

				// 終了日から次の行の開始年月日を自動補完します。
				ValidateMonthlyEndDate(rowIdx, newValue);
			}
			
			if (args.CellName == "CellQuarterly")
			{
				// The half follows the quarter: Qtr1 or Qtr2 gives Half1, Qtr3 or Qtr4 gives
				// Half2, and a cleared quarter gives None.
				QuarterModeInfo quarterModeInfo = args.NewValue as QuarterModeInfo;
				if (quarterModeInfo == null)
				{
					TableMonthRange.SetCellValue(rowIdx, "CellHalfYearly", new HalfModeInfo(HalfMode.None));
				}
				else if (quarterModeInfo.QuarterMode == QuarterMode.Qtr1 || quarterModeInfo.QuarterMode == QuarterMode.Qtr2)
				{
					TableMonthRange.SetCellValue(rowIdx, "CellHalfYearly", new HalfModeInfo(HalfMode.Half1));
				}
				else if (quarterModeInfo.QuarterMode == QuarterMode.Qtr3 || quarterModeInfo.QuarterMode == QuarterMode.Qtr4)
				{
					TableMonthRange.SetCellValue(rowIdx, "CellHalfYearly", new HalfModeInfo(HalfMode.Half2));
				}
			}
		}

		private void TableMonthRange_GotCellFocus(object sender, CellEventArgs args)
		{
			// The lock is requested only while nothing has been modified yet. If the request
			// fails, focus goes back to the year combo and the handler stops.
			if (!IsModified)
			{
				BusinessResult result = this.Controller.BeginLock();
				if (result.Status == BusinessStatus.Error)
				{
					this.ComboBoxYearBefore.Focus();
					TormetoBusinessErrorBox.Show(this, result, this.Controller.ClientInfo.Caption);
					return;
				}
			}

            if (IsRangeDateEdited)
            {
                if (!CheckAccountPeriod())
                {
                    return;
                }
            }

			// Rows with no start date are left untouched.
			if (TableMonthRange.GetCellValue(TableMonthRange.InputRow, "CellStartDate") == null)
			{
				return;
			}

			if (args.CellName == "CellEndDate")
			{
				IntDate fromDate = IntDate.Empty;
				object fromDateObj = TableMonthRange.GetCellValue(TableMonthRange.InputRow, "CellStartDate");
				if (fromDateObj != null)
				{
					fromDate = (IntDate)fromDateObj;
				}
				IntDate endDate = IntDate.Empty;
				object endDateObj = TableMonthRange.GetCellValue(TableMonthRange.InputRow, "CellEndDate");
				if (endDateObj != null)
				{
					endDate = (IntDate)endDateObj;
				}

				// When the end date cell gains focus and is empty or earlier than the start date,
				// it is set to the start date, so the user edits from a valid range.
				if (endDate == IntDate.Empty || endDate < fromDate)
				{
                    TableMonthRange.SetCellValue(TableMonthRange.InputRow, "CellEndDate", fromDate);
				}
				
			}
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		private System.ComponentModel.IContainer components;
		private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
		private TORMETO.Controls.TormetoLabeledComboBox ComboBoxYearBefore;
		private TORMETO.Controls.TormetoLabel LabelMonthRange;
		private TORMETO.Controls.TormetoTable TableMonthRange;
		private TORMETO.Acc.UIParts.Date.AccRangeDate RangeDate;

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.ComboBoxYearBefore = new TORMETO.Controls.TormetoLabeledComboBox();
            this.RangeDate = new TORMETO.Acc.UIParts.Date.AccRangeDate();
            this.LabelMonthRange = new TORMETO.Controls.TormetoLabel();
            this.TableMonthRange = new TORMETO.Controls.TormetoTable();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(411, 368);
            this.ButtonOK.Text = "登録(F5)";
            this.ButtonOK.Enter += new System.EventHandler(this.ButtonOk_Enter);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(489, 368);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(489, 368);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.ComboBoxYearBefore);
            this.FlowLayoutPanel.Controls.Add(this.RangeDate);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(12, 12);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(344, 48);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // ComboBoxYearBefore
            // 
            this.ComboBoxYearBefore.ClientProcess = null;
            this.ComboBoxYearBefore.DropDownWidth = 96;
            this.FlowLayoutPanel.SetFlowBreak(this.ComboBoxYearBefore, true);
            this.ComboBoxYearBefore.LabelText = "決算期数(&N)";
            this.ComboBoxYearBefore.Location = new System.Drawing.Point(0, 0);
            this.ComboBoxYearBefore.MaxLabelLength = 13;
            this.ComboBoxYearBefore.MaxTextLength = 16;
            this.ComboBoxYearBefore.Name = "ComboBoxYearBefore";
            this.ComboBoxYearBefore.SelectedIndex = -1;
            this.ComboBoxYearBefore.SelectedItem = null;
            this.ComboBoxYearBefore.SelectedText = "";
            this.ComboBoxYearBefore.SelectedValue = null;
            this.ComboBoxYearBefore.Size = new System.Drawing.Size(174, 20);
            this.ComboBoxYearBefore.TabIndex = 0;
            this.ComboBoxYearBefore.SelectedIndexChanged += new System.EventHandler(this.ComboBoxYearBefore_SelectedIndexChanged);
            this.ComboBoxYearBefore.Enter += new System.EventHandler(this.ComboBoxYearBefore_Enter);
            // 
            // RangeDate
            // 
            this.RangeDate.AccTermFrom = new System.DateTime(1868, 9, 8, 0, 0, 0, 0);
            this.RangeDate.AccTermTo = new System.DateTime(2087, 12, 31, 0, 0, 0, 0);
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(0, 28);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.RangeDate.MaxLabelLength = 13;
            this.RangeDate.MessageCaption = "";
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.ProgramName = "";
            this.RangeDate.RangeGroupBoxText = "会計期間(&T)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(344, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.YearEnabled = true;
            this.RangeDate.DateChangedFrom += new System.EventHandler(this.RangeDate_DateChangedFrom);
            this.RangeDate.DateChangedTo += new System.EventHandler(this.RangeDate_DateChangedTo);
            this.RangeDate.Enter += new System.EventHandler(this.RangeDate_Enter);
            // 
            // LabelMonthRange
            // 
            this.LabelMonthRange.Location = new System.Drawing.Point(12, 68);
            this.LabelMonthRange.Name = "LabelMonthRange";
            this.LabelMonthRange.Size = new System.Drawing.Size(120, 20);
            this.LabelMonthRange.TabIndex = 1;
            this.LabelMonthRange.Text = "月度範囲(&R):";
            // 
            // TableMonthRange
            // 
            this.TableMonthRange.AutoInputMode = true;
            this.TableMonthRange.BodyRowCount = 12;
            this.TableMonthRange.ContextMenu = null;
            this.TableMonthRange.HeadContextMenu = null;
            this.TableMonthRange.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TableMonthRange.InputFrameMode = true;
            this.TableMonthRange.Location = new System.Drawing.Point(12, 88);
            this.TableMonthRange.Margin = new System.Windows.Forms.Padding(0);
            this.TableMonthRange.Name = "TableMonthRange";
            this.TableMonthRange.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.TableMonthRange.Size = new System.Drawing.Size(549, 268);
            this.TableMonthRange.TabIndex = 2;
            this.TableMonthRange.GotCellFocus += new TORMETO.Controls.CellEventHandler(this.TableMonthRange_GotCellFocus);
            this.TableMonthRange.ValidatingCell += new TORMETO.Controls.CancelCellEventHandler(this.TableMonthRange_ValidatingCell);
            this.TableMonthRange.EnterInputRow += new TORMETO.Controls.InputRowEventHandler(this.TableMonthRange_EnterInputRow);
            this.TableMonthRange.CellValueChanged += new TORMETO.Controls.EditingCellEventHandler(this.TableMonthRange_CellValueChanged);
            // 
            // PastCompTermDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 424);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.LabelMonthRange);
            this.Controls.Add(this.TableMonthRange);
            this.HelpVisible = false;
            this.Name = "PastCompTermDialog";
            this.OkText = "登録";
            this.Text = "過年度会計期間の設定";
            this.Controls.SetChildIndex(this.TableMonthRange, 0);
            this.Controls.SetChildIndex(this.LabelMonthRange, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
