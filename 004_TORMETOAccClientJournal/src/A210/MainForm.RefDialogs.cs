/*
 * Extends the journal entry form with helpers that mostly work on the slip held in m_BEInputSlip.
 * Small accessors read or write the debit-side or credit-side field of one row, chosen by a
 * DrCrMode value. The reference-dialog methods fill a popup list from the Controller's master
 * lists, place it under the reference button or a table cell, and open it through BeginInvoke, or
 * stop with an information message when there is nothing to show. The label and in-transaction
 * dialogs either change the row in memory and raise the changed flag, or, for a saved row in Read
 * or Edit state, build an entity and hand it to the Controller. A focus lookup and a header
 * validation come last.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Date;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 入力・編集画面のフォーム ( サーバ側でメインフォームとして使用される ) です。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase, TORMETO.ClientTemplates.OutputClients.IOutputMainForm
    {
        #region "伝票・BE操作系"

        /// <summary>
        /// 指定した貸借区分の行の取引先IDを取得する
        /// </summary>
        private int GetBuId(int row, DrCrMode drCr)
        {
            // The Get and Set helpers below share one rule: only Dr and Cr are valid, and any
            // other DrCrMode value throws TormetoArgumentException. The row must be a valid index
            // into DataList.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_BEInputSlip.DataList[row].DrBuId;
                case DrCrMode.Cr:
                    return m_BEInputSlip.DataList[row].CrBuId;
            }

            // Reached only when drCr is neither Dr nor Cr, because both matched cases return
            // first.
            throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
        }
        /// <summary>
        /// 指定した貸借区分の行の取引先IDを設定する
        /// </summary>
        private void SetBuId(int row, DrCrMode drCr, int buId)
        {
            // The method makes no other call, so any redraw, icon update or changed-flag update
            // after a write is left to the caller.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_BEInputSlip.DataList[row].DrBuId = buId;
                    break;
                case DrCrMode.Cr:
                    m_BEInputSlip.DataList[row].CrBuId = buId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 指定した貸借区分の行の内消費税区分IDを取得する
        /// </summary>
        private int GetTaxClassId(int row, DrCrMode drCr)
        {
            // This overload reads the row of the slip; the overload below reads the default tax
            // class of a sub-account entity.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_BEInputSlip.DataList[row].DrTaxClassId;
                case DrCrMode.Cr:
                    return m_BEInputSlip.DataList[row].CrTaxClassId;
            }

            throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
        }

        /// <summary>
        /// 指定した貸借区分の補助科目の内消費税区分IDを取得する
        /// </summary>
        private int GetTaxClassId(BEHojo hojo, DrCrMode drCr)
        {
            // The hojo argument is cast to BEHojoSimple only inside a matched case, so an unknown
            // drCr still throws TormetoArgumentException, while a hojo of another type throws
            // InvalidCastException.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return ((BEHojoSimple)hojo).DrTaxClassId;
                case DrCrMode.Cr:
                    return ((BEHojoSimple)hojo).CrTaxClassId;
            }

            throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
        }

        /// <summary>
        /// 指定した貸借区分の行の内消費税区分IDを設定する
        /// </summary>
        private void SetTaxClassId(int row, DrCrMode drCr, int taxClassId)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_BEInputSlip.DataList[row].DrTaxClassId = taxClassId;
                    break;
                case DrCrMode.Cr:
                    m_BEInputSlip.DataList[row].CrTaxClassId = taxClassId;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 指定した貸借区分の行の消費税計算区分を取得する
        /// </summary>
        private TaxCalcMode GetTaxCalcMode(int row, DrCrMode drCr)
        {
            // Returns the calculation mode stored on the row itself, not on the tax class master.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_BEInputSlip.DataList[row].DrTaxCalcMode;
                case DrCrMode.Cr:
                    return m_BEInputSlip.DataList[row].CrTaxCalcMode;
            }

            throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
        }

        /// <summary>
        /// 指定した貸借区分の行の金額が手動設定かを取得する
        /// </summary>
        private bool GetIsManualSetting(int row, DrCrMode drCr)
        {
            // Unlike the other accessors, this one reads m_TaxCalcModeSettingInfoList, not the
            // slip, so that list must have an entry at every row index used in DataList.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr;
                case DrCrMode.Cr:
                    return m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr;
            }

            throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
        }

        #endregion

        #region "参照ダイアログ表示系"

        private void ShowHojoExRefDialog()
        {
            // Returns without any message when the dialog was never created; the list is rebuilt
            // from Controller.HojoList on every call, so items from an earlier call never remain.
            if (RefDialogHojoEx == null) { return; }

            RefDialogHojoEx.Location = ClTool.GetPopupLocation(Table.RefButton);
            RefDialogHojoEx.Items.Clear();
            RefDialogHojoEx.Items.AddRange(JournalCommonTools.CreateHojoRemList(
                Controller.HojoList));
            if (RefDialogHojoEx.HasDisplayItems == false)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // BeginInvoke posts Show to the message queue, so the popup opens after the current
            // event handler returns, with this form as owner; the other dialogs below are opened
            // the same way.
            BeginInvoke(new Action<IWin32Window>(RefDialogHojoEx.Show), this);
            return;
        }

        private void ShowTaxClassRefDialog(int row, string cellName)
        {
            if (RefDialogTax == null) { return; }

            RefDialogTax.Location = ClTool.GetPopupLocation(Table.RefButton);

            List<BETaxClass> filterTaxClassList = null;
            RefDialogTax.Items.Clear();

            BETaxClass taxClass = null;
            // A cell name of "DrTaxClassCode" selects the debit side; any other name selects the
            // credit side.
            if (cellName == "DrTaxClassCode")
            {
                taxClass = Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[row].DrTaxClassId);
            }
            else
            {
                taxClass = Controller.JournalMasters.GetTaxClass(m_BEInputSlip.DataList[row].CrTaxClassId);
            }

            // The list is first narrowed by the current tax class code. If the row has no tax
            // class, or the narrowed list is empty, the full company-filtered list is used
            // instead. For example, a row whose tax class id resolves to null leaves
            // filterTaxClassList null and falls to the else branch.
            if (taxClass != null)
            {
                filterTaxClassList = ClTool.GetFilteredTaxClassList(Controller.TaxClassList, taxClass.Code, Controller.XComp.Comp);
            }

            if (filterTaxClassList != null && filterTaxClassList.Count > 0)
            {
                RefDialogTax.Items.AddRange(filterTaxClassList);
            }
            else
            {
                RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(Controller.TaxClassList, Controller.XComp.Comp));
            }

            if (RefDialogTax.HasDisplayItems == false)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }
            // Preselects the row's current tax class, which may be null, and unchecks show-all so
            // the dialog opens on the list just built.
            RefDialogTax.SelectedItem = taxClass;
            RefDialogTax.ShowAllEntityCheckBoxChecked = false;

            BeginInvoke(new Action<IWin32Window>(RefDialogTax.Show), this);
            return;
        }

        private void ShowBuRefDialog(int row, string cellName)
        {
            // Unlike the other reference dialogs, the items are not rebuilt here; the check relies
            // on items already loaded into the dialog, and a missing dialog also shows the
            // message.
            if (RefDialogBu == null || RefDialogBu.HasDisplayItems == false)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            RefDialogBu.Location = ClTool.GetPopupLocation(Table.RefButton);
            // A cell name of "DrBuCode" selects the debit side; any other name selects the credit
            // side.
            if (cellName == "DrBuCode")
            {
                RefDialogBu.SelectedItem = Controller.JournalMasters
                    .GetBuEx(m_BEInputSlip.DataList[row].DrBuId, true);
            }
            else
            {
                RefDialogBu.SelectedItem = Controller.JournalMasters
                    .GetBuEx(m_BEInputSlip.DataList[row].CrBuId, true);
            }

            // 未登録の取引先コードを入力されていたら、
            // 入力されたテキストをセットする
            if (RefDialogBu.SelectedItem == null)
            {
                // When the row's stored id resolves to nothing, the text typed in the cell is
                // looked up as a code, scoped to the current Controller.MgrId.
                object value = GetOnLineValue(row, cellName, string.Empty);

                if (value != null)
                {
                    RefDialogBu.SelectedItem = Controller.JournalMasters
                        .GetBuEx(value.ToString(), true, Controller.MgrId);
                }
            }

            //SSC用取引先フィルタ制御
            if (ApplicationConfig.AppId == "Ssc20")
            {
                // For this one application id, whether the show-all check box can be used depends
                // on IsShowAllBuCheckedEnabled for the current manager; when it cannot, the box is
                // forced on.
                this.RefDialogBu.ShowAllEntityCheckBoxEnabled 
                    = IsShowAllBuCheckedEnabled(Controller.MgrId);
                //UI上、チェックボックスを非活性とする場合はフィルタを抑止
                if (this.RefDialogBu.ShowAllEntityCheckBoxEnabled == false)
                {
                    this.RefDialogBu.ShowAllEntityCheckBoxChecked = true; 
                }
            }
            
            BeginInvoke(new Action<IWin32Window>(RefDialogBu.Show), this);
        }

        /// <summary>
        /// 摘要検索ダイアログを表示します。
        /// </summary>
        private void ShowRemRefDialog()
        {
            // Returns silently when the dialog was never created; the row used is Table.InputRow,
            // not a parameter, and it is cast to IDrCrKmkAndHojo for the filter.
            if (RefDialogRem == null) { return; }

            RefDialogRem.Location = ClTool.GetPopupLocation(Table.RefButton);

            //始めに再描画(同じ摘要コードの摘要が表示されるのを防ぐ為)
            RefDialogRem.Items.Clear();
            List<BERem> filteredItems = Controller.JournalMasters
                .GetFilteredRemList((IDrCrKmkAndHojo)m_BEInputSlip.DataList[Table.InputRow]);
            //絞込みを行った摘要を表示
            if (filteredItems != null)
            {
                //総件数で場合分けを行う
                if (filteredItems.Count == Controller.RemList.Count)
                {
                    RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
                    RefDialogRem.ShowAllEntityCheckBoxVisible = false;
                }
                else
                {
                    RefDialogRem.ShowAllEntityCheckBoxEnabled = true;
                    RefDialogRem.ShowAllEntityCheckBoxVisible = true;
                    //仕訳摘要形式マスタ表示ボタンの下二行に変更するため。
                    RefDialogRem.ShowAllEntityCheckBoxText = "全摘要を表示する(&A)";
                }
                RefDialogRem.Items.AddRange(filteredItems);
            }

            if (RefDialogRem.HasDisplayItems == false)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            //始めは未選択の状態で表示する。
            RefDialogRem.SelectedItem = null;
            BeginInvoke(new Action<IWin32Window>(RefDialogRem.Show), this);
            return;
        }

        /// <summary>
        /// showMessage decides whether an empty list is announced; when it is false, an empty list
        /// returns silently.
        /// </summary>
        private void ShowAutoRefDialog(int row, bool showMessage)
        {
            if (RefDialogAuto == null) { return; }

            RefDialogAuto.Items.Clear();

            //自動仕訳表示
            List<BEAuto> listAuto = Controller.AutoList.FindAll(delegate(BEAuto auto)
            {
                // Keeps only auto journals with no manager, partner or account lock, and whose
                // MgrId is either 0 or the current manager, so an entry with MgrId 0 passes for
                // any manager.
                return auto.MgrLockType == MasterLockType.None
                    && auto.BuLockType == MasterLockType.None
                    && auto.KmkLockType == MasterLockType.None
                    && (auto.MgrId == 0 || auto.MgrId == Controller.MgrId);
            });

            RefDialogAuto.Items.AddRange(listAuto);
            if (RefDialogAuto.HasDisplayItems == false)
            {
                if (showMessage)
                {
                    ShowInformationMessage("表示できるデータがありません。");
                }
                return;
            }

            // Program ids A210 and A710 anchor the popup under the row's DrMoney cell, A220 and
            // A720 under DrKmkCode. Any other id leaves an empty rectangle, so the popup lands at
            // the form's client origin converted to screen coordinates.
            Rectangle popupRectangle = new Rectangle();
            if (ProgramId == "A210" || ProgramId == "A710")
            {
                popupRectangle = Table.GetCellRectangle(this, row, "DrMoney");
            }
            else if (ProgramId == "A220" || ProgramId == "A720")
            {
                popupRectangle = Table.GetCellRectangle(this, row, "DrKmkCode");
            }
            RefDialogAuto.Location = PointToScreen(new Point(popupRectangle.X, popupRectangle.Bottom));
            BeginInvoke(new Action<IWin32Window>(RefDialogAuto.Show), this);
        }

        /// <summary>
        /// 定型仕訳情報の表示
        /// </summary>
        private void ShowReserveRefDialog(int row)
        {
            // Uses the same per-program anchor cell as the auto journal dialog.
            Rectangle popupRectangle = new Rectangle();
            if (ProgramId == "A210" || ProgramId == "A710")
            {
                popupRectangle = Table.GetCellRectangle(this, row, "DrMoney");
            }
            else if (ProgramId == "A220" || ProgramId == "A720")
            {
                popupRectangle = Table.GetCellRectangle(this, row, "DrKmkCode");
            }
            List<BEReserve> listRsv = new List<BEReserve>();
            // Each reserved journal must pass three tests in order: no master lock, not already
            // used up, and visible to the logged-on user.
            listRsv = Controller.ReserveList.FindAll(delegate(BEReserve beReserve)
            {
                //マスタロック中の定型仕訳をのぞく
                if (beReserve.MgrLockType != MasterLockType.None
                    || beReserve.BuLockType != MasterLockType.None
                    || beReserve.KmkLockType != MasterLockType.None)
                {
                    return false;
                }

                //確定済の定型仕訳をのぞく
                if (beReserve.Type == ReserveJournalType.None)
                {
                    // An entry of type None counts as used up once it has any last registration
                    // date.
                    if (beReserve.LastRegistDate != IntDate.Empty)
                    {
                        return false;
                    }
                }
                else
                {
                    // For other types, an entry is used up only when it has a positive total and
                    // nothing remains. For example, TotalCount 12 with RemainCount 0 is dropped,
                    // while TotalCount 0 is kept whatever RemainCount holds.
                    if (beReserve.TotalCount > 0 && beReserve.RemainCount == 0)
                    {
                        return false;
                    }
                }

                //担当者設定されている場合は設定されている担当者のみ表示
                if (Controller.LogOnUser.ProgramLevel != ProgramLevel.Full)
                {
                    // Users below ProgramLevel.Full see an entry only when its ReserveUserList
                    // holds their own user id; full-level users see every entry that passed the
                    // earlier tests.
                    if (beReserve.ReserveUserList.Find(
                        delegate(BEReserveUser rsUser)
                        {
                            return rsUser.AreaUserId == Controller.LogOnUser.Id;
                        }) == null)
                    {
                        return false;
                    }
                }

                return true;
            });

            // 参照ダイアログが未定義か、該当データなしの場合
            if (RefDialogReserve == null || listRsv.Count == 0)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            if (listRsv.Count > 0)
            {
                RefDialogReserve.Location = PointToScreen(new Point(popupRectangle.X, popupRectangle.Bottom));
                RefDialogReserve.Items.Clear();
                RefDialogReserve.Items.AddRange(listRsv);
                // When launched from the reserve announcement, the dialog is shown with
                // ShowDialog, which blocks until it closes; otherwise it is posted with
                // BeginInvoke like the other dialogs.
                if (Controller.IsLaunchedByReserevAnnounce)
                {
                    //定型仕訳お知らせからおこなわれた呼び出しに対する
                    //モードレスダイアログの表示
                    if (!RefDialogReserve.Modal)
                    {
                        RefDialogReserve.ShowDialog(this);
                    }
                    else
                    {
                        //背面のフォームはモーダルを持つ場合
                        FormExtension.ActivateModal(this);
                    }
                }
                else
                {
                    BeginInvoke(new Action<IWin32Window>(RefDialogReserve.Show), this);
                }
            }
            else
            {
                //itemが0件の場合に出すメッセージ
                TormetoMessageBox.ShowInformation(this,
                    "表示できるデータがありません。",
                    this.ProgramName);
            }
            
        }

        /// <summary>
        /// ラベル参照ダイアログを表示
        /// </summary>
        private void ShowLabelDialog(int row)
        {
            // Preselects the row's own label; when no label matches its LabelId, the configured
            // initial label is tried, and if that is missing too, label stays null.
            BELabel label = Controller.LabelList.Find(
                delegate(BELabel item) { return item.Id == m_BEInputSlip.DataList[row].LabelId; });
            if (label == null)
            {
                int initLabelId = Controller.RefAndInputSetting.InitLabel;
                label = Controller.LabelList.Find(
                    delegate(BELabel item) { return item.Id == initLabelId; });
            }

            // The dialog is created per call and disposed when the using block ends.
            using (AccLabelDialog dialog = new AccLabelDialog())
            {
                dialog.LabelList.AddRange(Controller.LabelList);
                dialog.LabelText = m_BEInputSlip.DataList[row].LabelString;
                dialog.SelectedLabel = label;
                // Delete is offered only when a non-empty label is preselected.
                dialog.DeleteEnabled = !BELabel.IsNullOrEmpty(label);

                // ShowDialog blocks, so LabelDialogResult is read only after the dialog has
                // closed.
                dialog.ShowDialog(this);

                BEJournalLabel beLabel = null;
                if (dialog.LabelDialogResult == LabelDialogResult.Update)
                {
                    // On a new slip nothing is saved yet, so the label is written to the row, its
                    // icon redrawn and the changed flag raised.
                    if (Controller.State == JournalClientState.New)
                    {
                        m_BEInputSlip.DataList[row].LabelId = dialog.SelectedLabel.Id;
                        m_BEInputSlip.DataList[row].LabelString = dialog.LabelText;
                        UpdateLabelIcon(row);
                        Controller.BeginChanged(); //[PCSLELEDS-12555]ダイアログで入力情報変更した場合に変更フラグを更新
                    }
                    else if (Controller.State == JournalClientState.Read || Controller.State == JournalClientState.Edit)
                    {
                        // A nonzero DrId or CrId marks a row already stored, so the change goes to
                        // Controller.ModifyLabel, keyed by the row's RemId and the header id, with
                        // the selected entity's UpdateTime. A row with both ids 0 is still unsaved
                        // and is handled like a new slip.
                        if (m_BEInputSlip.DataList[row].DrId != 0 || m_BEInputSlip.DataList[row].CrId != 0)
                        {
                            beLabel = new BEJournalLabel()
                            {
                                Id = m_BEInputSlip.DataList[row].RemId,
                                JournalHeaderId = m_BEInputSlip.Header.Id,
                                LabelId = dialog.SelectedLabel.Id,
                                LabelString = dialog.LabelText,
                                UpdateTime = Controller.SelectedEntity.Header.UpdateTime
                            };
                            Controller.ModifyLabel(beLabel, row);
                        }
                        else
                        {
                            m_BEInputSlip.DataList[row].LabelId = dialog.SelectedLabel.Id;
                            m_BEInputSlip.DataList[row].LabelString = dialog.LabelText;
                            UpdateLabelIcon(row);
                            Controller.BeginChanged(); //[PCSLELEDS-12555]ダイアログで入力情報変更した場合に変更フラグを更新
                        }
                    }
                }
                else if (dialog.LabelDialogResult == LabelDialogResult.CancelAndDelete)
                {
                    // On a new entry, clearing the label resets the row and raises the changed
                    // flag, like the OK branch.
                    if (Controller.State == JournalClientState.New)
                    {
                        m_BEInputSlip.DataList[row].LabelId = 0;
                        m_BEInputSlip.DataList[row].LabelString = string.Empty;
                        UpdateLabelIcon(row);
                        Controller.BeginChanged(); //[PCSLELEDS-12555]ダイアログで入力情報変更した場合に変更フラグを更新
                    }
                    else if (Controller.State == JournalClientState.Read || Controller.State == JournalClientState.Edit)
                    {
                        // For a stored row, deletion is sent as a BEJournalLabel with LabelId 0
                        // and empty text. Any dialog result other than Update or CancelAndDelete,
                        // and any other client state, leaves the row unchanged.
                        if (m_BEInputSlip.DataList[row].DrId != 0 || m_BEInputSlip.DataList[row].CrId != 0)
                        {
                            beLabel = new BEJournalLabel()
                            {
                                Id = m_BEInputSlip.DataList[row].RemId,
                                JournalHeaderId = m_BEInputSlip.Header.Id,
                                LabelId = 0,
                                LabelString = string.Empty,
                                UpdateTime = Controller.SelectedEntity.Header.UpdateTime
                            };
                            Controller.ModifyLabel(beLabel, row);
                        }
                        else
                        {
                            m_BEInputSlip.DataList[row].LabelId = 0;
                            m_BEInputSlip.DataList[row].LabelString = string.Empty;
                            UpdateLabelIcon(row);
                            Controller.BeginChanged(); //[PCSLELEDS-12555]ダイアログで入力情報変更した場合に変更フラグを更新
                        }
                    }
                }
            }
        }

        private void ShowInTranDialog(int row)
        {
            // The dialog receives the name list, the row's current type and the company's partner
            // management mode.
            using (AccInTranSettingsDialog dlg = new AccInTranSettingsDialog(
                Controller.InTranNameList, m_BEInputSlip.DataList[row].InTranType,
                Controller.Comp.BuManageMode))
            {
                dlg.VisibleCheckBox = true;
                DialogResult result = dlg.ShowDialog(this);
                var beInTran = default(BEJournalInTran);
                // Any result other than OK returns with no change.
                if (result != DialogResult.OK) { return; }

                if (Controller.State == JournalClientState.New)
                {
                    if (dlg.ReflectAll)
                    {
                        // With ReflectAll on a new slip, the type is applied to every row that has
                        // any account, sub-account or sho id or a nonzero amount, plus the current
                        // row even if blank. For example, with five rows where rows 0 and 1 are
                        // filled and row 3 is current and blank, rows 0, 1 and 3 change while rows
                        // 2 and 4 keep their type.
                        for (int i = 0; i < this.m_BEInputSlip.DataList.Count; i++)
                        {
                            BEInputSlipData d = this.m_BEInputSlip.DataList[i];
                            if (d.DrKmkId != 0 || d.CrKmkId != 0 || d.DrHojoId != 0 || d.CrHojoId != 0 || d.DrShoId != 0 || d.CrShoId != 0 || d.DrMoney != decimal.Zero || d.CrMoney != decimal.Zero || row == i)
                            {
                                d.InTranType = dlg.SelectedInTranType;
                                UpdateInTranIcon(i);
                                // Manual marks the type as set by the user; m_InTranSettings must
                                // have an entry for each row index.
                                this.m_InTranSettings[i].Manual = true;
                            }
                        }
                    }
                    else
                    {
                        m_BEInputSlip.DataList[row].InTranType = dlg.SelectedInTranType;
                        UpdateInTranIcon(row);
                        this.m_InTranSettings[row].Manual = true;
                    }

                    // The changed flag is raised once after all rows are updated, then the method
                    // returns so the Read/Edit branch below is skipped.
                    Controller.BeginChanged();
                    return;
                }

                if (Controller.State == JournalClientState.Read
                    || Controller.State == JournalClientState.Edit)
                {
                    if (dlg.ReflectAll)
                    {
                        // In Read or Edit state, ReflectAll sends one entity carrying only the
                        // header id, with no row Id, to BatchModifyInTranName; no row icon or
                        // Manual flag is touched here.
                        beInTran = new BEJournalInTran()
                        {
                            JournalHeaderId = m_BEInputSlip.Header.Id,
                            InTranType = dlg.SelectedInTranType,
                            UpdateTime = Controller.SelectedEntity.Header.UpdateTime
                        };
                        Controller.BatchModifyInTranName(beInTran, row);
                    }
                    else
                    {
                        // A stored row goes through ModifyInTranName, keyed by its RemId; an
                        // unsaved row is changed locally as on a new slip. Any other client state
                        // makes no change after OK.
                        if (m_BEInputSlip.DataList[row].DrId != 0
                            || m_BEInputSlip.DataList[row].CrId != 0)
                        {
                            beInTran = new BEJournalInTran()
                            {
                                Id = m_BEInputSlip.DataList[row].RemId,
                                JournalHeaderId = m_BEInputSlip.Header.Id,
                                InTranType = dlg.SelectedInTranType,
                                UpdateTime = Controller.SelectedEntity.Header.UpdateTime
                            };
                            Controller.ModifyInTranName(beInTran, row);
                            this.m_InTranSettings[row].Manual = true;
                        }
                        else
                        {
                            //新規行での取引区分変更も変更対象とするため
                            m_BEInputSlip.DataList[row].InTranType = dlg.SelectedInTranType;
                            UpdateInTranIcon(row);
                            this.m_InTranSettings[row].Manual = true;
                            Controller.BeginChanged(); //[PCSLELEDS-12555]ダイアログで入力情報変更した場合に変更フラグを更新
                        }
                    }
                }
            }
        }

        #endregion

        #region "汎用ユーティリティ系"

        /// <summary>
        /// 指定したコンテナ内にフォーカスのあるコントロールを探します。
        /// 見つからなかった場合、null を返します。
        /// </summary>
        /// <param name="controls">検索を開始するコンテナ (ユーザコントロールやフォームなど) のコントロールのコレクション</param>
        /// <returns>フォーカスのあるコントロール (見つからなかった場合、null は返します)</returns>
        private Control FindFocusedControl(Control.ControlCollection controls)
        {
            Control ret = null;

            // ContainsFocus is true for the focused control and each of its ancestors, so at most
            // one child at each level can match, and the loop stops at the first.
            foreach (Control item in controls)
            {
                // 指定したコントロールにフォーカスが存在するか?
                // (指定したコントロールにフォーカスがなければ、ContainsFocus プロパティは false
                // を返します。下位のコントロールは記述しなくてすみます)
                if (item.ContainsFocus)
                {
                    // 指定したコントロールがコンテナか?
                    if ((item is TormetoFlowLayoutPanel)
                        || (item is TableLayoutPanel)
                        || (item is TormetoPanel)
                        || (item is TabControl)
                        || (item is TabPage))
                    {
                        // 指定したコントロールがコンテナならば、コンテナの子コントロールに対し再起呼び出しを行い、
                        // フォーカスのあるコントロールを探します
                        ret = FindFocusedControl(item.Controls);
                        // Only these five container types are descended into; any other control
                        // that contains focus, such as a user control, is itself returned. A
                        // container whose children report no focus yields null from the recursive
                        // call.
                        break;
                    }
                    else
                    {
                        // 指定したコントロールがコンテナでなければ、フォーカスのあるコントロールと判断できるので、
                        // 指定したコントロールを返します (処理続行の必要はない)
                        ret = item;
                        break;
                    }
                }
            }

            // Null when no control in the collection contains focus, including when the collection
            // is empty.
            return ret;
        }

        /// <summary>
        /// 伝票ヘッダーの入力項目の内容をチェックします。
        /// </summary>
        private bool ValidateHeader(BEInputSlip beInputSlip)
        {
            // The three checks run in order and only the first failure is reported; focus names
            // the control the user is sent to.
            string msg = string.Empty;
            Control focus = null;

            // 担当設定チェック
            if (beInputSlip.Header.MgrId < 1)
            {
                msg = ExclamationMessage.NoMgrSelected;
                focus = this.CodeSetMgr;
            }
            // 締切日付(仕訳)チェック
            else if (Controller.XComp.Comp.JournalLockDate >= beInputSlip.Header.Date)
            {
                // The lock date is shown in Western or Japanese era format according to the
                // company's KoyomiMode.
                string dispDate = Controller.XComp.Comp.KoyomiMode == KoyomiMode.Seireki
                    ? Controller.XComp.Comp.JournalLockDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日")
                    : Controller.XComp.Comp.JournalLockDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                msg = string.Format(
                    "仕訳締切日 '{0}' 以前の仕訳は登録できません。", dispDate
                );
                focus = LabeledDate;
            }
            // 入力許可日チェック
            else if (ClCommon.ClTool.RestrictsDate(
                beInputSlip.Header.Date, Controller.LogOnUser))
            {
                msg = string.Format(
                    "{0} '{1}' の入力は許可されていないため、登録できません。",
                    "伝票日付",
                    beInputSlip.Header.Date.ToDisplayString(Controller.XComp.Comp.KoyomiMode,
                        TORMETO.BaseFramework.IntDateDisplayStyle.YYYYMMWK)
                );
                focus = LabeledDate;
            }

            // On failure, one exclamation box is shown, the offending control takes focus, and
            // false is returned; true means all three checks passed.
            if (!string.IsNullOrEmpty(msg))
            {
                TormetoMessageBox.ShowExclamation(this, msg, ProgramName);
                if (focus != null)
                {
                    focus.Focus();
                }
                return false;
            }

            return true;
        }

        #endregion
    }
}
