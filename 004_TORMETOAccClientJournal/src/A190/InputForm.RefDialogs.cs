/*
 * Handles the reference popups and small dialogs opened from the journal entry table of the input
 * form, and the row edits that follow them. The Show methods configure one popup: they position it
 * at the table's reference button, fill or filter its candidates and preselect the row's current
 * value. If it has items, they queue its Show through BeginInvoke. The matching Closed methods
 * read the table's current input cell and row, write the chosen master into that row of m_BEAuto,
 * and move focus to the next cell picked by GetNextFocusCellNameForRefDialogEx or
 * GetNextFocusCellName. The label and in-transaction dialogs are modal; they commit a pending cell
 * edit through Controller.EnterInput before changing row data, then call Controller.BeginChanged.
 * BackupLastFocus and RestoreLastFocus save and reapply focus through the shared m_FocusInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A190
{
    public partial class InputForm : EntityInputForm
    {
        /// <summary>
        /// 警告メッセージをチェックする。
        /// </summary>
        /// <param name="beAuto">自動仕訳の登録を行うEntity</param>
        /// <returns>警告を行わない場合はtrue、それ以外はfalse</returns>
        private bool CheckJournalErrorMessage(BEAuto beAuto)
        {
            // The common check returns the error messages that apply to the entries. Exists stops
            // at the first message the user answers negatively, so the method returns true when
            // the list is empty or every question is confirmed, and false as soon as one is
            // declined.
            return !JournalCommonTools.CheckJournalErrorMessage(
                    Controller.MgrId, beAuto.DataList.Cast<IDrCrKmkAndHojo>(),
                    Controller.JournalErrorMessageList, null).Exists(
                        beJournalErrorMessage => !TormetoMessageBox.ShowQuestion(
                                this, JournalCommonMessage.Question.CreateConfirmRegistJournalErrorMessage(
                                    beJournalErrorMessage), Controller.ProgramName, false));
        }

        /// <summary>
        /// フォーカスを保持する。
        /// </summary>
        internal void BackupLastFocus()
        {
            // Searches from the form's top-level controls and descends into the panel and tab
            // container types listed in FindFocusedControl. The result is null when nothing in the
            // form has focus.
            var focusedControl = FindFocusedControl(this.Controls);
            // For the journal table, the row and cell are read from Table so RestoreLastFocus can
            // put the cursor back into the same cell, not just onto the table control.
            if (focusedControl is TormetoTable)
            {
                // A negative InputRow means no cell is being edited, so the row is taken from the
                // top of the current selection instead.
                if (Table.InputRow < 0)
                {
                    m_FocusInfo = new FocusInfo
                    {
                        FocusedControl = focusedControl,
                        IsTable = true,
                        TableRow = Table.SelectedArea.Y,
                        FocusCellName = Table.InputName
                    };
                }
                else
                {
                    m_FocusInfo = new FocusInfo
                    {
                        FocusedControl = focusedControl,
                        IsTable = true,
                        TableRow = Table.InputRow,
                        FocusCellName = Table.InputName
                    };
                }
            }
            else
            {
                // FocusedControl can be null here; RestoreLastFocus treats that the same as having
                // no saved focus and falls back to FocusFirst.
                m_FocusInfo = new FocusInfo
                {
                    FocusedControl = focusedControl,
                    IsTable = false
                };
            }
        }

        /// <summary>
        /// このコンポーネントのコントロールの中からフォーカスを持つコントロールを返す。
        /// </summary>
        /// <param name="controls">コントロールのコレクション</param>
        /// <returns>フォーカスを持つコントロール</returns>
        private Control FindFocusedControl(Control.ControlCollection controls)
        {
            // Stays null when no control in the collection contains focus. Because of the break,
            // only the first focused branch is followed.
            Control retControl = null;
            foreach (Control control in controls)
            {
                if (control.ContainsFocus)
                {
                    // Only these container types are descended into; any other control that
                    // contains focus, including other kinds of container, is returned itself.
                    // Example: a text box inside a TabPage inside a TabControl is found by
                    // recursing TabControl, then TabPage, then returning the text box.
                    if (control is TormetoFlowLayoutPanel || control is TormetoPanel
                        || control is TabControl || control is TabPage)
                    {
                        retControl = FindFocusedControl(control.Controls);
                        break;
                    }
                    retControl = control;
                    break;
                }
            }
            return retControl;
        }

        /// <summary>
        /// フォーカスを元に戻す。
        /// </summary>
        internal void RestoreLastFocus()
        {
            // Used when nothing was backed up or the backup found no focused control.
            if (m_FocusInfo == null || m_FocusInfo.FocusedControl == null)
            {
                FocusFirst();
            }
            else
            {
                // The saved control may since have been hidden or disabled, so focus is only moved
                // when it can still take it. The table cell restore below runs either way.
                if (m_FocusInfo.FocusedControl.CanFocus && m_FocusInfo.FocusedControl.CanSelect)
                {
                    m_FocusInfo.FocusedControl.Focus();
                }

                // With a saved cell name the exact cell is refocused. Without one, only the input
                // frame is moved to column 0 of the saved row.
                if (m_FocusInfo.IsTable)
                {
                    if (!string.IsNullOrEmpty(m_FocusInfo.FocusCellName))
                    {
                        SetCellFocus(m_FocusInfo.TableRow, m_FocusInfo.FocusCellName);
                    }
                    else
                    {
                        Table.InputFrame = new Point(0, m_FocusInfo.TableRow);
                    }
                }
            }
        }


        #region 汎用補助科目元帳参照ポップアップの処理

        /// <summary>
        /// 科目参照バスボタン押下時の処理。
        /// </summary>
        /// <param name="row">元帳参照ボタンが押された行</param>
        /// <param name="cellName">元帳参照ボタンのあったセル名</param>
        private void ShowKmkRefDialog(int row, string cellName)
        {
            // m_RefDialogEx is shared by the account, sub-account, middle-account and branch
            // popups. Each call overwrites the type, filter, selection and location left by the
            // previous one.
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            // Preselects the entity the row already holds on the debit or credit side that the
            // clicked cell belongs to.
            m_RefDialogEx.SelectedItem = GetSelectedEntity(row, GetDrCrMode(cellName));
            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

            m_RefDialogEx.ExtensionSetting.Type = EntityType.Kmk;

            // Only account entities are listed; no parent restriction applies at this level.
            m_RefDialogEx.ExtensionSetting.ListViewFilter = entity =>
                entity.EntityType == EntityType.Kmk;

            // Checked after the type and filter are assigned. When it is false, a message is shown
            // and the popup is not opened.
            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            // Show is queued with BeginInvoke so it runs after the current button handler returns,
            // with this form passed as the owner window.
            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 補助科目参照ボタン押下時の処理。
        /// </summary>
        /// <param name="row">元帳参照ボタンが押された行</param>
        /// <param name="cellName">元帳参照ボタンのあったセル名</param>
        private void ShowHojoRefDialog(int row, string cellName)
        {
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            var mode = GetDrCrMode(cellName);
            // The row's current account on the same side becomes the parent for the filter.
            // Example: debit account id 12 lists only sub-account entities whose ParentId is 12.
            var kmkId = GetKmkId(row, mode);
            m_RefDialogEx.SelectedItem = GetSelectedEntity(row, mode);
            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

            m_RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;

            // Both the parent id and the entity type must match, so sub-accounts of other accounts
            // and other levels are excluded.
            m_RefDialogEx.ExtensionSetting.ListViewFilter = entity =>
                entity.ParentId == kmkId
                && entity.EntityType == EntityType.Hojo;

            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 中科目参照ボタン押下時の処理。
        /// </summary>
        /// <param name="row">元帳参照ボタンが押された行</param>
        /// <param name="cellName">元帳参照ボタンのあったセル名</param>
        private void ShowCyuRefDialog(int row, string cellName)
        {
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            var mode = GetDrCrMode(cellName);
            // Same parent rule as the sub-account popup: middle accounts are listed under the
            // row's current account on the clicked side.
            var kmkId = GetKmkId(row, mode);
            m_RefDialogEx.SelectedItem = GetSelectedEntity(row, mode);
            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

            m_RefDialogEx.ExtensionSetting.Type = EntityType.Cyu;

            m_RefDialogEx.ExtensionSetting.ListViewFilter = entity =>
                entity.ParentId == kmkId
                && entity.EntityType == EntityType.Cyu;

            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 枝科目参照ボタン押下時の処理。
        /// </summary>
        /// <param name="row">元帳参照ボタンが押された行</param>
        /// <param name="cellName">元帳参照ボタンのあったセル名</param>
        private void ShowShoRefDialog(int row, string cellName)
        {
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            var mode = GetDrCrMode(cellName);
            // The parent for branch accounts is the row's sub-account level id from GetHojoId, not
            // the account id.
            var cyuId = GetHojoId(row, mode);
            m_RefDialogEx.SelectedItem = GetSelectedEntity(row, mode);
            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

            m_RefDialogEx.ExtensionSetting.Type = EntityType.Sho;

            // Example: a row whose debit sub-account level id is 30 lists only branch entities
            // whose ParentId is 30.
            m_RefDialogEx.ExtensionSetting.ListViewFilter = entity =>
                entity.ParentId == cyuId
                && entity.EntityType == EntityType.Sho;

            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }
        #endregion


        #region 税区分参照ポップアップの処理

        /// <summary>
        /// 税区分バスボタン押下時の処理。
        /// </summary>
        /// <param name="row">税区分参照ボタンが押された行</param>
        /// <param name="cellName">税区分参照ボタンのあったセル名</param>
        private void ShowTaxClassRefDialog(int row, string cellName)
        {
            // Unlike the other popups, a missing tax dialog returns without any message.
            if (m_RefDialogTax == null)
            {
                return;
            }

            m_RefDialogTax.Location = ClTool.GetPopupLocation(Table.RefButton);

            // 候補リストを作成する。
            var candidateList = new List<BETaxClass>();
            BETaxClass target = null;
            {
                // The candidate items are rebuilt on every call, so nothing from a previous row
                // remains.
                var candidate = m_RefDialogTax.Items;
                candidate.Clear();

                // Any cell name other than the debit tax code cell reads the credit side of the
                // row.
                if (cellName == "DrTaxClassCode")
                {
                    target = Controller.JournalMasters.GetTaxClass(m_BEAuto.DataList[row].DrTaxClassId);
                }
                else
                {
                    target = Controller.JournalMasters.GetTaxClass(m_BEAuto.DataList[row].CrTaxClassId);
                }

                if (target != null)
                {
                    // When the row already has a tax class, candidates are narrowed by its code
                    // and the company settings.
                    candidateList = ClTool.GetFilteredTaxClassList(Controller.TaxClassList, target.Code, Controller.Comp);
                }

                // Falls back to the company-filtered full list when the row has no tax class or
                // the narrowed list is null or empty. Example: target null leaves candidateList as
                // the empty list created above, so the full filtered list is used.
                candidate.AddRange((candidateList != null && candidateList.Count > 0)
                    ? candidateList
                    : ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.Comp));
            }

            if (!m_RefDialogTax.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            // target may be null here, in which case no item is preselected.
            m_RefDialogTax.SelectedItem = target;
            // The show-all checkbox is reset to unchecked on every opening.
            m_RefDialogTax.ShowAllEntityCheckBoxChecked = false;

            BeginInvoke(new Action<IWin32Window>(m_RefDialogTax.Show), this);
        }

        #endregion


        #region 部門参照ポップアップの処理

        /// <summary>
        /// 部門参照ボタン押下時の処理。
        /// </summary>
        /// <param name="row">部門参照ボタンが押された行</param>
        /// <param name="cellName">部門参照ボタンのあったセル名</param>
        private void ShowBuRefDialog(int row, string cellName)
        {
            // The branch department popup's items are not rebuilt here; only its existence and
            // current items are checked before it is shown.
            if (m_RefDialogBu == null || !m_RefDialogBu.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            var mode = GetDrCrMode(cellName);
            m_RefDialogBu.Location = ClTool.GetPopupLocation(Table.RefButton);
            // Preselects the department whose id the row holds on the clicked side.
            m_RefDialogBu.SelectedItem = Controller.JournalMasters.GetBuEx(GetBuId(row, mode), true);

            //選択行部門情報がない場合は画面のコードで検索する。
            if (m_RefDialogBu.SelectedItem == null)
            {
                // When the row has no department id match, the code typed in the cell is looked up
                // instead, under the current management id.
                var buCode = GetOnLineValue(row, cellName, string.Empty);
                if (buCode != null)
                {
                    m_RefDialogBu.SelectedItem = Controller.JournalMasters.GetBuEx(buCode.ToString(), true, Controller.MgrId);
                }
            }

            BeginInvoke(new Action<IWin32Window>(m_RefDialogBu.Show), this);
        }

        #endregion


        #region 摘要参照ポップアップの処理

        /// <summary>
        /// 摘要参照ボタン押下時の処理。
        /// </summary>
        private void ShowRemRefDialog()
        {
            // A missing remark dialog returns without a message, as with the tax popup.
            if (m_RefDialogRem == null)
            {
                return;
            }

            m_RefDialogRem.Location = ClTool.GetPopupLocation(Table.RefButton);

            // Candidates depend on the row at Table.InputRow, the row being edited, not on a
            // parameter.
            m_RefDialogRem.Items.Clear();
            var candidateList = Controller.JournalMasters.GetFilteredRemList(
                m_BEAuto.DataList[Table.InputRow]);
            // A null list leaves the items cleared, so the display check below decides whether
            // anything is shown.
            if (candidateList != null)
            {
                // When the filtered list is as long as the full remark list, nothing is hidden and
                // the show-all checkbox is removed. Example: 12 of 40 remarks keeps the checkbox
                // visible and enabled; 40 of 40 hides it.
                if (candidateList.Count == Controller.RemList.Count)
                {
                    m_RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
                    m_RefDialogRem.ShowAllEntityCheckBoxVisible = false;
                }
                else
                {
                    m_RefDialogRem.ShowAllEntityCheckBoxEnabled = true;
                    m_RefDialogRem.ShowAllEntityCheckBoxVisible = true;
                    m_RefDialogRem.ShowAllEntityCheckBoxText = "全摘要を表示する(&A)";
                }

                m_RefDialogRem.Items.AddRange(candidateList);
            }

            if (!m_RefDialogRem.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Controller.ProgramName);
                return;
            }

            // No remark is preselected.
            m_RefDialogRem.SelectedItem = null;
            BeginInvoke(new Action<IWin32Window>(m_RefDialogRem.Show), this);
        }

        #endregion


        /// <summary>
        /// Opens the label dialog modally for one row and writes the result into that row of
        /// m_BEAuto.
        /// </summary>
        private void ShowLabelDialog(int row)
        {
            var target = Controller.LabelList.Find(
                        delegate(BELabel label) { return label.Id == m_BEAuto.DataList[row].LabelId; });

            // When the row's label id matches no label, the configured initial label is
            // preselected instead.
            if (target == null)
            {
                int targetId = m_RefAndInputSetting.InitLabel;
                target = Controller.LabelList.Find(
                    delegate(BELabel label) { return label.Id == targetId; });
            }
            // The dialog is disposed when the block ends, after its result and selection have been
            // read.
            using (var dlg = new AccLabelDialog())
            {
                dlg.LabelList.AddRange(Controller.LabelList);
                dlg.LabelText = m_BEAuto.DataList[row].LabelString;
                dlg.SelectedLabel = target;
                // Delete is offered only when the preselected label is not null or empty according
                // to BELabel.IsNullOrEmpty.
                dlg.DeleteEnabled = !BELabel.IsNullOrEmpty(target);

                dlg.ShowDialog(this);

                // cancel is passed by reference to EnterInput. If it comes back false, the method
                // returns and the row's label is left unchanged.
                bool cancel = true;
                if (dlg.LabelDialogResult == LabelDialogResult.Update)
                {
                    // A pending cell edit is committed only while the state label shows edit mode;
                    // otherwise the row is changed directly.
                    if (StateLabel.State == LabelStateType.Edit)
                    {
                        // 入力確定
                        Controller.EnterInput(ref cancel);
                        if (cancel == false)
                        {
                            return;
                        }
                    }
                    // The id and text are both taken from the dialog, and the row's icon is
                    // redrawn to match.
                    m_BEAuto.DataList[row].LabelId = dlg.SelectedLabel.Id;
                    m_BEAuto.DataList[row].LabelString = dlg.LabelText;
                    this.UpdateLabelIcon(row);

                    Controller.BeginChanged();
                }
                else if (dlg.LabelDialogResult == LabelDialogResult.Delete)
                {
                    if (StateLabel.State == LabelStateType.Edit)
                    {
                        // 入力確定
                        Controller.EnterInput(ref cancel);
                        if (cancel == false)
                        {
                            return;
                        }
                    }
                    // Delete clears the row's label to id 0 and an empty string.
                    m_BEAuto.DataList[row].LabelId = 0;
                    m_BEAuto.DataList[row].LabelString = string.Empty;
                    this.UpdateLabelIcon(row);

                    Controller.BeginChanged();
                }
            }
        }

        /// <summary>
        /// Opens the in-transaction settings dialog modally, seeded with the row's current type and
        /// the company's department management mode.
        /// </summary>
        private void ShowInTranDialog(int row)
        {
            using (var dlg = new AccInTranSettingsDialog(Controller.InTranNameList, m_BEAuto.DataList[row].InTranType, Controller.Comp.BuManageMode))
            {
                // 全件反映を表示する。
                dlg.VisibleCheckBox = true;

                // Any result other than OK leaves every row unchanged.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // 入力状態を解除する
                if (StateLabel.State == LabelStateType.Edit)
                {
                    // Same commit rule as the label dialog: a false result from EnterInput ends
                    // the method before any row is changed.
                    bool cancel = true;
                    Controller.EnterInput(ref cancel);
                    if (cancel == false)
                    {
                        return;
                    }
                }

                // 全件に反映する場合
                if (dlg.ReflectAll)
                {
                    // Walks every row of the local entity, including the padding rows added by
                    // UpdateLocalEntity.
                    for (int index = 0; index < m_BEAuto.DataList.Count; index++)
                    {
                        var data = m_BEAuto.DataList[index];
                        // A row is updated when any of the account, sub-account, branch id or
                        // amount fields on either side is nonzero, or when it is the clicked row.
                        // Example: rows 0 to 2 filled and empty row 5 clicked updates rows 0, 1, 2
                        // and 5 only.
                        if (data.DrKmkId != 0 || data.CrKmkId != 0
                            || data.DrHojoId != 0 || data.CrHojoId != 0
                            || data.DrShoId != 0 || data.CrShoId != 0
                            || data.DrMoney != 0 || data.CrMoney != 0
                            || row == index)
                        {
                            // m_InTranSettings is indexed in step with DataList; each updated row
                            // is also marked as manually changed.
                            data.InTranType = dlg.SelectedInTranType;
                            this.UpdateInTranIcon(index);

                            // 手動変更扱いにする
                            m_InTranSettings[index].Manual = true;
                        }
                    }
                }
                // 行のみに反映する場合
                else
                {
                    var data = m_BEAuto.DataList[row];
                    data.InTranType = dlg.SelectedInTranType;
                    this.UpdateInTranIcon(row);

                    // 手動変更扱いにする
                    m_InTranSettings[row].Manual = true;
                }

                // Called after both the all-rows and single-row paths.
                Controller.BeginChanged();
            }
        }

        /// <summary>
        /// Picks the cell to focus after a choice in the shared account popup. A missing account
        /// goes first. Then a missing sub-account level goes to the sub-account cell or else the
        /// middle-account cell, whichever is enabled. A missing branch account goes to its cell if
        /// enabled. Otherwise the side-specific tax, department and remark or amount order applies.
        /// </summary>
        private string GetNextFocusCellNameForRefDialogEx(int row, DrCrMode drCr)
        {
            //次に入力を移すセルの名称
            string retCellName = string.Empty;

            // Throws for any mode other than debit or credit.
            var drCrDefine = GetDrCrDefine(drCr);

            //科目が設定されていない時は科目の参照ボタンにフォーカスを当てる
            var drKmk = Controller.JournalMasters.GetKmk(this.GetKmkId(row, drCr), false);
            if (drKmk == null)
            {
                return drCrDefine.BodyKmkCodeName;
            }

            //補助科目 中科目 勘定科目明細 枝科目 のどれかでも設定されていないレベルがあったらそれの参照ボタンにフォーカスを当てる
            if (Controller.JournalMasters.GetHojoSimple(GetHojoId(row, drCr)) == null)
            {
                // One lookup of the sub-account level id covers both the sub-account and
                // middle-account cells, tried in that order.
                if (Table.BodyColumns.GetCell(drCrDefine.BodyHojoCodeName).Enabled)
                {
                    return drCrDefine.BodyHojoCodeName;
                }
                if (Table.BodyColumns.GetCell(drCrDefine.BodyCyuCodeName).Enabled)
                {
                    return drCrDefine.BodyCyuCodeName;
                }
            }

            // The branch id is looked up through the same simple sub-account lookup, and its cell
            // must be enabled to be chosen.
            if (Controller.JournalMasters.GetHojoSimple(GetShoId(row, drCr)) == null
                && Table.BodyColumns.GetCell(drCrDefine.BodyShoCodeName).Enabled)
            {
                return drCrDefine.BodyShoCodeName;
            }

            //勘定科目マスタの情報を使い、再入力しなければならない情報により
            //フォーカスを設定する
            if (drCr == DrCrMode.Dr)
            {
                //科目に紐付く消費税区分、部門の設定が入っていなかったらその入力欄にフォーカスを当てる
                retCellName = GetNextCellName_TaxAndBuAndRem(drCr, drKmk);
            }
            else
            {
                //科目に紐付く消費税区分、部門の設定が入っていなかったらその入力欄にフォーカスを当てる
                retCellName = GetNextCellName_TaxAndBuAndMoney(drCr, drKmk);
            }

            return retCellName;
        }

        /// <summary>
        /// Debit order: tax class when the account uses tax and skipping is off, then department
        /// when the account uses it, then remark by code or by text depending on the input setting.
        /// </summary>
        private string GetNextCellName_TaxAndBuAndRem(DrCrMode drCr, BEKmk kmk)
        {
            string retCellName = string.Empty;
            var drCrDefine = GetDrCrDefine(drCr);

            //科目に紐付く消費税区分、部門の設定が入っていなかったらその入力欄にフォーカスを当てる
            if (JournalCommonTools.GetTaxClassEnabled(kmk) && !m_RefAndInputSetting.IsSkipTaxClass)
            {
                retCellName = drCrDefine.BodyTaxClassCodeName;
            }
            else if (this.GetBuEnabled(kmk))
            {
                retCellName = drCrDefine.BodyBuCodeName;
            }
            else if (m_RefAndInputSetting.IsInputRemByCode)
            {
                retCellName = "RemCode";
            }
            else
            {
                retCellName = "RemText";
            }

            return retCellName;
        }

        /// <summary>
        /// Credit order matches the debit side except that it ends at the amount cell instead of
        /// the remark.
        /// </summary>
        private string GetNextCellName_TaxAndBuAndMoney(DrCrMode drCr, BEKmk kmk)
        {
            string retCellName = string.Empty;
            var drCrDefine = GetDrCrDefine(drCr);

            //科目に紐付く消費税区分、部門の設定が入っていなかったらその入力欄にフォーカスを当てる
            if (JournalCommonTools.GetTaxClassEnabled(kmk) && !m_RefAndInputSetting.IsSkipTaxClass)
            {
                retCellName = drCrDefine.BodyTaxClassCodeName;
            }
            else if (this.GetBuEnabled(kmk))
            {
                retCellName = drCrDefine.BodyBuCodeName;
            }
            else
            {
                retCellName = drCrDefine.BodyMoneyName;
            }

            return retCellName;
        }

        /// <summary>
        /// Maps a side to its cell-name definition so callers can use one set of names for either
        /// side.
        /// </summary>
        private IDrCrDefine GetDrCrDefine(DrCrMode drCr)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_DrDefine;
                case DrCrMode.Cr:
                    return m_CrDefine;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// Reads the cell and row from the table at close time, so they refer to the cell the popup
        /// was opened from only if the input position has not moved.
        /// </summary>
        private void RefDialogEntityExClosed(DialogResult dialogResult)
        {
            //フォーカスが元々あったセルの名称
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            //ダイアログがキャンセルで閉じられた時はフォーカスを元に戻して終了
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                // On cancel, focus goes back to the original cell and the row is not changed.
                this.SetCellFocus(row, cellName);
                return;
            }

            // An OK with no selection returns without moving focus.
            var entity = m_RefDialogEx.SelectedItem;
            if (entity == null)
            {
                return;
            }

            var kmk = default(BEKmk);
            var hojo = default(BEHojoSimple);
            var sho = default(BEHojoSimple);
            {
                var master = Controller.JournalMasters;
                // Resolves the account chain from the picked entity. Sub-account and
                // middle-account picks both fill hojo. A branch pick fills sho, its account, and
                // its middle account as hojo. Example: a branch with KmkId 5 and CyuId 9 gives kmk
                // 5 and hojo 9.
                switch (entity.EntityType)
                {
                    case EntityType.Kmk:
                        kmk = master.GetKmk(entity.Id, false);
                        break;
                    case EntityType.Hojo:
                    case EntityType.Cyu:
                        hojo = master.GetHojoSimple(entity.Id);
                        kmk = master.GetKmk(hojo.KmkId, false);
                        break;
                    case EntityType.Sho:
                        sho = master.GetHojoSimple(entity.Id);
                        kmk = master.GetKmk(sho.KmkId, false);
                        hojo = master.GetHojoSimple(sho.CyuId);

                        break;
                    // Only the four account levels are expected from this popup; anything else
                    // throws.
                    default :
                        throw new TormetoException("想定していないエンティティタイプが設定されています。");

                }
            }

            var mode = GetDrCrMode(cellName);
            var bodyKmkId = GetKmkId(row, mode);
            // The row's ids are captured before any change, so the checks below compare against
            // the values the row had before this selection.
            var bodyHojoId = GetHojoId(row, mode);

            //科目が変更していた時 中科目役が変更されている時に科目のマスターを読み込む
            if (kmk == null || kmk.Id != bodyKmkId)
            {
                // Runs when the picked account differs from the row's account, and also when kmk
                // is null.
                SetMasterKmk(row, mode, kmk, true);
            }

            // 明細に紐づけする場合、科目で補助科目が一件の場合は
            //科目設定時に補助科目設定も同時に行われているため、後続の処理を抜けます。
            //複数存在する場合、もしくは科目で補助科目が一件で、選択行の科目が
            //選択コードと一致している場合に明細データを書き換えます。
            if (kmk != null && hojo != null)
            {
                // A sub-account is written only when the account has more than one sub-account or
                // middle account, or the account itself did not change. Example: HojoCount 1,
                // CyuCount 1, picked account 20 and row account 15 skips SetMasterHojo.
                if (kmk.HojoCount > 1 || kmk.CyuCount > 1 || kmk.Id == bodyKmkId)
                {
                    if (hojo.Id != bodyHojoId)
                    {
                        SetMasterHojo(row, mode, hojo, true);
                    }
                }

                // The branch level is written only under a middle-account type and when a branch
                // entity was picked, using the same count-or-unchanged rule against the pre-change
                // sub-account id.
                if (hojo.HojoType == HojoType.Cyu && sho != null)
                {
                    if (hojo.ShoCount > 1 || hojo.Id == bodyHojoId)
                    {
                        // Unlike the earlier comparisons, this reads the row's branch id at this
                        // point, after any account or sub-account writes above.
                        if (sho.Id != GetShoId(row, mode))
                        {
                            SetMasterSho(row, mode, sho);
                        }
                    }
                }

            }

            //貸借か科目が変更されている時は仕訳チェックをする
            var drKmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[row].DrKmkId, false);
            // Both sides' accounts are read after the writes above, so the check sees the row as
            // it now stands.
            var crKmk = Controller.JournalMasters.GetKmk(m_BEAuto.DataList[row].CrKmkId, false);
            // The check runs when the popup came from an account code cell or when the account
            // changed; it only shows a notice and does not undo the selection.
            if ((cellName == "DrKmkCode" || cellName == "CrKmkCode" || (kmk != null && kmk.Id != bodyKmkId))
                && !JournalCommonTools.CheckInputJournal(drKmk, crKmk))
            {
                TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", Controller.ProgramName);
            }

            //明細行のセルを設定する
            this.ControlCellsEnabled(row);

            //選択後フォーカスを設定する
            string focusCellName = GetNextFocusCellNameForRefDialogEx(row, mode);
            // When the next cell is a department cell, a department is filled in automatically if
            // one can be found, and focus moves past it.
            if (focusCellName == "DrBuCode" || focusCellName == "CrBuCode")
            {
                //部門が関係ない科目だった時、部門設定時又は部門の複写設定時等部門の情報が保持されるので状態を保持して部門欄へ移る
                BEBu beBu = null;
                // With matching copy enabled, the department on the opposite side of the same row
                // is tried first.
                if (m_RefAndInputSetting.IsMatchBuCopy)
                {
                    beBu = Controller.JournalMasters.GetBu(
                        this.GetBuId(row, mode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }

                if (beBu == null)
                {
                    // Otherwise, or when the opposite side gives nothing, the account's initial
                    // department is used.
                    beBu = Controller.JournalMasters.GetBu(Controller.GetInitialBuId(this.GetKmkId(row, mode)), true);
                }

                if (beBu != null)
                {
                    // An existing department on the row is never overwritten here; only an empty
                    // id of 0 is filled.
                    if (GetBuId(row, mode) == 0)
                    {
                        this.SetMasterBu(row, mode, beBu, false, true);
                    }

                    // Once a department is found, focus skips the department cell whether or not
                    // it was written. Debit continues from the debit department cell; credit goes
                    // straight to the credit amount. With no department found, focus lands on the
                    // department cell.
                    if (mode == DrCrMode.Dr)
                    {
                        //借方の部門が空白時
                        focusCellName = GetNextFocusCellName(row, "DrBuCode", true);
                    }
                    else
                    {
                        //貸方の部門が空白時
                        focusCellName = "CrMoney";
                    }
                }
            }

            // An empty name sends the cursor onward from the original cell instead.
            if (!string.IsNullOrEmpty(focusCellName))
            {
                this.SetCellFocus(row, focusCellName);
            }
            else
            {
                //終了時には入力カーソルを次行に送る
                this.Table.NextInputCell(cellName);
            }
        }

        /// <summary>
        /// Handles the tax class popup's close in the same cancel, empty-selection and focus
        /// pattern as the account handler.
        /// </summary>
        private void RefDialogTaxClassClosed(DialogResult dialogResult)
        {
            //フォーカスが元々あったセルの名称
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            //ダイアログがキャンセルで閉じられた時はフォーカスを元に戻して終了
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                this.SetCellFocus(row, cellName);
                return;
            }

            var entity = m_RefDialogTax.SelectedItem;
            if (entity == null)
            {
                return;
            }

            // Writes only when the chosen tax class differs from the row's current one on the side
            // of the original cell; other cell names write nothing.
            if (cellName == "DrTaxClassCode" && entity.Id != m_BEAuto.DataList[row].DrTaxClassId)
            {
                //借方の時
                this.SetMasterTaxClass(row, DrCrMode.Dr, entity);
            }
            else if (cellName == "CrTaxClassCode" && entity.Id != m_BEAuto.DataList[row].CrTaxClassId)
            {
                //貸方の時
                this.SetMasterTaxClass(row, DrCrMode.Cr, entity);
            }

            // The next cell is computed from the original tax cell, not from the account chain.
            string focusCellName = this.GetNextFocusCellName(row, cellName, true);
            var mode = GetDrCrMode(cellName);
            // Same automatic department fill and department skip as after an account choice.
            if (focusCellName == "DrBuCode" || focusCellName == "CrBuCode")
            {
                //部門が関係ない科目だった時、部門設定時又は部門の複写設定時等部門の情報が保持されるので状態を保持して部門欄へ移る
                BEBu beBu = null;
                if (m_RefAndInputSetting.IsMatchBuCopy)
                {
                    beBu = Controller.JournalMasters.GetBu(
                        this.GetBuId(row, mode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }

                if (beBu == null)
                {
                    beBu = Controller.JournalMasters.GetBu(Controller.GetInitialBuId(this.GetKmkId(row, mode)), true);
                }

                if (beBu != null)
                {
                    if (GetBuId(row, mode) == 0)
                    {
                        this.SetMasterBu(row, mode, beBu, false, true);
                    }

                    if (mode == DrCrMode.Dr)
                    {
                        //借方の部門が空白時
                        focusCellName = GetNextFocusCellName(row, "DrBuCode", true);
                    }
                    else
                    {
                        //貸方の部門が空白時
                        focusCellName = "CrMoney";
                    }
                }
            }

            // Cell enabling is refreshed only on this path, where no next cell was found.
            if (string.IsNullOrEmpty(focusCellName))
            {
                //明細行のセルを設定する
                this.ControlCellsEnabled(row);

                //選択後フォーカスを設定する
                this.Table.NextInputCell(cellName);
            }
            else
            {
                this.SetCellFocus(row, focusCellName);
            }
        }

        /// <summary>
        /// Handles the department popup's close; cancel restores focus and an empty selection
        /// returns.
        /// </summary>
        private void RefDialogBuClosed(DialogResult dialogResult)
        {
            //フォーカスが元々あったセルの名称
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            //ダイアログがキャンセルで閉じられた時はフォーカスを元に戻して終了
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                this.SetCellFocus(row, cellName);
                return;
            }

            var entity = m_RefDialogBu.SelectedItem;
            if (entity == null)
            {
                return;
            }

            // The selected item wraps the department in Target; anything that is not a department
            // ends the method silently.
            var beBu = entity.Target as BEBu;
            if (beBu == null)
            {
                return;
            }

            // Only the side of the original cell is written, and only when the department actually
            // changed.
            if (cellName == "DrBuCode" && beBu.Id != m_BEAuto.DataList[row].DrBuId)
            {
                this.SetMasterBu(row, DrCrMode.Dr, beBu, true, true);
            }
            else if (cellName == "CrBuCode" && beBu.Id != m_BEAuto.DataList[row].CrBuId)
            {
                this.SetMasterBu(row, DrCrMode.Cr, beBu, true, true);
            }

            var focusCellName = GetNextFocusCellName(row, cellName, true);
            // Focus moves on from the original department cell, with cell enabling refreshed only
            // when there is no next cell.
            if (string.IsNullOrEmpty(focusCellName))
            {
                //明細行のセルを設定する
                this.ControlCellsEnabled(row);
                this.Table.NextInputCell(cellName);
            }
            else
            {
                this.SetCellFocus(row, focusCellName);
            }
        }

        /// <summary>
        /// Handles the remark popup's close; the chosen remark is written to the row and its cells.
        /// </summary>
        private void RefDialogRemClosed(DialogResult dialogResult)
        {
            //フォーカスが元々あったセルの名称
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            //ダイアログがキャンセルで閉じられた時はフォーカスを元に戻して終了
            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                this.SetCellFocus(row, cellName);
                return;
            }

            var beRem = this.m_RefDialogRem.SelectedItem;
            if (beRem == null)
            {
                return;
            }

            //選択行にセットしてセルにもセットする
            this.SetMasterRem(row, beRem);

            // When the popup came from the remark text cell, focus is left where it is after the
            // remark is set.
            if (cellName != "RemText")
            {
                //選択後フォーカスを設定する
                var focusCellName = GetNextFocusCellName(row, cellName, true);
                if (string.IsNullOrEmpty(focusCellName))
                {
                    //明細行のセルを設定する
                    this.ControlCellsEnabled(row);
                    this.Table.NextInputCell(cellName);
                }
                else
                {
                    this.SetCellFocus(row, focusCellName);
                }
            }
        }

        /// <summary>
        /// 入力用ローカルEntityを更新する。
        /// </summary>
        /// <param name="beAuto">更新するローカルEntity</param>
        public void UpdateLocalEntity(BEAuto beAuto)
        {
            //クローンしてローカルEntityにセットする。
            m_BEAuto = beAuto.Clone();

            //入力用ローカルEntityに空行を追加する
            var emptyCount = 999 - m_BEAuto.DataList.Count;
            // Pads the cloned entity to 999 rows so the table always has empty lines to type into.
            // Example: 12 entries add 987 empty rows; at 999 or more, emptyCount is zero or
            // negative and nothing is added.
            for (int i = 0; i < emptyCount; i++)
            {
                m_BEAuto.DataList.Add(new BEAutoEntry());
            }
            // Renumbers the entries after padding so the new empty rows receive line numbers too.
            m_BEAuto.SetEntryLineNumber();

            //データをセットし直す
            this.InitializeFormItemValues(m_BEAuto);
        }
    }
}
