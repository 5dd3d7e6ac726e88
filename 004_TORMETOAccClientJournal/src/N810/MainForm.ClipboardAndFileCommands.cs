/*
 * Manages the reference dialogs, the label dialog, clipboard copy and paste of slip detail rows,
 * and the save, new, modify, undo, close, reload and search commands of the journal form. Copy and
 * paste share one ordered header list. Copy writes a header line and then one tab-separated line
 * per row, turning master IDs into code and name. Paste skips a matching header, splits the text
 * on CRLF and tab, and turns codes back into IDs. The commands hand their state changes to
 * Controller, and most of them also save and restore focus or show a wait cursor around the call.
 */
namespace TORMETO.Acc.Client.Journal.N810 {
    using TORMETO.Acc.ClTools;
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.UIParts;
    using TORMETO.Acc.UIParts.Dialogs;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.UITools;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Controls;
    using System.Windows.Forms;
    using TORMETO.BaseFramework;
    using System.Drawing;

    /// <summary>
    /// 個別原価修正入力画面クラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase {

        #region ボタンイベント処理

        #region ShowBuRefDialog

        /// <summary>
        /// 部門参照ダイアログを表示する
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cellName"></param>
        private void ShowBuRefDialog(int row, string cellName) {

            // When the dialog is missing or has nothing to show, the user gets a message and no
            // dialog opens.
            if (this.RefDialogBu == null || !this.RefDialogBu.HasDisplayItems) {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // The popup is placed relative to the table's reference button, whichever cell asked
            // for it.
            this.RefDialogBu.Location = ClTool.GetPopupLocation(this.Table.RefButton);

            // The preselection first uses the department ID stored on the row for the side that
            // GetDrCrMode derives from the cell name. If that gives nothing, the raw value
            // currently in the cell is looked up by its string with the manager ID.
            this.RefDialogBu.SelectedItem = this.Controller.JournalMasters.GetBuEx(this.GetBuId(row, this.GetDrCrMode(cellName)), true);
            if (this.RefDialogBu.SelectedItem == null) {
                // string.Empty is the default passed to GetOnLineValue. A null result skips the
                // fallback, so SelectedItem stays null.
                object value = this.GetOnLineValue(row, cellName, string.Empty);
                if (value != null) {
                    this.RefDialogBu.SelectedItem = this.Controller.JournalMasters.GetBuEx(value.ToString(), true, this.Controller.MgrId);
                }
            }
            // BeginInvoke posts Show to the message queue, so the dialog opens with this form as
            // owner after the current event handler returns.
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogBu.Show), new object[] { this });
        }
        #endregion

        #region ShowRemRefDialog

        /// <summary>
        /// 摘要参照ダイアログを表示する
        /// </summary>
        /// <param name="row"></param>
        private void ShowRemRefDialog(int row) {

            // Unlike the department dialog, a missing dialog returns silently here without a
            // message.
            if (this.RefDialogRem == null) {
                return;
            }

            this.RefDialogRem.Location = ClTool.GetPopupLocation(this.Table.RefButton);

            // The items are rebuilt on every call from the remarks filtered for this row, so
            // entries from an earlier row never remain.
            this.RefDialogRem.Items.Clear();
            List<BERem> list = this.Controller.JournalMasters.GetFilteredRemList(this.m_BECashFlowAdjustedSlip.DataList[row]);
            if (list != null) {

                // Equal counts mean the filter hid nothing, so the "show all" checkbox is hidden
                // and disabled. For example, 12 of 12 hides it, while 5 of 12 shows it with its
                // caption.
                if (list.Count == this.Controller.RemList.Count) {
                    this.RefDialogRem.ShowAllEntityCheckBoxEnabled = false;
                    this.RefDialogRem.ShowAllEntityCheckBoxVisible = false;
                } else {
                    this.RefDialogRem.ShowAllEntityCheckBoxEnabled = true;
                    this.RefDialogRem.ShowAllEntityCheckBoxVisible = true;
                    this.RefDialogRem.ShowAllEntityCheckBoxText = "全摘要を表示する(&A)";
                }

                this.RefDialogRem.Items.AddRange(list);
            }

            // This is checked after filling, so a null filtered list or an empty one both end here
            // with the message.
            if (!this.RefDialogRem.HasDisplayItems) {
                this.ShowInformationMessage("表示できるデータがありません。");
                return;
            }

            // The selection is cleared so that no choice from a previous row is preselected.
            this.RefDialogRem.SelectedItem = null;
            this.BeginInvoke(new Action<IWin32Window>(this.RefDialogRem.Show), new object[] { this });

        }
        #endregion

        #region ShowDialog

        /// <summary>
        /// ラベルダイアログを表示する
        /// </summary>
        /// <param name="row"></param>
        private void ShowLabelDialog(int row) {

            // 明細に設定されているラベルを取得
            BELabel currentLabel = this.Controller.LabelList.Find(label => label.Id == this.m_BECashFlowAdjustedSlip.DataList[row].LabelId);
            // 存在しない場合は、初期ラベルを設定する
            if (currentLabel == null) {
                // When the row's label ID is not in LabelList, the configured initial label is
                // used. currentLabel can still be null if that ID is absent as well.
                int initLabelId = this.Controller.RefAndInputSetting.InitLabel;
                currentLabel = this.Controller.LabelList.Find(label => label.Id == initLabelId);
            }

            // The using block disposes the dialog once the modal ShowDialog call returns and the
            // result has been applied.
            using (AccLabelDialog dialog = new AccLabelDialog()) {

                // ラベルリストを渡す
                dialog.LabelList.AddRange(this.Controller.LabelList);

                // 明細に既に入力されている値を展開
                dialog.LabelText = this.m_BECashFlowAdjustedSlip.DataList[row].LabelString;
                // DeleteEnabled below depends on this same label, so delete is offered only when a
                // non-empty label is selected.
                dialog.SelectedLabel = currentLabel;

                // 削除ボタン使用可否
                dialog.DeleteEnabled = !BELabel.IsNullOrEmpty(currentLabel);

                // ラベルダイアログを表示
                dialog.ShowDialog(this);

                // This object is built only when the change is sent through
                // Controller.ModifyLabel. Local edits write to the row directly.
                BEJournalLabel beJournalLabel = null;
                // OKボタンが押されていた場合
                if (dialog.LabelDialogResult == LabelDialogResult.Update) {

                    // In New state the label is written straight into the row, the icon is
                    // refreshed and the form is marked as changed.
                    if (this.Controller.State == JournalClientState.New) {
                        this.m_BECashFlowAdjustedSlip.DataList[row].LabelId = dialog.SelectedLabel.Id;
                        this.m_BECashFlowAdjustedSlip.DataList[row].LabelString = dialog.LabelText;
                        this.UpdateLabelIcon(row);
                        this.Controller.BeginChanged();
                    } else if (this.Controller.State == JournalClientState.ModifyEntry
                        || this.Controller.State == JournalClientState.ModifySearch) {
                        // In the modify states, a row with a nonzero DrId or CrId sends the label
                        // as a BEJournalLabel. Its Id comes from RemId, and it carries the
                        // selected header's UpdateTime. A row with both IDs zero is edited locally
                        // as in New.
                        if (this.m_BECashFlowAdjustedSlip.DataList[row].DrId != 0 || this.m_BECashFlowAdjustedSlip.DataList[row].CrId != 0) {
                            beJournalLabel = new BEJournalLabel {
                                Id = this.m_BECashFlowAdjustedSlip.DataList[row].RemId,
                                JournalHeaderId = this.m_BECashFlowAdjustedSlip.Header.Id,
                                LabelId = dialog.SelectedLabel.Id,
                                LabelString = dialog.LabelText,
                                UpdateTime = Controller.SelectedEntity.Header.UpdateTime
                            };
                            // The row index is passed along with the label, so the controller can
                            // apply the result to this row.
                            this.Controller.ModifyLabel(beJournalLabel, row);
                        } else {
                            this.m_BECashFlowAdjustedSlip.DataList[row].LabelId = dialog.SelectedLabel.Id;
                            this.m_BECashFlowAdjustedSlip.DataList[row].LabelString = dialog.LabelText;
                            this.UpdateLabelIcon(row);
                            this.Controller.BeginChanged();
                        }
                    }
                    // 削除ボタンが押されていた場合
                } else if (dialog.LabelDialogResult == LabelDialogResult.Delete) {

                    // Deleting in New state resets the row to label 0 with empty text and
                    // refreshes the icon.
                    if (this.Controller.State == JournalClientState.New) {
                        this.m_BECashFlowAdjustedSlip.DataList[row].LabelId = 0;
                        this.m_BECashFlowAdjustedSlip.DataList[row].LabelString = string.Empty;
                        this.UpdateLabelIcon(row);
                    } else if (this.Controller.State == JournalClientState.ModifyEntry
                        || this.Controller.State == JournalClientState.ModifySearch) {
                        if (this.m_BECashFlowAdjustedSlip.DataList[row].DrId != 0 || this.m_BECashFlowAdjustedSlip.DataList[row].CrId != 0) {
                            // A deletion in the modify states is sent as LabelId 0 and an empty
                            // LabelString through the same ModifyLabel path as an update.
                            beJournalLabel = new BEJournalLabel {
                                Id = this.m_BECashFlowAdjustedSlip.DataList[row].RemId,
                                JournalHeaderId = this.m_BECashFlowAdjustedSlip.Header.Id,
                                LabelId = 0,
                                LabelString = string.Empty,
                                UpdateTime = Controller.SelectedEntity.Header.UpdateTime
                            };
                            this.Controller.ModifyLabel(beJournalLabel, row);
                        } else {
                            this.m_BECashFlowAdjustedSlip.DataList[row].LabelId = 0;
                            this.m_BECashFlowAdjustedSlip.DataList[row].LabelString = string.Empty;
                            this.UpdateLabelIcon(row);
                            this.Controller.BeginChanged();
                        }
                    }
                }
            }
        }
        #endregion

        #region クリップボード関連

        #region GetClipboardHeaderItemNameList

        /// <summary>
        /// クリップボード用ヘッダー項目名リストを取得する。
        /// </summary>
        /// <returns></returns>
        private List<string> GetClipboardHeaderItemNameList() {

            // The order and count of these 23 names define the column layout for both copy and
            // paste. Paste rejects lines with any other field count and steps through fields by
            // fixed offsets, so any change here must be matched in both methods.
            return new List<string> {
                "借方金額",
                "借方主科目コード",
                "借方主科目名",
                "借方中科目コード",
                "借方中科目名",
                "借方小科目コード",
                "借方小科目名",
                TextFileHeaderName.DrBuCode,
                TextFileHeaderName.DrBuName,
                "貸方金額",
                "貸方主科目コード",
                "貸方主科目名",
                "貸方中科目コード",
                "貸方中科目名",
                "貸方小科目コード",
                "貸方小科目名",
                TextFileHeaderName.CrBuCode,
                TextFileHeaderName.CrBuName,
                "摘要文",
                "数字１",
                "数字２",
                "フセン",
                "フセン注意書き"
            };
        }
        #endregion

        #region SetClipboardCashFlowAdjustedSlipList

        /// <summary>
        /// クリップボードに資金繰調整伝票の配列を設定する。
        /// </summary>
        /// <param name="beDataList"></param>
        private void SetClipboardCashFlowAdjustedSlipList(List<BECashFlowAdjustedSlipData> beDataList) {
            // A null list returns early and leaves the clipboard untouched.
            if (beDataList == null) {
                return;
            }
            StringBuilder clipboardText = new StringBuilder();
            DataObject dataObject = new DataObject();
            List<string> headerList = this.GetClipboardHeaderItemNameList();
            // Every name except the last is followed by a tab, and the last by a newline. IndexOf
            // finds the first match, so this relies on the names being distinct.
            headerList.ForEach(item => {
                if (headerList.IndexOf(item) < (headerList.Count - 1)) {
                    clipboardText.Append(item + "\t");
                } else {
                    clipboardText.Append(item + Environment.NewLine);
                }
            });

            // For each row, each nonzero ID is turned into code and name through the masters. A
            // zero ID, or one the masters do not find, leaves both strings empty.
            beDataList.ForEach(beCashFlowAdjustedSlipData => {
                string drKmkCode = string.Empty;
                string drKmkName = string.Empty;
                if (beCashFlowAdjustedSlipData.DrKmkId != 0) {
                    BEKmk beDrKmk = this.Controller.JournalMasters.GetKmk(beCashFlowAdjustedSlipData.DrKmkId, false);
                    if (beDrKmk != null) {
                        drKmkCode = beDrKmk.Code;
                        drKmkName = beDrKmk.Name;
                    }
                }
                string crKmkCode = string.Empty;
                string crKmkName = string.Empty;
                if (beCashFlowAdjustedSlipData.CrKmkId != 0) {
                    BEKmk beCrKmk = this.Controller.JournalMasters.GetKmk(beCashFlowAdjustedSlipData.CrKmkId, false);
                    if (beCrKmk != null) {
                        crKmkCode = beCrKmk.Code;
                        crKmkName = beCrKmk.Name;
                    }
                }
                // Sub-account IDs are resolved with GetHojo.
                string drHojoCode = string.Empty;
                string drHojoName = string.Empty;
                if (beCashFlowAdjustedSlipData.DrHojoId != 0) {
                    BEHojo beDrHojo = this.Controller.JournalMasters.GetHojo(beCashFlowAdjustedSlipData.DrHojoId);
                    if (beDrHojo != null) {
                        drHojoCode = beDrHojo.Code;
                        drHojoName = beDrHojo.Name;
                    }
                }
                string crHojoCode = string.Empty;
                string crHojoName = string.Empty;
                if (beCashFlowAdjustedSlipData.CrHojoId != 0) {
                    BEHojo beCrHojo = this.Controller.JournalMasters.GetHojo(beCashFlowAdjustedSlipData.CrHojoId);
                    if (beCrHojo != null) {
                        crHojoCode = beCrHojo.Code;
                        crHojoName = beCrHojo.Name;
                    }
                }
                // Breakdown IDs are also resolved with GetHojo, by ID alone.
                string drShoCode = string.Empty;
                string drShoName = string.Empty;
                if (beCashFlowAdjustedSlipData.DrShoId != 0) {
                    BEHojo beDrSho = this.Controller.JournalMasters.GetHojo(beCashFlowAdjustedSlipData.DrShoId);
                    if (beDrSho != null) {
                        drShoCode = beDrSho.Code;
                        drShoName = beDrSho.Name;
                    }
                }
                string crShoCode = string.Empty;
                string crShoName = string.Empty;
                if (beCashFlowAdjustedSlipData.CrShoId != 0) {
                    BEHojo beCrSho = this.Controller.JournalMasters.GetHojo(beCashFlowAdjustedSlipData.CrShoId);
                    if (beCrSho != null) {
                        crShoCode = beCrSho.Code;
                        crShoName = beCrSho.Name;
                    }
                }
                string drBuCode = string.Empty;
                string drBuName = string.Empty;
                if (beCashFlowAdjustedSlipData.DrBuId != 0) {
                    BEBu beDrBu = this.Controller.JournalMasters.GetBu(beCashFlowAdjustedSlipData.DrBuId, false);
                    if (beDrBu != null) {
                        drBuCode = beDrBu.Code;
                        drBuName = beDrBu.Name;
                    }
                }
                string crBuCode = string.Empty;
                string crBuName = string.Empty;
                if (beCashFlowAdjustedSlipData.CrBuId != 0) {
                    BEBu beCrBu = this.Controller.JournalMasters.GetBu(beCashFlowAdjustedSlipData.CrBuId, false);
                    if (beCrBu != null) {
                        crBuCode = beCrBu.Code;
                        crBuName = beCrBu.Name;
                    }
                }
                // Each row writes 23 fields in header order: 22 followed by a tab and the last by
                // a newline. Amounts use "F0", so they carry no decimal places; for example, 1500
                // is written as "1500".
                clipboardText.Append(beCashFlowAdjustedSlipData.DrMoney.ToString("F0") + "\t");
                clipboardText.Append(drKmkCode + "\t");
                clipboardText.Append(drKmkName + "\t");
                clipboardText.Append(drHojoCode + "\t");
                clipboardText.Append(drHojoName + "\t");
                clipboardText.Append(drShoCode + "\t");
                clipboardText.Append(drShoName + "\t");
                clipboardText.Append(drBuCode + "\t");
                clipboardText.Append(drBuName + "\t");
                
                clipboardText.Append(beCashFlowAdjustedSlipData.CrMoney.ToString("F0") + "\t");
                clipboardText.Append(crKmkCode + "\t");
                clipboardText.Append(crKmkName + "\t");
                clipboardText.Append(crHojoCode + "\t");
                clipboardText.Append(crHojoName + "\t");
                clipboardText.Append(crShoCode + "\t");
                clipboardText.Append(crShoName + "\t");
                clipboardText.Append(crBuCode + "\t");
                clipboardText.Append(crBuName + "\t");

                clipboardText.Append(beCashFlowAdjustedSlipData.Summary + "\t");
                clipboardText.Append(beCashFlowAdjustedSlipData.Number1 + "\t");
                clipboardText.Append(beCashFlowAdjustedSlipData.Number2 + "\t");
                // The label is written as its numeric ID. Paste accepts it only if that ID exists
                // in LabelList.
                clipboardText.Append(beCashFlowAdjustedSlipData.LabelId.ToString() + "\t");
                clipboardText.Append(beCashFlowAdjustedSlipData.LabelString + Environment.NewLine);
            });

            // SetData with a plain string stores it as text. ClipboardHelper then puts the data
            // object on the clipboard with this form and the client info.
            dataObject.SetData(clipboardText.ToString());
            ClipboardHelper.SetDataObject(dataObject, this, this.Controller.ClientInfo);
        }
        #endregion

        #region GetClipboardCashFlowAdjustedSlipList

        /// <summary>
        /// クリップボードから資金繰調整伝票リストを取得する。
        /// </summary>
        /// <returns></returns>
        private List<BECashFlowAdjustedSlipData> GetClipboardCashFlowAdjustedSlipList() {

            // With no clipboard text, an empty list is returned and the caller gets zero rows.
            List<BECashFlowAdjustedSlipData> result = new List<BECashFlowAdjustedSlipData>();
            ClipboardViewer clipboardViewer = CommandManager.ClipboardViewer;
            if (!clipboardViewer.HasText) {
                return result;
            }

            string clipboardText = clipboardViewer.Text;
            // This header line has no trailing newline, so it can be compared with the first
            // element produced by splitting on CRLF.
            StringBuilder itemNameLine = new StringBuilder();
            List<string> headerList = this.GetClipboardHeaderItemNameList();
            headerList.ForEach(item => {
                if (headerList.IndexOf(item) < (headerList.Count - 1)) {
                    itemNameLine.Append(item + "\t");
                } else {
                    itemNameLine.Append(item);
                }
            });

            string[] crlf ={ "\r\n" };
            string[] tab ={ "\t" };

            // The text is split on CRLF only, and the last element is never processed. For
            // example, "H\r\nA\r\n" gives ["H","A",""], and rows 0 and 1 are read. Text without a
            // final CRLF, such as "A", gives ["A"], and nothing is read.
            string[] rowArray = clipboardText.Split(crlf, StringSplitOptions.None);
            for (int rowIdx = 0; rowIdx < rowArray.Length - 1; rowIdx++) {
                int intTemp;
                // A header is skipped only when it is the first line and matches exactly. Any
                // other line is parsed as data.
                if (rowIdx == 0 && rowArray[rowIdx] == itemNameLine.ToString()) {
                    continue;
                }
                string[] itemArray = rowArray[rowIdx].Split(tab, StringSplitOptions.None);
                // A line whose field count is not 23 is skipped silently.
                if (itemArray.Length != headerList.Count) {
                    continue;
                }
                // Field offsets are: debit amount 0, account code 1, sub-account code 3, breakdown
                // code 5, department code 7, credit amount 9, then 10, 12, 14 and 16 for the
                // credit side, summary 18, the two numbers 19 and 20, label ID 21 and label text
                // 22.
                int idx = 0;

                BECashFlowAdjustedSlipData beCashFlowAdjustedSlipData = new BECashFlowAdjustedSlipData();
                decimal decTemp = 0;
                intTemp = 0;

                // An amount that does not parse or fails validation is left at its default, but
                // the row is still added.
                if (decimal.TryParse(itemArray[idx], out decTemp)) {
                    if (BECashFlowAdjustedSlipData.ValidateDrMoney(decTemp, false, decTemp)) {
                        beCashFlowAdjustedSlipData.DrMoney = decTemp;
                    }
                }
                ++idx;

                // 借方科目
                BEKmk beDrKmk = null;
                // Only the code column is looked up. The following idx += 2 skips the name column,
                // so pasted names are ignored.
                beDrKmk = this.Controller.JournalMasters.GetKmk(itemArray[idx], true);
                if (beDrKmk != null) {
                    beCashFlowAdjustedSlipData.DrKmkId = beDrKmk.Id;
                }
                idx += 2;

                // 借方補助
                BEHojo beDrHojo = null;
                // A sub-account is looked up only when the account resolved and has CyuCount above
                // zero. The lookup is scoped to that account's ID.
                if (beDrKmk != null && beDrKmk.CyuCount > 0) {
                    beDrHojo = this.Controller.JournalMasters.GetHojo(itemArray[idx], beDrKmk.Id);
                    if (beDrHojo != null) {
                        beCashFlowAdjustedSlipData.DrHojoId = beDrHojo.Id;
                    }
                }
                idx += 2;

                // 借方内訳
                BEHojo beDrSho = null;
                // A breakdown is looked up only when the sub-account resolved and has ShoCount
                // above zero. The lookup is scoped to that sub-account's ID.
                if (beDrHojo != null && beDrHojo.ShoCount > 0) {
                    beDrSho = this.Controller.JournalMasters.GetSho(itemArray[idx], beDrHojo.Id);
                    if (beDrSho != null) {
                        beCashFlowAdjustedSlipData.DrShoId = beDrSho.Id;
                    }
                }
                idx += 2;

                // 借方部門
                BEBu beDrBu = null;
                // The department is resolved only when GetBuEnabled allows it for this account and
                // company. Manager ID 0 is used when Mgr is null.
                if (JournalCommonTools.GetBuEnabled(beDrKmk, this.Controller.XComp.Comp)) {
                    beDrBu = this.Controller.JournalMasters.GetBu(itemArray[idx], true, this.Controller.Mgr == null ? 0 : this.Controller.Mgr.Id);
                    if (beDrBu != null) {
                        beCashFlowAdjustedSlipData.DrBuId = beDrBu.Id;
                    }
                }
                idx += 2;

                // The credit amount is at offset 9, and the credit side mirrors the debit steps
                // above.
                if (decimal.TryParse(itemArray[idx], out decTemp)) {
                    if (BECashFlowAdjustedSlipData.ValidateCrMoney(decTemp, false, decTemp)) {
                        beCashFlowAdjustedSlipData.CrMoney = decTemp;
                    }
                }
                ++idx;

                // 貸方科目
                BEKmk beCrKmk = null;
                beCrKmk = this.Controller.JournalMasters.GetKmk(itemArray[idx], true);
                if (beCrKmk != null) {
                    beCashFlowAdjustedSlipData.CrKmkId = beCrKmk.Id;
                }
                idx += 2;

                // 貸方補助
                BEHojo beCrHojo = null;
                if (beCrKmk != null && beCrKmk.CyuCount > 0) {
                    beCrHojo = this.Controller.JournalMasters.GetHojo(itemArray[idx], beCrKmk.Id);
                    if (beCrHojo != null) {
                        beCashFlowAdjustedSlipData.CrHojoId = beCrHojo.Id;
                    }
                }
                idx += 2;

                // 貸方内訳
                BEHojo beCrSho = null;
                if (beCrHojo != null && beCrHojo.ShoCount > 0) {
                    beCrSho = this.Controller.JournalMasters.GetSho(itemArray[idx], beCrHojo.Id);
                    if (beCrSho != null) {
                        beCashFlowAdjustedSlipData.CrShoId = beCrSho.Id;
                    }
                }
                idx += 2;

                // 貸方部門
                BEBu beCrBu = null;
                if (JournalCommonTools.GetBuEnabled(beCrKmk, this.Controller.XComp.Comp)) {
                    beCrBu = this.Controller.JournalMasters.GetBu(itemArray[idx], true, this.Controller.Mgr == null ? 0 : this.Controller.Mgr.Id);
                    if (beCrBu != null) {
                        beCashFlowAdjustedSlipData.CrBuId = beCrBu.Id;
                    }
                }
                idx += 2;

                // 摘要
                if (BECashFlowAdjustedSlipData.ValidateSummary(itemArray[idx], false, itemArray[idx])) {
                    // The summary at offset 18 is kept only if ValidateSummary accepts it.
                    // Otherwise it stays at its default.
                    beCashFlowAdjustedSlipData.Summary = itemArray[idx];
                }
                ++idx;

                // 数字１
                if (BECashFlowAdjustedSlipData.ValidateNumber1(itemArray[idx], false, itemArray[idx])) {
                    // Number 1 (offset 19) and number 2 (offset 20) are each kept only when their
                    // validation passes.
                    beCashFlowAdjustedSlipData.Number1 = itemArray[idx];
                }
                ++idx;

                // 数字２
                if (BECashFlowAdjustedSlipData.ValidateNumber2(itemArray[idx], false, itemArray[idx])) {
                    beCashFlowAdjustedSlipData.Number2 = itemArray[idx];
                }
                ++idx;

                // ラベル
                if (int.TryParse(itemArray[idx], out intTemp) && this.Controller.LabelList.Exists(label => label.Id == intTemp)) {
                    // The label text at offset 22 is read only when the ID at offset 21 parses and
                    // exists in LabelList. Both branches leave idx at 22 before the final
                    // increment, so the offsets stay aligned.
                    beCashFlowAdjustedSlipData.LabelId = intTemp;
                    ++idx;

                    if (BECashFlowAdjustedSlipData.ValidateLabelString(itemArray[idx], false, itemArray[idx])) {
                        beCashFlowAdjustedSlipData.LabelString = itemArray[idx];
                    }
                } else {
                    ++idx;
                }
                ++idx;

                // Every line that passed the field-count check is added, even when none of its
                // codes resolved.
                result.Add(beCashFlowAdjustedSlipData);
            }

            return result;
        }
        #endregion

        #endregion

        #region 保存イベント

        /// <summary>
        /// The parameterless overload shows messages and passes tryAsyncResult as true.
        /// </summary>
        private bool OnSave() {
            return OnSave(true, true);
        }

        /// <summary>
        /// 保存ボタントリガー
        /// </summary>
        private bool OnSave(bool isShowMessage, bool tryAsyncResult) {

            // A journal number of 0 means none has been assigned yet, so the next one is fetched.
            // A value of -1 from numbering resets the number to 0 and aborts the save with false.
            // A fetched 0 becomes 1, and the final number is shown in the slip-number box.
            if (Controller.JournalNumber == 0) {
                Controller.JournalNumber = Controller.NextJournalNumber;
                if (Controller.JournalNumber == -1) {
                    // 予期せぬエラーにより自動付番に失敗した場合(管理に問い合わせてください。)
                    Controller.JournalNumber = 0;
                    return false;
                }
                if (Controller.JournalNumber == 0) {
                    Controller.JournalNumber = 1;
                }
                this.LabeledTextBoxDenpNum.Text = this.Controller.JournalNumber.ToString();
            }

            // 保存時に入力されたデータをセットする
            int row = 0;
            // Before saving, each row's entered values are pushed into its data object. The
            // captured row counter keeps the index in step with the list position.
            m_BECashFlowAdjustedSlip.DataList.ForEach(beCashFlowAdjustedSlipData => {
                this.SetBankruptcyDollarAdjustmentSlipData(row, beCashFlowAdjustedSlipData);
                ++row;
            });

            // With a null Controller, the method returns true without saving.
            if (this.Controller != null) {
                bool result = false;
                // The wait cursor is shown for the duration of Controller.Save.
                this.WaitCursorScope(() => result = Controller.Save(isShowMessage, tryAsyncResult));
                if (result) {
                    if (Controller.State == JournalClientState.New) {
                        // After a successful save in New state, focus moves to the first field
                        // while IsInitializing is set, and the flag is cleared right after.
                        Controller.IsInitializing = true;
                        this.FocusFirst();
                        Controller.IsInitializing = false;
                        // Scrolling back to the origin happens only when the table has both
                        // columns and data rows.
                        if (this.Table.BodyColumns.Count > 0 && this.Table.DataRowCount > 0) {
                            this.Table.EnsureColumnVisible(Point.Empty);
                        }
                    } else {
                        // After saving in the other states, focus leaves the input area with
                        // IsInitializing raised around the move.
                        Controller.IsInitializing = true;
                        this.FocusOut();
                        Controller.IsInitializing = false;
                    }
                }
                return result;
            }
            return true;
        }
        #endregion

        #region 新規ボタンイベント

        private void OnNew() {
            // When LeaveInput refuses, nothing changes. Otherwise any active search is ended
            // before the form switches to the new-entry state.
            if (!Controller.LeaveInput(true, LeaveInputCause.OtherNew)) {
                return;
            }
            if (Controller.IsSearchModeOn) {
                Controller.EndSearch();
            }
            ChangeNewState();
            FocusFirst();
        }
        #endregion

        #region 変更ボタンイベント

        private void OnModify() {
            // Modify does nothing for an entity that cannot be modified, and focus moves only when
            // EnterInput succeeds.
            if (!Controller.ModifiableEntity) {
                return;
            }
            if (Controller.EnterInput()) {
                FocusFirst();
            }
        }
        #endregion

        #region 取消ボタンイベント

        private void OnUndo() {
            // Focus returns to the first field only when Undo(true) reports success.
            if ((this.Controller != null) && this.Controller.Undo(true)) {
                FocusFirst();
            }
        }
        #endregion

        #region 終了ボタンイベント

        private void OnClose() {
            Close();
        }
        #endregion

        #region 最新に更新ボタンイベント

        private void OnReload() {
            if (this.Controller == null) {
                return;
            }
            // Focus is saved only in the two input states and restored below if the state after
            // reload is one of them.
            if (this.Controller.State == JournalClientState.New || this.Controller.State == JournalClientState.ModifyEntry) {
                BackupLastFocus();
            }
            this.WaitCursorScope(() => {
                // Master data is synced and then reloaded. If either step reports an error, an
                // error box is shown and the form closes, which skips the dialog rebuild and
                // Refresh.
                this.Controller.SyncCacheMaster(false);
                if (this.Controller.SyncMasterResult != null && this.Controller.SyncMasterResult.Status == BusinessStatus.Error) {
                    TormetoBusinessErrorBox.Show(this, this.Controller.SyncMasterResult, ProgramName);
                    Close();
                    return;
                }
                this.Controller.LoadMaster(false);
                if (this.Controller.LoadMasterResult != null && this.Controller.LoadMasterResult.Status == BusinessStatus.Error) {
                    TormetoBusinessErrorBox.Show(this, this.Controller.LoadMasterResult, ProgramName);
                    Close();
                    return;
                }
                // The reference dialogs are refilled from the reloaded masters before the
                // controller refreshes the display.
                this.InitRefDialogItem();
                Controller.Refresh();
            });
            if (this.Controller.State == JournalClientState.New || this.Controller.State == JournalClientState.ModifyEntry) {
                RestoreLastFocus();
            }
        }
        #endregion

        #region 検索ボタンイベント

        private void OnSearch() {
            // Search conditions are reset on every call. The command then toggles: it starts a
            // search when search mode is off and ends it when search mode is on.
            this.Controller.InitSearchCondition();
            if (!Controller.IsSearchModeOn) {
                if (this.Controller.State == JournalClientState.New || this.Controller.State == JournalClientState.ModifyEntry) {
                    BackupLastFocus();
                }

                bool result = false;
                if (this.Controller.State == JournalClientState.New || this.Controller.State == JournalClientState.ModifyEntry) {
                    // Leaving input can be refused. In that case the method returns before any
                    // search runs, with focus already saved.
                    if (!Controller.LeaveInput(false, LeaveInputCause.ResearchLast)) {
                        return;
                    }
                }
                this.WaitCursorScope(() => result = this.Controller.Search(false));
                // Focus is restored only when the search fails. A successful search leaves focus
                // where the search put it.
                if (!result) {
                    if (this.Controller.State == JournalClientState.New || this.Controller.State == JournalClientState.ModifyEntry) {
                        RestoreLastFocus();
                    }
                }
            } else {
                // In an input state, leaving input must succeed before search mode ends.
                if (this.Controller.State == JournalClientState.New || this.Controller.State == JournalClientState.ModifyEntry) {
                    if (!Controller.LeaveInput(false, LeaveInputCause.SearchEnd)) {
                        return;
                    }
                }
                Controller.EndSearch();
            }
        }
        #endregion

        #endregion
    }
}
