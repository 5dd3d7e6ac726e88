/*
 * Adds row-level editing, validation and running-balance upkeep to the journal entry form. The
 * label and InTran dialogs change a row in one of two ways: while Controller.State is Unedited
 * they write straight into m_DisplayEntity and call BeginChanged, and otherwise they hand a modify
 * request to the Controller for that row. ValidateHeader and ValidateData check the entry before
 * it is stored, show at most one message and move focus to the failing cell when
 * WhetherToShowErrorMessage is set. UpdateLineTotalMoney keeps m_LineTotalMoneyList, one
 * running-total entry per row, in step with register, delete and async-error events, and then
 * pushes the last valid total back to the Controller. The remaining methods lock controls during
 * calculation, find the focused control and list the clipboard column names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A250
{
	public partial class MainForm : JournalCommonClientBase
	{
        #region プライベートメソッド

        /// <summary>
        /// Resolves the row's current label, shows the label dialog and applies its result. Update
        /// and Delete both take one of two routes: an Unedited state only changes m_DisplayEntity
        /// and returns, while any other state builds a BEJournalLabel and passes it to
        /// Controller.ModifyLabel with the row index. Any other dialog result changes nothing.
        /// </summary>
        private void ShowLabelDialog(int row)
		{
            // Find returns null when no label in LabelList has the row's LabelId, which triggers
            // the fallback below.
            BELabel currentLabel = Controller.LabelList.Find(delegate(BELabel label) { return label.Id == m_DisplayEntity.LabelId; });
            if (currentLabel == null)
            {
                // Falls back to the label configured as InitLabel in the reference/input settings;
                // this can also be null if that id is not in the list.
                int initLabelId = Controller.RefAndInputSetting.InitLabel;
                currentLabel = Controller.LabelList.Find(delegate(BELabel label) { return label.Id == initLabelId; });
            }

            using (var dlg = new AccLabelDialog())
			{
                dlg.LabelList.AddRange(Controller.LabelList);
                dlg.LabelText = m_DisplayEntity.LabelString;
                dlg.SelectedLabel = currentLabel;
                // Delete is offered only when a label was resolved and BELabel.IsNullOrEmpty
                // reports it as non-empty.
                dlg.DeleteEnabled = !BELabel.IsNullOrEmpty(currentLabel);
				dlg.ShowDialog(this);

                // 行追加時のフォーカス調整用
                if (row == Table.DataRowCount && string.IsNullOrEmpty(Table.InputName))
                {
                    // Row equal to DataRowCount is the row just past the existing data. When no
                    // cell is in input, focus goes back to its Date cell so the user can keep
                    // adding rows.
                    SetCellFocus(row, "Date");
                }

                BEJournalLabel beLabel = null;

                if (dlg.LabelDialogResult == LabelDialogResult.Update)
                {
                    // In the Unedited state the change is held only in the display entity. The
                    // early return skips ModifyLabel, and BeginChanged marks the form as changed.
                    if (Controller.State == JournalClientState.Unedited)
                    {
                        m_DisplayEntity.LabelId = dlg.SelectedLabel.Id;
                        m_DisplayEntity.LabelString = dlg.LabelText;

						UpdateLabelIcon(row);
                        Controller.BeginChanged();

                        return;
                    }

                    // Id comes from RemId and UpdateTime from the selected header, so the request
                    // names the stored row and the header version it was read from.
                    beLabel = new BEJournalLabel()
                    {
                        Id = m_DisplayEntity.RemId,
                        JournalHeaderId = m_DisplayEntity.JournalHeaderId,
                        LabelId = dlg.SelectedLabel.Id,
                        LabelString = dlg.LabelText,
                        UpdateTime = this.Controller.SelectedEntity.Header.UpdateTime,
                    };
                    this.Controller.ModifyLabel(beLabel, row);
                }
                else if (dlg.LabelDialogResult == LabelDialogResult.Delete)
				{
                    if (Controller.State == JournalClientState.Unedited)
                    {
                        // A deleted label is represented as LabelId 0 with an empty string, the
                        // same pair sent in the BEJournalLabel below.
                        m_DisplayEntity.LabelId = 0;
                        m_DisplayEntity.LabelString = string.Empty;

						UpdateLabelIcon(row);
						Controller.BeginChanged();
						return;
                    }

                    beLabel = new BEJournalLabel()
                    {
                        Id = m_DisplayEntity.RemId,
                        JournalHeaderId = m_DisplayEntity.JournalHeaderId,
                        LabelId = 0,
                        LabelString = string.Empty,
                        UpdateTime = this.Controller.SelectedEntity.Header.UpdateTime,
                    };
                    this.Controller.ModifyLabel(beLabel, row);
                }
            }
        }

		/// <summary>
		/// Shows the InTran settings dialog and, on OK, applies the chosen type. In the Unedited
		/// state, or in Edited/None when neither account id is set, the type is written locally. In
		/// Edited/None with an account set, it goes through Controller.ModifyInTranName.
		/// </summary>
		private void ShowInTranDialog(int row)
		{
            // The dialog gets the available InTran names, the row's current type and the company's
            // BU manage mode.
            using (var dlg = new AccInTranSettingsDialog(this.Controller.InTranNameList, m_DisplayEntity.InTranType, Controller.Comp.BuManageMode))
			{
				DialogResult res = dlg.ShowDialog(this);

                // 行追加時のフォーカス調整用
                if (row == Table.DataRowCount && string.IsNullOrEmpty(Table.InputName))
                {
                    SetCellFocus(row, "Date");
                }

                BEJournalInTran inTran = null;

                // Cancelling returns here, before the Manual flag is touched, so a cancelled
                // dialog leaves the setting as it was.
                if (res != DialogResult.OK)
                {
                    return;
                }

				// Manual is set on every OK, before the state branches, including a state matched
				// by none of them.
				m_DisplayEntity.InTranSetting.Manual = true;

                if (Controller.State == JournalClientState.Unedited)
                {
                    m_DisplayEntity.InTranType = dlg.SelectedInTranType;

					UpdateInTranIcon(row);
                    Controller.BeginChanged();
                    return;
                }
                else if (Controller.State == JournalClientState.Edited || Controller.State == JournalClientState.None)
                {
                    // A row with at least one account id set is sent to the Controller. A row with
                    // neither set is only updated on screen, like the Unedited case.
                    if (m_DisplayEntity.MainKmkId != 0 || m_DisplayEntity.MatchKmkId != 0)
                    {
                        inTran = new BEJournalInTran()
                        {
                            Id = m_DisplayEntity.RemId,
                            JournalHeaderId = m_DisplayEntity.JournalHeaderId,
                            InTranType = dlg.SelectedInTranType,
                            UpdateTime = this.Controller.SelectedEntity.Header.UpdateTime,
                        };
                        this.Controller.ModifyInTranName(inTran, row);
                    }
                    else
                    {
                        m_DisplayEntity.InTranType = dlg.SelectedInTranType;

						UpdateInTranIcon(row);
                        Controller.BeginChanged();
                    }
                }
			}
        }

        /// <summary>
        /// Shows the icon for the current InTranType by storing its image index in the InTranName
        /// cell.
        /// </summary>
        private void UpdateInTranIcon(int row)
        {
            SetCellValue(row, "InTranName", JournalCommonTools.GetInTranImageIndex(m_DisplayEntity.InTranType));
        }
        
		/// <summary>
		/// Checks the entry date against the company's journal lock date and then against the
		/// user's date restriction. Lock is checked first, so the restriction is only tested when
		/// the lock check passes. The comparison is &gt;=, so an entry dated exactly on the lock
		/// date is rejected.
		/// </summary>
		private bool ValidateHeader(DisplayEntity_A250 displayEntity)
        {
            string message = string.Empty;
            string error = string.Empty;
            bool valid = true;

            // 仕訳締切日付チェック
            if (Controller.XComp.Comp.JournalLockDate >= displayEntity.Date)
            {
                // The lock date is shown in the Western or Japanese-era format according to the
                // company's KoyomiMode.
                string strjournalLockDate = Controller.XComp.Comp.KoyomiMode == KoyomiMode.Seireki ?
                    Controller.XComp.Comp.JournalLockDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") :
                    Controller.XComp.Comp.JournalLockDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                message = string.Format("仕訳締切日 '{0}' 以前の仕訳は登録できません。", strjournalLockDate);
                error = "Date";
                valid = false;
            }
            // 過去制限日付チェック
            else if (ClTool.RestrictsDate(displayEntity.Date, Controller.LogOnUser))
            {
                message = string.Format("{0} '{1}' の入力は許可されていないため、登録できません。",
                    "伝票日付", displayEntity.Date.ToDisplayString(Controller.XComp.Comp.KoyomiMode, IntDateDisplayStyle.Formal));
                error = "Date";
                valid = false;
            }

            // With WhetherToShowErrorMessage off, the result is returned silently and focus is not
            // moved.
            if (this.WhetherToShowErrorMessage)
            {
                if (!valid)
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        TormetoMessageBox.ShowExclamation(this,
                            message, this.ProgramName);
                    }
                    if (!string.IsNullOrEmpty(error))
                    {
                        SetCellFocus(Table.InputRow, error);
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Runs the required-field checks in a fixed order; each check is guarded by valid, so only
        /// the first failure sets message and error. Next come the BEInputSlipData field checks,
        /// then the message display, and last the debit/credit checks, which can ask the user
        /// questions. Those questions only appear when every earlier check passed.
        /// </summary>
        private bool ValidateData(DisplayEntity_A250 displayEntity)
        {
            bool valid = true;
            string message = string.Empty;
            string error = string.Empty;

            // 主科目取得
            BEKmk mainBeKmk = Controller.JournalMasters.GetKmk(displayEntity.MainKmkId);

            // 相手主科目取得
            BEKmk matchBeKmk = Controller.JournalMasters.GetKmk(displayEntity.MatchKmkId);

            // 相手主科目
            if (valid && 0 == displayEntity.MatchKmkId)
            {
                // MatchKmkId 0 means no counter account is chosen; focus goes to KmkCode.
                message = string.Format("{0}を入力してください。",
                    "相手主科目");
                valid = false;
                error = "KmkCode";
            }

            // 相手補助科目IDチェック
            if (valid && 0 == displayEntity.MatchHojoId && (null != matchBeKmk && 0 < matchBeKmk.HojoCount))
            {
                // A hojo id is required only when the counter account has at least one hojo
                // (HojoCount > 0).
                message = string.Format("{0}を入力してください。",
                    "相手補助科目");
                valid = false;
                error = "HojoCode";
            }

            // 相手中科目IDチェック
            if (valid && 0 == displayEntity.MatchHojoId && (null != matchBeKmk && 0 < matchBeKmk.CyuCount))
            {
                message = String.Format("{0}を入力してください。",
                    "相手中科目");
                valid = false;
                error = "CyuCode";
            }

            // 相手科目が中科目の場合、相手補助科目の小科目IDチェック
            if (valid && 0 != displayEntity.MatchHojoId
                && (null != matchBeKmk && 0 < matchBeKmk.CyuCount))
            {
                // When a hojo is chosen on a counter account with CyuCount > 0, that hojo is
                // fetched, and a Sho id is required if the hojo has ShoCount > 0.
                BEHojo beMatchHojo = Controller.JournalMasters.GetHojo(displayEntity.MatchHojoId);

                if (null != beMatchHojo && 0 < beMatchHojo.ShoCount && 0 == displayEntity.MatchShoId)
                {
                    message = String.Format("{0}を入力してください。",
                        "相手小科目");
                    valid = false;
                    error = "ShoCode";
                }
            }

            // 自分ＢＵ
            if (valid && null != mainBeKmk)
            {
                // A main BU id is required only when GetBuEnabled reports BU as enabled for the
                // main account under this company's settings.
                if (JournalCommonTools.GetBuEnabled(mainBeKmk, Controller.XComp.Comp)
                    && 0 == displayEntity.MainBuId)
                {
                    message = String.Format("{0}を入力してください。",
                        String.Format("自分{0}", TermTool.事業));
                    valid = false;
                    error = "MainBuCode";
                }
            }

            // 相手ＢＵ
            if (valid && null != matchBeKmk)
            {
                // The same BU rule applied to the counter account, with focus on BuCode.
                if (JournalCommonTools.GetBuEnabled(matchBeKmk, Controller.XComp.Comp)
                    && 0 == displayEntity.MatchBuId)
                {
                    message = String.Format("{0}を入力してください。",
                        String.Format("相手{0}", TermTool.事業));
                    valid = false;
                    error = "BuCode";
                }
            }

            // 金額チェック
            if (valid && 0 == displayEntity.Money)
            {
                // A zero amount is rejected.
                message = string.Format("{0}を入力してください。", "金額");
                valid = false;
                // DefineLeftRight picks the money column for focus: true gives LeftMoney, false
                // gives RightMoney.
                error = DefineLeftRight(displayEntity.MainDrCrMode) ? "LeftMoney" : "RightMoney";
            }

            // 相手方金額チェック
            if (valid && Is0YenMatchMoney())
            {
                // Is0YenMatchMoney reads the form again and rejects an entry whose counter side
                // amount works out to zero.
                message = JournalCommonMessage.Exclamation.Is0YenMatchMoney;
                valid = false;
                error = DefineLeftRight(displayEntity.MainDrCrMode) ? "LeftMoney" : "RightMoney";
            }

			// 税法消費税
			if (valid && null != mainBeKmk && null != matchBeKmk)
			{
                BETaxClass mainTax = Controller.JournalMasters.GetTaxClass(displayEntity.MainTaxClassId);
                BETaxClass matchTax = Controller.JournalMasters.GetTaxClass(displayEntity.MatchTaxClassId);
				// Rejects the entry when both the main and counter tax classes have a non-zero
				// rate, so tax would arise on both sides. Focus goes to KmkCode.
				if (mainTax.Rate != 0m && matchTax.Rate != 0m)
				{
                    message = "貸借に税額が発生する仕訳は入力できません。";
                    valid = false;
                    error = "KmkCode";
				}
			}

			// The BEInputSlipData length and character checks run only after every check above
			// passed. Their return values are not used here.
			if (valid)
			{
                // 入力項目の長さ、文字種チェック
                BEInputSlipData.ValidateDrBuId(displayEntity.MainBuId, true, displayEntity.MainBuId);

				BEInputSlipData.ValidateDrBuId(displayEntity.MatchBuId, true, displayEntity.MatchBuId);

				BEInputSlipData.ValidateDrKmkId(displayEntity.MainKmkId, true, displayEntity.MainKmkId);

				BEInputSlipData.ValidateDrKmkId(displayEntity.MatchKmkId, true, displayEntity.MatchKmkId);

				BEInputSlipData.ValidateDrHojoId(displayEntity.MainHojoId, true, displayEntity.MainHojoId);

                BEInputSlipData.ValidateDrHojoId(displayEntity.MatchHojoId, true, displayEntity.MatchHojoId);

                BEInputSlipData.ValidateDrShoId(displayEntity.MatchShoId, true, displayEntity.MatchShoId);

                BEInputSlipData.ValidateDrTaxClassId(displayEntity.MainTaxClassId, true, displayEntity.MainTaxClassId);

                BEInputSlipData.ValidateDrTaxClassId(displayEntity.MatchTaxClassId, true, displayEntity.MatchTaxClassId);

                BEInputSlipData.ValidateDrMoney(displayEntity.Money, true, displayEntity.Money);

                BEInputSlipData.ValidateSummary(displayEntity.Summary, true, displayEntity.Summary);
            }

            // Shows the stored message and focuses the stored cell. Only the first failure is
            // reported, because later checks were skipped.
            if (this.WhetherToShowErrorMessage)
            {
                if (!valid)
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        TormetoMessageBox.ShowExclamation(this,
                            message, this.ProgramName);
                    }

                    if (!string.IsNullOrEmpty(error))
                    {
                        SetCellFocus(Table.InputRow, error);
                    }
                }
            }

            // 貸借科目の入力チェック
            if (valid)
            {
                // Main and counter accounts are mapped onto debit and credit by the entry's own
                // side. Only the counter side carries a small-account id.
                BEKmk dr = null;
                int drHojoId = 0;
                BEKmk cr = null;
                int crHojoId = 0;
                int drShoId = 0;
                int crShoId = 0;

                // Puts the main and counter accounts on the debit and credit sides according to
                // MainDrCrMode. Cr swaps them, so the counter account becomes the debit side.
                switch (displayEntity.MainDrCrMode)
                {
                    case DrCrMode.Cr:
                        cr = mainBeKmk;
                        crHojoId = displayEntity.MainHojoId;
                        dr = matchBeKmk;
                        drHojoId = displayEntity.MatchHojoId;
                        drShoId = displayEntity.MatchShoId;
                        break;
                    case DrCrMode.Dr:
                        dr = mainBeKmk;
                        drHojoId = displayEntity.MainHojoId;
                        cr = matchBeKmk;
                        crHojoId = displayEntity.MatchHojoId;
                        crShoId = displayEntity.MatchShoId;
                        break;
                    // None leaves both sides null and all ids at 0.
                    case DrCrMode.None:
                        break;
                    default:
                        // Any DrCrMode value outside Cr, Dr and None is rejected with an
                        // exception.
                        throw new TormetoArgumentException("貸借区分が不正です。");
                }

                // When CheckInputJournal rejects the pair, the user is asked to confirm. Answering
                // no marks the entry invalid and focuses KmkCode, while answering yes keeps it
                // valid.
                if (!JournalCommonTools.CheckInputJournal(dr, cr))
                {
                    if (!TormetoMessageBox.ShowQuestion(this, JournalCommonMessage.Question.ConfirmCheckInputJournal, ProgramName, false))
                    {
                        valid = false;
                        SetCellFocus(Table.InputRow, "KmkCode");
                    }
                }

                // 仕訳エラーチェック
                if (valid)
                {
                    // A one-row list is built so the shared journal-error check can be reused for
                    // this single entry.
                    List<IDrCrKmkAndHojo> list = new List<IDrCrKmkAndHojo>();
                    list.Add(new BEInputSlipData { DrKmkId = dr.Id, DrHojoId = drHojoId, DrShoId = drShoId, CrKmkId = cr.Id, CrHojoId = crHojoId, CrShoId = crShoId});
                    // Matches the debit/credit pair against the Controller's
                    // JournalErrorMessageList for the current MgrId.
                    var jeml = JournalCommonTools.CheckJournalErrorMessage(Controller.MgrId, list, Controller.JournalErrorMessageList, null);
                    // Exists stops at the first message the user declines, so later messages are
                    // not asked. The entry stays valid only if every matched message is accepted.
                    if (jeml.Exists(delegate(BEJournalErrorMessage beJournalErrorMessage)
                    {
                        return !TormetoMessageBox.ShowQuestion(this, JournalCommonMessage.Question.CreateConfirmRegistJournalErrorMessage(beJournalErrorMessage), Controller.ClientInfo.Caption, false);
                    }))
                    {
                        valid = false;
                        SetCellFocus(Table.InputRow, "KmkCode");
                    }
                }
            }

            // True only if all checks passed and every confirmation was accepted.
            return valid;
        }

        /// <summary>
        /// Fills a new BEInputSlip from the form with RetrieveFormItemValuesCore and checks the
        /// first data row's amount on the side opposite MainDrCrMode. For Dr the CrMoney is
        /// checked, for Cr the DrMoney. For None it returns false.
        /// </summary>
        private bool Is0YenMatchMoney()
        {
            var inputSlip = new BEInputSlip();

            this.RetrieveFormItemValuesCore(inputSlip);

            return ((m_DisplayEntity.MainDrCrMode == DrCrMode.Dr) && (inputSlip.DataList.First().CrMoney == 0))
                || ((m_DisplayEntity.MainDrCrMode == DrCrMode.Cr) && (inputSlip.DataList.First().DrMoney == 0));
        }

        /// <summary>
        /// Keeps one LineTotalInfo per row, holding that row's signed Money and its running
        /// TotalMoney. The row is Table.InputFrame.Y, except for AsyncError, where it is the index
        /// of updateEntity in InputSlipList found by reference. After the update the last non-error
        /// entry goes back to the Controller, and the cells and header balance are refreshed.
        /// </summary>
        private void UpdateLineTotalMoney(UpdateLineTotalMoneyType updateType, BEInputSlip updateEntity)
		{
            //  更新対象行
            int row = (updateType == UpdateLineTotalMoneyType.AsyncError) 
                ? Controller.InputSlipList.FindIndex(target => (object)target == (object)updateEntity)
                : Table.InputFrame.Y;

            // 借方・貸方による金額符号
            int sign = DefinePlusMinus(updateEntity.MainDrCrMode) ? 1 : -1;

            // 金額
            //  自分の貸借区分で借方か貸方か
            decimal money = updateEntity.MainDrCrMode == DrCrMode.Dr ? updateEntity.DataList[0].DrMoney : updateEntity.DataList[0].CrMoney;
            //  自分の貸借区分で税抜き，税込みか
            decimal taxMoney = updateEntity.MainDrCrMode == DrCrMode.Dr ? updateEntity.DataList[0].DrTaxMoney : updateEntity.DataList[0].CrTaxMoney;
            //  自分の貸借区分で税モード（内外）は何か
            TaxCalcMode taxCalcMode = updateEntity.MainDrCrMode == DrCrMode.Dr ? updateEntity.DataList[0].DrTaxCalcMode : updateEntity.DataList[0].CrTaxCalcMode;
            //  自分の貸借区分で課税か非課税か
            int taxClassId = updateEntity.MainDrCrMode == DrCrMode.Dr ? updateEntity.DataList[0].DrTaxClassId : updateEntity.DataList[0].CrTaxClassId;

            // With a non-zero tax rate and Exclusion mode, the tax is added so the running total
            // is tax-inclusive. Example: 1000 with tax 100 becomes 1100, and a sign of -1 then
            // gives -1100.
            if (Controller.JournalMasters.GetTaxClass(taxClassId).Rate != 0 
                && taxCalcMode == TaxCalcMode.Exclusion)
            {
                money += taxMoney;
            }
            // The sign from DefinePlusMinus for the row's side makes one side increase the balance
            // and the other decrease it.
            money *= sign;
            
            // Register covers both a new row and a changed row; diff carries the change that must
            // be passed on to the rows below.
            if (updateType == UpdateLineTotalMoneyType.Register)
            {
                // 仮の行かどうか
                bool isTemporary = updateEntity.Header.State == JournalState.Temporary;

                // 仮の行なら金額を0とする
                if (isTemporary)
                {
                    // A temporary row still gets an entry so indexes stay aligned with the table,
                    // but it adds nothing to the balance.
                    money = 0;
                }

                // 更新金額
                decimal diff = 0;
                
                // 挿入なら
                if (Controller.State == JournalClientState.Unedited)
                {
                    // An inserted row moves every later total by its full amount.
                    diff = money;

                    // 先頭行なら
                    if (row == 0)
                    {
                        // The first row starts from ZenZan. Example: ZenZan 5000 and money -1100
                        // give a TotalMoney of 3900.
                        m_LineTotalMoneyList.Insert(row,
                            new LineTotalInfo()
                                {
                                    Money = money,
                                    TotalMoney = money + Controller.ZenZan,
                                    IsTemporary = isTemporary
                                });
                    }
                    // 途中行の挿入
                    else if (row < m_LineTotalMoneyList.Count)
                    {
                        // 直前の正常行インデックス
                        int beforeValidRow = m_LineTotalMoneyList.FindLastIndex(row - 1, target => !target.IsErrorLine);

                        // A row inserted in the middle builds on the nearest earlier non-error
                        // row. If there is none, it starts from ZenZan.
                        m_LineTotalMoneyList.Insert(row,
                            beforeValidRow != -1 && m_LineTotalMoneyList[beforeValidRow] != null ?
                            new LineTotalInfo()
                            {
                                Money = money,
                                TotalMoney = m_LineTotalMoneyList[beforeValidRow].TotalMoney + money,
                                IsTemporary = isTemporary
                            }
                            : new LineTotalInfo()
                            {
                                Money = money,
                                TotalMoney = money + Controller.ZenZan,
                                IsTemporary = isTemporary
                            });
                    }
                    else
                    {
                        // A row appended at the end builds on the Controller's LastLineTotalMoney.
                        m_LineTotalMoneyList.Add(
                            new LineTotalInfo()
                            {
                                Money = money,
                                TotalMoney = money + Controller.LastLineTotalMoney,
                                IsTemporary = isTemporary
                            });
                    }
                }
                // 変更なら
                else
                {
                    // For a changed row, only the difference is passed on. Example: old 1000 and
                    // new 1500 give a diff of 500, which is added to each later row.
                    diff = money - m_LineTotalMoneyList[row].Money;

                    // 先頭行なら
                    if (row == 0)
                    {
                        // The changed first row is rebuilt from ZenZan.
                        m_LineTotalMoneyList[row] =
                            new LineTotalInfo()
                                {
                                    Money = money,
                                    TotalMoney = money + Controller.ZenZan,
                                    IsTemporary = isTemporary
                                };
                    }
                    else 
                    {
                        // 直前の正常行インデックス
                        int beforeValidRow = m_LineTotalMoneyList.FindLastIndex(row - 1, target => !target.IsErrorLine);

                        // A changed later row is rebuilt from the nearest earlier non-error row,
                        // or from ZenZan when there is none.
                        m_LineTotalMoneyList[row] =
                            beforeValidRow != -1 && m_LineTotalMoneyList[beforeValidRow] != null ?
                            new LineTotalInfo()
                            {
                                Money = money,
                                TotalMoney = m_LineTotalMoneyList[beforeValidRow].TotalMoney + money,
                                IsTemporary = isTemporary
                            }
                            : new LineTotalInfo()
                            {
                                Money = money,
                                TotalMoney = money + Controller.ZenZan,
                                IsTemporary = isTemporary
                            };
                    }
                }

                // 差
                SetCellValue(row, "BodyZan", m_LineTotalMoneyList[row].TotalMoney);

                // 以下の行の差を再計算
                int index = -1;
                // Adds diff to every later row. The changed row and rows before it are skipped,
                // and error rows are skipped so they never receive a total.
                m_LineTotalMoneyList.ForEach(delegate (LineTotalInfo item)
                    {
                        ++index;

                        // 指定した行以下は飛ばす
                        if (index <= row || index < 1 || item.IsErrorLine)
                        {
                            return;
                        }
                        // 差の更新
                        item.TotalMoney += diff;
                    });
            }
            else if (updateType == UpdateLineTotalMoneyType.Delete)
            {
                // On delete, the removed row's amount is subtracted from later non-error rows. An
                // error row contributes 0 because it was already taken out of the totals.
                money = m_LineTotalMoneyList[row].IsErrorLine ? 0 : m_LineTotalMoneyList[row].Money;
                int index = 0;
                // The totals below are adjusted while the deleted entry is still in the list, so
                // index still matches the table rows.
                m_LineTotalMoneyList.ForEach(delegate (LineTotalInfo item)
                    {
                        // 指定した行より下なら
                        if (index > row && !item.IsErrorLine)
                        {
                            // 差の更新
                            item.TotalMoney -= money;
                        }
                        ++index;
                    });
                // The entry is removed only after the adjustment.
                m_LineTotalMoneyList.RemoveAt(row);
            }
            // 非同期登録エラー時
            else if (updateType == UpdateLineTotalMoneyType.AsyncError)
            {
                // On an async registration error, the failed row's Money is subtracted from its
                // own total and from every later non-error row. The row is then marked as an error
                // line, which keeps its index but excludes it from later running totals.
                int index = 0;
                LineTotalInfo target = null;
                m_LineTotalMoneyList.ForEach(delegate (LineTotalInfo item)
                {
                    // target is set before the check below, so the failed row itself is included
                    // in the subtraction.
                    if (index == row)
                    {
                        target = item;
                    }
                    if (target != null && !item.IsErrorLine)
                    {
                        // 差の更新
                        item.TotalMoney -= target.Money;
                    }
                    ++index;
                });

                // Once flagged, the row is skipped by the FindLastIndex and FindLast lookups that
                // look for valid rows.
                target.IsErrorLine = true;
            }

            // 最終行情報を戻す
            Controller.SetLastLineTotalInfo(m_LineTotalMoneyList.FindLast(target => !target.IsErrorLine));

            // 再表示
            Table.RefreshCellValues();

            // ヘッダの残額を表示する
            SetHeadZanMoney();
        }

        /// <summary>
        /// 集計中はユーザーによりコントロールが勝手に更新されないように無効化する
        /// </summary>
        private void ChangeControlsEnabled()
        {
            // 集計中にユーザーによりコントロールを書き換えられると困るので、コントロールを無効にする。
            if (m_IsCalclating || Controller.AsyncRegistorType != AsyncRegistorType.Disabled)
			{
                // These controls stay disabled while a calculation runs or while async
                // registration is active.
                CodeSetMgr.Enabled = false;
                CodeSetBu.Enabled = false;
                CodeSettingKmk.Enabled = false;
                RangeDate.Enabled = false;
			}
			else
			{
                CodeSetMgr.Enabled = true;
                // The BU control is re-enabled only when BU is enabled for the selected main
                // account under the company's settings.
                CodeSetBu.Enabled = JournalCommonTools.GetBuEnabled(MainKmk, Controller.XComp.Comp);
                CodeSettingKmk.Enabled = true;
                RangeDate.Enabled = true;
			}
        }

        /// <summary>
        /// Switches the form between calculating and idle by changing the cursor and the button
        /// text. It then updates control enabling from the flag it has just set.
        /// </summary>
        public void ChangeCalclatingState(bool isSearching)
        {
            if (isSearching)
            {
                Cursor = Cursors.WaitCursor;
                ButtonCalc.Text = "集計中断";
            }
            else
            {
                ButtonCalc.Text = "集計開始";
                Cursor = Cursors.Default;
            }
            // The flag has to be set before ChangeControlsEnabled runs, because that method reads
            // it.
            m_IsCalclating = isSearching;

            // 集計中にユーザーによりコントロールを書き換えられると困るので、コントロールを無効にする。
            ChangeControlsEnabled();
        }

        /// <summary>
        /// Returns the first control in the collection that contains focus. When that control is
        /// one of the listed container types, the search goes into its children instead. It returns
        /// null when nothing in the collection holds focus.
        /// </summary>
        private Control FindFocusedControl(Control.ControlCollection controls)
        {
            Control ret = null;
            foreach (Control control in controls)
            {
                if (control.ContainsFocus)
                {
                    // Only these container types are searched recursively. Any other focused
                    // control, including one with children, is returned as it stands.
                    if (control is TormetoFlowLayoutPanel || control is TableLayoutPanel || control is TormetoPanel || control is System.Windows.Forms.TabControl || control is TabPage)
                    {
                        ret = FindFocusedControl(control.Controls);
                        break;
                    }
                    ret = control;
                    break;
                }
            }
            return ret;
        }

        #endregion

        #region テキストファイル入出力用メソッド

        /// <summary>
        /// Returns, in a fixed order, the 28 column names used when row data goes to or from the
        /// clipboard. A new list is built on each call, so a caller can change it without affecting
        /// others.
        /// </summary>
        private List<string> GetClipboardHeaderItemNameList()
        {
            return new List<string>()
            {
                "自分税区分コード",
			    "自分税区分名",
                TextFileHeaderName.NpcMainBuCode,
                TextFileHeaderName.NpcMainBuName,
                "自分税計算モード",
		        "貸借区分",
		        "伝票日付",
                "伝票番号",
		        "相手科目コード",
		        "相手科目名",
		        "相手補助・中科目コード",
		        "相手補助・中科目名",
		        "相手小科目コード",
		        "相手小科目名",
		        "相手税区分コード",
		        "相手税区分名",
                TextFileHeaderName.NpcMatchBuCode,
                TextFileHeaderName.NpcMatchBuName,
                "相手税計算モード",
		        "金額",
		        "消費税額",
		        "自動計算消費税額",
		        "摘要文",
		        "数字１",
		        "数字２",
		        "フセン",
                "フセン注意書き",
                "内部取引区分"
            };
        }

        #endregion

    }
}
