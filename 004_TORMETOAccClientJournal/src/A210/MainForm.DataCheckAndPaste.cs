/*
 * Validates a journal slip before it is saved, checks balanced groups of its rows against the
 * configured journal error messages, and copies slip rows to the clipboard as tab-separated text.
 * ValidateData walks the rows once, stopping at the first row that breaks an input rule. While it
 * walks, it sums each side and gathers the rows that carry an account. After the walk it shows the
 * error, reports an imbalance, asks about gaps between entered rows, or handles a slip with no
 * entries. CheckJournalErrorMessage groups rows by running balance and asks the user to confirm
 * each error message that matches a group. SetClipboardInputSlipList writes a header row and one
 * data row per slip row, and two static helpers hold the amount ranges used for pasted values.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.EDocIntegration.Models;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Message = TORMETO.Acc.ClTools.JournalCommonMessage;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 仕訳のフォームです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
    {
        #region データチェック

        /// <summary>
        /// データをチェックします。
        /// </summary>
        /// <param name="beInputSlip">入力伝票データ</param>
        /// <returns></returns>
        private bool ValidateData(BEInputSlip beInputSlip)
        {
            // Running debit and credit sums built inside the Find callback. They are complete only
            // when no row fails, because Find stops at the first failing row.
            decimal drMoneyTotal;
            decimal crMoneyTotal;
            var addEntries = new List<BEInputSlipData>();
            // Both are captured by the Find lambda and set just before it returns true, so after
            // Find they describe the failing row. They stay empty when every row passes.
            string errorCellName = string.Empty;
            string errorMessage = string.Empty;

            drMoneyTotal = 0;
            crMoneyTotal = 0;

            // Counts the rows Find has already passed, and it is incremented only after a row
            // passes every check. The subsidiary-account lookups read m_BEInputSlip.DataList at
            // this position.
            int row = 0;
            // Find returns the first row whose callback returns true, so errorData is the first
            // invalid row, or null when every row passes.
            var errorData = beInputSlip.DataList.Find(beInputSlipData =>
            {
                BEKmk drKmk = Controller.JournalMasters.GetKmk(beInputSlipData.DrKmkId);
                BEKmk crKmk = Controller.JournalMasters.GetKmk(beInputSlipData.CrKmkId);

                #region 摘要以外の未入力チェック

                //主科目が入力されているのに金額が0のとき、エラーにして終了します。
                if ((beInputSlipData.DrKmkId != 0 &&
                    (beInputSlipData.DrMoney == 0 || (beInputSlipData.DrTaxCalcMode == TaxCalcMode.TaxExcludedFieldInput && beInputSlipData.DrMoney + beInputSlipData.DrTaxMoney == 0))) ||
                    (beInputSlipData.CrKmkId != 0 &&
                    (beInputSlipData.CrMoney == 0 || (beInputSlipData.CrTaxCalcMode == TaxCalcMode.TaxExcludedFieldInput && beInputSlipData.CrMoney + beInputSlipData.CrTaxMoney == 0))))
                {
                    // The {0} placeholder is filled with the failing row's LineNumber when the
                    // message is shown. The cell chosen depends on ProgramId, and for any other
                    // ProgramId the cell name stays empty, so no cell gets focus.
                    errorMessage = "{0}行目の仕訳を入力してください。";

                    if (ProgramId == "A210" || ProgramId == "A710")
                        errorCellName = "DrMoney";
                    else if (ProgramId == "A220" || ProgramId == "A720")
                        errorCellName = "DrKmkCode";

                    // A side with an account but no effective amount fails. For a tax-excluded
                    // side the amount plus its tax must be non-zero: DrMoney 0 with DrTaxMoney 0
                    // fails, and DrMoney 0 with DrTaxMoney 80 passes.
                    return true;
                }

                //金額の範囲チェック
                if (beInputSlipData.DrMoney < -9999999999m || 99999999999m < beInputSlipData.DrMoney ||
                    beInputSlipData.DrTaxMoney < -999999999m || 9999999999m < beInputSlipData.DrTaxMoney)
                {
                    // Amounts must lie within -9,999,999,999 to 99,999,999,999, and tax within
                    // -999,999,999 to 9,999,999,999. For example, a DrMoney of 100,000,000,000
                    // lands here. These are the same bounds as ValidatePasteMoney and
                    // ValidatePasteTaxMoney.
                    errorMessage = "{0}行目の仕訳を入力してください。";
                    errorCellName = "DrMoney";
                    return true;
                }
                if (beInputSlipData.CrMoney < -9999999999m || 99999999999m < beInputSlipData.CrMoney ||
                    beInputSlipData.CrTaxMoney < -999999999m || 9999999999m < beInputSlipData.CrTaxMoney)
                {
                    errorMessage = "{0}行目の仕訳を入力してください。";
                    errorCellName = "CrMoney";
                    return true;
                }

                //主科目が空であるのに補助、部門、金額、税区分を入力しているとき、エラーにして終了します。
                if (beInputSlipData.DrKmkId == 0 && 
                    (beInputSlipData.DrHojoId != 0 || beInputSlipData.DrBuId != 0 || beInputSlipData.DrMoney != 0 || beInputSlipData.DrTaxClassId != 0))
                {
                    // A side with no account must also be blank in its subsidiary account,
                    // department, amount and tax class. Any leftover value makes the row invalid.
                    errorMessage = "{0}行目の仕訳を入力してください。";

                    if (ProgramId == "A210" || ProgramId == "A710")
                        errorCellName = "DrMoney";
                    else if (ProgramId == "A220" || ProgramId == "A720")
                        errorCellName = "DrKmkCode";

                    return true;
                }
                if (beInputSlipData.CrKmkId == 0 && 
                    (beInputSlipData.CrHojoId != 0 || beInputSlipData.CrBuId != 0 || beInputSlipData.CrMoney != 0 || beInputSlipData.CrTaxClassId != 0))
                {
                    // Credit-side counterpart of the previous check. It uses the same
                    // ProgramId-based focus cell choice.
                    errorMessage = "{0}行目の仕訳を入力してください。";

                    if (ProgramId == "A210" || ProgramId == "A710")
                        errorCellName = "DrMoney";
                    else if (ProgramId == "A220" || ProgramId == "A720")
                        errorCellName = "DrKmkCode";

                    return true;
                }

                //主科目が空であるのに摘要のみ入力しているとき、
                if (beInputSlipData.DrKmkId == 0 && beInputSlipData.CrKmkId == 0 && !string.IsNullOrEmpty(beInputSlipData.Summary))
                {
                    // A row with a summary but no account on either side is rejected. A fully
                    // empty row passes here and contributes nothing later.
                    errorMessage = "{0}行目の仕訳を入力してください。";

                    if (ProgramId == "A210" || ProgramId == "A710")
                        errorCellName = "DrMoney";
                    else if (ProgramId == "A220" || ProgramId == "A720")
                        errorCellName = "DrKmkCode";

                    return true;
                }

                // A row whose LineNumber matches an item held by the e-document integrator must
                // have an account on at least one side, even if every other field is blank.
                if (beInputSlipData.DrKmkId == 0 && beInputSlipData.CrKmkId == 0 &&
                    Controller.EDocIntegrator.Items.Any(item => item.LineNumber == beInputSlipData.LineNumber))
                {
                    errorMessage = "{0}行目の仕訳を入力してください。";

                    if (ProgramId == "A210" || ProgramId == "A710")
                        errorCellName = "DrMoney";
                    else if (ProgramId == "A220" || ProgramId == "A720")
                        errorCellName = "DrKmkCode";

                    return true;
                }

                #endregion

                #region 部門未入力チェック

                // A department is required when GetBuEnabled reports it for the side's account and
                // the company. The check is skipped when the account ID does not resolve to a
                // master record.
                if (drKmk != null && JournalCommonTools.GetBuEnabled(drKmk, Controller.XComp.Comp) &&
                    beInputSlipData.DrBuId == 0)
                {
                    errorMessage = Message.Exclamation.NotInputBu;
                    errorCellName = "DrBuCode";
                    return true;
                }
                if (crKmk != null && JournalCommonTools.GetBuEnabled(crKmk, Controller.XComp.Comp) &&
                    beInputSlipData.CrBuId == 0)
                {
                    errorMessage = Message.Exclamation.NotInputBu;
                    errorCellName = "CrBuCode";
                    return true;
                }

                #endregion

                #region 補助科目

                // Subsidiary structure is checked per side. An account with HojoCount > 0 needs a
                // subsidiary. Otherwise, an account with CyuCount > 0 needs a middle account,
                // which is also read from the Hojo ID. If that middle account has ShoCount > 0, a
                // small account is needed too.
                if (drKmk != null)
                {
                    if (drKmk.HojoCount > 0)
                    {
                        // A subsidiary ID that does not resolve in the masters counts as not
                        // entered, the same as an ID of 0.
                        if (Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].DrHojoId) == null)
                        {
                            errorMessage = "{0}行目に補助科目を入力してください。";
                            errorCellName = "DrHojoCode";
                            return true;
                        }
                    }
                    else if (drKmk.CyuCount > 0)
                    {
                        var beHojo = Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].DrHojoId);
                        if (beHojo == null)
                        {
                            errorMessage = "{0}行目に中科目を入力してください。";
                            errorCellName = "DrCyuCode";
                            return true;
                        }
                        if (beHojo.ShoCount > 0 && Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].DrShoId) == null)
                        {
                            errorMessage = "{0}行目に小科目を入力してください。";
                            errorCellName = "DrShoCode";
                            return true;
                        }
                    }
                }

                // Credit-side counterpart of the debit subsidiary checks, focusing the credit
                // cells.
                if (crKmk != null)
                {
                    if (crKmk.HojoCount > 0)
                    {
                        if (Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].CrHojoId) == null)
                        {
                            errorMessage = "{0}行目に補助科目を入力してください。";
                            errorCellName = "CrHojoCode";
                            return true;
                        }
                    }
                    else if (crKmk.CyuCount > 0)
                    {
                        var beHojo = Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].CrHojoId);
                        if (beHojo == null)
                        {
                            errorMessage = "{0}行目に中科目を入力してください。";
                            errorCellName = "CrCyuCode";
                            return true;
                        }
                        if (beHojo.ShoCount > 0 && Controller.JournalMasters.GetHojo(m_BEInputSlip.DataList[row].CrShoId) == null)
                        {
                            errorMessage = "{0}行目に小科目を入力してください。";
                            errorCellName = "CrShoCode";
                            return true;
                        }
                    }
                }

                #endregion

                // Only rows with an account on at least one side are kept for the gap check and
                // the post-processing below. Rows with no account on either side can only reach
                // here with zero amounts.
                if (beInputSlipData.DrKmkId != 0 || beInputSlipData.CrKmkId != 0)
                {
                    //仕訳が入力されている行を保持します。
                    addEntries.Add(beInputSlipData);
                }
                //貸借の合計値を保持します。
                drMoneyTotal += beInputSlipData.DrMoney;
                // Example: a debit of 1,000 excluded-tax plus 100 tax, against a single credit of
                // 1,100, gives 1,100 on each side.
                crMoneyTotal += beInputSlipData.CrMoney;
                // Tax is added to the side's total only where the amount field holds the tax-excluded
                // amount, as the footer (CalcMoney) adds it; a 内税 line's amount holds its tax.
                if (beInputSlipData.DrTaxCalcMode == TaxCalcMode.TaxExcludedFieldInput)
                {
                    drMoneyTotal += beInputSlipData.DrTaxMoney;
                }
                if (beInputSlipData.CrTaxCalcMode == TaxCalcMode.TaxExcludedFieldInput)
                {
                    crMoneyTotal += beInputSlipData.CrTaxMoney;
                }
                // Returning false makes Find move on to the next row.
                row++;
                return false;
            });

            if (errorData != null)
            {
                //未入力が含まれている場合、メッセージを出力し、
                //該当行にカーソルを戻します。
                TormetoMessageBox.ShowExclamation(this,
                    string.Format(errorMessage, errorData.LineNumber),
                    ProgramName);
                if (!string.IsNullOrEmpty(errorCellName))
                {
                    //対象行を取得し、指定のセル名にフォーカスを移動します。
                    int gridRow = errorData.LineNumber - 1;

                    SetCellFocus(gridRow, errorCellName);
                }
                // Returning false tells the caller not to proceed with this slip.
                return false;
            }
            else if (drMoneyTotal != crMoneyTotal)
            {
                //貸借金額の合計が一致しないとき、エラーにして終了します。
                TormetoMessageBox.ShowExclamation(this, "貸借合計金額が不一致です。", ProgramName);
                return false;
            }
            else if (addEntries.Count > 0)
            {
                for (int index = 0; index + 1 < addEntries.Count; index++)
                {
                    if (addEntries[index + 1].LineNumber - addEntries[index].LineNumber > 1)
                    {
                        if (TormetoMessageBox.ShowQuestion(this, Message.Question.NotInputLineDelete, ProgramName, true))
                            break;
                        else
                            return false;
                    }
                }

                //部門、科目、補助科目、中科目を入力可能かを確認しリセットします。
                addEntries.ForEach(entry =>
                {
                    // Each kept row's values are passed to the static Validate methods with true,
                    // passing the same value as both the first and the last argument. The return
                    // values are not used here.
                    BEInputSlipData.ValidateDrBuId(entry.DrBuId, true, entry.DrBuId);
                    BEInputSlipData.ValidateCrBuId(entry.CrBuId, true, entry.CrBuId);
                    BEInputSlipData.ValidateDrKmkId(entry.DrKmkId, true, entry.DrKmkId);
                    BEInputSlipData.ValidateCrKmkId(entry.CrKmkId, true, entry.CrKmkId);
                    BEInputSlipData.ValidateDrHojoId(entry.DrHojoId, true, entry.DrHojoId);
                    BEInputSlipData.ValidateCrHojoId(entry.CrHojoId, true, entry.CrHojoId);
                    BEInputSlipData.ValidateDrShoId(entry.DrShoId, true, entry.DrShoId);
                    BEInputSlipData.ValidateCrShoId(entry.CrShoId, true, entry.CrShoId);
                    BEInputSlipData.ValidateDrTaxClassId(entry.DrTaxClassId, true, entry.DrTaxClassId);
                    BEInputSlipData.ValidateCrTaxClassId(entry.CrTaxClassId, true, entry.CrTaxClassId);
                    BEInputSlipData.ValidateDrMoney(entry.DrMoney, true, entry.DrMoney);
                    BEInputSlipData.ValidateCrMoney(entry.CrMoney, true, entry.CrMoney);
                    BEInputSlipData.ValidateSummary(entry.Summary, true, entry.Summary);
                });
            }
            else if (Controller.State == JournalClientState.UpdateState)
            {
                //仕訳が削除された場合、伝票を削除します。
                if (TormetoMessageBox.ShowQuestion(this,
                    string.Format(Message.Question.ConfirmDeleteByNotInput, Controller.MasterName),
                    ProgramName, false))
                {
                    //伝票を削除します。
                    Controller.Delete();

                    // After Delete the method still returns false, so the caller's save step does
                    // not run on the deleted slip.
                    return false;
                }
                else
                {
                    // On a no, focus goes to the first grid row's amount or account cell,
                    // depending on ProgramId.
                    if (ProgramId == "A210" || ProgramId == "A710")
                        errorCellName = "DrMoney";
                    else if (ProgramId == "A220" || ProgramId == "A720")
                        errorCellName = "DrKmkCode";

                    SetCellFocus(0, errorCellName);

                    return false;
                }
            }
            else
            {
                // No entered rows on a slip that is not in the update state. The user is told to
                // enter a journal and focus goes to the first row.
                TormetoMessageBox.ShowExclamation(this, "仕訳を入力してください。", ProgramName);

                if (ProgramId == "A210" || ProgramId == "A710")
                    errorCellName = "DrMoney";
                else if (ProgramId == "A220" || ProgramId == "A720")
                    errorCellName = "DrKmkCode";

                SetCellFocus(0, errorCellName);

                return false;
            }
            // Reached only when no row failed, the totals matched and at least one row was
            // entered.
            return true;
        }

        /// <summary>
        /// 仕訳エラーメッセージをチェックします。
        /// </summary>
        /// <returns></returns>
        private bool CheckJournalErrorMessage(TORMETO.Acc.BusinessEntity.BEInputSlip beInputSlip)
        {
            // Running totals for the current group of rows. They are reset each time a group
            // balances and has been accepted.
            decimal drMoney;
            decimal crMoney;

            drMoney = 0;
            crMoney = 0;

            // Rows collected since the last balance point. The whole group is handed to the
            // error-message check at once.
            var beDataList = new List<IDrCrKmkAndHojo>();

            // IDs of messages already put to the user. The set is passed on each later check, so
            // earlier answers carry forward.
            var checkedMessageIds = new HashSet<int>();

            // The method returns true when no group is refused, and false as soon as the user
            // answers no to any message.
            return !beInputSlip.DataList.Exists(beData =>
            {
                drMoney += beData.DrMoney;
                crMoney += beData.CrMoney;
                beDataList.Add(beData);

                // Tax is counted the same way as in ValidateData, only for tax-excluded sides, so
                // groups balance at the same points as the slip totals.
                if (beData.DrTaxCalcMode == TaxCalcMode.TaxExcludedFieldInput)
                {
                    drMoney += beData.DrTaxMoney;
                }
                if (beData.CrTaxCalcMode == TaxCalcMode.TaxExcludedFieldInput)
                {
                    crMoney += beData.CrTaxMoney;
                }

                //貸借合計金額が一致している場合
                if (drMoney == crMoney)
                {
                    // A group is checked each time the running totals meet. Example: debit 1,000
                    // on row 1, then credit 600 and credit 400 on rows 2 and 3, balance at row 3,
                    // so rows 1 to 3 are checked together.
                    if(JournalCommonTools.CheckJournalErrorMessage(Controller.MgrId, beDataList, Controller.JournalErrorMessageList, checkedMessageIds)
                        .Exists(beJournalErrorMessage =>
                        {
                            // The ID is recorded before asking, so it is kept even when the answer
                            // ends the scan.
                            checkedMessageIds.Add(beJournalErrorMessage.Id);
                            return !TormetoMessageBox.ShowQuestion(this,
                                        Message.Question.CreateConfirmRegistJournalErrorMessage(beJournalErrorMessage),
                                        Controller.ClientInfo.Caption, false);
                        }))
                    {
                        // A no answer makes the inner Exists true, which stops the row scan and
                        // makes the method return false.
                        return true;
                    }
                    else
                    {
                        // An accepted group is cleared so the next group starts from zero. Rows
                        // after the last balance point are never passed to the check.
                        drMoney = 0;
                        crMoney = 0;
                        beDataList.Clear();
                    }
                }
                return false;
            });
        }

        #endregion



        #region 貼付処理

        #region プロパティ

        /// <summary>
        /// クリップボードのヘッダー名称リストを取得する。
        /// </summary>
        /// <returns>クリップボードのヘッダー名称リスト</returns>
        private List<string> GetClipboardHeaderItemNameList()
        {
            // Header names in the exact column order written for each row by
            // SetClipboardInputSlipList, 34 columns in all. Adding or reordering a name needs the
            // matching data column changed too.
            List<string> itemNameList = new List<string>();
            itemNameList.Add("借方金額");
            itemNameList.Add("借方消費税額");
            itemNameList.Add("借方自動計算消費税額");
            itemNameList.Add("借方主科目コード");
            itemNameList.Add("借方主科目名");
            itemNameList.Add("借方補助・中科目コード");
            itemNameList.Add("借方補助・中科目名");
            itemNameList.Add("借方小科目コード");
            itemNameList.Add("借方小科目名");
            itemNameList.Add("借方税区分コード");
            itemNameList.Add("借方税区分名");
            // The department code and name headers come from TextFileHeaderName rather than
            // literals, but they still occupy these fixed positions.
            itemNameList.Add(TextFileHeaderName.DrBuCode);
            itemNameList.Add(TextFileHeaderName.DrBuName);
            itemNameList.Add("借方税計算モード");
            itemNameList.Add("貸方金額");
            itemNameList.Add("貸方消費税額");
            itemNameList.Add("貸方自動計算消費税額");
            itemNameList.Add("貸方主科目コード");
            itemNameList.Add("貸方主科目名");
            itemNameList.Add("貸方補助・中科目コード");
            itemNameList.Add("貸方補助・中科目名");
            itemNameList.Add("貸方小科目コード");
            itemNameList.Add("貸方小科目名");
            itemNameList.Add("貸方税区分コード");
            itemNameList.Add("貸方税区分名");
            itemNameList.Add(TextFileHeaderName.CrBuCode);
            itemNameList.Add(TextFileHeaderName.CrBuName);
            itemNameList.Add("貸方税計算モード");
            itemNameList.Add("摘要文");
            itemNameList.Add("数字１");
            itemNameList.Add("数字２");
            itemNameList.Add("フセン");
            itemNameList.Add("フセン注意書き");
            itemNameList.Add("内部取引区分");
            return itemNameList;
        }
        #endregion

        #region 貼付対象のファイルをタイプ別に取得

        /// <summary>
        /// 入力伝票行リストをクリップボードにセットする
        /// </summary>
        /// <param name="beDataList">入力伝票行リスト</param>
        private void SetClipboardInputSlipList(List<BEInputSlipData> beDataList)
        {
            // A null list leaves the clipboard untouched. An empty list still writes the header
            // line.
            if (beDataList == null)
            {
                return;
            }
            StringBuilder clipboardText = new StringBuilder();
            DataObject dataObject = new DataObject();

            //クリップボードのヘッダ情報を取得
            List<string> itemNameList = GetClipboardHeaderItemNameList();
            // Columns are tab-separated, and the last one ends with a newline instead of a tab.
            // IndexOf finds the first match, which works because every header name is distinct.
            itemNameList.ForEach(item =>
            {
                //末尾はタブ文字入力しない
                if (itemNameList.IndexOf(item) < itemNameList.Count - 1) 
                {
                    clipboardText.Append(item + "\t");
                }
                else
                {
                    clipboardText.Append(item + Environment.NewLine);
                }
            });

            //クリップボードのデータを取得
            beDataList.ForEach(beInputSlipData =>
            {
                string drKmkCode = string.Empty;
                string drKmkName = string.Empty;
                if (beInputSlipData.DrKmkId != 0)
                {
                    // Account, subsidiary, small-account and department lookups use the
                    // current-term masters when CurrentTermEntitySelected is set, and the
                    // previous-term masters otherwise. An ID of 0 or an unresolved ID leaves the
                    // code and name empty.
                    var beKmk = Controller.CurrentTermEntitySelected ?
                    Controller.JournalMasters.GetKmk(beInputSlipData.DrKmkId) : Controller.JournalMasters.GetPreviousKmk(beInputSlipData.DrKmkId);
                    if (beKmk != null)
                    {
                        drKmkCode = beKmk.Code;
                        drKmkName = beKmk.Name;
                    }
                }
                string crKmkCode = string.Empty;
                string crKmkName = string.Empty;
                if (beInputSlipData.CrKmkId != 0)
                {
                    var beKmk = Controller.CurrentTermEntitySelected ?
                    Controller.JournalMasters.GetKmk(beInputSlipData.CrKmkId) : Controller.JournalMasters.GetPreviousKmk(beInputSlipData.CrKmkId);
                    if (beKmk != null)
                    {
                        crKmkCode = beKmk.Code;
                        crKmkName = beKmk.Name;
                    }
                }
                string drHojoCode = string.Empty;
                string drHojoName = string.Empty;
                if (beInputSlipData.DrHojoId != 0)
                {
                    var beHojo = Controller.CurrentTermEntitySelected ?
                    Controller.JournalMasters.GetHojo(beInputSlipData.DrHojoId) : Controller.JournalMasters.GetPreviousHojo(beInputSlipData.DrHojoId);
                    if (beHojo != null)
                    {
                        drHojoCode = beHojo.Code;
                        drHojoName = beHojo.Name;
                    }
                }
                string crHojoCode = string.Empty;
                string crHojoName = string.Empty;
                if (beInputSlipData.CrHojoId != 0)
                {
                    var beHojo = Controller.CurrentTermEntitySelected ?
                    Controller.JournalMasters.GetHojo(beInputSlipData.CrHojoId) : Controller.JournalMasters.GetPreviousHojo(beInputSlipData.CrHojoId);
                    if (beHojo != null)
                    {
                        crHojoCode = beHojo.Code;
                        crHojoName = beHojo.Name;
                    }
                }
                string drShoCode = string.Empty;
                string drShoName = string.Empty;
                if (beInputSlipData.DrShoId != 0)
                {
                    // Small accounts are looked up through the same Hojo master methods as
                    // subsidiaries.
                    var beHojo = Controller.CurrentTermEntitySelected ?
                    Controller.JournalMasters.GetHojo(beInputSlipData.DrShoId) : Controller.JournalMasters.GetPreviousHojo(beInputSlipData.DrShoId);
                    if (beHojo != null)
                    {
                        drShoCode = beHojo.Code;
                        drShoName = beHojo.Name;
                    }
                }
                string crShoCode = string.Empty;
                string crShoName = string.Empty;
                if (beInputSlipData.CrShoId != 0)
                {
                    var beHojo = Controller.CurrentTermEntitySelected ?
                    Controller.JournalMasters.GetHojo(beInputSlipData.CrShoId) : Controller.JournalMasters.GetPreviousHojo(beInputSlipData.CrShoId);
                    if (beHojo != null)
                    {
                        crShoCode = beHojo.Code;
                        crShoName = beHojo.Name;
                    }
                }
                string drTaxClassCode = string.Empty;
                string drTaxClassName = string.Empty;
                if (beInputSlipData.DrTaxClassId != 0)
                {
                    // Tax classes are always looked up in the current masters, whichever term is
                    // selected.
                    var beTaxClass = Controller.JournalMasters.GetTaxClass(beInputSlipData.DrTaxClassId);
                    if (beTaxClass != null)
                    {
                        drTaxClassCode = beTaxClass.Code;
                        drTaxClassName = beTaxClass.Name;
                    }
                }
                string crTaxClassCode = string.Empty;
                string crTaxClassName = string.Empty;
                if (beInputSlipData.CrTaxClassId != 0)
                {
                    var beTaxClass = Controller.JournalMasters.GetTaxClass(beInputSlipData.CrTaxClassId);
                    if (beTaxClass != null)
                    {
                        crTaxClassCode = beTaxClass.Code;
                        crTaxClassName = beTaxClass.Name;
                    }
                }
                string drBuCode = string.Empty;
                string drBuName = string.Empty;
                if (beInputSlipData.DrBuId != 0)
                {
                    var beBu = Controller.CurrentTermEntitySelected ?
                    Controller.JournalMasters.GetBu(beInputSlipData.DrBuId) : Controller.JournalMasters.GetPreviousBu(beInputSlipData.DrBuId);
                    if (beBu != null)
                    {
                        drBuCode = beBu.Code;
                        drBuName = beBu.Name;
                    }
                }
                string crBuCode = string.Empty;
                string crBuName = string.Empty;
                if (beInputSlipData.CrBuId != 0)
                {
                    var beBu = Controller.CurrentTermEntitySelected ?
                    Controller.JournalMasters.GetBu(beInputSlipData.CrBuId) : Controller.JournalMasters.GetPreviousBu(beInputSlipData.CrBuId);
                    if (beBu != null)
                    {
                        crBuCode = beBu.Code;
                        crBuName = beBu.Name;
                    }
                }

                // Amounts are written with the F0 format, so they carry no decimal places. The
                // automatically calculated tax comes from DrTaxOrgMoney.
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
                // The tax calculation mode is written as its integer enum value, not its name.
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
                // Summary, the two number fields and the label string are written as they are. A
                // tab or newline inside them would shift the columns of the pasted text.
                clipboardText.Append(beInputSlipData.Summary + "\t");
                clipboardText.Append(beInputSlipData.Number1 + "\t");
                clipboardText.Append(beInputSlipData.Number2 + "\t");
                clipboardText.Append(beInputSlipData.LabelId.ToString() + "\t");
                clipboardText.Append(beInputSlipData.LabelString + "\t");
                // The internal-transaction type ends the row as its integer value, followed by the
                // newline that starts the next row.
                clipboardText.Append(((int)beInputSlipData.InTranType).ToString() + Environment.NewLine);
            });

            // The whole text, header included, is stored as one string in the data object.
            dataObject.SetData(clipboardText.ToString());

            //クリップボードにデータを設定します。
            ClipboardHelper.SetDataObject(dataObject, this, Controller.ClientInfo);
        }

        #endregion

        #region 貼付データのチェック

        /// <summary>
        /// 金額のチェック
        /// </summary>
        /// <param name="money">金額</param>
        /// <returns>True:OK False:NG</returns>
        private static bool ValidatePasteMoney(decimal money)
        {
            //金額項目チェック
            if (money < -9999999999m || 99999999999m < money)
            {
                // Valid amounts run from -9,999,999,999 to 99,999,999,999 inclusive. So
                // -10,000,000,000 fails, while 99,999,999,999 passes.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 消費税額のチェック
        /// </summary>
        /// <param name="money">消費税額</param>
        /// <returns>True:OK False:NG</returns>
        private static bool ValidatePasteTaxMoney(decimal money)
        {
            //消費税額項目チェック
            if (money < -999999999m || 9999999999m < money)
            {
                // Valid tax amounts run from -999,999,999 to 9,999,999,999 inclusive, a range ten
                // times narrower than for amounts.
                return false;
            }
            return true;
        }
        #endregion

        #endregion
    }
}
