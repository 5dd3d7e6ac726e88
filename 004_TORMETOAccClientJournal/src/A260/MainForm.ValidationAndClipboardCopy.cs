/*
 * Validation, the registration-state toggle and tab-separated clipboard export for the slip-entry
 * form. ValidateHeader and ValidateData call their Core methods, which record only the first
 * failing check and can show its message, then move focus to the named item in row 0.
 * CheckJournalErrorMessage splits the data rows into groups whose debit and credit totals balance,
 * and asks the user to confirm each journal warning. BeginCreateThread and EndJournalCreateThread
 * bracket the background registration worker and share IsRegisting and m_OldCursor.
 * SetClipboardInputSlipList writes the names from GetClipboardHeaderItemNameList as a header line,
 * then one line per slip, in the same column order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.A260
{
    /// <summary>
    /// 伝票入力のメインフォームを表すクラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>
        /// 内部取引区分のアイコンを更新します。
        /// </summary>
        private void UpdateInTranIcon(int row, bool isInput)
        {
            // The icon index comes from the InTranType of the first data row of m_BEInputSlip,
            // whatever row is passed. isInput only decides whether the entry table or the display
            // table receives it in its InTranName cell.
            if (isInput)
            {
                int index = JournalCommonTools.GetInTranImageIndex(this.m_BEInputSlip.DataList[0].InTranType);
                this.TableInput.SetCellValue(row, "InTranName", index);
            }
            else
            {
                int index = JournalCommonTools.GetInTranImageIndex(this.m_BEInputSlip.DataList[0].InTranType);
                this.TableView.SetCellValue(row, "InTranName", index);
            }
        }

        /// <summary>
        /// フォーカスを持つコントロールを、パネルやタブの内側まで検索して返します。
        /// </summary>
        /// <returns>フォーカスを持つコントロール。見つからない場合は null を返します。</returns>
        private Control FindFocusedControl(Control.ControlCollection controls)
        {
            // Stays null when no control in the collection contains focus, and that null is what
            // the method returns.
            Control focusedControl = null;

            foreach (Control control in controls)
            {
                // ContainsFocus is also true for a container whose descendant has focus, so this
                // follows the branch that holds focus. The loop breaks after the first such
                // control.
                if (control.ContainsFocus)
                {
                    // Only these four container types are searched into. Any other control that
                    // contains focus, including other containers, is returned itself. A nested
                    // search that finds nothing gives null rather than the container.
                    if (control is TormetoFlowLayoutPanel || control is TormetoPanel || control is TabControl || control is TabPage)
                    {
                        focusedControl = this.FindFocusedControl(control.Controls);
                    }
                    else
                    {
                        focusedControl = control;
                    }
                    break;
                }
            }

            return focusedControl;
        }

        /// <summary>
        /// 入力中の内容が伝票ヘッダ情報に対して有効かを確認します。
        /// </summary>
        /// <returns>登録可能な場合は、処理成功（true）を返します。</returns>
        private bool ValidateHeader(BEInputSlip beInputSlip)
        {
            // The core check shows any message itself, so this wrapper only moves focus and turns
            // the result into a bool.
            ValidateResult validateResult = this.ValidateHeaderCore(beInputSlip, true);

            // Focus goes to the named item in row 0 of the entry table. A failed result that
            // carries no ErrorItemName still lets the method return true.
            if (!validateResult.ValidateSuccess && !String.IsNullOrEmpty(validateResult.ErrorItemName))
            {
                this.SetCellFocus(0, validateResult.ErrorItemName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 入力中の内容が伝票ヘッダ情報に対して有効かを確認します。
        /// </summary>
        /// <returns>登録可能な場合は、処理成功（true）を返します。</returns>
        public ValidateResult ValidateHeaderCore(BEInputSlip beInputSlip, bool showMessage)
        {
            ValidateResult validateResult = new ValidateResult();

            // Checks run in order and only the first failure is recorded: a missing manager, then
            // the lock date, then the per-user date restriction. A MgrId of 0 means no manager was
            // chosen.
            if (beInputSlip.Header.MgrId == 0)
            {
                validateResult.ErrorMassage = ExclamationMessage.NoMgrSelected;
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "MgrCode";
            }
            else if (Controller.XComp.Comp.JournalLockDate >= beInputSlip.Header.Date)
            {
                // The comparison is >=, so a slip dated on the lock date itself is rejected, as
                // well as any earlier one.
                validateResult.ValidateSuccess = false;

                // The lock date in the message follows the company's calendar mode: Western year
                // when KoyomiMode is Seireki, era-based otherwise.
                string errorDate = Controller.XComp.Comp.KoyomiMode == KoyomiMode.Seireki ?
                    Controller.XComp.Comp.JournalLockDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") : Controller.XComp.Comp.JournalLockDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                validateResult.ErrorMassage = string.Format("仕訳締切日 '{0}' 以前の仕訳は登録できません。", errorDate);
                validateResult.ErrorItemName = "Date";
            }
            else if
                (ClTool.RestrictsDate(beInputSlip.Header.Date, Controller.LogOnUser))
            {
                validateResult.ValidateSuccess = false;

                // ClTool.RestrictsDate decides, for the logged-on user, whether this date may be
                // entered. A true result rejects the slip.
                validateResult.ErrorMassage = String.Format("{0} '{1}' の入力は許可されていないため、登録できません。",
                    "伝票日付", beInputSlip.Header.Date.ToDisplayString(
                            Controller.XComp.Comp.KoyomiMode, IntDateDisplayStyle.Full正式名称));
                validateResult.ErrorItemName = "Date";
            }

            // The non-short-circuit & still evaluates showMessage. Passing false lets a caller get
            // the result without any dialog, while ValidateHeader passes true.
            if (!validateResult.ValidateSuccess & showMessage && !String.IsNullOrEmpty(validateResult.ErrorMassage))
            {
                TormetoMessageBox.ShowExclamation(this, validateResult.ErrorMassage, this.ProgramName);
            }

            return validateResult;
        }

        /// <summary>
        /// 入力されている内容か伝票データ情報で有効かを確認します。
        /// </summary>
        /// <returns>有効な場合は、処理成功（true）を返します。</returns>
        private bool ValidateData(BEInputSlip beInputSlip)
        {
            ValidateResult validateResult = this.ValidateDataCore(beInputSlip, true);

            if (!validateResult.ValidateSuccess && !String.IsNullOrEmpty(validateResult.ErrorItemName))
            {
                // Same focus rule as ValidateHeader: the named item in row 0, and true when the
                // result names no item.
                this.SetCellFocus(0, validateResult.ErrorItemName);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 仕訳警告メッセージを表示し、確認ダイアログを表示します。
        /// </summary>
        private bool CheckJournalErrorMessage(BEInputSlip beInputSlip)
        {
            // Running debit and credit totals for the rows gathered since the last point where the
            // two balanced.
            decimal drMoney = 0;
            decimal crMoney = 0;

            // Rows collected since the last balance point. This group is what the journal warning
            // check receives.
            List<IDrCrKmkAndHojo> beInputSlipDataList = new List<IDrCrKmkAndHojo>();

            // Ids of warnings already put to the user. The set is passed to each later check so
            // that the same warning is not raised again for another group.
            HashSet<int> checkedMessageIds = new HashSet<int>();

            // Exists stops at the first row whose lambda returns true, which happens only when the
            // user declines a warning. The method therefore returns false on a decline, and true
            // when every warning is accepted or none is raised.
            return !beInputSlip.DataList.Exists(beData =>
            {
                drMoney += beData.DrMoney;
                crMoney += beData.CrMoney;
                beInputSlipDataList.Add(beData);
                // Under 外税方式 the tax is added to that side's total. A debit of 1000 with tax 100
                // counts as 1100 and needs a credit of 1100 to balance.
                if (beData.DrTaxCalcMode == TaxCalcMode.外税方式)
                {
                    drMoney += beData.DrTaxMoney;
                }
                if (beData.CrTaxCalcMode == TaxCalcMode.外税方式)
                {
                    crMoney += beData.CrTaxMoney;
                }

                // Equal totals close a group. For the rows (debit 1000, credit 0) then (debit 0,
                // credit 1000), the group closes after the second row and both rows are checked
                // together. A row with both sides zero at the start of a group balances at 0 = 0
                // and is checked alone. Rows after the last balance point are never checked.
                if (drMoney == crMoney)
                {
                    List<BEJournalErrorMessage> beJournalErrorMessageList =
                        JournalCommonTools.CheckJournalErrorMessage(
                        beInputSlip.Header.MgrId,
                        beInputSlipDataList,
                        Controller.JournalErrorMessageList,
                        checkedMessageIds
                    );
                    // JournalCommonTools.CheckJournalErrorMessage returns the warnings for this
                    // group. Each is put to the user in order, and the first one answered no ends
                    // the loop.
                    if (beJournalErrorMessageList.Exists(beJournalErrorMessage =>
                    {
                        // The id is recorded before the question is asked, so the warning counts
                        // as checked whatever the answer.
                        checkedMessageIds.Add(beJournalErrorMessage.Id);

                        return !TormetoMessageBox.ShowQuestion(
                            this,
                            JournalCommonMessage.Question.CreateConfirmRegistJournalErrorMessage(beJournalErrorMessage),
                            Controller.ClientInfo.Caption,
                            false);
                    }))
                    {
                        // On a decline, focus returns to the debit account cell of row 0 so the
                        // entry can be corrected.
                        this.SetCellFocus(0, "DrKmkCode");
                        return true;
                    }
                    else
                    {
                        // Once every warning for the group is accepted, the totals and the group
                        // restart for the following rows.
                        drMoney = 0;
                        crMoney = 0;
                        beInputSlipDataList.Clear();
                    }
                }
                return false;
            });
        }

        /// <summary>
        /// 入力されている内容か伝票データ情報で有効かを確認します。
        /// </summary>
        /// <returns>有効な場合は、処理成功（true）を返します。</returns>
        public ValidateResult ValidateDataCore(BEInputSlip beInputSlip, bool showMessage)
        {
            ValidateResult validateResult = new ValidateResult();
            // Only the first data row of the slip is validated.
            BEInputSlipData beInputSlipData = beInputSlip.DataList[0];

            //科目情報
            BEKmk drBEKmk = Controller.JournalMasters.GetKmk(beInputSlipData.DrKmkId, false);
            // Master lookups may return null for an unknown id. Every check that uses them tests
            // for null first, so a missing master skips its sub-item checks.
            BEKmk crBEKmk = Controller.JournalMasters.GetKmk(beInputSlipData.CrKmkId, false);

            //補助情報
            BEHojo drBEHojo = Controller.JournalMasters.GetHojo(beInputSlipData.DrHojoId);
            BEHojo crBEHojo = Controller.JournalMasters.GetHojo(beInputSlipData.CrHojoId);

            // As in the header check, the first failure wins, in this order: accounts,
            // sub-accounts, middle and small items, business division, then amounts. An id of 0
            // means not entered.
            if (beInputSlipData.DrKmkId == 0)
            {
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "借方主科目");
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "DrKmkCode";
            }
            else if (beInputSlipData.CrKmkId == 0)
            {
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "貸方主科目");
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "CrKmkCode";
            }
            else if (drBEKmk != null && drBEKmk.HojoCount > 0 && beInputSlipData.DrHojoId == 0)
            {
                // An account whose HojoCount is above 0 requires a sub-account on that side.
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "借方補助科目");
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "DrHojoCode";
            }
            else if (crBEKmk != null && crBEKmk.HojoCount > 0 && beInputSlipData.CrHojoId == 0)
            {
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "貸方補助科目");
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "CrHojoCode";
            }
            else if (drBEKmk != null && drBEKmk.CyuCount > 0 && beInputSlipData.DrHojoId == 0)
            {
                // The middle-item check tests DrHojoId, the same field the clipboard export writes
                // under the combined 補助・中 column. The HojoCount check runs earlier, so this branch
                // is reached only when that account has no sub-accounts.
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "借方中科目");
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "DrCyuCode";
            }
            else if (drBEKmk != null && drBEKmk.CyuCount > 0 && beInputSlipData.DrHojoId != 0 &&
                drBEHojo != null && drBEHojo.ShoCount > 0 && beInputSlipData.DrShoId == 0)
            {
                // A small item is required only when the account has middle items, one has been
                // chosen, and the chosen item has ShoCount above 0.
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "借方小科目");
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "DrShoCode";
            }
            else if (crBEKmk != null && crBEKmk.CyuCount > 0 && beInputSlipData.CrHojoId == 0)
            {
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "貸方中科目");
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "CrCyuCode";
            }
            else if (crBEKmk != null && crBEKmk.CyuCount > 0 && beInputSlipData.CrHojoId != 0 &&
                crBEHojo != null && crBEHojo.ShoCount > 0 && beInputSlipData.CrShoId == 0)
            {
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "貸方小科目");
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "CrShoCode";
            }
            else if (drBEKmk != null && JournalCommonTools.GetBuEnabled(drBEKmk, Controller.XComp.Comp) && beInputSlipData.DrBuId == 0)
            {
                // JournalCommonTools.GetBuEnabled decides from the account and the company
                // settings whether a business division is required.
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "借方" + TermTool.事業);
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "DrBuCode";
            }
            else if (crBEKmk != null && JournalCommonTools.GetBuEnabled(crBEKmk, Controller.XComp.Comp) && beInputSlipData.CrBuId == 0)
            {
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "貸方" + TermTool.事業);
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "CrBuCode";
            }
            else if (beInputSlipData.DrMoney == 0 || beInputSlipData.CrMoney == 0)
            {
                // Fails when either side's amount is zero. A negative amount passes this check.
                validateResult.ErrorMassage = String.Format("{0}を入力してください。", "金額");
                validateResult.ValidateSuccess = false;
                validateResult.ErrorItemName = "Money";
            }

            if (validateResult.ValidateSuccess)//上記エラーチェックを通過すれば下記
            {
                BEInputSlipData.ValidateDrBuId(beInputSlipData.DrBuId, true, beInputSlipData.DrBuId);
                BEInputSlipData.ValidateCrBuId(beInputSlipData.CrBuId, true, beInputSlipData.CrBuId);
                BEInputSlipData.ValidateDrKmkId(beInputSlipData.DrKmkId, true, beInputSlipData.DrKmkId);
                BEInputSlipData.ValidateCrKmkId(beInputSlipData.CrKmkId, true, beInputSlipData.CrKmkId);
                BEInputSlipData.ValidateDrHojoId(beInputSlipData.DrHojoId, true, beInputSlipData.DrHojoId);
                BEInputSlipData.ValidateCrHojoId(beInputSlipData.CrHojoId, true, beInputSlipData.CrHojoId);
                BEInputSlipData.ValidateDrShoId(beInputSlipData.DrShoId, true, beInputSlipData.DrShoId);
                BEInputSlipData.ValidateCrShoId(beInputSlipData.CrShoId, true, beInputSlipData.CrShoId);
                BEInputSlipData.ValidateDrTaxClassId(beInputSlipData.DrTaxClassId, true, beInputSlipData.DrTaxClassId);
                BEInputSlipData.ValidateCrTaxClassId(beInputSlipData.CrTaxClassId, true, beInputSlipData.CrTaxClassId);
                BEInputSlipData.ValidateDrMoney(beInputSlipData.DrMoney, true, beInputSlipData.DrMoney);
                BEInputSlipData.ValidateCrMoney(beInputSlipData.CrMoney, true, beInputSlipData.CrMoney);

                BEInputSlipData.ValidateSummary(beInputSlipData.Summary, true, beInputSlipData.Summary);
            }

            // As in the header check, a dialog appears only when showMessage is true and a message
            // was set.
            if (!validateResult.ValidateSuccess && !string.IsNullOrEmpty(validateResult.ErrorMassage) & showMessage)
            {
                TormetoMessageBox.ShowExclamation(this, validateResult.ErrorMassage, this.ProgramName);
            }

            return validateResult;
        }

        /// <summary>
        /// 伝票を登録するスレッド（BackgroundWorker）を開始します。
        /// </summary>
        public void BeginCreateThread()
        {
            // 登録スレッド開始時に、進行状況バー、カーソル、ステータスバーメッセージを表示します。
            this.ToolStripProgressBar.Visible = true;
            // Every body cell of the entry table is disabled, along with the tables, toolbar,
            // menus, context menu and function bar. Nothing can then be edited or started while
            // the worker runs.
            foreach (TormetoColumn column in this.TableInput.BodyColumns)
            {
                foreach (TormetoCell cell in column.Cells)
                {
                    cell.Enabled = false;
                }
            }
            this.StatusLabelSelectRow.Visible = false;
            this.TableInput.Enabled = false;
            this.TableView.Enabled = false;
            this.ToolStrip.Enabled = false;
            this.MenuStrip.Enabled = false;
            this.ContextMenuStripMain.Enabled = false;
            this.FunctionBar.Enabled = false;
            // IsRegisting and the saved cursor are set before the worker starts.
            // EndJournalCreateThread clears the flag and restores m_OldCursor, so the two methods
            // are meant to be called as a pair.
            this.IsRegisting = true;
            this.m_OldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            this.StatusMessage = "伝票を登録しています...";

            // 伝票の登録スレッドを開始します。
            this.BackgroundWorkerRegistJournal.RunWorkerAsync();
        }

        /// <summary>
        /// 伝票を登録するスレッド（BackgroundWorker）の正常終了時処理を実行します。
        /// </summary>
        public void EndJournalCreateThread()
        {
            // 伝票登録成功時に、伝票表示エリアを表示します。
            this.ControlCellsEnabled(0);

            // 登録スレッド完了時に、進行状況バー、カーソル、ステータスバーメッセージを非表示にします。
            this.ToolStripProgressBar.Visible = false;
            // Restores the same set of tables, menus and bars that BeginCreateThread disabled.
            this.StatusLabelSelectRow.Visible = true;
            this.TableView.Enabled = true;
            this.TableInput.Enabled = true;
            this.ToolStrip.Enabled = true;
            this.MenuStrip.Enabled = true;
            this.ContextMenuStripMain.Enabled = true;
            this.FunctionBar.Enabled = true;
            this.IsRegisting = false;
            // m_OldCursor was saved by BeginCreateThread. Without that call, this restores
            // whatever cursor the field last held.
            this.Cursor = this.m_OldCursor;
            this.StatusMessage = String.Empty;
        }

        /// <summary>
        /// 固定項目が入力されているかを表す値を返します。
        /// </summary>
        /// <returns></returns>
        private bool IsFixItemSet()
        {
            // Each of these eleven ids counts as set when it is non-zero, and one set id is enough
            // for true. No other part of m_FixItem is examined.
            if (this.m_FixItem.MgrId != 0
                || this.m_FixItem.DrKmkId != 0
                || this.m_FixItem.CrKmkId != 0
                || this.m_FixItem.DrHojoId != 0
                || this.m_FixItem.CrHojoId != 0
                || this.m_FixItem.DrShoId != 0
                || this.m_FixItem.CrShoId != 0
                || this.m_FixItem.DrBuId != 0
                || this.m_FixItem.CrBuId != 0
                || this.m_FixItem.DrTaxClassId != 0
                || this.m_FixItem.CrTaxClassId != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 伝票情報出力時のヘッダ情報を返します。
        /// </summary>
        /// <returns></returns>
        private List<string> GetClipboardHeaderItemNameList()
        {
            // Thirty-eight names, whose order must match the 38 values appended per slip in
            // SetClipboardInputSlipList. The debit and credit blocks have 14 columns each.
            return new List<string> {
                    TextFileHeaderName.MgrCode,
                    TextFileHeaderName.MgrName,
                    "伝票日付",
                    "伝票番号",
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

        /// <summary>
        /// 伝票情報出力を行います。
        /// </summary>
        /// <param name="beInputSlipList">伝票情報リスト</param>
        private void SetClipboardInputSlipList(List<BEInputSlip> beInputSlipList)
        {
            // A null list writes nothing and leaves the clipboard as it was. An empty list still
            // produces the header line.
            if (beInputSlipList == null)
            {
                return;
            }

            StringBuilder clipboardText = new StringBuilder();
            DataObject setDataObj = new DataObject();

            //ヘッダ付きで出力する

            List<string> itemNameList = GetClipboardHeaderItemNameList();

            // Names are joined by tabs, with a line break after the last one. The last entry is
            // found with IndexOf, which returns the first match, so the layout depends on the
            // names being distinct.
            itemNameList.ForEach(
                item =>
                {
                    if (itemNameList.IndexOf(item) < (itemNameList.Count - 1))
                    {
                        clipboardText.Append(item + "\t");
                    }
                    else
                    {
                        clipboardText.Append(item + Environment.NewLine);
                    }
                });

            beInputSlipList.ForEach(
                beInputSlip =>
                {
                    // Only the first data row of each slip is exported, giving one output line per
                    // slip.
                    BEInputSlipData beInputSlipData = beInputSlip.DataList[0];
                    string mgrCode = string.Empty;
                    string mgrName = string.Empty;
                    // Every lookup below follows one pattern: an id of 0, or a master that is not
                    // found, leaves both code and name as empty strings. The column count per line
                    // stays fixed either way.
                    if (beInputSlip.Header.MgrId != 0)
                    {
                        BEMgr beMgr = Controller.JournalMasters.GetMgr(beInputSlip.Header.MgrId, false);
                        if (beMgr != null)
                        {
                            mgrCode = beMgr.Code;
                            mgrName = beMgr.Name;
                        }
                    }

                    string drKmkCode = string.Empty;
                    string drKmkName = string.Empty;
                    if (beInputSlipData.DrKmkId != 0)
                    {
                        BEKmk beDrKmk = Controller.JournalMasters.GetKmk(beInputSlipData.DrKmkId, false);
                        if (beDrKmk != null)
                        {
                            drKmkCode = beDrKmk.Code;
                            drKmkName = beDrKmk.Name;
                        }
                    }
                    string crKmkCode = string.Empty;
                    string crKmkName = string.Empty;
                    if (beInputSlipData.CrKmkId != 0)
                    {
                        BEKmk beCrKmk = Controller.JournalMasters.GetKmk(beInputSlipData.CrKmkId, false);
                        if (beCrKmk != null)
                        {
                            crKmkCode = beCrKmk.Code;
                            crKmkName = beCrKmk.Name;
                        }
                    }
                    string drHojoCode = string.Empty;
                    string drHojoName = string.Empty;
                    if (beInputSlipData.DrHojoId != 0)
                    {
                        BEHojo beDrHojo = Controller.JournalMasters.GetHojo(beInputSlipData.DrHojoId);
                        if (beDrHojo != null)
                        {
                            drHojoCode = beDrHojo.Code;
                            drHojoName = beDrHojo.Name;
                        }
                    }
                    string crHojoCode = string.Empty;
                    string crHojoName = string.Empty;
                    if (beInputSlipData.CrHojoId != 0)
                    {
                        BEHojo beCrHojo = Controller.JournalMasters.GetHojo(beInputSlipData.CrHojoId);
                        if (beCrHojo != null)
                        {
                            crHojoCode = beCrHojo.Code;
                            crHojoName = beCrHojo.Name;
                        }
                    }
                    string drShoCode = string.Empty;
                    string drShoName = string.Empty;
                    if (beInputSlipData.DrShoId != 0)
                    {
                        // Small items are looked up through GetHojo, the same source as
                        // sub-accounts.
                        BEHojo beDrSho = Controller.JournalMasters.GetHojo(beInputSlipData.DrShoId);
                        if (beDrSho != null)
                        {
                            drShoCode = beDrSho.Code;
                            drShoName = beDrSho.Name;
                        }
                    }
                    string crShoCode = string.Empty;
                    string crShoName = string.Empty;
                    if (beInputSlipData.CrShoId != 0)
                    {
                        BEHojo beCrSho = Controller.JournalMasters.GetHojo(beInputSlipData.CrShoId);
                        if (beCrSho != null)
                        {
                            crShoCode = beCrSho.Code;
                            crShoName = beCrSho.Name;
                        }
                    }
                    string drTaxClassCode = string.Empty;
                    string drTaxClassName = string.Empty;
                    if (beInputSlipData.DrTaxClassId != 0)
                    {
                        BETaxClass beDrTax = Controller.JournalMasters.GetTaxClass(beInputSlipData.DrTaxClassId);
                        if (beDrTax != null)
                        {
                            drTaxClassCode = beDrTax.Code;
                            drTaxClassName = beDrTax.Name;
                        }
                    }
                    string crTaxClassCode = string.Empty;
                    string crTaxClassName = string.Empty;
                    if (beInputSlipData.CrTaxClassId != 0)
                    {
                        BETaxClass beCrTax = Controller.JournalMasters.GetTaxClass(beInputSlipData.CrTaxClassId);
                        if (beCrTax != null)
                        {
                            crTaxClassCode = beCrTax.Code;
                            crTaxClassName = beCrTax.Name;
                        }
                    }
                    string drBuCode = string.Empty;
                    string drBuName = string.Empty;
                    if (beInputSlipData.DrBuId != 0)
                    {
                        BEBu beDrBu = Controller.JournalMasters.GetBu(beInputSlipData.DrBuId, false);
                        if (beDrBu != null)
                        {
                            drBuCode = beDrBu.Code;
                            drBuName = beDrBu.Name;
                        }
                    }
                    string crBuCode = string.Empty;
                    string crBuName = string.Empty;
                    if (beInputSlipData.CrBuId != 0)
                    {
                        BEBu beCrBu = Controller.JournalMasters.GetBu(beInputSlipData.CrBuId, false);
                        if (beCrBu != null)
                        {
                            crBuCode = beCrBu.Code;
                            crBuName = beCrBu.Name;
                        }
                    }

                    clipboardText.Append(mgrCode + "\t");
                    clipboardText.Append(mgrName + "\t");
                    // The date is always written as a Western yyyyMMdd string, whatever the
                    // company's calendar mode. The lock-date message in ValidateHeaderCore, by
                    // contrast, follows that mode.
                    clipboardText.Append(beInputSlip.Header.Date.ToSeirekiString("yyyyMMdd") + "\t");
                    clipboardText.Append(beInputSlip.Header.Number.ToString() + "\t");

                    // Amounts use F0, so they are written with no decimal places and no group
                    // separators; 1500 becomes 1500.
                    clipboardText.Append(beInputSlipData.DrMoney.ToString("F0") + "\t");
                    clipboardText.Append(beInputSlipData.DrTaxMoney.ToString("F0") + "\t");
                    clipboardText.Append(beInputSlipData.DrTaxOrgMoney.ToString("F0") + "\t");
                    clipboardText.Append(drKmkCode + "\t");
                    clipboardText.Append(drKmkName + "\t");
                    clipboardText.Append(drHojoCode + "\t");
                    clipboardText.Append(drHojoName + "\t");
                    clipboardText.Append(drShoCode + "\t");
                    clipboardText.Append(drShoName + "\t");
                    clipboardText.Append(drTaxClassCode + "\t");
                    clipboardText.Append(drTaxClassName + "\t");
                    clipboardText.Append(drBuCode + "\t");
                    clipboardText.Append(drBuName + "\t");
                    // The tax calculation mode is written as its numeric enum value, as is
                    // InTranType at the end of the line.
                    clipboardText.Append(((int)beInputSlipData.DrTaxCalcMode).ToString() + "\t");

                    clipboardText.Append(beInputSlipData.CrMoney.ToString("F0") + "\t");
                    clipboardText.Append(beInputSlipData.CrTaxMoney.ToString("F0") + "\t");
                    clipboardText.Append(beInputSlipData.CrTaxOrgMoney.ToString("F0") + "\t");
                    clipboardText.Append(crKmkCode + "\t");
                    clipboardText.Append(crKmkName + "\t");
                    clipboardText.Append(crHojoCode + "\t");
                    clipboardText.Append(crHojoName + "\t");
                    clipboardText.Append(crShoCode + "\t");
                    clipboardText.Append(crShoName + "\t");
                    clipboardText.Append(crTaxClassCode + "\t");
                    clipboardText.Append(crTaxClassName + "\t");
                    clipboardText.Append(crBuCode + "\t");
                    clipboardText.Append(crBuName + "\t");
                    clipboardText.Append(((int)beInputSlipData.CrTaxCalcMode).ToString() + "\t");

                    clipboardText.Append(beInputSlipData.Summary + "\t");
                    clipboardText.Append(beInputSlipData.Number1 + "\t");
                    clipboardText.Append(beInputSlipData.Number2 + "\t");
                    // LabelId is written as a number and LabelString as text, filling the フセン and
                    // フセン注意書き columns.
                    clipboardText.Append(beInputSlipData.LabelId.ToString() + "\t");
                    clipboardText.Append(beInputSlipData.LabelString + "\t");

                    // The last column ends with a line break instead of a tab, matching the header
                    // line.
                    clipboardText.Append(((int)beInputSlipData.InTranType).ToString() + Environment.NewLine);
                });

            // SetData with one argument stores the text under a format taken from its own type.
            // ClipboardHelper then receives the object together with this form and the client
            // info.
            setDataObj.SetData(clipboardText.ToString());
            ClipboardHelper.SetDataObject(setDataObj, this, Controller.ClientInfo);
        }

        /// <summary>
        /// 領域外エラーチェック
        /// </summary>
        private static bool ValidatePasteMoney(decimal money)
        {
            // Accepts -9,999,999,999 through 99,999,999,999 inclusive. 99,999,999,999 passes and
            // 100,000,000,000 fails, while on the negative side -10,000,000,000 already fails.
            return (money >= -9999999999M) && (money <= 99999999999M);
        }

        /// <summary>
        /// 領域外エラーチェック
        /// </summary>
        private static bool ValidatePasteTaxMoney(decimal money)
        {
            // Tax amounts have a range one digit narrower: -999,999,999 through 9,999,999,999
            // inclusive. The integer literals are converted to decimal for the comparison.
            return (money >= -999999999) && (money <= 9999999999);
        }
    }
}
