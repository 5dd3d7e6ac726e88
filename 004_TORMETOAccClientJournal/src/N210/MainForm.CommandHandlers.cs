/*
 * Handles the commands and menu state of the allocation-destination form, working on the grid
 * TableAllocationDestination and the row list m_DataList that backs it. The handlers open dialogs
 * through Controller, and when a dialog is accepted they re-sort the list, renumber its lines,
 * recalculate money from the ratios, refresh the grid and recompute totals. The cell focus is
 * saved before a dialog and put back afterwards through FocusInfo. The Update methods set each
 * command item's Enabled or Checked flag from the controller state, the grid selection and the
 * list contents. PasteInsertRowData and InitializeAllocationSourceItemValue fill display cells and
 * labels from master lookups.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using Microsoft.Win32;

using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.AccCommonValues;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClCommon.AccCommonValueDefine;

using TORMETO.Acc.ClientProxy;

using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Label;
using TORMETO.Acc.UIParts.Date;

using TORMETO.BaseFramework;
using TORMETO.ClientProxy;
using TORMETO.ComponentModel;
using TORMETO.EBTool;
using TORMETO.UITools;
using TORMETO.UITools.ClUITools;

using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.EntityProcess;
using TORMETO.Acc.Client.Journal.Core.JournalUI;
using TORMETO.Acc.Client.Journal.Core.ObjectManage;
using TORMETO.Acc.Client.Journal.Core.EntityProcess;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.Acc.Client.Journal.Common.JournalCommon;
using TORMETO.Services.EntityRegulation;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N210 {
    using BaseFramework;

    public partial class MainForm : JournalCommonClientBase {

        /// <summary>
        /// Fills the display cells of the row being inserted from the data item at InsertRowIndex.
        /// It returns early unless a row is being inserted and that index exists in m_DataList;
        /// with Count 3 and index 3, 3 - 1 &lt; 3 holds, so nothing is written. When a master
        /// lookup returns null, its code and name cells are left as they were.
        /// </summary>
        private void PasteInsertRowData() {
            if (!TableAllocationDestination.IsInsertingRow || m_DataList == null || m_DataList.Count - 1 < TableAllocationDestination.InsertRowIndex) {
                return;
            }

            int row = TableAllocationDestination.InsertRowIndex;
            BEInputSlipAllocationData insertRowData = 
                m_DataList[TableAllocationDestination.InsertRowIndex];
            if (insertRowData == null) {
                return;
            }

            // Manager code and name come from the master looked up by the row data's MgrId; an
            // unknown id writes neither cell.
            BEMgr mgr = Controller.JournalMasters.GetMgr(insertRowData.MgrId, false);
            if(mgr != null) {
                SetCellValue(row, "MgrCode", mgr.Code);
                SetCellValue(row, "MgrName", mgr.Name);
            }

            // The BU cells are filled only under BU management: GetBuId with true supplies the
            // main BU, and with false the matching BU.
            if(IsBuManage) {
                BEBu mainBu = Controller.JournalMasters.GetBu(GetBuId(row, true), false);
                if(mainBu != null) {
                    SetCellValue(row, "MainBuCode", mainBu.Code);
                    SetCellValue(row, "MainBuText", mainBu.Name);
                }
                BEBu matchBu = Controller.JournalMasters.GetBu(GetBuId(row, false), false);
                if(matchBu != null) {
                    SetCellValue(row, "MatchBuCode", matchBu.Code);
                    SetCellValue(row, "MatchBuText", matchBu.Name);
                }
            }

            // A non-zero journal number is shown as plain text unless numbering is Monthly.
            // Otherwise, in auto-number mode, the cell becomes a button with fixed text. For
            // example, Monthly mode with number 5 falls to the second branch, and with
            // auto-numbering off the cell is not touched at all.
            int journalNum = insertRowData.JournalNumber;
            if(Controller.Comp.JournalNumberMode != JournalNumberMode.Monthly && journalNum != 0) {
                SetJournalNumberCellType(CellType.Text);
                SetCellValue(row, "JournalNum", journalNum);
            } else if(Controller.AutoNumberMode) {
                SetJournalNumberCellType(CellType.Button);
                SetCellValue(row, "JournalNum", "自動");
            }

            if(!m_DataList.Exists(data =>
                data.LineNumber - 1 != TableAllocationDestination.InsertRowIndex
                && data.MgrId == insertRowData.MgrId
                && ((!IsBuManage) || data.BuId == insertRowData.BuId)
                && data.BuRatio == 0)) {

                decimal value = insertRowData.BuRatio;

                // A zero BU ratio leaves the RatioBu cell unchanged rather than showing 0.
                if(value != 0) {
                    SetCellValue(row, "RatioBu", value);
                }

                value = insertRowData.KmkRatio;

                // A non-zero item ratio is shown between DiamondSquare brackets, where true asks
                // for the left bracket and false for the right; a zero ratio empties both bracket
                // cells.
                if(value != 0) {
                    SetCellValue(row, "RatioKmk", value);
                    SetCellValue(row, "BracketRight",
                        AccCommonTableDefine.StringDefine.GetStringBracket(
                        MoneyColumnBracket.DiamondSquare, false));
                    SetCellValue(row, "BracketLeft", 
                        AccCommonTableDefine.StringDefine.GetStringBracket(
                        MoneyColumnBracket.DiamondSquare, true));
                } else {
                    SetCellValue(row, "BracketRight", string.Empty);
                    SetCellValue(row, "BracketLeft", string.Empty);
                }
            } else {
                // This branch zeroes the ratios on the data item itself, not only on the screen,
                // so later money calculations see them as zero.
                insertRowData.BuRatio = 0;
                insertRowData.KmkRatio = 0;
                SetCellValue(row, "RatioBu", string.Empty);
                SetCellValue(row, "RatioKmk", string.Empty);
                SetCellValue(row, "BracketRight", string.Empty);
                SetCellValue(row, "BracketLeft", string.Empty);
            }

            // ラベル番号の取得
            SetCellValue(row, "Label", (insertRowData.LabelId == 0 ? -1 : insertRowData.LabelId - 1));

            // The InTranName cell takes an image index derived from the row's InTranType, not
            // text.
            SetCellValue(row, "InTranName", JournalCommonTools.GetInTranImageIndex(insertRowData.InTranType));

            SetCellValue(row, "RemText", insertRowData.Summary);

            // Fills the account, sub-account, tax and money cells for one side; GetDrCrDefine
            // supplies that side's column names, and the lambda is run for Dr and then Cr.
            Action<DrCrMode> complementCell = (drCrMode) => {
                IDrCrDefine define = GetDrCrDefine(drCrMode);

                BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(row, drCrMode), false);
                if(kmk != null) {
                    SetCellValue(row, define.BodyKmkCodeName, kmk.Code);
                    SetCellValue(row, define.BodyKmkTextName, kmk.Name);
                }

                BEHojo hojo = Controller.JournalMasters.GetHojo(GetHojoId(row, drCrMode));
                if(hojo != null) {
                    // The hojo type decides which code column gets the code (Hojo or Cyu), while
                    // the name always goes to the hojo text column.
                    if(hojo.HojoType == HojoType.Hojo) {
                        SetCellValue(row, define.BodyHojoCodeName, hojo.Code);
                    } else if(hojo.HojoType == HojoType.Cyu) {
                        SetCellValue(row, define.BodyCyuCodeName, hojo.Code);
                    }
                    SetCellValue(row, define.BodyHojoTextName, hojo.Name);
                }

                BEHojo sho = Controller.JournalMasters.GetHojo(GetShoId(row, drCrMode));
                if(sho != null) {
                    SetCellValue(row, define.BodyShoCodeName, sho.Code);
                    SetCellValue(row, define.BodyShoTextName, sho.Name);
                }

                BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(GetTaxClassId(row, drCrMode));
                if(taxClass != null) {
                    SetCellValue(row, define.BodyTaxClassTextName, taxClass.Name);
                }

                // A zero amount stops here, so neither the tax amount nor the tax-mode mark is
                // written; a zero tax amount likewise stops before the mark. For example, money
                // 1000 with tax 0 shows only the 1000.
                decimal money = GetMoney(row, drCrMode);
                if(money == 0) {
                    return;
                }
                SetCellValue(row, define.BodyMoneyName, money);

                decimal taxMoney = GetTaxMoney(row, drCrMode);
                if(taxMoney == 0) {
                    return;
                }
                SetCellValue(row, define.BodyTaxMoneyName, taxMoney);

                // The mark comes from the allocation source's tax mode for this side: "(" for
                // inclusive, ">" for exclusive, and nothing for any other mode.
                TaxCalcMode taxMode = Controller.GetAllocationSourceTaxCalcMode(drCrMode);
                if(taxMode == TaxCalcMode.Inclusive) {
                    SetCellValue(row, define.BodyTaxCalcModeName, "(");
                } else if(taxMode == TaxCalcMode.Exclusive) {
                    SetCellValue(row, define.BodyTaxCalcModeName, ">");
                }

                return;
            };

            complementCell(DrCrMode.Dr);
            complementCell(DrCrMode.Cr);
        }

        /// <summary>
        /// Selects every head column across all data rows, and scrolls to the top-left only when
        /// there is at least one body column and one data row.
        /// </summary>
        private void OnSelectAll() {
            TableAllocationDestination.SelectedArea = 
                new Rectangle(0, 0, TableAllocationDestination.HeadColumns.Count, TableAllocationDestination.DataRowCount);

            if(TableAllocationDestination.BodyColumns.Count > 0 && TableAllocationDestination.DataRowCount > 0) {
                TableAllocationDestination.EnsureColumnVisible(new Point(0, 0));
            }
        }

        /// <summary>
        /// The current input cell is validated first, so its value is settled before the dialog
        /// opens.
        /// </summary>
        private void OnHojo() {
            TableAllocationDestination.ValidateInputCellValue();
            ShowHojoExRefDialog();
        }

        /// <summary>
        /// Passes the reference click to the grid only while the grid holds focus; otherwise the
        /// command does nothing.
        /// </summary>
        private void OnRef() {
            if(TableAllocationDestination.ContainsFocus) {
                TableAllocationDestination.PerformRefClick();
            }
        }

        private void OnInputSetting() {
            if(Controller == null) {
                return;
            }
            Controller.ShowRefAndInputSetting();
        }

        private void OnBuGroupChange() {
            Controller.ShowBuGroupSettingDialog();
        }

        private void OnLabel() {
            ShowLabelDialog(TableAllocationDestination.SelectedArea.Y);
        }

        private void OnInTran() {
            ShowInTranDialog(TableAllocationDestination.SelectedArea.Y);
        }

        private void OnMainMenu() {
            this.Controller.ClientInfo.CallReceiver.ActivateLauncherMenu();
        }

        /// <summary>
        /// Maps each journal class to its command item and hands off to the overload; a value
        /// outside the five cases changes nothing.
        /// </summary>
        private void OnJournalClass(JournalClass journalClass) {
            switch(journalClass) {
                case JournalClass.Begin:
                    OnJournalClass(this.CommandItemJournalClassBegin);
                    break;

                case JournalClass.Normal:
                    OnJournalClass(this.CommandItemJournalClassNormal);
                    break;

                case JournalClass.Close1:
                    OnJournalClass(this.CommandItemJournalClassClosing1);
                    break;

                case JournalClass.Close2:
                    OnJournalClass(this.CommandItemJournalClassClosing2);
                    break;

                case JournalClass.Close3:
                    OnJournalClass(this.CommandItemJournalClassClosing3);
                    break;
            }
        }

        /// <summary>
        /// Unchecks all five class items before checking the chosen one, so exactly one is checked
        /// afterwards. SelectedJournalClass is updated before Controller.SetJournalClass runs, and
        /// the header then shows the item's command name in brackets.
        /// </summary>
        private void OnJournalClass(TormetoCommandItem item) {
            this.CommandItemJournalClassBegin.Checked = false;
            this.CommandItemJournalClassNormal.Checked = false;
            this.CommandItemJournalClassClosing1.Checked = false;
            this.CommandItemJournalClassClosing2.Checked = false;
            this.CommandItemJournalClassClosing3.Checked = false;

            item.Checked = true;

            if(item == this.CommandItemJournalClassBegin) {
                this.ToolStripDropDownButtonJournalClass.Image = Properties.Resources.Acc_月初;
                SelectedJournalClass = JournalClass.Begin;
            } else if(item == this.CommandItemJournalClassNormal) {
                this.ToolStripDropDownButtonJournalClass.Image = Properties.Resources.Acc_月次;
                SelectedJournalClass = JournalClass.Normal;
            } else if(item == this.CommandItemJournalClassClosing1) {
                this.ToolStripDropDownButtonJournalClass.Image = Properties.Resources.Acc_決算1;
                SelectedJournalClass = JournalClass.Close1;
            } else if(item == this.CommandItemJournalClassClosing2) {
                this.ToolStripDropDownButtonJournalClass.Image = Properties.Resources.Acc_決算2;
                SelectedJournalClass = JournalClass.Close2;
            } else if(item == this.CommandItemJournalClassClosing3) {
                this.ToolStripDropDownButtonJournalClass.Image = Properties.Resources.Acc_決算3;
                SelectedJournalClass = JournalClass.Close3;
            }

            Controller.SetJournalClass();

            this.HeaderLabel.RightText = "【" + item.CommandName + "】";
        }

        private void OnAllocationBasis() {
            Controller.LaunchMaster(null);
        }

        /// <summary>
        /// The destination dialog follows only when the condition dialog returns true and the
        /// controller is set to show it automatically.
        /// </summary>
        private void OnAllocationCondition() {
            if(Controller.ShowConditionDialog(
                     AllocationConditionTabPageName.AllocationCondition, false) && 
                     Controller.IsAutoShowAllocationSetting) {
                ShowAllocationDestination();
            }
        }

        /// <summary>
        /// Public entry to the recalculation; it passes true to CalcMoneyByRatio, whereas the
        /// dialog and sort paths in this file pass false.
        /// </summary>
        public void OnReCalcAllocationMoney() {
            CalcMoneyByRatio(true);
        }

        /// <summary>
        /// If the grid has focus, its position is saved and focus is taken away before the dialog.
        /// On cancel, FocusInfo is cleared without restoring focus; on accept, money, cells, the
        /// change flag and totals are updated before focus is restored.
        /// </summary>
        private void OnChangeResultSetting() {
            if(TableAllocationDestination.ContainsFocus) {
                BackupLastFocus();
                FocusOut();
            }

            if(!Controller.ShowResultSettingDialog(m_DataList)) {
                FocusInfo = null;
                return;
            }

            CalcMoneyByRatio(false);

            TableAllocationDestination.RefreshCellValues();

            Controller.BeginChanged();

            CalcTotalMoney();

            RestoreLastFocus();

            string text = Controller.GetResultSettingText();
            this.LabeledLabelResultSetting.NameText = text;
            // An empty text keeps the allocation-basis label's width; otherwise the width is the
            // larger of that width and the text length + 2. For example, a basis width of 10 and a
            // text length of 12 give 14.
            this.LabeledLabelResultSetting.NameTextLength = 
                string.IsNullOrEmpty(text) ? this.LabeledLabelAllocationBasis.NameTextLength : Math.Max(this.LabeledLabelAllocationBasis.NameTextLength, 
                    StringTool.GetStringLength(text) + 2);
        }

        private void OnAllocationDestination() {
            ShowAllocationDestination();
        }

        /// <summary>
        /// When the batch dialog is cancelled, the saved focus is restored at once. When it is
        /// accepted, the list is re-sorted by manager and BU order using the client's collation.
        /// </summary>
        private void ShowAllocationDestination() {
            if(TableAllocationDestination.ContainsFocus) {
                BackupLastFocus();
                FocusOut();
            }

            if(!Controller.ShowAllocationBatchSettingDialog(m_DataList, LabeledDate.IntDate)) {
                RestoreLastFocus();
                return;
            }

            m_DataList.Sort(new InputSlipAllocationDataCompare(Controller.MgrList, Controller.BuList, Controller.ClientInfo.Collation));

            // Renumbers the lines after sorting so that LineNumber still matches row index + 1,
            // which PasteInsertRowData depends on.
            SetDataLineNumber();

            CalcMoneyByRatio(false);

            // The row count is set before the cells are refreshed, because the dialog may have
            // added or removed rows.
            TableAllocationDestination.DataRowCount = m_DataList.Count;

            TableAllocationDestination.RefreshCellValues();

            RefreshRows(GlayOutCell.Both);

            CalcTotalMoney();

            // With no saved focus, both the selection and the input frame are cleared using -1
            // coordinates. If the saved focus was in the grid, focus goes to the first row's
            // MgrCode, or a new row is started at index 0 when the list is empty. Any other saved
            // focus is left alone, and FocusInfo is cleared at the end.
            if(FocusInfo == null) {
                TableAllocationDestination.SelectedArea = new Rectangle(-1, -1, 0, 0);
                TableAllocationDestination.InputFrame = new Point(-1, -1);
            } else if(FocusInfo.IsTable) {
                if(m_DataList.Count > 0) {
                    SetCellFocus(0, "MgrCode");
                } else {
                    TableAllocationDestination.BeginInsertRow(0);
                }
            }

            Controller.BeginChanged();

            FocusInfo = null;
        }

        /// <summary>
        /// Saves the focus even when the grid does not have it, then sorts and renumbers the same
        /// way as the destination dialog. The row count is not reset here because sorting keeps the
        /// number of items.
        /// </summary>
        private void OnSortDataList() {
            BackupLastFocus();

            if(TableAllocationDestination.ContainsFocus) {
                FocusOut();
            }

            m_DataList.Sort(new InputSlipAllocationDataCompare(Controller.MgrList, Controller.BuList, Controller.ClientInfo.Collation));

            SetDataLineNumber();

            CalcMoneyByRatio(false);

            RefreshRows(GlayOutCell.Both);

            TableAllocationDestination.RefreshCellValues();

            CalcTotalMoney();

            RestoreLastFocus();
        }

        private void OnCheckInputSlip() {
            Controller.LaunchJournalSearch();
        }

        /// <summary>
        /// Each Update method recomputes one command item's state; a null Controller disables the
        /// item before any controller member is read.
        /// </summary>
        private void UpdateSave(TormetoCommandItem item) {
            if(Controller == null) {
                item.Enabled = false;
                return;
            }
            item.Enabled = Controller.SaveState;
        }

        /// <summary>
        /// Disabled when the form was launched by a client or has no entry.
        /// </summary>
        private void UpdateNew(TormetoCommandItem item) {
            item.Enabled = Controller != null && !Controller.IsLaunchedByClient 
                && Controller.State != JournalClientState.NoEntry;
        }

        private void UpdateModify(TormetoCommandItem item) {
            if(Controller == null) {
                item.Enabled = false;
                return;
            }
            // Modify is offered only while browsing an entity that can be modified.
            item.Enabled = Controller.ModifiableEntity && Controller.State == JournalClientState.BrowseState;
        }

        private void UpdateUndo(TormetoCommandItem item) {
            if(Controller == null) {
                item.Enabled = false;
                return;
            }
            item.Enabled = Controller.UndoState;
        }

        private void UpdateSearch(TormetoCommandItem item) {
            if(Controller == null) {
                item.Enabled = false;
                return;
            }
            item.Enabled = !Controller.IsLaunchedByClient;
        }

        /// <summary>
        /// Insert needs an editable, non-browse state and exactly one selected row. The grid must
        /// have focus, no row may already be inserting, and the input row must be an existing data
        /// row rather than the trailing new row.
        /// </summary>
        private void UpdateInsert(TormetoCommandItem item) {
            if(Controller == null || !Controller.ModifiableEntity || Controller.State == JournalClientState.DeletingState) {
                item.Enabled = false;
                return;
            }

            if(Controller.State == JournalClientState.BrowseState || TableAllocationDestination.SelectedArea.Height != 1 
                || TableAllocationDestination.IsInsertingRow || !TableAllocationDestination.ContainsFocus
                || TableAllocationDestination.InputRow >= TableAllocationDestination.DataRowCount) {
                item.Enabled = false;
                return;
            }

            item.Enabled = true;
        }

        private void UpdateLineDelete(TormetoCommandItem item) {
            if(Controller == null || !Controller.ModifiableEntity || Controller.State == JournalClientState.DeletingState) {
                item.Enabled = false;
                return;
            }

            // The last test disables the command when the bottom of the selection reaches the row
            // just past the data. For example, with 5 data rows, Y = 3 and Height = 3 give 3 + 3 -
            // 1 = 5, so the item is disabled.
            if(Controller.State == JournalClientState.BrowseState || !TableAllocationDestination.ContainsFocus 
                || TableAllocationDestination.IsInsertingRow || TableAllocationDestination.SelectedArea.Height < 1
                || TableAllocationDestination.InputRow >= TableAllocationDestination.DataRowCount
                || TableAllocationDestination.SelectedArea.Y + TableAllocationDestination.SelectedArea.Height - 1 == TableAllocationDestination.DataRowCount) {

                item.Enabled = false;
                return;
            }

            item.Enabled = true;
        }

        /// <summary>
        /// Unlike insert and delete, line copy is allowed while browsing and ignores
        /// ModifiableEntity; it only needs a selection of at least one row and a slip that is not
        /// new.
        /// </summary>
        private void UpdateLineCopy(TormetoCommandItem item) {
            if(Controller == null || Controller.State == JournalClientState.DeletingState 
                || Controller.SlipState == SlipState.New) {
                item.Enabled = false;
                return;
            }

            item.Enabled = TableAllocationDestination.SelectedArea.Height > 0;
        }

        private void UpdateLinePaste(TormetoCommandItem item) {
            if(Controller == null || !Controller.ModifiableEntity || Controller.State == JournalClientState.DeletingState) {
                item.Enabled = false;
                return;
            }

            // Paste needs clipboard text and exactly one selected row, and that row must have no
            // manager (GetMgrId returns 0).
            if(!CommandManager.ClipboardViewer.HasText || Controller.State == JournalClientState.BrowseState || TableAllocationDestination.SelectedArea.Height != 1 || GetMgrId(TableAllocationDestination.SelectedArea.Y) != 0) {
                item.Enabled = false;
                return;
            }

            item.Enabled = true;
        }

        private void UpdateHojo(TormetoCommandItem item) {
            if(Controller == null || !Controller.ModifiableEntity) {
                item.Enabled = false;
                return;
            }
            // Enabled only while the input cell is one of the two remark columns.
            item.Enabled = TableAllocationDestination.InputName == "RemText" || TableAllocationDestination.InputName == "RemCode";
        }

        /// <summary>
        /// Disabled for deleted, new and journaled slips; otherwise one selected row must index an
        /// existing data item.
        /// </summary>
        private void UpdateLabel(TormetoCommandItem item) {
            if(Controller == null || Controller.SlipState == SlipState.Deleted || Controller.SlipState == SlipState.New 
                || Controller.SlipState == SlipState.Journaled) {
                item.Enabled = false;
                return;
            }

            item.Enabled = TableAllocationDestination.SelectedArea.Height == 1 
                && m_DataList.Count > TableAllocationDestination.SelectedArea.Y;
        }

        /// <summary>
        /// Only the NoEntry and Edit states allow it, and the selected row must be an existing data
        /// item.
        /// </summary>
        private void UpdateInTran(TormetoCommandItem item) {
            item.Enabled = Controller != null && (Controller.State == JournalClientState.NoEntry
                || Controller.State == JournalClientState.EditState)
                && TableAllocationDestination.SelectedArea.Height == 1
                && m_DataList.Count > TableAllocationDestination.SelectedArea.Y;
        }

        private void UpdateJournalDelete(TormetoCommandItem item) {
            item.Enabled = Controller != null && Controller.ModifiableEntity && (Controller.State == JournalClientState.EditState 
                || Controller.State == JournalClientState.BrowseState);
        }

        private void UpdateJournalCopy(TormetoCommandItem item) {
            // EB slips and new slips cannot be copied; otherwise copying is allowed in the edit
            // and browse states.
            if(Controller == null || Controller.SlipState == SlipState.EBSlip || Controller.SlipState == SlipState.New) {
                item.Enabled = false;
                return;
            }

            item.Enabled = Controller != null && (Controller.State == JournalClientState.EditState 
                                               || Controller.State == JournalClientState.BrowseState);
        }

        private void UpdateSelectAll(TormetoCommandItem item) {
            if(Controller == null || !Controller.ModifiableEntity || Controller.State == JournalClientState.DeletingState) {
                item.Enabled = false;
                return;
            }

            // Select all needs at least one data row, besides an editable entity that is not being
            // deleted.
            item.Enabled = m_DataList != null && m_DataList.Count > 0;
        }

        private void UpdateJournalClass(TormetoCommandItem item) {
            item.Enabled = Controller != null && Controller.ModifiableEntity 
                && Controller.State != JournalClientState.DeletingState;
        }

        /// <summary>
        /// Enabled only while the grid has focus and the entity can be modified.
        /// </summary>
        private void UpdateRef(TormetoCommandItem item) {
            item.Enabled = TableAllocationDestination.ContainsFocus && Controller.ModifiableEntity;
        }

        /// <summary>
        /// These two set Checked rather than Enabled, mirroring the controller's toggle settings; a
        /// null controller shows them unchecked.
        /// </summary>
        private void UpdateUpdateByConfirming(TormetoCommandItem item) {
            item.Checked = Controller != null && Controller.IsUpdateByConfirming;
        }

        private void UpdateContinuousInput(TormetoCommandItem item) {
            item.Checked = Controller != null && Controller.IsContinuousInput;
        }

        private void UpdateAllocationBasis(TormetoCommandItem item) {
            item.Enabled = Controller != null && Controller.ModifiableEntity && Controller.State != JournalClientState.DeletingState;
        }

        /// <summary>
        /// Recalculation also requires a modifiable entity, while sorting below does not; both need
        /// the NoEntry or Edit state and a non-empty list.
        /// </summary>
        private void UpdateReCalcAllocationMoney(TormetoCommandItem item) {
            item.Enabled = Controller != null && (Controller.State == JournalClientState.NoEntry ||
                Controller.State == JournalClientState.EditState) && Controller.ModifiableEntity && m_DataList != null && m_DataList.Count > 0;
        }

        private void UpdateSortDataList(TormetoCommandItem item) {
            item.Enabled = Controller != null && (Controller.State == JournalClientState.NoEntry ||
                Controller.State == JournalClientState.EditState) && m_DataList != null && m_DataList.Count > 0;
        }

        /// <summary>
        /// Fills the allocation-source labels. A manager id not found in MgrList shows an empty
        /// name, and the split-mode text with its width (length + 2) is shown only under BU
        /// management.
        /// </summary>
        private void InitializeAllocationSourceItemValue() {
            BEMgr mgr = Controller.MgrList.Find(delegate(BEMgr m) { return m.Id == Controller.AllocationSourceMgrId; });
            this.LabeledLabelMgr.NameText = mgr == null ? string.Empty : mgr.Name;
            SetTaxCalcMode();

            if(IsBuManage) {
                this.LabeledLabelAnother.NameText = Controller.GetAllocationSplitModeText();
                this.LabeledLabelAnother.NameTextLength = 
                    StringTool.GetStringLength(this.LabeledLabelAnother.NameText) + 2;
            }

            BEAllocationBasis allocationBasis = Controller.AllocationSourceAllocationBasis;
            // A null allocation basis shows fixed placeholder text; otherwise the label shows the
            // code and the name separated by a space.
            this.LabeledLabelAllocationBasis.NameText = (allocationBasis == null ? "指定なし" : 
                string.Format("{0} {1}", allocationBasis.Code, allocationBasis.Name));

            string resultSetting = Controller.GetResultSettingText();
            this.LabeledLabelResultSetting.NameText = resultSetting;
            // Uses the same width rule as OnChangeResultSetting, so the result-setting label is
            // never narrower than the allocation-basis label.
            this.LabeledLabelResultSetting.NameTextLength = 
                string.IsNullOrEmpty(resultSetting) ? this.LabeledLabelAllocationBasis.NameTextLength : Math.Max(
                this.LabeledLabelAllocationBasis.NameTextLength, 
                StringTool.GetStringLength(resultSetting) + 2);
        }
    }
}
