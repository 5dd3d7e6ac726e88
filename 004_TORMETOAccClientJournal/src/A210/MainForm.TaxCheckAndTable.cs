/*
 * Checks a transfer slip's date against the tax classes chosen on its lines before it is accepted,
 * and drives the form's detail-entry table: building it, putting an account onto the debit or
 * credit side of a row, and choosing the row's in-tran type. CheckInputDateAndTaxClass runs four
 * confirmations in a fixed order and stops at the first one the user declines. SetMasterKmk resets
 * the side's dependent cells, writes the account into both the table and m_BEInputSlip.DataList,
 * derives the tax class and tax calculation mode, may auto-pick a single sub-account, and then
 * calls ReflectInTran and CalcTax for that row. m_BEInputSlip.DataList,
 * m_TaxCalcModeSettingInfoList and m_InTranSettings are all indexed by the same row number, so
 * table rows and these lists must stay aligned.
 */
using System.Windows.Forms;
using TORMETO.Acc;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.EDocIntegration;
using TORMETO.OutputTools;
using TORMETO.Acc.Client.Journal.A210;
using TORMETO.UITools;
using AccClientProxy = TORMETO.Acc.ClientProxy;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 振替伝票入力メインフォームクラス
    /// </summary>
    public partial class MainForm : JournalCommonClientBase, TORMETO.ClientTemplates.OutputClients.IOutputMainForm  {

        #region [オーバーライドメソッド]
        /// <summary>
        /// 伝票日付と消費税課税区分のチェック処理
        /// </summary>
        /// <typeparam name="T">チェックする入力原紙マスタの型</typeparam>
        /// <param name="entity">入力原紙マスタ</param>
        /// <param name="isShowMessage">メッセージを表示した場合、FALSEが返却される。呼び出し元で処理を抜けるために必要。</param>
        /// <returns>チェック結果（TRUE：正常、FALSE：異常）</returns>
        public override bool CheckInputDateAndTaxClass<T>(T entity, ref bool isShowMessage)
        {
            // Any entity that is not a BEInputSlip fails the check at once, without showing a
            // message or touching isShowMessage.
            var input = entity as BEInputSlip;
            if (input == null) return false;

            // The company's calendar mode is read once and passed into every date confirmation
            // text built below.
            var koyomi = Controller.XComp.Comp.KoyomiMode;
            
            #region 5%消費税課税区分チェック
            // The text is filled inside the Exists lambda as a side effect; because Exists stops
            // at the first line that returns true, the text always belongs to the first offending
            // line in DataList order. The scan only runs when the company period, compared as
            // yyyymmdd-style integers, starts before the cutover value and ends on or after it;
            // otherwise the flag stays false and nothing is asked.
            string updating5PercentTaxClassErrorMessage = string.Empty;
            bool has5PercentTaxClassErrorMessage = false;

            // 会社期間が2014/4/1を跨ぐかどうか
            if (Controller.XComp.Comp.StartDate < 20140401 && 20140401 <= Controller.XComp.Comp.EndDate)
            {
                // 入力した明細の消費税課税区分が、知らせる必要がある消費税課税区分かどうか
                // 取引日付が2014/4/1より前で8%の区分、以降で5%の区分に8%の科目、明細補助を選択しているかどうか
                has5PercentTaxClassErrorMessage = input.DataList.Exists(entry =>
                {
                    // Only the slip header date picks the branch, so every line of the slip is
                    // judged by the same date. Before the cutover, a line is reported when its
                    // debit or credit tax class matches IsEightPercentTaxClass, with no look at
                    // sub-accounts or the account.
                    if (input.Header.Date < 20140401)
                    {
                        if (JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId))
                        || JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)))
                        {
                            // The two boolean flags here are the reverse of those used in the
                            // on-or-after branch, so each case gets its own confirmation wording.
                            updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, false, true);
                            return true;
                        }
                    }
                    else
                    {
                        // On or after the cutover, a debit tax class matching
                        // IsFivePercentTaxClass is compared with the default debit tax class of
                        // one master, chosen by priority: the DrShoId entry if nonzero, otherwise
                        // the DrHojoId entry, otherwise the account itself. Only that single
                        // master is checked, and both Sho and Hojo ids are looked up through
                        // GetHojo.
                        if (JournalCommonTools.IsFivePercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId)))
                        {
                            if (entry.DrShoId != 0)
                            {
                                BEHojo Hojo = Controller.JournalMasters.GetHojo(entry.DrShoId);
                                if (Hojo != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(Hojo.DrTaxClassId)))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                            else if (entry.DrHojoId != 0)
                            {
                                BEHojo Hojo = Controller.JournalMasters.GetHojo(entry.DrHojoId);
                                if (Hojo != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(Hojo.DrTaxClassId)))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                            else
                            {
                                // A null account simply gives no match for this side; note GetKmk
                                // is called with false here but with true in ReflectInTran.
                                BEKmk Kmk = Controller.JournalMasters.GetKmk(entry.DrKmkId, false);
                                if (Kmk != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(Kmk.DrTaxClassId)))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }

                        }
                        // If the debit side did not match, the credit side is checked the same way
                        // with the Cr ids and the masters' CrTaxClassId, so a line is reported
                        // when either side matches.
                        if (JournalCommonTools.IsFivePercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId)))
                        {
                            if (entry.CrShoId != 0)
                            {
                                BEHojo Hojo = Controller.JournalMasters.GetHojo(entry.CrShoId);
                                if (Hojo != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(Hojo.CrTaxClassId)))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                            else if (entry.CrHojoId != 0)
                            {
                                BEHojo Hojo = Controller.JournalMasters.GetHojo(entry.CrHojoId);
                                if (Hojo != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(Hojo.CrTaxClassId)))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                            else
                            {
                                BEKmk Kmk = Controller.JournalMasters.GetKmk(entry.CrKmkId, false);
                                if (Kmk != null && JournalCommonTools.IsEightPercentTaxClass(Controller.JournalMasters.GetTaxClass(Kmk.CrTaxClassId)))
                                {
                                    updating5PercentTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTax("伝票日付", koyomi, true, false);
                                    return true;
                                }
                            }
                        }
                    }
                    // Lines that match neither rule let the scan move on to the next line.
                    return false;
                });
            }

            // エラーが存在するのか
            if (has5PercentTaxClassErrorMessage)
            {
                // 「はい」ボタン押されなかった
                if (!TormetoMessageBox.ShowQuestion(this,
                     updating5PercentTaxClassErrorMessage,
                     ProgramName, false))
                {
                    // Declining returns false before any later check runs; isShowMessage keeps the
                    // value the caller passed in.
                    return false;
                }
                // Nothing in this method sets isShowMessage to true, so once any question has been
                // accepted it stays false for the rest of the call.
                isShowMessage = false;
            }

            #endregion

            #region リバースチャージ適用区分チェック
            // Same pattern as the block above with another cutover: it runs only when the company
            // period spans it, and only a slip dated before it can match; on or after it, reverse
            // charge classes raise no question here.
            string applyReverseChargeTaxClassErrorMessage = string.Empty;
            bool hasReverseChargeTaxClassMessage = false;

            // 会社期間が2015/10/1を跨ぐかどうか
            if (Controller.XComp.Comp.StartDate < 20151001 && 20151001 <= Controller.XComp.Comp.EndDate)
            {
                // 入力した明細の消費税課税区分が、知らせる必要がある消費税課税区分かどうか
                // 取引日付が2015/10/1より前で、リバースチャージの消費税課税区分を選択しているかどうか
                hasReverseChargeTaxClassMessage = input.DataList.Exists(entry =>
                {
                    if (input.Header.Date < 20151001)
                    {
                        // The debit class is checked before the credit class, and Is特定課税仕入 of
                        // whichever class matched selects the message variant, so a line with
                        // reverse charge classes on both sides is described by its debit class.
                        var drTaxClass = Controller.JournalMasters.GetTaxClass(entry.DrTaxClassId);
                        if (JournalCommonTools.IsReverseChargeTaxClass(drTaxClass))
                        {
                            applyReverseChargeTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTaxForReverseCharge("伝票日付", koyomi, TaxClassTool.Is特定課税仕入(drTaxClass));
                            return true;
                        }

                        var crTaxClass = Controller.JournalMasters.GetTaxClass(entry.CrTaxClassId);
                        if (JournalCommonTools.IsReverseChargeTaxClass(crTaxClass))
                        {
                            applyReverseChargeTaxClassErrorMessage = JournalCommonMessage.Question.ConfirmCheckInputDateAndTaxForReverseCharge("伝票日付", koyomi, TaxClassTool.Is特定課税仕入(crTaxClass));
                            return true;
                        }
                    }
                    return false;
                });
            }

            // エラーが存在するのか
            if (hasReverseChargeTaxClassMessage)
            {
                // 「はい」ボタン押されなかった
                if (!TormetoMessageBox.ShowQuestion(this,
                     applyReverseChargeTaxClassErrorMessage,
                     ProgramName, false))
                {
                    return false;
                }
                isShowMessage = false;
            }
            #endregion
            // A null or empty text from JournalCommonTools means nothing to confirm and the step
            // is skipped. Unlike the two blocks above, these questions go through
            // ShowQuestionMessage rather than TormetoMessageBox.ShowQuestion directly.
            var correction消費税 = JournalCommonTools.CreateConsumptionTaxRevisionMessage(input, Controller.JournalMasters);

            if (!string.IsNullOrEmpty(correction消費税))
            {
                if (!ShowQuestionMessage(correction消費税, false))
                {
                    return false;
                }
                isShowMessage = false;
            }

            // Asked only after the consumption tax revision was accepted or not needed, so one
            // call can put up to four questions to the user.
            var correction非短期 = JournalCommonTools.CreateInvoiceTaxRevisionMessage(input, Controller.JournalMasters);

            if (!string.IsNullOrEmpty(correction非短期))
            {
                if (!ShowQuestionMessage(correction非短期, false))
                {
                    return false;
                }
                isShowMessage = false;
            }

            // Reached only when every question shown was answered yes, or none was needed.
            return true;
        }
        #endregion [オーバーライドメソッド]

        #region [プライベートメソッド]

        /// <summary>
        /// 明細入力テーブルの初期表示を行います
        /// </summary>
        private void InitializeTable()
        {
            // 表示伝票区分の初期値は未設定
            var programClass = default(InputProgramClass);

            // ProgramId selects the table kind; any id other than the four listed leaves
            // programClass at its default value, which is still passed to the controller.
            switch (ProgramId)
            {
                case "A210": // A210：振替伝票（入力原紙）、A710：振替伝票（入力原紙・テスト）
                case "A710":
                    programClass = InputProgramClass.Kokuyo;
                    break;

                case "A220": // A220：管理伝票（入力原紙）、A720：管理伝票（入力原紙・テスト）
                case "A720":
                    programClass = InputProgramClass.Kanri;
                    break;
            }

            // 明細入力テーブルのコントローラクラスを作成
            m_TableController = new JournalTableController(Table, programClass, Controller);

            // コントローラを初期化する
            m_TableController.InitializeTable(Controller.DisplaySlipStyle, true, true);

            // 借方・貸方の金額および消費税額セルの上限値と下限値を0に設定する
            foreach (TormetoColumn column in Table.BodyColumns)
            {
                foreach (TormetoCell cell in column.Cells)
                {
                    // Cells are matched by name against both the debit and credit defines, so the
                    // money and tax money cells of both sides get the same limits while every
                    // other body cell keeps its own.
                    if (cell.Name == m_DrDefine.BodyMoneyName || cell.Name == m_DrDefine.BodyTaxMoneyName
                        || cell.Name == m_CrDefine.BodyMoneyName || cell.Name == m_CrDefine.BodyTaxMoneyName)
                    {
                        cell.MaxLimit = 0;
                        cell.MinLimit = 0;
                    }
                }
            }

            // 明細表を更新
            Table.UpdateTable();
        }


        /// <summary>
        /// 科目セットに科目情報を設定する
        /// <param name="row">行番号</param>
        /// <param name="drCr">貸借区分</param>
        /// <param name="kmk">科目情報</param>
        /// <param name="setAutoHojo">自動で補助をセットするかどうか</param>
        /// </summary>
        private void SetMasterKmk(int row, DrCrMode drCr, BEKmk kmk, bool setAutoHojo)
        {
            // 科目残高参照
            Controller.AddBudgetBalanceKmkDict(kmk, drCr);

            // Shared by both cases but only assigned in the branch that runs.
            BETaxClass taxClass = null;
            switch (drCr)
            {
                case DrCrMode.Dr:

                    // 科目変更で借方設定項目を初期化
                    {
                        // The side's sub-account, department and tax class are cleared first, so
                        // values tied to the previous account never survive an account change,
                        // including when kmk is null. The department's enabled state still comes
                        // from GetBuEnabled with the new account and the company.
                        SetMasterHojo(row, drCr, null, false);              // 補助
                        SetMasterBu(row, drCr, (BEBu)null, false, JournalCommonTools.GetBuEnabled(kmk,Controller.XComp.Comp));                 // 部門

                        SetMasterTaxClass(row, drCr, null);                 // 消費税課税区分
                    }

                    // 科目情報がなければ、ここで処理を抜ける
                    if (kmk == null)
                    {

                        // With no account, the code and name cells are blanked and DrKmkId becomes
                        // 0; the calculation mode is reset to Undefined only when the user has not
                        // set it by hand on this row. Breaking here still reaches ReflectInTran
                        // and CalcTax at the end.
                        Table.SetCellValue(row, "DrKmkCode", string.Empty);
                        Table.SetCellValue(row, "DrKmkText", string.Empty);
                        m_BEInputSlip.DataList[row].DrKmkId = 0;
                        if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr)
                        {
                            OnTaxDr(TaxCalcMode.Undefined, false, -1);
                        }
                        break;
                    }

                    // The account is written both to the visible cells and to the slip entity,
                    // keeping the table and DataList consistent.
                    Table.SetCellValue(row, "DrKmkCode", kmk.Code);
                    Table.SetCellValue(row, "DrKmkText", kmk.Name);
                    m_BEInputSlip.DataList[row].DrKmkId = kmk.Id;

                    // 消費税課税区分
                    taxClass = ClCommon.ClTool.SwitchTaxClass(kmk.DrTaxClassId,LabeledDate.IntDate, Controller.TaxClassList);
                    // The tax class starts as the account's debit tax class switched by the label
                    // date; if FindReferenceHojoId returns a positive id for this row and side,
                    // that class is switched again through SwitchTaxClassForInvoice with that id,
                    // and the final result is what the row shows.
                    var drReferenceHojoId = JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
                    if (drReferenceHojoId > 0)
                    {
                        taxClass = JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, LabeledDate.IntDate, drReferenceHojoId, Controller.JournalMasters);
                    }

                    SetMasterTaxClass(row, DrCrMode.Dr, taxClass);

                    // 「税区分」フィールドでの消費税計算方式設定で利用されます
                    if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr)
                    {
                        // The account's own calculation mode wins; an account whose mode is
                        // Undefined falls back to the company's mode. Rows whose debit mode was
                        // set by hand are left alone.
                        if (kmk.TaxCalcMode != TaxCalcMode.Undefined)
                        {
                            OnTaxDr(kmk.TaxCalcMode, row);
                        }
                        else
                        {
                            OnTaxDr(Controller.XComp.Comp.TaxCalcMode, row);
                        }
                    }

                    // 科目情報設定完了

                    // 補助情報
                    if (kmk.HojoCount == 1 && setAutoHojo)
                    {
                        // 科目に対する補助情報が1件の場合に自動で補助をセットする
                        var beHojo = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id).FindAll(target => target.HojoType == HojoType.Hojo)[0];
                        // With setAutoHojo true and exactly one sub-account, that one is filled
                        // in; the single Cyu entry is tried only otherwise, so an account with one
                        // of each gets the Hojo. The [0] index relies on the master list holding
                        // the entry the count reports.
                        SetMasterHojo(row, drCr, beHojo, true);
                    }
                    else if (kmk.CyuCount == 1 && setAutoHojo)
                    {
                        // 科目に対する諸口情報が1件の場合に自動で諸口をセットする
                        var beHojo = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id).FindAll(target => target.HojoType == HojoType.Cyu)[0];
                        SetMasterHojo(row, drCr, beHojo, true);
                    }
                    break;

                // Mirrors the debit case step for step, using the Cr cells, CrKmkId, the account's
                // CrTaxClassId, IsManualSetting_Cr and OnTaxCr.
                case DrCrMode.Cr:

                    // 科目変更で貸方設定項目を初期化
                    {
                        SetMasterHojo(row, drCr, null, false);              // 補助
                        SetMasterBu(row, drCr, (BEBu)null, false, JournalCommonTools.GetBuEnabled(kmk, Controller.XComp.Comp));                 // 部門

                        SetMasterTaxClass(row, drCr, null);                 // 消費税課税区分
                    }

                    // 科目情報がなければ、ここで処理を抜ける
                    if (kmk == null)
                    {

                        Table.SetCellValue(row, "CrKmkCode", string.Empty);
                        Table.SetCellValue(row, "CrKmkText", string.Empty);
                        m_BEInputSlip.DataList[row].CrKmkId = 0;
                        if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr)
                        {
                            OnTaxCr(TaxCalcMode.Undefined, false, -1);
                        }
                        break;
                    }

                    Table.SetCellValue(row, "CrKmkCode", kmk.Code);
                    Table.SetCellValue(row, "CrKmkText", kmk.Name);
                    m_BEInputSlip.DataList[row].CrKmkId = kmk.Id;

                    //消費税課税区分
                    taxClass = ClCommon.ClTool.SwitchTaxClass(kmk.CrTaxClassId, LabeledDate.IntDate, Controller.TaxClassList);
                    var crReferenceHojoId = JournalCommonTools.FindReferenceHojoId(m_BEInputSlip, row, drCr, Controller.JournalMasters);
                    if (crReferenceHojoId > 0)
                    {
                        taxClass = JournalCommonTools.SwitchTaxClassForInvoice(taxClass.Id, LabeledDate.IntDate, crReferenceHojoId, Controller.JournalMasters);
                    }

                    SetMasterTaxClass(row, DrCrMode.Cr, taxClass);

                    // 「税区分」フィールドでの消費税計算方式設定で利用されます
                    if (!m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr)
                    {
                        if (kmk.TaxCalcMode != TaxCalcMode.Undefined)
                        {
                            OnTaxCr(kmk.TaxCalcMode, row);
                        }
                        else
                        {
                            OnTaxCr(Controller.XComp.Comp.TaxCalcMode, row);
                        }
                    }

                    // 科目情報設定完了

                    // 補助情報
                    if (kmk.HojoCount == 1 && setAutoHojo)
                    {
                        // 科目に対する補助情報が1件の場合に自動で補助をセットする
                        var beHojo = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id).FindAll(target => target.HojoType == HojoType.Hojo)[0];
                        SetMasterHojo(row, drCr, beHojo, true);
                    }
                    else if (kmk.CyuCount == 1 && setAutoHojo)
                    {
                        // 科目に対する諸口情報が1件の場合に自動で諸口をセットする
                        var beHojo = Controller.JournalMasters.GetHojoListByKmkId(kmk.Id).FindAll(target => target.HojoType == HojoType.Cyu)[0];
                        SetMasterHojo(row, drCr, beHojo, true);
                    }
                    break;

                // Any other DrCrMode changes nothing in the table, yet ReflectInTran and CalcTax
                // below still run for the row.
                default:
                    break;
            }

            // The in-tran type is updated from the accounts now on both sides before the tax of
            // the changed side is recalculated.
            ReflectInTran(row);
            CalcTax(row, drCr);
        }

        /// <summary>
        /// 推移情報を反映する
        /// </summary>
        /// <param name="row">設定された行</param>
        private void ReflectInTran(int row)
        {
            // Nothing changes when this row's in-tran was set by hand or automatic in-tran is
            // switched off in the reference and input settings.
            if (m_InTranSettings[row].Manual||!Controller.RefAndInputSetting.IsAutoInTran)
            {
                return;
            }

            // 推移取得
            var kmks = new[] 
            { 
                Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, true),
                Controller.JournalMasters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, true)
            };
            // Both the debit and credit accounts are passed, so the result depends on the pair and
            // on the company's department management mode; either side may hold id 0 after an
            // account was cleared.
            InTranType suitableInTran = JournalCommonTools.GetInTran(Controller.Comp.BuManageMode, kmks);

            // 既存の推移がある場合、未分類なら変更しない
            if (m_InTranSettings[row].Existing)
            {
                // A row that already had an in-tran type keeps it when the result is None; a new
                // row takes whatever is returned, None included.
                if (suitableInTran == InTranType.None)
                {
                    return;
                }
            }

            // 推移反映
            m_BEInputSlip.DataList[row].InTranType = suitableInTran;
            // The icon is refreshed after DataList is written, so the row shows the stored type.
            UpdateInTranIcon(row);
        }

        #endregion [プライベートメソッド]

    }
}
