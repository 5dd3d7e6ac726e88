/*
 * Checks and collects the allocation-destination rows entered in TableAllocationDestination, and
 * holds the helpers the form uses around that grid. GetDataList first commits or rolls back a
 * pending new row and then returns clones of m_DataList. ValidateInputSlipAllocation checks the
 * allocation header: the lock date, the date restriction, the accounting division and the account
 * chain. ValidateData then walks each row, keeping running debit and credit totals, and compares
 * them with the source amount. Error rows are mapped back to grid rows as LineNumber - 1, which
 * matches the 1-based numbering SetDataLineNumber gives m_DataList. The remaining methods show the
 * tax mode, toggle the controls and route reference-button clicks.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.Date;


namespace TORMETO.Acc.Client.Journal.N210 {
    /// <summary>
    /// 配賦先画面の入力フォームを表します。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase {

        #region 公開メソッド

        #region GetDataList

        /// <summary>
        /// 入力されたデータリストを返します。
        /// </summary>
        /// <returns>入力されたデータリスト</returns>
        public List<BEInputSlipAllocationData> GetDataList() {
            // A pending edit is flushed only while the table holds focus; otherwise the list is
            // returned as it stands.
            if (TableAllocationDestination.ContainsFocus) {
                // The current cell is validated first so the typed value is applied before the
                // insert row is inspected.
                TableAllocationDestination.ValidateInputCellValue();
                if (TableAllocationDestination.IsInsertingRow) {
                    // Because && binds tighter than ||, this rolls back when the Mgr id has no
                    // master, or when IsBuManage is set and the Bu id has no master. A half-filled
                    // new row therefore never stays in the table.
                    if (Controller.JournalMasters.GetMgr(GetMgrId(TableAllocationDestination.InsertRowIndex), false) == null ||
                        IsBuManage && Controller.JournalMasters.GetBu(GetBuId(TableAllocationDestination.InsertRowIndex, true), false) == null) {
                        TableAllocationDestination.RollbackInsertRow();
                    } else {
                        // The row object is held in a local so it can be stored back at
                        // InsertRowIndex and redrawn after the commit.
                        TormetoRow row = TableAllocationDestination.InsertRow;
                        TableAllocationDestination.CommitInsertRow();
                        if (row != null) {
                            TableAllocationDestination.Rows[TableAllocationDestination.InsertRowIndex] = row;
                            TableAllocationDestination.Rows.DrawRow(TableAllocationDestination.InsertRowIndex);
                        }
                    }
                }
            }
            // ConvertAll builds a new list of Clone() results, so the caller never receives
            // m_DataList itself.
            return m_DataList.ConvertAll(data => data.Clone());
        }

        #endregion GetDataList

        #region ValidateData

        /// <summary>
        /// 配賦先の検証を行います。
        /// </summary>
        /// <param name="beInputAllocation">入力された配賦データ</param>
        /// <returns>検証の成否</returns>
        private bool ValidateInputSlipAllocation(BEInputAllocation beInputAllocation) {
            // An empty errorMessage means success; the single check at the end relies on this.
            string errorMessage = string.Empty;
            // Only the two date errors set errorControl, so the other failures show a message
            // without moving focus.
            Control errorControl = null;
            BEKmk drKmk = Controller.JournalMasters.GetKmk(beInputAllocation.DrKmkId, false);
            BEKmk crKmk = Controller.JournalMasters.GetKmk(beInputAllocation.CrKmkId, false);
            // The inner "{0}" is inserted literally, which gives the template
            // "配賦条件に{0}が設定されていません。". It is formatted again below with a field name, e.g. "科目"
            // yields "配賦条件に科目が設定されていません。".
            string notInputMessage = string.Format("{0}に{1}が設定されていません。",
                                                   "配賦条件",
                                                   "{0}"
                                                   );
            // The checks form an else-if chain, so only the first failure is reported. Because the
            // test is >=, a date equal to the lock date is rejected too. A KoyomiMode of 0 picks
            // the Western date format, and any other value picks the era format.
            if (Controller.Comp.JournalLockDate >= beInputAllocation.Date) {
                //仕訳締切日 '{0}' 以前の仕訳は登録できません。
                string dateString = Controller.Comp.KoyomiMode == 0 ?
                                    Controller.Comp.JournalLockDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") :
                                    Controller.Comp.JournalLockDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
                errorMessage = string.Format("仕訳締切日 '{0}' 以前の仕訳は登録できません。",
                                                 dateString
                                                 );
                // The date control receives focus so the user can correct the date directly.
                errorControl = LabeledDate;
            }else if (ClTool.RestrictsDate(beInputAllocation.Date, Controller.LogOnUser)) {
                //{0} '{1}' の入力は許可されていないため、登録できません。
                errorMessage = string.Format("{0} '{1}' の入力は許可されていないため、登録できません。",
                                                  "伝票日付",
                                                  beInputAllocation.Date.ToDisplayString(Controller.Comp.KoyomiMode,
                                                                                         BaseFramework.IntDateDisplayStyle.和暦表示_MM月dd日E曜日)
                                                 );
                // This restriction depends on the logged-on user as well as the date.
                errorControl = LabeledDate;
            } else if (Controller.JournalMasters.GetMgr(beInputAllocation.MgrId, false) == null) {
                // The Mgr master must resolve before any account is checked.
                errorMessage = string.Format(notInputMessage, TermTool.会計区分);
            } else if (drKmk == null || crKmk == null) {
                // A missing account on either side gives the same message.
                errorMessage = string.Format(notInputMessage, "科目");
            } else {
                //借方側を検証
                if (drKmk.HojoCount > 0) {
                    // HojoCount takes precedence over CyuCount. When the account has a middle
                    // level, DrHojoId holds that middle item, and its ShoCount decides whether a
                    // small item (DrShoId) is also required.
                    if (Controller.JournalMasters.GetHojo(beInputAllocation.DrHojoId) == null) {
                        errorMessage = string.Format(notInputMessage, "補助科目");
                    }
                } else if (drKmk.CyuCount > 0) {
                    // The middle item is looked up through the Hojo master, using the same id
                    // field as the sub-account.
                    BEHojo drHojo = Controller.JournalMasters.GetHojo(beInputAllocation.DrHojoId);
                    if (drHojo == null) {
                        errorMessage = string.Format(notInputMessage, "中科目");
                    } else if (drHojo.ShoCount > 0) {
                        if (Controller.JournalMasters.GetHojo(beInputAllocation.DrShoId) == null) {
                            errorMessage = string.Format(notInputMessage, "小科目");
                        }
                    }
                }

                //貸方側を検証
                if (string.IsNullOrEmpty(errorMessage)) {
                    // The credit side is checked only when the debit side passed, so just the
                    // first problem is reported.
                    if (crKmk.HojoCount > 0) {
                        if (Controller.JournalMasters.GetHojo(beInputAllocation.CrHojoId) == null) {
                            errorMessage = string.Format(notInputMessage, "補助科目");
                        }
                    } else if (crKmk.CyuCount > 0) {
                        BEHojo crHojo = Controller.JournalMasters.GetHojo(beInputAllocation.CrHojoId);
                        if (crHojo == null) {
                            errorMessage = string.Format(notInputMessage, "中科目");
                        } else if (crHojo.ShoCount > 0) {
                            if (Controller.JournalMasters.GetHojo(beInputAllocation.CrShoId) == null) {
                                errorMessage = string.Format(notInputMessage, "小科目");
                            }
                        }
                    }
                }

            }

            // This is the single error exit: show the message, focus the control if one was set,
            // and return false.
            if (!string.IsNullOrEmpty(errorMessage)) {
                ShowExclamationMessage(errorMessage);
                if (errorControl != null) {
                    errorControl.Focus();
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 配賦先データの検証を行います。
        /// </summary>
        /// <param name="beInputAllocation">入力された配賦データ</param>
        /// <returns>検証の成否</returns>
        private bool ValidateData(BEInputAllocation beInputAllocation) {
            // Running totals accumulate in list order and are compared after every row.
            decimal drMoneyTotal = 0;
            decimal crMoneyTotal = 0;
            // Collects the rows whose debit and credit amounts are both nonzero. These count as
            // entered rows and are passed to the field validators at the end.
            List<BEInputSlipAllocationData> addEntries = new List<BEInputSlipAllocationData>();

            // Declared outside the delegate and overwritten for each row; after Exists they hold
            // the last row examined.
            BEKmk drKmk = null;
            BEKmk crKmk = null;
            string errorCellName = string.Empty;
            string errorMessage = string.Empty;
            int errorRow = 0;

            //入力データを検証
            if (beInputAllocation.DataList.Exists(
                delegate(BEInputSlipAllocationData data) {
                    // Exists stops at the first row for which the delegate returns true, so the
                    // error fields describe that row only. An empty list returns false and falls
                    // through to the count check.
                    drKmk = Controller.JournalMasters.GetKmk(data.DrKmkId, false);
                    crKmk = Controller.JournalMasters.GetKmk(data.CrKmkId, false);

                    //部門管理の場合のみ主部門副部門のとりこぼし防止のチェックを行う
                    if (IsBuManage) {
                        // An id of 0 means not entered. Both Bu checks use the same NotInputBu
                        // text and differ only in the cell they focus.
                        if (data.BuId == 0) {
                            //{0}行目に主部門を入力してください
                            errorMessage = string.Format(JournalCommonMessage.Exclamation.NotInputBu, data.LineNumber);
                            errorCellName = "MainBuCode";
                            errorRow = data.LineNumber - 1;
                            return true;
                        }
                        if (data.MatchBuId == 0) {
                            //{0}行目に副部門を入力してください
                            errorMessage = string.Format(JournalCommonMessage.Exclamation.NotInputBu, data.LineNumber);
                            errorCellName = "MatchBuCode";
                            errorRow = data.LineNumber - 1;
                            return true;
                        }
                    }

                    // The debit side is checked fully before the credit account is looked at,
                    // following the same Hojo / Cyu / Sho chain as the header check.
                    if (drKmk == null) {
                        //{0}行目に科目を入力してください
                        errorMessage = string.Format("{0}行目に科目を入力してください。", data.LineNumber);
                        errorCellName = "DrKmkCode";
                        errorRow = data.LineNumber - 1;
                        return true;
                    }
                    if (drKmk.HojoCount > 0) {
                        if (Controller.JournalMasters.GetHojo(data.DrHojoId) == null) {
                            //{0}行目に補助科目を入力してください
                            errorMessage = string.Format("{0}行目に補助科目を入力してください。", data.LineNumber);
                            errorCellName = "DrHojoCode";
                            errorRow = data.LineNumber - 1;
                            return true;
                        }
                    } else if (drKmk.CyuCount > 0) {
                        BEHojo drHojo = Controller.JournalMasters.GetHojo(data.DrHojoId);
                        if (drHojo == null) {
                            //{0}行目に中科目を入力してください
                            errorMessage = string.Format("{0}行目に中科目を入力してください。", data.LineNumber);
                            errorCellName = "DrCyuCode";
                            errorRow = data.LineNumber - 1;
                            return true;
                        } else if (drHojo.ShoCount > 0) {
                            if (Controller.JournalMasters.GetHojo(data.DrShoId) == null) {
                                //{0}行目に小科目を入力してください
                                errorMessage = string.Format("{0}行目に小科目を入力してください。", data.LineNumber);
                                errorCellName = "DrShoCode";
                                errorRow = data.LineNumber - 1;
                                return true;
                            }
                        }
                    }
                    // The credit side repeats the debit chain with the Cr-prefixed cells.
                    if (crKmk == null) {
                        //{0}行目に科目を入力してください
                        errorMessage = string.Format("{0}行目に科目を入力してください。", data.LineNumber);
                        errorCellName = "CrKmkCode";
                        errorRow = data.LineNumber - 1;
                        return true;
                    }
                    if (crKmk.HojoCount > 0) {
                        if (Controller.JournalMasters.GetHojo(data.CrHojoId) == null) {
                            //{0}行目に補助科目を入力してください
                            errorMessage = string.Format("{0}行目に補助科目を入力してください。", data.LineNumber);
                            errorCellName = "CrHojoCode";
                            errorRow = data.LineNumber - 1;
                            return true;
                        }
                    } else if (crKmk.CyuCount > 0) {
                        BEHojo crHojo = Controller.JournalMasters.GetHojo(data.CrHojoId);
                        if (crHojo == null) {
                            //{0}行目に中科目を入力してください
                            errorMessage = string.Format("{0}行目に中科目を入力してください。", data.LineNumber);
                            errorCellName = "CrCyuCode";
                            errorRow = data.LineNumber - 1;
                            return true;
                        } else if (crHojo.ShoCount > 0) {
                            if (Controller.JournalMasters.GetHojo(data.CrShoId) == null) {
                                //{0}行目に小科目を入力してください
                                errorMessage = string.Format("{0}行目に小科目を入力してください。", data.LineNumber);
                                errorCellName = "CrShoCode";
                                errorRow = data.LineNumber - 1;
                                return true;
                            }
                        }
                    }

                    //配賦率の検証
                    if (!BEInputSlipAllocationData.ValidateBuRatio(data.BuRatio, false, data.BuRatio)) {
                        //{0}が有効範囲を超えています。
                        errorMessage = string.Format("{0}が有効範囲を超えています。", "比率");
                        // Both ratio and money failures focus the MgrCode cell of the offending
                        // row rather than the failing field.
                        errorCellName = "MgrCode";
                        errorRow = data.LineNumber - 1;
                        return true;
                    }
                    //金額の検証
                    if (!ValidatePasteMoney(data.DrMoney) ||
                        !ValidatePasteMoney(data.CrMoney) ||
                        !ValidatePasteTaxMoney(data.DrTaxMoney) ||
                        !ValidatePasteTaxMoney(data.CrTaxMoney)) {
                        //{0}が有効範囲を超えています。
                        errorMessage = string.Format("{0}が有効範囲を超えています。", "金額");
                        errorCellName = "MgrCode";
                        errorRow = data.LineNumber - 1;
                        return true;
                    }

                    // The tax amount is added only under 外税自動計算; under the other modes the base
                    // amount alone counts. Example: Dr 1000 with external tax 100 against Cr 1100
                    // gives 1100 = 1100.
                    drMoneyTotal += data.DrMoney;
                    crMoneyTotal += data.CrMoney;
                    if (data.DrTaxCalcMode == TaxCalcMode.外税自動計算) {
                        drMoneyTotal += data.DrTaxMoney;
                    }
                    if (data.CrTaxCalcMode == TaxCalcMode.外税自動計算) {
                        crMoneyTotal += data.CrTaxMoney;
                    }
                    //貸借の金額が一致していない
                    if (drMoneyTotal != crMoneyTotal) {
                        errorRow = data.LineNumber - 1;
                        //{0}行目の{1}
                        errorMessage = string.Format("{0}行目の{1}", data.LineNumber, "貸借合計金額が不一致です。");
                        errorCellName = "DrMoney";
                        return true;
                    }

                    //金額計算行を判定
                    if ((data.DrMoney != decimal.Zero && data.CrMoney != decimal.Zero)) {
                        addEntries.Add(data);
                    }
                    return false;
                })) {

                // Every failing branch sets a cell name, so the matching cell gets focus.
                ShowExclamationMessage(errorMessage);
                if (!string.IsNullOrEmpty(errorCellName)) {
                    SetCellFocus(errorRow, errorCellName);
                }
                return false;
            } else if (addEntries.Count == 0) {
                ShowInformationMessage(string.Format("{0}を入力してください。", "配賦先"));
                return false;
            }

            // The source amount of the chosen side, plus its tax under 外税自動計算, is compared with
            // the same side's destination total. For any other DrCrMode, check stays true.
            decimal sorceMoneyTotal = 0;
            bool check = true;
            //出力元と出力先の金額を比較
            switch (beInputAllocation.DrCrMode) {
                case DrCrMode.Cr:
                    sorceMoneyTotal = beInputAllocation.CrMoney;
                    if (beInputAllocation.CrTaxCalcMode == TaxCalcMode.外税自動計算) {
                        sorceMoneyTotal += beInputAllocation.CrTaxMoney;
                    }

                    check = crMoneyTotal == sorceMoneyTotal;
                    break;
                case DrCrMode.Dr:
                    sorceMoneyTotal = beInputAllocation.DrMoney;
                    if (beInputAllocation.DrTaxCalcMode == TaxCalcMode.外税自動計算) {
                        sorceMoneyTotal += beInputAllocation.DrTaxMoney;
                    }

                    check = drMoneyTotal == sorceMoneyTotal;
                    break;
                default:
                    break;
            }
            // A mismatch is only a warning: confirming continues, and declining returns false.
            if (!check && !ShowQuestionMessage(JournalCommonMessage.Question.AllocationMoneyBalanceError, false)) {
                return false;
            }

            // True when any row was left out of addEntries. After the user confirms, only rows
            // whose debit and credit amounts are both zero are removed from DataList.
            bool isMoneyNonZeroDataCount = beInputAllocation.DataList.Count > addEntries.Count;
            if (isMoneyNonZeroDataCount) {
                if (!ShowQuestionMessage(JournalCommonMessage.Question.NotInputMoneyLineDelete, true)) {
                    return false;
                }
                beInputAllocation.DataList.RemoveAll(data => data.DrMoney == decimal.Zero && data.CrMoney == decimal.Zero);
            }

            // Each kept row's fields are passed to the matching static Validate method of
            // BEInputSlipAllocationData, with true as the second argument.
            addEntries.ForEach(entry => {
                //主部門
                BEInputSlipAllocationData.ValidateDrBuId(entry.DrBuId, true, entry.DrBuId);
                //副部門
                BEInputSlipAllocationData.ValidateCrBuId(entry.CrBuId, true, entry.CrBuId);
                //科目
                BEInputSlipAllocationData.ValidateDrKmkId(entry.DrKmkId, true, entry.DrKmkId);
                BEInputSlipAllocationData.ValidateCrKmkId(entry.CrKmkId, true, entry.CrKmkId);
                //補助科目
                BEInputSlipAllocationData.ValidateDrHojoId(entry.DrHojoId, true, entry.DrHojoId);
                BEInputSlipAllocationData.ValidateCrHojoId(entry.CrHojoId, true, entry.CrHojoId);
                //小科目
                BEInputSlipAllocationData.ValidateDrShoId(entry.DrShoId, true, entry.DrShoId);
                BEInputSlipAllocationData.ValidateCrShoId(entry.CrShoId, true, entry.CrShoId);
                //借方税区分
                BEInputSlipAllocationData.ValidateDrTaxClassId(entry.DrTaxClassId, true, entry.DrTaxClassId);
                //貸方税区分
                BEInputSlipAllocationData.ValidateCrTaxClassId(entry.CrTaxClassId, true, entry.CrTaxClassId);
                //借方金額
                BEInputSlipAllocationData.ValidateDrMoney(entry.DrMoney, true, entry.DrMoney);
                //貸方金額
                BEInputSlipAllocationData.ValidateCrMoney(entry.CrMoney, true, entry.CrMoney);
                //摘要
                BEInputSlipAllocationData.ValidateSummary(entry.Summary, true, entry.Summary);
            });

            return true;
        }

        #endregion ValidateData

        #region FindFocusedControl

        /// <summary>
        /// 指定されたコントロールコレクションから、
        /// フォーカスが存在するコントロールを検索し、
        /// 最初に見つかったコントロールを返します。
        /// </summary>
        /// <param name="controls">コントロールコレクション</param>
        /// <returns>最初に発見されたフォーカスがあるコントロール</returns>
        private Control FindFocusedControl(Control.ControlCollection controls) {
            // Returns null when no control in the collection contains focus.
            Control result = null;
            foreach (Control control in controls) {
                if (control.ContainsFocus) {
                    // The search descends into the four container types and returns the first
                    // focused non-container. It stops at the first focused child, so if descending
                    // into it returns null, null is returned without trying its siblings.
                    if (control is TormetoFlowLayoutPanel || control is TormetoPanel || control is System.Windows.Forms.TabControl || control is System.Windows.Forms.TabPage) {
                        result = FindFocusedControl(control.Controls);
                        break;
                    } else {
                        result = control;
                        break;
                    }
                }
            }
            return result;
        }

        #endregion FindFocusedControl

        #endregion 公開メソッド

        #region 内部処理

        #region SetTaxCalcMode

        /// <summary>
        /// 自動計算情報の再設定を行います。
        /// </summary>
        private void SetTaxCalcMode() {
            // Debit is written first, then credit, each to its own info row.
            SetTaxCalcMode(DrCrMode.Dr);
            SetTaxCalcMode(DrCrMode.Cr);
        }

        /// <summary>
        /// 自動計算情報を表示を指定の貸借別に行います。
        /// </summary>
        /// <param name="drCr">貸借区分</param>
        private void SetTaxCalcMode(DrCrMode drCr) {
            TaxCalcMode taxCalcMode = Controller.GetAllocationSourceTaxCalcMode(drCr);
            // Debit uses the second-to-last info row and credit the last; with DataRowCount 5
            // these are rows 3 and 4. A mode outside the three cases leaves the text unchanged.
            int infoRow = CalculateInfo.DataRowCount - (drCr == DrCrMode.Dr ? 2 : 1 );
            string format = drCr == DrCrMode.Dr ? "【 借方 : {0} 】" : "【 貸方 : {0} 】";
            switch (taxCalcMode) {
                case TaxCalcMode.内税自動計算:
                    CalculateInfo.SetText(infoRow, string.Format(format, "内税自動計算"));
                    break;
                case TaxCalcMode.税計算しない:
                    CalculateInfo.SetText(infoRow, string.Format(format, "税計算しない"));
                    break;
                case TaxCalcMode.外税自動計算:
                    CalculateInfo.SetText(infoRow, string.Format(format, "外税自動計算"));
                    break;
            }
        }
        #endregion SetTaxCalcMode
        
        #region SetDataLineNumber

        /// <summary>
        /// 仕訳データリストのデータ行番号にデータリストのインデックスからシーケンシャルな値を入力する。
        /// </summary>
        private void SetDataLineNumber() {
            // Numbers are 1-based in list order. Call this after rows are added or removed so that
            // LineNumber - 1 still equals the grid index ValidateData focuses.
            int number = 1;
            m_DataList.ForEach(
                delegate(BEInputSlipAllocationData data) {
                    data.LineNumber = number++;
                }
            );
        }
        #endregion SetDataLineNumber

        #region ChangeControlsEnabled

        /// <summary>
        /// フォームのコントロールの使用/不使用を一括変更します。
        /// </summary>
        /// <param name="enabled">使用/不使用</param>
        public void ChangeControlsEnabled(bool enabled) {
            // Layout is suspended while every body cell is toggled and resumed afterwards.
            SuspendLayout();
            foreach (TormetoColumn column in TableAllocationDestination.BodyColumns) {
                foreach (TormetoCell cell in column.Cells) {
                    cell.Enabled = enabled;
                }
            }
            LabeledDate.Enabled = enabled;
            // Last-row insertion follows the same flag as the cells and the date control.
            TableAllocationDestination.LastRowInsertMode = enabled;
            ResumeLayout(true);
            PerformLayout();
        }

        #endregion ChangeControlsEnabled

        #region TableAllocationDestination_ClickRefButton

        /// <summary>
        /// Routes a reference-button click by cell name, using args.Point.Y as the row index.
        /// </summary>
        void TableAllocationDestination_ClickRefButton(object sender, CellEventArgs args) {
            string cellName = args.CellName;
            int curRow = args.Point.Y;
            // MgrCode opens the extended dialog when IsBuManage is set and the plain one
            // otherwise. MainBuCode always opens the extended Bu dialog.
            if (cellName == "MgrCode") {
                if (IsBuManage) {
                    ShowMgrExRefDialog(curRow);
                } else {
                    ShowMgrRefDialog(curRow);
                }
            } else if (cellName == "MainBuCode") {
                ShowBuExRefDialog(curRow);
            }

            // This chain is separate from the one above, but the cell names do not overlap, so
            // each click opens at most one dialog.
            if (cellName == "DrKmkCode" || cellName == "CrKmkCode") {
                ShowKmkRefDialog(curRow, cellName);
            } else if (cellName == "DrHojoCode" || cellName == "CrHojoCode") {
                ShowHojoRefDialog(curRow, cellName);
            } else if (cellName == "DrCyuCode" || cellName == "CrCyuCode") {
                ShowCyuRefDialog(curRow, cellName);
            } else if (cellName == "DrShoCode" || cellName == "CrShoCode") {
                ShowShoRefDialog(curRow, cellName);
            } else if (cellName == "DrTaxClassCode" || cellName == "CrTaxClassCode") {
                ShowTaxClassRefDialog(curRow, cellName);
            } else if (cellName == "MatchBuCode") {
                // MatchBuCode opens the plain Bu dialog, unlike MainBuCode above.
                ShowBuRefDialog(curRow);
            } else if (cellName == "RemCode" || cellName == "RemText") {
                ShowRemRefDialog(curRow);
            }
        }

        #endregion TableAllocationDestination_ClickRefButton

        #endregion 内部処理

    }
}
