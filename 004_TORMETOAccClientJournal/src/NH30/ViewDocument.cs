/*
 * Turns the flat ReportList of adjusted-data report rows into AccTreeData nodes for a tree table.
 * Each node gets its cells, a row type name and colour or lock styling. CreateDisplayTreeData
 * walks the list in order and nests rows by their IndentCount, calling CreateTreeData for each
 * row. CreateTreeData uses the style helpers, takes the shown name from EditKmkName, and finally
 * loads the monthly amounts through AdjustCellDatas. IsLocked should be set before the tree is
 * built, because it decides which editable row types are used. Failure lets callers raise
 * FailedWithConstraint with a BusinessResult.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using static TORMETO.Acc.ClCommon.AccColors;
using TORMETO.Acc.UIParts.TreeTable;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace TORMETO.Acc.Client.Journal.NH30
{
    /// <summary>
    /// Document for the view: it holds the report rows and the IsLocked state that is read while
    /// building display rows.
    /// </summary>
    internal class ViewDocument : ViewDocument<List<BEInTranAdjustedDataReport>>
    {
        /// <summary>
        /// Raised only through Failure; handlers receive an InTranAdjustedDataEventArgs whose
        /// Result is the BusinessResult passed to Failure.
        /// </summary>
        public event EventHandler FailedWithConstraint;

        public ViewDocument()
            : base()
        {
            // ReportList starts empty and its setter is private, so this class never leaves it
            // null; callers fill the existing list rather than replacing it.
            this.ReportList = new List<BEInTranAdjustedDataReport>();
        }

        /// <summary>
        /// Left empty: nothing is converted from queued entity lists here, and the tree is built
        /// from ReportList instead.
        /// </summary>
        protected override void ConvertView(System.Collections.Generic.Queue<System.Collections.Generic.List<BEInTranAdjustedDataReport>> queuedEntities)
        {
        }

        /// <summary>
        /// Read by CreateTreeData when naming rows: false gives the Fix* row names for hojo, sho
        /// and account rows, while true lets the monthly lock flags pick the row name.
        /// </summary>
        public bool IsLocked { get; set; }

        public List<BEInTranAdjustedDataReport> ReportList { get; private set; }

        /// <summary>
        /// Each call runs FindAll, so it returns a new list; adding to or removing from it does not
        /// change ReportList, though the elements are the same objects.
        /// </summary>
        public List<BEInTranAdjustedDataReport> KmkGroupLineList
        {
            get
            {
                return this.ReportList.FindAll(target => target.DataType == DataType.KmkGroupLine);
            }
        }

        public List<BEInTranAdjustedDataReport> CalcLineList
        {
            get
            {
                return this.ReportList.FindAll(target => target.DataType == DataType.Calculation);
            }
        }

        /// <summary>
        /// Returns the first Difference row, or null when there is none. CreateDisplayTreeData
        /// skips this row, so this property is how it is reached.
        /// </summary>
        public BEInTranAdjustedDataReport DifferenceReport
        {
            get
            {
                return this.ReportList.Find(target => target.DataType == DataType.Difference);
            }
        }

        public void Failure(BusinessResult result)
        {
            // With no subscribers nothing happens and the result is dropped.
            if (FailedWithConstraint != null)
            {
                FailedWithConstraint(this, new InTranAdjustedDataEventArgs { Result = result });
            }
        }

        /// <summary>
        /// Rows must be in display order, with each indented row after a row one level shallower,
        /// because each level attaches to the node most recently created at the level above.
        /// Example: None A, Indent1 B, Indent2 C, Indent1 D, None E gives roots A and E, where A
        /// holds B and D, and B holds C.
        /// </summary>
        public List<AccTreeData> CreateDisplayTreeData()
        {
            List<AccTreeData> treeDatas = new List<AccTreeData>();

            // Current root node; it is added to the result when the next root starts or after the
            // loop ends.
            AccTreeData treeData = null;
            // Last node created at each indent level, kept as the parent for the next deeper row
            // until a newer node at that level replaces it.
            AccTreeData indent1TreeData = null;
            AccTreeData indent2TreeData = null;
            AccTreeData indent3TreeData = null;
            AccTreeData indent4TreeData = null;

            this.ReportList.ForEach(report =>
                 {
                     // The Difference row never becomes a tree node; it stays reachable through
                     // DifferenceReport.
                     if (report.DataType == DataType.Difference)
                     {
                         return;
                     }

                     if (report.IndentCount == IndentCount.None)
                     {
                         if (treeData != null)
                         {
                             treeDatas.Add(treeData);
                         }

                         // The previous root has just been stored, so replacing it here loses
                         // nothing.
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
            // The last root has no following root to trigger its store, so it is added here; an
            // empty list, or one holding only Difference rows, gives an empty result.
            if (treeData != null)
            {
                treeDatas.Add(treeData);
            }

            return treeDatas;
        }

        /// <summary>
        /// Reads MonthlyItem[0], so every report must have at least one monthly item.
        /// </summary>
        private AccTreeData CreateTreeData(BEInTranAdjustedDataReport report)
        {
            // The base node has one cell per monthly item, each valued 0m; the real amounts are
            // filled in at the end by AdjustCellDatas, which finds the report through Tag.
            AccTreeData treeData = CreateBaseTreeData(report.MonthlyItem);
            treeData.Tag = report;

            bool beginningBalanceEditLocked = false;
            bool otherEditLocked = false;
            // Example: months 1 to 12 set the beginning-balance flag; a single month-0 item sets
            // the other flag; months 0 to 12 set neither.
            if (report.MonthlyItem[0].Month != 0)
            {
                beginningBalanceEditLocked = true;
            }
            else if (report.MonthlyItem.Count() == 1 && report.MonthlyItem[0].Month == 0)
            {
                otherEditLocked = true;
            }

            // Difference rows drop all month cells and keep only the name cell; this is why
            // AdjustCellDatas returns early for this type.
            if (report.DataType == DataType.Difference)
            {
                treeData.CustomRowName = "HeadLineRow";
                treeData.CellDatas.Clear();
                treeData.CellDatas.Add(new AccCellData("KmkNameCell", EditKmkName(report.ItemName, report)));
                treeData.RowStyle = new TormetoRow();
                TormetoRowColumn headColumn = new TormetoRowColumn("NameColumn");
                TormetoRowCell headCell = new TormetoRowCell("KmkNameCell") { Style = new TormetoColumnStyle() };
                headCell.Style.ForeColor = AccColors.TableColors.GetTotalRowForeColor(report.NpcPaperType);
                headColumn.Cells.Add(headCell);
                treeData.RowStyle.Columns.Add(headColumn);
            }
            else if (report.DataType == DataType.Calculation) // 計算行
            {
                // Calculation rows have no code cell; the name and every month cell use the
                // total-row fore colour for the report's NpcPaperType.
                treeData.CustomRowName = "CalculateRow";
                treeData.CellDatas.Add(new AccCellData("KmkNameCell", EditKmkName(report.ItemName, report)));
                var foreColor = AccColors.TableColors.GetTotalRowForeColor(report.NpcPaperType);
                treeData.RowStyle = new TormetoRow();
                TormetoRowColumn column = new TormetoRowColumn("NameColumn");
                TormetoRowCell cell = new TormetoRowCell("KmkNameCell") { Style = new TormetoColumnStyle() };
                cell.Style.ForeColor = foreColor;
                column.Cells.Add(cell);
                treeData.RowStyle.Columns.Add(column);
                report.MonthlyItem.ForEach(target =>
                    {
                        column = new TormetoRowColumn(ColumnNames.GetMonthlyColumnName(target.Month));
                        cell = new TormetoRowCell(CellNames.GetCellName(target.Month)) { Style = new TormetoColumnStyle() };
                        cell.Style.ForeColor = foreColor;
                        column.Cells.Add(cell);
                        treeData.RowStyle.Columns.Add(column);
                    });
            }
            else if (report.DataType == DataType.KmkGroupLine) // 科目集計行
            {
                treeData.CustomRowName = "KmkGroupRow";
                treeData.CellDatas.Add(new AccCellData("KmkCodeCell", report.Kmk.Code));
                treeData.CellDatas.Add(new AccCellData("KmkNameCell", EditKmkName(report.Kmk.Name, report)));
                this.SetRowStyleNoReflectTotalLine(treeData, report);

                // Group rows start expanded.
                treeData.IsOpen = true;
            }
            else if (report.DataType == DataType.HojoLine) // 補助科目
            {
                treeData.CellDatas.Add(new AccCellData("HojoCodeCell", report.Hojo.Code));
                treeData.CellDatas.Add(new AccCellData("KmkNameCell", EditKmkName(report.Hojo.Name, report)));
                this.SetRowStyleNoReflectTotalLine(treeData, report);

                // The beginning-balance and month flags matter only when IsLocked is true.
                if (this.IsLocked == false)
                {
                    treeData.CustomRowName = "FixHojoRow";
                }
                else
                {
                    if (beginningBalanceEditLocked)
                    {
                        treeData.CustomRowName = "CanNotEditBeginningBalanceHojoRow";
                    }
                    else if (otherEditLocked)
                    {
                        treeData.CustomRowName = "CanNotEditMonthHojoRow";
                    }
                    else
                    {
                        treeData.CustomRowName = "HojoRow";
                    }
                }

                // マスタロックの場合は、表示編集を抑止するためフォームロックタイプに関係なく伝票ロック用行タイプを指定する
                if (this.IsMasterLock(report))
                {
                    // A master lock overrides whatever row name was chosen above.
                    treeData.CustomRowName = "FixHojoRow";
                }
            }
            else if (report.DataType == DataType.ShoLine) // 内訳科目
            {
                treeData.CellDatas.Add(new AccCellData("ShoCodeCell", report.Sho.Code));
                treeData.CellDatas.Add(new AccCellData("KmkNameCell", EditKmkName(report.Sho.Name, report)));
                this.SetRowStyleNoReflectTotalLine(treeData, report);

                if (this.IsLocked == false)
                {
                    treeData.CustomRowName = "FixShoRow";
                }
                else
                {
                    if (beginningBalanceEditLocked)
                    {
                        treeData.CustomRowName = "CanNotEditBeginningBalanceShoRow";
                    }
                    else if (otherEditLocked)
                    {
                        treeData.CustomRowName = "CanNotEditMonthShoRow";
                    }
                    else
                    {
                        treeData.CustomRowName = "ShoRow";
                    }
                }

                // マスタロックの場合は、表示編集を抑止するためフォームロックタイプに関係なく伝票ロック用行タイプを指定する
                if (this.IsMasterLock(report))
                {
                    treeData.CustomRowName = "FixShoRow";
                }
            }
            else if (report.Kmk != null)
            {
                treeData.CellDatas.Add(new AccCellData("KmkCodeCell", report.Kmk.Code));
                treeData.CellDatas.Add(new AccCellData("KmkNameCell", EditKmkName(report.Kmk.Name, report)));
                this.SetRowStyleNoReflectTotalLine(treeData, report);

                if (this.IsLocked == false)
                {
                    treeData.CustomRowName = "FixRow";
                }
                else
                {
                    // When IsLocked is true and neither flag is set, this branch assigns no row
                    // name, unlike the hojo and sho branches, which fall back to their plain row
                    // names.
                    if (beginningBalanceEditLocked)
                    {
                        treeData.CustomRowName = "CanNotEditBeginningBalanceRow";
                    }
                    else if (otherEditLocked)
                    {
                        treeData.CustomRowName = "CanNotEditMonthRow";
                    }
                }

                // マスタロックの場合は、表示編集を抑止するためフォームロックタイプに関係なく伝票ロック用行タイプを指定する
                if (this.IsMasterLock(report))
                {
                    treeData.CustomRowName = "FixRow";
                }
            }

            // Reference-locked accounts are locked and masked after the branch styling, so
            // SetRowStyle can extend the row style built above instead of replacing it.
            if (report.KmkLockType == MasterLockType.Reference)
            {
                this.SetRowStyle(treeData, report);
            }
            // Runs last so the amounts land in cells that already exist; for Difference rows it
            // does nothing.
            AdjustCellDatas(treeData);

            return treeData;
        }

        /// <summary>
        /// 合計に反映しない行に書式設定する
        /// </summary>
        /// <param name="treeData"></param>
        private void SetRowStyleNoReflectTotalLine(AccTreeData treeData, BEInTranAdjustedDataReport report)
        {
            // Rows that count toward totals keep the default style.
            if (report.IsReflectTotal)
            {
                return;
            }

            Color foreColor = AccColors.TableColors.TotalOrCalculationForeColor;
            // Replaces any RowStyle already on the node; CreateTreeData calls this before any
            // other style is set on these row types.
            treeData.RowStyle = new TormetoRow();
            TormetoRowColumn column = new TormetoRowColumn("CodeColumn");
            TormetoRowCell cell = null;
            // The code cell name must match the cell data CreateTreeData added: ShoCodeCell for
            // sho rows, HojoCodeCell for hojo and Bu rows, and KmkCodeCell for every other row.
            if (report.DataType == DataType.ShoLine)
            {
                cell = new TormetoRowCell("ShoCodeCell") { Style = new TormetoColumnStyle() };
            }
            else if (report.DataType == DataType.HojoLine || report.DataType == DataType.Bu)
            {
                cell = new TormetoRowCell("HojoCodeCell") { Style = new TormetoColumnStyle() };
            }
            else//科目と集計行
            {
                cell = new TormetoRowCell("KmkCodeCell") { Style = new TormetoColumnStyle() };
            }
            cell.Style.ForeColor = foreColor;
            column.Cells.Add(cell);
            treeData.RowStyle.Columns.Add(column);

            column = new TormetoRowColumn("NameColumn");
            cell = new TormetoRowCell("KmkNameCell") { Style = new TormetoColumnStyle() };
            cell.Style.ForeColor = foreColor;
            column.Cells.Add(cell);
            treeData.RowStyle.Columns.Add(column);

            // Adds one styled column per monthly item, using the same cell names as
            // CreateBaseTreeData so the colour reaches each amount cell.
            report.MonthlyItem.ForEach(target =>
                {
                    column = new TormetoRowColumn(ColumnNames.GetMonthlyColumnName(target.Month));
                    cell = new TormetoRowCell(CellNames.GetCellName(target.Month)) { Style = new TormetoColumnStyle() };
                    cell.Style.ForeColor = foreColor;
                    column.Cells.Add(cell);
                    treeData.RowStyle.Columns.Add(column);
                });
        }

        /// <summary>
        /// マスタ参照不可の科目の行をロックし、科目名称のロック表示を設定する
        /// </summary>
        /// <param name="treeData"></param>
        private void SetRowStyle(AccTreeData treeData, BEInTranAdjustedDataReport report)
        {
            // Keeps any style that SetRowStyleNoReflectTotalLine built, so that row's colours
            // survive, and creates a new style only when none exists.
            if (treeData.RowStyle == null)
            {
                treeData.RowStyle = new TormetoRow();
            }
            // The whole row is locked whatever row type name was chosen earlier.
            treeData.RowStyle.Locked = true;

            // Reuses an existing NameColumn and KmkNameCell, so the lock text goes on the same
            // cell entry that may already carry a fore colour.
            TormetoRowColumn column = treeData.RowStyle.Columns.Find(target => target.Name == "NameColumn");

            TormetoRowCell cell;
            if (column == null)
            {
                column = new TormetoRowColumn("NameColumn");
                cell = new TormetoRowCell("KmkNameCell");
                column.Cells.Add(cell);
                treeData.RowStyle.Columns.Add(column);
            }
            else
            {
                cell = column.FindCell("KmkNameCell");
                if (cell == null)
                {
                    cell = new TormetoRowCell("KmkNameCell");
                    column.Cells.Add(cell);
                }
            }
            // EditKmkName ignores the given name when the account lock type is Reference, so passing an
            // empty string still yields the masked, indented name.
            cell.CellStyle.LockText = EditKmkName(string.Empty, report);

            // The cell and column are added above only when they were newly created, so an
            // existing entry is listed once.
        }

        /// <summary>
        /// 基礎となるツリーデータを作成する
        /// </summary>
        /// <param name="monthlyItemList"></param>
        /// <returns></returns>
        private AccTreeData CreateBaseTreeData(List<BEInTranAdjustedDataMonthlyItem> monthlyItemList)
        {
            AccTreeData treeData = new AccTreeData();
            monthlyItemList.ForEach(target =>
                {
                    // Cells are named with CellNames.GetCellName(month), the same names
                    // AdjustCellDatas uses to find them later.
                    treeData.CellDatas.Add(new AccCellData(CellNames.GetCellName(target.Month), 0m));
                });

            return treeData;
        }

        /// <summary>
        /// 科目名称を編集する
        /// </summary>
        /// <param name="kmkName"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        public string EditKmkName(string kmkName, BEInTranAdjustedDataReport report)
        {
            // マスタ参照不可の場合
            string name = report.KmkLockType == MasterLockType.Reference ? new string('*', 14) : kmkName;

            // Top-level rows get no leading spaces.
            if (report.IndentCount == IndentCount.None)
            {
                return name;
            }

            // The space count is the enum's numeric value. Example: a value of 2 with "Cash" gives
            // "  Cash"; for a Reference-locked account it gives two spaces followed by 14
            // asterisks.
            return string.Format("{0}{1}", new string(' ', (int)report.IndentCount), name);
        }

        /// <summary>
        /// 各マスターの更新状態がロックされているかどうかを判定する
        /// </summary>
        /// <param name="report"></param>
        /// <returns></returns>
        private bool IsMasterLock(BEInTranAdjustedDataReport report)
        {
            // A lock type other than None on any of the account, Bu or Mgr lock types counts as a
            // master lock.
            if (report.KmkLockType != MasterLockType.None || report.BuLockType != MasterLockType.None || report.MgrLockType != MasterLockType.None)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// セルデータの表示調整
        /// </summary>
        /// <param name="treeData"></param>
        public static void AdjustCellDatas(AccTreeData treeData)
        {
            BEInTranAdjustedDataReport detail = treeData.Tag as BEInTranAdjustedDataReport;
            if (detail == null)
            {
                // Nodes whose Tag is not a report are left unchanged.
                return;
            }

            if (detail.DataType == DataType.Difference)
            {
                return;
            }

            foreach (BEInTranAdjustedDataMonthlyItem monthly in detail.MonthlyItem)
            {
                string cellName = CellNames.GetCellName(monthly.Month);
                // Looks the cell up by name, so each month in MonthlyItem needs a matching cell;
                // CreateBaseTreeData provides one for every node built in this class.
                treeData.CellDatas[cellName].Value = monthly.Money;
            }
        }
    }

    /// <summary>
    /// Carries the BusinessResult passed to FailedWithConstraint handlers; the result is set
    /// through the property after construction.
    /// </summary>
    internal class InTranAdjustedDataEventArgs : EventArgs
    {
        public InTranAdjustedDataEventArgs()
        {
        }

        public BusinessResult Result { get; set; }
    }
}
