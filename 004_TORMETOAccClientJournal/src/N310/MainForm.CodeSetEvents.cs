/*
 * Handles the form's code-entry events for the manager selector, the department selector, the
 * debit and credit account settings, their reference dialogs, and form disposal. Choosing a
 * manager rebuilds the department filter conditions and turns the department selector on or off.
 * Choosing a department stores it and recalculates the budget balance. An account change copies
 * the header's account choice into every detail row, then puts the detail lines into a debit,
 * credit or normal per-line input mode. The fields m_IsChangedKmk and m_ShowingRefDialogEx link
 * the account-change, code-validated and reference-button handlers, so one journal check runs
 * after each typed account change.
 */
using System;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts;
using System.Collections.Generic;

using TORMETO.Acc.UIParts.RefButtons;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools.Interfaces;

namespace TORMETO.Acc.Client.Journal.N310
{
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        private void CodeSetMgr_Enter(object sender, EventArgs e)
        {
            // Entering any of the code selectors tells the controller that input has started. The
            // null guard covers events raised before a controller exists.
            if (this.Controller != null) this.Controller.EnterInput();
        }
        
        private void CodeSetMgr_SelectedDataChanged(object sender, EventArgs e)
        {
            // The manager id is 0 when nothing is selected, or when the selected wrapper holds no
            // BEMgr. So an empty selection and a missing target are treated alike.
            BEMgr bEMgr = null;
            int mgrId = 0;
            var beMgrEX = CodeSetMgr.SelectedData as BEMgrEx;
            if (beMgrEX == null)
            {
                bEMgr = null;
                mgrId = 0;
            }
            else
            {
                bEMgr = beMgrEX.Target as BEMgr;
                mgrId = (bEMgr != null) ? bEMgr.Id : 0;
            }

            // Reselecting the same manager ends here, before BeginChanged, so no change is
            // recorded. For example, if Controller.MgrId is already 5 and manager 5 is picked
            // again, nothing happens. Clearing the selection when no manager is set compares 0
            // with 0 and also returns.
            if (mgrId == this.Controller.MgrId)
            {
                return;
            }

            this.Controller.BeginChanged();

            // 部門管理者の変更
            this.Controller.Mgr = bEMgr;

            // 入力情報にも設定
            if (m_BEInputSlip != null)
            {
                // This runs after Controller.Mgr is assigned, so the slip header gets the id the
                // controller reports for the newly chosen manager.
                m_BEInputSlip.Header.MgrId = Controller.MgrId;
            }

            // 勘定科目のワイルドカードのロック状態を更新
            this.UpdateKmkWindLock();

            // While the controller is initializing, existing department codes are kept. Otherwise
            // they are cleared only in the New or Cancelled states, so a slip being edited keeps
            // its departments.
            if (!this.Controller.IsInitializing)
            {
                if (this.Controller.State == JournalClientState.New ||
                    this.Controller.State == JournalClientState.Cancelled)
                {
                    // 新規モードであれば、部門コードをクリアする
                    ClearBuAll();
                }
            }

            // When the company does not manage departments, the department condition and selector
            // are left alone and only the budget condition is refreshed.
            if (this.Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // 部門条件を更新
                if (this.Controller.Mgr != null && this.CodeSetService != null)
                {
                    // The list is cleared before it is filled, so departments from the previous
                    // manager never remain. If the departments belong to managers 3 and 4 and
                    // manager 3 is chosen, only the unlocked departments with MgrId 3 are added.
                    // When the manager is cleared, this block is skipped and the lists stay as
                    // they were.
                    this.m_ConditionEx.ConditionData.BuList.Clear();
                    this.m_ConditionEx.ConditionData.BuList.AddRange(
                        this.Controller.BuList.FindAll(
                            (BEBu target) =>
                            {
                                return target.BuLockType == MasterLockType.None && target.MgrId == this.Controller.MgrId;
                            }));

                    // During async loading the group and area-user lists are not added yet. Note
                    // that these two lists are cleared before being filled again.
                    if (!this.Controller.IsAsyncLoading)
                    {
                        // Group and area-user lists are cleared and then refilled, so repeated
                        // manager changes do not pile up duplicates. Groups are kept only when
                        // unlocked, while all area users are copied.
                        this.CodeSetService.FilterMode = true;
                        this.m_ConditionEx.ConditionData.BuGroupList.Clear();
                        this.m_ConditionEx.ConditionData.AreaUserList.Clear();
                        this.m_ConditionEx.ConditionData.BuGroupList.AddRange
                                            (this.Controller.BuGroupList.FindAll(
                                                    (buGroup) => { return (buGroup.BuLockType == MasterLockType.None); }
                                             ));
                        this.m_ConditionEx.ConditionData.AreaUserList.AddRange(this.Controller.AreaUserList);
                    }
                }

                // The binding entity and client info are assigned only the first time. Later
                // manager changes reuse the same m_ConditionEx, whose lists were just refilled in
                // place.
                if (CodeSetService.BindingEntity == null)
                {
                    CodeSetService.BindingEntity = this.m_ConditionEx;
                    CodeSetService.ClientProcess = this.Controller.ClientInfo;
                }

                // The filter manager is set before BindData so the binding sees the new manager.
                // The selector is then enabled only while a manager is chosen.
                CodeSetService.FilterMgr = this.Controller.Mgr;
                CodeSetService.BindData(DataBindingDirection.ControlToProperty);
                this.CodeSetService.Enabled = (this.Controller.Mgr != null);
            }

            // This runs whether or not departments are managed, because the budget condition
            // depends on the manager as well.
            this.Controller.RefreshBudgetBalanceCondition();
        }

