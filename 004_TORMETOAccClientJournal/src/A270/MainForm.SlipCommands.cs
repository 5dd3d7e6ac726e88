/*
 * Implements the A270 form's slip commands: it converts grid rows into slip lines, validates the
 * header and lines before saving, and handles save, search, lookup, new, modify, undo and close.
 * It also switches the tax calculation mode. ConvertDisplayEntityToSlip splits each display row
 * into separate debit and credit slip lines. ValidateHeader checks those lines against the lock
 * date and the user's date restriction, and ValidateData checks the debit/credit and fund-total
 * balances. The tax-mode handlers store the chosen mode in m_TaxCalcMode, which
 * ConvertDisplayEntityToSlip copies onto every line, so the mode must be set before conversion.
 * When a slip date change crosses a tax-rate boundary, UpdateTaxClass clears the input through the
 * controller's Undo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CodeSet;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A270
{
    /// <summary>
    /// 資金移動・前月調整(A270)
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region 方法定義

        /// <summary>
        /// Builds slip lines from display rows. A row gives a debit-only line when its debit money
        /// or debit tax is nonzero, and a separate credit-only line when its credit money or credit
        /// tax is nonzero, so each row yields zero, one or two lines in row order. Example: a row
        /// with DrMoney 1000 and CrMoney 500 gives two lines, debit first, while a row with all
        /// four amounts zero is dropped. Every line gets the same summary and the tax mode held in
        /// m_TaxCalcMode.
        /// </summary>
        private List<BEInputSlipData> ConvertDisplayEntityToSlip(int buId, int mgrId, string summary, List<A270DisplayEntity> displayEntityList)
        {
            var dataList = new List<BEInputSlipData>();
            // Shared by both branches of the lambda. Each branch assigns a fresh object before
            // filling it, so the debit and credit lines from one row never share an instance.
            BEInputSlipData beInputSlipData = null;

            // The common department for the manager is looked up once, outside the loop; every BS
            // account in AllKmk mode and every line in NotManage mode takes its Id.
            BEBu bu = this.Controller.JournalMasters.GetCommonBu(mgrId, false);

            // Read once so the BS test on every line uses the same product type.
            NpcProductType productType = this.Controller.ProductType;
            displayEntityList.ForEach(entity =>
            {
                // A side is emitted when either its money or its tax is nonzero, so a tax-only
                // amount (DrMoney 0 with DrTaxMoney 50) still yields a debit line.
                if (entity.DrMoney != 0 || entity.DrTaxMoney != 0)
                {
                    beInputSlipData = new BEInputSlipData();
                    beInputSlipData.DrKmkId = entity.KmkId;
                    beInputSlipData.DrHojoId = entity.HojoId;
                    beInputSlipData.DrShoId = entity.ShoId;
                    beInputSlipData.DrTaxClassId = entity.DrTaxClassId;
                    beInputSlipData.DrTaxCalcMode = this.m_TaxCalcMode;

                    // With BuManageMode.AllKmk, BS accounts take the common department and other
                    // accounts take the selected one. With NotManage, every line takes the common
                    // department. Any other mode uses the selected department for every line.
                    if (this.Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
                    {
                        // Only AllKmk mode needs the account record, to tell BS accounts from the
                        // rest. An account that is not found (null) falls to the selected
                        // department.
                        BEKmk kamoku = this.Controller.JournalMasters.GetKmk(beInputSlipData.DrKmkId, false);
                        if (kamoku != null && kamoku.IsBS(productType))
                        {
                            // 科目取得して、BS系は全社をセットする
                            beInputSlipData.DrBuId = bu.Id;
                        }
                        else
                        {
                            beInputSlipData.DrBuId = buId;
                        }
                    }
                    else if (this.Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        beInputSlipData.DrBuId = bu.Id;
                    }
                    else
                    {
                        beInputSlipData.DrBuId = buId;
                    }

                    // Only debit-side fields are filled on this line; its credit fields keep their
                    // defaults.
                    beInputSlipData.DrMoney = entity.DrMoney;
                    beInputSlipData.DrTaxMoney = entity.DrTaxMoney;
                    beInputSlipData.DrTaxOrgMoney = entity.DrTaxOrgMoney;
                    beInputSlipData.Summary = summary;
                    beInputSlipData.DrStamp = entity.DrStamp;
                    // Label and remark come from the row's debit-side columns; the credit line
                    // below takes them from the credit-side columns instead.
                    beInputSlipData.LabelId = entity.DrLabelId;
                    beInputSlipData.LabelString = entity.DrLabelString;
                    beInputSlipData.DrReserve1 = entity.DrReserve1;
                    beInputSlipData.DrReserve2 = entity.DrReserve2;
                    beInputSlipData.DrReserve3 = entity.DrReserve3;
                    beInputSlipData.RemId = entity.DrRemId;
                    dataList.Add(beInputSlipData);
                }

                // Tested independently of the debit test, so a row with amounts on both sides
                // produces two lines.
                if (entity.CrMoney != 0 || entity.CrTaxMoney != 0)
                {
                    beInputSlipData = new BEInputSlipData();
                    beInputSlipData.CrKmkId = entity.KmkId;
                    beInputSlipData.CrHojoId = entity.HojoId;
                    beInputSlipData.CrShoId = entity.ShoId;
                    beInputSlipData.CrTaxClassId = entity.CrTaxClassId;
                    beInputSlipData.CrTaxCalcMode = this.m_TaxCalcMode;

                    if (this.Controller.XComp.Comp.BuManageMode == BuManageMode.AllKmk)
                    {
                        // Applies the same department rule as the debit side, here to the credit
                        // account.
                        BEKmk kamoku = this.Controller.JournalMasters.GetKmk(beInputSlipData.CrKmkId, false);
                        if (kamoku != null && kamoku.IsBS(productType))
                        {
                            // 科目取得して、BS系は全社をセットする
                            beInputSlipData.CrBuId = bu.Id;
                        }
                        else
                        {
                            beInputSlipData.CrBuId = buId;
                        }
                    }
                    else if (this.Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        beInputSlipData.CrBuId = bu.Id;
                    }
                    else
                    {
                        beInputSlipData.CrBuId = buId;
                    }

                    beInputSlipData.CrMoney = entity.CrMoney;
                    beInputSlipData.CrTaxMoney = entity.CrTaxMoney;
                    beInputSlipData.CrTaxOrgMoney = entity.CrTaxOrgMoney;
                    beInputSlipData.Summary = summary;
                    beInputSlipData.CrStamp = entity.CrStamp;
                    beInputSlipData.LabelId = entity.CrLabelId;
                    beInputSlipData.LabelString = entity.CrLabelString;
                    beInputSlipData.CrReserve1 = entity.CrReserve1;
                    beInputSlipData.CrReserve2 = entity.CrReserve2;
                    beInputSlipData.CrReserve3 = entity.CrReserve3;
                    beInputSlipData.RemId = entity.CrRemId;
                    dataList.Add(beInputSlipData);
                }
            });
            // The list is empty when the input list is empty or every row has zero amounts on both
            // sides.
            return dataList;
        }

        /// <summary>
        /// 入力Entityの項目チェックを行います。
        /// </summary>
        /// <returns></returns>
        private bool ValidateHeader(BEInputSlip beInputSlip)
        {
            string message = string.Empty;
            Control control = null;

            // The checks run in order and only the first failure is reported: missing manager,
            // then lock date, then the user's date restriction. A manager id below 1 counts as not
            // selected.
            if (beInputSlip.Header.MgrId < 1)
            {
                message = ExclamationMessage.NoMgrSelected;
                control = this.CodeSetMgr;
            }
            else if (this.Controller.XComp.Comp.JournalLockDate >= beInputSlip.Header.Date)
            {
                // A slip date on or before the journal lock date is rejected, equality included.
                // The lock date is shown in Western or Japanese-era style, following the company's
                // calendar mode.
                string lockDate =  this.Controller.XComp.Comp.KoyomiMode == KoyomiMode.Seireki ? this.Controller.XComp.Comp.JournalLockDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") : this.Controller.XComp.Comp.JournalLockDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                message = string.Format("仕訳締切日 '{0}' 以前の仕訳は登録できません。", lockDate);
                control = this.LabeledDate;
            }
            else if (ClTool.RestrictsDate(beInputSlip.Header.Date, this.Controller.LogOnUser))
            {
                // ClTool.RestrictsDate decides, for the logged-on user, whether this date may be
                // entered. The message shows the slip date with its day of week.
                message = string.Format("{0} '{1}' の入力は許可されていないため、登録できません。", "伝票日付", beInputSlip.Header.Date.ToDisplayString(this.Controller.XComp.Comp.KoyomiMode, IntDateDisplayStyle.IncludeDayOfWeek));
                control = this.LabeledDate;
            }

            // A non-empty message marks a failure. It is shown, focus moves to the offending
            // control when one was recorded, and false tells the caller to stop.
            if (!string.IsNullOrEmpty(message))
            {
                TormetoMessageBox.ShowExclamation(this, message, this.ProgramName);

                if (control != null)
                {
                    control.Focus();
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// 明細行の項目チェックを行います。
        /// </summary>
        /// <returns></returns>
        private bool ValidateData(BEInputSlip beInputSlip)
        {
            // Fourteen running totals, seven per side: the balance total, ShikinFund accounts,
            // CfShikinFund accounts, accounts passing each of the three RelationalKmkTool tests,
            // and accounts for which IsShomi is true.
            decimal drMoneyTotal = 0;
            decimal drShikinFundTotal = 0;
            decimal drCfFundTotal = 0;
            decimal drShikinMoneyTotal = 0;
            decimal drCfDirectMoneyTotal = 0;
            decimal drCfIndirectMoneyTotal = 0;
            decimal drShomiMoneyTotal = 0;
            decimal crMoneyTotal = 0;
            decimal crShikinFundTotal = 0;
            decimal crCfFundTotal = 0;
            decimal crShikinMoneyTotal = 0;
            decimal crCfDirectMoneyTotal = 0;
            decimal crCfIndirectMoneyTotal = 0;
            decimal crShomiMoneyTotal = 0;

            string message = string.Empty;

            // The department is required whenever departments are managed; in NotManage mode the
            // conversion supplies the common department instead.
            if (this.Controller.Comp.BuManageMode != BuManageMode.NotManage && !(this.CodeSetBu.SelectedData is BEBuEx))
            {
                // A selected item that is not a BEBuEx, including no selection, counts as no
                // department.
                TormetoMessageBox.ShowExclamation(this, ExclamationMessage.NoBuSelected, this.ProgramName);
                this.CodeSetBu.Focus();
                return false;
            }

            // A slip with no lines is rejected before any totals are computed.
            if (beInputSlip.DataList.Count == 0)
            {
                TormetoMessageBox.ShowExclamation(this, "仕訳を入力してください。", this.ProgramName);
                return false;
            }

            beInputSlip.DataList.ForEach(beInputSlipData =>
            {
                // Accounts are looked up without failing on a missing id. A side whose account is
                // not found adds nothing to any total.
                var drKmk = this.Controller.JournalMasters.GetKmk(beInputSlipData.DrKmkId, false, false);
                if (drKmk != null)
                {
                    // Under outer tax the tax sits on top of the amount, so both count; under the
                    // other modes only the amount counts. Example: DrMoney 1000 with DrTaxMoney
                    // 100 adds 1100 under OuterTax and 1000 under InnerTax.
                    decimal drMoney = beInputSlipData.DrMoney;
                    if (beInputSlipData.DrTaxCalcMode == TaxCalcMode.OuterTax)
                    {
                        drMoney += beInputSlipData.DrTaxMoney;
                    }

                    // Only accounts with the 期首残使用可 expansion flag feed the debit/credit balance
                    // total. The tests below are independent, so one amount can add to several
                    // totals.
                    if (drKmk.IsExpansionType(KmkExpansionFlags.期首残使用可))
                    {
                        drMoneyTotal += drMoney;
                    }

                    if (drKmk.ShikinFundMode)
                    {
                        drShikinFundTotal += drMoney;
                    }

                    if (drKmk.CfShikinFundMode)
                    {
                        drCfFundTotal += drMoney;
                    }

                    if (RelationalKmkTool.CanSetReferenceShikinKmk(this.Controller.XComp.Comp.ProductType, drKmk))
                    {
                        drShikinMoneyTotal += drMoney;
                    }

                    if (RelationalKmkTool.CanSetReferenceCfDirectKmk(this.Controller.XComp.Comp.ProductType, drKmk))
                    {
                        drCfDirectMoneyTotal += drMoney;
                    }

                    if (RelationalKmkTool.CanSetReferenceCfIndirectKmk(this.Controller.XComp.Comp.ProductType, drKmk))
                    {
                        drCfIndirectMoneyTotal += drMoney;
                        
                    }

                    if (this.IsShomi(drKmk))
                    {
                        drShomiMoneyTotal += drMoney;
                    }
                }

                var crKmk = this.Controller.JournalMasters.GetKmk(beInputSlipData.CrKmkId, false, false);
                if (crKmk != null)
                {
                    // The credit side mirrors the debit side, so the same account and amount on
                    // both sides cancel in every total.
                    decimal crMoney = beInputSlipData.CrMoney;
                    if (beInputSlipData.CrTaxCalcMode == TaxCalcMode.OuterTax)
                    {
                        crMoney += beInputSlipData.CrTaxMoney;
                    }

                    if (crKmk.IsExpansionType(KmkExpansionFlags.期首残使用可))
                    {
                        crMoneyTotal += crMoney;
                    }

                    if (crKmk.ShikinFundMode)
                    {
                        crShikinFundTotal += crMoney;
                    }

                    if (crKmk.CfShikinFundMode)
                    {
                        crCfFundTotal += crMoney;
                    }

                    if (RelationalKmkTool.CanSetReferenceShikinKmk(this.Controller.XComp.Comp.ProductType, crKmk))
                    {
                        crShikinMoneyTotal += crMoney;
                    }

                    if (RelationalKmkTool.CanSetReferenceCfDirectKmk(this.Controller.XComp.Comp.ProductType, crKmk))
                    {
                        crCfDirectMoneyTotal += crMoney;
                    }

                    if (RelationalKmkTool.CanSetReferenceCfIndirectKmk(this.Controller.XComp.Comp.ProductType, crKmk))
                    {
                        crCfIndirectMoneyTotal += crMoney;
                    }

                    if (this.IsShomi(crKmk))
                    {
                        crShomiMoneyTotal += crMoney;
                    }
                }
            });

            // Debit and credit balance totals must match exactly. This is a hard error with no
            // option to continue.
            if (drMoneyTotal != crMoneyTotal)
            {
                TormetoMessageBox.ShowExclamation(this, MessageDefine.DrCrBalanceError, this.ProgramName);
                return false;
            }
            
            // The fund checks below are soft: a mismatch only asks the user whether to register
            // anyway.
            bool shikinFundControlError = false;
            bool cfDirectFundControlError = false;
            bool cfIndirectFundControlError = false;

            // The income/outgo fund check does not apply to NpcDokuji products, and the two CF checks
            // apply only to Npc.
            if (this.Controller.Comp.ProductType != NpcProductType.NpcDokuji)
            {
                // 入出科目
                shikinFundControlError = (drShikinFundTotal - crShikinFundTotal) + (drShikinMoneyTotal - crShikinMoneyTotal) != 0;
            }

            // CF direct compares net CF fund movement with the net CF-direct amounts; CF indirect
            // adds the IsShomi difference as well. Example: a 500 debit to a CF fund account and a
            // 500 credit to a CF-indirect account give 500 + 0 - 500 = 0, so no error.
            if (this.Controller.Comp.ProductType == NpcProductType.Npc)
            {
                // CF直接
                cfDirectFundControlError = (drCfFundTotal - crCfFundTotal) + (drCfDirectMoneyTotal - crCfDirectMoneyTotal) != 0;
                // CF間接
                cfIndirectFundControlError = (drCfFundTotal - crCfFundTotal) + (drShomiMoneyTotal - crShomiMoneyTotal) + (drCfIndirectMoneyTotal - crCfIndirectMoneyTotal) != 0;
            }

            if (shikinFundControlError || cfDirectFundControlError || cfIndirectFundControlError)
            {
                // After the two header lines, the message adds one bullet per failing check,
                // naming the totals that differ with the tab caption from TermTool.
                var sb = new StringBuilder();
                sb.AppendLine("以下の合計が不一致です。");
                sb.AppendLine("この伝票を登録してもよろしいですか？");

                if (shikinFundControlError)
                {
                    sb.AppendLine();
                    sb.AppendFormat("・資金科目の合計と{0}の合計", TermTool.GetEnumFieldText(JournalTabPageName.JournalSyushi));
                }

                if (cfDirectFundControlError)
                {
                    sb.AppendLine();
                    sb.AppendFormat("・資金科目の合計と{0}の合計", TermTool.GetEnumFieldText(JournalTabPageName.JournalCfDirect));
                }

                if (cfIndirectFundControlError)
                {
                    sb.AppendLine();
                    sb.AppendFormat("・資金科目の合計と{0}の合計", "一般正味財産増減額" + "、" + TermTool.GetEnumFieldText(JournalTabPageName.JournalCfIndirect));
                }

                // Declining the question returns false; accepting continues.
                if (!TormetoMessageBox.ShowQuestion(this, sb.ToString(), this.Controller.ClientInfo.Caption, false))
                {
                    return false;
                }
            }

            // エンティティの各フィールドのチェック
            beInputSlip.DataList.ForEach(entry =>
            {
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

            // Reached only when the department, line-count and balance checks pass and any fund
            // mismatch was accepted.
            return true;
        }

        /// <summary>
        /// Searches depth-first for the control holding focus. It takes the first control in the
        /// collection whose ContainsFocus is true; if that control is one of the listed container
        /// types, it descends into its children instead of returning it. Example: focus on a text
        /// box inside a panel on a tab page yields the text box. Returns null when nothing in the
        /// collection holds focus.
        /// </summary>
        private Control FindFocusedControl(Control.ControlCollection controls)
        {
            Control result = null;

            foreach (Control control in controls)
            {
                if (control.ContainsFocus)
                {
                    if (control is TormetoSplitContainer ||
                        control is TormetoFlowLayoutPanel ||
                        control is TormetoPanel ||
                        control is TabPage ||
                        control is TormetoTabControl)
                    {
                        result = FindFocusedControl(control.Controls);
                        // Stops at the first focused branch, since only one branch can contain the
                        // focused control.
                        break;
                    }
                    else
                    {
                        result = control;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 消費税改正に伴う税区分を更新します。
        /// </summary>
        /// <param name="prevDate">変更前の日付</param>
        /// <param name="currentDate">変更後の日付</param>
        private void UpdateTaxClass(IntDate prevDate, IntDate currentDate)
        {
            // 1回目の消費税改正 -> 2回目の消費税改正
            if (!this.ConfirmUpdateTaxClass(prevDate, currentDate, BETaxClass.Applied8PercentDate, "８％"))
            {
                // 2回目の消費税改正 -> 1回目の消費税改正
                if (!this.ConfirmUpdateTaxClass(prevDate, currentDate, BETaxClass.Applied10PercentDate, "１０％"))
                {
                    // Reached when the date crossed neither boundary, or the user declined every
                    // prompt that was shown; the input is kept as it is.
                    return;
                }
            }

            // The 8% boundary is checked first. If it was not crossed or its prompt was declined,
            // the 10% boundary is checked next, so one date change can raise two prompts. On
            // acceptance, the header date is emptied and Undo(false) discards the input.
            this.Controller.SelectedEntity.Header.Date = IntDate.Empty;
            this.Controller.Undo(false);
        }

        /// <summary>
        /// 消費税改正に伴う税区分の更新の確認メッセージを表示します。
        /// </summary>
        /// <param name="prevDate">変更前の日付</param>
        /// <param name="currentDate">変更後の日付</param>
        /// <param name="pointDate">消費税改正日</param>
        /// <param name="taxPercent">消費税改正前の税率等の文言</param>
        /// <returns></returns>
        private bool ConfirmUpdateTaxClass(IntDate prevDate, IntDate currentDate, IntDate pointDate, string taxPercent)
        {
            // Four slots: the rate text, the boundary date, whether the new date is on/after or
            // before it, and which tax classes will replace the input.
            string baseMessage = "伝票日付が消費税率改正施行日(税率{0}、{1}施行){2}に変更されました。" + Environment.NewLine +
                                 "入力内容をクリアし、税区分を{3}内容に置き換えてもよろしいですか？";
            string dateText = pointDate.ToDisplayString(this.Controller.XComp.Comp.KoyomiMode, IntDateDisplayStyle.IncludeDayOfWeek);
            string message = null;

            // A prompt is needed only when the change crosses pointDate. Moving from the day
            // before pointDate to pointDate itself crosses it forward; moving between two dates
            // both on or after pointDate returns false with no prompt.
            if (prevDate < pointDate && currentDate >= pointDate)
            {
                // 改正日以降
                message = string.Format(baseMessage, taxPercent, dateText, "以降", "マスターに設定されている");
            }
            else if (prevDate >= pointDate && currentDate < pointDate)
            {
                // 改正日より前
                message = string.Format(baseMessage, taxPercent, dateText, "より前", "改正前の");
            }
            else
            {
                return false;
            }

            // When CommandItemBefore is disabled no question is shown and true is returned, so the
            // caller clears the input without asking.
            if (this.CommandItemBefore.Enabled && !TormetoMessageBox.ShowQuestion(this, message, this.Controller.ClientInfo.Caption, false))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 保存処理を行います。
        /// </summary>
        private bool OnSave()
        {
            // The save permission is checked before anything else; a refusal returns false.
            if (!this.Controller.VerifyPermission("save", this.ProgramId, true))
            {
                return false;
            }

            return this.OnSave(true);
        }

        private bool OnSave(bool isShowMessage)
        {
            // A journal number of 0 means none is assigned yet. The next number for the slip date
            // is fetched and shown in the number box.
            if (this.Controller.JournalNumber == 0)
            {
                this.Controller.JournalNumber = this.Controller.GetNextJournalNumber(this.LabeledDate.Date);
                // -1 signals failure. The number is reset to 0, so the next save fetches again,
                // and this save is abandoned.
                if (this.Controller.JournalNumber == -1)
                {
                    this.Controller.JournalNumber = 0;
                    return false;
                }

                // A returned 0 is raised to 1, so an assigned number is at least 1.
                if (this.Controller.JournalNumber == 0)
                {
                    this.Controller.JournalNumber = 1;
                }

                this.LabeledTextBoxDenpNum.Text = this.Controller.JournalNumber.ToString();
            }

            // 保存処理を行う
            if (this.Controller != null)
            {
                // isShowMessage goes straight to the controller's save; the parameterless OnSave
                // passes true.
                bool result = this.Controller.Save(isShowMessage);
                if (result)
                {
                    // After a successful save in New state, focus returns to the first field and
                    // the top column is scrolled into view; otherwise focus leaves the input area.
                    // IsInitializing is held true only while focus moves.
                    if (this.Controller.State == JournalClientState.New)
                    {
                        this.Controller.IsInitializing = true;
                        this.FocusFirst();
                        this.Controller.IsInitializing = false;
                        this.EnsureTopColumnVisible();
                        return result;    // 新規状態は表示行を変えない
                    }
                    else
                    {
                        this.Controller.IsInitializing = true;
                        this.FocusOut();
                        this.Controller.IsInitializing = false;
                    }
                }
                
                // A failed save leaves focus where it is.
                return result;
            }

            return true;
        }

        /// <summary>
        /// 検索処理を行います。
        /// </summary>
        private void OnSearch()
        {            
            // Search conditions are reset before any state check.
            this.Controller.InitSearchCondition();

            // 新規保存を失敗した時
            if (this.Controller.State == JournalClientState.New ||
                this.Controller.State == JournalClientState.Search)
            {
                // In New or Search state, the current focus is saved and LeaveInput is asked to
                // leave the input. A refusal cancels the search before SearchTrade.
                this.BackupLastFocus();
            }

            // 新規時
            if (this.Controller.State == JournalClientState.New || this.Controller.State == JournalClientState.Search)
            {
                if (!this.Controller.LeaveInput(false, LeaveInputCause.Search))
                {
                    return;
                }
            }

            this.Controller.SearchTrade();
        }

        /// <summary>
        /// 参照処理を行います。
        /// </summary>
        private void OnRef()
        {
            // Sends the reference action to whichever of the table, manager, department or remark
            // control holds focus, checked in that order. When none holds focus, nothing happens.
            if (this.Table.ContainsFocus)
            {
                this.Table.PerformRefClick();
            }
            else if (this.CodeSetMgr.ContainsFocus)
            {
                this.CodeSetMgr.PerformClick();
            }
            else if (this.CodeSetBu.ContainsFocus)
            {
                this.CodeSetBu.PerformClick();
            }
            else if (this.EditCodeSetRem.ContainsFocus)
            {
                this.EditCodeSetRem.PerformClick();
            }
        }

        



        /// <summary>
        /// 税両方の計算方法を切り替えます。
        /// </summary>
        private void OnTaxBoth(TormetoCommandItem item, bool isNeedCalc)
        {           
            // All three tax-mode items are unchecked first, so at most one ends up checked. A null
            // item leaves all unchecked; then none of the branches below run, and m_TaxCalcMode
            // and the caption keep their previous values.
            this.CommandItemTaxBothNo.Checked = false;
            this.CommandItemTaxBothIn.Checked = false;
            this.CommandItemTaxBothOut.Checked = false;

            // 指定項目をON
            if (item != null)
            {
                item.Checked = true;
            }
            
            // The last row of CalculateInfo shows the current mode as a caption.
            int totalRow = this.CalculateInfo.DataRowCount - 1;
            if (this.CommandItemTaxBothNo.Checked)
            {
                this.CalculateInfo.SetText(totalRow, string.Format("【 {0} 】", "税計算しない"));
                this.m_TaxCalcMode = TaxCalcMode.NoTax;
            }
            else if (this.CommandItemTaxBothIn.Checked)
            {
                this.CalculateInfo.SetText(totalRow, string.Format("【 {0} 】", "内税自動計算"));
                this.m_TaxCalcMode = TaxCalcMode.InnerTax;
            }
            else if (this.CommandItemTaxBothOut.Checked)
            {
                this.CalculateInfo.SetText(totalRow, string.Format("【 {0} 】", "外税自動計算"));
                this.m_TaxCalcMode = TaxCalcMode.OuterTax;
            }

            // With isNeedCalc false, only the check marks, caption and mode change; amounts are
            // not recalculated.
            if (!isNeedCalc)
            {
                return;
            }

            // The tabs recalculated depend on the product type: Journal always; Syushi for Npc
            // and NpcKyodan; both CF tabs only for Npc.
            this.TaxBothCore(JournalTabPageName.Journal);
            
            if (this.Controller.ProductType == NpcProductType.Npc || this.Controller.ProductType == NpcProductType.NpcKyodan)
            {
                // 入出
                this.TaxBothCore(JournalTabPageName.JournalSyushi);
            }

            if (this.Controller.ProductType == NpcProductType.Npc)
            {
                // CF直接
                this.TaxBothCore(JournalTabPageName.JournalCfDirect);
                
                // CF間接
                this.TaxBothCore(JournalTabPageName.JournalCfIndirect);

            }
            
            // 入力セルのチェック
            var inputCell = this.Table.BodyColumns.GetCell(this.Table.InputName);
            // After recalculation, the table holding the input cell is found: Journal first, then
            // Syushi unless NpcDokuji, then CfDirect unless NpcKyodan; CfIndirect is not searched.
            // If no table has an input cell, the method ends.
            var inputTable = this.Table;

            if (inputCell == null)
            {
                if (this.Controller.ProductType == NpcProductType.NpcDokuji)
                {
                    return;
                }

                inputCell = this.TableSyushi.BodyColumns.GetCell(this.TableSyushi.InputName);

                if (inputCell == null)
                {
                    if (this.Controller.ProductType == NpcProductType.NpcKyodan)
                    {
                        return;
                    }

                    inputCell = this.TableCfDirect.BodyColumns.GetCell(this.TableCfDirect.InputName);

                    if (inputCell == null)
                    {
                        return;
                    }
                    else
                    {
                        inputTable = this.TableCfDirect;
                    }
                }
                else
                {
                    inputTable = this.TableSyushi;
                }
            }

            // 入力セルが非入力状態になった場合は、前の入力セルに移動する
            if (inputTable.InputName == "DrTaxMoney" && !inputCell.Enabled)
            {
                // If the cursor rests on a tax money cell that is now disabled, it moves to the
                // previous input cell.
                inputTable.PreviousInputCell("DrTaxMoney");
            }
            else if (inputTable.InputName == "CrTaxMoney" && !inputCell.Enabled)
            {
                inputTable.PreviousInputCell("CrTaxMoney");
            }
        }
        
        /// <summary>
        /// Recalculates tax for one tab's rows, then that tab's money totals, then the enabled
        /// state of tax money cells on the input row. On the Journal tab, a side is recalculated
        /// when its tax class exists with a nonzero rate; on other tabs, when that side's tax money
        /// is already nonzero. Example: a Journal row with a zero-rate class is skipped, while a
        /// Syushi row with DrTaxMoney 80 gets its debit tax recalculated.
        /// </summary>
        private bool TaxBothCore(JournalTabPageName journalTabPageName)
        {
            var table = this.GetTable(journalTabPageName);
            var displayEntityList = this.GetDisplayEntityList(journalTabPageName);

            int row = -1;
            displayEntityList.ForEach(entity =>
            {
                // row is the zero-based position of the entity in the list and is what CalcTax
                // receives as the row.
                row++;
                var tax = this.Controller.JournalMasters.GetTaxClass(entity.DrTaxClassId);
                // 仕訳タブの時は、マスターを再計算しなければいけない
                // 入出、CF直接、CF間接の時は達項目なので、計算しなおさなくてよい
                if (journalTabPageName == JournalTabPageName.Journal && tax != null && tax.Rate != 0 ||
                    journalTabPageName != JournalTabPageName.Journal && entity.DrTaxMoney != 0)
                {
                    this.CalcTax(row, DrCrMode.Dr, journalTabPageName);
                }

                tax = this.Controller.JournalMasters.GetTaxClass(entity.CrTaxClassId);
                // 仕訳タブの時は、マスターを再計算しなければいけない
                // 入出、CF直接、CF間接の時は達項目なので、計算しなおさなくてよい
                if (journalTabPageName == JournalTabPageName.Journal && tax != null && tax.Rate != 0 ||
                    journalTabPageName != JournalTabPageName.Journal && entity.CrTaxMoney != 0)
                {
                    this.CalcTax(row, DrCrMode.Cr, journalTabPageName);
                }
            });
            
            // 金額を計算する
            this.CalcMoney(journalTabPageName);
            
            // Returns false when the table has no input row; the money totals have already been
            // recalculated by then.
            if (table.InputRow < 0)
            {
                return false;
            }

            this.SetTaxMoneyCellEnabled(table.InputRow, journalTabPageName);

            return true;
        }

        /// <summary>
        /// Picking a mode item always recalculates.
        /// </summary>
        private void OnTaxBoth(TormetoCommandItem item)
        {
            this.OnTaxBoth(item, true);
        }
        
        private void OnTaxBoth(TaxCalcMode mode)
        {
            // Maps a mode to its item and recalculates. UnSet clears every check without
            // recalculating, and any other value does nothing.
            switch (mode)
            {
                case TaxCalcMode.NoTax: this.OnTaxBoth(this.CommandItemTaxBothNo); break;
                case TaxCalcMode.InnerTax: this.OnTaxBoth(this.CommandItemTaxBothIn); break;
                case TaxCalcMode.OuterTax: this.OnTaxBoth(this.CommandItemTaxBothOut); break;
                case TaxCalcMode.UnSet: this.OnTaxBoth(null, false); break;
            }
        }

        private void OnTaxBoth(TaxCalcMode mode, bool isNeedCalc)
        {
            // Same mapping, but recalculation follows isNeedCalc; UnSet never recalculates.
            switch (mode)
            {
                case TaxCalcMode.NoTax: this.OnTaxBoth(this.CommandItemTaxBothNo, isNeedCalc); break;
                case TaxCalcMode.InnerTax: this.OnTaxBoth(this.CommandItemTaxBothIn, isNeedCalc); break;
                case TaxCalcMode.OuterTax: this.OnTaxBoth(this.CommandItemTaxBothOut, isNeedCalc); break;
                case TaxCalcMode.UnSet: this.OnTaxBoth(null, false); break;
            }
        }

        /// <summary>
        /// 新規処理を行います。
        /// </summary>
        private void OnNew()
        {
            // A false from LeaveInput cancels the operation before any state changes.
            if (!this.Controller.LeaveInput(true, LeaveInputCause.Operate))
            {
                return;
            }

            // 検索状態の場合は検索を抜ける
            if (this.Controller.IsSearchModeOn)
            {
                // Search mode is ended before switching to the new state.
                this.Controller.EndSearch();
            }

            ChangeNewState();
            this.FocusFirst();
        }

        private void OnModify()
        {
            // Nothing happens unless the controller reports the current entity as modifiable.
            // Focus moves to the first field only when EnterInput succeeds.
            if (!this.Controller.ModifiableEntity)
            {
                return;
            }

            if (this.Controller.EnterInput())
            {
                this.FocusFirst();
            }
        }

        /// <summary>
        /// 取消処理を行います。
        /// </summary>
        private void OnUndo()
        {
            // Focus returns to the first field only after a successful undo; with no controller,
            // nothing happens.
            if (this.Controller != null && this.Controller.Undo(true))
            {
                this.FocusFirst();
            }
        }

        private void OnClose()
        {
            this.Close();
        }
        #endregion
    }
}
