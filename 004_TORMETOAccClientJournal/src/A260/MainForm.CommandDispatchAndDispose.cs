/*
 * Routes command-manager events for the journal entry form to handler methods by comparing the
 * event's command item with the form's command item fields. One handler runs commands and the
 * other refreshes each command's UI state. The debit and credit tax-category pairs take a longer
 * path: the controller is asked to begin a change, the toggle is reverted if that is refused, the
 * tax setting is applied, and the first tax calculation mode entry is marked as manually set. A
 * menu handler maps the clicked slip-style item to a display style, applies it, and then rechecks
 * the menu items from the controller's resulting style. Dispose releases the designer component
 * container before the base class.
 */
using System;
using TORMETO.Acc.ClTools;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>
	/// パッケージ標準モデル 仕分入力画面クラスです。
	/// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// CommandManager_Command
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void CommandManager_Command(object sender, TORMETO.Controls.CommandItemEventArgs e)
        {
            // Each check casts to object so that == compares references and ignores any overloaded
            // equality. The first match runs its handler and returns, so at most one handler runs
            // per event, and an item with no match does nothing.
            if ((object)e.CommandItem == this.CommandItemSave) { OnSave(); return; }
            if ((object)e.CommandItem == this.CommandItemNew) { OnNew(); return; }
            if ((object)e.CommandItem == this.CommandItemModify) { OnModify(); return; }
            if ((object)e.CommandItem == this.CommandItemBefore) { OnUndo(); return; }
            if ((object)e.CommandItem == this.CommandItemClose) { OnClose(); return; }
            if ((object)e.CommandItem == this.CommandItemReload) { OnReload(); return; }
            if ((object)e.CommandItem == this.CommandItemSeach) { OnSearch(); return; }
            if ((object)e.CommandItem == this.CommandItemLineDelete) { OnLineDelete(); return; }
            if ((object)e.CommandItem == this.CommandItemLineCopy) { OnLineCopy(); return; }
            if ((object)e.CommandItem == this.CommandItemLinePaste) { OnLinePaste(); return; }
            if ((object)e.CommandItem == this.CommandItemSelectAll) { OnSelectAll(); return; }
            if ((object)e.CommandItem == this.CommandItemHojo) { OnHojo(); return; }
            if ((object)e.CommandItem == this.CommandItemNumber) { OnNumber(); return; }
            if ((object)e.CommandItem == this.CommandItemRef) { OnRef(); return; }
            if ((object)e.CommandItem == this.CommandItemInputSetting) { OnInputSetting(); return; }
            if ((object)e.CommandItem == this.CommandItemBuGroupChange) { OnBuGroupChange(); return; }
            if ((object)e.CommandItem == this.CommandItemInitBuSetting) { OnInitBuSetting(); return; }
            if ((object)e.CommandItem == this.CommandItemFixItemSetting) { OnFixItemSetting(); return; }

            // 課税対象区分を、チェック切り替えで取得
            if (((object)e.CommandItem == this.CommandItemTaxDrNo) || ((object)e.CommandItem == this.CommandItemTaxDrIn))
            {
                // With no controller, the begin-change step is skipped and the tax handler still
                // runs.
                if (this.Controller != null)
                {
                    // True lets the tax setting be applied below; false sends control to the else
                    // branch, which reverts the check and returns.
                    if (this.Controller.BeginChanged())
                    {
                        // When the input has no name yet, focus moves to the Date cell of row 0
                        // before the tax setting is applied.
                        if (String.IsNullOrEmpty(this.TableInput.InputName))
                        {
                            this.SetCellFocus(0, "Date");
                        }
                    }
                    else
                    {
                        // Chekboxの切り替えを抑止
                        e.CommandItem.Checked = !e.CommandItem.Checked;
                        // The value is inverted twice, so Checked ends with the value it had on
                        // entry. The method then returns without calling OnTaxDr or setting the
                        // manual flag.
                        e.CommandItem.Checked = !e.CommandItem.Checked;
                        return;
                    }
                }

                // The item itself is passed, so the handler can tell the No item from the In item
                // of the pair.
                this.OnTaxDr(e.CommandItem);

                // 消費税計算方式で手動マーク
                this.m_TaxCalcModeSettingInfoList[0].IsManualSetting_Dr = true;

                // The manual flag is set only after OnTaxDr has run and only on the list's first
                // entry. Returning here keeps the credit block and the later checks from running.
                return;
            }

            // 課税対象区分を、チェック切り替えで取得
            if (((object)e.CommandItem == this.CommandItemTaxCrNo) || ((object)e.CommandItem == this.CommandItemTaxCrIn))
            {
                // Same flow as the debit block, but for the credit pair, ending in OnTaxCr and the
                // credit manual flag.
                if (this.Controller != null)
                {
                    if (this.Controller.BeginChanged())
                    {
                        if (String.IsNullOrEmpty(this.TableInput.InputName))
                        {
                            this.SetCellFocus(0, "Date");
                        }
                    }
                    else
                    {
                        // Chekboxの切り替えを抑止
                        e.CommandItem.Checked = !e.CommandItem.Checked;
                        // As on the debit side, the double inversion leaves Checked as it was, and
                        // the return skips OnTaxCr and the credit flag.
                        e.CommandItem.Checked = !e.CommandItem.Checked;
                        return;
                    }
                }

                // Runs only when there is no controller or BeginChanged returned true.
                this.OnTaxCr(e.CommandItem);

                // 消費税計算方式で手動マーク
                this.m_TaxCalcModeSettingInfoList[0].IsManualSetting_Cr = true;

                return;
            }

            // These items are tested only after neither tax pair matched.
            if ((object)e.CommandItem == this.CommandItemAuto) { OnAuto(); return; }
            if ((object)e.CommandItem == this.CommandItemLabel) { OnLabel(); return; }
            if ((object)e.CommandItem == this.CommandItemInTran) { OnInTran(); return; }
            if ((object)e.CommandItem == this.CommandItemSwitch) { OnSwitch(); return; }
            // Nothing follows, so an unmatched item simply leaves the method.
            if ((object)e.CommandItem == this.CommandItemMainMenu) { OnMainMenu(); return; }
        }

        /// <summary>
        /// CommandManager_UpdateCommandUI
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void CommandManager_UpdateCommandUI(object sender, TORMETO.Controls.CommandItemEventArgs e)
        {
            // Update handlers receive the item so they can set its state. Close, Reload,
            // InputSetting, BuGroupChange, FixItemSetting and MainMenu have no branch here and are
            // left unchanged by this method.
            if ((object)e.CommandItem == this.CommandItemSave) { UpdateSave(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemNew) { UpdateNew(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemModify) { UpdateModify(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemBefore) { UpdateUndo(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemSeach) { UpdateSearch(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemLineDelete) { UpdateLineDelete(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemLineCopy) { UpdateLineCopy(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemLinePaste) { UpdateLinePaste(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemSelectAll) { UpdateSelectAll(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemHojo) { UpdateHojo(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemNumber) { UpdateNumber(e.CommandItem); return; }
            // Both items of a tax pair go to one update method, which gets the specific item.
            if (((object)e.CommandItem == this.CommandItemTaxDrNo) || ((object)e.CommandItem == this.CommandItemTaxDrIn)) { UpdateTaxDr(e.CommandItem); return; }
            if (((object)e.CommandItem == this.CommandItemTaxCrNo) || ((object)e.CommandItem == this.CommandItemTaxCrIn)) { UpdateTaxCr(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemInitBuSetting) { UpdateInitBuSetting(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemAuto) { UpdateAuto(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemLabel) { UpdateLabel(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemInTran) { this.UpdateInTran(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemSwitch) { UpdateSwitch(e.CommandItem); return; }
            if ((object)e.CommandItem == this.CommandItemRef) { UpdateRef(e.CommandItem); return; }
        }

        #region メニュー処理

        /// <summary>
        /// DisplayMenuItemSlipStyleClick
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void DisplayMenuItemSlipStyle_Click(object sender, EventArgs e)
        {

            // V12 is the default, so a sender that matches neither menu item still applies V12.
            TORMETO.Acc.ClCommon.DisplaySlipStyle DisplaySlipStyle = TORMETO.Acc.ClCommon.DisplaySlipStyle.V12;
            if (sender.Equals(this.DisplayMenuItemStyle_V12))
            {
                DisplaySlipStyle = TORMETO.Acc.ClCommon.DisplaySlipStyle.V12;
            }
            else if (sender.Equals(this.DisplayMenuItemStyle_Normal))
            {
                DisplaySlipStyle = TORMETO.Acc.ClCommon.DisplaySlipStyle.Normal;
            }

            // The style is applied before the menu checks are rebuilt, because the rebuild reads
            // the controller's style afterwards.
            this.OnDisplayMenuItemSlipStyleClick(DisplaySlipStyle);

            // メニューのラジオボタン更新
            this.DisplayMenuItemStyle_V12.Checked = false;
            // Both items are cleared first so that at most one stays checked.
            this.DisplayMenuItemStyle_Normal.Checked = false;
            // The checks follow the controller's current style rather than the clicked item. If
            // the controller reports Normal after V12 was clicked, Normal is checked, and a style
            // that is neither value leaves both items unchecked.
            switch (this.Controller.DisplaySlipStyle)
            {
                case (TORMETO.Acc.ClCommon.DisplaySlipStyle.V12):
                    this.DisplayMenuItemStyle_V12.Checked = true;
                    break;
                case (TORMETO.Acc.ClCommon.DisplaySlipStyle.Normal):
                    this.DisplayMenuItemStyle_Normal.Checked = true;
                    break;
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// Disposeメソッドのオーバーライド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose (disposing is true) and only
            // when it exists.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class is always called so that it can release its own resources.
            base.Dispose(disposing);
        }

        #endregion
    }
}
