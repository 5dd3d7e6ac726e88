/*
 * Checks allocation input before registration and opens master-reference popups for the allocation
 * destination table. ValidateInputAllocation looks at the header of each allocation condition: the
 * journal lock date, the user's date restriction, and the required management, business and
 * account fields, with a different field set when ProgramId is A280 or N220. It reports only the
 * first failure. ValidateData then walks each allocation's destination rows, checks their codes
 * and ranges, sums the rows that carry money and reconciles that sum with the allocation amount,
 * asking the user before it returns true. The Show*RefDialog methods fill, place and preselect a
 * shared popup for one grid row and show it later through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.UITools;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.A280
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region プライベートメソッド

        /// <summary>
        /// 配賦条件に対する入力値チェックを行います。
        /// </summary>
        /// <returns>配賦条件に対する入力値が正当な場合はtrue</returns>
        bool ValidateInputAllocation(A280InputEntity inputEntity)
        {
            // These locals are captured by the anonymous delegate passed to Exists, so the failing
            // entry's message, focus target and tab key are still readable after the search stops.
            String errorMessage = string.Empty;
            // Only the two date checks set focusTarget, so only those failures switch the tab and
            // move focus; every other failure only shows its message.
            Control focusTarget = null;
            AllocationKmkUniqueKey errorKey = new AllocationKmkUniqueKey();
            BEKmk kmk = null;
            BEKmk drKmk = null;
            BEKmk crKmk = null;
            BEHojo cyu = null;
            BEHojo drCyu = null;
            BEHojo crCyu = null;

            // Exists stops at the first entry whose delegate returns true, so exst is true when
            // some allocation is invalid, and only that first one is reported.
            Boolean exst = inputEntity.InputAllocationList.Exists(delegate(BEInputAllocation beInputAllocation)
            {
                // 配賦タブの切り替え用キー
                AllocationKmkUniqueKey key = new AllocationKmkUniqueKey(beInputAllocation);

                // 科目マスタ取得
                kmk = Controller.JournalMasters.GetKmk(beInputAllocation.KmkId, true);
                // 借方科目マスタ取得
                drKmk = Controller.JournalMasters.GetKmk(beInputAllocation.DrKmkId, true);
                // 貸方科目マスタ取得
                crKmk = Controller.JournalMasters.GetKmk(beInputAllocation.CrKmkId, true);
                // 科目に中科目があれば、所設置のマスタ取得
                if (kmk != null && kmk.CyuCount > 0)
                {
                    // When the account has middle accounts, the middle account is read from the
                    // HojoId field; the required-field checks below test HojoId for both the
                    // sub-account and the middle-account case.
                    cyu = Controller.JournalMasters.GetHojo(beInputAllocation.HojoId);
                }
                // 借方科目に中科目があれば、借方補助所設置のマスタ取得
                if (drKmk != null && drKmk.CyuCount > 0)
                {
                    drCyu = Controller.JournalMasters.GetHojo(beInputAllocation.DrHojoId);
                }
                // 貸方科目に中科目があれば、貸方補助所設置のマスタ取得
                if (crKmk != null && crKmk.CyuCount > 0)
                {
                    crCyu = Controller.JournalMasters.GetHojo(beInputAllocation.CrHojoId);
                }

                // 入力チェック
                if (Controller.XComp.Comp.JournalLockDate >= beInputAllocation.Date)
                {
                    // The lock date is shown as a Western-calendar date when KoyomiMode is
                    // Seireki, and as an era-based date in every other mode.
                    string journalLockDate = Controller.XComp.Comp.KoyomiMode == KoyomiMode.Seireki ?
                    Controller.XComp.Comp.JournalLockDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") : Controller.XComp.Comp.JournalLockDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                    errorMessage = String.Format("仕訳締切日 '{0}' 以前の仕訳は登録できません。", journalLockDate);
                    focusTarget = LabeledDate;
                    errorKey = key;
                    return true;
                }
                // RestrictsDate is given the entry date and the logged-on user; a true result
                // rejects the entry with the slip-date message.
                if (ClCommon.ClTool.RestrictsDate(beInputAllocation.Date, Controller.LogOnUser))
                {
                    errorMessage = String.Format("{0} '{1}' の入力は許可されていないため、登録できません。", "伝票日付",
                                                 beInputAllocation.Date.ToDisplayString(Controller.XComp.Comp.KoyomiMode,
                                                                                        IntDateDisplayStyle.年月日));
                    focusTarget = LabeledDate;
                    errorKey = key;
                    return true;
                }

                // A280 checks the single source (配賦元) fields; N220 checks the debit and credit
                // pairs instead. For any other ProgramId, only the two date checks apply.
                if (base.ProgramId == "A280")
                {
                    // The else-if chain reports just one missing item per entry, in this order:
                    // management unit, business, account, sub-account, middle account, small
                    // account.
                    if (beInputAllocation.MgrId == 0)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦元", TermTool.会計区分);
                        errorKey = key;
                        return true;
                    }
                    else if (BuManageMode != BuManageMode.AllKmk && beInputAllocation.BuId == 0)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦元", TermTool.事業);
                        errorKey = key;
                        return true;
                    }
                    else if (null == kmk)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦元", "科目");
                        errorKey = key;
                        return true;
                    }
                    else if (0 < kmk.HojoCount && beInputAllocation.HojoId == 0)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦元", "補助科目");
                        errorKey = key;
                        return true;
                    }
                    else if (0 < kmk.CyuCount && beInputAllocation.HojoId == 0)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦元", "中科目");
                        errorKey = key;
                        return true;
                    }
                    else if (null != cyu && 0 < cyu.ShoCount && beInputAllocation.ShoId == 0)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦元", "小科目");
                        errorKey = key;
                        return true;
                    }
                }
                else if (base.ProgramId == "N220")
                {
                    if (beInputAllocation.MgrId == 0)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦条件", TermTool.会計区分);
                        errorKey = key;
                        return true;
                    }
                    else if (BuManageMode != BuManageMode.AllKmk && (beInputAllocation.DrBuId == 0 || beInputAllocation.CrBuId == 0))
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦条件", TermTool.事業);
                        errorKey = key;
                        return true;
                    }
                    else if (null == drKmk || null == crKmk)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦条件", "科目");
                        errorKey = key;
                        return true;
                    }
                    else if (0 < drKmk.HojoCount && beInputAllocation.DrHojoId == 0 ||
                             0 < crKmk.HojoCount && beInputAllocation.CrHojoId == 0)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦条件", "補助科目");
                        errorKey = key;
                        return true;
                    }
                    else if (0 < drKmk.CyuCount && beInputAllocation.DrHojoId == 0 ||
                             0 < crKmk.CyuCount && beInputAllocation.CrHojoId == 0)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦条件", "中科目");
                        errorKey = key;
                        return true;
                    }
                    else if (null != drCyu && 0 < drCyu.ShoCount && beInputAllocation.DrShoId == 0 ||
                             null != crCyu && 0 < crCyu.ShoCount && beInputAllocation.CrShoId == 0)
                    {
                        errorMessage = String.Format("{0}に{1}が設定されていません。", "配賦条件", "小科目");
                        errorKey = key;
                        return true;
                    }
                }

                // Returning false lets Exists move on to the next allocation condition.
                return false;
            });
            if (exst)
            {
                TormetoMessageBox.ShowExclamation(this, errorMessage, base.ProgramName);
                if (!errorKey.IsEmpty && focusTarget != null)
                {
                    // Each tab's Tag holds the AllocationKmkUniqueKey of its allocation. The cast
                    // assumes every tab carries that type, and the first tab whose key equals the
                    // failing key is selected.
                    foreach (TabPage pg in TabControl.TabPages)
                    {
                        if ((AllocationKmkUniqueKey)(pg.Tag) == errorKey)
                        {
                            TabControl.SelectedTab = pg;
                            break;
                        }
                    }
                    focusTarget.Focus();
                }
            }

            // Exists reports that something failed, so the result is inverted: true means every
            // condition passed.
            return !exst;
        }

        /// <summary>
        /// データ部分に対する入力値チェックを行います。
        /// </summary>
        /// <returns>データ部分に対する入力値が正当な場合はtrue</returns>
        bool ValidateData(A280InputEntity inputEntity)
        {
            string errorCellName = string.Empty;
            string errorMessage = string.Empty;
            int errorRow = 0;
            BEKmk kmk = null;
            decimal moneyTotal = 0;
            decimal taxMoneyTotal = 0;
            bool blnBlank = false;
            // moneyChanged lives across all allocations. The mismatch question is therefore asked
            // at most once, and after a "yes", later mismatches are overwritten without asking.
            bool moneyChanged = false;
            // isCheckMoneyContinue is set when any allocation has destination rows without money,
            // and it triggers the delete-lines question after the loop.
            bool isCheckMoneyContinue = false;
            List<BEInputSlipAllocationData> addEntries;

            // The loop returns false at the first allocation that fails. Allocations before it may
            // already have had their amounts overwritten by the reconciliation step.
            foreach (BEInputAllocation inputAllocation in inputEntity.InputAllocationList)
            {
                // 配賦タブの切り替え用キー
                AllocationKmkUniqueKey key = new AllocationKmkUniqueKey(inputAllocation);
                // The totals and the list of rows with money are reset for each allocation, so
                // each tab is reconciled on its own.
                moneyTotal = 0;
                taxMoneyTotal = 0;
                addEntries = new List<BEInputSlipAllocationData>();

                // データチェック
                if (inputAllocation.DataList.Exists(delegate(BEInputSlipAllocationData data)
                {
                    kmk = Controller.JournalMasters.GetKmk(data.KmkId, false);

                    // 事業の管理が有効な場合、主BU、また、完全な一対のみの場合は相手BUもチェックする
                    if (BuManageMode != BuManageMode.AllKmk)
                    {
                        if (data.BuId == 0)
                        {
                            errorMessage = String.Format(JournalCommonMessage.Exclamation.NotInputBu, data.LineNumber);
                            errorCellName = "MainBuCode";
                            errorRow = data.LineNumber - 1;
                            return true;
                        }

                        // The counterpart business is checked when the temporary allocation
                        // account is not used, or when the row's management unit differs from the
                        // allocation's.
                        if (inputAllocation.AllocationTempKmkUseMode == AllocationTempKmkUseMode.NotUse || inputAllocation.MgrId != data.MgrId)
                        {

                            if (data.MatchBuId == 0)
                            {
                                errorMessage = String.Format(JournalCommonMessage.Exclamation.NotInputBu, data.LineNumber);
                                errorCellName = "MatchBuCode";
                                errorRow = data.LineNumber - 1;
                                return true;
                            }

                        }
                    }

                    // The else-if chain means an account with sub-accounts is checked only for its
                    // sub-account, even if it also has middle accounts.
                    if (kmk == null)
                    {
                        errorMessage = String.Format("{0}行目に科目を入力してください。", data.LineNumber);
                        errorCellName = "KmkCode";
                        errorRow = data.LineNumber - 1;
                        return true;
                    }
                    else if (0 < kmk.HojoCount)
                    {
                        if (Controller.JournalMasters.GetHojo(data.HojoId) == null)
                        {
                            errorMessage = String.Format("{0}行目に補助科目を入力してください。", data.LineNumber);
                            errorCellName = "HojoCode";
                            errorRow = data.LineNumber - 1;
                            return true;
                        }
                    }
                    else if (0 < kmk.CyuCount)
                    {
                        BEHojo cyu = Controller.JournalMasters.GetHojo(data.HojoId);
                        if (cyu == null)
                        {
                            errorMessage = String.Format("{0}行目に中科目を入力してください。", data.LineNumber);
                            errorCellName = "CyuCode";
                            errorRow = data.LineNumber - 1;
                            return true;
                        }
                        else if (0 < cyu.ShoCount && Controller.JournalMasters.GetHojo(data.ShoId) == null)
                        {
                            errorMessage = String.Format("{0}行目に小科目を入力してください。", data.LineNumber);
                            errorCellName = "ShoCode";
                            errorRow = data.LineNumber - 1;
                            return true;
                        }
                    }
                    // 各エンティティでも比率は有効な範囲かを確認する（＝登録処理で値がおかしくならないか）
                    if (!BEInputSlipAllocationData.ValidateBuRatio(data.BuRatio, false, data.BuRatio))
                    {
                        errorMessage = String.Format("{0}が有効範囲を超えています。", "比率");
                        // Range errors on ratio or money put the cursor on the row's MgrCode cell,
                        // not on the offending value cell.
                        errorCellName = "MgrCode";
                        errorRow = data.LineNumber - 1;
                        return true;
                    }

                    if (!BEInputSlipAllocationData.ValidateMoney(data.Money, false, data.Money) ||
                        !BEInputSlipAllocationData.ValidateTaxMoney(data.TaxMoney, false, data.TaxMoney))
                    {
                        errorMessage = String.Format("{0}が有効範囲を超えています。", "金額");
                        errorCellName = "MgrCode";
                        errorRow = data.LineNumber - 1;
                        return true;
                    }

                    // 金額が入力されているかどうかを確認、また存在すればするだけ増やす
                    if (Controller.IsSetMoney(inputAllocation.TaxCalcMode, data.Money, data.TaxMoney))
                    {
                        moneyTotal += data.Money;
                        taxMoneyTotal += data.TaxMoney;
                        addEntries.Add(data);
                    }

                    return false;
                }))
                {
                    // On a row error, the message is shown, the tab of this allocation is
                    // selected, and the cursor goes to the recorded cell, unless no cell name was
                    // set.
                    ShowExclamationMessage(errorMessage);
                    // 配賦タブの切り替え
                    foreach (TabPage pg in TabControl.TabPages)
                    {
                        if ((AllocationKmkUniqueKey)(pg.Tag) == key)
                        {
                            TabControl.SelectedTab = pg;
                            break;
                        }
                    }
                    // カーソルを移動させる
                    if (!string.IsNullOrEmpty(errorCellName))
                    {
                        SetCellFocus(errorRow, errorCellName);
                    }
                    return false;
                }

                // 配賦条件に金額が入力されているか、また、1行でも金額が入力されているかを確認
                if (Controller.IsSetMoney(inputAllocation.TaxCalcMode, moneyTotal, taxMoneyTotal))
                {
                    // 配賦元金額と配賦先金額が一致しているかをチェック
                    if (moneyTotal != inputAllocation.Money || taxMoneyTotal != inputAllocation.TaxMoney)
                    {
                        // Example: the allocation amount is 10000, and the rows sum to 9000 with
                        // tax 900. The user is asked once; on "yes", Money becomes 9000, while
                        // TaxMoney and TaxOrgMoney both become 900. On "no", validation stops.
                        if (moneyChanged == false && !ShowQuestionMessage("配賦対象金額と配賦金額の合計が不一致です。" + Environment.NewLine + "登録を続行しますか？", false))
                        {
                            return false;
                        }
                        else
                        {
                            // 確認メッセージへの回答が「はい」なら、以降の表示は行わない
                            moneyChanged = true;
                            // 一致していないなら、配賦先合計金額を、配賦条件の金額に設定
                            inputAllocation.Money = moneyTotal;
                            inputAllocation.TaxMoney = taxMoneyTotal;
                            inputAllocation.TaxOrgMoney = taxMoneyTotal;
                        }
                    }
                }

                // 配賦元の金額が、DB格納可能な有効範囲内にあるか
                if (inputAllocation.Money < A280TableDefine.MinLimitMoney || inputAllocation.Money > A280TableDefine.MaxLimitMoney ||
                    inputAllocation.TaxMoney < new decimal(-99999999999) || inputAllocation.TaxMoney > new decimal(999999999999))
                {
                    ShowExclamationMessage("配賦元の金額が有効範囲を超えています。");
                    // 配賦タブの切り替え
                    foreach (TabPage pg in TabControl.TabPages)
                    {
                        if ((AllocationKmkUniqueKey)(pg.Tag) == key)
                        {
                            TabControl.SelectedTab = pg;
                            break;
                        }
                    }
                    return false;
                }

                // 配賦条件に金額が入力されていない場合、配賦先が1行以上あれば処理を続行する
                if (inputAllocation.Money == 0)
                {
                    blnBlank = true;
                }
                else if (Controller.IsSetMoney(inputAllocation.TaxCalcMode, moneyTotal, taxMoneyTotal))
                {
                    // The header has money and some rows do too, but not every row has money. The
                    // rows without money lead to the delete question later.
                    if (inputAllocation.DataList.Count > addEntries.Count)
                    {
                        isCheckMoneyContinue = true;
                    }
                }
                else
                {
                    // The header has money but no destination row has any, so validation stops and
                    // the cursor goes to the first row's MgrCode cell.
                    ShowInformationMessage(String.Format("{0}を入力してください。", "配賦先"));
                    // 配賦タブの切り替え
                    foreach (TabPage pg in TabControl.TabPages)
                    {
                        if ((AllocationKmkUniqueKey)(pg.Tag) == key)
                        {
                            TabControl.SelectedTab = pg;
                            break;
                        }
                    }
                    SetCellFocus(0, "MgrCode");

                    return false;
                }

                // Each row that carries money runs through the full set of field validators again,
                // this time with true as the second argument.
                addEntries.ForEach(entry =>
                {
                    BEInputSlipAllocationData.ValidateJournalNumber(entry.JournalNumber, true, entry.JournalNumber);
                    BEInputSlipAllocationData.ValidateMgrId(entry.MgrId, true, entry.MgrId);
                    BEInputSlipAllocationData.ValidateBuId(entry.BuId, true, entry.BuId);
                    BEInputSlipAllocationData.ValidateMatchBuId(entry.MatchBuId, true, entry.MatchBuId);
                    BEInputSlipAllocationData.ValidateKmkId(entry.KmkId, true, entry.KmkId);
                    BEInputSlipAllocationData.ValidateHojoId(entry.HojoId, true, entry.HojoId);
                    BEInputSlipAllocationData.ValidateShoId(entry.ShoId, true, entry.ShoId);
                    BEInputSlipAllocationData.ValidateBuRatio(entry.BuRatio, true, entry.BuRatio);
                    BEInputSlipAllocationData.ValidateKmkRatio(entry.KmkRatio, true, entry.KmkRatio);
                    BEInputSlipAllocationData.ValidateMoney(entry.Money, true, entry.Money);
                    BEInputSlipAllocationData.ValidateTaxMoney(entry.TaxMoney, true, entry.TaxMoney);
                    BEInputSlipAllocationData.ValidateTaxOrgMoney(entry.TaxOrgMoney, true, entry.TaxOrgMoney);
                });
            }

            // A single question covers every allocation whose amount is zero; declining it cancels
            // registration.
            if (blnBlank && !ShowQuestionMessage("配賦対象金額が0円の配賦は行われません。" + Environment.NewLine + "登録を続行しますか？", false))
            {
                return false;
            }

            // 未入力の配賦先があるかを確認
            if (!inputEntity.InputAllocationList.Exists(target => target.Money != 0))
            {
                ShowInformationMessage(String.Format("{0}を入力してください。", "配賦先"));
                return false;
            }

            //未入力の行がある場合、削除するか確認
            if (isCheckMoneyContinue && !ShowQuestionMessage(JournalCommonMessage.Question.NotInputMoneyLineDelete, true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定したコントロールコレクションで、フォーカスを持つコントロールを再帰的に探します。
        /// </summary>
        /// <param name="controls"></param>
        /// <returns></returns>
        Control FindFocusedControl(Control.ControlCollection controls)
        {
            // The method returns null when no control in the collection contains focus. It also
            // returns null when a focused container has no focused child it can descend into.
            Control result = null;

            foreach (Control control in controls)
            {
                // ContainsFocus is also true for the ancestors of the focused control, so the
                // first match is the branch that leads to focus, and the loop breaks there.
                if (control.ContainsFocus)
                {
                    // Only these panel and tab container types are searched further; any other
                    // control that contains focus is returned as the result, even if it has
                    // children.
                    if (control is TormetoFlowLayoutPanel || control is TormetoPanel || control is System.Windows.Forms.TabControl || control is TabPage)
                    {
                        result = FindFocusedControl(control.Controls);
                    }
                    else
                    {
                        result = control;
                    }
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 会計区分マスタ参照ダイアログを表示します。
        /// </summary>
        /// <param name="row">表示する行。</param>
        void ShowMgrRefDialog(int row)
        {
            // A missing dialog and an empty management list are handled the same way: an
            // information message and no popup.
            if (RefDialogMgr == null || Controller.MgrList.Count == 0)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // Items are rebuilt from Controller.MgrList on every call, so the list reflects the
            // controller at the moment of opening.
            RefDialogMgr.Items.Clear();
            RefDialogMgr.Items.AddRange(Controller.MgrList);
            // The popup is placed relative to the destination table's reference button, whichever
            // cell the row came from.
            RefDialogMgr.Location = ClCommon.ClTool.GetPopupLocation(TableAllocationDestination.RefButton);
            RefDialogMgr.SelectedItem = Controller.JournalMasters.GetMgr(GetMgrId(row), true);
            // BeginInvoke posts the Show call with this form as owner, so the popup opens only
            // after the current event handler has finished.
            BeginInvoke(new Action<IWin32Window>(RefDialogMgr.Show), this);
        }

        /// <summary>
        /// 事業マスタ参照ダイアログを表示します。
        /// </summary>
        /// <param name="row">表示する行。</param>
        void ShowBuRefDialog(int row)
        {
            // Unlike the other reference dialogs, a missing business dialog returns silently
            // without a message.
            if (RefDialogBu == null)
            {
                return;
            }
            int mgrId = GetMgrId(row);

            // Only for AppId "Ssc20" is the show-all checkbox used; every other application lists
            // all filtered businesses for the row's management unit.
            if (ApplicationConfig.AppId == "Ssc20")
            {
                RefDialogBu.ShowAllEntityCheckBoxEnabled = IsShowAllBuCheckedEnabled(mgrId);
                // When the checkbox is disabled and unchecked, this call only checks it and does
                // not refill Items itself; the emptiness check below then reads whatever Items
                // already holds.
                if (!RefDialogBu.ShowAllEntityCheckBoxEnabled && !RefDialogBu.ShowAllEntityCheckBoxChecked)
                {
                    RefDialogBu.ShowAllEntityCheckBoxChecked = true;
                }
                else
                {
                    RefDialogBu.Items.Clear();
                    // 隠れた事業も含めて表示します。
                    if (RefDialogBu.ShowAllEntityCheckBoxChecked)
                    {
                        RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(mgrId));
                    }
                    else
                    {
                        RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(mgrId, Controller.BuGroupId));
                    }
                }
            }
            else
            {
                RefDialogBu.Items.Clear();
                RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(mgrId));
            }

            // HasDisplayItems is tested after Items is filled, so an empty result shows a message
            // instead of an empty popup.
            if (!RefDialogBu.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            RefDialogBu.Location = ClCommon.ClTool.GetPopupLocation(TableAllocationDestination.RefButton);
            // The current business of the row is preselected; GetBuId is called with false.
            RefDialogBu.SelectedItem = Controller.JournalMasters.GetBuEx(GetBuId(row, false), true);
            BeginInvoke(new Action<IWin32Window>(RefDialogBu.Show), this);
        }

        /// <summary>
        /// 科目マスタ参照ダイアログを表示します。
        /// </summary>
        /// <param name="row">表示する行。</param>
        void ShowKmkRefDialog(int row)
        {
            if (RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // RefDialogEx is shared by the account, sub-account and middle-account popups. Each
            // call sets the row's management unit, the selection, the predicate, the Type and the
            // filter again, so settings from an earlier popup do not carry over.
            RefDialogEx.UpdateKmkWindLock(GetMgrId(row));
            RefDialogEx.SelectedItem = GetSelectedKmk(row);
            RefDialogEx.Location = ClCommon.ClTool.GetPopupLocation(TableAllocationDestination.RefButton);
            // PredicateItems and ListViewFilter are lambdas that the dialog evaluates per entity;
            // only Kmk entities that pass ValidateKmkTaxClassCombination are listed.
            RefDialogEx.PredicateItems = entity => ValidateKmkTaxClassCombination(entity);
            RefDialogEx.ExtensionSetting.Type = EntityType.Kmk;
            RefDialogEx.ExtensionSetting.ListViewFilter = entity => entity.EntityType == EntityType.Kmk;

            // HasDisplayItems is read after the filters are assigned, because it depends on them;
            // checking it earlier would test the previous popup's settings.
            if (!RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            BeginInvoke(new Action<IWin32Window>(RefDialogEx.Show), this);
        }

        /// <summary>
        /// 補助科目マスタ参照ダイアログを表示します。
        /// </summary>
        /// <param name="row">表示する行。</param>
        void ShowHojoRefDialog(int row)
        {
            if (RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // kmkId is captured by the filter lambda, so only sub-accounts whose ParentId is the
            // row's account are listed.
            int kmkId = GetKmkId(row);
            // The row's account, not a sub-account, is set as the selected item before the list is
            // filtered to sub-accounts.
            RefDialogEx.SelectedItem = GetSelectedKmk(row);
            RefDialogEx.Location = ClCommon.ClTool.GetPopupLocation(TableAllocationDestination.RefButton);
            RefDialogEx.PredicateItems = entity => ValidateKmkTaxClassCombination(entity);
            RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;
            RefDialogEx.ExtensionSetting.ListViewFilter = entity => entity.ParentId == kmkId && entity.EntityType == EntityType.Hojo;

            if (!RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            BeginInvoke(new Action<IWin32Window>(RefDialogEx.Show), this);
        }

        /// <summary>
        /// 中科目マスタ参照ダイアログを表示します。
        /// </summary>
        /// <param name="row">表示する行。</param>
        void ShowCyuRefDialog(int row)
        {
            if (RefDialogEx == null)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // As with sub-accounts, the captured kmkId limits the list to middle accounts whose
            // parent is the row's account.
            int kmkId = GetKmkId(row);
            RefDialogEx.SelectedItem = GetSelectedKmk(row);
            RefDialogEx.Location = ClCommon.ClTool.GetPopupLocation(TableAllocationDestination.RefButton);
            RefDialogEx.PredicateItems = entity => ValidateKmkTaxClassCombination(entity);
            RefDialogEx.ExtensionSetting.Type = EntityType.Cyu;
            // The filter needs both the parent match and EntityType Cyu, so sub-accounts under the
            // same account are left out.
            RefDialogEx.ExtensionSetting.ListViewFilter = entity => entity.ParentId == kmkId && entity.EntityType == EntityType.Cyu;

            if (!RefDialogEx.HasDisplayItems)
            {
                ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // The popup opens only after the filtered list proved non-empty, and it is shown
            // through BeginInvoke like the other popups.
            BeginInvoke(new Action<IWin32Window>(RefDialogEx.Show), this);
        }
        #endregion
    }
}