        #region 部門コード
        private void CodeSetService_Enter(object sender, EventArgs e)
        {
            if (this.Controller != null) this.Controller.EnterInput();
        }

        private void CodeSetService_SelectedDataChanged(object sender, EventArgs e)
        {
            // A missing selection or a wrapper holding no BEBu becomes null, which counts as id 0
            // in the comparison below.
            var beBuEX = CodeSetService.SelectedData as BEBuEx;
            BEBu target = null;
            if (beBuEX == null)
            {
                target = null;
            }
            else
            {
                target = beBuEX.Target as BEBu;
            }

            int targetId = (target != null) ? target.Id : 0;
            int buId = (this.m_Bu != null) ? this.m_Bu.Id : 0;

            // Comparing ids, with 0 for none, skips the work when the same department is
            // reselected or when an empty selection is cleared again.
            if (targetId == buId)
            {
                return;
            }
            if (this.Controller != null) this.Controller.BeginChanged();

            // m_Bu is updated before SetMasterBu and the budget calculation, so the next change is
            // compared against this department.
            m_Bu = target;
            SetMasterBu(target, false);

            // 予算残高の表示
            this.Controller.CalculateBudgetBalance();
        }
        #endregion

        #region 科目コード

        private void CodeSetting_Enter(object sender, EventArgs e)
        {
            if (this.Controller != null) this.Controller.EnterInput();
        }

        private void CodeSetting_SelectedKmkChanged(object sender, EventArgs e)
        {
            // BeginChanged runs before the sender check, so a change is recorded even if the
            // sender is not an AccLabeledCodeSetting.
            if (this.Controller != null) this.Controller.BeginChanged();
            var target = sender as AccLabeledCodeSetting;
            if (target == null)
            {
                return;
            }

            // This flag is set only for an account change, not for a sub-level change.
            // CodeSetting_CodeTextValidated reads it, so only a new account triggers the journal
            // check.
            m_IsChangedKmk = true;

            KmkCodeSelectedChanged(target);
        }

        private void CodeSetting_SelectedHojoCyuShoChanged(object sender, EventArgs e)
        {
            if (this.Controller != null) this.Controller.BeginChanged();
            var target = sender as AccLabeledCodeSetting;
            if (target == null)
            {
                return;
            }

            KmkCodeSelectedChanged(target);
        }

