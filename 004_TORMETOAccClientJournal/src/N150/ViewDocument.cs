/*
 * Holds the flat list of past-balance report rows for one screen and turns it into a tree of
 * AccTreeData rows for a tree table. ConvertView does nothing, so the rows come from whoever fills
 * ReportList, and the tree is built on demand by CreateDisplayTreeData. For each row,
 * CreateTreeData adds cells by DataType and chooses a custom row name from IsLocked, the row's
 * month columns and its master lock types. Rows whose account is reference-locked are locked and
 * their names masked. Failure raises FailedWithConstraint with a PastZanEventArgs carrying the
 * server result.
 */
using System;
using System.Collections.Generic;
using TORMETO.Acc.BusinessEntity;
using static TORMETO.Acc.ClCommon.AccColors;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using System.Linq;

namespace TORMETO.Acc.Client.Journal.N150
{
	/// <summary>
	/// Carries the BusinessResult to FailedWithConstraint handlers; because the event is declared
	/// as plain EventHandler, handlers must cast the args.
	/// </summary>
	internal class PastZanEventArgs : EventArgs
	{
		public PastZanEventArgs() 
		{
		}
		public BusinessResult Result { get; set; }
	}

	internal class ViewDocument : ViewDocument<List<BEPastZanReport>>
	{
		public event EventHandler FailedWithConstraint;

		//----------
		public ViewDocument()
		{
			this.ReportList = new List<BEPastZanReport>();
		}

		/// <summary>
		/// Does nothing with the queued entities; the display rows are built from ReportList by
		/// CreateDisplayTreeData instead.
		/// </summary>
		protected override void ConvertView(Queue<List<BEPastZanReport>> queuedEntities)
		{
			return;
		}

		/// <summary>
		/// When false, every editable row type gets its Fix row name; when true, the row name
		/// depends on which month columns the row has.
		/// </summary>
		public bool IsLocked { get; set; }

		public List<BEPastZanReport> ReportList { get; private set; }

		/// <summary>
		/// Each access runs FindAll again and returns a new list.
		/// </summary>
		public List<BEPastZanReport> KmkGroupLineList
		{
			get
			{
				return this.ReportList.FindAll(target => target.DataType == DataType.KmkGroupLine);
			}
		}

		public List<BEPastZanReport> CalcLineList
		{
			get
			{
				return this.ReportList.FindAll(
					target => target.DataType == DataType.Calculation);
			}
		}

		/// <summary>
		/// Null when the list has no Difference row.
		/// </summary>
		public BEPastZanReport DifferenceReport
		{
			get
			{
				return this.ReportList.Find(
					target => target.DataType == DataType.Difference);
			}
		}

		/// <summary>
		/// Does nothing when there are no subscribers.
		/// </summary>
		public void Failure(BusinessResult result) 
		{
			if (this.FailedWithConstraint != null)
				this.FailedWithConstraint(this, new PastZanEventArgs() { Result = result });
		}

		/// <summary>
		/// Nests rows by their order in ReportList, attaching each indented row to the latest row
		/// one level higher. For example, rows None A, Indent1 B, Indent2 C, Indent1 D give A with
		/// children B and D, and C under B. Rows must arrive in this outline order, because an
		/// indented row with no parent row before it would dereference null.
		/// </summary>
		public List<AccTreeData> CreateDisplayTreeData()
		{
			var treeDatas = new List<AccTreeData>();
			AccTreeData treeData = null;
			AccTreeData indent1TreeData = null;
			AccTreeData indent2TreeData = null;
			AccTreeData indent3TreeData = null;
			AccTreeData indent4TreeData = null;

			this.ReportList.ForEach(report =>
			{
				// 末尾行（差異）は除外
				if (report.DataType == DataType.Difference)
					return;

				if (report.IndentCount == IndentCount.None)
				{
					// A top-level node is complete once the next top-level row starts.
					if (treeData != null)
						treeDatas.Add(treeData);

					treeData = CreateTreeData(report);
				}
				else if (report.IndentCount == IndentCount.Indent1)
				{
					indent1TreeData = CreateTreeData(report);
					treeData.TreeItems.Add(indent1TreeData);
				}
				else if (report.IndentCount == IndentCount.Indent2)
				{
					indent2TreeData = CreateTreeData(report);
					indent1TreeData.TreeItems.Add(indent2TreeData);
				}
				else if (report.IndentCount == IndentCount.Indent3)
				{
					indent3TreeData = CreateTreeData(report);
					indent2TreeData.TreeItems.Add(indent3TreeData);
				}
				else if (report.IndentCount == IndentCount.Indent4)
				{
					indent4TreeData = CreateTreeData(report);
					indent3TreeData.TreeItems.Add(indent4TreeData);
				}
			});

			//末尾のレコードをリストに追加
			if (treeData != null)
			{
				// The last top-level node has no following top-level row to push it, so it is
				// added here.
				treeDatas.Add(treeData);
			}

			return treeDatas;
		}

