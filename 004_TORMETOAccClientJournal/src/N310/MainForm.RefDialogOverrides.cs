/*
 * Applies what the user picks in the reference dialogs of the journal entry table to the current
 * slip row, and restores focus afterwards. Each dialog-close handler runs the base handler first
 * and then reads the active cell name and row from Table.TableControl. On a result other than OK
 * it puts focus back on that cell, and with no selection it does nothing. Otherwise it writes the
 * chosen master into m_BEInputSlip through the SetMaster* helpers and moves to the cell given by
 * GetNextFocusCellName, or to the table's own next input cell. The show-all handlers rebuild a
 * dialog's item list either from the full controller lists or from a list narrowed to the current
 * row. The automatic-entry handler copies the lines of a stored slip into rows 0, 1, 2… while
 * m_IsAutoEntitySetting is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>
    /// 普通仕訳入力画面のクラスをあらわします。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        #region メソッド定義

        /// <summary>
        /// フォーカスを復元します。
        /// </summary>
        public override void RestoreLastFocus()
        {
            // With no recorded focus information, or no recorded control, focus falls back to
            // FocusFirst.
            if (this.FocusInfo == null || this.FocusInfo.FocusedControl == null)
            {
                this.FocusFirst();
                return;
            }

            // The recorded control is only reused when it can both focus and be selected;
            // otherwise execution reaches the FocusFirst call at the end.
            if (FocusInfo.FocusedControl.CanFocus && FocusInfo.FocusedControl.CanSelect)
            {
                if (FocusInfo.IsTable)
                {
                    // A table cell with a recorded name is refocused through SetCellFocus. Without
                    // a name, only the recorded row is known, so the input frame is placed on that
                    // row instead.
                    if (!string.IsNullOrEmpty(FocusInfo.FocusCellName))
                    {
                        this.SetCellFocus(FocusInfo.TableRow, FocusInfo.FocusCellName);
                        return;
                    }
                    else
                    {
                        // Point is (column, row), so this selects column 0 of the recorded row.
                        Table.TableControl.InputFrame = new System.Drawing.Point(0, FocusInfo.TableRow);
                        return;
                    }
                }

                FocusInfo.FocusedControl.Focus();
                return;
            }

            this.FocusFirst();
        }

        /// <summary>
        /// 消費税取消可否入力テーブルコントロールダイアログの、全表示モードパネル切替え時にイベントに反応します。
        /// </summary>
        protected override void OnTaxClassRefDlgShowAllTaxClassCheckedChanged(bool isChecked)
        {
            // The list is cleared before it is refilled, so toggling the check box repeatedly
            // never duplicates entries. UpdateListEntities at the end refreshes the dialog from
            // Items.
            this.RefDialogTax.Items.Clear();
            if (isChecked)
            {
                // With show-all checked, every tax class is offered after filtering only by the
                // company settings.
                RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.XComp.Comp));
            }
            else
            {
                // With show-all unchecked, the list is narrowed by the tax class already on the
                // row. The side is chosen from the input cell name: any cell other than
                // DrTaxClassCode reads the credit-side id.
                BETaxClass taxClass = null;
                if (Table.TableControl.InputName == "DrTaxClassCode")
                {
                    taxClass = Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[Table.TableControl.InputRow].DrTaxClassId);
                }
                else
                {
                    taxClass = Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[Table.TableControl.InputRow].CrTaxClassId);
                }
                // When the row's id resolves to no tax class, the same company-only list as
                // show-all is used.
                if (taxClass != null)
                {
                    RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, taxClass.Code, Controller.Comp));
                }
                else
                {
                    RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.XComp.Comp));
                }
            }
            this.RefDialogTax.UpdateListEntities();
        }

        /// <summary>
        /// 備考テーブルコントロールダイアログの、全表示モードパネル切替え時にイベントに反応します。
        /// </summary>
        protected override void OnRemRefDlgShowAllRemCheckedChanged(bool isChecked)
        {
            // Same rebuild pattern as the tax dialog: clear, fill, then UpdateListEntities.
            this.RefDialogRem.Items.Clear();
            if (isChecked)
            {
                RefDialogRem.Items.AddRange(Controller.RemList);
            }
            else
            {
                // Unchecked narrows the remarks to those GetFilteredRemList returns for the slip
                // data at InputRow. InputRow indexes DataList directly, so it must be a valid row.
                RefDialogRem.Items.AddRange(
                    Controller.JournalMasters.GetFilteredRemList(m_BEInputSlip.DataList[Table.TableControl.InputRow])
                    );
            }
            this.RefDialogRem.UpdateListEntities();
        }

        /// <summary>
        /// 部門グループコンポーネントに対し、部門グループ情報を更新します。
        /// </summary>
        public override void UpdateBuGroup()
        {
            //画面左上に表示するが選定現在選択している部門名称
            BEMgr mgr = Controller.MgrList.Find(mgr2 => mgr2.Id == Controller.LogOnUser.MgrId);
            // Text slot 0 of CalculateInfo is built from the manager whose Id matches the
            // logged-on user's MgrId and from the controller's BuGroup. List.Find yields null when
            // no manager matches.
            CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(mgr,
                this.Controller.BuGroup));

            //アカコンポーネントの入力者抽出条件をセット
            m_ConditionEx.BuCondition =
                new BuCondition() { BuId = (m_Bu != null) ? m_Bu.Id : 0 };
            // The bu condition uses BuId 0 when m_Bu is null. The area user list is cleared before
            // copying, so it always mirrors Controller.AreaUserList rather than accumulating.
            m_ConditionEx.ConditionData.AreaUserList.Clear();
            m_ConditionEx.ConditionData.AreaUserList.AddRange(Controller.AreaUserList);

            // The binding entity must be assigned before BindData, so that pushing to the client
            // shows the condition prepared above.
            this.CodeSetService.BindingEntity = m_ConditionEx;
            this.CodeSetService.BindData(DataBindingDirection.ToClient);
        }

        /// <summary>
        /// 保存では、伝票バランスのチェックは行わないようオーバーライド
        /// </summary>
        public override bool PerformSave()
        {
            // Both flags are passed as false, and OnSave's result is returned unchanged.
            return OnSave(false, false);
        }

        /// <summary>
        /// 補助入力テーブルコントロールダイアログ終了時の処理を行います。
        /// </summary>
        protected override void RefDialogHojoClosed(DialogResult dialogResult)
        {
            // The base handler runs before the row and cell are read, and before any focus change.
            base.RefDialogHojoClosed(dialogResult);

            var cellName = Table.TableControl.InputName;
            var row = Table.TableControl.InputRow;
            // The debit/credit side comes from the detail line input style. It decides which
            // side's hojo and sho ids are compared and written below.
            var drCrMode = GetDrCrMode(this.m_TableController.DetailLineCellInputStyle);

            //ダイアログ完了以外は、そのまま終了
            if (dialogResult != DialogResult.OK)
            {
                // Cancel or close returns focus to the cell that opened the dialog.
                this.SetCellFocus(row, cellName);
                return;
            }

            var newHojo = RefDialogHojo.SelectedItem;
            if (newHojo == null)
            {
                // OK with no selected item returns without moving focus.
                return;
            }
            switch (newHojo.HojoType)
            {
                case HojoType.Hojo:
                case HojoType.Cyu:
                    //補助・中分類の場合
                    if ((newHojo.HojoType == HojoType.Cyu) && (newHojo.ShoCount != 0))
                    {
                        // A middle class that still has small classes (ShoCount not 0) is
                        // rejected. The message gets a 1-based row number, so row index 2 is shown
                        // as 3.
                        ShowExclamationMessage(MessageDefine.NotSetCyuContainSho(row + 1));
                        this.SetCellFocus(row, cellName);
                        return;
                    }
                    else if (((cellName == "HojoCode") || (cellName == "CyuCode")) && (newHojo.Id != GetHojoId(row, drCrMode)))
                    {
                        // The row is only rewritten when the dialog was opened from HojoCode or
                        // CyuCode and the id differs from the current one, so picking the same
                        // item leaves the row untouched.
                        SetMasterHojo(row, drCrMode, newHojo, true);
                    }

                    break;
                case HojoType.Sho:
                    //小分類の場合
                    if ((cellName == "ShoCode") && (newHojo.Id != this.GetShoId(row, drCrMode)))
                    {
                        // Small classes are applied only from ShoCode, and only when the id
                        // changes.
                        this.SetMasterSho(row, drCrMode, newHojo, true);
                    }
                    break;
                default:
                    // Any HojoType other than Hojo, Cyu or Sho throws instead of being ignored.
                    throw new TormetoException("想定していない補助タイプが設定されています。");
            }
            // Tax cell enablement is recalculated after every accepted selection, even when
            // nothing was changed.
            this.UpdateTaxCellsEnabled(row);

            //次のフォーカスをあわせる
            string targetCellName = GetNextFocusCellName(row, cellName, true);
            // An empty next-cell name hands navigation to the table's own NextInputCell.
            if (String.IsNullOrEmpty(targetCellName))
            {
                Table.TableControl.NextInputCell(cellName);
                return;
            }
            SetCellFocus(row, targetCellName);
        }

        /// <summary>
        /// 補助入力テーブルコントロールダイアログ終了時の処理を行います。
        /// </summary>
        protected override void RefDialogHojoExClosed(DialogResult dialogResult)
        {
            // The base handler runs first, as in the other close handlers.
            base.RefDialogHojoExClosed(dialogResult);
            var row = Table.TableControl.InputRow;
            var cellName = Table.TableControl.InputName;

            //ダイアログ完了以外は、そのまま終了
            if (dialogResult != DialogResult.OK)
            {
                // InputName here is the same value as cellName read above.
                this.SetCellFocus(row, Table.TableControl.InputName);
                return;
            }

            var dataValue = RefDialogHojoEx.SelectedItem;
            if (dataValue == null)
            {
                return;
            }
            // A SetItemType without a matching case leaves value as an empty string.
            string value = string.Empty;
            switch (RefDialogHojoEx.SetItemType)
            {
                case SetItemType.Adress:
                    // The two address parts are joined by one space, so "A" and "B" give "A B".
                    value = dataValue.Address1 + " " + dataValue.Address2;
                    break;
                case SetItemType.Name:
                    value = dataValue.Name;
                    break;
                case SetItemType.TelephoneNumber:
                    value = dataValue.Tel;
                    break;
                case SetItemType.Fax:
                    value = dataValue.Fax;
                    break;
                case SetItemType.CorporationMyNumber:
                    value = dataValue.CorporateMyNumber;
                    break;
                case SetItemType.RegistrationNumber:
                    value = dataValue.RegistrationNumber;
                    break;
                case SetItemType.TaxSpecialCaseText:
                    // This item type inserts this fixed text, not a field of the selected data.
                    value = "免税事業者等からの仕入れ";
                    break;
                case SetItemType.Memo:
                    // A null Memo leaves value empty.
                    if (dataValue.Memo != null)
                    {
                        value = dataValue.Memo.Summary;
                    }
                    break;
            }
            var remText = string.Empty;
            //摘要コードの場合
            if (Table.TableControl.InputName == "RemCode")
            {
                // From RemCode, the value is appended to the text already in the RemText cell, so
                // "abc" and "123" give "abc123". An empty cell (null) gives just the value.
                var currentText = Table.TableControl.GetCellValue(row, "RemText");
                remText = currentText == null ? value : currentText.ToString() + value;
            }
            //摘要欄の場合
            else if (Table.TableControl.InputName == "RemText")
            {
                // From RemText itself, AdjastRemText combines the value with the current input
                // cell state.
                remText = ClTool.AdjastRemText(this.Table.TableControl.GetInputCellState(), value);
            }
            // SetMasterRem is called for every input cell. From any cell other than RemCode or
            // RemText, remText is still empty at this point.
            this.SetMasterRem(row, remText);

            // Focus moves on only when the dialog was not opened from RemText, so editing the
            // remark text keeps the cursor in that cell.
            if (cellName != "RemText")
            {
                var targetCellName = GetNextFocusCellName(row, cellName, true);
                if (string.IsNullOrEmpty(targetCellName))
                {
                    this.Table.TableControl.NextInputCell(cellName);
                    return;
                }
                this.SetCellFocus(row, targetCellName);
            }
        }

        /// <summary>
        /// 消費税取消可否入力テーブルコントロールダイアログ終了時の処理を行います。
        /// </summary>
        protected override void RefDialogTaxClassClosed(DialogResult dialogResult)
        {
            // The base handler runs first.
            base.RefDialogTaxClassClosed(dialogResult);

            var cellName = Table.TableControl.InputName;
            var row = Table.TableControl.InputRow;

            //ダイアログ完了以外は、そのまま終了
            if (dialogResult != DialogResult.OK)
            {
                // A non-OK result refocuses the originating cell.
                SetCellFocus(row, cellName);
                return;
            }

            var dataValue = RefDialogTax.SelectedItem;
            if (dataValue == null)
            {
                // OK without a selection does nothing further.
                return;
            }

            // The tax class is only rewritten when it differs from the current id on the side
            // named by the cell. From other cells nothing is written, but focus still advances.
            if (cellName == "DrTaxClassCode" && dataValue.Id != m_BEInputSlip.DataList[row].DrTaxClassId)
            {
                SetMasterTaxClass(row, DrCrMode.Dr, dataValue, true);
            }
            else if (cellName == "CrTaxClassCode" && dataValue.Id != m_BEInputSlip.DataList[row].CrTaxClassId)
            {
                SetMasterTaxClass(row, DrCrMode.Cr, dataValue, true);
            }

            // Same next-cell rule as the other handlers, with NextInputCell as the fallback.
            var targetCellName = GetNextFocusCellName(row, cellName, true);
            if (string.IsNullOrEmpty(targetCellName))
            {
                this.Table.TableControl.NextInputCell(cellName);
                return;
            }
            this.SetCellFocus(row, targetCellName);
        }

        /// <summary>
        /// 備考入力テーブルコントロールダイアログ終了時の処理を行います。
        /// </summary>
        protected override void RefDialogRemClosed(DialogResult dialogResult)
        {
            // The base handler runs first.
            base.RefDialogRemClosed(dialogResult);

            var cellName = Table.TableControl.InputName;
            var row = Table.TableControl.InputRow;

            //ダイアログ完了以外は、そのまま終了
            if (dialogResult != DialogResult.OK)
            {
                // A non-OK result refocuses the originating cell.
                SetCellFocus(row, cellName);
                return;
            }

            var newRem = RefDialogRem.SelectedItem;
            if (newRem == null)
            {
                return;
            }

            // Unlike the extended-info dialog, the selected remark entity itself is passed to
            // SetMasterRem.
            this.SetMasterRem(row, newRem);

            // As with the extended-info dialog, focus stays in RemText when the dialog was opened
            // from there.
            if (cellName != "RemText")
            {
                string targetCellName = GetNextFocusCellName(row, cellName, true);
                if (string.IsNullOrEmpty(targetCellName))
                {
                    this.Table.TableControl.NextInputCell(cellName);
                    return;
                }

                this.SetCellFocus(row, targetCellName);
            }
        }

        /// <summary>
        /// インポート照会ダイアログ終了時の処理を行います。
        /// </summary>
        protected override void RefDialogAutoClosed(DialogResult dialogResult)
        {
            // Unlike the other handlers, a non-OK result returns without restoring any cell focus.
            base.RefDialogAutoClosed(dialogResult);

            //ダイアログ完了以外は、そのまま終了
            if (dialogResult != DialogResult.OK)
            {
                return;
            }

            var autoData = RefDialogAuto.SelectedItem;
            // A null selection or an entry with no lines leaves the slip unchanged.
            if ((autoData == null) || ((autoData.DataList.Count == 0)))
            {
                return;
            }

            // targetRow is the slip row being filled. It starts at 0 and advances once per applied
            // line.
            int targetRow = 0;
            decimal money = 0;
            DetailLineKmkType kmkType = DetailLineKmkType.None;
            DetailInputStyle kmkStyle = DetailInputStyle.Normal;

            // The first line is the template: it supplies the bu, voucher, check number and
            // accounts, and every later line is compared against it.
            BEAutoEntry autoEntry = autoData.DataList[0];

            //自動伝票の入力規約チェック
            if (!this.ValidateAutoEntity(autoData.DataList, ref kmkType, ref kmkStyle))
            {
                // ValidateAutoEntity also fills kmkType and kmkStyle by ref. The loop below
                // depends on them, so it must run first.
                return;
            }

            // The finally block clears m_IsAutoEntitySetting even if an exception is thrown inside
            // the loop.
            try
            {
                // The flag stays true while rows are filled and is cleared only in finally.
                this.m_IsAutoEntitySetting = true;

                //部門
                if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    // The bu is set only when bu management is on. If the template's debit and
                    // credit bu ids differ, 0 is passed.
                    CodeSetService.SetSelectedData(
                        autoEntry.DrBuId == autoEntry.CrBuId ? autoEntry.DrBuId : 0, false);
                }
                //0行目の伝票
                SetVoucher(autoEntry.Number1);
                // The voucher and check numbers come from the template's Number1 and Number2 only.
                SetCheckNumber(autoEntry.Number2);

                //借方、貸方科目
                BEKmk drKmk = this.Controller.JournalMasters.GetKmk(autoEntry.DrKmkId);
                // The accounts are resolved once from the template. Any later line with a
                // different debit or credit account ends the copy before these are applied, so
                // every copied line shares them.
                BEKmk crKmk = this.Controller.JournalMasters.GetKmk(autoEntry.CrKmkId);

                // Find serves as a loop. Returning false applies a line and continues, returning
                // true stops at that line, and the found element is discarded. Lines are applied
                // in list order.
                autoData.DataList.Find(delegate(BEAutoEntry entry)
                {
                    // The line numbered 1 skips the comparison. Any other line stops the copy when
                    // an account differs or its LineNumber exceeds 6, so a line numbered 7 ends
                    // it.
                    if (entry.LineNumber != 1)
                    {
                        //二行目以降の科目、補助、中分類、小分類が0行目と異なる場合は開放
                        if ((autoEntry.DrKmkId != entry.DrKmkId) ||
                            (autoEntry.CrKmkId != entry.CrKmkId) ||
                            entry.LineNumber > 6)
                        {
                            return true;
                        }

                        // Which hojo and sho ids must match the template depends on the detail
                        // type and side. For Hojo or Cyu, only the detail side's hojo and sho are
                        // compared. For Sho, the other side's hojo is compared as well. For None,
                        // all four ids are compared.
                        switch (kmkType)
                        {
                            case DetailLineKmkType.Hojo:
                            case DetailLineKmkType.Cyu:
                                if (kmkStyle == DetailInputStyle.Cr)
                                {
                                    if ((autoEntry.CrHojoId != entry.CrHojoId) ||
                                        (autoEntry.CrShoId != entry.CrShoId))
                                    {
                                        return true;
                                    }
                                }
                                if (kmkStyle == DetailInputStyle.Dr)
                                {
                                    if ((autoEntry.DrHojoId != entry.DrHojoId) ||
                                        (autoEntry.DrShoId != entry.DrShoId))
                                    {
                                        return true;
                                    }
                                }
                                break;
                            case DetailLineKmkType.Sho:
                                if (kmkStyle == DetailInputStyle.Cr)
                                {
                                    if ((autoEntry.CrHojoId != entry.CrHojoId) ||
                                        (autoEntry.CrShoId != entry.CrShoId) ||
                                        (autoEntry.DrHojoId != entry.DrHojoId))
                                    {
                                        return true;
                                    }
                                }
                                if (kmkStyle == DetailInputStyle.Dr)
                                {
                                    if ((autoEntry.DrHojoId != entry.DrHojoId) ||
                                        (autoEntry.DrShoId != entry.DrShoId) ||
                                        (autoEntry.CrHojoId != entry.CrHojoId))
                                    {
                                        return true;
                                    }
                                }
                                break;
                            case DetailLineKmkType.None:
                                if ((autoEntry.DrHojoId != entry.DrHojoId) ||
                                    (autoEntry.DrShoId != entry.DrShoId) ||
                                    (autoEntry.CrHojoId != entry.CrHojoId) ||
                                    (autoEntry.CrShoId != entry.CrShoId))
                                {
                                    return true;
                                }
                                break;
                            default:
                                // An unexpected detail type propagates out through the finally
                                // block.
                                throw new TormetoArgumentException("想定していない種類の科目が渡されました。");
                        }
                    }

                    //借方科目
                    if (drKmk != null)
                    {
                        // The debit account is set before its hojo, sho and tax class, so each
                        // later setter sees the account already chosen.
                        this.SetMasterKmk(targetRow, DrCrMode.Dr, drKmk);

                        BEHojo drHojo =
                            this.Controller.JournalMasters.GetHojo(entry.DrHojoId);

                        //補助明細の場合は科目のセットを行わない
                        if (!((kmkType == DetailLineKmkType.Hojo || kmkType == DetailLineKmkType.Cyu) && kmkStyle == DetailInputStyle.Cr))
                        {
                            // The debit hojo is skipped when the detail line is a Hojo or Cyu type
                            // on the credit side.
                            this.SetMasterHojo(targetRow, DrCrMode.Dr, drHojo, false);
                        }

                        BEHojo drSho = null;

                        // The debit small class is looked up only when a debit hojo exists.
                        if (drHojo != null)
                        {
                            drSho = this.Controller.JournalMasters.GetHojo(entry.DrShoId);

                            //明細小分類の場合は科目のセットを行わない
                            if (!(kmkType == DetailLineKmkType.Sho && kmkStyle == DetailInputStyle.Cr))
                            {
                                // The debit small class is skipped when the detail line is Sho on
                                // the credit side.
                                this.SetMasterSho(targetRow, DrCrMode.Dr, drSho, false);
                            }
                        }

                        // The line's own debit tax class id is resolved for the slip date.
                        BETaxClass taxClassDr =
                            ClTool.SwitchTaxClass(
                                entry.DrTaxClassId,
                                this.LabeledDate.IntDate, this.Controller.TaxClassList);

                        // When that resolves to nothing, the debit tax id is taken from the small
                        // class, else the hojo, else the account. For example, with a hojo but no
                        // small class, the hojo's DrTaxClassId is used.
                        if (taxClassDr == null)
                        {
                            //消費税が取得できない場合は補助or科目から取得する
                            var hojoTaxClassId = 0;

                            if (drKmk != null)
                            {
                                if (drHojo != null)
                                {
                                    hojoTaxClassId = drSho != null ? drSho.DrTaxClassId : drHojo.DrTaxClassId;
                                }
                                else
                                {
                                    hojoTaxClassId = drKmk.DrTaxClassId;
                                }
                            }

                            taxClassDr = ClTool.SwitchTaxClass(
                                hojoTaxClassId, this.LabeledDate.IntDate, this.Controller.TaxClassList);
                        }

                        // The result is passed on even if still null.
                        SetMasterTaxClass(targetRow, DrCrMode.Dr, taxClassDr);
                    }

                    //貸方科目
                    if (crKmk != null)
                    {
                        // The credit side mirrors the debit steps, with the Cr and Dr roles of the
                        // detail style swapped.
                        this.SetMasterKmk(targetRow, DrCrMode.Cr, crKmk);

                        BEHojo crHojo =
                            this.Controller.JournalMasters.GetHojo(entry.CrHojoId);

                        //補助明細の場合は科目のセットを行わない
                        if (!((kmkType == DetailLineKmkType.Hojo || kmkType == DetailLineKmkType.Cyu) && kmkStyle == DetailInputStyle.Dr))
                        {
                            // The credit hojo is skipped for Hojo or Cyu detail lines on the debit
                            // side.
                            this.SetMasterHojo(targetRow, DrCrMode.Cr, crHojo, false);
                        }

                        BEHojo crSho = null;
                        // The credit small class is looked up only when a credit hojo exists.
                        if (crHojo != null)
                        {
                            crSho = this.Controller.JournalMasters.GetHojo(entry.CrShoId);

                            //明細小分類の場合は科目のセットを行わない
                            if (!(kmkType == DetailLineKmkType.Sho && kmkStyle == DetailInputStyle.Dr))
                            {
                                // The credit small class is skipped when the detail line is Sho on
                                // the debit side.
                                this.SetMasterSho(targetRow, DrCrMode.Cr, crSho, false);
                            }
                        }

                        BETaxClass taxClassCr =
                            ClTool.SwitchTaxClass(
                                entry.CrTaxClassId,
                                this.LabeledDate.IntDate, this.Controller.TaxClassList);
                        // The same fallback as for the debit side, applied to the credit tax ids:
                        // small class, then hojo, then account.
                        if (taxClassCr == null)
                        {
                            //消費税が取得できない場合は補助or科目から取得する
                            var hojoTaxClassId = 0;

                            if (crKmk != null)
                            {
                                if (crHojo != null)
                                {
                                    hojoTaxClassId = crSho != null ? crSho.CrTaxClassId : crHojo.CrTaxClassId;
                                }
                                else
                                {
                                    hojoTaxClassId = crKmk.CrTaxClassId;
                                }
                            }

                            taxClassCr = ClTool.SwitchTaxClass(
                                hojoTaxClassId, this.LabeledDate.IntDate, this.Controller.TaxClassList);
                        }

                        this.SetMasterTaxClass(targetRow, DrCrMode.Cr, taxClassCr);
                    }

                    //科目チェンジ後に補助や中分類をセットしないといけないため、
                    //科目より下にしか文コンポーネントはリンクができていない。
                    //そのため電子取引の画面項目もセットしなおす
                    this.SetDetailLineCellHojoCyuSho(
                        entry.LineNumber - 1,
                        new BEInputSlipData
                        {
                            DrHojoId = entry.DrHojoId,
                            CrHojoId = entry.CrHojoId,
                            DrShoId = entry.DrShoId,
                            CrShoId = entry.CrShoId
                        });

                    //電帳法消費税を取得する
                    var drRefHojoId =
                        JournalCommonTools.FindReferenceHojoId(
                            this.m_BEInputSlip, targetRow, DrCrMode.Dr, Controller.JournalMasters);

                    // After both sides are filled, a reference hojo is found from the row.
                    // SwitchTaxClassForInvoice re-derives the tax class from the row's current id,
                    // the slip date and that hojo, and the result replaces the tax class set
                    // above.
                    BETaxClass taxClassFromInvoiceDr =
                        JournalCommonTools.SwitchTaxClassForInvoice(
                            this.m_BEInputSlip.DataList[targetRow].DrTaxClassId,
                            this.LabeledDate.IntDate,
                            drRefHojoId,
                            this.Controller.JournalMasters);

                    this.SetMasterTaxClass(targetRow, DrCrMode.Dr, taxClassFromInvoiceDr);

                    //電帳法消費税を取得する
                    var crRefHojoId =
                        JournalCommonTools.FindReferenceHojoId(
                            this.m_BEInputSlip, targetRow, DrCrMode.Cr, Controller.JournalMasters);

                    BETaxClass taxClassFromInvoiceCr =
                        JournalCommonTools.SwitchTaxClassForInvoice(
                            this.m_BEInputSlip.DataList[targetRow].CrTaxClassId,
                            this.LabeledDate.IntDate,
                            crRefHojoId,
                            this.Controller.JournalMasters);

                    // The same invoice-based replacement is applied to the credit side.
                    this.SetMasterTaxClass(targetRow, DrCrMode.Cr, taxClassFromInvoiceCr);

                    //ラベル
                    this.m_BEInputSlip.DataList[targetRow].LabelId = entry.LabelId;
                    // The label id and string are copied from the line, and the icon is refreshed
                    // from the string.
                    this.m_BEInputSlip.DataList[targetRow].LabelString = entry.LabelString;
                    this.UpdateLabelIcon(targetRow, entry.LabelString);

                    //電子取引
                    this.m_BEInputSlip.DataList[targetRow].InTranType = entry.InTranType;
                    this.UpdateInTranIcon(targetRow);
                    // Manual is true whenever the line's InTranType is anything but None.
                    // m_InTranSettings is indexed by the same row.
                    this.m_InTranSettings[targetRow].Manual = !(entry.InTranType == InTranType.None);

                    this.SetMasterRem(targetRow, entry.Summary);

                    // Both sides get the larger of the two amounts, so Dr 1000 and Cr 0 gives 1000
                    // on each side.
                    money = Math.Max(entry.DrMoney, entry.CrMoney);

                    this.SetMoney(targetRow, DrCrMode.Dr, money);
                    this.SetMoney(targetRow, DrCrMode.Cr, money);

                    // Tax is calculated only after the amounts are set, because it uses them.
                    this.CalcTax(targetRow, DrCrMode.Dr);
                    this.CalcTax(targetRow, DrCrMode.Cr);
                    // This refresh covers the whole DataList, and it runs once per applied line.
                    this.UpdateTaxClassAndInTranCell(this.m_BEInputSlip.DataList);
                    //消費税区分が何もない場合は事業者区分を無効化
                    this.UpdateTaxCellsEnabled(targetRow);

                    // Returning false moves Find on to the next line.
                    targetRow++;
                    return false;
                });
                // Slip totals are recalculated once, after all lines are copied.
                this.CalcMoney();
                // If IsEnterInputRow returns true, focus goes to RemText on row 0. Otherwise the
                // error control is selected and focused.
                if (this.IsEnterInputRow())
                {
                    this.SetCellFocus(0, "RemText");
                    return;
                }

                this.m_ErrorControl.Select();
                this.m_ErrorControl.Focus();
            }
            finally
            {
                // Clearing the flag here returns the form to normal input handling on every exit
                // path.
                this.m_IsAutoEntitySetting = false;
            }
        }

        #endregion //メソッド定義
    }
}