        /// <summary>
        /// Applies one header code setting to every detail row on that setting's side. It then
        /// chooses the detail-line input mode from both settings, with the debit side checked
        /// first, and recalculates the budget balance.
        /// </summary>
        private void KmkCodeSelectedChanged(AccLabeledCodeSetting codeSetting)
        {
            // 科目コード変更処理
            int row = 0;
            var drCrMode = GetDrCrMode(codeSetting);

            // 入力伝票のデータに科目補助を明細に値を設定
            this.m_BEInputSlip.DataList.ForEach(
                data =>
                {
                    row = data.LineNumber - 1;
                    // The row's current Sho id is saved only while updating, and only when the
                    // slip's detail style is on the side being edited, because SetMasterSho below
                    // overwrites it. For example, with style Dr, the debit setting edited, and a
                    // row holding Sho id 12, the 12 is saved here and restored after the master
                    // values are set.
                    int savefukugouShoId = (GetDrCrMode(m_BEInputSlip.Keiri.DetailInputStyle) == drCrMode && m_IsUpdating) ? GetShoId(row, drCrMode) : 0;

                    SetMasterKmk(row, drCrMode, codeSetting.SelectedKmk);
                    // Hojo and Sho are written only when a Hojo is selected. With only an account
                    // chosen, just the account is set on each row.
                    if (codeSetting.SelectedHojo != null)
                    {
                        SetMasterHojo(row, drCrMode, codeSetting.SelectedHojo, false);
                        SetMasterSho(row, drCrMode, codeSetting.SelectedSho, false);
                    }

                    // 複合仕訳情報を更新しないようにした名残(更新するかのフラグが無いのでセットしなおしている)
                    if (savefukugouShoId != 0)
                    {
                        SetShoId(row, drCrMode, savefukugouShoId);
                    }
                }
            );
            // Tax class and in-transaction cells are updated once, after all rows have their new
            // accounts.
            UpdateTaxClassAndInTranCell(this.m_BEInputSlip.DataList);

            // 複合仕訳
            if (this.CodeSettingDr.SelectedKmk != null)
            {
                // If the debit account has sub-accounts (Hojo, then Cyu) or its Hojo has Sho
                // entries, and that level is not chosen in the header, each detail line takes that
                // level on the debit side. Cells are reinitialized only when the header account or
                // Hojo differs (by ==) from the one held in m_DetailLineDrKmk or
                // m_DetailLineDrHojoCyuSho. If no sub-level is pending, the credit side decides.
                if (this.CodeSettingDr.SelectedKmk.HojoCount > 0 && this.CodeSettingDr.SelectedHojo == null)
                {
                    ChangeDetailLineKmkCellCore(DrCrMode.Dr, DetailLineKmkType.Hojo, !(this.CodeSettingDr.SelectedKmk == m_DetailLineDrKmk));
                    SetDetailLineKmkData(DrCrMode.Dr, DetailLineKmkType.Hojo);
                    this.m_BEInputSlip.Keiri.DetailInputStyle = DetailInputStyle.Dr;
                }
                else if (this.CodeSettingDr.SelectedKmk.CyuCount > 0 && this.CodeSettingDr.SelectedHojo == null)
                {
                    ChangeDetailLineKmkCellCore(DrCrMode.Dr, DetailLineKmkType.Cyu, !(this.CodeSettingDr.SelectedKmk == m_DetailLineDrKmk));
                    SetDetailLineKmkData(DrCrMode.Dr, DetailLineKmkType.Cyu);
                    this.m_BEInputSlip.Keiri.DetailInputStyle = DetailInputStyle.Dr;
                }
                else if (this.CodeSettingDr.SelectedHojo != null && this.CodeSettingDr.SelectedHojo.ShoCount > 0 && this.CodeSettingDr.SelectedSho == null)
                {
                    ChangeDetailLineKmkCellCore(DrCrMode.Dr, DetailLineKmkType.Sho, !(this.CodeSettingDr.SelectedHojo == m_DetailLineDrHojoCyuSho));
                    SetDetailLineKmkData(DrCrMode.Dr, DetailLineKmkType.Sho);
                    this.m_BEInputSlip.Keiri.DetailInputStyle = DetailInputStyle.Dr;
                }
                else
                {
                    // 複合仕訳以外に変わったのでセルを初期化する
                    ChangeDetailLineCrKmkCell();
                }
            }
            else if (this.CodeSettingCr.SelectedKmk != null)
            {
                // 複合仕訳以外に変わったのでセルを初期化する
                ChangeDetailLineCrKmkCell();
            }
            else
            {
                // 非複合の単純に戻す
                ChangeDetailLineKmkCellCore(DrCrMode.None, DetailLineKmkType.None, true);
                // With no account on either side, the detail lines return to normal input with no
                // side and no sub-level.
                SetDetailLineKmkData(DrCrMode.None, DetailLineKmkType.None);
                this.m_BEInputSlip.Keiri.DetailInputStyle = DetailInputStyle.Normal;
            }

            // 予算残高の表示
            this.Controller.CalculateBudgetBalance();
        }

