/*
 * Handles the journal entry grid's row dialogs, the cleanup after each reference dialog closes,
 * and copying entries to the clipboard. Every closed handler first reads the active cell name and
 * row from Table. On cancel it puts focus back on that cell. On OK it writes the chosen master
 * records into that row of m_BEReserve.DataList through the SetMaster helpers, usually only when
 * the id differs, and then moves focus. The label and internal-transaction dialogs commit pending
 * input with Controller.EnterInput while the state is Update, then edit the row and call
 * Controller.BeginChanged. m_InTranSettings is indexed by the same row numbers as DataList, which
 * UpdateLocalEntity fills from a clone of the reserve entity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.AccountExBase;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A1D0
{
    public partial class InputForm : EntityInputForm
    {
        /// <summary>
        /// フセンダイアログを呼びだします。
        /// </summary>
        private void ShowLabelDialog(int row)
        {
            // フセンのマスタを検索
            var beLabel = this.Controller.LabelList.Find(label => label.Id == this.m_BEReserve.DataList[row].LabelId);
            // If the row's LabelId matches no entry in LabelList, the configured initial label is
            // looked up instead. beLabel is still null when neither id is in the list.
            if (beLabel == null)
            {
                // 検索結果がない場合は、初期設定のフセンを検索
                var initLabelId = this.m_RefAndInputSetting.InitLabel;
                beLabel = this.Controller.LabelList.Find(label => label.Id == initLabelId);
            }

            // The dialog is disposed on leaving this block, so every value read back from it must
            // be read inside the block.
            using (var dialog = new AccLabelDialog())
            {
                // The dialog gets the controller's full label list, the row's current label text
                // and the label resolved above as its starting selection.
                dialog.LabelList.AddRange(this.Controller.LabelList);
                dialog.LabelText = this.m_BEReserve.DataList[row].LabelString;
                dialog.SelectedLabel = beLabel;
                // Delete is offered only when a label was resolved, as judged by
                // BELabel.IsNullOrEmpty.
                dialog.DeleteEnabled = (BELabel.IsNullOrEmpty(beLabel) == false);

                // ダイアログを表示する
                dialog.ShowDialog(this);

                // isBeginEntry starts true and is passed by ref. EnterInput sets it to false when
                // the pending input cannot be committed.
                var isBeginEntry = true;
                switch (dialog.LabelDialogResult)
                {
                    case LabelDialogResult.Update:
                        // In Update state, pending input is committed before the row changes. If
                        // that fails, the method returns with the row untouched, so the label
                        // choice is dropped and BeginChanged is not called.
                        if (this.StateLabel.State == LabelStateType.Update)
                        {
                            this.Controller.EnterInput(ref isBeginEntry);
                            if (isBeginEntry == false)
                            {
                                // 正常更新できなかった場合はチェンジイベントを抜ける
                                return;
                            }
                        }

                        // The selected label's id and the dialog text overwrite the row's label
                        // fields.
                        this.m_BEReserve.DataList[row].LabelId = dialog.SelectedLabel.Id;
                        this.m_BEReserve.DataList[row].LabelString = dialog.LabelText;
                        // The icon is refreshed after the fields are written so it shows the new
                        // LabelId. BeginChanged then marks the form as changed.
                        this.UpdateLabelIcon(row);

                        // 更新状態開始
                        this.Controller.BeginChanged();
                        break;
                    // Cancel (spelled Cansel in the enum) leaves the row as it is and does not
                    // mark the form as changed.
                    case LabelDialogResult.Cansel:
                        // 編集破棄は何もしない
                        break;
                    case LabelDialogResult.Delete:
                        // Delete uses the same commit guard as Update before it clears the row's
                        // label.
                        if (this.StateLabel.State == LabelStateType.Update)
                        {
                            this.Controller.EnterInput(ref isBeginEntry);
                            if (isBeginEntry == false)
                            {
                                // 正常更新できなかった場合はチェンジイベントを抜ける
                                return;
                            }
                        }
                        
                        // A cleared label is stored as id 0 with empty text, the same form an
                        // unlabelled row has.
                        this.m_BEReserve.DataList[row].LabelId = 0;
                        this.m_BEReserve.DataList[row].LabelString = string.Empty;
                        this.UpdateLabelIcon(row);

                        // 更新状態開始
                        this.Controller.BeginChanged();
                        break;
                }
            }
        }

        /// <summary>
        /// 内部取引設定ダイアログを呼びだします。
        /// </summary>
        /// <param name="row">行番号</param>
        private void ShowInTranDialog(int row)
        {
            // The dialog starts from the controller's internal-transaction names, the row's
            // current InTranType and the company's BuManageMode.
            using (var dialog = new AccInTranSettingsDialog(this.Controller.InTranNameList, this.m_BEReserve.DataList[row].InTranType, this.Controller.Comp.BuManageMode))
            {
                // Shows the dialog's check box.
                dialog.VisibleCheckBox = true;

                // Any result other than OK, such as cancel or the close box, leaves every row
                // unchanged and skips BeginChanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    // 取り消し、×で閉じられた場合は何もしない
                    return;
                }

                // A pending entry is committed first while the state is Update. If the commit
                // fails, the dialog's choice is discarded.
                if (this.StateLabel.State == LabelStateType.Update)
                {
                    var isBeginEntry = true;
                    this.Controller.EnterInput(ref isBeginEntry);
                    if (isBeginEntry == false)
                    {
                        // 正常更新できなかった場合はチェンジイベントを抜ける
                        return;
                    }
                }
                
                // ReflectAll applies the type to every row that already holds data, plus the
                // clicked row. For example, with row 1 clicked, row 0 holding DrKmkId 5 and rows 1
                // and 2 blank, rows 0 and 1 are set and row 2 is not.
                if (dialog.ReflectAll)
                {
                    for (int i = 0; i < this.m_BEReserve.DataList.Count; i++)
                    {
                        var entry = this.m_BEReserve.DataList[i];
                        // A row counts as holding data when any account, sub, small-item id or
                        // either amount is nonzero. The row == i term lets the clicked row be set
                        // even when it is blank.
                        if (entry.DrKmkId    != 0    ||
                            entry.CrKmkId    != 0    ||
                            entry.DrHojoId   != 0    ||
                            entry.CrHojoId   != 0    ||
                            entry.DrShoId    != 0    ||
                            entry.CrShoId    != 0    ||
                            entry.DrMoney    != 0    ||
                            entry.CrMoney    != 0    ||
                            row              == i
                           )
                        {
                            entry.InTranType = dialog.SelectedInTranType;
                            this.UpdateInTranIcon(i);
                            // The Manual flag is set for each row given the chosen type.
                            // m_InTranSettings must have an entry for every index that DataList
                            // has.
                            this.m_InTranSettings[i].Manual = true;
                        }
                    }
                }
                else
                {
                    // Without ReflectAll, only the clicked row gets the type, its icon and the
                    // Manual flag.
                    this.m_BEReserve.DataList[row].InTranType = dialog.SelectedInTranType;
                    this.UpdateInTranIcon(row);
                    this.m_InTranSettings[row].Manual = true;
                }

                // 更新状態開始
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 借方貸方定義の取得
        /// </summary>
        private IDrCrDefine GetDrCrDefine(DrCrMode drCr)
        {
            // Dr maps to m_DrDefine and Cr to m_CrDefine. Any other value, such as the
            // DrCrMode.None that GetDrCrMode returns for other cells, throws
            // TormetoArgumentException.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return this.m_DrDefine;
                case DrCrMode.Cr:
                    return this.m_CrDefine;
                default:
                    // ここには来ない
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 補助選択ダイアログ終了時の処理。
        /// </summary>
        /// <param name="dialogResult">ダイアログの結果値。</param>
        private void RefDialogEntityExClosed(DialogResult dialogResult)
        {
            // The cell name and row of the cell that opened the dialog are read before anything
            // moves focus. All later writes and the focus target depend on them.
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            // On cancel, focus goes back to the cell that opened the dialog and nothing is
            // written.
            if (dialogResult != DialogResult.OK)
            {
                // キャンセルされた時は、入力参照のあったセルにフォーカスを戻す
                this.SetCellFocus(row, cellName);
                return;
            }

            BERefEntityEx selected = this.m_RefDialogEx.SelectedItem;

            // An OK with no selection returns without writing anything or moving focus.
            if (selected == null)
            {
                return;
            }

            BEKmk kmk = null;
            BEHojoSimple hojo = null;
            BEHojoSimple cyu = null;

            Masters master = this.Controller.JournalMasters;
            // Resolves the account, sub item and lower item from the selected record's type. For
            // Kmk only kmk is set. For Hojo or Cyu the record goes into hojo and its KmkId gives
            // kmk. For Sho the record goes into cyu, its KmkId gives kmk and its CyuId gives hojo.
            // Any other type throws TormetoException.
            switch (selected.EntityType)
            {
                case EntityType.Kmk: // 科目
                    kmk = master.GetKmk(selected.Id, false);
                    break;
                case EntityType.Hojo: // 補助
                case EntityType.Cyu: // 中科目
                    hojo = master.GetHojoSimple(selected.Id);
                    kmk = master.GetKmk(hojo.KmkId, false);
                    break;
                case EntityType.Sho: // 小科目
                    cyu = master.GetHojoSimple(selected.Id);
                    kmk = master.GetKmk(cyu.KmkId, false);
                    hojo = master.GetHojoSimple(cyu.CyuId);
                    break;
                default:
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }

            // The side comes from the cell name. The current account and sub ids are read before
            // any write, so the tests below compare against the row's previous values.
            DrCrMode drCrMode = GetDrCrMode(cellName);

            int curKmkId = GetKmkId(row, drCrMode);
            int curHojoId = GetHojoId(row, drCrMode);

            // マスタ選択部を処理
            if (kmk == null || kmk.Id != curKmkId)
            {
                // The account is written when it differs from the row's current one, and also when
                // kmk is null, in which case null is passed on.
                this.SetMasterKmk(row, drCrMode, kmk, true);
            }

            // 科目が複数補助を持つか、科目が変更されていない場合にのみ補助選択
            if (kmk != null && hojo != null)
            {
                // The sub item is written only when the account has more than one sub or middle
                // item, or when the account did not change, and then only if it differs from the
                // previous sub id. For example, if the previous account was 10 and the chosen sub
                // belongs to account 20, which has one sub and no middle items, this step is
                // skipped.
                if (kmk.HojoCount > 1 || kmk.CyuCount > 1 || kmk.Id == curKmkId)
                {
                    if (hojo.Id != curHojoId)
                    {
                        this.SetMasterHojo(row, drCrMode, hojo, true);
                    }
                }

                // 中科目がある場合は小科目も更新
                if (hojo.HojoType == HojoType.Cyu && cyu != null)
                {
                    // The lower item is written only under a middle-type item, and only when that
                    // item has more than one small item or is the item already in the row. Its id
                    // is compared with the row's current small-item id.
                    if (hojo.ShoCount > 1 || hojo.Id == curHojoId)
                    {
                        if (cyu.Id != GetShoId(row, drCrMode))
                        {
                            this.SetMasterSho(row, drCrMode, cyu);
                        }
                    }
                }
            }

            // 仕訳確認
            BEKmk drKmk = master.GetKmk(this.m_BEReserve.DataList[row].DrKmkId, false);
            // Both accounts are read back from the row after the writes, so the check sees the new
            // pairing.
            BEKmk crKmk = master.GetKmk(this.m_BEReserve.DataList[row].CrKmkId, false);
            // The journal check runs only for account-code cells or when the account changed. A
            // failed CheckInputJournal shows an information message but does not undo the input.
            if (cellName == "DrKmkCode" || cellName == "CrKmkCode" || (kmk != null && kmk.Id != curKmkId))
            {
                if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                {
                    TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", this.Controller.ProgramName);
                }
            }

            // Cell enabled states are recalculated after the master writes, so they follow the new
            // account and sub item.
            this.ControlCellsEnabled(row);

            // 部門入力処理
            string nextCellName = this.GetNextFocusCellNameForRefDialogEx(row, drCrMode);
            // When focus would move into a department cell, a default department is filled in so
            // that cell can be skipped.
            if (nextCellName == "DrBuCode" || nextCellName == "CrBuCode")
            {
                BEBu bu = null;
                // With IsMatchBuCopy set, the department is copied from the opposite side of the
                // same row. If that side has none, the lookup falls back to the initial department
                // for this side's account.
                if (this.m_RefAndInputSetting.IsMatchBuCopy)
                {
                    bu = this.Controller.JournalMasters.GetBu(this.GetBuId(row, drCrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }
                if (bu == null)
                {
                    bu = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(this.GetKmkId(row, drCrMode)), true);
                }
                if (bu != null)
                {
                    // A default is written only when this side has no department yet (id 0). An
                    // existing department is kept, but focus still skips past the cell.
                    if (this.GetBuId(row, drCrMode) == 0)
                    {
                        this.SetMasterBu(row, drCrMode, bu, false, true);
                    }

                    // On the debit side, focus goes to the next cell after DrBuCode. On the credit
                    // side it goes straight to CrMoney. If no department resolved, focus stays on
                    // the department cell.
                    if (drCrMode == DrCrMode.Dr)
                    {
                        nextCellName = this.GetNextFocusCellName(row, "DrBuCode", true);
                    }
                    else
                    {
                        nextCellName = "CrMoney";
                    }
                }
            }

            // An empty name means no specific target, so Table.NextInputCell advances from the
            // cell that opened the dialog.
            if (!string.IsNullOrEmpty(nextCellName))
            {
                this.SetCellFocus(row, nextCellName);
            }
            else
            {
                this.Table.NextInputCell(cellName);
            }
        }

        /// <summary>
        /// 科目選択ダイアログ終了時の処理。
        /// </summary>
        /// <param name="dialogResult">ダイアログの結果値。</param>
        private void RefDialogKmkClosed(DialogResult dialogResult)
        {
            // Like the other closed handlers, this captures the opening cell first and returns
            // focus there on cancel.
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                // キャンセルされた時は、入力参照のあったセルにフォーカスを戻す
                this.SetCellFocus(row, cellName);
                return;
            }

            BEKmk selected = this.m_RefDialogKmk.SelectedItem;
            if (selected == null)
            {
                return;
            }

            // 科目コード参照で現在の科目コードと異なる場合のみ再読み込み
            if (string.Equals(cellName, "DrKmkCode") && selected.Id != this.m_BEReserve.DataList[row].DrKmkId)
            {
                // The account is written only from an account-code cell and only when the id
                // differs, so choosing the current account again changes nothing. Any other cell
                // writes nothing but still runs the check and the focus move.
                this.SetMasterKmk(row, DrCrMode.Dr, selected, true);
            }
            else if (string.Equals(cellName, "CrKmkCode") && selected.Id != this.m_BEReserve.DataList[row].CrKmkId)
            {
                this.SetMasterKmk(row, DrCrMode.Cr, selected, true);
            }

            // Unlike the entity dialog, this handler runs the debit/credit check on every OK.
            BEKmk drKmk = this.Controller.JournalMasters.GetKmk(this.m_BEReserve.DataList[row].DrKmkId, false);
            BEKmk crKmk = this.Controller.JournalMasters.GetKmk(this.m_BEReserve.DataList[row].CrKmkId, false);
            if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
            {
                TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", this.Controller.ProgramName);
            }
            
            // When there is no specific next cell, enabled states are refreshed and the table
            // advances. When a target exists, focus moves there without the refresh.
            var nextCellName = this.GetNextFocusCellName(row, cellName, true);

            if (string.IsNullOrEmpty(nextCellName))
            {
                this.ControlCellsEnabled(row);
                this.Table.NextInputCell(cellName);
            }
            else
            {
                this.SetCellFocus(row, nextCellName);
            }
        }

        /// <summary>
        /// 補助選択ダイアログ終了時の処理。
        /// </summary>
        /// <param name="dialogResult">ダイアログの結果値。</param>
        private void RefDialogHojoClosed(DialogResult dialogResult)
        {
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                // キャンセルされた時は、入力参照のあったセルにフォーカスを戻す
                this.SetCellFocus(row, cellName);
                return;
            }

            BEHojoSimple selected = this.m_RefDialogHojo.SelectedItem;

            if (selected == null)
            {
                return;
            }

            // 補助コード参照で現在の補助コードと異なる場合のみ再読み込み
            if (string.Equals(cellName, "DrHojoCode") && selected.Id != this.m_BEReserve.DataList[row].DrHojoId)
            {
                // The sub item is written only from a sub-code cell whose id differs from the
                // row's current sub on that side.
                this.SetMasterHojo(row, DrCrMode.Dr, selected, true);
            }
            else if (string.Equals(cellName, "CrHojoCode") && selected.Id != this.m_BEReserve.DataList[row].CrHojoId)
            {
                this.SetMasterHojo(row, DrCrMode.Cr, selected, true);
            }

            // The focus rule matches the account handler: empty means refresh enabled states and
            // advance, otherwise jump to the named cell.
            string nextCellName = this.GetNextFocusCellName(row, cellName, true);

            if (string.IsNullOrEmpty(nextCellName))
            {
                this.ControlCellsEnabled(row);
                this.Table.NextInputCell(cellName);
            }
            else
            {
                this.SetCellFocus(row, nextCellName);
            }
        }

        /// <summary>
        /// 税区分選択ダイアログ終了時の処理。
        /// </summary>
        /// <param name="dialogResult">ダイアログの結果値。</param>
        private void RefDialogTaxClassClosed(DialogResult dialogResult)
        {
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                // キャンセルされた時は、入力参照のあったセルにフォーカスを戻す
                this.SetCellFocus(row, cellName);
                return;
            }

            BETaxClass selected = this.m_RefDialogTax.SelectedItem;

            if (selected == null)
            {
                return;
            }

            // 税区分コード参照で現在の税区分コードと異なる場合のみ再読み込み
            if (string.Equals(cellName, "DrTaxClassCode") && selected.Id != this.m_BEReserve.DataList[row].DrTaxClassId)
            {
                // The tax class is written only when the chosen id differs from the row's current
                // class on the side matching the cell.
                this.SetMasterTaxClass(row, DrCrMode.Dr, selected);
            }
            else if (string.Equals(cellName, "CrTaxClassCode") && selected.Id != this.m_BEReserve.DataList[row].CrTaxClassId)
            {
                this.SetMasterTaxClass(row, DrCrMode.Cr, selected);
            }

            string nextCellName = this.GetNextFocusCellName(row, cellName, true);
            // The side is taken from the opening cell, not from nextCellName, so the department
            // default below uses the side that was edited.
            DrCrMode drCrMode = GetDrCrMode(cellName);

            // 部門入力処理
            if (nextCellName == "DrBuCode" || nextCellName == "CrBuCode")
            {
                BEBu bu = null;
                if (this.m_RefAndInputSetting.IsMatchBuCopy)
                {
                    // The department default follows the same rules as in the entity dialog
                    // handler: copy from the other side when IsMatchBuCopy is set, otherwise use
                    // the account's initial department, write it only into an empty slot, and skip
                    // focus past the department cell.
                    bu = this.Controller.JournalMasters.GetBu(this.GetBuId(row, drCrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }
                if (bu == null)
                {
                    bu = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(this.GetKmkId(row, drCrMode)), true);
                }
                if (bu != null)
                {
                    if (this.GetBuId(row, drCrMode) == 0)
                    {
                        this.SetMasterBu(row, drCrMode, bu, false, true);
                    }

                    if (drCrMode == DrCrMode.Dr)
                    {
                        nextCellName = this.GetNextFocusCellName(row, "DrBuCode", true);
                    }
                    else
                    {
                        nextCellName = "CrMoney";
                    }
                }
            }

            // An empty next-cell name refreshes enabled states and advances from the opening cell.
            // Otherwise focus jumps to the named cell.
            if (string.IsNullOrEmpty(nextCellName))
            {
                this.ControlCellsEnabled(row);
                this.Table.NextInputCell(cellName);
            }
            else
            {
                this.SetCellFocus(row, nextCellName);
            }
        }

        /// <summary>
        /// 部門選択ダイアログ終了時の処理。
        /// </summary>
        /// <param name="dialogResult">ダイアログの結果値。</param>
        private void RefDialogBuClosed(DialogResult dialogResult)
        {
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                // キャンセルされた時は、入力参照のあったセルにフォーカスを戻す
                this.SetCellFocus(row, cellName);
                return;
            }

            // The dialog returns a wrapper object, and the department itself sits in its Target.
            BEBuEx selectedEx = this.m_RefDialogBu.SelectedItem;

            if (selectedEx == null)
            {
                return;
            }

            // If Target is not a BEBu, the cast gives null and the handler returns without writing
            // or moving focus.
            var selected = selectedEx.Target as BEBu;

            if (selected == null)
            {
                return;
            }

            // 部門参照で現在の部門と異なる場合のみ再読み込み
            if (string.Equals(cellName, "DrBuCode") && selected.Id != this.m_BEReserve.DataList[row].DrBuId)
            {
                // Unlike the defaulting path, the department here is written with true as its
                // fourth argument.
                this.SetMasterBu(row, DrCrMode.Dr, selected, true, true);
            }
            else if (string.Equals(cellName, "CrBuCode") && selected.Id != this.m_BEReserve.DataList[row].CrBuId)
            {
                this.SetMasterBu(row, DrCrMode.Cr, selected, true, true);
            }

            var nextCellName = this.GetNextFocusCellName(row, cellName, true);

            if (string.IsNullOrEmpty(nextCellName))
            {
                this.ControlCellsEnabled(row);
                this.Table.NextInputCell(cellName);
            }
            else
            {
                this.SetCellFocus(row, nextCellName);
            }
        }

        /// <summary>
        /// 摘要選択ダイアログ終了時の処理。
        /// </summary>
        /// <param name="dialogResult">ダイアログの結果値。</param>
        private void RefDialogRemClosed(DialogResult dialogResult)
        {
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                // キャンセルされた時は、入力参照のあったセルにフォーカスを戻す
                this.SetCellFocus(row, cellName);
                return;
            }

            BERem selected = this.m_RefDialogRem.SelectedItem;

            // With no selection nothing happens. Otherwise the remark is always written, even when
            // it matches the current one, unlike the handlers above.
            if (selected == null)
            {
                return;
            }

            // 摘要コード参照時は選択値ごとに再読込する
            this.SetMasterRem(row, selected);

            // 摘要コード、もしくは摘要文セルのデータ取得の場合は次のセルに進む
            if (!string.Equals(cellName, "RemText"))
            {
                // Focus advances only when the dialog was opened from a cell other than RemText.
                // From RemText, focus stays where it is.
                var nextCellName = this.GetNextFocusCellName(row, cellName, true);

                if (string.IsNullOrEmpty(nextCellName))
                {
                    this.ControlCellsEnabled(row);
                    this.Table.NextInputCell(cellName);
                }
                else
                {
                    this.SetCellFocus(row, nextCellName);
                }
            }
        }

        /// <summary>
        /// 自動取引選択ダイアログ終了時の処理。
        /// </summary>
        /// <param name="dialogResult">ダイアログの結果値。</param>
        private void RefDialogAutoClosed(DialogResult dialogResult)
        {
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                // キャンセルされた時は、入力参照のあったセルにフォーカスを戻す
                this.SetCellFocus(row, cellName);
                return;
            }

            BEAuto selected = this.m_RefDialogAuto.SelectedItem;

            if (selected == null)
            {
                return;
            }


            // targetRow starts at the clicked row and goes up by one for each auto entry, so the
            // entries fill consecutive rows.
            int targetRow = row;
            // List.Find is used as a loop and its return value is ignored. The predicate returns
            // false to keep going and true to stop once IsEnableAutoRef rejects the current row.
            // For example, with the click on row 5 and three entries, rows 5, 6 and 7 are filled.
            // If row 7 is rejected, only rows 5 and 6 are filled.
            selected.DataList.Find(entry =>
            {
                if (!IsEnableAutoRef(targetRow))
                {
                    return true;
                }

                // 内部取引の手動設定フラグを立てる
                this.m_InTranSettings[targetRow].Manual = true;

                // 借方科目設定
                BEKmk drKmk = this.Controller.JournalMasters.GetKmk(entry.DrKmkId, false);
                // Both accounts are written before any sub, department or tax. A null account, for
                // an id that does not resolve, is passed on.
                this.SetMasterKmk(targetRow, DrCrMode.Dr, drKmk, false);

                // 貸方科目設定
                BEKmk crKmk = this.Controller.JournalMasters.GetKmk(entry.CrKmkId, false);
                this.SetMasterKmk(targetRow, DrCrMode.Cr, crKmk, false);

                BEHojoSimple drHojo;
                BETaxClass drTax;
                // Sub item, small item, department and tax class for the debit side are set only
                // when the debit account resolved.
                if (drKmk != null)
                {
                    drHojo = this.Controller.JournalMasters.GetHojoSimple(entry.DrHojoId);
                    this.SetMasterHojo(targetRow, DrCrMode.Dr, drHojo, true);
                    // A small item is looked up only when the sub item has at least one small
                    // item. Its id comes from DrShoId.
                    if (drHojo != null && drHojo.ShoCount > 0)
                    {
                        BEHojoSimple drSho = this.Controller.JournalMasters.GetHojoSimple(entry.DrShoId);
                        this.SetMasterSho(targetRow, DrCrMode.Dr, drSho);
                    }

                    // The department is copied only when the auto entry's MgrId equals the
                    // controller's MgrId. Otherwise the row's department is left as it is.
                    if (selected.MgrId == this.Controller.MgrId)
                    {
                        // 借方部門設定
                        var drBu = this.Controller.JournalMasters.GetBu(entry.DrBuId, false);
                        this.SetMasterBu(targetRow, DrCrMode.Dr, drBu, false, this.GetBuEnabled(drKmk));
                    }
                    
                    drTax = this.Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId);
                    // When the entry's tax class does not resolve, the sub item's debit tax class
                    // is used, or the account's debit tax class when there is no sub item.
                    if (drTax == null && drKmk != null)
                    {
                        // 自動判定の場合は科目か補助の税区分を取得する
                        if (drHojo != null)
                        {
                            drTax = this.Controller.JournalMasters.GetTaxClass(drHojo.DrTaxClassId);
                        }
                        else
                        {
                            drTax = this.Controller.JournalMasters.GetTaxClass(drKmk.DrTaxClassId);
                        }
                    }
                    this.SetMasterTaxClass(targetRow, DrCrMode.Dr, drTax);
                }
                // The tax calculation mode is applied even when the account did not resolve, but
                // it is skipped when the mode is NonDecision.
                if (entry.DrTaxCalcMode != TaxCalcMode.NonDecision)
                {
                    this.ChangeTaxCalcMode(targetRow, DrCrMode.Dr, entry.DrTaxCalcMode, true);
                }

                BEHojoSimple crHojo;
                BETaxClass crTax;
                // The credit side follows the same steps, using the credit ids and the
                // CrTaxClassId of the sub item or account.
                if (crKmk != null)
                {
                    crHojo = this.Controller.JournalMasters.GetHojoSimple(entry.CrHojoId);
                    this.SetMasterHojo(targetRow, DrCrMode.Cr, crHojo, true);
                    if (crHojo != null && crHojo.ShoCount > 0)
                    {
                        BEHojoSimple crSho = this.Controller.JournalMasters.GetHojoSimple(entry.CrShoId);
                        this.SetMasterSho(targetRow, DrCrMode.Cr, crSho);
                    }

                    if (selected.MgrId == this.Controller.MgrId)
                    {
                        // 貸方部門設定
                        var crBu = this.Controller.JournalMasters.GetBu(entry.CrBuId, false);
                        this.SetMasterBu(targetRow, DrCrMode.Cr, crBu, false, this.GetBuEnabled(crKmk));
                    }

                    crTax = this.Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId);
                    if (crTax == null && crKmk != null)
                    {
                        // 自動判定の場合は科目か補助の税区分を取得する
                        if (crHojo != null)
                        {
                            crTax = this.Controller.JournalMasters.GetTaxClass(crHojo.CrTaxClassId);
                        }
                        else
                        {
                            crTax = this.Controller.JournalMasters.GetTaxClass(crKmk.CrTaxClassId);
                        }
                    }
                    this.SetMasterTaxClass(targetRow, DrCrMode.Cr, crTax);
                }
                if (entry.CrTaxCalcMode != TaxCalcMode.NonDecision)
                {
                    this.ChangeTaxCalcMode(targetRow, DrCrMode.Cr, entry.CrTaxCalcMode, true);
                }

                // フセンと内部取引は常に更新する。
                this.m_BEReserve.DataList[targetRow].LabelId = entry.LabelId;
                // The label and internal-transaction fields are overwritten from the entry every
                // time, including with 0 and empty values.
                this.m_BEReserve.DataList[targetRow].LabelString = entry.LabelString;
                this.UpdateLabelIcon(targetRow);

                this.m_BEReserve.DataList[targetRow].InTranType = entry.InTranType;
                this.UpdateInTranIcon(targetRow);
                // This replaces the Manual flag set at the start of the row. It ends up true only
                // when the entry's InTranType is not None.
                this.m_InTranSettings[targetRow].Manual = entry.InTranType == InTranType.None ? false : true;

                // Remark, both numbers and both amounts are copied last, after the masters are in
                // place.
                this.SetMasterRem(targetRow, entry.Summary);

                this.SetNumber1(targetRow, entry.Number1);

                this.SetNumber2(targetRow, entry.Number2);

                this.SetMoney(targetRow, DrCrMode.Dr, entry.DrMoney);

                this.SetMoney(targetRow, DrCrMode.Cr, entry.CrMoney);

                // Advances to the next row before returning false so the next entry lands below
                // this one.
                targetRow++;
                return false;
            });

            // Totals are recalculated once after all rows. Enabled states are refreshed only for
            // the first filled row, and focus goes to that row's DrMoney unless it is already
            // there.
            this.CalcMoney();
            this.ControlCellsEnabled(row);

            if (!string.Equals(cellName, "DrMoney"))
            {
                this.SetCellFocus(row, "DrMoney");
            }
            this.RefreshCalcInfo();
        }

        /// <summary>
        /// セル名から借方貸方区分を取得する
        /// </summary>
        /// <param name="cellName"></param>
        /// <returns></returns>
        private DrCrMode GetDrCrMode(string cellName)
        {
            // Only exact cell names match. Debit code cells give Dr, credit code cells give Cr,
            // and every other cell, such as RemText or DrMoney, gives None.
            if (cellName == "DrKmkCode" ||
                cellName == "DrHojoCode" ||
                cellName == "DrCyuCode" ||
                cellName == "DrShoCode" ||
                cellName == "DrBuCode" ||
                cellName == "DrTaxClassCode")
            {
                return DrCrMode.Dr;
            }

            if (cellName == "CrKmkCode" ||
                cellName == "CrHojoCode" ||
                cellName == "CrCyuCode" ||
                cellName == "CrShoCode" ||
                cellName == "CrBuCode" ||
                cellName == "CrTaxClassCode")
            {
                return DrCrMode.Cr;
            }

            return DrCrMode.None;
        }

        /// <summary>
        /// 予定仕訳情報クローンを展開する
        /// </summary>
        /// <param name="beReserve">予定仕訳情報クローンを指定します。</param>
        public void UpdateLocalEntity(BEReserve beReserve)
        {
            // All later edits go to the object returned by Clone, not to the passed beReserve.
            this.m_BEReserve = beReserve.Clone();

            // トランザクションに突っ込むのに必要な行数を入れる.
            var listCount = 999 - this.m_BEReserve.DataList.Count;
            // Blank entries are added until DataList holds 999 items. For example, 3 entries get
            // 996 added. A list with 999 or more entries gets none, because the count is then zero
            // or negative.
            for (var i = 0; i < listCount; i++)
            {
                this.m_BEReserve.DataList.Add(new BEReserveEntry());
            }

            // 親キーをセット
            this.m_BEReserve.SetEntryLineNumber();

            // 画面に読み込んだデータを反映
            this.InitializeFormItemValues(this.m_BEReserve);
        }

        /// <summary>
        /// Header names for the clipboard in column order. There are 34 columns, 14 for each side
        /// plus 6 shared, and the order must match the fields SetClipboardReserveList writes for
        /// each entry.
        /// </summary>
        private List<string> GetClipboardHeaderItemNameList()
        {
            return new List<string>
            {
                "借方金額",
                "借方消費税額",
                "借方自動計算消費税額",
                "借方主科目コード",
                "借方主科目名",
                "借方補助・中科目コード",
                "借方補助・中科目名",
                "借方小科目コード",
                "借方小科目名",
                "借方税区分コード",
                "借方税区分名",
                TextFileHeaderName.DrBuCode,
                TextFileHeaderName.DrBuName,
                "借方税計算モード",
                "貸方金額",
                "貸方消費税額",
                "貸方自動計算消費税額",
                "貸方主科目コード",
                "貸方主科目名",
                "貸方補助・中科目コード",
                "貸方補助・中科目名",
                "貸方小科目コード",
                "貸方小科目名",
                "貸方税区分コード",
                "貸方税区分名",
                TextFileHeaderName.CrBuCode,
                TextFileHeaderName.CrBuName,
                "貸方税計算モード",
                "摘要文",
                "数字１",
                "数字２",
                "フセン",
                "フセン注意書き",
                "内部取引区分",
            };
        }

        private void SetClipboardReserveList(List<BEReserveEntry> beInputSlipDataList)
        {
            // A null list copies nothing and leaves the clipboard as it was.
            if (beInputSlipDataList == null)
            {
                return;
            }

            var clipboardText = new StringBuilder();
            DataObject data = new DataObject();
            var itemNameList = this.GetClipboardHeaderItemNameList();
            // Headers are joined with tabs, with a newline after the last one. Because IndexOf
            // finds the first match, this works only while every header name is distinct.
            itemNameList.ForEach(item
                => {
                    if (itemNameList.IndexOf(item) < (itemNameList.Count - 1))
                    {
                        clipboardText.Append(item + "\t");
                    }
                    else
                    {
                        clipboardText.Append(item + Environment.NewLine);
                    }
                });

            beInputSlipDataList.ForEach(
                beReserveEntry =>
                {
                    var drKmkCode = string.Empty;
                    var drKmkName = string.Empty;
                    // Each id is resolved to a code and name only when it is nonzero. A zero or
                    // unresolved id produces empty code and name fields, but the columns are still
                    // written.
                    if (beReserveEntry.DrKmkId != 0)
                    {
                        var beDrKmk = this.Controller.JournalMasters.GetKmk(beReserveEntry.DrKmkId, true);
                        if (beDrKmk != null)
                        {
                            drKmkCode = beDrKmk.Code;
                            drKmkName = beDrKmk.Name;
                        }
                    }

                    var crKmkCode = string.Empty;
                    var crKmkName = string.Empty;
                    if (beReserveEntry.CrKmkId != 0)
                    {
                        var beCrKmk = this.Controller.JournalMasters.GetKmk(beReserveEntry.CrKmkId, true);
                        if (beCrKmk != null)
                        {
                            crKmkCode = beCrKmk.Code;
                            crKmkName = beCrKmk.Name;
                        }
                    }

                    var drHojoCode = string.Empty;
                    var drHojoName = string.Empty;
                    if (beReserveEntry.DrHojoId != 0)
                    {
                        var beDrHojo = this.Controller.JournalMasters.GetHojoSimple(beReserveEntry.DrHojoId);
                        if (beDrHojo != null)
                        {
                            drHojoCode = beDrHojo.Code;
                            drHojoName = beDrHojo.Name;
                        }
                    }

                    var crHojoCode = string.Empty;
                    var crHojoName = string.Empty;
                    if (beReserveEntry.CrHojoId != 0)
                    {
                        var beCrHojo = this.Controller.JournalMasters.GetHojoSimple(beReserveEntry.CrHojoId);
                        if (beCrHojo != null)
                        {
                            crHojoCode = beCrHojo.Code;
                            crHojoName = beCrHojo.Name;
                        }
                    }

                    var drShoCode = string.Empty;
                    var drShoName = string.Empty;
                    if (beReserveEntry.DrShoId != 0)
                    {
                        var beDrSho = this.Controller.JournalMasters.GetHojoSimple(beReserveEntry.DrShoId);
                        if (beDrSho != null)
                        {
                            drShoCode = beDrSho.Code;
                            drShoName = beDrSho.Name;
                        }
                    }

                    var crShoCode = string.Empty;
                    var crShoName = string.Empty;
                    if (beReserveEntry.CrShoId != 0)
                    {
                        var beCrSho = this.Controller.JournalMasters.GetHojoSimple(beReserveEntry.CrShoId);
                        if (beCrSho != null)
                        {
                            crShoCode = beCrSho.Code;
                            crShoName = beCrSho.Name;
                        }
                    }


                    var drTaxCode = string.Empty;
                    var drTaxName = string.Empty;
                    if (beReserveEntry.DrTaxClassId != 0)
                    {
                        var beDrTaxClass = this.Controller.JournalMasters.GetTaxClass(beReserveEntry.DrTaxClassId);
                        if (beDrTaxClass != null)
                        {
                            drTaxCode = beDrTaxClass.Code;
                            drTaxName = beDrTaxClass.Name;
                        }
                    }

                    var crTaxCode = string.Empty;
                    var crTaxName = string.Empty;
                    if (beReserveEntry.CrTaxClassId != 0)
                    {
                        var beCrTaxClass = this.Controller.JournalMasters.GetTaxClass(beReserveEntry.CrTaxClassId);
                        if (beCrTaxClass != null)
                        {
                            crTaxCode = beCrTaxClass.Code;
                            crTaxName = beCrTaxClass.Name;
                        }
                    }
                    
                    var drBuCode = string.Empty;
                    var drBuName = string.Empty;
                    if (beReserveEntry.DrBuId != 0)
                    {
                        var beDrBu = this.Controller.JournalMasters.GetBu(beReserveEntry.DrBuId, true);
                        if (beDrBu != null)
                        {
                            drBuCode = beDrBu.Code;
                            drBuName = beDrBu.Name;
                        }
                    }

                    var crBuCode = string.Empty;
                    var crBuName = string.Empty;
                    if (beReserveEntry.CrBuId != 0)
                    {
                        var beCrBu = this.Controller.JournalMasters.GetBu(beReserveEntry.CrBuId, true);
                        if (beCrBu != null)
                        {
                            crBuCode = beCrBu.Code;
                            crBuName = beCrBu.Name;
                        }
                    }

                    // 借方金額
                    clipboardText.Append(beReserveEntry.DrMoney.ToString("F0") + "\t");

                    // 借方消費税額
                    clipboardText.Append("\t");

                    // 借方自動計算消費税額
                    clipboardText.Append("\t");

                    // 借方主科目
                    clipboardText.Append(drKmkCode + "\t");
                    // Each field ends with a tab. The amounts above were written with F0, so they
                    // have no decimal digits. Each side's two tax amount columns are always
                    // written empty.
                    clipboardText.Append(drKmkName + "\t");

                    // 借方補助・中科目
                    clipboardText.Append(drHojoCode + "\t");
                    clipboardText.Append(drHojoName + "\t");

                    // 借方小科目
                    clipboardText.Append(drShoCode + "\t");
                    clipboardText.Append(drShoName + "\t");

                    // 借方税区分
                    clipboardText.Append(drTaxCode + "\t");
                    clipboardText.Append(drTaxName + "\t");

                    // 借方部門
                    clipboardText.Append(drBuCode + "\t");
                    clipboardText.Append(drBuName + "\t");

                    // 借方税計算モード
                    clipboardText.Append(((int)beReserveEntry.DrTaxCalcMode).ToString() + "\t");

                    // 貸方金額
                    clipboardText.Append(beReserveEntry.CrMoney.ToString("F0") + "\t");

                    // 貸方消費税額
                    clipboardText.Append("\t");

                    // 貸方自動計算消費税額
                    clipboardText.Append("\t");

                    // 貸方主科目
                    clipboardText.Append(crKmkCode + "\t");
                    clipboardText.Append(crKmkName + "\t");

                    // 貸方補助・中科目
                    clipboardText.Append(crHojoCode + "\t");
                    clipboardText.Append(crHojoName + "\t");

                    // 貸方小科目
                    clipboardText.Append(crShoCode + "\t");
                    clipboardText.Append(crShoName + "\t");

                    // 貸方税区分
                    clipboardText.Append(crTaxCode + "\t");
                    clipboardText.Append(crTaxName + "\t");

                    // 貸方部門
                    clipboardText.Append(crBuCode + "\t");
                    clipboardText.Append(crBuName + "\t");

                    // 貸方税計算モード
                    clipboardText.Append(((int)beReserveEntry.CrTaxCalcMode).ToString() + "\t");

                    // 摘要文
                    clipboardText.Append(beReserveEntry.Summary + "\t");

                    // 数字１
                    clipboardText.Append(beReserveEntry.Number1 + "\t");

                    // 数字２
                    clipboardText.Append(beReserveEntry.Number2 + "\t");

                    // フセン
                    clipboardText.Append(beReserveEntry.LabelId.ToString() + "\t");
                    // The label is written as its numeric id followed by its text. The tax
                    // calculation modes and InTranType are written as integer values, and the
                    // final column ends with a newline instead of a tab.
                    clipboardText.Append(beReserveEntry.LabelString + "\t");

                    // 内部取引区分
                    clipboardText.Append(((int)beReserveEntry.InTranType).ToString() + Environment.NewLine);

                });

            // The whole text, headers plus one line per entry, goes into one DataObject, which
            // ClipboardHelper hands to the clipboard along with this form and the client
            // information.
            data.SetData(clipboardText.ToString());
            ClipboardHelper.SetDataObject(data, this, this.Controller.ClientInfo);
        }
    }
}
