/*
 * Drives the helper dialogs and the tax arithmetic of the cash-in/cash-out slip form, working on
 * the rows of m_BEInputSlip.DataList. The dialog methods first fill or configure a dialog from
 * Controller lists. They then either write the user's choice straight into the row and call
 * Controller.BeginChanged, or build a label or transaction entity and hand it to Controller to
 * modify, depending on Controller.State and on whether the row already carries DrId or CrId. A set
 * of small switch-based getters and setters maps a DrCrMode to the matching Dr* or Cr* field, and
 * every one of them throws for any mode other than Dr or Cr. CalcTax uses those accessors and the
 * tax-class and rounding lookups to fill a row's money, tax and mirrored amounts. It finishes by
 * calling CalcMoney, which rewrites the footer total for the side given by
 * m_TableController.DrCrMoneyMode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Acc.Client.Journal.N310;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.ApplicationIntegration;
using TORMETO.BaseFramework;
using TORMETO.ClientProxy;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N310
{
    /// <summary>
    /// 入出金伝票画面用MainFormクラス
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region メソッド
        /// <summary>
        /// 摘要参照ダイアログを表示します。
        /// </summary>
        private void ShowRemRefDialog()
        {
            // Without a reference dialog instance there is nothing to show, so the method quietly
            // does nothing; no message is raised in this case.
            if (RefDialogRem == null)
            {
                return;
            }

            // The popup is placed relative to the table's reference button, and the old items are
            // cleared so entries from an earlier row never linger.
            RefDialogRem.Location = ClTool.GetPopupLocation(Table.TableControl.RefButton);
            RefDialogRem.Items.Clear();

            // The remark list is narrowed using the data of the row the table is currently
            // editing, so the same dialog can show a different subset for each row.
            List<BERem> filteredList =
                Controller.JournalMasters.GetFilteredRemList(m_BEInputSlip.DataList[Table.TableControl.InputRow]);

            if (filteredList != null)
            {
                // When the filter removed nothing (for example 40 of 40 remarks), a "show all"
                // checkbox would change nothing, so it is disabled and hidden. When the filter
                // dropped some entries, the checkbox is offered so the user can widen the list.
                if (filteredList.Count == Controller.RemList.Count)
                {
                    RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
                    RefDialogRem.ShowAllEntityCheckBoxVisible = false;
                }
                else
                {
                    RefDialogRem.ShowAllEntityCheckBoxEnabled = true;
                    RefDialogRem.ShowAllEntityCheckBoxVisible = true;
                    RefDialogRem.ShowAllEntityCheckBoxText = "全摘要を表示する(&A)";
                }

                // If the filter returned null, nothing is added here, and the HasDisplayItems
                // check below decides whether the dialog still opens.
                RefDialogRem.Items.AddRange(filteredList);
            }

            // An empty dialog is not opened; the user gets an information message and the method
            // stops.
            if (!RefDialogRem.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // Clearing the selection keeps the previous pick from being reported again. Show is
            // posted through BeginInvoke with this form as owner, so it runs after the current
            // event handler has finished instead of inside it.
            RefDialogRem.SelectedItem = null;
            BeginInvoke(new Action<IWin32Window>(RefDialogRem.Show), this);
        }

        /// <summary>
        /// 自動仕訳参照ダイアログを表示します。
        /// </summary>
        /// <param name="showMessage">「表示できるデータがありません」メッセージを表示するかどうか。</param>
        private void ShowAutoRefDialog(bool showMessage)
        {
            //既に表示されている場合は何もしない
            if (RefDialogAuto == null || RefDialogAuto.Visible)
            {
                return;
            }

            // The dialog is refilled from the full auto-journal list each time it opens, so the
            // filter below always starts from the current Controller.AutoList.
            RefDialogAuto.Items.Clear();

            //仕入共通.自動仕訳リストから、ロック区分・会社で絞り込み
            List<BEAuto> filteredList =
                Controller.AutoList.FindAll(delegate(BEAuto auto)
                                                {
                                                    // An entry passes only when none of its three lock
                                                    // types is set and its MgrId is 0 or equals
                                                    // Controller.MgrId. For example, with
                                                    // Controller.MgrId 5, entries with MgrId 0 or 5 are
                                                    // kept and an entry with MgrId 3 is dropped.
                                                    return auto.MgrLockType == MasterLockType.None
                                                           && auto.BuLockType == MasterLockType.None
                                                           && auto.KmkLockType == MasterLockType.None
                                                           && (auto.MgrId == 0 || auto.MgrId == Controller.MgrId);
                                                });

            RefDialogAuto.Items.AddRange(filteredList);

            if (!RefDialogAuto.HasDisplayItems)
            {
                // The caller chooses whether an empty result is reported, so an automatic open can
                // fail silently while an explicit request tells the user why nothing appeared.
                if (showMessage)
                {
                    ShowInformationMessage("表示できるデータがありません。");
                }
                return;
            }

            // As with the remark dialog, Show is deferred with BeginInvoke and owned by this form;
            // the Visible check at the top prevents a second open while it is already shown.
            BeginInvoke(new Action<IWin32Window>(RefDialogAuto.Show), this);
        }

        /// <summary>
        /// ラベルダイアログを表示します。
        /// </summary>
        /// <param name="row">データ行。</param>
        private void ShowLabelDialog(int row)
        {
            //必要なラベルを取得する。
            BELabel label = Controller.LabelList.Find(delegate(BELabel lab) { return lab.Id == m_BEInputSlip.DataList[row].LabelId; });
            // The row's own LabelId is tried first. If no label in Controller.LabelList matches
            // it, the configured initial label from RefAndInputSetting is tried instead, and label
            // may still end up null when neither matches.
            if (label == null)
            {
                //初期値を取得する条件を満たしていないので
                //条件を満たすラベルを探す
                int initLabelId = Controller.RefAndInputSetting.InitLabel;
                label = Controller.LabelList.Find(delegate(BELabel lab) { return lab.Id == initLabelId; });
            }
            using (AccLabelDialog labelDialog = new AccLabelDialog())
            {
                labelDialog.LabelList.AddRange(Controller.LabelList);
                labelDialog.LabelText = m_BEInputSlip.DataList[row].LabelString;
                labelDialog.SelectedLabel = label;
                // Delete is offered only when a real label is preselected, so a row without a
                // label cannot be cleared again.
                labelDialog.DeleteEnabled = !BELabel.IsNullOrEmpty(label);

                // ShowDialog blocks until the user closes the dialog, and the using block disposes
                // it after its result has been read.
                labelDialog.ShowDialog(this);

                BEJournalLabel journalLabel = null;

                // On Update, labelDialog.SelectedLabel.Id is read directly, so this path depends
                // on the dialog returning Update only when a label is selected.
                if (labelDialog.LabelDialogResult == LabelDialogResult.Update)
                {
                    // A slip that is still being created exists only in memory, so the label is
                    // written straight into the row, the icon is refreshed and the slip is marked
                    // as changed.
                    if (Controller.State == JournalClientState.Created)
                    {
                        m_BEInputSlip.DataList[row].LabelId = labelDialog.SelectedLabel.Id;
                        m_BEInputSlip.DataList[row].LabelString = labelDialog.LabelText;
                        UpdateLabelIcon(row, labelDialog.LabelText);
                        Controller.BeginChanged();
                    }
                    else if (Controller.State == JournalClientState.Normal ||
                             Controller.State == JournalClientState.Changed)
                    {
                        // For an existing slip, a row with a nonzero DrId or CrId is treated as
                        // already stored. Such a row is changed through Controller.ModifyLabel
                        // with a label entity keyed by RemId and the header Id, together with the
                        // selected entity's header UpdateTime. A row without those ids is still
                        // local and is edited in memory like a new slip.
                        if (m_BEInputSlip.DataList[row].DrId != 0 || m_BEInputSlip.DataList[row].CrId != 0)
                        {
                            journalLabel = new BEJournalLabel
                            {
                                Id = m_BEInputSlip.DataList[row].RemId,
                                JournalHeaderId = m_BEInputSlip.Header.Id,
                                LabelId = labelDialog.SelectedLabel.Id,
                                LabelString = labelDialog.LabelText,
                                UpdateTime = Controller.SelectedEntity.Header.UpdateTime
                            };
                            Controller.ModifyLabel(journalLabel, row);
                        }
                        else
                        {
                            // The row has no stored debit or credit id yet, so the label goes only
                            // into the in-memory row and BeginChanged marks the slip as modified.
                            m_BEInputSlip.DataList[row].LabelId = labelDialog.SelectedLabel.Id;
                            m_BEInputSlip.DataList[row].LabelString = labelDialog.LabelText;
                            UpdateLabelIcon(row, labelDialog.LabelText);
                            Controller.BeginChanged();
                        }
                    }
                }
                else if (labelDialog.LabelDialogResult == LabelDialogResult.Delete)
                {
                    // Delete mirrors Update but writes LabelId 0 and an empty string, which is the
                    // row's "no label" state checked again when the dialog is next opened.
                    if (Controller.State == JournalClientState.Created)
                    {
                        m_BEInputSlip.DataList[row].LabelId = 0;
                        m_BEInputSlip.DataList[row].LabelString = string.Empty;
                        UpdateLabelIcon(row, string.Empty);
                    }
                    else if (Controller.State == JournalClientState.Normal ||
                             Controller.State == JournalClientState.Changed)
                    {
                        // The same stored-row test as for Update decides whether the cleared label
                        // is sent through Controller.ModifyLabel or written only in memory. Any
                        // Controller.State other than Created, Normal or Changed leaves the row
                        // untouched in both branches.
                        if (m_BEInputSlip.DataList[row].DrId != 0 || m_BEInputSlip.DataList[row].CrId != 0)
                        {
                            journalLabel = new BEJournalLabel
                            {
                                Id = m_BEInputSlip.DataList[row].RemId,
                                JournalHeaderId = m_BEInputSlip.Header.Id,
                                LabelId = 0,
                                LabelString = string.Empty,
                                UpdateTime = Controller.SelectedEntity.Header.UpdateTime
                            };
                            Controller.ModifyLabel(journalLabel, row);
                        }
                        else
                        {
                            m_BEInputSlip.DataList[row].LabelId = 0;
                            m_BEInputSlip.DataList[row].LabelString = string.Empty;
                            UpdateLabelIcon(row, string.Empty);
                            Controller.BeginChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 入出金種別設定ダイアログを表示します。
        /// </summary>
        /// <param name="row">データ列</param>
        private void ShowInTranDialog(int row)
        {
            // The dialog is seeded with the transaction name list, the row's current InTranType
            // and the company's BuManageMode. VisibleCheckBox turns on the dialog's checkbox
            // option, and ReflectAll is read after the dialog closes.
            using (var inTranDialog = new AccInTranSettingsDialog(Controller.InTranNameList, m_BEInputSlip.DataList[row].InTranType, Controller.Comp.BuManageMode))
            {
                inTranDialog.VisibleCheckBox = true;
                // Any result other than OK, such as the user cancelling, leaves every row
                // unchanged.
                if(inTranDialog.ShowDialog(this) != DialogResult.OK) return;

                if (Controller.State == JournalClientState.Created)
                {
                    // With ReflectAll on a new slip, the chosen type is copied in memory to rows
                    // that hold any input, plus the current row even if it is still blank.
                    if (inTranDialog.ReflectAll)
                    {
                        //全行反映
                        for (int i = 0; i < m_BEInputSlip.DataList.Count; i++)
                        {
                            // A row counts as used when any of its kmk, hojo or sho ids or either
                            // money amount is nonzero, or when it is the current row. For example,
                            // with three rows where row 2 is blank and row 0 is current, rows 0
                            // and 1 are updated and row 2 keeps its old type.
                            if (m_BEInputSlip.DataList[i].DrKmkId != 0 || m_BEInputSlip.DataList[i].CrKmkId != 0
                                || m_BEInputSlip.DataList[i].DrHojoId != 0 || m_BEInputSlip.DataList[i].CrHojoId != 0
                                || m_BEInputSlip.DataList[i].DrShoId != 0 || m_BEInputSlip.DataList[i].CrShoId != 0
                                || m_BEInputSlip.DataList[i].DrMoney != 0.0M || m_BEInputSlip.DataList[i].CrMoney != 0.0M
                                || row == i)
                            {
                                m_BEInputSlip.DataList[i].InTranType = inTranDialog.SelectedInTranType;
                                UpdateInTranIcon(i);

                                // Manual marks the row's transaction type as picked by the user;
                                // it is set on every row that was updated here, in the same pass
                                // as its icon refresh.
                                m_InTranSettings[i].Manual = true;  // 取引内容選択済み
                            }
                        }
                    }
                    else
                    {
                        //カレント行のみ反映
                        m_BEInputSlip.DataList[row].InTranType = inTranDialog.SelectedInTranType;
                        UpdateInTranIcon(row);

                        m_InTranSettings[row].Manual = true;                            // 取引内容選択済み
                    }
                    Controller.BeginChanged();
                }
                else if (Controller.State == JournalClientState.Normal ||
                         Controller.State == JournalClientState.Changed)
                {
                    // For an existing slip, ReflectAll sends a single header-level entity without
                    // a row Id to Controller.BatchModifyInTranName, passing the current row index,
                    // instead of editing rows one by one.
                    if (inTranDialog.ReflectAll)
                    {
                        //全行反映
                        BEJournalInTran journalInTran = new BEJournalInTran
                        {
                            JournalHeaderId = m_BEInputSlip.Header.Id,
                            InTranType = inTranDialog.SelectedInTranType,
                            UpdateTime = Controller.SelectedEntity.Header.UpdateTime
                        };
                        Controller.BatchModifyInTranName(journalInTran, row);
                    }
                    else
                    {
                        //カレント行のみ反映
                        if (m_BEInputSlip.DataList[row].DrId != 0 || m_BEInputSlip.DataList[row].CrId != 0)
                        {
                            // Only the current row is changed here. Because it already has a
                            // stored debit or credit id, the change goes through
                            // Controller.ModifyInTranName, keyed by RemId and the header Id with
                            // the selected entity's header UpdateTime.
                            BEJournalInTran journalInTran = new BEJournalInTran
                            {
                                Id = m_BEInputSlip.DataList[row].RemId,
                                JournalHeaderId = m_BEInputSlip.Header.Id,
                                InTranType = inTranDialog.SelectedInTranType,
                                UpdateTime = Controller.SelectedEntity.Header.UpdateTime
                            };
                            Controller.ModifyInTranName(journalInTran, row);

                            // Manual is set right after ModifyInTranName returns, while InTranType
                            // itself is left for the controller path to apply.
                            m_InTranSettings[row].Manual = true;
                        }
                        else
                        {
                            m_BEInputSlip.DataList[row].InTranType = inTranDialog.SelectedInTranType;
                            UpdateInTranIcon(row);

                            m_InTranSettings[row].Manual = true;                        // 取引内容選択済み

                            Controller.BeginChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 現在 Focus が当たっているコントロールを返します。
        /// </summary>
        /// <param name="controls"></param>
        /// <returns></returns>
        private Control FindFocusedControl(Control.ControlCollection controls)
        {
            // Returns null when no control in the collection contains focus, including when a
            // container reports focus but none of its own children does.
            Control focusedControl = null;

            foreach (Control control in controls)
            {
                if (control.ContainsFocus)
                {
                    // These layout and table types only hold other controls, so the search goes
                    // down into their children to reach the actual focused control. Any other
                    // control that contains focus is returned as it is.
                    if ((control is TormetoFlowLayoutPanel) ||
                        (control is TableLayoutPanel) ||
                        (control is TormetoPanel) ||
                        (control is TabControl) ||
                        (control is TabPage) ||
                        (control is TORMETO.Acc.Client.Journal.N310.N310TormetoTable))
                    {
                        // The loop stops at the first control that contains focus; at most one
                        // branch of the tree is followed at each level.
                        focusedControl = FindFocusedControl(control.Controls);
                        break;
                    }
                    else
                    {
                        focusedControl = control;
                        break;
                    }
                }
            }

            // The result is the innermost non-container control on the focus path, or null.
            return focusedControl;
        }

        /// <summary>
        /// 現在の仕訳入力項目が、指定された推移タイプの仕訳項目を指定しているか否かを返します。
        /// </summary>
        /// <param name="row">現在の仕訳入力項目のインデックス。</param>
        /// <param name="drCrMode">表から見て</param>
        /// <param name="type">補助推移タイプ。</param>
        /// <returns>指定された推移タイプの仕訳項目であれば選択されている補助、それ以外は null。</returns>
        private BEHojo GetSelectedItem(int row, DrCrMode drCrMode, HojoType type)
        {
            // Hojo and Cyu both read the row's hojo id, while Sho reads the sho id; all three
            // resolve through JournalMasters.GetHojo. An id of 0 or below, or an id with no
            // matching master, gives null. Any other HojoType throws.
            switch (type)
            {
                case HojoType.Hojo:
                case HojoType.Cyu:
                    int hojoId = GetHojoId(row, drCrMode);
                    if (hojoId > 0)
                    {
                        BEHojo hojo = Controller.JournalMasters.GetHojo(hojoId);
                        if (hojo != null)
                        {
                            return hojo;
                        }
                    }
                    break;
                case HojoType.Sho:
                    int shoId = GetShoId(row, drCrMode);
                    if (shoId > 0)
                    {
                        BEHojo sho = Controller.JournalMasters.GetHojo(shoId);
                        if (sho != null)
                        {
                            return sho;
                        }
                    }
                    break;
                default:
                    throw new TormetoException("想定していない補助タイプが設定されています。");
            }
            // Reached only through a break, meaning no positive id or no master was found for the
            // given side.
            return null;
        }

        /// <summary>
        /// 借方科目 ID または貸方科目 ID を返します。
        /// </summary>
        /// <param name="drCrMode">表から見て</param>
        /// <returns>取得した借方科目 ID または貸方科目 ID を返します。</returns>
        private int GetKmkId(DrCrMode drCrMode)
        {
            // Unlike the other id getters, this one takes no row; it reads the kmk currently
            // chosen in the debit or credit code-setting control, not the value stored in the row.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    if (CodeSettingDr.SelectedKmk != null)
                    {
                        return CodeSettingDr.SelectedKmk.Id;
                    }
                    break;
                case DrCrMode.Cr:

                    if (CodeSettingCr.SelectedKmk != null)
                    {
                        return CodeSettingCr.SelectedKmk.Id;
                    }
                    break;

                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }

            // No selected kmk on the requested side yields 0, which CalcTax treats as "no kmk" and
            // then skips the tax calculation.
            return 0;
        }

        /// <summary>
        /// 借方科目 ID、貸方科目 ID を設定します。
        /// </summary>
        /// <param name="row">データの行</param>
        /// <param name="drCrMode">表から見て</param>
        /// <param name="kmkId">科目 ID</param>
        private void SetKmkId(int row, DrCrMode drCrMode, int kmkId)
        {
            // Writes the kmk id into the row field for the given side only; the other side's field
            // is left as it was.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_BEInputSlip.DataList[row].DrKmkId = kmkId;
                    break;
                case DrCrMode.Cr:
                    m_BEInputSlip.DataList[row].CrKmkId = kmkId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方補助 ID、貸方補助 ID を取得します。
        /// </summary>
        /// <param name="row">データの行</param>
        /// <param name="drCrMode">表から見て</param>
        /// <returns>取得した借方補助 ID または貸方補助 ID。</returns>
        private int GetHojoId(int row, DrCrMode drCrMode)
        {
            // Reads the stored hojo id for one side of a row, and the result is 0 when that side
            // has none. The row index is not range-checked here.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_BEInputSlip.DataList[row].DrHojoId;
                case DrCrMode.Cr:
                    return m_BEInputSlip.DataList[row].CrHojoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方補助 ID、貸方補助 ID を設定します。
        /// </summary>
        /// <param name="row">データの行</param>
        /// <param name="drCrMode">表から見て</param>
        /// <param name="hojoId">補助 ID</param>
        private void SetHojoId(int row, DrCrMode drCrMode, int hojoId)
        {
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_BEInputSlip.DataList[row].DrHojoId = hojoId;
                    break;
                case DrCrMode.Cr:
                    m_BEInputSlip.DataList[row].CrHojoId = hojoId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方部門 ID、貸方部門 ID を取得します。
        /// </summary>
        /// <param name="row">データの行</param>
        /// <param name="drCrMode">表から見て</param>
        /// <returns>取得した借方部門 ID または貸方部門 ID。</returns>
        private int GetShoId(int row, DrCrMode drCrMode)
        {
            // Same pattern as GetHojoId but for the sho id; GetSelectedItem and the rounding
            // lookups call it only after a hojo has been resolved.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_BEInputSlip.DataList[row].DrShoId;
                case DrCrMode.Cr:
                    return m_BEInputSlip.DataList[row].CrShoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方部門 ID、貸方部門 ID を設定します。
        /// </summary>
        /// <param name="row">データの行</param>
        /// <param name="drCrMode">表から見て</param>
        /// <param name="shoId">部門 ID</param>
        private void SetShoId(int row, DrCrMode drCrMode, int shoId)
        {
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_BEInputSlip.DataList[row].DrShoId = shoId;
                    break;
                case DrCrMode.Cr:
                    m_BEInputSlip.DataList[row].CrShoId = shoId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 科目の借方税区分ＩＤまたは貸方税区分ＩＤを取得します。
        /// </summary>
        /// <param name="kmk">科目クラス。</param>
        /// <param name="drCrMode">表から見て</param>
        /// <returns>取得した借方税区分ＩＤまたは貸方税区分ＩＤ。</returns>
        private int GetTaxClassId(BEKmk kmk, DrCrMode drCrMode)
        {
            // Chooses the kmk master's debit or credit tax class id; kmk must not be null, because
            // the field is read without a check.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return kmk.DrTaxClassId;
                case DrCrMode.Cr:
                    return kmk.CrTaxClassId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 補助の借方税区分ＩＤまたは貸方税区分ＩＤを取得します。
        /// </summary>
        /// <param name="hojo">補助クラス。</param>
        /// <param name="drCrMode">表から見て</param>
        /// <returns>取得した借方税区分ＩＤまたは貸方税区分ＩＤ。</returns>
        private int GetTaxClassId(BEHojo hojo, DrCrMode drCrMode)
        {
            // The hojo variant is used for both hojo and sho masters, since sho entries are also
            // BEHojo objects.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return hojo.DrTaxClassId;
                case DrCrMode.Cr:
                    return hojo.CrTaxClassId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方税区分ＩＤ、貸方税区分ＩＤを取得します。
        /// </summary>
        /// <param name="row">データの行</param>
        /// <param name="drCrMode">表から見て</param>
        /// <returns>取得した借方税区分ＩＤ、または貸方税区分ＩＤ。</returns>
        private int GetTaxClassId(int row, DrCrMode drCrMode)
        {
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_BEInputSlip.DataList[row].DrTaxClassId;
                case DrCrMode.Cr:
                    return m_BEInputSlip.DataList[row].CrTaxClassId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 借方税区分ＩＤ、貸方税区分ＩＤを設定します。
        /// </summary>
        /// <param name="row">データの行</param>
        /// <param name="drCrMode">表から見て</param>
        /// <param name="taxClassId">税区分 ID</param>
        private void SetTaxClassId(int row, DrCrMode drCrMode, int taxClassId)
        {
            // Each case returns directly, so exactly one side's tax class id changes per call.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_BEInputSlip.DataList[row].DrTaxClassId = taxClassId;
                    return;
                case DrCrMode.Cr:
                    m_BEInputSlip.DataList[row].CrTaxClassId = taxClassId;
                    return;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 金額を取得します。
        /// </summary>
        /// <param name="drCrMode">表から見て</param>
        /// <param name="row">データの行数。</param>
        /// <returns>指定された行・貸借区分の金額。</returns>
        private decimal GetMoney(int row, DrCrMode drCrMode)
        {
            // Returns the amount stored for the given side of the row; CalcTax reads it both as
            // the tax base and as the value mirrored to the other side.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_BEInputSlip.DataList[row].DrMoney;
                case DrCrMode.Cr:
                    return m_BEInputSlip.DataList[row].CrMoney;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 税額を取得します。
        /// </summary>
        /// <param name="row">データの行数。</param>
        /// <param name="drCrMode">表から見て</param>
        /// <returns>指定された行・貸借区分の金額。</returns>
        private decimal GetTaxMoney(int row, DrCrMode drCrMode)
        {
            // Returns the tax stored for the given side of the row; CalcMoney reads the same
            // DrTaxMoney and CrTaxMoney fields directly instead of calling this getter.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    return m_BEInputSlip.DataList[row].DrTaxMoney;
                case DrCrMode.Cr:
                    return m_BEInputSlip.DataList[row].CrTaxMoney;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 税算出の基準となる金額を設定します。
        /// </summary>
        /// <param name="row">データの行</param>
        /// <param name="drCrMode">表から見て</param>
        /// <param name="money">金額</param>
        private void SetTaxOrgMoney(int row, DrCrMode drCrMode, decimal money)
        {
            // CalcTax resets this value to 0 at the start of its tax path and writes it again once
            // the tax has been computed.
            switch (drCrMode)
            {
                case DrCrMode.Dr:
                    m_BEInputSlip.DataList[row].DrTaxOrgMoney = money;
                    break;
                case DrCrMode.Cr:
                    m_BEInputSlip.DataList[row].CrTaxOrgMoney = money;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// IDrCrDefine を取得します。
        /// </summary>
        /// <param name="drCrMode">表から見て</param>
        /// <returns>DrCrDefineクラスのインスタンス。</returns>
        private IDrCrDefine GetDrCrDefine(DrCrMode drCrMode)
        {
            // Hands back one of the two per-side definition objects held in m_DrDefine and
            // m_CrDefine, so callers can work with one side without checking the mode themselves.
            switch (drCrMode)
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
        /// 保持する科目、補助、部門情報から優先度に応じて適用する税区分IDを算出して返します。
        /// </summary>
        /// <param name="kmkId">使用する税区分IDを算出する基となる科目ID。</param>
        /// <param name="hojoId">使用する税区分IDを算出する基となる補助ID。</param>
        /// <param name="shoId">使用する税区分IDを算出する基となる部門ID。</param>
        /// <param name="drCr">取得する貸借情報。</param>
        /// <returns>処理の結果取得した税区分ID。</returns>
        private int GetTaxClassId(int kmkId, int hojoId, int shoId, DrCrMode drCr)
        {
            // The lookup order is sho, then hojo, then kmk. The first master whose tax class id
            // SwitchTaxClass turns into a non-null class for LabeledDate.IntDate wins. For
            // example, if the sho gives no class and the hojo gives class 12, the result is 12 and
            // the kmk is never read.
            BETaxClass taxClass;
            BEHojo hojo;
            BEKmk kmk;
            // チェックする部門を取得する
            hojo = Controller.JournalMasters.GetHojo(shoId);
            // The same hojo variable is reused for the sho and then the hojo, because both are
            // looked up through GetHojo.
            if (hojo != null)
            {
                // SwitchTaxClass receives the slip's date and the controller's tax class list. A
                // null result means this level gives no usable class, and the lookup moves on to
                // the next level.
                taxClass = ClCommon.ClTool.SwitchTaxClass(GetTaxClassId(hojo, drCr), LabeledDate.IntDate, Controller.TaxClassList);
                if (taxClass != null)
                {
                    return taxClass.Id;
                }
            }
            // チェックする補助を取得する
            hojo = Controller.JournalMasters.GetHojo(hojoId);
            if (hojo != null)
            {
                taxClass = ClCommon.ClTool.SwitchTaxClass(GetTaxClassId(hojo, drCr), LabeledDate.IntDate, Controller.TaxClassList);
                if (taxClass != null)
                {
                    return taxClass.Id;
                }
            }
            // チェックする科目を取得する
            kmk = Controller.JournalMasters.GetKmk(kmkId, false);
            if (kmk != null)
            {
                taxClass = ClCommon.ClTool.SwitchTaxClass(GetTaxClassId(kmk, drCr), LabeledDate.IntDate, Controller.TaxClassList);
                if (taxClass != null)
                {
                    return taxClass.Id;
                }
            }

            // 0 means none of the three levels produced a tax class, and callers treat it as "no
            // tax class".
            return 0;
        }

        /// <summary>
        /// 合計金額をフッター欄に表示修正
        /// </summary>
        public void CalcMoney()
        {
            // Totals start at zero and are summed over every row, including blank ones, which add
            // nothing.
            decimal drTotal = default(decimal);
            decimal crTotal = default(decimal);

            //                同一行に入金、出金入力は不可能のため、ここでチェックしない
            m_BEInputSlip.DataList.ForEach(delegate(BEInputSlipData data)
                {
                    drTotal += data.DrMoney;
                    // Tax is added into the totals only when m_TaxCalcMode is Bottom. For a row
                    // with 1000 money and 100 tax, the debit total grows by 1100 in Bottom mode
                    // and by 1000 in any other mode.
                    if (m_TaxCalcMode == TaxCalcMode.Bottom)
                    {
                        drTotal += data.DrTaxMoney;
                    }

                    crTotal += data.CrMoney;
                    if (m_TaxCalcMode == TaxCalcMode.Bottom)
                    {
                        crTotal += data.CrTaxMoney;
                    }
                });

            // Only the footer cell for the current money side is written. With no table controller
            // yet, the debit total is used, and the other side's computed total is discarded.
            switch (m_TableController != null ? m_TableController.DrCrMoneyMode : DrCrMode.Dr)
            {
                case DrCrMode.Dr:
                    Table.TableControl.SetFootCellValue("DrTotal", drTotal);
                    break;
                case DrCrMode.Cr:
                    Table.TableControl.SetFootCellValue("CrTotal", crTotal);
                    break;
            }
        }

        /// <summary>
        /// 税計算を行います。
        /// </summary>
        /// <param name="row">カレント行。</param>
        /// <param name="drCrMode">表から見て</param>
        private void CalcTax(int row, DrCrMode drCrMode)
        {
            // CalcTax reads m_TableController.DrCrMoneyMode directly, so it expects the table
            // controller to exist, whereas CalcMoney falls back to Dr when it is null.
            decimal orgMoney = default(decimal);

            // For the side that is not the money side, no tax is computed; that side just receives
            // the money of the opposite side through SetReverseDrCrMoney, and the method returns.
            if (drCrMode != m_TableController.DrCrMoneyMode)
            {
                DrCrMode modeCur = drCrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr;
                orgMoney = GetMoney(row, modeCur);
                SetReverseDrCrMoney(row, drCrMode, orgMoney);
                return;
            }

            decimal calTaxMoney = default(decimal);
            TORMETO.BaseFramework.TaxRoundType roundType = TORMETO.BaseFramework.TaxRoundType.UseDefault;

            // A negative row means there is no current row, so the method stops before any per-row
            // field is written.
            if (row < 0)
            {
                return;
            }

            // TaxOrgMoney is cleared first so that the early returns below leave 0 in it, rather
            // than a value from an earlier calculation.
            SetTaxOrgMoney(row, drCrMode, 0.0M);

            // The kmk comes from the code-setting control, while the tax class comes from the row,
            // so the two can differ while the user is still editing.
            int kmkId = GetKmkId(drCrMode);

            orgMoney = GetMoney(row, drCrMode);

            // Without a resolvable tax class for the row, the tax is set to zero and the method
            // returns without refreshing the footer totals.
            BETaxClass taxClass = Controller.JournalMasters.GetTaxClass(GetTaxClassId(row, drCrMode));
            if (taxClass == null)
            {
                SetTaxMoney(row, drCrMode, decimal.Zero);
                return;
            }

            BEKmk kmk = Controller.JournalMasters.GetKmk(kmkId, false);
            // A missing kmk or a kmk that JournalCommonTools identifies as a consumption tax kmk
            // gets no tax of its own, so the tax is zeroed and the totals are refreshed.
            if (kmk == null || JournalCommonTools.IsConsumptionTaxKmk(kmk))
            {
                SetTaxMoney(row, drCrMode, decimal.Zero);

                CalcMoney();

                return;
            }

            // Rounding follows the sho, hojo, kmk and company chain of the three-argument
            // overload, using the kmk already loaded above.
            roundType = GetTaxRoundType(row, drCrMode, kmk);

            // Tax is computed only when a kmk is chosen, the amount is nonzero and a tax
            // calculation mode is active; otherwise calTaxMoney stays 0 and the row's tax is
            // written as zero.
            if (kmkId != 0 && orgMoney != 0.0M && m_TaxCalcMode != TaxCalcMode.None)
            {
                calTaxMoney = JournalCommonTools.CalcTaxMoney(orgMoney, taxClass, m_TaxCalcMode, roundType, Controller.Comp);
            }

            SetMoney(row, drCrMode, orgMoney);
            SetTaxMoney(row, drCrMode, calTaxMoney);
            // The mode was already checked at the top of the method, so the mirror step runs on
            // every path that reaches it and copies the money to the opposite side.
            if (drCrMode == m_TableController.DrCrMoneyMode)
            {
                SetReverseDrCrMoney(row, drCrMode == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr, orgMoney);
            }

            // After the tax has been computed, TaxOrgMoney receives the computed tax amount, not
            // the original money.
            SetTaxOrgMoney(row, drCrMode, calTaxMoney);

            // Totals are refreshed last, after money, tax and the mirrored amount have all been
            // written, so the footer matches the row.
            CalcMoney();
        }

        /// <summary>
        /// 消費税の計算端数処理区分を取得します。
        /// </summary>
        /// <param name="row">現在の行。</param>
        /// <param name="drCrMode">表から見て</param>
        /// <returns>取得した科目または補助の計算単数処理区分。</returns>
        private TaxRoundType GetTaxRoundType(int row, DrCrMode drCrMode)
        {
            // This overload loads the kmk itself from the code-setting control. A hojo is looked
            // up only when that kmk has a hojo or cyu count, and a sho only when the hojo has a
            // sho count.
            BEKmk kmk = null;
            BEHojo hojo = null;
            BEHojo sho = null;

            kmk = Controller.JournalMasters.GetKmk(GetKmkId(drCrMode), false);
            if (kmk != null)
            {
                if (kmk.HojoCount > 0 || kmk.CyuCount > 0)
                {
                    hojo = Controller.JournalMasters.GetHojo(GetHojoId(row, drCrMode));
                }
            }
            if (hojo != null)
            {
                if (hojo.ShoCount > 0)
                {
                    sho = Controller.JournalMasters.GetHojo(GetShoId(row, drCrMode));
                }
            }

            // Priority runs from sho to hojo to kmk, and UseDefault at one level passes the choice
            // to the next. If the kmk is also UseDefault, the company's rounding mode from
            // Controller.XComp.Comp is used.
            if (sho != null && sho.TaxRoundMode != TaxRoundType.UseDefault)
            {
                return sho.TaxRoundMode;
            }
            else if (hojo != null && hojo.TaxRoundMode != TaxRoundType.UseDefault)
            {
                return hojo.TaxRoundMode;
            }
            else if (kmk != null)
            {
                if (kmk.TaxRoundMode != TaxRoundType.UseDefault)
                {
                    return kmk.TaxRoundMode;
                }
                else
                {
                    return Controller.XComp.Comp.TaxRoundMode;
                }
            }
            // Reached only when no kmk was found. This overload then returns UseDefault, whereas
            // the three-argument overload returns the company mode for a missing kmk.
            return TaxRoundType.UseDefault;
        }

        /// <summary>
        /// 消費税の計算端数処理区分を取得します。
        /// </summary>
        /// <param name="row">現在の行。</param>
        /// <param name="drCrMode">表から見て</param>
        /// <param name="kmk">科目情報。</param>
        /// <returns>取得した科目または補助の計算単数処理区分。</returns>
        private TaxRoundType GetTaxRoundType(int row, DrCrMode drCrMode, BEKmk kmk)
        {
            // With no kmk there is nothing more specific to consult, so the company-wide rounding
            // mode is returned directly.
            if (kmk == null)
            {
                return Controller.XComp.Comp.TaxRoundMode;
            }

            // A kmk with neither hojo nor cyu entries cannot have a hojo or sho level, so the kmk
            // chain decides.
            if (kmk.HojoCount == 0 && kmk.CyuCount == 0)
            {
                return GetTaxRoundTypeKmk(kmk);
            }

            // If the row's hojo id has no matching master, the kmk chain is used, just as if the
            // kmk had no hojo.
            BEHojo hojo = Controller.JournalMasters.GetHojo(GetHojoId(row, drCrMode));
            if (hojo == null)
            {
                return GetTaxRoundTypeKmk(kmk);
            }

            // A hojo without sho entries ends the chain at the hojo level; GetTaxRoundTypeHojo
            // falls back to the kmk and then to the company when the hojo says UseDefault.
            if (hojo.ShoCount == 0)
            {
                return GetTaxRoundTypeHojo(hojo, kmk);
            }

            BEHojo sho = Controller.JournalMasters.GetHojo(GetShoId(row, drCrMode));
            if (sho == null)
            {
                return GetTaxRoundTypeHojo(hojo, kmk);
            }
            // Sho, hojo and kmk are all resolved here and passed together to GetTaxRoundTypeSho,
            // which receives the full chain so later levels can be consulted.
            return GetTaxRoundTypeSho(sho, hojo, kmk);
        }

        /// <summary>
        /// 科目の計算単数処理区分を取得します。
        /// </summary>
        /// <param name="kmk">科目情報。</param>
        /// <returns>取得した科目の計算単数処理区分。</returns>
        private TaxRoundType GetTaxRoundTypeKmk(BEKmk kmk)
        {
            // A null kmk or a kmk set to UseDefault both give the company rounding mode, so this
            // helper always returns a mode taken from a master.
            if (kmk != null && kmk.TaxRoundMode != TaxRoundType.UseDefault)
            {
                return kmk.TaxRoundMode;
            }
            return Controller.XComp.Comp.TaxRoundMode;
        }

        /// <summary>
        /// 補助の計算単数処理区分を取得します。
        /// </summary>
        /// <param name="hojo">補助情報。</param>
        /// <param name="kmk">科目情報。</param>
        /// <returns>取得した補助の計算単数処理区分。</returns>
        private TaxRoundType GetTaxRoundTypeHojo(BEHojo hojo, BEKmk kmk)
        {
            // The hojo's own mode wins unless it is UseDefault or the hojo is null; in either case
            // the kmk and then the company decide.
            if (hojo != null && hojo.TaxRoundMode != TaxRoundType.UseDefault)
            {
                return hojo.TaxRoundMode;
            }
            return GetTaxRoundTypeKmk(kmk);
        }
        #endregion
    }
}
