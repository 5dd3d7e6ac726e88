/*
 * Converts tab-separated text on the system clipboard into journal entries, and also manages the
 * row check boxes, the detail dialog and command dispatch for the main form. ConvertEntryList
 * splits the clipboard text into rows and cells. It skips a header row that matches the names from
 * GetClipboardHeaderItemNameList, and any row whose cell count differs from that list. It resolves
 * each code cell through Controller.JournalMasters, then clears or recalculates tax amounts before
 * yielding each entry. CheckBoxChange and CheckBoxValueChange keep the list cell, the ViewDocument
 * checked flag and the m_CheckCount counter in step. CommandManager_Command routes each command
 * item to one handler and falls back to base.OnCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.Acc.Client.Journal.AI40.Properties;
using TORMETO.Controls;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClCommon;
using TORMETO.UITools;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.BusinessEntity;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// PH2340_メインフォームクラスです。
    /// </summary>
    public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
    {
        /// <summary>
        /// クリップボードから出力する文字を取得する
        /// </summary>
        /// <param name="data">コピーデータ</param>
        /// <returns>入力データ</returns>
        private IEnumerable<BEDealReceivedJournal> ConvertEntryList(IDataObject data)
        {
            // セル内改行は無視して、改行区切りでクリップボードから文字列を取得する
            var itemNameLine = new StringBuilder();
            // The header names are joined into one tab-separated line, so the first clipboard row
            // can be compared to it as a whole string. For example, names ["A","B","C"] become
            // "A\tB\tC": every name except the last gets a trailing tab.
            var itemNameList = this.GetClipboardHeaderItemNameList();
            itemNameList.ForEach(item =>
            {
                if (itemNameList.IndexOf(item) < itemNameList.Count - 1)
                    itemNameLine.Append(item + "\t");
                else
                    itemNameLine.Append(item);
            });

            // Reads the Unicode text currently on the system clipboard. If the clipboard holds no
            // text, GetData returns null and the Split below throws.
            var text = (string)Clipboard.GetDataObject().GetData(DataFormats.UnicodeText);
            var sepLastRow = new[] { Environment.NewLine };
            var sepTab = new string[] { "\t" };
            // The text is split only on Environment.NewLine, which is "\r\n" on Windows. A bare
            // "\n" inside a cell therefore stays within its row instead of starting a new one.
            var lineArr = text.Split(sepLastRow, StringSplitOptions.None);
            // The collation is read once and passed to every account and tax class combination
            // check for both sides of each row.
            DatabaseCollationType collationType = Controller.ClientInfo.Collation;
            // Every split element is read. The empty piece after a trailing newline fails the
            // column count check below and is skipped. Each
            // row is yielded lazily, so master lookups run as the caller enumerates.
            for (int row = 0; row < lineArr.Length; row++)
            {
                // 見出し項目によるチェック
                if (row == 0 && lineArr[row] == itemNameLine.ToString())
                    continue;

                // StringSplitOptions.None keeps empty cells, so each field stays at a fixed
                // position. For example, "100\t\t" yields three elements, not one.
                var arr = lineArr[row].Split(sepTab, StringSplitOptions.None);
                // 列数のチェック
                if (arr.Length != itemNameList.Count)
                    continue;

                // itemIndex walks across the cells from left to right. Code fields take two cells:
                // the code is read and the following cell is skipped with += 2. This is the same
                // code, name pair that AppendCodeAndName writes. The other fields take a single
                // cell.
                int itemIndex = 0;
                var entry = new BEDealReceivedJournal();

                // 借方発生金額
                decimal decTemp;
                // The post-increment moves past the amount cell whether or not parsing succeeds.
                // The amount is stored only when it both parses and passes ValidateDrMoney.
                if (decimal.TryParse(arr[itemIndex++], out decTemp)
                    && BEDealReceivedJournal.ValidateDrMoney(decTemp, false, decTemp))
                {
                    entry.MainElements.Money = decTemp;
                }
                // The tax amount and taxable base cells are read only when the debit amount is
                // non-zero. For example, "0\t50\t500" leaves both unset and skips their two cells
                // in the else branch.
                if (entry.MainElements.Money != 0)
                {
                    // 借方発生金額内訳金額
                    if (decimal.TryParse(arr[itemIndex++], out decTemp)
                        && BEDealReceivedJournal.ValidateDrTaxMoney(decTemp, false, decTemp))
                    {
                        entry.MainElements.TaxMoney = decTemp;
                    }
                    // 税対象額
                    if (decimal.TryParse(arr[itemIndex++], out decTemp)
                        && BEDealReceivedJournal.ValidateTaxMoney(decTemp, false, string.Empty, decTemp))
                    {
                        entry.MainElements.TaxOrgMoney = decTemp;
                    }
                }
                else
                {
                    itemIndex += 2;
                }

                // 借方発生科目
                BEKmk kmk = null;
                // The account code cell is resolved to a master record. When no match is found,
                // KmkId stays unset and the dependent lookups below are skipped, although their
                // cells are still stepped over.
                kmk = Controller.JournalMasters.GetKmk(arr[itemIndex], true);
                if (kmk != null)
                {
                    entry.MainElements.KmkId = kmk.Id;
                }
                itemIndex += 2;

                // 借方発生補助科目
                BEHojoSimple hojo = null;
                if (kmk != null)
                {
                    // A sub-account is looked up only when the account has HojoCount or CyuCount
                    // above zero. Otherwise the pasted sub-account code is ignored.
                    if (kmk.HojoCount > 0 || kmk.CyuCount > 0)
                    {
                        hojo = Controller.JournalMasters.GetHojoSimple(arr[itemIndex], kmk.Id);
                        if (hojo != null)
                        {
                            entry.MainElements.HojoId = hojo.Id;
                        }
                    }
                }
                itemIndex += 2;

                // 借方発生枝番科目
                BEHojoSimple sho = null;
                if (kmk != null)
                {
                    // A branch sub-account needs both a ShoCount above zero and a resolved
                    // sub-account, because it is looked up under hojo.Id.
                    if (kmk.ShoCount > 0 && hojo != null)
                    {
                        sho = Controller.JournalMasters.GetHojoSimpleSho(arr[itemIndex], hojo.Id);
                        if (sho != null)
                        {
                            entry.MainElements.ShoId = sho.Id;
                        }
                    }
                }
                itemIndex += 2;

                // 借方発生税区分
                BETaxClass taxClass = null;
                if (kmk != null)
                {
                    taxClass = Controller.JournalMasters.GetTaxClass(arr[itemIndex]);
                    if (taxClass != null)
                    {
                        // A tax class that resolves but fails the combination check with the
                        // account is dropped. TaxClassId then stays unset, which triggers the
                        // reset further below.
                        if (JournalCommonTools.ValidateKmkTaxClassCombination(kmk, taxClass, collationType))
                        {
                            entry.MainElements.TaxClassId = taxClass.Id;
                        }
                    }
                }
                itemIndex += 2;

                // 借方発生部門
                BEBu bu = null;
                if (GetBuEnabled(kmk))
                {
                    // The department lookup is scoped to the data source's MgrId and is attempted
                    // only when GetBuEnabled allows it for this account.
                    bu = Controller.JournalMasters.GetBu(arr[itemIndex], true, Controller.DataSource.MgrId);
                    if (bu != null)
                    {
                        entry.MainElements.BuId = bu.Id;
                    }
                }
                itemIndex += 2;

                // 借方発生税計算
                int intTemp;
                // The cell is parsed as an integer and cast to TaxCalcMode. It is kept only if the
                // validator accepts that mode.
                if (int.TryParse(arr[itemIndex], out intTemp)
                    && BEInputSlipData.ValidateDrTaxCalcMode(
                    (TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                {
                    entry.MainElements.TaxCalcMode = (TaxCalcMode)intTemp;
                }
                // The tax calculation mode occupies a single cell, so the index advances by one
                // and not by two.
                itemIndex++;

                // 貸方発生金額
                if (decimal.TryParse(arr[itemIndex++], out decTemp)
                    && BEDealReceivedJournal.ValidateCrMoney(decTemp, false, decTemp))
                {
                    // The credit side repeats the debit layout and rules, writing to
                    // MatchElements: amount, tax amount, taxable base, then the code pairs and the
                    // tax calculation mode.
                    entry.MatchElements.Money = decTemp;
                }
                if (entry.MatchElements.Money != 0)
                {
                    // 貸方発生金額内訳金額
                    if (decimal.TryParse(arr[itemIndex++], out decTemp)
                        && BEDealReceivedJournal.ValidateCrTaxMoney(decTemp, false, decTemp))
                    {
                        entry.MatchElements.TaxMoney = decTemp;
                    }
                    // 税対象額
                    if (decimal.TryParse(arr[itemIndex++], out decTemp)
                        && BEDealReceivedJournal.ValidateTaxMoney(decTemp, false, string.Empty, decTemp))
                    {
                        entry.MatchElements.TaxOrgMoney = decTemp;
                    }
                }
                else
                {
                    itemIndex += 2;
                }

                // 貸方発生科目
                kmk = null;
                // kmk is reassigned here, so the credit lookups never see the debit account.
                kmk = Controller.JournalMasters.GetKmk(arr[itemIndex], true);
                if (kmk != null)
                {
                    entry.MatchElements.KmkId = kmk.Id;
                }
                itemIndex += 2;

                // 貸方発生補助科目
                hojo = null;
                if (kmk != null)
                {
                    if (kmk.HojoCount > 0 || kmk.CyuCount > 0)
                    {
                        hojo = Controller.JournalMasters.GetHojoSimple(arr[itemIndex], kmk.Id);
                        if (hojo != null)
                        {
                            entry.MatchElements.HojoId = hojo.Id;
                        }
                    }
                }
                itemIndex += 2;

                // 貸方発生枝番科目
                sho = null;
                if (kmk != null)
                {
                    if (kmk.ShoCount > 0 && hojo != null)
                    {
                        sho = Controller.JournalMasters.GetHojoSimpleSho(arr[itemIndex], hojo.Id);
                        if (sho != null)
                        {
                            entry.MatchElements.ShoId = sho.Id;
                        }
                    }
                }
                itemIndex += 2;

                // 貸方発生税区分
                taxClass = null;
                if (kmk != null)
                {
                    taxClass = Controller.JournalMasters.GetTaxClass(arr[itemIndex]);
                    if (taxClass != null)
                    {
                        if (JournalCommonTools.ValidateKmkTaxClassCombination(kmk, taxClass, collationType))
                        {
                            entry.MatchElements.TaxClassId = taxClass.Id;
                        }
                    }
                }
                itemIndex += 2;

                // 貸方発生部門
                bu = null;
                // A null kmk is passed through to GetBuEnabled, as on the debit side.
                if (GetBuEnabled(kmk))
                {
                    bu = Controller.JournalMasters.GetBu(arr[itemIndex], true, Controller.DataSource.MgrId);
                    if (bu != null)
                    {
                        entry.MatchElements.BuId = bu.Id;
                    }
                }
                itemIndex += 2;

                // 貸方発生税計算
                if (int.TryParse(arr[itemIndex], out intTemp)
                    && BEDealReceivedJournal.ValidateCrTaxCalcMode(
                        (TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                {
                    // Stored only when the parsed integer passes ValidateCrTaxCalcMode.
                    entry.MatchElements.TaxCalcMode = (TaxCalcMode)intTemp;
                }
                itemIndex++;

                // 摘要
                if (BEDealReceivedJournal.ValidateSummary(arr[itemIndex], false, arr[itemIndex]))
                {
                    // The summary text is stored as pasted when ValidateSummary accepts it.
                    // Otherwise it is left unset.
                    entry.JournalSummary.SummaryText = arr[itemIndex];
                }
                itemIndex++;

                // 摘要1
                if (BEDealReceivedJournal.ValidateNumber1(arr[itemIndex], false, arr[itemIndex]))
                {
                    entry.JournalSummary.Number1 = arr[itemIndex];
                }
                itemIndex++;

                // 摘要2
                if (BEDealReceivedJournal.ValidateNumber2(arr[itemIndex], false, arr[itemIndex]))
                {
                    entry.JournalSummary.Number2 = arr[itemIndex];
                }
                itemIndex++;

                // ラベル
                if (int.TryParse(arr[itemIndex], out intTemp)
                    && Controller.ConditionData.LabelList.Exists(label => { return label.Id == intTemp; }))
                {
                    // A label id is accepted only if a label with that Id exists in
                    // Controller.ConditionData.LabelList.
                    entry.LabelId = intTemp;
                }
                itemIndex++;

                // ラベル文字列
                if (BEInputSlipData.ValidateLabelString(arr[itemIndex], false, arr[itemIndex]))
                {
                    entry.LabelString = arr[itemIndex];
                }
                itemIndex++;

                // 概算区分
                if (int.TryParse(arr[itemIndex], out intTemp)
                    && Controller.ConditionData.InTranNameList.Exists(intran => { return intran.Id == intTemp; }))
                {
                    // The in-tran type must match an entry in InTranNameList. This is the last
                    // field read, at position 33, so no further index step follows.
                    entry.InTranType = (InTranType)intTemp;
                }

                // 固定情報とチェック
                entry.MgrId = Controller.DataSource.MgrId;
                // TaxClassId is 0 when the account, the tax class or their combination failed to
                // resolve. In that case the whole debit side's codes and tax amounts are reset.
                // The amount and the tax calculation mode are kept.
                if (entry.MainElements.TaxClassId == 0)
                {
                    entry.MainElements.KmkId = 0;
                    entry.MainElements.HojoId = 0;
                    entry.MainElements.ShoId = 0;
                    entry.MainElements.BuId = 0;
                    entry.MainElements.TaxMoney = 0;
                    entry.MainElements.TaxOrgMoney = 0;
                }
                // Same reset for the credit side, applied independently of the debit result.
                if (entry.MatchElements.TaxClassId == 0)
                {
                    entry.MatchElements.KmkId = 0;
                    entry.MatchElements.HojoId = 0;
                    entry.MatchElements.ShoId = 0;
                    entry.MatchElements.BuId = 0;
                    entry.MatchElements.TaxMoney = 0;
                    entry.MatchElements.TaxOrgMoney = 0;
                }
                // A zero-percent tax class or 税計算しない (NotTaxable) carries no tax breakdown,
                // so any pasted tax amount or taxable base on the debit side is cleared through
                // ClearMainMoney. This runs only when one of them is non-zero.
                if (JournalCommonTools.IsZeroPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.MainElements.TaxClassId)) ||
                    entry.MainElements.TaxCalcMode == TaxCalcMode.NotTaxable)
                {
                    if (entry.MainElements.TaxMoney != 0 || entry.MainElements.TaxOrgMoney != 0)
                    {
                        // Each call here and below builds its own master container through
                        // CreateMasterContainer.
                        entry.ClearMainMoney(Controller.DataSource.CreateMasterContainer());
                    }
                }
                // Credit-side counterpart of the zero-percent / 税計算しない clearing above.
                if (JournalCommonTools.IsZeroPercentTaxClass(Controller.JournalMasters.GetTaxClass(entry.MatchElements.TaxClassId)) ||
                    entry.MatchElements.TaxCalcMode == TaxCalcMode.NotTaxable)
                {
                    if (entry.MatchElements.TaxMoney != 0 || entry.MatchElements.TaxOrgMoney != 0)
                    {
                        entry.ClearMatchMoney(Controller.DataSource.CreateMasterContainer());
                    }
                }
                // A debit account in TaxPaid or TaxReceived special mode has its tax amounts
                // recalculated rather than kept as pasted.
                BEKmk mainKmk = Controller.JournalMasters.GetKmk(entry.MainElements.KmkId);
                if (mainKmk != null)
                {
                    if (mainKmk.SpecialMode == KmkSpecialMode.TaxPaid || mainKmk.SpecialMode == KmkSpecialMode.TaxReceived)
                    {
                        entry.RecalcMainTaxMoney(Controller.DataSource.CreateMasterContainer());
                    }
                }
                // The credit account is looked up again by id after the resets, so a zeroed KmkId
                // yields no recalculation.
                BEKmk matchKmk = Controller.JournalMasters.GetKmk(entry.MatchElements.KmkId, false);
                if (matchKmk != null)
                {
                    if (matchKmk.SpecialMode == KmkSpecialMode.TaxPaid || matchKmk.SpecialMode == KmkSpecialMode.TaxReceived)
                    {
                        entry.RecalcMatchTaxMoney(Controller.DataSource.CreateMasterContainer());
                    }
                }
                // When the pasted taxable base fails validation against the masters, the debit tax
                // amounts are recalculated to replace it.
                if (!entry.ValidateDrTaxOrgMoney(Controller.DataSource.CreateMasterContainer()))
                {
                    entry.RecalcMainTaxMoney(Controller.DataSource.CreateMasterContainer());
                }
                // Credit-side counterpart: an invalid taxable base triggers a credit-side
                // recalculation.
                if (!entry.ValidateCrTaxOrgMoney(Controller.DataSource.CreateMasterContainer()))
                {
                    entry.RecalcMatchTaxMoney(Controller.DataSource.CreateMasterContainer());
                }

                // 入力データを追加
                yield return entry;
            }
        }

        /// <summary>
        /// コード、名称、セパレータを入力した仕訳情報を表示クリップボードに転送する
        /// </summary>
        /// <param name="clipboardText">転送先文字</param>
        /// <param name="master">コード,名称を持ったエンティティ</param>
        /// <param name="separator">セパレータ</param>
        private void AppendCodeAndName(StringBuilder clipboardText, IMasterCodeAndName master, string separator)
        {
            // A null master still appends both separators, with empty code and name, so the column
            // count stays the same. For example, code "100", name "Cash" and separator "\t"
            // produce "100\tCash\t".
            clipboardText.Append((master?.Code ?? string.Empty) + separator);
            clipboardText.Append((master?.Name ?? string.Empty) + separator);
        }

        /// <summary>
        /// チェックボックス変更時の状態表示を操作者に表示する
        /// </summary>
        /// <param name="index">操作行位置</param>
        /// <param name="transferState">画面側の転送状態</param>
        private void CheckBoxChange(int index, TransferState transferState)
        {
            // Any state other than Transmit clears the check box and locks it. Transmit checks it
            // and unlocks it.
            if (transferState != TransferState.Transmit)
            {
                //「転送する」以外の場合はチェックを解除
                if ((bool)ViewList.GetCellValue(index, "CellCheckBox"))
                {
                    // CheckBoxValueChange is called only when the value actually changes. This
                    // keeps m_CheckCount from being counted twice.
                    CheckBoxValueChange(index, false);
                }

                // The check box cell is addressed by position, as the first cell of the first
                // column, rather than by the "CellCheckBox" name used for its value.
                ViewList.Rows[index].Columns[0].Cells[0].ReadOnly = true;
                ViewList.Rows[index].Columns[0].Cells[0].Enabled = false;
            }
            else
            {
                if (!(bool)ViewList.GetCellValue(index, "CellCheckBox"))
                {
                    CheckBoxValueChange(index, true);
                }

                ViewList.Rows[index].Columns[0].Cells[0].ReadOnly = false;
                ViewList.Rows[index].Columns[0].Cells[0].Enabled = true;
            }
        }
        /// <summary>
        /// システムチェックボックスの値変更処理
        /// </summary>
        /// <param name="index">行</param>
        /// <param name="flag">状態</param>
        private void CheckBoxValueChange(int index, bool flag)
        {
            // 一覧の値変更
            ViewList.SetCellValue(index, "CellCheckBox", flag);

            // ヘッダ情報を更新
            this.ViewDocument.SetChecked(index, flag);

            // ステータス表示
            if (!flag)
            {
                // m_CheckCount stays correct only if flag is the opposite of the cell's previous
                // value, which CheckBoxChange ensures before calling.
                m_CheckCount--;
            }
            else
            {
                m_CheckCount++;
            }
            // The status shows the checked count against the total number of data rows.
            SetStatusMessage(m_CheckCount.ToString(), this.ViewList.DataRowCount.ToString());
        }

        /// <summary>
        /// 入力内容情報を表示する
        /// </summary>
        private void OnDetail()
        {
            // 一覧データがない場合は何もしない
            if (this.ViewList.DataRowCount <= 0)
            {
                // An empty list leaves nothing to show.
                return;
            }

            // 複数行が選択されている場合は何もしない
            if (this.ViewList.SelectedArea.Height != 1)
            {
                // Height differs from 1 when zero or several rows are selected, and the dialog
                // needs exactly one row.
                return;
            }

            // 表示データが存在しない場合は何もしない
            if (IsDisplayData == false)
            {
                // The flag set next tells the controller the dialog was opened from the list; it
                // is not reset here.
                return;
            }

            // 一覧から呼び出したことを示すフラグを立てる
            Controller.IsKickFromViewList = true;

            // 入力内容情報を表示する
            using (var dialog = new DetailConfirmDialog(this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y], this.Controller.XComp))
            {
                // The dialog receives the header at the selected row's Y position in
                // CurrentHeaderList. It takes the form's font and is disposed by the using block
                // after it closes.
                dialog.Font = this.Font;
                // The dialog is shown modally with the form as owner, so this call blocks until
                // the user closes it.
                dialog.ShowDialog(this);
            }
        }

        #region CommandManager
        /// <summary>
        /// コマンドを実行する
        /// </summary>
        /// <param name="sender">呼び出し側</param>
        /// <param name="e">イベントパラメータ</param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Each branch returns after its handler, so exactly one action runs per command. Any
            // item matched by no branch reaches base.OnCommand at the end.
            if (e.CommandItem == this.CommandExecute)
            {
                this.OnTransfer();
                return;
            }
            if (e.CommandItem == this.CommandCondition)
            {
                // The data list radio button is selected before the condition is edited.
                this.RadioDataList.Checked = true;
                this.OnEditCondition();
                return;
            }
            if (e.CommandItem == this.CommandTotal)
            {
                this.OnReload();
                return;
            }
            if (e.CommandItem == this.CommandPreviousDealData)
            {
                this.OnPreviousDealData();
                return;
            }
            if (e.CommandItem == this.CommandNextDealData)
            {
                this.OnNextDealData();
                return;
            }
            if (e.CommandItem == this.CommandRowInsert)
            {
                this.OnRowInsert();
                return;
            }
            if (e.CommandItem == this.CommandRowDelete)
            {
                this.OnRowDelete();
                return;
            }
            if (e.CommandItem == this.CommandRowCopy)
            {
                this.OnRowCopy();
                return;
            }
            if (e.CommandItem == this.CommandRowPaste)
            {
                this.OnRowPaste();
                return;
            }
            if (e.CommandItem == this.CommandTaxDrNo)
            {
                // The six tax commands map debit or credit onto NotTaxable, TaxIncluded or TaxOut
                // through one shared handler.
                this.OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.NotTaxable);
                return;
            }
            if (e.CommandItem == this.CommandTaxDrIn)
            {
                this.OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.TaxIncluded);
                return;
            }
            if (e.CommandItem == this.CommandTaxDrOut)
            {
                this.OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.TaxOut);
                return;
            }
            if (e.CommandItem == this.CommandTaxCrNo)
            {
                this.OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.NotTaxable);
                return;
            }
            if (e.CommandItem == this.CommandTaxCrIn)
            {
                this.OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.TaxIncluded);
                return;
            }
            if (e.CommandItem == this.CommandTaxCrOut)
            {
                this.OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.TaxOut);
                return;
            }
            if (e.CommandItem == this.CommandTransmit)
            {
                this.OnRowStateEdit(TransferState.Transmit, Transfer.ModeName(TransferState.Transmit));
                // Transmit and DoNotTransmit clear the slip transfer info after changing the row
                // state, while Transmitted shows it instead.
                this.ClearTableDenpTransferInfo();
                return;
            }
            if (e.CommandItem == this.CommandDoNotTransmit)
            {
                this.OnRowStateEdit(TransferState.DoNotTransmit, Transfer.ModeName(TransferState.DoNotTransmit));
                this.ClearTableDenpTransferInfo();
                return;
            }
            if (e.CommandItem == this.CommandHaveTransmitted)
            {
                this.OnRowStateEdit(TransferState.Transmitted, Transfer.ModeName(TransferState.Transmitted));
                this.ShowTableDenpTransferInfo();
                return;
            }
            if (e.CommandItem == this.CommandSwitch)
            {
                this.SwitchActiveView();
                return;
            }
            if (e.CommandItem == this.CommandDetail)
            {
                this.OnDetail();
                return;
            }
            if (e.CommandItem == this.CommandItemRef)
            {
                this.OnRef();
                return;
            }
            if (e.CommandItem == this.CommandAuto)
            {
                this.OnRefAuto();
                return;
            }
            if (e.CommandItem == this.CommandLabel)
            {
                this.OnLabel();
                return;
            }
            if (e.CommandItem == this.CommandIntran)
            {
                this.OnIntranSetting();
                return;
            }
            if (e.CommandItem == this.CommandItemInitBuSetting)
            {
                // The initial department dialog is owned by the data source, which receives this
                // form and the controller.
                this.Controller.DataSource.ShowInitialBuDialog(this, Controller);
                return;
            }
            if (e.CommandItem == this.CommandItemBuGroupChange)
            {
                ChangeBuGroup(Controller.ClientInfo, Controller.DataSource);
                return;
            }
            if (e.CommandItem == this.CommandRowDeleteByConfirming)
            {
                // This command only toggles the flag for deleting lines after confirmation; no
                // other handler runs.
                this.Controller.IsLineDeleteByConfirming = !this.Controller.IsLineDeleteByConfirming;
                return;
            }
            // Commands not handled above are passed to the base form.
            base.OnCommand(e.CommandItem);
        }
        #endregion
    }
}