        private void ChangeDetailLineKmkCellCore(DrCrMode drCrMode, DetailLineKmkType kmkType, bool withInitialization)
        {
            // The table controller switches the cell mode first, and the DetailLineCellInputStyle
            // read next reflects that switch. In Normal style the row cells are left untouched.
            this.m_TableController.ChangeDetailLineKmkCell(drCrMode, kmkType, withInitialization);

            if (this.m_TableController.DetailLineCellInputStyle != DetailInputStyle.Normal)
            {
                int row;
                // 科目コードを設定しなおしたとき、「補助」「中小」「細目」の「コード」をクリアする
                this.m_BEInputSlip.DataList.ForEach(
                    data =>
                    {
                        // Every row has all four sub-level cells blanked first. They are then
                        // refilled from the masters for the row's stored id on the given side, so
                        // stale codes from an earlier mode do not remain.
                        row = data.LineNumber - 1;

                        this.Table.TableControl.SetCellValue(row, "HojoCode", string.Empty);
                        this.Table.TableControl.SetCellValue(row, "CyuCode", string.Empty);
                        this.Table.TableControl.SetCellValue(row, "ShoCode", string.Empty);
                        this.Table.TableControl.SetCellValue(row, "HojoCyuShoText", string.Empty);

                        switch (this.m_TableController.DetailLineCellKmkType)
                        {
                            case DetailLineKmkType.Hojo:
                            case DetailLineKmkType.Cyu:
                                // Hojo and Cyu share one id. The master's HojoType decides whether
                                // its code goes into the HojoCode or the CyuCode cell, and the
                                // name is always shown in HojoCyuShoText.
                                var bEHojo = Controller.JournalMasters.GetHojo(GetHojoId(row, drCrMode));
                                if (bEHojo != null)
                                {
                                    if (bEHojo.HojoType == HojoType.Hojo)
                                    {
                                        this.Table.TableControl.SetCellValue(row, "HojoCode", bEHojo.Code);
                                    }
                                    else if (bEHojo.HojoType == HojoType.Cyu)
                                    {
                                        this.Table.TableControl.SetCellValue(row, "CyuCode", bEHojo.Code);
                                    }
                                    this.Table.TableControl.SetCellValue(row, "HojoCyuShoText", bEHojo.Name);
                                }
                                // This return only ends the callback for this row, so ForEach
                                // moves on to the next row. If the mode has no sub-level type, the
                                // cells stay blank.
                                return;
                            case DetailLineKmkType.Sho:
                                // Sho entries are looked up through the same GetHojo master
                                // lookup, using the row's Sho id.
                                var sho = Controller.JournalMasters.GetHojo(GetShoId(row, drCrMode));
                                if (sho != null)
                                {
                                    this.Table.TableControl.SetCellValue(row, "ShoCode", sho.Code);
                                    this.Table.TableControl.SetCellValue(row, "HojoCyuShoText", sho.Name);
                                }
                                return;
                        }
                    }
                );
            }
        }

