/*
 * Handles the command, menu and table-view events of a journal input form that lists entries in a
 * view table (TableView) and edits one of them in an input table (TableInput). Command handlers
 * (fixed-item setting, row copy and paste, new, modify, undo, reload, dialogs) change the
 * controller's state and entity. The Update* methods set each command item's Enabled flag from
 * controller state, focus and the current selection. View events keep the input table, status
 * counter and controller state in step with the selected row. View rows map to CashInputSlipList
 * entries through each row's Tag, and data-replacing handlers back up focus before the change and
 * restore it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.EDocIntegration;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.Label;
using TORMETO.Acc.UIParts.RefAndInput;
using TORMETO.Acc.UIParts.SlipTable;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.A260
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region コマンド処理

        /// <summary>
        /// 固定項目設定
        /// </summary>
        private void OnFixItemSetting()
        {
            // The dialog receives the current m_FixItem before it is shown, so it opens on the
            // settings already in force.
            var dialog = new FixItemSettingDialog(this.Controller, this.Controller.DisplaySlipStyle);

            dialog.FixItem = m_FixItem;

            // Any result other than OK leaves m_FixItem and the entity being entered untouched.
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // The accepted settings replace m_FixItem; the Bu fallbacks below read its DrBuId and
            // CrBuId.
            m_FixItem = dialog.FixItem;

            // The settings are pushed into the entity only in New state and only when FixMgrId is
            // non-zero; Modify and Ref entities, and a zero FixMgrId, keep their current Mgr.
            if (this.Controller.State == JournalClientState.New && FixMgrId != 0)
            {
                // When the header Mgr changes, every data line's DrBuId and CrBuId is reset to 0,
                // so Bu values chosen under the previous Mgr are not carried over.
                if (this.Controller.SelectedEntity.Header.MgrId != FixMgrId)
                {
                    this.Controller.SelectedEntity.Header.MgrId = FixMgrId;

                    this.Controller.SelectedEntity.DataList.ForEach(data =>
                    {
                        data.DrBuId = 0;
                        data.CrBuId = 0;
                    });
                }

                // The controller's MgrId is checked separately from the entity header, so the
                // header Mgr and Bu inputs are reset even when the entity already held FixMgrId.
                if (this.Controller.MgrId != FixMgrId)
                {
                    // Both SetMasterBu calls below receive this value, which is always false here.
                    var showHeaderInitialMgrName = false;

                    // ヘッダー管理のセット
                    SetMasterMgr(0, this.Controller.JournalMasters.GetMgr(FixMgrId, true));

                    // Bu setup is skipped when the controller's MgrId is still 0 after the header
                    // Mgr was set.
                    if (this.Controller.MgrId != 0)
                    {
                        // The Dr Kmk is found from the current Dr Kmk id. A Bu is set for it only
                        // when the Kmk exists and GetBuEnabled reports Bu input as enabled for
                        // that Kmk under the company settings.
                        var debitKmk = this.Controller.JournalMasters.GetKmk(
                        GetKmkId(DrCrMode.Dr), true);

                        if (debitKmk != null && JournalCommonTools.GetBuEnabled(debitKmk, this.Controller.XComp.Comp))
                        {
                            // The fixed Dr Bu is tried first with a false flag. When that lookup
                            // returns null, the controller's initial Bu for the Kmk is used
                            // instead, looked up with a true flag.
                            var bu = this.Controller.JournalMasters.GetBu(m_FixItem.DrBuId, false);

                            if (bu == null)
                            {
                                bu = this.Controller.JournalMasters.GetBu(
                                    this.Controller.GetInitialBuId(debitKmk.Id), true);
                            }

                            // The chosen Bu goes into row 0 on the Dr side; a null Bu from the
                            // fallback lookup is passed on as it is.
                            SetMasterBu(0, DrCrMode.Dr, bu, showHeaderInitialMgrName, true);
                        }

                        // The Cr side follows the same steps as the Dr side, using CrBuId and the
                        // Cr Kmk.
                        var creditKmk = this.Controller.JournalMasters.GetKmk(
                            GetKmkId(DrCrMode.Cr), true);

                        if (creditKmk != null && JournalCommonTools.GetBuEnabled(creditKmk, this.Controller.XComp.Comp))
                        {
                            var bu = this.Controller.JournalMasters.GetBu(m_FixItem.CrBuId, false);

                            if (bu == null)
                            {
                                bu = this.Controller.JournalMasters.GetBu(
                                    this.Controller.GetInitialBuId(creditKmk.Id), true);
                            }

                            SetMasterBu(0, DrCrMode.Cr, bu, showHeaderInitialMgrName, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 行コピー
        /// </summary>
        private void OnLineCopy()
        {
            // The selected area is contiguous, so Height view rows starting at row Y are copied.
            // Each view row is mapped to its list entry through the row Tag.
            var slipList = Enumerable.Range(TableView.SelectedArea.Y, TableView.SelectedArea.Height)
                .Select(row => this.CashInputSlipList[(int)TableView.Rows[row].Tag]).ToList();
            // Only each entry's InputSlip is put on the clipboard, in selection order from top to
            // bottom.
            var list = new List<BEInputSlip>();

            slipList.ForEach(cash => list.Add(cash.InputSlip));

            SetClipboardInputSlipList(list);
        }

        /// <summary>
        /// 行貼付
        /// </summary>
        private void OnLinePaste()
        {
            // A null result means there is nothing to paste, and nothing changes.
            var inputSlip = GetClipboardInputSlipList();

            if (inputSlip == null)
            {
                return;
            }

            // The pasted header's Mgr must resolve through the masters. Otherwise the paste is
            // dropped silently, so the controller never receives a Mgr it cannot find.
            var mgr = this.Controller.JournalMasters.GetMgr(inputSlip.Header.MgrId, true);

            if (mgr == null)
            {
                return;
            }

            // The focus is saved and the pending cell value is validated before the data is
            // replaced, so an unfinished edit is committed first. The focus is restored after the
            // refresh below.
            BackupLastFocus();
            TableInput.ValidateInputCellValue();
            FocusOut();

            // The Mgr is set first because the InitialBu lookup below reads Controller.MgrId,
            // which must already reflect the pasted Mgr.
            this.Controller.Mgr = mgr;

            UpdateRefDialogBuItem();

            this.Controller.InitialBu = this.Controller.JournalMasters.GetInitialBu(this.Controller.MgrId, false);
            // The pasted slip becomes the input-table entity, and the tax-calculation mode
            // settings for row 0 are initialised again for it.
            m_BEInputSlip = inputSlip;
            m_TaxCalcModeSettingInfoList.InitializeListItem(0);
            // The pasted slip must have exactly one data line, because Single throws otherwise.
            // InTran is marked manual when InTranType, read as an unsigned value, is non-zero.
            m_InTranSettings[0].Manual = (uint)m_BEInputSlip.DataList.Single().InTranType != 0;

            TableInput.RefreshCellValues();

            RestoreLastFocus();

            // The controller is told a change has begun only after the values are refreshed and
            // the focus restored.
            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 新規
        /// </summary>
        private void OnNew()
        {
            // When the controller will not leave the current input (called with PreContinue), the
            // form stays as it is.
            if (!this.Controller.LeaveInput(false, LeaveInputCause.PreContinue))
            {
                return;
            }

            // 検索モード中は解除する。
            if (this.Controller.IsSearchModeOn)
            {
                this.Controller.EndSearch();
            }

            // The new state is set before the focus moves, so the first input receives focus in
            // New state.
            ChangeNewState();

            FocusFirst();
        }

        /// <summary>
        /// 修正
        /// </summary>
        private void OnModify()
        {
            // Modify does nothing unless the entity can be modified and input is allowed; in that
            // case it only moves the focus to the first input.
            if (!this.Controller.ModifiableEntity)
            {
                return;
            }

            if (!CanInput)
            {
                return;
            }

            FocusFirst();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void OnUndo()
        {
            // The focus moves to the first input only when Undo(true) reports that it undid
            // something.
            if (this.Controller != null && this.Controller.Undo(true))
            {
                FocusFirst();
            }
        }

        /// <summary>
        /// 画面を閉じる。
        /// </summary>
        private void OnClose()
        {
            // 画面を閉じる
            Close();
        }

        /// <summary>
        /// 再読込を行います。
        /// </summary>
        private void OnReload()
        {
            // Without a controller, reload does nothing.
            if (this.Controller != null)
            {
                // 終了するまで時間がかかるかもしれないため
                this.WaitCursorScope(() =>
                {
                    // The focus is saved only while editing (Modify or New) and restored at the
                    // end under the same condition; other states keep whatever focus the reload
                    // leaves.
                    if (this.Controller.State == JournalClientState.Modify ||
                        this.Controller.State == JournalClientState.New)
                    {
                        BackupLastFocus();
                    }

                    // 同期マスターキャッシュの読込
                    this.Controller.SyncCacheMaster(false);

                    // 同期マスターが通信障害時なら、画面終了
                    if (this.Controller.SyncMasterResult != null &&
                        this.Controller.SyncMasterResult.Status == BusinessStatus.Error)
                    {
                        // A failed master sync shows the error and closes the form, and the return
                        // skips loading the form's masters and restoring the focus.
                        TormetoBusinessErrorBox.Show(this, this.Controller.SyncMasterResult, ProgramName);
                        Close();
                        return;
                    }

                    // 画面のマスターの読込
                    this.Controller.LoadMaster(false);

                    // 画面のマスターが通信障害時なら、画面終了
                    if (this.Controller.LoadMasterResult != null &&
                        this.Controller.LoadMasterResult.Status == BusinessStatus.Error)
                    {
                        // A failed master load is handled the same way: the error is shown, the
                        // form closes, and the rest of the reload is skipped.
                        TormetoBusinessErrorBox.Show(this, this.Controller.LoadMasterResult, ProgramName);
                        Close();
                        return;
                    }

                    // The calculate-info text is refreshed only when the application id is
                    // "Ssc20". It comes from the log-on user's Mgr, found in MgrList, and the
                    // controller's BuGroup; a Mgr that is not found is passed on as null.
                    if (ApplicationConfig.AppId == "Ssc20")
                    {
                        var logOnUserMgr = this.Controller.MgrList.Find(mgr => mgr.Id == this.Controller.LogOnUser.MgrId);

                        this.CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(
                            logOnUserMgr, this.Controller.BuGroup));
                    }

                    // 参照ダイアログ設定
                    InitRefDialogItem();

                    // The reference dialogs and Kmk lock are set up again from the reloaded
                    // masters before the controller refreshes the form.
                    UpdateKmkWindLock();

                    this.Controller.Refresh();

                    if (this.Controller.State == JournalClientState.Modify ||
                        this.Controller.State == JournalClientState.New)
                    {
                        RestoreLastFocus();
                    }
                });
            }
        }

        /// <summary>
        /// 入力設定
        /// </summary>
        private void OnInputSetting()
        {
            if (this.Controller != null)
            {
                // Without a controller, the setting command is ignored.
                this.Controller.ShowRefAndInputSetting();
            }
        }

        /// <summary>
        /// 部門集計区分設定ダイアログを表示する。
        /// </summary>
        private void OnBuGroupChange()
        {
            this.Controller.ShowBuGroupSettingDialog();
        }

        /// <summary>
        /// 初期部門設定ダイアログを表示する。
        /// </summary>
        private void OnInitBuSetting()
        {
            this.Controller.ShowInitialBuDialog();
        }

        /// <summary>
        /// メインメニューへ遷移。
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:IDisposableオブジェクトを破棄してください")]
        private void OnMainMenu()
        {
            // Control returns to the launcher menu through the client's call receiver; this form
            // stays open.
            this.Controller.ClientInfo.CallReceiver.ActivateLauncherMenu();
        }

        #endregion

        #region 行状態判定

        /// <summary>
        /// 入力データに登録済みの行が存在するか検査する。
        /// </summary>
        /// <returns>選択された行が一行でも登録済みの入力データである場合はTrue、違う場合はFalse。</returns>
        private bool ContainsRegisteredInputSlipRow()
        {
            // An empty table or an empty selection never counts as containing a registered row.
            if (TableView.DataRowCount == 0 ||
                TableView.SelectedArea.Height <= 0)
            {
                return false;
            }

            // The scan checks rows from Top up to, but not including, Bottom and stops at the
            // first registered row. For example, with Top 2 and Bottom 5, rows 2, 3 and 4 are
            // candidates; if row 3 is registered, row 4 is never checked.
            var top = TableView.SelectedArea.Top;
            var contains = false;

            while (top < TableView.SelectedArea.Bottom && !contains)
            {
                if (IsRegisteredInputSlipRow(top++))
                {
                    contains = true;
                }
            }

            return contains;
        }

        /// <summary>
        /// 指定された行の入力データが登録済みであるどうか検査する。
        /// </summary>
        /// <param name="index">行番号。</param>
        /// <returns>指定された行の入力データが登録済みならTrue、違う場合はFalse。</returns>
        private bool IsRegisteredInputSlipRow(int index)
        {
            // An empty table returns false before any row Tag is read.
            if (TableView.DataRowCount == 0)
            {
                return false;
            }

            // The view row's Tag holds the index into CashInputSlipList, so the view row number
            // and the list position can differ.
            var rowIndex = (int)TableView.Rows[index].Tag;

            return (this.CashInputSlipList[rowIndex].SlipRegisterState == RegisterState.Registered);
        }

        #endregion

        #region ツールバー、メニューコマンド制御メソッド

        /// <summary>
        /// コマンドの使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateNew(TormetoCommandItem item)
        {
            // New is enabled only in Modify or Ref state, so it is disabled while already in New.
            // Without a controller the item keeps its previous Enabled value.
            if (this.Controller != null)
            {
                // ツールバー新規ボタン、メニュー新規の使用可を設定する
                item.Enabled = this.Controller.State == JournalClientState.Modify ||
                               this.Controller.State == JournalClientState.Ref;
            }
        }

        /// <summary>
        /// コマンドの使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateModify(TormetoCommandItem item)
        {
            if (this.Controller != null)
            {
                // Modify needs all of these: focus in the view table, at least one selected row, a
                // modifiable entity, Ref state, and input allowed.
                item.Enabled = ((TableView.ContainsFocus &&
                                 TableView.SelectedArea.Height > 0 &&
                                 this.Controller.ModifiableEntity &&
                                 this.Controller.State == JournalClientState.Ref) &&
                                 CanInput);
            }
        }

        /// <summary>
        /// 行削除ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateLineDelete(TormetoCommandItem item)
        {
            // Deletion is allowed only with focus in the view table, a non-empty selection and no
            // registered row in the selection.
            if (TableView.ContainsFocus)
            {
                if (TableView.SelectedArea.Height > 0)
                {
                    item.Enabled = !ContainsRegisteredInputSlipRow();
                }
                else
                {
                    item.Enabled = false;
                }
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// 行コピー・ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateLineCopy(TormetoCommandItem item)
        {
            // Unlike deletion, copying is allowed even when the selection includes registered
            // rows.
            if (TableView.ContainsFocus)
            {
                if (TableView.SelectedArea.Height > 0)
                {
                    item.Enabled = true;
                }
                else
                {
                    item.Enabled = false;
                }
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// 行貼付・ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateLinePaste(TormetoCommandItem item)
        {
            // Paste checks only that the clipboard has text, the state is not Ref and the input
            // table has focus. Whether the text holds a usable slip is checked when OnLinePaste
            // runs.
            if (CommandManager.ClipboardViewer.HasText &&
                this.Controller != null &&
                this.Controller.State != JournalClientState.Ref &&
                TableInput.ContainsFocus)
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// 全選択・ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateSelectAll(TormetoCommandItem item)
        {
            // Select-all follows only whether the view table has focus.
            item.Enabled = TableView.ContainsFocus;
        }

        /// <summary>
        /// 補助入力ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateHojo(TormetoCommandItem item)
        {
            var enable = false;

            // The auxiliary-input command is enabled only when the current input cell is RemText
            // or RemCode.
            switch(TableInput.InputName)
            {
                case "RemText":
                case "RemCode":
                    enable = true;
                    break;
            }

            item.Enabled = enable;
        }

        /// <summary>
        /// 採番・ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateNumber(TormetoCommandItem item)
        {
            var enable = false;

            // Numbering follows the same rule: only the RemText and RemCode cells enable it.
            switch(TableInput.InputName)
            {
                case "RemText":
                case "RemCode":
                    enable = true;
                    break;
            }

            item.Enabled = enable;
        }

        /// <summary>
        /// 科目設定・借方ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateTaxDr(TormetoCommandItem item)
        {
            // The Dr and Cr settings commands both follow CanInput alone.
            item.Enabled = this.CanInput;
        }

        /// <summary>
        /// 科目設定・貸方ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateTaxCr(TormetoCommandItem item)
        {
            item.Enabled = this.CanInput;
        }

        /// <summary>
        /// 初期部門設定、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateInitBuSetting(TormetoCommandItem item)
        {
            // The command is enabled only when the current MgrId resolves to a Mgr, looked up with
            // the false flag.
            item.Enabled = (this.Controller.JournalMasters.GetMgr(this.Controller.MgrId, false) != null);
        }

        /// <summary>
        /// 自動・ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateAuto(TormetoCommandItem item)
        {
            // The automatic command and the Date-cell case of UpdateRef share IsEnableAutoRef.
            item.Enabled = IsEnableAutoRef();
        }

        /// <summary>
        /// 検索・ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateSearch(TormetoCommandItem item)
        {
            // Without a controller, both the captions and the Enabled value are left as they are.
            if(this.Controller == null)
            {
                return;
            }

            // In search mode with rows, the toolbar, menu, function-key and context-menu captions
            // switch to ending the search, and the toolbar button shows as checked. Search mode
            // with no rows falls to the normal captions.
            if (this.Controller.IsSearchModeOn && TableView.DataRowCount > 0)
            {
                ToolStripButtonSerch.Text = "検索終了";
                EditMenuItemSerch.Text = "検索終了(&S)";
                FunctionCommandSearch.Text = "検索終了";
                ContextMenuItemSerch.Text = "検索終了(&Q)";

                ToolStripButtonSerch.Checked = true;
                item.Enabled = true;
            }
            else
            {
                ToolStripButtonSerch.Text = "検索";
                EditMenuItemSerch.Text = "検索(&S)...";
                FunctionCommandSearch.Text = "検索";
                ContextMenuItemSerch.Text = "検索(&Q)...";

                ToolStripButtonSerch.Checked = false;
                // Starting a search needs at least one row in the view table.
                item.Enabled = TableView.DataRowCount > 0;
            }
        }

        /// <summary>
        /// 貸借反転・ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateSwitch(TormetoCommandItem item)
        {
            // Switching needs at least one entry in the list and input to be allowed.
            item.Enabled = this.CashInputSlipList.Count > 0 && this.CanInput;
        }

        /// <summary>
        /// 機能・コマンドの使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateRef(TormetoCommandItem item)
        {
            // This check can only turn an item off, never on: in the Date cell, an enabled item
            // stays enabled only if IsEnableAutoRef allows it.
            if(item.Enabled && TableInput.InputName == "Date")
            {
                item.Enabled = IsEnableAutoRef();
            }
        }

        /// <summary>
        /// ラベル・ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateLabel(TormetoCommandItem item)
        {
            // With focus in the view table, the label command needs exactly one selected row that
            // is not registered. With focus in the input table, it needs New or Modify state. With
            // neither, Enabled is left unchanged.
            if (this.Controller != null)
            {
                if (TableView.ContainsFocus)
                {
                    item.Enabled = (this.Controller.ModifiableEntity &&
                                    this.Controller.State != JournalClientState.Search &&
                                    TableView.SelectedArea.Height == 1 &&
                                    this.ContainsRegisteredInputSlipRow() == false);
                }
                else
                {
                    if (TableInput.ContainsFocus)
                    {
                        item.Enabled = (this.Controller.ModifiableEntity &&
                                        (this.Controller.State == JournalClientState.New ||
                                        this.Controller.State == JournalClientState.Modify));
                    }
                }
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// コマンドの使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateInTran(TormetoCommandItem item)
        {
            // Same rules as the label command, except that a single registered row may be selected
            // in the view table.
            if (this.Controller != null)
            {
                if (TableView.ContainsFocus)
                {
                    item.Enabled = (this.Controller.ModifiableEntity &&
                                    this.Controller.State != JournalClientState.Search &&
                                    TableView.SelectedArea.Height == 1);
                }
                else
                {
                    if (TableInput.ContainsFocus)
                    {
                        item.Enabled = (this.Controller.ModifiableEntity &&
                                       (this.Controller.State == JournalClientState.New ||
                                        this.Controller.State == JournalClientState.Modify));
                    }
                }
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// 登録ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateSave(TormetoCommandItem item)
        {
            if (this.Controller != null)
            {
                // Save and undo follow the controller's SaveState and UndoState flags and are left
                // unchanged without a controller.
                item.Enabled = this.Controller.SaveState;
            }
        }

        /// <summary>
        /// 取消ボタン、使用可否を更新します。
        /// </summary>
        /// <param name="item">コマンドアイテム。</param>
        private void UpdateUndo(TormetoCommandItem item)
        {
            if (this.Controller != null)
            {
                item.Enabled = this.Controller.UndoState;
            }
        }

        #endregion

        #region ヘッダーラベル

        /// <summary>
        /// HEADER左文字列の設定を行う。
        /// </summary>
        private void SetHeaderLabelLeftText()
        {
            // When any entry is registered, the header shows a notice that grayed-out rows were
            // registered earlier and cannot be edited or saved; otherwise it is cleared.
            var text = this.CashInputSlipList
                .Exists(target => target.SlipRegisterState == RegisterState.Registered) ?
                "グレーアウトされている行は前回登録済みの伝票のため、編集・登録できません。" : string.Empty;

            (HeaderLabel as AccHeaderLabel).LeftText = text;
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 入力表の Enterイベント。
        /// </summary>
        /// <param name="sender">送信元オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void TableView_Enter(object sender, EventArgs e)
        {
            // 初期化処理中は処理をしない。
            if (this.Controller.IsInitializing)
            {
                return;
            }

            // The selected Y is checked against the list count directly before it is used; the
            // input table is filled only when input is allowed.
            var selectRow = TableView.SelectedArea.Y;

            if (selectRow >= 0 && this.CashInputSlipList.Count > selectRow)
            {
                // The state changes to Ref before the input table is filled, so the data is shown
                // in reference state.
                ChangeReferState();

                if (CanInput)
                {
                    SetDataToInputTable(selectRow);
                }
            }
        }

        /// <summary>
        /// 入力表の SelectionChangedイベント。
        /// </summary>
        /// <param name="sender">送信元オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void TableView_SelectedAreaChanged(object sender, EventArgs e)
        {
            // Selection changes during initialisation, or those that leave no selected rows, are
            // ignored.
            if (this.Controller.IsInitializing || TableView.SelectedArea.Height == 0)
            {
                return;
            }

            var selectRow = TableView.SelectedArea.Y;

            // When input is not allowed, the form is reset to a fresh initial entity. Exactly one
            // selected registered row then becomes the selected entity in Ref state; any other
            // selection leaves the reset form.
            if (!CanInput)
            {
                var initialEntity = this.Controller.CreateInitialEntity();

                this.Controller.UpdateActiveEntity(initialEntity, initialEntity.SlipState);
                InitializeFormItemValues(initialEntity);

                if (TableView.SelectedArea.Height == 1 &&
                    IsRegisteredInputSlipRow(selectRow))
                {
                    // 選択されている行が一行、且つ選択されている行の入力データが登録済みだった場合は選択伝票として設定する。
                    if (this.Controller.State != JournalClientState.Ref)
                    {
                        ChangeReferState();
                    }

                    // The counter shows the list count against the 300-row capacity, while the input
                    // branch below shows the selected position against the row count.
                    StatusLabelSelectRow.Text = string.Format("{0} / {1}", CashInputSlipList.Count, A260Define.RowCount);

                    // The selected row's Tag maps it to the list entry whose slip becomes the
                    // controller's selected entity.
                    this.Controller.SelectedEntity = this.CashInputSlipList[(int)TableView.Rows[selectRow].Tag].InputSlip;
                }

                return;
            }

            // The counter is one-based: selecting the third of five rows (Y = 2) shows "3 / 5".
            StatusLabelSelectRow.Text = string.Format("{0} / {1}", selectRow + 1, TableView.DataRowCount);

            // 参照状態でなければ参照状態に変更する。
            if (this.Controller.State != JournalClientState.Ref)
            {
                ChangeReferState();
            }

            // The selected row's data is copied into the input table after the switch to Ref
            // state.
            SetDataToInputTable(selectRow);
        }

        /// <summary>
        /// 入力表の MouseDoubleClickイベント。
        /// </summary>
        /// <param name="sender">送信元オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void TableView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click and Return move the focus into input only when the table has rows.
            if (TableView.DataRowCount > 0)
            {
                FocusFirst();
            }
        }

        /// <summary>
        /// 入力表の KeyDownイベント。
        /// </summary>
        /// <param name="sender">送信元オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void TableView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a plain Return matches; Shift+Return does
            // not.
            if (e.KeyData == Keys.Return && TableView.DataRowCount > 0)
            {
                 FocusFirst();
            }
        }

        /// <summary>
        /// 入力表 PopupTipHelpイベント。
        /// </summary>
        /// <param name="sender">送信元オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void TableView_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            // The hovered row is found through its Tag, like every other row lookup here. Label
            // and Icon tips always use the first data line or the entry's status.
            var slip = this.CashInputSlipList[(int)TableView.Rows[e.Point.Y].Tag];

            // An empty Label or Icon tip cancels the popup at once. A non-empty one continues
            // through the style checks below.
            if (e.CellName == "Label")
            {
                e.TipText = slip.InputSlip.DataList[0].LabelString;
                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (e.CellName == "Icon")
            {
                e.TipText = slip.StatusMessage;
                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                    return;
                }
            }

            // In Default style, MgrCode, tax-class and Bu cells get tips from the masters. Any
            // cell that still has an empty tip at the end, including cells not listed here, has
            // its popup cancelled.
            if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.Default)
            {
                if (e.CellName == "MgrCode")
                {
                    var mgr = this.Controller.JournalMasters.GetMgr(slip.InputSlip.Header.MgrId, false);

                    if (mgr != null)
                    {
                        e.TipText = mgr.Name;
                    }
                }

                if (e.CellName == "DrTaxClassCode")
                {
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(
                        slip.InputSlip.DataList[0].DrTaxClassId, this.Controller.TaxClassList);
                }
                else if (e.CellName == "CrTaxClassCode")
                {
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(
                        slip.InputSlip.DataList[0].CrTaxClassId, this.Controller.TaxClassList);
                }

                // Bu tips are produced only when the company manages Bu, that is when BuManageMode
                // is not NotManage.
                if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    if (e.CellName == "DrBuCode")
                    {
                        e.TipText = JournalCommonTools.GetBuPopupText(slip.InputSlip.DataList[0].DrBuId,
                            slip.InputSlip.DataList[0].DrKmkId, this.Controller.XComp.Comp, this.Controller.JournalMasters);
                    }
                    else if (e.CellName == "CrBuCode")
                    {
                        e.TipText = JournalCommonTools.GetBuPopupText(slip.InputSlip.DataList[0].CrBuId,
                            slip.InputSlip.DataList[0].CrKmkId, this.Controller.XComp.Comp, this.Controller.JournalMasters);
                    }
                }

                if (string.IsNullOrEmpty(e.TipText))
                {
                    e.Cancel = true;
                    return;
                }
            }

            // In Xcom style only MgrName gets a tip from the masters. A missing Mgr leaves the tip
            // as it is rather than cancelling it.
            if (this.Controller.DisplaySlipStyle == DisplaySlipStyle.Xcom &&
                e.CellName == "MgrName")
            {
                var mgr = this.Controller.JournalMasters.GetMgr(slip.InputSlip.Header.MgrId, false);

                if (mgr != null)
                {
                    e.TipText = mgr.Name;
                }
            }
        }

        /// <summary>
        /// Xcom 入力表 状況列セル単クリック イベント。
        /// </summary>
        /// <param name="sender">送信元オブジェクト。</param>
        /// <param name="args">イベント引数。</param>
        private void TableView_ClickCell(object sender, CellEventArgs args)
        {
            // Clicking the dummy column while no input frame is set (Y is -1) and rows exist
            // places the frame on the first cell.
            if (args.ElementType == ViewElementType.DummyColumn)
            {
                if (TableView.InputFrame.Y == -1 && TableView.DataRowCount > 0)
                {
                    TableView.InputFrame = new Point(0, 0);
                }
            }
        }

        /// <summary>
        /// Xcom 入力表 状況列 右クリック イベント。
        /// </summary>
        /// <param name="sender">送信元オブジェクト。</param>
        /// <param name="args">イベント引数。</param>
        private void TableView_RightClickCell(object sender, CellEventArgs args)
        {
            // A right click on the dummy column follows the same rule as a left click.
            if (args.ElementType == ViewElementType.DummyColumn)
            {
                if (TableView.InputFrame.Y == -1 && TableView.DataRowCount > 0)
                {
                    TableView.InputFrame = new Point(0, 0);
                }
            }
        }

        #endregion
    }
}