		/// <summary>
		/// Builds the base cells at zero for each month and tags the row with its report.
		/// MonthlyItem must be non-empty because item [0] is read. Months 0 through 12 set neither
		/// flag, a single month 0 sets isOnlyBeginningBalance, and items starting at month 4 set
		/// isOnlyMonth.
		/// </summary>
		private AccTreeData CreateTreeData(BEPastZanReport report)
		{
			AccTreeData treeData = CreateBaseTreeData(report.MonthlyItem);
			treeData.Tag = report;

			TormetoRowColumn column = null;
			TormetoRowCell cell = null;

			// 期初の列のみ
			bool isOnlyBeginningBalance = false;
			// 月次の列のみ
			bool isOnlyMonth = false;

			if (report.MonthlyItem[0].Month != 0)
			{
				isOnlyMonth = true;
			}
			else if (report.MonthlyItem.Count() == 1 && report.MonthlyItem[0].Month == 0)
			{
				isOnlyBeginningBalance = true;
			}

			switch (report.DataType)
			{
				//Type:153-スタイル調整用の擬似的なヘッダー行
				case DataType.HeadLine:

					// Clearing the base month cells leaves only the name cell. AdjustCellDatas
					// skips HeadLine rows, so they are not filled again.
					treeData.CustomRowName = "HeadLineRow";

					treeData.CellDatas.Clear();
					treeData.CellDatas.Add(
					new AccCellData("KmkNameCell",
							this.EditKmkName(report.ItemName, report)));

					treeData.RowStyle = new TormetoRow();
					var tempColumn = new TormetoRowColumn("NameColumn");

					var tempNameCell = new TormetoRowCell("KmkNameCell");
					tempNameCell.Style = new TormetoColumnStyle();
					tempNameCell.Style.ForeColor =
						TableColors.GetTotalRowForeColor(report.NpcPaperType);

					tempColumn.Cells.Add(tempNameCell);
					treeData.RowStyle.Columns.Add(tempColumn);

					break;
				//Type:9
				case DataType.Calculation:
					// The name and every month cell share the total-row colour for the report's
					// paper type.
					treeData.CustomRowName = "CalculateRow";

					treeData.CellDatas.Add(
						new AccCellData("KmkNameCell",
								this.EditKmkName(report.ItemName, report)));

					var foreColor = TableColors.GetTotalRowForeColor(report.NpcPaperType);
					treeData.RowStyle = new TormetoRow();
					column = new TormetoRowColumn("NameColumn");

					cell = new TormetoRowCell("KmkNameCell");
					cell.Style = new TormetoColumnStyle();
					cell.Style.ForeColor = foreColor;

					column.Cells.Add(cell);
					treeData.RowStyle.Columns.Add(column);

					//計
					report.MonthlyItem.ForEach(target =>
					{
						column = new TormetoRowColumn(ColumnNames.GetMonthlyColumnName(target.Month));

						cell = new TormetoRowCell(CellNames.GetCellName(target.Month));

						cell.Style = new TormetoColumnStyle();
						cell.Style.ForeColor = foreColor;

						column.Cells.Add(cell);
						treeData.RowStyle.Columns.Add(column);
					});

					break;
				//Type:100
				case DataType.KmkGroupLine:
					// Group rows start expanded.
					treeData.CustomRowName = "KmkGroupRow";

					treeData.CellDatas.Add(
						new AccCellData(
							"KmkCodeCell",
							report.Kmk.Code));

					treeData.CellDatas.Add(
						new AccCellData(
								"KmkNameCell",
								this.EditKmkName(report.Kmk.Name, report)));

					this.SetRowStyleNoReflectTotalLine(treeData, report);

					treeData.IsOpen = true;
					break;
				//Type:102
				case DataType.HojoLine:
					treeData.CellDatas.Add(
						new AccCellData(
							"HojoCodeCell",
							report.Hojo.Code));

					treeData.CellDatas.Add(
						new AccCellData(
								"KmkNameCell",
								this.EditKmkName(report.Hojo.Name, report)));

					this.SetRowStyleNoReflectTotalLine(treeData, report);

					// The order is: not locked gives Fix, only month columns blocks the beginning
					// balance, only the beginning balance blocks the months, and anything else is
					// editable. A master lock of any kind then overrides this with Fix.
					if (this.IsLocked == false)
						treeData.CustomRowName = "FixHojoRow";
					else if (isOnlyMonth)
						treeData.CustomRowName = "CanNotEditBeginningBalanceHojoRow";
					else if (isOnlyBeginningBalance)
						treeData.CustomRowName = "CanNotEditMonthHojoRow";
					else
						treeData.CustomRowName = "HojoRow";

					//マスタロック判定
					if (this.IsMasterLock(report))
						treeData.CustomRowName = "FixHojoRow";

					break;
				//Type:103
				case DataType.ShoLine:
					treeData.CellDatas.Add(
						new AccCellData(
							"ShoCodeCell",
							report.Sho.Code));

					treeData.CellDatas.Add(
						new AccCellData(
								"KmkNameCell",
								this.EditKmkName(report.Sho.Name, report)));

					this.SetRowStyleNoReflectTotalLine(treeData, report);

					if (this.IsLocked == false)
						treeData.CustomRowName = "FixShoRow";
					else if (isOnlyMonth)
						treeData.CustomRowName = "CanNotEditBeginningBalanceShoRow";
					else if (isOnlyBeginningBalance)
						treeData.CustomRowName = "CanNotEditMonthShoRow";
					else
						treeData.CustomRowName = "ShoRow";

					//マスタロック判定
					if (this.IsMasterLock(report))
						treeData.CustomRowName = "FixShoRow";

					break;
				// When Kmk is null, the row keeps only its zero month cells. A locked row with
				// both kinds of columns keeps the default row name, since no branch sets one.
				default:
					if (report.Kmk != null)
					{
						treeData.CellDatas.Add(
							new AccCellData(
								"KmkCodeCell",
								report.Kmk.Code));

						treeData.CellDatas.Add(
							new AccCellData(
									"KmkNameCell",
									this.EditKmkName(report.Kmk.Name, report)));

						this.SetRowStyleNoReflectTotalLine(treeData, report);

						if (this.IsLocked == false)
							treeData.CustomRowName = "FixRow";
						else if (isOnlyMonth)
							treeData.CustomRowName = "CanNotEditBeginningBalanceRow";
						else if (isOnlyBeginningBalance)
							treeData.CustomRowName = "CanNotEditMonthRow";

						//マスタロック判定
						if (this.IsMasterLock(report))
							treeData.CustomRowName = "FixRow";
					}
					break;
			}

			//G系参照の科目は行をロックし、名称を伏せ字にする
			if (report.KmkLockType == MasterLockType.Reference)
				this.SetRowStyle(treeData, report);

			AdjustCellDatas(treeData);

			return treeData;
		}