        /// <summary>
        /// セルに、科目を決めた状態で科目コードのみを入力された場合
        /// </summary>
        private void ChangeDetailLineCrKmkCell()
        {
            // Mirrors the debit-side choice for the credit setting, comparing against
            // m_DetailLineCrKmk and m_DetailLineCrHojoCyuSho. When the credit side has no account,
            // or no pending sub-level, the detail lines go back to Normal. KmkCodeSelectedChanged
            // calls it whenever the debit side does not claim the detail lines.
            if (this.CodeSettingCr.SelectedKmk != null)
            {
                if (this.CodeSettingCr.SelectedKmk.HojoCount > 0 && this.CodeSettingCr.SelectedHojo == null)
                {
                    ChangeDetailLineKmkCellCore(DrCrMode.Cr, DetailLineKmkType.Hojo, !(this.CodeSettingCr.SelectedKmk == m_DetailLineCrKmk));
                    SetDetailLineKmkData(DrCrMode.Cr, DetailLineKmkType.Hojo);
                    this.m_BEInputSlip.Keiri.DetailInputStyle = DetailInputStyle.Cr;
                }
                else if (this.CodeSettingCr.SelectedKmk.CyuCount > 0 && this.CodeSettingCr.SelectedHojo == null)
                {
                    ChangeDetailLineKmkCellCore(DrCrMode.Cr, DetailLineKmkType.Cyu, !(this.CodeSettingCr.SelectedKmk == m_DetailLineCrKmk));
                    SetDetailLineKmkData(DrCrMode.Cr, DetailLineKmkType.Cyu);
                    this.m_BEInputSlip.Keiri.DetailInputStyle = DetailInputStyle.Cr;
                }
                else if (this.CodeSettingCr.SelectedHojo != null && this.CodeSettingCr.SelectedHojo.ShoCount > 0 && this.CodeSettingCr.SelectedSho == null)
                {
                    ChangeDetailLineKmkCellCore(DrCrMode.Cr, DetailLineKmkType.Sho, !(this.CodeSettingCr.SelectedHojo == m_DetailLineCrHojoCyuSho));
                    SetDetailLineKmkData(DrCrMode.Cr, DetailLineKmkType.Sho);
                    this.m_BEInputSlip.Keiri.DetailInputStyle = DetailInputStyle.Cr;
                }
                else
                {
                    ChangeDetailLineKmkCellCore(DrCrMode.None, DetailLineKmkType.None, true);
                    SetDetailLineKmkData(DrCrMode.None, DetailLineKmkType.None);
                    this.m_BEInputSlip.Keiri.DetailInputStyle = DetailInputStyle.Normal;
                }
            }
            else
            {
                ChangeDetailLineKmkCellCore(DrCrMode.None, DetailLineKmkType.None, true);
                SetDetailLineKmkData(DrCrMode.None, DetailLineKmkType.None);
                this.m_BEInputSlip.Keiri.DetailInputStyle = DetailInputStyle.Normal;
            }
        }
        #endregion

        #region 複合仕訳での仕訳チェックについて

        /// <summary>
        /// コード設定モジュールでのフォーカス移動が呼ばれる
        /// コードチェックに失敗したときのみ呼ばれる
        /// </summary>
        private void CodeSettingDr_MoveFocusCanceled(object sender, MoveFocusCanceledEventArgs e)
        {
            // Clearing the flag keeps the journal check from running on an account code that
            // failed its own validation. Setting ActiveControl puts focus back on the debit
            // setting.
            m_IsChangedKmk = false;
            // フォーカス移動を無効化
            ActiveControl = CodeSettingDr;
        }

        private void CodeSettingCr_MoveFocusCanceled(object sender, MoveFocusCanceledEventArgs e)
        {
            // Like the debit handler, and it also records in form fields that the credit setting
            // cancelled the move and which code set type failed.
            m_IsChangedKmk = false;
            m_MoveFocusCanceledByCodeSettingCr = true;
            m_CodeSettingCrErrerCodeSetType = e.CodeSetType;
            // フォーカス移動を無効化
            ActiveControl = CodeSettingCr;
        }

        /// <summary>
        /// コード入力ずみ
        /// </summary>
        private void CodeSetting_CodeTextValidated(object sender, TORMETO.Acc.UIParts.CondSetting.CodeTextValidatedEventArgs e)
        {
            // The finally block clears m_IsChangedKmk on every path, including early returns, so
            // each account change is checked at most once.
            try
            {
                // Only account-code validation after a real account change is checked. Validation
                // raised while a reference dialog is open is ignored, and
                // CodeSetting_ClickReferButton clears the flag itself.
                if (e.CodeSetType != CodeSetTypeEnum.Kmk || !m_IsChangedKmk || m_ShowingRefDialogEx)
                {
                    return;
                }

                var codeSetting = sender as AccLabeledCodeSetting;
                if (codeSetting == null)
                {
                    return;
                }

                // No check is made during initialization, during automatic entity setting, or when
                // the account was cleared. The check looks at both sides together, and a failure
                // only shows a message, so input is not blocked.
                if (!this.Controller.IsInitializing && !m_IsAutoEntitySetting && codeSetting.SelectedKmk != null)
                {
                    if (!JournalCommonTools.CheckInputJournal(this.CodeSettingDr.SelectedKmk, this.CodeSettingCr.SelectedKmk))
                    {
                        ShowInformationMessage("仕訳を確認してください。");
                    }
                }
            }
            finally
            {
                m_IsChangedKmk = false;
            }
        }

        #endregion

