/*
 * Provides the grid-side logic for the journal entry screen of cash-flow adjusted slips. It fills
 * grid cells on demand from m_BECashFlowAdjustedSlip's DataList and from master lookups. It also
 * reacts to grid events such as reference buttons, entering and leaving input rows, and cell
 * focus, and it validates the header and the detail lines before registration. ValidateHeader and
 * ValidateData report the first problem they find, move focus to the offending control or cell,
 * and return false. The slip in m_BECashFlowAdjustedSlip is the state that most of these methods
 * read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.Acc;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.UIParts;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.N810
{
    /// <summary>キャッシュフロー調整仕訳（Ｒ５拡充仕訳）の仕訳入力画面です。</summary>
    public partial class MainForm : JournalCommonClientBase
    {
        /// <summary>入力行のオンライン項目値を取得します。</summary>
        private object GetOnLineValue(int row, string cellName, object newCellValue)
        {
            object defaultValue = newCellValue;
			// A non-empty value supplied by the caller is returned as is; only blank cells are
			// filled from the row above.
			if (newCellValue != null && !string.IsNullOrEmpty(newCellValue.ToString ())) {
				return defaultValue;
			}

			// Row 0 has no previous row to copy from, so the blank value passed in (possibly null)
			// is returned unchanged.
			if (row < 1) {
				return defaultValue;
			}

			// Only these code and remark columns inherit the value of the row above; any other
			// column gets the blank value passed in. Example: a blank DrKmkCode on row 3 returns
			// the DrKmkCode cell value of row 2.
			if (cellName == "DrKmkCode" ||
				cellName == "CrKmkCode" ||
				cellName == "DrCyuCode" ||
				cellName == "CrCyuCode" ||
				cellName == "DrShoCode" ||
				cellName == "CrShoCode" ||
				cellName == "DrBuCode" ||
				cellName == "CrBuCode" ||
				cellName == "RemText") {
				defaultValue = Table.GetCellValue(row - 1, cellName);
			}
			
			return defaultValue;
        }

        /// <summary>指定行のラベルアイコンを現在のデータで更新します。</summary>
        private void UpdateLabelIcon(int row)
        {
            // LabelId 0 means no label and maps to icon index -1; other ids are shifted down by
            // one, so LabelId 1 shows icon 0. The Label branch of Table_DemandCellData uses the
            // same mapping.
            if (m_BECashFlowAdjustedSlip.DataList[row].LabelId == 0)
            {
                Table.SetCellValue(row, "Label", -1);
            }
            else
            {
                Table.SetCellValue(row, "Label", m_BECashFlowAdjustedSlip.DataList[row].LabelId - 1);
            }
        }

        /// <summary>ヘッダーの入力チェックを行います。</summary>
        /// <param name="beCashFlowAdjustedSlip">確認する伝票データ。</param>
        /// <returns>エラーの場合は false を返します。</returns>
        private bool ValidateHeader(BECashFlowAdjustedSlip beCashFlowAdjustedSlip)
        {
            string errorMessage = String.Empty;
            Control errorControl = null;
			// The else-if chain checks manager, then lock date, then the user's date restriction,
			// and reports only the first failure.
			if (beCashFlowAdjustedSlip.Header.MgrId < 1)
			{
				errorMessage = ExclamationMessage.NoMgrSelected;
				errorControl = CodeSetMgr;
			}
			else if (Controller.XComp.Comp.JournalLockDate >= beCashFlowAdjustedSlip.Header.Date)
			{
				// The lock date is formatted as a Western or a Japanese era date according to the
				// company's KoyomiMode, so the message matches the calendar in use.
				string lockDate = Controller.XComp.Comp.KoyomiMode == KoyomiMode.Seireki ? Controller.XComp.Comp.JournalLockDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") : Controller.XComp.Comp.JournalLockDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
				errorMessage = string.Format("仕訳締切日 '{0}' 以前の仕訳は登録できません。", lockDate);
				errorControl = LabeledDate;
			}
			// ログオンユーザーの入力制限を追加
			else if (ClTool.RestrictsDate(beCashFlowAdjustedSlip.Header.Date, Controller.LogOnUser))
			{
                errorMessage = string.Format("{0} '{1}' の入力は許可されていないため、登録できません。", "伝票日付", beCashFlowAdjustedSlip.Header.Date.ToDisplayString(Controller.XComp.Comp.KoyomiMode, IntDateDisplayStyle.Both));
				errorControl = LabeledDate;
			}

			// An empty message means every check above passed.
			if (!String.IsNullOrEmpty(errorMessage))
			{
				this.ShowExclamationMessage(errorMessage);
				if (errorControl != null) errorControl.Focus();
				return false;
			}

			return true;
        }

        /// <summary>伝票データを検査します。</summary>
        /// <param name="beCashFlowAdjustedSlip">確認する伝票データ。</param>
        /// <returns>データが正常の場合は true, エラーの場合は false を返します。</returns>
        private bool ValidateData(BECashFlowAdjustedSlip beCashFlowAdjustedSlip)
        {
            // 追加される伝票明細データ
            List<BECashFlowAdjustedSlipData> addEntries = new List<BECashFlowAdjustedSlipData>();

			string errorCellName = String.Empty;
			string errorMessage = String.Empty;

			// 借方金額の合計
            decimal drMoneyTotal = 0;
            // 貸方金額の合計
            decimal crMoneyTotal = 0;
			// ループ用変数
			int row = 0;

            // Find stops at the first entry for which the delegate returns true. The delegate
            // therefore both validates and, for entries that pass, adds to the totals and to
            // addEntries. Entries after the first error are never visited.
            TORMETO.Acc.BusinessEntity.BECashFlowAdjustedSlipData errorBeJournalData = beCashFlowAdjustedSlip.DataList.Find(delegate(BECashFlowAdjustedSlipData beCashFlowAdjustedSlipData)
            {
                // 借方科目
                BEKmk drKmkMaster = Controller.JournalMasters.GetKmk(beCashFlowAdjustedSlipData.DrKmkId, false);
                // 貸方科目
                BEKmk crKmkMaster = Controller.JournalMasters.GetKmk(beCashFlowAdjustedSlipData.CrKmkId, false);

                // A side that has an account but a zero amount is an error. errorMessage keeps a
                // {0} placeholder that is later filled with the entry's LineNumber.
                if ((beCashFlowAdjustedSlipData.DrKmkId != 0 && beCashFlowAdjustedSlipData.DrMoney == 0) ||
                    (beCashFlowAdjustedSlipData.CrKmkId != 0 && beCashFlowAdjustedSlipData.CrMoney == 0))
                {
                    errorMessage = "{0}行目の仕訳を入力してください。";
					errorCellName = "DrMoney";
                    return true;
                }
                else
                {
                    // With no debit account, any debit sub-account, BU or amount is input without
                    // an account and is rejected.
                    if (beCashFlowAdjustedSlipData.DrKmkId == 0)
                    {
                        // 借方金額を見る
                        if (beCashFlowAdjustedSlipData.DrHojoId != 0 ||
                            beCashFlowAdjustedSlipData.DrBuId != 0 ||
                            beCashFlowAdjustedSlipData.DrMoney != 0)
                        {
                            errorMessage = "{0}行目の仕訳を入力してください。";
							errorCellName = "DrMoney";
                            return true;
                        }
                    }

                    // The same rule applies to the credit side: leftover sub-account, BU or amount
                    // without a credit account is rejected.
                    if (beCashFlowAdjustedSlipData.CrKmkId == 0)
                    {
                        // 貸方金額を見る
                        if (beCashFlowAdjustedSlipData.CrHojoId != 0 ||
                            beCashFlowAdjustedSlipData.CrBuId != 0 ||
                            beCashFlowAdjustedSlipData.CrMoney != 0)
                        {
                            errorMessage = "{0}行目の仕訳を入力してください。";
							errorCellName = "DrMoney";
                            return true;
                        }
                    }

                    // A summary on a line that has neither account is also rejected.
                    if (beCashFlowAdjustedSlipData.DrKmkId == 0 &&
                        beCashFlowAdjustedSlipData.CrKmkId == 0 &&
                        !String.IsNullOrEmpty(beCashFlowAdjustedSlipData.Summary))
                    {
                        errorMessage = "{0}行目の仕訳を入力してください。";
						errorCellName = "DrMoney";
                        return true;
                    }

                    // 借方ＢＵ未入力
                    if (drKmkMaster != null &&
                        JournalCommonTools.GetBuEnabled(drKmkMaster, Controller.XComp.Comp) &&
                        beCashFlowAdjustedSlipData.DrBuId == 0)
                    {
                        errorMessage = JournalCommonMessage.Exclamation.NotInputBu;
                        errorCellName = "DrBuCode";
                        return true;
                    }

					// 貸方ＢＵ未入力
					if (crKmkMaster != null &&
						JournalCommonTools.GetBuEnabled(crKmkMaster, Controller.XComp.Comp) &&
						beCashFlowAdjustedSlipData.CrBuId == 0)
					{
						errorMessage = JournalCommonMessage.Exclamation.NotInputBu;
						errorCellName = "CrBuCode";
						return true;
					}

					// When the debit account has sub-accounts (CyuCount > 0), a sub-account must
					// resolve. If that sub-account has small accounts (ShoCount > 0), a small
					// account must resolve as well. Both lookups read the field's DataList at
					// position row, not the delegate's parameter.
					if (drKmkMaster != null &&
						drKmkMaster.CyuCount > 0)
					{
						// 借方の科目に中科目が存在していることを見る
						BEHojo cyu = this.Controller.JournalMasters.GetHojo(m_BECashFlowAdjustedSlip.DataList[row].DrHojoId);
						if (cyu == null)
						{
							errorMessage = "{0}行目に中科目を入力してください。";
							errorCellName = "DrCyuCode";
							return true;
						}
						else
						{
							if (cyu.ShoCount > 0 &&	this.Controller.JournalMasters.GetHojo(m_BECashFlowAdjustedSlip.DataList[row].DrShoId) == null)
						{
								errorMessage = "{0}行目に小科目を入力してください。";
								errorCellName = "DrShoCode";
								return true;
							}
						}
					}

					// Same two-level check for the credit side, with focus targets CrCyuCode and
					// CrShoCode.
					if (crKmkMaster != null && crKmkMaster.CyuCount > 0)
					{
						// 貸方の科目に中科目が存在していることを見る
						BEHojo cyu = this.Controller.JournalMasters.GetHojo(m_BECashFlowAdjustedSlip.DataList[row].CrHojoId);
						if (cyu == null)
						{
							errorMessage = "{0}行目に中科目を入力してください。";
							errorCellName = "CrCyuCode";
							return true;
						}
						else
						{
							if (cyu.ShoCount > 0 && this.Controller.JournalMasters.GetHojo(m_BECashFlowAdjustedSlip.DataList[row].CrShoId) == null)
						{
								errorMessage = "{0}行目に小科目を入力してください。";
								errorCellName = "CrShoCode";
								return true;
							}
						}
					}

					// 追加伝票明細を収集
					if (beCashFlowAdjustedSlipData.DrKmkId != 0 ||
						beCashFlowAdjustedSlipData.CrKmkId != 0)
					{
						addEntries.Add(beCashFlowAdjustedSlipData);
					}

					// Totals include every entry that passed; blank lines add zero.
					drMoneyTotal += beCashFlowAdjustedSlipData.DrMoney;
					crMoneyTotal += beCashFlowAdjustedSlipData.CrMoney;

					// row advances only for entries that pass, one per entry visited while no
					// error has been found.
					row++;
                }

                return false;
            });

            if (errorBeJournalData != null)
            {
                ShowExclamationMessage(string.Format(errorMessage, errorBeJournalData.LineNumber));
                if (!String.IsNullOrEmpty(errorCellName))
                {
                    int rowIndex = errorBeJournalData.LineNumber - 1;
                    SetCellFocus(rowIndex, errorCellName);
                }
                return false;
            }

            // 貸借合計金額が不一致
            if (drMoneyTotal != crMoneyTotal)
            {
                ShowExclamationMessage("貸借合計金額が不一致です。");
                return false;
            }

			// 本当に仕訳一覧の中から入力された行を抽出できたかチェックする。
			//     入力されていた行の間に抜けが生じていたら、確認の質問をする。
			//     入力されていない状態で登録しようとした場合には、そんな行は含まれない。
			if (addEntries.Count > 0)
			{
				// Compares neighbouring collected entries. LineNumbers 1, 2, 4 have a gap between
				// 2 and 4, which triggers one question about removing the blank lines. Declining
				// aborts; accepting stops the scan, so the question is asked at most once.
				for (int size = 0; addEntries.Count > size + 1; size++)
				{
					if (addEntries[size + 1].LineNumber - addEntries[size].LineNumber > 1)
					{
						if (!ShowQuestionMessage(JournalCommonMessage.Question.NotInputLineDelete, true))
						{
							return false;
						}
						break;
					}
				}

                // 科目に入力された値をチェックする。
                addEntries.ForEach(delegate(BECashFlowAdjustedSlipData entry)
                {
                    BECashFlowAdjustedSlipData.ValidateDrBuId(entry.DrBuId, true, entry.DrBuId);
                    BECashFlowAdjustedSlipData.ValidateCrBuId(entry.CrBuId, true, entry.CrBuId);
                    BECashFlowAdjustedSlipData.ValidateDrKmkId(entry.DrKmkId, true, entry.DrKmkId);
                    BECashFlowAdjustedSlipData.ValidateCrKmkId(entry.CrKmkId, true, entry.CrKmkId);
                    BECashFlowAdjustedSlipData.ValidateDrHojoId(entry.DrHojoId, true, entry.DrHojoId);
                    BECashFlowAdjustedSlipData.ValidateCrHojoId(entry.CrHojoId, true, entry.CrHojoId);
                    BECashFlowAdjustedSlipData.ValidateDrShoId(entry.DrShoId, true, entry.DrShoId);
                    BECashFlowAdjustedSlipData.ValidateCrShoId(entry.CrShoId, true, entry.CrShoId);
                    BECashFlowAdjustedSlipData.ValidateDrMoney(entry.DrMoney, true, entry.DrMoney);
                    BECashFlowAdjustedSlipData.ValidateCrMoney(entry.CrMoney, true, entry.CrMoney);
                    BECashFlowAdjustedSlipData.ValidateSummary(entry.Summary, true, entry.Summary);
                });
            }
            else
            {
                // With no lines entered in edit mode, the user may delete the whole existing slip.
                // Otherwise, or when the user declines, focus goes to the first row's debit amount
                // and registration is refused.
                if (Controller.State == JournalClientState.Edit)
				{
					if (ShowQuestionMessage(string.Format(JournalCommonMessage.Question.ConfirmDeleteByNotInput, Controller.MasterName), false))
					{
						// Returns false after deleting, so the caller does not continue with
						// registration.
						Controller.Delete(false);
						return false;
					}
					errorCellName = "DrMoney";
					SetCellFocus(0, errorCellName);
					return false;
				}
				else
				{
					ShowExclamationMessage("仕訳を入力してください。");
					errorCellName = "DrMoney";
					SetCellFocus(0, errorCellName);
					return false;
				}
			}

            return true;
        }

        /// <summary>全てのコントロールの Enabled プロパティに値を設定します。</summary>
        public void ChangeControlsEnabled(bool enabled)
        {
            // 処理中は画面の更新を抑止する。
            this.SuspendLayout();

            // Table
            foreach (TormetoColumn column in Table.BodyColumns)
            {
                // Every body cell and the three header controls receive the same flag, while
                // layout stays suspended until all of them are set.
                foreach (TormetoCell cell in column.Cells)
                {
                    cell.Enabled = enabled;
                }
            }

            CodeSetMgr.Enabled = enabled;
            LabeledDate.Enabled = enabled;
            LabeledTextBoxDenpNum.Enabled = enabled;

            // 再開
            this.ResumeLayout(true);
            // 再描画
            this.PerformLayout();
        }

        /// <summary>指定されたインスタンス上でフォーカスを持っているコントロールを検索します。</summary>
        private Control FindFocusedControl(Control.ControlCollection controls)
        {
            Control focusedControl = null;
            // Returns the first control in the collection whose subtree contains focus. Panels are
            // searched recursively, so the innermost focused control is returned; the result is
            // null when nothing has focus.
            foreach (Control control in controls)
            {
                if (control.ContainsFocus)
                {
                    if (control is TormetoFlowLayoutPanel || control is TormetoPanel)
                    {
                        focusedControl = FindFocusedControl(control.Controls);
                        break;
                    }
                    focusedControl = control;
                    break;
                }
            }
            return focusedControl;
        }

        /// <summary>指定行が行複写可能か判定を行います</summary>
        private bool IsLinePasteEnabled(int row)
        {
            // A slip that cannot be modified never allows pasting.
            if (!Controller.ModifiableEntity)
            {
                return false;
            }
            // A row can receive a paste only when it lies inside DataList and is blank: no
            // amounts, accounts, BUs or summary. Sub-account ids are not checked. Indexes out of
            // range return false.
            if (row >= 0 && row < m_BECashFlowAdjustedSlip.DataList.Count)
			{
				return m_BECashFlowAdjustedSlip.DataList[row].DrMoney == 0 &&
                        m_BECashFlowAdjustedSlip.DataList[row].CrMoney == 0 &&
                        m_BECashFlowAdjustedSlip.DataList[row].DrKmkId == 0 &&
                        m_BECashFlowAdjustedSlip.DataList[row].CrKmkId == 0 &&
                        m_BECashFlowAdjustedSlip.DataList[row].DrBuId == 0 &&
                        m_BECashFlowAdjustedSlip.DataList[row].CrBuId == 0 &&
                        string.IsNullOrEmpty(m_BECashFlowAdjustedSlip.DataList[row].Summary);
			}
			else
			{
				return false;
			}
        }

        #region TormetoView イベント ハンドラ

        private void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            // args.Point.Y is the row index. Each column pair opens the matching reference dialog
            // for that row, and the cell name tells debit from credit.
            if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
            {
                ShowKmkRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
            {
                ShowCyuRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
            {
                ShowShoRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
            {
                ShowBuRefDialog(args.Point.Y, args.CellName);
            }
            else if (args.CellName == "RemCode" || args.CellName == "RemText")
            {
                ShowRemRefDialog(args.Point.Y);
            }
        }

        private void Table_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Starts empty, so any branch that returns early leaves the cell blank.
            args.NewValue = string.Empty;

            // Nothing is shown before the slip exists or while the startup status is in effect.
            if (m_BECashFlowAdjustedSlip == null || UseStartupStatus)
            {
                return;
            }

            if (args.Name == "DrKmkCode" || args.Name == "CrKmkCode")
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(args.RowIndex, GetDrCrMode(args.Name)), false);
                args.NewValue = (kmk != null) ? kmk.Code : string.Empty;
            }
            else if (args.Name == "DrKmkText" || args.Name == "CrKmkText")
            {
                BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(args.RowIndex, GetDrCrMode(args.Name)), false);
                args.NewValue = (kmk != null) ? kmk.Name : string.Empty;
            }
            else if (args.Name == "DrCyuCode" || args.Name == "CrCyuCode")
            {
                BEHojo hojo = Controller.JournalMasters.GetHojo(GetCyuId(args.RowIndex, GetDrCrMode(args.Name)));
                // The sub-account code is shown only when the resolved record is of the Cyu type;
                // the name branch below does not check the type.
                args.NewValue = (hojo != null && hojo.HojoType == HojoType.Cyu) ? hojo.Code : string.Empty;
            }
            else if (args.Name == "DrCyuText" || args.Name == "CrCyuText")
            {
                BEHojo hojo = Controller.JournalMasters.GetHojo(GetCyuId(args.RowIndex, GetDrCrMode(args.Name)));
                args.NewValue = (hojo != null) ? hojo.Name : string.Empty;
            }
            else if (args.Name == "DrShoCode" || args.Name == "CrShoCode")
            {
                BEHojo hojo = Controller.JournalMasters.GetHojo(GetShoId(args.RowIndex, GetDrCrMode(args.Name)));
                args.NewValue = (hojo != null) ? hojo.Code : string.Empty;
            }
            else if (args.Name == "DrShoText" || args.Name == "CrShoText")
            {
                BEHojo hojo = Controller.JournalMasters.GetHojo(GetShoId(args.RowIndex, GetDrCrMode(args.Name)));
                args.NewValue = (hojo != null) ? hojo.Name : string.Empty;
            }
            else if (args.Name == "DrBuCode" || args.Name == "CrBuCode")
            {
                DrCrMode drCrMode = GetDrCrMode(args.Name);
                BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(args.RowIndex, drCrMode), false);
                // BU cells stay blank when the row's account does not use a BU, even if a BuId is
                // stored.
                if (!JournalCommonTools.GetBuEnabled(kmk, Controller.Comp))
                {
                    return;
                }
                BEBu bu = Controller.JournalMasters.GetBu(GetBuId(args.RowIndex, drCrMode), false);
                // nullの時は、””。
                args.NewValue = (bu != null) ? bu.Code : string.Empty;
            }
            else if (args.Name == "DrBuText" || args.Name == "CrBuText")
            {
                DrCrMode drCrMode = GetDrCrMode(args.Name);
                BEKmk kmk = Controller.JournalMasters.GetKmk(GetKmkId(args.RowIndex, drCrMode), false);
                if (!JournalCommonTools.GetBuEnabled(kmk, Controller.Comp))
                {
                    return;
                }
                BEBu bu = Controller.JournalMasters.GetBu(GetBuId(args.RowIndex, drCrMode), false);
                // nullの時は、””。
                args.NewValue = (bu != null) ? bu.Name : string.Empty;
            }
            else if (args.Name == "DrMoney" || args.Name == "CrMoney")
            {
                decimal money = GetMoney(args.RowIndex, GetDrCrMode(args.Name));
                // Zero amounts are shown blank rather than as 0.
                if (money != 0)
                {
                    args.NewValue = money;
                }
            }
            else if (args.Name == "Label")
            {
                if (m_BECashFlowAdjustedSlip.DataList[args.RowIndex].LabelId == 0)
                {
                    args.NewValue = -1;
                }
                else
                {
                    args.NewValue = m_BECashFlowAdjustedSlip.DataList[args.RowIndex].LabelId - 1;
                }
            }
            else if (args.Name == "RemText")
            {
                args.NewValue = m_BECashFlowAdjustedSlip.DataList[args.RowIndex].Summary;
            }
            else if (args.Name == "Number1")
            {
                args.NewValue = m_BECashFlowAdjustedSlip.DataList[args.RowIndex].Number1;
            }
            else if (args.Name == "Number2")
            {
                args.NewValue = m_BECashFlowAdjustedSlip.DataList[args.RowIndex].Number2;
            }
            else
            {
                args.NewValue = string.Empty;
            }
        }

        private void Table_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // Nothing happens for a slip that cannot be modified.
            if (!Controller.ModifiableEntity)
            {
                return;
            }
            bool result = true;
            if (Controller != null)
            {
                // Controller.EnterInput decides whether editing may begin. When it refuses,
                // entering the row is cancelled and every body cell is disabled.
                result = Controller.EnterInput();
            }
            if (result)
            {
                ControlCellsEnabled(args.RowIndex);
            }
            else
            {
                args.Cancel = true;
                foreach (TormetoColumn column in Table.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        cell.Enabled = false;
                    }
                }
            }
        }

        private void Table_LeaveInputRow(object sender, InputRowEventArgs args)
        {
			// Separates the key code from the modifier bits so the two can be tested
			// independently.
			Keys key = (args.KeyData & Keys.KeyCode);

			// Only rightward moves go on to the check below. That means Shift with Right, or
			// Right, Tab or Enter under any modifier state other than Shift alone; Shift+Tab
			// therefore returns here.
			if ((args.KeyData & Keys.Modifiers) == Keys.Shift)
			{
				// Shift 併用時は右キーのみ
				if (key != Keys.Right)
				{
					return;
				}
			}
			else
			{
				switch (key)
				{
					case Keys.Right:
					case Keys.Tab:
					case Keys.Return:
						// 右
						break;
					default:
						// 右方向以外は抜ける
						return;
				}
			}

			// A rightward move out of CrMoney on row index 998 is cancelled, so the input stays in
			// that row.
			if (Table.InputName == "CrMoney")
			{
				if (args.RowIndex == 998)
				{
					args.Cancel = true;
				}
			}
        }

        private void Table_SelectedAreaChanged(object sender, EventArgs e)
        {
            // The status text is updated only for a single-row selection and shows the 1-based row
            // over a fixed 999; for example, Y = 0 shows "1 / 999".
            if (Table.SelectedArea.Height == 1)
            {
                StatusLabelSelectRow.Text = String.Format("{0} / {1}", (Table.SelectedArea.Y + 1).ToString(), 999.ToString());
            }
        }

        private void Table_GotCellFocus(object sender, CellEventArgs args)
		{
			// Until a manager is set, focus on any cell is redirected to the manager code set with
			// its text selected, and the rest of this handler does not run.
			if (Controller.Mgr == null)
			{
				// 部門未取得時は部門にフォーカスを移動
				ShowExclamationMessage(JournalCommonMessage.Exclamation.GetNotSettingItemMessage(BEMgr.MasterName));
				CodeSetMgr.Select();
                CodeSetMgr.Focus();
                CodeSetMgr.SelectAllCodeText();
				return;
			}

            if (args.CellName == "RemText")
            {
                // When remark copy is enabled and focus arrives after a row change or at startup,
                // a blank remark is filled from the previous row through GetOnLineValue and
                // applied with SetMasterRem.
                if (Controller.RefAndInputSetting.IsRemCopy &&
                    (m_ValidatingCause == ValidatingCause.ChangedRow || m_ValidatingCause == ValidatingCause.Startup))
                {
                    object remText = Table.GetCellValue(args.Point.Y, args.CellName);
                    if (remText == null || string.IsNullOrEmpty(remText.ToString()))
                    {
						object defaultValue = GetOnLineValue(args.Point.Y, args.CellName, remText);
						string remark = (defaultValue == null) ? string.Empty : defaultValue.ToString();
						if (!string.IsNullOrEmpty(remark))
						{
    						SetMasterRem(args.Point.Y, remark);
						}
					}
                }
            }
            else if (args.CellName == "CrMoney")
            {
                // When the credit account is set, the debit amount is nonzero and the credit
                // amount is zero, the credit amount is prefilled with the debit amount and cell
                // enabling is refreshed. Example: DrMoney 5000 yields CrMoney 5000.
                if (m_BECashFlowAdjustedSlip.DataList[args.Point.Y].CrKmkId != 0)
				{
					// 行に移動したら、貸方科目が入力されていている
					if (m_BECashFlowAdjustedSlip.DataList[args.Point.Y].DrMoney != 0)
					{
						// 借方金額が入力されている
						if (m_BECashFlowAdjustedSlip.DataList[args.Point.Y].CrMoney == 0)
						{
							decimal kariMoney = m_BECashFlowAdjustedSlip.DataList[args.Point.Y].DrMoney;

							// Debit amounts outside this range are not copied to the credit side.
							if (kariMoney > 99999999999 || kariMoney < -9999999999)
							{
								return;
							}
							else
							{
								SetMoney(args.Point.Y, DrCrMode.Cr, kariMoney);
                            ControlCellsEnabled(args.Point.Y);
							}
						}
					}
                }
            }

            // m_NotShowAuto turns off automatic reference dialogs; otherwise each setting decides
            // whether focusing that code cell clicks its reference button.
            if (!m_NotShowAuto)
            {
                if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
                {
                    if (Controller.RefAndInputSetting.IsKmkRefDialogShowAuto)
                    {
                        Table.PerformRefClick();
                    }
                }
                else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
                {
                    if (Controller.RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                    {
                        Table.PerformRefClick();
                    }
                }
                else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
                {
                    if (Controller.RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                    {
                        Table.PerformRefClick();
                    }
                }
                else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
                {
                    if (Controller.RefAndInputSetting.IsBuRefDialogShowAuto)
                    {
                        Table.PerformRefClick();
                    }
                }
                else if (args.CellName == "RemCode")
                {
                    if (Controller.RefAndInputSetting.IsRemRefDialogShowAuto)
                    {
                        Table.PerformRefClick();
                    }
                }
            }
		}

        #endregion
    }
}