		/// <summary>
		/// Runs only when the row is not reflected into totals. It replaces RowStyle, colouring the
		/// code cell for the row's type, the name cell and every month cell with
		/// TotalOrCalculationForeColor.
		/// </summary>
		private void SetRowStyleNoReflectTotalLine(AccTreeData treeData, BEPastZanReport report)
		{
			if (report.IsReflectTotal)
				return;

			// 「 合計又は計算行への反映 」が「しない」の時は黒字表示
			var foreColor = TableColors.TotalOrCalculationForeColor;

			treeData.RowStyle = new TormetoRow();
			var column = new TormetoRowColumn("CodeColumn");

			var cell = new TormetoRowCell("KmkCodeCell");

			if (report.DataType == DataType.ShoLine)
				cell = new TormetoRowCell("ShoCodeCell");
			else if (report.DataType == DataType.HojoLine ||
				report.DataType == DataType.HojoLine)
				cell = new TormetoRowCell("HojoCodeCell");
			else
				cell = new TormetoRowCell("KmkCodeCell");

			cell.Style = new TormetoColumnStyle();
			cell.Style.ForeColor = foreColor;
			column.Cells.Add(cell);

			treeData.RowStyle.Columns.Add(column);

			column = new TormetoRowColumn("NameColumn");
			cell = new TormetoRowCell("KmkNameCell");
			cell.Style = new TormetoColumnStyle();
			cell.Style.ForeColor = foreColor;
			column.Cells.Add(cell);

			treeData.RowStyle.Columns.Add(column);

			report.MonthlyItem.ForEach(target =>
			{
				column = new TormetoRowColumn(ColumnNames.GetMonthlyColumnName(target.Month));
				cell = new TormetoRowCell(CellNames.GetCellName(target.Month));
				cell.Style = new TormetoColumnStyle();
				cell.Style.ForeColor = foreColor;
				column.Cells.Add(cell);
				treeData.RowStyle.Columns.Add(column);
			});
		}