        #region 部門選択ダイアログ拡張

        /// <summary>
        /// [...]ボタンが押された
        /// </summary>
        private void CodeSetting_ClickReferButton(object sender, TORMETO.Acc.UIParts.CondSetting.ClickRefButtonEventArgs e)
        {
            try
            {
                // The flag stays set for the whole dialog, so CodeSetting_CodeTextValidated
                // ignores validation raised by the dialog's selection. The finally block resets it
                // even on cancel or exception.
                m_ShowingRefDialogEx = true;

                var codeSetting = sender as AccLabeledCodeSetting;
                if (codeSetting == null)
                {
                    return;
                }

                // Each code set type opens its own dialog on this setting's side. On cancel, that
                // code text is selected so the user can retype it, and the method returns, still
                // passing through finally.
                var drCrMode = GetDrCrMode(codeSetting);
                switch (e.CodeSetType)
                {
                    case CodeSetTypeEnum.Kmk:
                        if (ShowKmkDialog(drCrMode, e.PopupLocation) == DialogResult.Cancel)
                        {
                            codeSetting.SelectAllCodeText(e.CodeSetType);
                            return;
                        }
                        break;
                    case CodeSetTypeEnum.Hojo:
                        if (ShowHojoDialog(drCrMode, e.PopupLocation) == DialogResult.Cancel)
                        {
                            codeSetting.SelectAllCodeText(e.CodeSetType);
                            return;
                        }
                        break;
                    case CodeSetTypeEnum.Cyu:
                        if (ShowCyuDialog(drCrMode, e.PopupLocation) == DialogResult.Cancel)
                        {
                            codeSetting.SelectAllCodeText(e.CodeSetType);
                            return;
                        }
                        break;
                    case CodeSetTypeEnum.Sho:
                        if (ShowShoDialog(drCrMode, e.PopupLocation) == DialogResult.Cancel)
                        {
                            codeSetting.SelectAllCodeText(e.CodeSetType);
                            return;
                        }
                        break;
                    default:
                        // An unknown code set type throws, and the finally block still clears both
                        // flags.
                        throw new TormetoException("想定していないコードセットタイプが渡されました。");
                }

                // After a successful pick, focus moves on. Tree view goes straight to the next
                // control. Otherwise an enabled but empty Hojo field is selected next, unless the
                // dialog was itself for Hojo or Cyu. Then an empty enabled Sho field is selected,
                // unless the dialog was for Sho. For example, picking an account whose Hojo field
                // is enabled and empty leaves the cursor on the Hojo code.
                if (m_RefDialogEx.IsTreeViewMode)
                {
                    // ツリー表示の場合
                    this.SelectNextControl(codeSetting);
                }
                // 科目と補助の両方が登録されているか
                else if (codeSetting.GetCodeSetEnabled(CodeSetTypeEnum.Hojo) &&
                    codeSetting.SelectedHojo == null &&
                    e.CodeSetType != CodeSetTypeEnum.Hojo &&
                    e.CodeSetType != CodeSetTypeEnum.Cyu)
                {
                    codeSetting.SelectAllCodeText(CodeSetTypeEnum.Hojo);
                }
                else if (codeSetting.GetCodeSetEnabled(CodeSetTypeEnum.Sho) &&
                     codeSetting.SelectedSho == null &&
                     e.CodeSetType != CodeSetTypeEnum.Sho)
                {
                    codeSetting.SelectAllCodeText(CodeSetTypeEnum.Sho);
                }   
                else
                {
                    this.SelectNextControl(codeSetting);
                }
            }
            finally
            {
                m_ShowingRefDialogEx = false;

                // The account change made through the dialog is not left pending, so a later
                // validation does not repeat the journal check.
                m_IsChangedKmk = false;
            }
        }


        #endregion

        /// <summary>
        /// 条件指定
        /// </summary>
        public void ShowCondition()
        {
        }

		//Form は、コンポーネントの一覧に後処理を実行するために dispose をオーバーライドします。
		protected override void Dispose(bool disposing)
		{
			// Designer components are released first, then the base form.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
            base.Dispose(disposing);

            // The extra reference dialog is released after base disposal, and only on an explicit
            // Dispose, not during finalization.
            if (disposing)
            {
                // 追加したダイアログのDispose
                DisposeRefDialogEx();
            }
		}
    }
}
