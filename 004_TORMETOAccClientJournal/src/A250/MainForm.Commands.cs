/*
 * Handles the journal screen's toolbar commands: reloading masters, quick search, debit/credit
 * swap, sorting, inserting, deleting and copying rows, opening dialogs, choosing the counter
 * side's tax mode, and launching master maintenance. Each handler works on the grid (this.Table),
 * on this.Controller (client state, InputSlipList and master lists) and on m_DisplayEntity, the
 * entry behind the current input row. The OnTaxMatch overloads all end in the (item, isNeedCalc)
 * version, which sets the check marks, writes the mode text and may recalculate tax. Reload has a
 * fixed order: sync the cache, load the masters, detect deleted masters, refresh, then restore
 * focus.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon.LauncherExecute;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.A250
{
    /// <summary>
    /// 【A250】メインフォーム
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region クライアント操作イベント

        /// <summary>
        /// 再表示ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnReload()
        {
            // Nothing happens when no controller is attached. The whole reload runs inside
            // WaitCursorScope, so the wait cursor stays up through the sync, the load and the
            // redraw.
            if (this.Controller != null)
            {
                this.WaitCursorScope(() =>
                {
                    if (this.Controller.State == JournalClientState.Input || this.Controller.State == JournalClientState.Edit)
                    {
                        // Focus is saved only while a row is being input or edited, because
                        // RestoreLastFocus further down runs only in those states.
                        BackupLastFocus();
                    }

                    // The cache is synchronized before LoadMaster so the lists it loads come from
                    // the synced cache. An Error status shows the error box, closes the form and
                    // skips the rest of the reload.
                    this.Controller.SyncCacheMaster(false);
                    if (this.Controller.SyncMasterResult != null && this.Controller.SyncMasterResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this, this.Controller.SyncMasterResult, this.ProgramName);
                        this.Close();
                        return;
                    }

                    // Errors are handled as in the sync step: an Error status from loading the
                    // masters also shows the error and closes the form.
                    this.Controller.LoadMaster(false);
                    if (this.Controller.LoadMasterResult != null && this.Controller.LoadMasterResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this, this.Controller.LoadMasterResult, this.ProgramName);
                        this.Close();
                        return;
                    }

                    // 表示中のマスターが削除されたかどうか
                    bool mgrDeleted = !this.Controller.MgrList.Exists(beMgr => beMgr.Id == this.Controller.MgrId);
                    // A kmk or hojo counts as deleted only when one is shown. A null MainKmk or
                    // MainHojo gives false and never marks the reload as a deletion.
                    bool kmkDeleted = MainKmk != null && !this.Controller.KmkList.Exists(kmk => kmk.Id == MainKmk.Id);
                    bool hojoDeleted = MainHojo != null && !this.Controller.HojoList.Exists(hojo => hojo.Id == MainHojo.Id);
                    bool buDeleted = false;
                    // A BuId of 0 means no bu is shown, so buDeleted stays false and the bu lists
                    // are not searched.
                    if (MainBu.BuId != 0)
                    {
                        if (MainBu.IsGroup)
                        {
                            // Groups whose MgrLockType or BuLockType is Reference are filtered out
                            // before the id match. A group that still exists but is
                            // reference-locked is therefore treated as deleted.
                            buDeleted = !this.Controller.BuGroupList
                                .Where(buGroup => buGroup.MgrLockType != MasterLockType.Reference && buGroup.BuLockType != MasterLockType.Reference)
                                .Any(buGroup => buGroup.Id == MainBu.BuId);
                        }
                        else
                        {
                            buDeleted = !this.Controller.BuList.Exists(bu => bu.Id == MainBu.BuId);
                        }
                    }
                    // The four flags are joined with non-short-circuit OR. The result is kept in a
                    // field while Refresh runs, and the flag is cleared again at the end of the
                    // reload.
                    m_MainMasterDeletedByReload = mgrDeleted | kmkDeleted | hojoDeleted | buDeleted;

                    // Runs only when the application id equals "Ssc20". Row 0 of CalculateInfo is
                    // then filled from the logged-on user's mgr and the controller's BuGroup. Find
                    // returns null when that mgr is not in the reloaded list.
                    if (ApplicationConfig.AppId == "Ssc20")
                    {
                        var logOnMgr = this.Controller.MgrList.Find(mgr => mgr.Id == this.Controller.LogOnUser.MgrId);
                        this.CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(logOnMgr, this.Controller.BuGroup));
                    }

                    // The reference dialog items are rebuilt from the freshly loaded masters
                    // before Controller.Refresh runs.
                    InitRefDialogItem();
                    this.Controller.Refresh();

                    // When a shown master has vanished, focus goes to the header: to the mgr code
                    // field if the mgr was deleted, otherwise to the kmk field. The kmk field also
                    // gets focus when only the hojo or the bu was deleted.
                    if (m_MainMasterDeletedByReload)
                    {
                        if (mgrDeleted)
                        {
                            this.CodeSetMgr.Focus();
                        }
                        else
                        {
                            this.CodeSettingKmk.Focus();
                        }
                    }
                    else if (this.Controller.State == JournalClientState.Input || this.Controller.State == JournalClientState.Edit)
                    {
                        RestoreLastFocus();
                    }

                    // Cell values and the head balance are recomputed after focus is placed. The
                    // deletion flag is then reset so later operations do not see it.
                    this.Table.RefreshCellValues();
                    SetHeadZanMoney();
                    m_MainMasterDeletedByReload = false;
                });
            }
        }

        /// <summary>
        /// クイック検索ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnQuickSearch()
        {
            // Every cell of every body column is flattened into one sequence of names, in column
            // order and then cell order.
            var cellNames = this.Table.BodyColumns
                .Cast<TormetoColumn>()
                .SelectMany(column => column.Cells.Cast<TormetoCell>())
                .Select(cell => cell.Name);

            // Only names accepted by IsSearchTargetCell are passed on, as a materialized list.
            m_QuickSearchController.ShowQuickDlg(cellNames.Where(name => IsSearchTargetCell(name)).ToList());
        }

        /// <summary>
        /// クイック検索の対象となるセルかどうかを判定します。
        /// </summary>
        private static bool IsSearchTargetCell(string cellName)
        {
            // The match is a substring test, so any name containing "Blank" is excluded, for
            // example "LeftBlank1". The label cell, the in-tran name cell and both tax-calc-mode
            // cells are excluded too. Every other name, such as "LeftMoney", is searchable.
            if (cellName.Contains("Blank"))
            {
                return false;
            }
            if (cellName == "Label" || cellName == "InTranName")
            {
                return false;
            }
            if (cellName == "LeftTaxCalcMode" || cellName == "RightTaxCalcMode")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 貸借入替ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnChangeDrCr()
        {
            // The pending cell edit is committed only when the grid has focus, so a typed value
            // takes part in the swap.
            if (this.Table.ContainsFocus)
            {
                this.Table.ValidateInputCellValue();
            }

            string nextCellName = string.Empty;
            // Focus moves to the opposite money column. From LeftMoney it goes to RightMoney; from
            // any other cell, RightMoney included, it goes to LeftMoney.
            if (this.Table.InputName == "LeftMoney")
            {
                nextCellName = "RightMoney";
            }
            else
            {
                nextCellName = "LeftMoney";
            }

            // The sides are swapped first, then focus is placed on the same input row in the
            // chosen column.
            ChangeDrCr(true);
            SetCellFocus(this.Table.InputRow, nextCellName);
        }

        /// <summary>
        /// 並べ替えボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnSort()
        {
            // While input or edit is in progress, leaving it with the Sort cause must succeed. If
            // LeaveInput returns false, the sort is dropped and the grid is left as it was.
            if (this.Controller.State == JournalClientState.Input || this.Controller.State == JournalClientState.Edit)
            {
                if (!this.Controller.LeaveInput(true, LeaveInputCause.Sort))
                {
                    return;
                }
            }

            this.WaitCursorScope(() =>
            {
                // Rows, the row count, the cell values and the line-total cache are all cleared
                // before Controller.Sort, so nothing from the previous order remains.
                this.Table.Rows.Clear();
                this.Table.DataRowCount = 0;
                this.Table.ClearCellValues(true);
                m_LineTotalMoneyList = new List<LineTotalInfo>();
                this.Controller.Sort();
                // Date is re-enabled and focus goes to row index DataRowCount, the row after the
                // last data row. With 10 data rows, that is index 10.
                this.Table.BodyColumns.GetCell("Date").Enabled = true;
                SetCellFocus(this.Table.DataRowCount, "Date");
                SetHeadZanMoney();
            });
        }

        /// <summary>
        /// 行挿入ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnInsert()
        {
            // Insertion starts at the top row of the selection. The rows from InsertRowIndex to
            // the end are then scanned, and total rows are restyled.
            this.Table.BeginInsertRow(this.Table.SelectedArea.Y);
            for (int row = this.Table.InsertRowIndex; row < this.Table.DataRowCount; row++)
            {
                if (this.Controller.InputSlipList[row].SlipState == SlipState.Total)
                {
                    // Total rows alternate back colours by position: when row+1 is even they get
                    // the default colour, otherwise the alternate one. Row 1 gets the default and
                    // row 0 the alternate, always with TotalRowForeColor1 as the fore colour.
                    Color backColor = (row + 1) % 2 == 0
                        ? this.Table.BodyColumns.DefaultStyle.BackColor
                        : this.Table.BodyColumns.DefaultAltStyle.BackColor;
                    this.Table.Rows[row].Style = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor1, backColor);
                }
            }
        }

        /// <summary>
        /// 由来ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnInTran()
        {
            ShowInTranDialog(this.Table.SelectedArea.Y);
        }

        /// <summary>
        /// ラベルボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnLabel()
        {
            ShowLabelDialog(this.Table.SelectedArea.Y);
        }

        /// <summary>
        /// 行削除ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnLineDelete()
        {
            // The index and the slip are captured before Delete, so the removed slip is still
            // available for UpdateLineTotalMoney.
            var index = this.Table.InputFrame.Y;
            var displayEntity = this.Controller.InputSlipList[index];
            // The grid, the totals and the selection change only when Controller.Delete returns
            // true.
            if (this.Controller.Delete())
            {
                this.Table.RemoveRow(index);
                AdjustBackColorForDelete();
                //集計データに上書き
                UpdateLineTotalMoney(UpdateLineTotalMoneyType.Delete, displayEntity);

                // deleteLast is true when the removed row was the last one. With 5 slips, deleting
                // index 4 leaves 4, and 4 >= 4.
                bool deleteLast = index >= this.Controller.InputSlipList.Count;
                this.Controller.ChangeSelectedJounral(deleteLast, index);
                // The second-to-last CalculateInfo row is set to fixed own-side text. The
                // counter-side display is then reset through OnTaxMatch with isNeedCalc false, so
                // no tax is recalculated. UnCalcAll is used when MatchKmkId is 0; otherwise the
                // entity's MatchTaxCalcMode is used.
                this.CalculateInfo.SetText(this.CalculateInfo.DataRowCount - 2, string.Format("【 自分 : {0} 】", "税計算しない"));
                if (m_DisplayEntity.MatchKmkId == 0)
                {
                    this.OnTaxMatch(TaxCalcMode.UnCalcAll, false);
                }
                else
                {
                    this.OnTaxMatch(m_DisplayEntity.MatchTaxCalcMode,false);
                }
                // Focus is moved explicitly only after deleting the last row. It goes to Date at
                // the old index, which is now the row after the data.
                if (deleteLast)
                {
                    SetCellFocus(index, "Date");
                }
            }
        }

        /// <summary>
        /// 参照ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnRef()
        {
           // The reference action runs only when the grid holds focus; otherwise the command does
           // nothing.
           if(this.Table.ContainsFocus)
            {
                this.Table.PerformRefClick();
            }
        }

        /// <summary>
        /// 自参照ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnAuto()
        {
            // 直近入力行日付自参照ダイアログの表示
            ShowAutoRefDialog(this.Table.InputRow,true);
        }

        /// <summary>
        /// 伝番ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnNumber()
        {
            // Focus jumps to Number1 on the input row only if the current cell value passes
            // validation.
            if (this.Table.ValidateInputCellValue())
            {
                SetCellFocus(this.Table.InputRow, "Number1");
            }
        }

        /// <summary>
        /// 補助追加情報ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnHojo()
        {
            // The validation result is ignored, so the hojo dialog opens even when the current
            // cell value is rejected.
            this.Table.ValidateInputCellValue();
            ShowHojoExRefDialog();
        }

        /// <summary>
        /// 税計算設定ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnTaxMatch(TormetoCommandItem item, bool isNeedCalc)
        {
            // The three items act as a radio group: all are unchecked, then only the given one is
            // checked. A null item leaves all three unchecked, which gives blank text and the
            // UnCalcAll mode.
            this.CommandItemTaxMatchNo.Checked = false;
            this.CommandItemTaxMatchIn.Checked = false;
            this.CommandItemTaxMatchOut.Checked = false;
            if (item != null)
            {
                item.Checked = true;
            }

            // The counter-side text goes on the last row of CalculateInfo. With no item checked,
            // six full-width spaces (U+3000) blank the row.
            int textRow = this.CalculateInfo.DataRowCount - 1;
            TaxCalcMode mode = TaxCalcMode.UnCalcAll;
            if (this.CommandItemTaxMatchIn.Checked)
            {
                this.CalculateInfo.SetText(textRow, string.Format("【 相手 : {0} 】", "内税自動計算"));
                mode = TaxCalcMode.In;
            }
            else if (this.CommandItemTaxMatchOut.Checked)
            {
                this.CalculateInfo.SetText(textRow, string.Format("【 相手 : {0} 】", "外税自動計算"));
                mode = TaxCalcMode.Out;
            }
            else if (this.CommandItemTaxMatchNo.Checked)
            {
                this.CalculateInfo.SetText(textRow, string.Format("【 相手 : {0} 】", "税計算しない"));
                mode = TaxCalcMode.CalcNo;
            }
            else
            {
                this.CalculateInfo.SetText(textRow, string.Format("【 相手 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000"));
            }

            // Only with isNeedCalc is the mode stored in MatchTaxCalcMode. The effective
            // TaxCalcMode is then derived by GetValidTaxCalcMode from both tax classes and both
            // sides' modes, tax is recalculated for the input row, and cell enabling is updated.
            if (isNeedCalc)
            {
                m_DisplayEntity.MatchTaxCalcMode = mode;
                var mainTaxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MainTaxClassId);
                var matchTaxClass = this.Controller.JournalMasters.GetTaxClass(m_DisplayEntity.MatchTaxClassId);
                m_DisplayEntity.TaxCalcMode = GetValidTaxCalcMode(mainTaxClass, matchTaxClass, m_DisplayEntity.MainTaxCalcMode, m_DisplayEntity.MatchTaxCalcMode);
                CalcTax(this.Table.InputRow);
                ControlCellsEnabled();

                // If the input cell is now a disabled tax-money cell, focus steps back to the
                // previous input cell. When InputName matches no cell, the method just returns.
                var cell = this.Table.BodyColumns.GetCell(this.Table.InputName);
                if (cell == null)
                {
                    return;
                }
                if (this.Table.InputName == "LeftTaxMoney" && !cell.Enabled)
                {
                    this.Table.PreviousInputCell("LeftTaxMoney");
                    return;
                }
                if (this.Table.InputName == "RightTaxMoney" && !cell.Enabled)
                {
                    this.Table.PreviousInputCell("RightTaxMoney");
                }
            }
        }

        /// <summary>
        /// 税計算設定ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnTaxMatch(TormetoCommandItem item)
        {
            // This overload is for clicks on a menu item, so it always recalculates.
            OnTaxMatch(item, true);
        }

        /// <summary>
        /// 税計算設定ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnTaxMatch(TaxCalcMode mode)
        {
            // Maps a mode to its item and recalculates. UnCalcAll calls the null item with
            // isNeedCalc false, so nothing is recalculated in that case. Modes not listed do
            // nothing.
            switch (mode)
            {
                case TaxCalcMode.CalcNo:
                    OnTaxMatch(this.CommandItemTaxMatchNo);
                    break;
                case TaxCalcMode.In:
                    OnTaxMatch(this.CommandItemTaxMatchIn);
                    break;
                case TaxCalcMode.Out:
                    OnTaxMatch(this.CommandItemTaxMatchOut);
                    break;
                case TaxCalcMode.UnCalcAll:
                    OnTaxMatch(null,false);
                    break;
            }
        }
        /// <summary>
        /// 税計算設定ボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnTaxMatch(TaxCalcMode mode, bool isNeedCalc)
        {
            // Same mapping as above, but the caller chooses whether to recalculate. UnCalcAll
            // still never recalculates.
            switch (mode)
            {
                case TaxCalcMode.CalcNo:
                    OnTaxMatch(this.CommandItemTaxMatchNo, isNeedCalc);
                    break;
                case TaxCalcMode.In:
                    OnTaxMatch(this.CommandItemTaxMatchIn, isNeedCalc);
                    break;
                case TaxCalcMode.Out:
                    OnTaxMatch(this.CommandItemTaxMatchOut, isNeedCalc);
                    break;
                case TaxCalcMode.UnCalcAll:
                    OnTaxMatch(null, false);
                    break;
            }
        }

        /// <summary>
        ///  マスタボタンをクリックした際の処理を行います。
        /// </summary>
        private void OnMaster()
        {
            // The dialog is disposed by using. The new-maintenance items are added in a fixed
            // order. The bu item is added only when the company manages bu and AppAlias is not
            // "Jiman".
            using (var form = new AccZoomTargetSelectDialog(Controller.ClientInfo))
            {
                form.SelectType = ZoomTargetType.Master;
                // 「新規メンテナンス」
                // 科目
                form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem() { MasterType = MasterType.Kmk, IsNew = true });
                // 相手先
                form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem() { MasterType = MasterType.Aite, IsNew = true });
                // 取引先
                form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem() { MasterType = MasterType.Torihiki, IsNew = true });
                // 納品先
                form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem() { MasterType = MasterType.Nouhin, IsNew = true });
                // 部門管理する企業のみ
                if (Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage && Controller.ClientInfo.AppAlias != "Jiman")
                {
              // 部門グループ
              form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem() { MasterType = MasterType.Bu, IsNew = true });
                }
                // 部署
                form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem() { MasterType = MasterType.Syozoku, IsNew = true });
                // 担当者
                form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem() { MasterType = MasterType.Tanto, IsNew = true });

                // 「コピーメンテナンス」
                if (m_DisplayEntity.SlipState != SlipState.None)
                {
                    // Copy items are built only when the current entity's SlipState is not None.
                    // The main hojo is offered only when the main kmk resolved.
                    var mainKmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MainKmkId, true);
                    var mainHojo = Controller.JournalMasters.GetHojo(m_DisplayEntity.MainHojoId);
                    if (mainKmk != null)
                    {
                        // 科目
                        form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem()
                        {
                            MasterType = MasterType.Kmk,
                            IsNew = false,
                            Id = mainKmk.Id,
                            Code = mainKmk.Code,
                            Name = mainKmk.Name
                        });
                        if (mainHojo != null)
                        {
                            // 相手先
                            form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem()
                            {
                                MasterType = MasterType.Aite,
                                IsNew = false,
                                Id = mainHojo.Id,
                                Code = mainHojo.Code,
                                Name = mainHojo.Name
                            });
                        }
                    }

                    var pairKmk = Controller.JournalMasters.GetKmk(m_DisplayEntity.MatchKmkId, true);
                    var pairHojo = Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchHojoId);
                    var pairShoHojo = Controller.JournalMasters.GetHojo(m_DisplayEntity.MatchShoId);
                    // The pair kmk is skipped when it equals the main kmk, and its hojo and nouhin
                    // items are skipped with it. A pair hojo equal to the main hojo is not
                    // repeated. HojoType.Hojo maps to Aite, and any other type maps to Torihiki.
                    if (pairKmk != null)
                    {
                        // 科目
                        if (mainKmk == null || (mainKmk != null && pairKmk.Id != mainKmk.Id))
                        {
                            form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem()
                            {
                                MasterType = MasterType.Kmk,
                                IsNew = false,
                                Id = pairKmk.Id,
                                Code = pairKmk.Code,
                                Name = pairKmk.Name
                            });

                            if (pairHojo != null)
                            {
                                if (mainHojo == null || (mainHojo != null && pairHojo.Id != mainHojo.Id))
                                {
                                    // 相手先 or 取引先
                                    form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem()
                                    {
                                        MasterType = (pairHojo.HojoType == HojoType.Hojo) ? MasterType.Aite : MasterType.Torihiki,
                                        IsNew = false,
                                        Id = pairHojo.Id,
                                        Code = pairHojo.Code,
                                        Name = pairHojo.Name
                                    });
                                }

                                // The nouhin item comes from MatchShoId and is added only when a
                                // pair hojo also resolved.
                                if (pairShoHojo != null)
                                {
                                    // 納品先
                                    form.ZoomTargetMasterItems.Add(new ZoomTargetMasterItem()
                                    {
                                        MasterType = MasterType.Nouhin,
                                        IsNew = false,
                                        Id = pairShoHojo.Id,
                                        Code = pairShoHojo.Code,
                                        Name = pairShoHojo.Name
                                    });
                                }
                            }
                        }
                    }
                }

                // LaunchMaster is called only on OK. The selection is converted with as, so a
                // selected item of another type reaches LaunchMaster as null.
                form.ShowDialog(this);
                if (form.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    Controller.LaunchMaster(form.SelectedItem as ZoomTargetMasterItem);
                }
            }
        }

        /// <summary>
        /// 行コピーボタンの押下を処理する
        /// </summary>
        private void OnLineCopy()
        {
            // While a row is being inserted or edited, only m_DisplayEntity is copied, and the
            // grid selection is ignored.
            var list = new List<DisplayEntity_A250>();

            if (this.Table.IsInsertingRow || this.Controller.IsEditing)
            {
                list.Add(m_DisplayEntity);
            }
            else
            {
                // The selection height is clipped to the list. With Y = 8, Height = 5 and 10
                // slips, length becomes 2, so rows 8 and 9 are copied, each converted to a display
                // entity.
                int length = this.Table.SelectedArea.Height;

                // 選択領域がコレクションからはみ出した場合は、行数を補正する
                if ((this.Table.SelectedArea.Y + length) > this.Controller.InputSlipList.Count)
                {
                    length = this.Controller.InputSlipList.Count - this.Table.SelectedArea.Y;
                }

                this.Controller.InputSlipList
                    .GetRange(this.Table.SelectedArea.Y, length)
                    .ForEach(data =>
                                {
                                    list.Add(ConvertSlipToDisplayEntity(data));
                                });
            }

            // The collected entities, in row order, are handed to the clipboard helper.
            SetClipboardInputSlipList(list);
        }

        #endregion
    }
}