		//G系参照の科目は行をロックし、名称を伏せ字にする
		private void SetRowStyle(AccTreeData treeData, BEPastZanReport report)
		{
			// Keeps any style set earlier, locks the whole row, and makes sure a NameColumn with a
			// KmkNameCell exists to carry the lock text.
			if (treeData.RowStyle == null)
				treeData.RowStyle = new TormetoRow();

			treeData.RowStyle.Locked = true;

			TormetoRowColumn tempColumn = treeData.RowStyle.Columns.Find((target) => target.Name == "NameColumn");
			TormetoRowCell tempNameCell;
			if (tempColumn == null)
			{
				tempColumn = new TormetoRowColumn("NameColumn");
				tempNameCell = new TormetoRowCell("KmkNameCell");
				tempColumn.Cells.Add(tempNameCell);
				treeData.RowStyle.Columns.Add(tempColumn);
			}
			else
			{
				tempNameCell = tempColumn.FindCell("KmkNameCell");
				if (tempNameCell == null)
				{
					tempNameCell = new TormetoRowCell("KmkNameCell");
					tempColumn.Cells.Add(tempNameCell);
				}
			}

			// The caller runs this only for Reference-locked accounts, so EditKmkName ignores the
			// empty name and returns 14 asterisks plus the indent.
			tempNameCell.CellStyle.LockText = EditKmkName(string.Empty, report);
		}

		/// <summary>
		/// Makes one zero-valued cell per monthly item, named by CellNames from its month;
		/// AdjustCellDatas later fills in the amounts.
		/// </summary>
		private AccTreeData CreateBaseTreeData(List<BEPastZanMonthlyItem> monthlyItemList)
		{
			AccTreeData treeData = new AccTreeData();

			monthlyItemList.ForEach(target =>
			treeData.CellDatas.Add(
				new AccCellData(
							CellNames.GetCellName(target.Month), 0m)));

			return treeData;
		}

		/// <summary>
		/// A reference-locked account shows 14 asterisks instead of its name. Indented rows get as
		/// many leading spaces as the numeric value of IndentCount, so a value of 2 gives two
		/// spaces.
		/// </summary>
		public string EditKmkName(string kmkName, BEPastZanReport report)
		{
			//マスタロック判定
			//科目のロックタイプがG系参照なら、科目名称を「*」で表示
			string tempKmkName = (report.KmkLockType == MasterLockType.Reference) ? new string('*', 14) : kmkName;

			if (report.IndentCount == IndentCount.None)
				return tempKmkName;
			else
				return string.Format("{0}{1}", new string(' ', (int)report.IndentCount), tempKmkName);
		}

		//マスタロック判定
		//(科目、部門、役職)
		private bool IsMasterLock(BEPastZanReport report)
		{
			//科目マスタロック判定
			if (report.KmkLockType != MasterLockType.None)
				return true;
			//部門
			if (report.BuLockType != MasterLockType.None)
				return true;
			//役職
			if (report.MgrLockType != MasterLockType.None)
				return true;

			// Reached only when the account, department and manager lock types are all None.
			return false;
		}

		/// <summary>
		/// Copies each monthly Money into the cell of the same month. It skips trees without a
		/// BEPastZanReport tag and HeadLine rows.
		/// </summary>
		public static void AdjustCellDatas(AccTreeData treeData)
		{
			var pastZanReport = treeData.Tag as BEPastZanReport;

			if (pastZanReport == null)
				return;

			// 擬似的なヘッダー行は対象外
			if (pastZanReport.DataType == DataType.HeadLine)
				return;

			foreach (var monthlyItem in pastZanReport.MonthlyItem)
			{
				var cellName = CellNames.GetCellName(monthlyItem.Month);
				// The cell name comes from the same CellNames mapping CreateBaseTreeData used for
				// this MonthlyItem list, so each month has a matching cell.
				treeData.CellDatas[cellName].Value = monthlyItem.Money;
			}
		}
	}
}
