/*
 * Reads and writes cells of the TableAllocationDestination grid, picks the next cell for focus,
 * turns cells on or off for a row, adds and removes extra per-row columns, greys out the
 * allocation source side that is not used, and runs the label dialog. GetCellValue, SetCellValue,
 * GetTormetoRow and SetTormetoRow share one index mapping. A row equal to InsertRowIndex addresses
 * the insert row, and rows after it are shifted back by one before indexing the grid's stored
 * rows. Focus decisions read the row's Kmk, Hojo and Sho data from Controller.JournalMasters.
 * SetCellFocus recomputes the table-wide enabled flags through ControlCellsEnabled before it
 * checks them. Label edits go either to m_DataList or to the controller, depending on
 * Controller.State.
 */
namespace TORMETO.Acc.Client.Journal.A280
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.ExceptionServices;
    using System.Security.Permissions;
    using System.Collections.Generic;
    using System.Linq;
    using TORMETO.BaseFramework;
    using TORMETO.TaxUtility;
    using TORMETO.UITools;
    using TORMETO.BusinessEntity;
    using TORMETO.Controls;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.ClTools;
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.UIParts;
    using TORMETO.Acc.UIParts.Dialogs;
    using TORMETO.Acc.ClientProxy;
    using TORMETO.Acc.ClTools.Master;

    public partial class MainForm : JournalCommonClientBase
    {
        #region コントロールからデータ取得関数
        /// <summary>
        /// Returns the tax amount for a row from the allocation source's tax class and calc mode,
        /// rounded by the row's own rounding type. It returns 0 for a negative row, a missing tax
        /// class, an unresolved or consumption-tax Kmk, zero money, or the NotUse and NotCalc
        /// modes. Only after all these checks is JournalCommonTools.CalcTaxMoney called.
        /// </summary>
        private decimal GetTaxOrgMoney(int row)
        {
            if (row < 0) return 0;

            var taxClass = Controller.JournalMasters.GetTaxClass(Controller.GetAllocationSourceTaxClassId());
            if (taxClass == null)
                return 0;

            var kmk = Controller.JournalMasters.GetKmk(this.GetKmkId(row), false);
            if (kmk == null || JournalCommonTools.IsConsumptionTaxKmk(kmk))
                return 0;//課税取引科目以外の科目の場合

            var money = this.GetMoney(row);
            var taxCalcMode = Controller.GetAllocationSourceTaxCalcMode();
            if (money == 0 || taxCalcMode == TaxCalcMode.NotUse || taxCalcMode == TaxCalcMode.NotCalc)
                return 0;

            return JournalCommonTools.CalcTaxMoney(money, taxClass, taxCalcMode, GetTaxRoundType(row), Controller.XComp.Comp);
        }
        /// <summary>
        /// The rounding type is looked up from the row's Kmk, Hojo and Sho ids together, so
        /// changing any of the three cells can change the rounding that GetTaxOrgMoney uses.
        /// </summary>
        private TaxRoundType GetTaxRoundType(int row)
        {
            return Controller.GetTaxRoundType(GetKmkId(row), GetHojoId(row), GetShoId(row));
        }
        /// <summary>
        /// A non-empty typed value always wins. Only RemText falls back to the value in the row
        /// above, and that read goes to TableAllocationDestination directly rather than through the
        /// insert-row mapping. For example, an empty RemText on row 3 returns the ToString of grid
        /// row 2's RemText. On row 0 the empty input is returned unchanged.
        /// </summary>
        private string GetOnLineValue(int row, string cellName, string newCellValue)
        {
            object value = null;
            string result = newCellValue;

            if (newCellValue != null && !string.IsNullOrEmpty(newCellValue)) return result;

            if (cellName == "RemText")
            {
                if (row < 1) return result;
                value = TableAllocationDestination.GetCellValue(row - 1, cellName);
            }
            if (value != null) { result = value.ToString(); }

            return result;
        }
        /// <summary>
        /// Carries a code down from the row above (row - 1) for the listed cell names. Names not
        /// listed, rows below 1 and null values all give an empty string, never null.
        /// </summary>
        private string GetOnLineValue(int row, string cellName)
        {
            object value = null;

            if (row < 1) return string.Empty;

            if (cellName == "DrKmkCode" || cellName == "CrKmkCode")
            {
                value = TableAllocationDestination.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "DrHojoCode" || cellName == "CrHojoCode" || cellName == "DrCyuCode" || cellName == "CrCyuCode")
            {
                value = TableAllocationDestination.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "DrShoCode" || cellName == "CrShoCode")
            {
                value = TableAllocationDestination.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "MgrCode")
            {
                value = TableAllocationDestination.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "MainBuCode" || cellName == "MatchBuCode")
            {
                var oldMgr = Controller.JournalMasters.GetMgr(GetMgrId(row - 1), false);
                var newMgr = Controller.JournalMasters.GetMgr(GetMgrId(row), false);
                // A Bu code is carried down only when both rows' Mgr lookups succeed and do not
                // compare unequal. A Mgr change between row 3 and row 4 therefore gives row 4 an
                // empty MainBuCode or MatchBuCode.
                if ((newMgr == null) || (oldMgr == null) || (newMgr != oldMgr)) return string.Empty;
                value = TableAllocationDestination.GetCellValue(row - 1, cellName);
            }
            else if (cellName == "RemText")
            {
                value = TableAllocationDestination.GetCellValue(row - 1, cellName);
            }
            if (value != null) { return value.ToString(); }

            return string.Empty;
        }
        /// <summary>
        /// Recomputes the footer TotalRatio from m_DataList each time it is called. It writes zero
        /// when the selected allocation Kmk key has no entry in DisplayEntityDictionary.
        /// </summary>
        private void UpdateTotalRatio()
        {
            // 初期化
            if (!DisplayEntityDictionary.ContainsKey(Controller.SelectedAllocationKmkUniqueKey))
            {
                TableAllocationDestination.SetFootCellValue("TotalRatio", decimal.Zero);
                return;
            }

            // 合計を求める
            var totalRatio = default(decimal);

            // 部門集計の場合は部門毎に配分率を集計
            var s = new HashSet<int>();
            // Each item's BuRatio is counted once per distinct key: MgrId without Bu management,
            // BuId with it. Zero ids are skipped, and a repeated key uses the first item's ratio.
            // For example, items (Mgr 5, 30), (Mgr 5, 30) and (Mgr 7, 70) sum to 100, not 130.
            if (this.BuManageMode == BuManageMode.NotManage)
            {
                foreach (var item in m_DataList)
                {
                    if (item.MgrId != 0 && !s.Contains(item.MgrId))
                    {
                        totalRatio += item.BuRatio;
                        s.Add(item.MgrId);
                    }
                }
            }
            else
            {
                foreach (var item in m_DataList)
                {
                    if (item.BuId != 0 && !s.Contains(item.BuId))
                    {
                        totalRatio += item.BuRatio;
                        s.Add(item.BuId);
                    }
                }
            }

            // 合計値をセット
            TableAllocationDestination.SetFootCellValue("TotalRatio", totalRatio);
        }
        /// <summary>
        /// Zero is written as an empty string so the cell shows blank instead of 0. Any other value
        /// is stored as a decimal.
        /// </summary>
        private void SetNumberCellValue(int row, string cellName, decimal value)
        {
            // 「0」以外の数値の場合
            if (value != decimal.Zero)
            {
                SetCellValue(row, cellName, value);
                return;
            }

            // 「0」の場合は「空文字」を入れる
            SetCellValue(row, cellName, string.Empty);
        }
        /// <summary>
        /// Writes through the insert-row mapping and ignores a negative row or an empty cell name.
        /// With InsertRowIndex 2, row 2 writes the insert row, row 5 writes grid row 4 and row 1
        /// writes grid row 1. With a negative InsertRowIndex, every row passes through unchanged.
        /// </summary>
        private void SetCellValue(int row, string cellName, object value)
        {
            if (row < 0 || string.IsNullOrEmpty(cellName)) return;

            // 新規行の場合
            if (row == TableAllocationDestination.InsertRowIndex)
            {
                TableAllocationDestination.SetInsertCellValue(cellName, value);
                return;
            }

            // TableAllocationDestination の InsertRow が有効で
            // 現在コントロールが触っている row がInsertRow以降の場合、その次のrowを参照
            if (TableAllocationDestination.InsertRowIndex >= 0 && row > TableAllocationDestination.InsertRowIndex)
            {
                TableAllocationDestination.SetCellValue(row - 1, cellName, value);
                return;
            }

            TableAllocationDestination.SetCellValue(row, cellName, value);
            return;
        }
        /// <summary>
        /// Mirror of SetCellValue for reads, using the same mapping. It returns null for a negative
        /// row or an empty cell name, so callers must handle null.
        /// </summary>
        private object GetCellValue(int row, string cellName)
        {
            if (row < 0 || string.IsNullOrEmpty(cellName)) return null;

            // 新規行の場合
            if (row == TableAllocationDestination.InsertRowIndex) return TableAllocationDestination.GetInsertCellValue(cellName);

            // TableAllocationDestination の InsertRow が有効で
            // 現在コントロールが触っている row がInsertRow以降の場合、その次のrowを参照
            if (TableAllocationDestination.InsertRowIndex >= 0 && row > TableAllocationDestination.InsertRowIndex) return TableAllocationDestination.GetCellValue(row - 1, cellName);

            return TableAllocationDestination.GetCellValue(row, cellName);
        }
        #endregion

        #region フォーカス移動
        /// <summary>
        /// direction true moves forward and false moves back. An empty string means no rule
        /// matched, which covers any focused cell not named in the branches, such as forward from
        /// RemText without Bu management. The Kmk fetched here is only used by the backward RatioBu
        /// branch. isBumon reads Controller.Comp.BuManageMode.
        /// </summary>
        private string GetNextFocusCellName(int row, string focusedCellName, bool direction)
        {
            string cellName = string.Empty;

            var kmk = Controller.JournalMasters.GetKmk(GetKmkId(row), true);
            var isBumon = (Controller.Comp.BuManageMode != BuManageMode.NotManage);

            if (direction)
            {
                // Forword
                if (focusedCellName == "MgrCode")
                {
                    cellName = GetNextCellName_Mgr(row);
                }
                else if (focusedCellName == "KmkCode")
                {
                    cellName = GetNextCellName_Kmk(row);
                }
                else if (focusedCellName == "HojoCode")
                {
                    cellName = GetNextCellName_Hojo(row);
                }
                else if (focusedCellName == "Money")
                {
                    cellName = "RemText";
                }
                else if (focusedCellName == "RemText")
                {
                    if (isBumon)
                    {
                        cellName = "MatchBuCode";
                    }
                    else
                    {
                        cellName = string.Empty;
                    }
                }
            }
            else
            {
                // Forword Reverce
                if (focusedCellName == "MatchBuCode")
                {
                    cellName = "RemText";
                }
                else if (focusedCellName == "RemText")
                {
                    cellName = GetPreviousCellName_Rem(row);
                }
                else if (focusedCellName == "RatioBu")
                {
                    // Going back from RatioBu lands on the deepest code the row can hold. A Kmk
                    // with Cyu entries goes to ShoCode if the row's Hojo has Sho entries,
                    // otherwise to CyuCode. Otherwise a Kmk with Hojo entries goes to HojoCode,
                    // and the rest go to KmkCode.
                    if (kmk != null && kmk.CyuCount > 0)
                    {
                        var hojo = Controller.JournalMasters.GetHojo(GetHojoId(row));
                        if ((hojo != null) && (hojo.ShoCount > 0)) cellName = "ShoCode";
                        else cellName = "CyuCode";
                    }
                    else if (kmk != null && kmk.HojoCount > 0)
                    {
                        cellName = "HojoCode";
                    }
                    else
                    {
                        cellName = "KmkCode";
                    }
                }
                else if (focusedCellName == "JournalNum")
                {
                    // Going back from JournalNum targets MainBuCode under Bu management and
                    // MgrCode otherwise.
                    if (isBumon) cellName = "MainBuCode";
                    else cellName = "MgrCode";
                }
            }
            return cellName;
        }
        /// <summary>
        /// A Mgr with no Bu list or exactly one Bu skips MainBuCode, because there is nothing to
        /// choose. Focus then goes to JournalNum when that cell is enabled for the row, else to
        /// KmkCode. A list with zero or several entries goes to MainBuCode.
        /// </summary>
        private string GetNextCellName_Mgr(int row)
        {
            var bmList = this.Controller.GetBuListByMgrId(GetMgrId(row));
            if (bmList == null || bmList.Count == 1)
            {
                // 【処理部門】[処理部門]がコード入力不可の場合は、【科目】へ移動
                // 伝票番号入力可否 == [入力不可] または [処理部門]が行と紐づいている
                if (this.IsJournalNumberCellEnabled(row))
                    return "JournalNum";
                else
                    return "KmkCode";
            }
            else
            {
                // 【処理部門】
                return "MainBuCode";
            }
        }
        /// <summary>
        /// Same decision as the single-Bu branch of GetNextCellName_Mgr: JournalNum if it is
        /// enabled for the row, otherwise KmkCode.
        /// </summary>
        private string GetNextCellName_MainBu(int row)
        {
            if (this.IsJournalNumberCellEnabled(row))
                return "JournalNum";
            else
                return "KmkCode";
        }

        /// <summary>
        /// The checks run in order, and a count of exactly one skips its cell. More than one Hojo
        /// goes to HojoCode, more than one Cyu goes to CyuCode, and exactly one Cyu with a row Hojo
        /// holding more than one Sho goes to ShoCode. Everything else goes to RatioBu. For example,
        /// HojoCount 1, CyuCount 1 and ShoCount 3 gives ShoCode. An unresolved Kmk gives an empty
        /// string.
        /// </summary>
        private string GetNextCellName_Kmk(int row)
        {
            var kmk = this.Controller.JournalMasters.GetKmk(GetKmkId(row), false);
            if (kmk == null)
                return string.Empty;

            // 補助から連れてこられた科目
            if (kmk.HojoCount > 1)
            {
                // kmk.HojoCount == 1 の状態はスキップ
                return "HojoCode";
            }
            else if (kmk.CyuCount > 1)
            {
                // kmk.HojoCount == 1 && Cyu.ShoCount == 1 の状態はスキップ
                return "CyuCode";
            }
            else if (kmk.CyuCount == 1)
            {
                var hojo = this.Controller.JournalMasters.GetHojo(GetHojoId(row));
                if (hojo != null && hojo.ShoCount > 1)
                {
                    // kmk.HojoCount == 1 && Cyu.ShoCount > 1 の状態はスキップ
                    return "ShoCode";
                }
            }

            return "RatioBu";
        }
        /// <summary>
        /// Only a Hojo of type Cyu with more than one Sho sends focus to ShoCode. An unresolved
        /// Hojo gives an empty string, and anything else goes to RatioBu.
        /// </summary>
        private string GetNextCellName_Hojo(int row)
        {
            var hojo = this.Controller.JournalMasters.GetHojo(GetHojoId(row));
            if (hojo == null)
                return string.Empty;

            if (hojo.HojoType == HojoType.Cyu && hojo.ShoCount > 1)
            {
                return "ShoCode";
            }
            return "RatioBu";
        }
        /// <summary>
        /// Going back from RemText skips TaxMoney whenever IsTaxMoneyCellEnabled says the row has
        /// no editable tax amount.
        /// </summary>
        private string GetPreviousCellName_Rem(int row)
        {
            if (IsTaxMoneyCellEnabled(row))
            {
                return "TaxMoney";
            }
            else
            {
                return "Money";
            }
        }
        /// <summary>
        /// Picks the cell after a reference dialog for the given entity type. An unresolved Kmk
        /// sends focus back to KmkCode. For Hojo, the first two checks of GetNextCellName_Kmk
        /// apply. For Sho, a row Hojo with more than one Sho gives ShoCode. All other cases give
        /// RatioBu.
        /// </summary>
        private string GetNextFocusCellNameForRefDialogEx(int row, EntityType entityType)
        {
            var kmk = Controller.JournalMasters.GetKmk(GetKmkId(row), false);
            if (kmk == null)
                return "KmkCode";

            if (entityType == EntityType.Hojo)
            {
                // 補助から連れてこられた科目
                if (kmk.HojoCount > 1)
                {
                    // kmk.HojoCount == 1 の状態はスキップ
                    return "HojoCode";
                }
                else if (kmk.CyuCount > 1)
                {
                    // kmk.HojoCount == 1 && Cyu.ShoCount == 1 の状態はスキップ
                    return "CyuCode";
                }
            }
            // The Hojo lookup runs for every entity type, but its result is only read when
            // entityType is Sho.
            var hojo = Controller.JournalMasters.GetHojo(GetHojoId(row));
            if (entityType == EntityType.Sho && hojo.ShoCount > 1)
            {
                // kmk.HojoCount == 1 && Cyu.ShoCount > 1 の状態はスキップ
                return "ShoCode";
            }

            return "RatioBu";
        }

        /// <summary>
        /// Enabled flags live on the shared BodyColumns cells, not on individual rows, so they must
        /// be recomputed for each row before focus is placed. A row without a Mgr, or without a Bu
        /// under Bu management, locks every cell except MgrCode, which is left as it is. MainBuCode
        /// is the other exception and opens only when a Mgr exists.
        /// </summary>
        private void ControlCellsEnabled(int row)
        {
            // 行に紐づく処理部門,伝票Noは入力不可
            // 部門管理で行に紐づく処理部門がない場合は上行に紐づく処理部門で
            if (GetMgrId(row) == 0
            || (BuManageMode != BuManageMode.NotManage && GetBuId(row, true) == 0))
            {
                foreach (TormetoColumn column in TableAllocationDestination.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        if (cell.Name.Equals("MainBuCode"))
                            cell.Enabled = GetMgrId(row) != 0;
                        else if (!cell.Name.Equals("MgrCode"))
                            cell.Enabled = false;
                    }
                }
                return;
            }

            // 部門管理で行に紐づく処理部門がある場合は入力制御
            if (BuManageMode != BuManageMode.NotManage)
            {
                // MatchBuCode depends on IsMatchBuEnabled for the row, while MainBuCode is always
                // open once a Bu is linked.
                TableAllocationDestination.BodyColumns.GetCell("MainBuCode").Enabled = true;
                TableAllocationDestination.BodyColumns.GetCell("MatchBuCode").Enabled = IsMatchBuEnabled(row);
            }
            TableAllocationDestination.BodyColumns.GetCell("MgrCode").Enabled = true;
            TableAllocationDestination.BodyColumns.GetCell("RatioKmk").Enabled = true;
            TableAllocationDestination.BodyColumns.GetCell("KmkCode").Enabled = true;
            TableAllocationDestination.BodyColumns.GetCell("Money").Enabled = true;
            TableAllocationDestination.BodyColumns.GetCell("RemText").Enabled = true;
            TableAllocationDestination.BodyColumns.GetCell("TaxMoney").Enabled = IsTaxMoneyCellEnabled(row);
            TableAllocationDestination.BodyColumns.GetCell("RatioBu").Enabled = IsRatioCellEnabled(row);
            // This later assignment decides RatioKmk: it opens only when the row's BuRatio in
            // m_DataList is nonzero. Here row indexes m_DataList directly, so it must be a valid
            // list index.
            TableAllocationDestination.BodyColumns.GetCell("RatioKmk").Enabled = (m_DataList[row].BuRatio != decimal.Zero);
            TableAllocationDestination.BodyColumns.GetCell("JournalNum").Enabled = IsJournalNumberCellEnabled(row);

            // Hojo, Cyu and Sho flags are set last so they follow the row's Kmk and Hojo data. The
            // final ShoCode state comes from ControlShoCellsEnabled because it runs after
            // ControlKmkCellsEnabled.
            ControlKmkCellsEnabled(row);
            ControlKmkCellsEnabled(row);
            ControlShoCellsEnabled(row);
            ControlShoCellsEnabled(row);
        }
        /// <summary>
        /// An unresolved Kmk locks HojoCode, CyuCode and ShoCode. Otherwise JournalCommonTools
        /// decides Hojo and Cyu from the Kmk, and ShoCode is left to ControlShoCellsEnabled.
        /// </summary>
        private void ControlKmkCellsEnabled(int row)
        {
            var kmk = Controller.JournalMasters.GetKmk(GetKmkId(row), true);
            if (kmk == null)
            {
                TableAllocationDestination.BodyColumns.GetCell("HojoCode").Enabled = false;
                TableAllocationDestination.BodyColumns.GetCell("CyuCode").Enabled = false;
                TableAllocationDestination.BodyColumns.GetCell("ShoCode").Enabled = false;
                return;
            }
            TableAllocationDestination.BodyColumns.GetCell("HojoCode").Enabled = JournalCommonTools.GetHojoEnabled(kmk);
            TableAllocationDestination.BodyColumns.GetCell("CyuCode").Enabled = JournalCommonTools.GetCyuEnabled(kmk);
        }
        /// <summary>
        /// ShoCode opens only when the row's Hojo resolves and JournalCommonTools.GetShoEnabled
        /// allows it.
        /// </summary>
        private void ControlShoCellsEnabled(int row)
        {
            var hojo = Controller.JournalMasters.GetHojo(GetHojoId(row));
            if (hojo == null)
            {
                TableAllocationDestination.BodyColumns.GetCell("ShoCode").Enabled = false;
                return;
            }
            TableAllocationDestination.BodyColumns.GetCell("ShoCode").Enabled = JournalCommonTools.GetShoEnabled(hojo);
        }

        // 伝票No
        public bool IsJournalNumberCellEnabled(int row)
        {
            // 伝票番号入力不可 の場合  →  入力不可
            if (Controller.InputJournalNumber == false)
            {
                // With journal number input switched off in the controller, the cell stays locked
                // even on rows that carry a number. Otherwise it opens only when the row's journal
                // number is nonzero.
                return false;
            }
            //伝票番号が行に紐付いている場合のみ入力可
            return GetJournalNumber(row) != 0;
        }
        // 配分率
        public bool IsRatioCellEnabled(int row)
        {
            //部門管理しない場合は処理部門があれば入力可
            if (Controller.Comp.BuManageMode == BuManageMode.NotManage)
            {
                // Without Bu management, the row's Mgr alone opens the ratio cell. With it,
                // GetBuId(row, true) must be nonzero.
                return GetMgrId(row) != 0;
            }

            //部門管理の場合は部門があれば入力可
            return GetBuId(row, true) != 0;
        }
        #endregion

        #region セルにフォーカスセット
        /// <summary>
        /// Refreshes the enabled flags for the row, then focuses the requested cell if it exists
        /// and is enabled. A negative row does nothing at all.
        /// </summary>
        private void SetCellFocus(int row, string cellName)
        {
            if (row < 0) return;

            ControlCellsEnabled(row);

            var cell = TableAllocationDestination.BodyColumns.GetCell(cellName);
            if (cell == null || cell.Enabled == false)
            {
                // When no control is taking input, the first enabled cell of the row is chosen,
                // scanning columns in order. The loop stops at the first enabled cell found.
                if (TableAllocationDestination.InputRow < 0)
                {
                    // コントロール入力中以外の場合は
                    // 入力可能大人業で入力可能列に移動する

                    string targetCellName = string.Empty;

                    foreach (TormetoColumn column in TableAllocationDestination.BodyColumns)
                    {
                        foreach (TormetoCell c in column.Cells)
                        {
                            if (c.Enabled)
                            {
                                targetCellName = c.Name;
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(targetCellName)) break;
                    }

                    // Focus is applied from the scan only when some enabled cell was found and row
                    // is below DataRowCount. After this branch, PreviousInputCell still runs with
                    // the requested name.
                    if (!string.IsNullOrEmpty(targetCellName) &&
                        (0 <= row && row < TableAllocationDestination.DataRowCount))
                    {
                        TableAllocationDestination.SetCellFocus(row, targetCellName);
                    }
                }

                // コントロール入力中にフォーカス移動不可の場合は、遡って入力可能セルに移動する
                // 可能なセルがない場合は何もしない
                TableAllocationDestination.PreviousInputCell(cellName);
            }
            else
            {
                // The requested cell is enabled for this row, so focus goes straight to it.
                TableAllocationDestination.SetCellFocus(row, cellName);
            }
        }
        #endregion

        #region 行カラム追加、削除
        /// <summary>
        /// リストラベル
        /// </summary>
        TormetoRowColumn CreateRowColumn(InputItemType iputItemType)
        {
            string cloumnName = string.Empty;
            List<string> cellNameList = new List<string>();

            // Each item type maps to a fixed column name and cell set: JournalNumber to
            // AllocationDestination with JournalNum, BuRatio to Ratio with RatioBu, and
            // TempKmkItem to Rem with three cells. These column names must match
            // GetTargetColumnName so that SetRow and RemoveRowColumn can find the column again.
            // Any other type throws TormetoArgumentException.
            switch (iputItemType)
            {
                case InputItemType.JournalNumber:
                    cloumnName = "AllocationDestination";
                    cellNameList.Add("JournalNum");
                    break;
                case InputItemType.BuRatio:
                    cloumnName = "Ratio";
                    cellNameList.Add("RatioBu");
                    break;
                case InputItemType.TempKmkItem:
                    cloumnName = "Rem";
                    cellNameList.Add("MatchBuCode");
                    cellNameList.Add("MatchBuText");
                    cellNameList.Add("TempKmkInTranName");
                    break;
                default:
                    throw new TormetoArgumentException("想定していない InputItemType が渡されました。");
            }

            return CreateRowColumn(cloumnName, cellNameList);
        }
        /// <summary>
        /// Every cell gets a fresh new-row style with a gray foreground, so the extra column stands
        /// out from the regular row cells.
        /// </summary>
        TormetoRowColumn CreateRowColumn(string columnName, List<string> cellNameList)
        {
            var tormetoRowColumn = new TormetoRowColumn(columnName);
            foreach (var cellName in cellNameList)
            {
                var rowCell = new TormetoRowCell(cellName);
                rowCell.Style = TormetoColumnStyle.NewRowStyle();
                rowCell.Style.ForeColor = System.Drawing.Color.Gray;
                tormetoRowColumn.Cells.Add(rowCell);
            }
            return tormetoRowColumn;
        }

        /// <summary>
        /// JournalNumber is refused in ByMainBuNumber mode and TempKmkItem is refused without Bu
        /// management, so nothing changes or redraws in those cases. Otherwise the row object is
        /// fetched through the insert-row mapping, or created and stored if missing.
        /// </summary>
        void SetRow(int rowIndex, InputItemType inputItemType)
        {
            if (inputItemType == InputItemType.JournalNumber && Controller.Comp.JournalNumberMode == JournalNumberMode.ByMainBuNumber
                || inputItemType == InputItemType.TempKmkItem && Controller.Comp.BuManageMode == BuManageMode.NotManage)
            {
                // 伝票No単位で管理する場合、伝票Noは追加できない
                // 仮科目を使用しない場合(部門集計モード 且つ 部門管理モード==None)は仮科目項目を追加できない
                return;
            }

            TormetoRow tormetoRow = GetTormetoRow(rowIndex);

            if (tormetoRow == null)
            {
                tormetoRow = new TormetoRow();
                SetTormetoRow(rowIndex, tormetoRow);
            }

            // 既存のカラムをremove
            var c = tormetoRow.FindColumn(this.GetTargetColumnName(inputItemType));
            // 見つかった場合
            if (c != null)
            {
                tormetoRow.Columns.Remove(c);
            }

            // 新しいカラムをセットする
            tormetoRow.Columns.Add(CreateRowColumn(inputItemType));

            // 画面に即反映
            this.TableAllocationDestination.RedrawRow(rowIndex, true);
        }

        /// <summary>
        /// Stores a row object with the same insert-row mapping as SetCellValue. A row equal to
        /// InsertRowIndex replaces InsertRow itself rather than an entry in Rows.
        /// </summary>
        private void SetTormetoRow(int row, TormetoRow tormetoRow)
        {
            if (row == TableAllocationDestination.InsertRowIndex)
            {
                TableAllocationDestination.InsertRow = tormetoRow;
                return;
            }
            // TableAllocationDestination の InsertRow が有効で
            // 現在コントロールが触っている row がInsertRow以降の場合、その次のrowを参照
            if (TableAllocationDestination.InsertRowIndex >= 0 && row > TableAllocationDestination.InsertRowIndex)
            {
                TableAllocationDestination.Rows[row - 1] = tormetoRow;
                return;
            }
            TableAllocationDestination.Rows[row] = tormetoRow;
            return;
        }

        /// <summary>
        /// 開いている枝番号補助ラベル削除
        /// </summary>
        void RemoveRowColumn(int rowIndex, InputItemType inputItemType)
        {
            // Applies the same refusals as SetRow. A missing row object returns without a redraw,
            // while a missing column still redraws the row.
            if (inputItemType == InputItemType.JournalNumber && Controller.Comp.JournalNumberMode == JournalNumberMode.ByMainBuNumber
                || inputItemType == InputItemType.TempKmkItem && Controller.Comp.BuManageMode == BuManageMode.NotManage)
            {
                // 伝票No単位で管理する場合、伝票Noは削除できない
                // 仮科目を使用しない場合(部門集計モード 且つ 部門管理モード==None)は仮科目項目は削除できない
                return;
            }

            TormetoRow tormetoRow = GetTormetoRow(rowIndex);

            // null check
            if (tormetoRow == null)
            {
                return;
            }

            TormetoRowColumn column = tormetoRow.FindColumn(this.GetTargetColumnName(inputItemType));

            // 削除する列が見つかった場合
            if (column != null)
            {
                tormetoRow.Columns.Remove(column);
            }

            // 画面に即反映
            this.TableAllocationDestination.RedrawRow(rowIndex, true);
        }

        /// <summary>
        /// Reads a row object through the shared insert-row mapping. Its result can be null, which
        /// SetRow and RemoveRowColumn both check for.
        /// </summary>
        private TormetoRow GetTormetoRow(int rowIndex)
        {
            if (rowIndex == TableAllocationDestination.InsertRowIndex)
            {
                return TableAllocationDestination.InsertRow;
            }
            // TableAllocationDestination の InsertRow が有効で
            // 現在コントロールが触っている row がInsertRow以降の場合、その次のrowを参照
            if (TableAllocationDestination.InsertRowIndex >= 0 && rowIndex > TableAllocationDestination.InsertRowIndex)
            {
                return TableAllocationDestination.Rows[rowIndex - 1];
            }
            return TableAllocationDestination.Rows[rowIndex];
        }

        /// <summary> 入力項目の種別毎のカラム名を取得する。</summary>
        /// <param name="inputItemType">項目種別</param>
        /// <returns>項目種別から見たカラム名</returns>
        private string GetTargetColumnName(InputItemType inputItemType)
        {
            // Must return the same column names that CreateRowColumn assigns, or lookups by
            // FindColumn will miss the column.
            switch (inputItemType)
            {
                case InputItemType.JournalNumber:
                    return "AllocationDestination";
                case InputItemType.BuRatio:
                    return "Ratio";
                case InputItemType.TempKmkItem:
                    return "Rem";
                default:
                    throw new TormetoArgumentException("想定していない InputItemType が渡されました。");
            }
        }

        /// <summary>
        /// For each of Dr and Cr that is not the allocation source side, builds a row whose Kmk and
        /// Money columns use the disabled foreground color. Each such call replaces and draws row 0
        /// of ViewAllocationSource. The column names come from that side's IDrCrDefine.
        /// </summary>
        private void SetViewAllocationSourceRows()
        {
            // 借方貸方共通処理
            System.Action<DrCrMode> set = drCr =>
            {
                var drCrDefine = this.GetDrCrDefine(drCr);

                if (drCr != this.Controller.GetAllocationSourceDrCrMode())
                {
                    var tormetoRow = new TormetoRow();

                    var tormetoRowColumn = new TormetoRowColumn(drCrDefine.ColumnNameKmk);
                    tormetoRowColumn.Style = TormetoColumnStyle.NewRowStyle();
                    tormetoRowColumn.Style.ForeColor = DefaultLabelStyle.TableRowForeColorDisabled;
                    tormetoRow.Columns.Add(tormetoRowColumn);

                    tormetoRowColumn = new TormetoRowColumn(drCrDefine.ColumnNameMoney);
                    tormetoRowColumn.Style = TormetoColumnStyle.NewRowStyle();
                    tormetoRowColumn.Style.ForeColor = DefaultLabelStyle.TableRowForeColorDisabled;
                    tormetoRow.Columns.Add(tormetoRowColumn);

                    ViewAllocationSource.Rows[0] = tormetoRow;
                    ViewAllocationSource.Rows.DrawRow(0);
                }
            };

            // 借方
            set(DrCrMode.Dr);
            // 貸方
            set(DrCrMode.Cr);
        }
        /// <summary>
        /// Returns m_DrDefine or m_CrDefine. Any other DrCrMode value throws
        /// TormetoArgumentException.
        /// </summary>
        private IDrCrDefine GetDrCrDefine(DrCrMode drcr)
        {
            switch (drcr)
            {
                case DrCrMode.Dr: return m_DrDefine;
                case DrCrMode.Cr: return m_CrDefine;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region ラベル入力
        /// <summary>
        /// ラベル入力
        /// </summary>
        private void ShowLabelDialog(int row)
        {
            // 現在押下している行から、ラベルを探す
            var label = this.Controller.LabelList.Find(_label => _label.Id == m_DataList[row].LabelId);
            // The row's label id may match no entry in LabelList. In that case the InitLabel id
            // from RefAndInputSetting is tried, and label can still be null after that.
            if (label == null)
            {
                // ラベルが見つからないことがある。この場合は、ラベルの初期値の指定が間違っている
                // 該当データ無しの場合は、設定画面のラベルの初期値のコードを検索する
                int initLabelId = this.Controller.RefAndInputSetting.InitLabel;
                label = this.Controller.LabelList.Find(_label => _label.Id == initLabelId);
            }

            // The dialog starts with the full label list, the row's label text and the found
            // label. Delete is offered only when BELabel.IsNullOrEmpty reports a real label.
            using (var dlg = new AccLabelDialog())
            {
                dlg.LabelList.AddRange(this.Controller.LabelList);
                dlg.LabelText = m_DataList[row].LabelString;
                dlg.SelectedLabel = label;
                dlg.DeleteEnabled = !BELabel.IsNullOrEmpty(label);
                dlg.ShowDialog(this);

                // newLabel is only built for rows with a nonzero HeaderId in the Reference or
                // Modifing state. In every other case the row in m_DataList is edited directly.
                BEJournalLabel newLabel = null;

                // OKの場合は行データの修正を行う
                if (dlg.LabelDialogResult == LabelDialogResult.Update)
                {
                    // 新規のみ
                    if (this.Controller.State == JournalClientState.Normal)
                    {
                        // In the Normal state the new label is written into the row, the icon is
                        // refreshed and BeginChanged marks the form as changed.
                        m_DataList[row].LabelId = dlg.SelectedLabel.Id;
                        m_DataList[row].LabelString = dlg.LabelText;
                        this.UpdateLabelIcon(row);
                        this.Controller.BeginChanged();
                    }
                    // 参照から抜けてラベルを変更している場合
                    else if (this.Controller.State == JournalClientState.Reference || this.Controller.State == JournalClientState.Modifing)
                    {
                        // 参照中に入力伝票用の入力行の場合
                        if (m_DataList[row].HeaderId != 0)
                        {
                            // ラベルの変更を反映する
                            newLabel = new BEJournalLabel()
                            {
                                Id = m_DataList[row].RemId,
                                JournalHeaderId = m_DataList[row].HeaderId,
                                LabelId = dlg.SelectedLabel.Id,
                                LabelString = dlg.LabelText,
                                UpdateTime = m_DataList[row].UpdateTime
                            };
                            // For a stored header, the change goes to ModifyLabel with the row's
                            // RemId as the label record id and the row's UpdateTime. m_DataList is
                            // not touched here.
                            this.Controller.ModifyLabel(newLabel, row);
                        }
                        else
                        {
                            // 新規の時は画面を更新してコントローラにも通知
                            m_DataList[row].LabelId = dlg.SelectedLabel.Id;
                            m_DataList[row].LabelString = dlg.LabelText;
                            this.UpdateLabelIcon(row);
                            this.Controller.BeginChanged();
                        }
                    }
                }
                else if (dlg.LabelDialogResult == LabelDialogResult.Delete)
                {
                    // The delete path in Normal state clears the label locally and calls
                    // BeginChanged.
                    if (this.Controller.State == JournalClientState.Normal)
                    {
                        // LabelId 0 with an empty string is how a row holds no label. States other
                        // than Normal, Reference and Modifing leave the row unchanged for both
                        // update and delete.
                        m_DataList[row].LabelId = 0;
                        m_DataList[row].LabelString = string.Empty;
                        this.UpdateLabelIcon(row);
                        this.Controller.BeginChanged();
                    }
                    // 参照から抜けてラベルを変更している場合
                    else if (this.Controller.State == JournalClientState.Reference || this.Controller.State == JournalClientState.Modifing)
                    {
                        // 参照中に入力伝票用の入力行の場合
                        if (m_DataList[row].HeaderId != 0)
                        {
                            // ラベルの変更を反映する
                            newLabel = new BEJournalLabel()
                            {
                                Id = m_DataList[row].RemId,
                                JournalHeaderId = m_DataList[row].HeaderId,
                                LabelId = 0,
                                LabelString = string.Empty,
                                UpdateTime = m_DataList[row].UpdateTime
                            };
                            // Deleting on a stored header sends a label record with LabelId 0 and
                            // empty text through ModifyLabel, the same path as an update.
                            this.Controller.ModifyLabel(newLabel, row);
                        }
                        else
                        {
                            // 新規の時は画面を更新してコントローラにも通知
                            m_DataList[row].LabelId = 0;
                            m_DataList[row].LabelString = string.Empty;
                            this.UpdateLabelIcon(row);
                            this.Controller.BeginChanged();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
