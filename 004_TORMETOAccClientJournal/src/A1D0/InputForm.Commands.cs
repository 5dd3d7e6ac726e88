/*
 * Implements the row commands of a journal entry input grid: select all, insert, delete, copy and
 * paste of rows, bulk setting of the tax calculation mode, and the label and transfer-amount
 * dialogs. It also holds the handlers that enable or disable each command. The grid `Table` is
 * backed by `m_BEReserve.DataList`. Two per-row settings lists, `m_TaxCalcModeSettingInfoList` and
 * `m_InTranSettings`, are shifted or reset together with `DataList` so that one index refers to
 * the same row in all three. Paste turns tab-separated clipboard text into `BEReserveEntry`
 * objects, keeping only values that parse, pass validation and resolve against
 * `Controller.JournalMasters`. Edits usually finish by recalculating totals, refreshing the
 * tax-mode caption and calling `Controller.BeginChanged`.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.UITools;
#endregion

namespace TORMETO.Acc.Client.Journal.A1D0
{
    public partial class InputForm : EntityInputForm
    {
        #region プライベートメソッド
        /// <summary>
        /// クリップボードから貼り付け可能な摘要行を取得する。
        /// </summary>
        private List<BEReserveEntry> GetClipboardReserveList()
        {
            // The result is empty when the clipboard has no text or when no line has exactly as
            // many tab-separated columns as the header name list. Each accepted line adds one
            // entry, in clipboard order.
            List<BEReserveEntry> list = new List<BEReserveEntry>();

            // クリップボードビューアの取得
            ClipboardViewer viewer = CommandManager.ClipboardViewer;
            // An empty list is returned here, so callers can loop over the result without a null
            // check.
            if (!viewer.HasText) return list;		// 貼り付け可能な内容がなければ終了
            // A copied header line is recognised by rebuilding the header names joined with tabs
            // and comparing with the first line.
            string text = viewer.Text;

            // ヘッダ行のアイテム名の結合を行テキストに作る
            StringBuilder itemNameLine = new StringBuilder();
            // The header name list fixes how many columns a line must have to be read.
            List<string> itemNameList = this.GetClipboardHeaderItemNameList();
            // Tabs go between names only, never after the last. For example, names A, B and C
            // build "A\tB\tC", so the text matches the first line of a copy exactly.
            itemNameList.ForEach(delegate(string item)
            {
                if (itemNameList.IndexOf(item) < itemNameList.Count - 1)
                    itemNameLine.Append(item + "\t");
                else
                    itemNameLine.Append(item);
            });

            // クリップボードに格納されている行テキストに対する走査
            string[] lineSeparator = new string[] { Environment.NewLine };      // 行区切り文字列
            // The split uses StringSplitOptions.None, which keeps empty fields. Blank cells
            // therefore keep their place and the column offsets below stay correct.
            string[] itemSeparator = new string[] { "\t" };                     // 列（アイテム）区切り文字列
            // Text with no line break gives a single segment, and the loop below reads none of it.
            string[] lines = text.Split(lineSeparator, StringSplitOptions.None);// クリップボードの内容を 行 で分割
            int intTemp = 0;													// 一時的に使用する整数値
            // The last segment is skipped because text ending in a line break leaves an empty string
            // after the final separator. A last line with no trailing separator is dropped as
            // well.
            for (int i = 0; i < lines.Length - 1; i++)
            {
                // 各行の処理
                if (i == 0 && lines[i] == itemNameLine.ToString()) continue;

                // アイテムの走査
                string[] items = lines[i].Split(itemSeparator, StringSplitOptions.None);
                // Lines with any other column count are skipped without notice. The offsets read
                // below go up to index 33, so a matched line needs at least 34 columns.
                if (items.Length == itemNameList.Count)
                {
                    // 一時的に使用する変数の定義
                    int j = 0;											// アイテムの末尾判定
                    // A field that fails to parse, validate or resolve is left at its default on
                    // this entry instead of rejecting the whole line.
                    BEReserveEntry beReserve = new BEReserveEntry();	// 貼り付けをマスタチェックを通してから行う貸借アイテム群
                    // decTemp is passed to the validator as both value and comparison value. Only
                    // the parse result and validation decide whether DrMoney is set.
                    decimal decTemp = decimal.Zero;						// 金額チェック用一時格納変数
                    // intTemp is also captured by the label lookup delegate further down, so it
                    // must hold the parsed label id when that lookup runs.
                    intTemp = 0;										// 使用禁止区分チェック用一時格納変数
                    BEKmk kmk = null;									// 科目の検索状態格納一時変数
                    BEHojoSimple hojo = null;							// 補助の検索状態格納一時変数
                    BEHojoSimple cyu = null;							// 中の検索状態格納一時変数
                    BETaxClass taxclass = null;							// 消費税情報
                    BEBu bu = null;										// 部門情報

                    // アイテムの反映 --- 借方金額
                    if (decimal.TryParse(items[j], out decTemp) && BEReserveEntry.ValidateDrMoney(decTemp, false, decTemp))
                    {
                        // The debit amount comes from column 0.
                        beReserve.DrMoney = decTemp;
                    }
                    // The cursor moves to column 3, and columns 1 and 2 are not read. The debit
                    // side reads columns 0, 3, 5, 7, 9, 11 and 13.
                    j = j + 3;
                    // アイテムの反映 --- 借方科目コード
                    kmk = this.Controller.JournalMasters.GetKmk(items[j], true);
                    // kmk stays in use below because the sub-account, tax class and section
                    // lookups for this side all depend on it.
                    if (kmk != null)
                    {
                        // The debit account id is set only when the code in column 3 resolves to
                        // an account.
                        beReserve.DrKmkId = kmk.Id;
                    }
                    // 補助の取得件数があるものについては、アイテムにコード入力があるか判定
                    j = j + 2;
                    // hojo is reset for each side so that a result from the debit side cannot
                    // carry over into the credit side's lookups.
                    hojo = null;
                    if (kmk != null)
                    {
                        // The sub-account code is looked up only when the account reports a
                        // nonzero HojoCount or CyuCount. Otherwise column 5 is ignored.
                        if (kmk.HojoCount > 0 || kmk.CyuCount > 0)
                        {
                            // The lookup is scoped to kmk.Id, so the same code under another
                            // account does not match.
                            hojo = this.Controller.JournalMasters.GetHojoSimple(items[j], kmk.Id);
                            if (hojo != null)
                            {
                                // The debit sub-account id comes from column 5.
                                beReserve.DrHojoId = hojo.Id;
                            }
                        }
                    }
                    // 中の取得件数があるものについては、アイテムにコード入力があるか判定
                    j = j + 2;
                    // cyu is reset to null for each side.
                    cyu = null;
                    // Column 7 is read only when a sub-account was found and that sub-account has
                    // ShoCount greater than zero.
                    if (hojo != null && hojo.ShoCount > 0)
                    {
                        // The result is stored as the Sho id of the entry.
                        cyu = this.Controller.JournalMasters.GetHojoSimpleSho(items[j], hojo.Id);
                        if (cyu != null)
                        {
                            // The debit Sho id comes from column 7.
                            beReserve.DrShoId = cyu.Id;
                        }
                    }
                    // アイテムの反映 --- 借方消費税
                    j = j + 2;
                    // taxclass is reset to null for each side.
                    taxclass = null;
                    if (kmk != null)
                    {
                        // The tax class in column 9 is looked up only when the account resolved.
                        taxclass = this.Controller.JournalMasters.GetTaxClass(items[j]);
                        // A tax class that is not found leaves DrTaxClassId at zero, and the check
                        // after the column loop then clears the whole debit side.
                        if (taxclass != null)
                        {
                            // The tax class is kept only when it is a valid combination with the
                            // account under the client's collation setting.
                            if (JournalCommonTools.ValidateKmkTaxClassCombination(kmk, taxclass, this.Controller.ClientInfo.Collation))
                            {
                                // DrTaxClassId set here is the flag that the end-of-line check
                                // uses to decide whether the debit side is kept.
                                beReserve.DrTaxClassId = taxclass.Id;
                            }
                        }
                    }
                    // アイテムの反映 --- 借方部門
                    j = j + 2;
                    // bu is reset to null for each side.
                    bu = null;
                    // GetBuEnabled receives kmk even when it is null, so the section column may
                    // still be read without an account.
                    if (GetBuEnabled(kmk))
                    {
                        // The section code in column 11 is resolved using the current MgrId.
                        bu = this.Controller.JournalMasters.GetBu(items[j], true, this.Controller.MgrId);
                        if (bu != null)
                        {
                            // The debit section id comes from column 11.
                            beReserve.DrBuId = bu.Id;
                        }
                    }
                    // アイテムの反映 --- 借方消費税計算方法
                    j = j + 2;
                    // Column 13 holds the tax calculation mode as an integer. The value is cast to
                    // TaxCalcMode and kept only if the validator accepts it.
                    if (int.TryParse(items[j], out intTemp)
                        && BEInputSlipData.ValidateDrTaxCalcMode((TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                    {
                        // The debit tax calculation mode comes from column 13.
                        beReserve.DrTaxCalcMode = (TaxCalcMode)intTemp;
                    }

                    // アイテムの反映 --- 貸方金額
                    j = j + 1;
                    // The credit side starts at column 14 and repeats the debit layout: amount 14,
                    // account 17, sub-account 19, Sho 21, tax class 23, section 25 and tax mode
                    // 27.
                    if (decimal.TryParse(items[j], out decTemp) && BEReserveEntry.ValidateCrMoney(decTemp, false, decTemp))
                    {
                        // The credit amount comes from column 14.
                        beReserve.CrMoney = decTemp;
                    }
                    // The cursor moves to column 17, and columns 15 and 16 are not read.
                    j = j + 3;
                    // アイテムの反映 --- 貸方科目コード
                    kmk = this.Controller.JournalMasters.GetKmk(items[j], true);
                    // The credit lookups below depend on this kmk, not on the debit account.
                    if (kmk != null)
                    {
                        // The credit account id comes from column 17.
                        beReserve.CrKmkId = kmk.Id;
                    }
                    // 補助の取得件数があるものについては、アイテムにコード入力があるか判定
                    j = j + 2;
                    // hojo is cleared here so the debit side's sub-account cannot steer the credit
                    // Sho lookup.
                    hojo = null;
                    if (kmk != null)
                    {
                        // The credit sub-account is looked up only when the credit account reports
                        // a nonzero HojoCount or CyuCount.
                        if (kmk.HojoCount > 0 || kmk.CyuCount > 0)
                        {
                            // The lookup is scoped to the credit account's id.
                            hojo = this.Controller.JournalMasters.GetHojoSimple(items[j], kmk.Id);
                            // A code that does not resolve leaves CrHojoId at zero.
                            if (hojo != null)
                            {
                                // The credit sub-account id comes from column 19.
                                beReserve.CrHojoId = hojo.Id;
                            }
                        }
                    }
                    // 中の取得件数があるものについては、アイテムにコード入力があるか判定
                    j = j + 2;
                    // cyu is reset to null before the credit Sho lookup.
                    cyu = null;
                    // Column 21 is read only when the credit sub-account resolved and has ShoCount
                    // greater than zero.
                    if (hojo != null && hojo.ShoCount > 0)
                    {
                        // The result is stored as the credit Sho id.
                        cyu = this.Controller.JournalMasters.GetHojoSimpleSho(items[j], hojo.Id);
                        // A code that does not resolve leaves CrShoId at zero.
                        if (cyu != null)
                        {
                            // The credit Sho id comes from column 21.
                            beReserve.CrShoId = cyu.Id;
                        }
                    }
                    // アイテムの反映 --- 貸方消費税
                    j = j + 2;
                    // taxclass is reset to null before the credit tax class lookup.
                    taxclass = null;
                    // The credit tax class in column 23 is looked up only when the credit account
                    // resolved.
                    if (kmk != null)
                    {
                        // This lookup decides whether the credit side survives the check after the
                        // column loop.
                        taxclass = this.Controller.JournalMasters.GetTaxClass(items[j]);
                        // A tax class that is not found leaves CrTaxClassId at zero.
                        if (taxclass != null)
                        {
                            // The same account and tax class combination rule as the debit side is
                            // applied here.
                            if (JournalCommonTools.ValidateKmkTaxClassCombination(kmk, taxclass, this.Controller.ClientInfo.Collation))
                            {
                                // A nonzero CrTaxClassId keeps the credit side's other ids after
                                // the column loop.
                                beReserve.CrTaxClassId = taxclass.Id;
                            }
                        }
                    }
                    // アイテムの反映 --- 貸方部門
                    j = j + 2;
                    // bu is reset to null before the credit section lookup.
                    bu = null;
                    // The credit section in column 25 is read when GetBuEnabled allows it for the
                    // credit account.
                    if (GetBuEnabled(kmk))
                    {
                        // The credit section is resolved against the current MgrId.
                        bu = this.Controller.JournalMasters.GetBu(items[j], true, this.Controller.MgrId);
                        // An unknown section code leaves CrBuId at zero.
                        if (bu != null)
                        {
                            // The credit section id comes from column 25.
                            beReserve.CrBuId = bu.Id;
                        }
                    }
                    // アイテムの反映 --- 貸方消費税計算方法
                    j = j + 2;
                    // Column 27 is parsed, cast to TaxCalcMode and validated the same way as the
                    // debit mode.
                    if (int.TryParse(items[j], out intTemp)
                        && BEInputSlipData.ValidateCrTaxCalcMode((TaxCalcMode)intTemp, false, (TaxCalcMode)intTemp))
                    {
                        // The credit tax calculation mode comes from column 27.
                        beReserve.CrTaxCalcMode = (TaxCalcMode)intTemp;
                    }

                    // 末尾手前のアイテムの反映
                    j++;
                    // アイテムの反映 --- 摘要
                    if (BEReserveEntry.ValidateSummary(items[j], false, items[j])) { beReserve.Summary = items[j]; }
                    // アイテムの反映 --- 数値１
                    j++;
                    // Column 29 is kept as text and assigned only if ValidateNumber1 accepts it.
                    if (BEInputSlipData.ValidateNumber1(items[j], false, items[j])) { beReserve.Number1 = items[j]; }
                    // アイテムの反映 --- 数値２
                    j++;
                    // Column 30 is kept as text and assigned only if ValidateNumber2 accepts it.
                    if (BEInputSlipData.ValidateNumber2(items[j], false, items[j])) { beReserve.Number2 = items[j]; }
                    // アイテムの反映 --- ラベル
                    j++;
                    // The label id in column 31 is accepted only when it parses and matches an Id
                    // in Controller.LabelList.
                    if (int.TryParse(items[j], out intTemp)
                        && Controller.LabelList.Exists(delegate(BELabel label) { return label.Id == intTemp; }))
                    {
                        // The label id comes from column 31.
                        beReserve.LabelId = intTemp;
                        // The label text in column 32 is read only when the label id was accepted.
                        // Otherwise it is skipped.
                        j++;
                        // The label text is kept only if ValidateLabelString accepts it.
                        if (BEInputSlipData.ValidateLabelString(items[j], false, items[j])) { beReserve.LabelString = items[j]; }
                    }
                    else
                    {
                        // Both branches leave j at 32, so the transfer type below is always read
                        // from column 33.
                        j++;
                    }
                    // アイテムの反映 --- 中継金額区分
                    j = j + 1;
                    // Column 33 holds the transfer amount type as an integer. It is kept only if
                    // the validator accepts the value.
                    if (int.TryParse(items[j], out intTemp)
                        && BEInputSlipData.ValidateInTranType((InTranType)intTemp, false, (InTranType)intTemp))
                    {
                        // The transfer amount type comes from column 33.
                        beReserve.InTranType = (InTranType)intTemp;
                    }

                    // 借方消費税情報が空白の場合は付随情報を空白にする
                    if (beReserve.DrTaxClassId == 0)
                    {
                        // A debit side without an accepted tax class keeps none of its account,
                        // sub-account, Sho or section ids. Amount, tax calculation mode and the
                        // shared fields are kept.
                        beReserve.DrKmkId = 0;
                        beReserve.DrHojoId = 0;
                        beReserve.DrShoId = 0;
                        beReserve.DrBuId = 0;
                    }
                    // 貸方消費税情報が空白の場合は付随情報を空白にする
                    if (beReserve.CrTaxClassId == 0)
                    {
                        // The credit side follows the same rule as the debit side.
                        beReserve.CrKmkId = 0;
                        beReserve.CrHojoId = 0;
                        beReserve.CrShoId = 0;
                        beReserve.CrBuId = 0;
                    }
                    // Entries are added in clipboard order, and OnLinePaste writes them to
                    // consecutive rows starting at the selection.
                    list.Add(beReserve);
                }
            }
            // The list returned here can be empty.
            return list;
        }

        /// <summary>
        /// The result depends on how the form was launched: CodeSetMasterList when
        /// Controller.IsLaunchedByClient is true, otherwise LabeledTextBoxCode.
        /// </summary>
        private Control GetCodeEditControl()
        {
            if (Controller.IsLaunchedByClient)
                return CodeSetMasterList;
            return LabeledTextBoxCode;
        }
        #endregion

        #region コマンドイベント
        /// <summary>
        /// 全行選択コマンド処理
        /// </summary>
        private void OnSelectAll()
        {
            // The Rectangle is built as x 0, y 0, width HeadColumns.Count and height DataRowCount,
            // so the selection covers every data row.
            Table.SelectedArea = new Rectangle(0, 0, Table.HeadColumns.Count, Table.DataRowCount);
            if (Table.BodyColumns.Count > 0 && Table.DataRowCount > 0)
            {
                // Scrolling to the first cell is skipped when there are no body columns or no data
                // rows.
                Table.EnsureColumnVisible(new Point(0, 0));
            }
        }

        /// <summary>
        /// 行挿入コマンド処理
        /// </summary>
        private void OnLineInsert()
        {
            // 選択行数取得
            int top = Table.SelectedArea.Top;

            // Focus is saved here and restored after the table rebuild, so the caret returns to
            // the cell the user was in.
            BackupLastFocus();
            // 行追加機能の呼出し
            Table.BeginInsertRow(top);
            // 表の指定行に「データリスト」の末尾行の内容を挿入
            m_BEReserve.DataList.RemoveAt(998);
            // One entry is removed at a fixed index before a blank is inserted at the selected
            // row, so DataList keeps the same length. SetEntryLineNumber then renumbers every
            // entry from its new position.
            m_BEReserve.DataList.Insert(top, new BEReserveEntry());
            m_BEReserve.SetEntryLineNumber();
            // Both per-row settings lists get a slot at the same index as DataList. Without this,
            // their settings would stay attached to the old row numbers.
            m_TaxCalcModeSettingInfoList.InsertItem(Table.SelectedArea.Top);
            m_InTranSettings.Insert(Table.SelectedArea.Top);
            // The table insert is committed before the row at index 999 is removed, which keeps
            // the table's row count matched with DataList.
            Table.CommitInsertRow();
            // 行削除機能の呼出し
            Table.RemoveRow(999);
            // Focus is restored before RefreshCalcInfo runs, so the caption reflects the restored
            // selection.
            RestoreLastFocus();
            RefreshCalcInfo();
            // BeginChanged is skipped while InputUndoState is set.
            if (this.Controller != null && !InputUndoState)
            {
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 行削除コマンド処理
        /// </summary>
        private void OnLineDelete()
        {
            // Confirmation is asked only while the user's "confirm on delete" option is on. The
            // dialog can also turn that option off through its out value.
            if (this.Controller.IsLineDeleteByConfirming)
            {
                bool comfirm;
                // comfirm receives the dialog's option value, and result is whether the deletion
                // should continue.
                bool result = JournalCommonTools.ShowConfirmLineDeleteMessage(this, Controller.ProgramName, out comfirm);
                this.Controller.IsLineDeleteByConfirming = comfirm;
                // Returning here leaves the table, the lists and the focus untouched.
                if (!result)
                    return;
            }
            // Focus is saved here and restored after the rows are removed.
            BackupLastFocus();
            // 選択行数取得
            int startRow = Table.SelectedArea.Top;
            // 下から順に行削除機能の呼出し
            for (int i = startRow + Table.SelectedArea.Height - 1; i >= startRow; i--)
            {
                // Rows are removed from the bottom up so that lower indices do not shift while the
                // loop runs.
                Table.RemoveRow(i);
                // Each pass adds the row count back and appends a blank entry, so the grid and
                // DataList keep a constant length.
                Table.DataRowCount++;
                // DataList is always removed at startRow. For example, with Top 2 and Height 3, i
                // runs 4, 3, 2, and three removals at index 2 drop the entries that were at 2, 3
                // and 4.
                m_BEReserve.DataList.RemoveAt(startRow);
                m_BEReserve.DataList.Add(new BEReserveEntry());
                // The settings lists are removed at i, from the bottom up, so they lose the same
                // rows as DataList.
                m_TaxCalcModeSettingInfoList.RemoveItem(i);
                m_InTranSettings.Remove(i);
            }
            // Line numbers are rebuilt once after all removals.
            m_BEReserve.SetEntryLineNumber();
            // The change is signalled only when a Controller exists and the form is not in
            // InputUndoState.
            if (this.Controller != null && !InputUndoState)
            {
                this.Controller.BeginChanged();
            }
            // Totals are recalculated because the removed rows may have held amounts.
            CalcMoney();
            // Focus is restored after the totals are recalculated.
            RestoreLastFocus();
            // The tax-mode caption is refreshed for the current selection.
            RefreshCalcInfo();
        }

        /// <summary>
        /// 行コピーコマンド処理
        /// </summary>
        private void OnLineCopy()
        {
            // 選択した摘要行をクリップボードにコピーする。
            List<BEReserveEntry> list = new List<BEReserveEntry>();
            // GetRange takes Height entries starting at row Y, so the copy covers exactly the
            // selected rows.
            list.AddRange(this.m_BEReserve.DataList.GetRange(this.Table.SelectedArea.Y, this.Table.SelectedArea.Height));
            // The copied entries are handed to SetClipboardReserveList.
            SetClipboardReserveList(list);
        }

        /// <summary>
        /// 行貼り付けコマンド処理
        /// </summary>
        private void OnLinePaste()
        {
            // Focus is saved before the pasted values change the grid.
            BackupLastFocus();
            // 入力フィールドのバリデートを行う
            this.Table.ValidateInputCellValue();
            // Focus leaves the grid before pasting, so no cell is still in editing mode while the
            // values are replaced.
            FocusOut();

            // The parsed list can be empty, and then the loop below changes nothing.
            List<BEReserveEntry> list = GetClipboardReserveList();
            BEReserveEntry beReserve = null;
            // i is the target row and j the clipboard entry. Pasting stops at the end of DataList
            // or at the first row where IsEnableLinePaste returns false, and the remaining
            // clipboard entries are dropped.
            for (int i = Table.SelectedArea.Y, j = 0; j < list.Count; i++, j++)
            {
                // Rows past the end of DataList are not written.
                if (i >= this.m_BEReserve.DataList.Count) break;
                // The first row that does not allow pasting ends the loop.
                if (!IsEnableLinePaste(i)) break;

                // Each clipboard entry replaces the whole row object.
                beReserve = list[j];
                beReserve.LineNumber = (i + 1);
                // The pasted entry replaces the existing row object.
                this.m_BEReserve.DataList[i] = beReserve;
                // The row's tax calculation settings are reset, because the pasted entry brings
                // its own modes.
                m_TaxCalcModeSettingInfoList.InitializeListItem(i);
                // A row is marked as manually set when the pasted InTranType is nonzero.
                m_InTranSettings[i].Manual = (int)beReserve.InTranType != 0;
            }
            // Cell values are reloaded from DataList after all rows are written.
            Table.RefreshCellValues();
            // Focus is restored after the cells are reloaded.
            RestoreLastFocus();
            // Cell enabled states are recomputed starting from the first pasted row.
            ControlCellsEnabled(Table.SelectedArea.Y);
            // Totals are recalculated for the pasted amounts.
            CalcMoney();
            // The tax-mode caption is refreshed for the current selection.
            RefreshCalcInfo();
            // Paste calls BeginChanged whenever a Controller exists, without checking
            // InputUndoState.
            if (this.Controller != null)
            {
                // The change is signalled to the controller.
                this.Controller.BeginChanged();
            }
        }

        /// <summary>
        /// ラベル表示ダイアログ表示
        /// </summary>
        private void OnLabel()
        {
            // The label dialog opens for the top row of the selection.
            ShowLabelDialog(Table.SelectedArea.Y);
        }

        /// <summary>
        /// 中継金額ダイアログ表示
        /// </summary>
        private void OnInTran()
        {
            // The transfer amount dialog opens for the top row of the selection.
            ShowInTranDialog(Table.SelectedArea.Y);
        }

        /// <summary>
        /// 消費税計算方法一括設定
        /// </summary>
        private void OnCommandTaxCalc(DrCrMode drCrMode, TaxCalcMode taxCalcMode)
        {
            // A pending label edit is committed first. If that fails, no row is changed.
            if (this.StateLabel.State == LabelStateType.Edit)
            {
                // successful starts as true and is updated by EnterInput through the ref argument.
                bool successful = true;
                // EnterInput may set successful to false.
                Controller.EnterInput(ref successful);
                // A failed commit stops here, before any row is changed.
                if (!successful) return;
            }
            // BeginChanged is skipped while InputUndoState is set.
            if (!InputUndoState)
            {
                // The change is signalled before the rows are updated.
                this.Controller.BeginChanged();
            }
            int startRow = Table.SelectedArea.Y;
            // endRow holds the selection height, a count rather than a row index. For example, Y 5
            // with Height 3 updates rows 5, 6 and 7.
            int endRow = Table.SelectedArea.Height;
            // Each selected row is updated in order, from the top of the selection.
            for (int i = 0; i < endRow; i++)
            {
                // onCommand is true, so every row is marked as a manual setting for the chosen
                // side.
                this.ChangeTaxCalcMode(startRow + i, drCrMode, taxCalcMode, true);
            }
            // With more than one row selected, RefreshCalcInfo shows blank placeholders for both
            // sides.
            if (endRow > 1)
            {
                // The caption is refreshed once after all rows are updated.
                this.RefreshCalcInfo();
            }
        }

        /// <summary>
        /// 行挿入コマンドの活性状態の更新
        /// </summary>
        private void UpdateLineInsert(TormetoCommandItem item)
        {
            // Insert is allowed only for a single-row selection, outside label edit state, and
            // when IsEnableInsertFunction agrees.
            if (Table.SelectedArea.Height == 1
                && this.LabelState != LabelStateType.Edit
                && IsEnableInsertFunction())
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// 行削除コマンドの活性状態の更新
        /// </summary>
        private void UpdateLineDelete(TormetoCommandItem item)
        {
            // Delete needs at least one selected row and no label edit in progress.
            if (Table.SelectedArea.Height >= 1
                && this.LabelState != LabelStateType.Edit)
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// ラベルコマンドの活性状態の更新
        /// </summary>
        private void UpdateLineLabel(TormetoCommandItem item)
        {
            // The label command needs exactly one selected row, because the dialog works on the
            // selection's top row.
            if (Table.SelectedArea.Height == 1)
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// 中継金額コマンドの活性状態の更新
        /// </summary>
        private void UpdateLineInTran(TormetoCommandItem item)
        {
            // The transfer amount command also needs exactly one selected row.
            if (Table.SelectedArea.Height == 1)
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// 行コピーコマンドの活性状態を更新する。
        /// </summary>
        private void UpdateLineCopy(TormetoCommandItem item)
        {
            // Copy is enabled for any non-empty selection.
            if (Table.SelectedArea.Height >= 1)
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// 行貼り付けコマンドの活性状態を更新する。
        /// </summary>
        private void UpdateLinePaste(TormetoCommandItem item)
        {
            // Paste needs a single-row start position, no label edit in progress, and text on the
            // clipboard.
            if (Table.SelectedArea.Height == 1
                && this.LabelState != LabelStateType.Edit
                && CommandManager.ClipboardViewer.HasText)
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// Label id 0 maps to icon index -1. Any other id maps to id minus one, so LabelId 3 shows
        /// icon 2.
        /// </summary>
        private void UpdateLabelIcon(int row)
        {
            // LabelId 0 marks a row with no label.
            if (m_BEReserve.DataList[row].LabelId == 0)
                Table.SetCellValue(row, "Label", -1);
            else
                Table.SetCellValue(row, "Label", m_BEReserve.DataList[row].LabelId - 1);
        }

        /// <summary>
        /// The icon index for the row's InTranType comes from
        /// JournalCommonTools.GetInTranImageIndex.
        /// </summary>
        private void UpdateInTranIcon(int row)
        {
            // The icon is written to the "InTranName" cell of the given row.
            Table.SetCellValue(row, "InTranName", JournalCommonTools.GetInTranImageIndex(m_BEReserve.DataList[row].InTranType));
        }

        /// <summary>
        /// On the DrMoney cell, an already enabled command is narrowed to focus inside the table
        /// and IsEnableAutoRef for the input row. Otherwise it is forced on only when the form was
        /// launched by a client and the code list has focus.
        /// </summary>
        private void UpdateRef(TormetoCommandItem item)
        {
            // This branch never enables an item that was disabled.
            if (item.Enabled && Table.InputName == "DrMoney")
            {
                // The item stays enabled only while the table has focus and auto reference is
                // allowed for the input row.
                item.Enabled = this.Table.ContainsFocus && IsEnableAutoRef(this.Table.InputRow);
            }
            else if (Controller.IsLaunchedByClient && CodeSetMasterList.Focused)
            {
                // In every other case the item's current state is left unchanged.
                item.Enabled = true;
            }
        }

        /// <summary>
        /// The checked state follows DisplayRowCountType, so only one of the two style commands
        /// shows as checked.
        /// </summary>
        private void UpdateDisplayStyleNormal(TormetoCommandItem item)
        {
            // The command is always enabled.
            item.Enabled = true;
            // The Normal style item is checked when DisplayRowCountType is Normal.
            item.Checked = this.DisplayRowCountType == DisplaySlipStyle.Normal;
        }

        /// <summary>
        /// The checked state follows DisplayRowCountType, in the same way as the Normal style
        /// command.
        /// </summary>
        private void UpdateDisplayStyleV12(TormetoCommandItem item)
        {
            // The command is always enabled.
            item.Enabled = true;
            // The V12 style item is checked when DisplayRowCountType is V12.
            item.Checked = this.DisplayRowCountType == DisplaySlipStyle.V12;
        }
        
        /// <summary>
        /// 対象行を削除します(行選択・削除時の確認メッセージ表示)
        /// </summary>
        private void UpdateLineDeleteByConfirming(TormetoCommandItem item)
        {
            // Without a Controller the item is shown unchecked.
            item.Checked = Controller != null ? Controller.IsLineDeleteByConfirming : false;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// A code that fails CheckCodeUnique shows an error guide. Otherwise a confirm guide
        /// appears only under the Different collation, and only when CheckCodeDifferentCase returns
        /// false. In all other cases the guide is hidden.
        /// </summary>
        private void SetGuideLabel(string code)
        {                                                                    
            // The uniqueness check runs first, and it decides between the error guide and the
            // case-only check.
            if (!Controller.CheckCodeUnique(code))
            {
                // The error guide's text is set here.
                this.GuideLabelCode.Text = "登録済みのコードと重複しています。";
                // The error icon is used for this guide.
                this.GuideLabelCode.IconType = TormetoGuideLabel.Icons.Error;
                // The guide is made visible with the error text.
                this.GuideLabelCode.Visible = true;
            }
            else
            {
                // showGuide stays false unless the collation check below sets it.
                bool showGuide = false;

                // The case-only check runs only when the client's collation is Different.
                if (Controller.ClientInfo.Collation == TORMETO.BaseFramework.DatabaseCollationType.Different)
                {
                    // showGuide is true when CheckCodeDifferentCase returns false.
                    showGuide = !Controller.CheckCodeDifferentCase(code);
                }

                // The confirm text and icon are set only when the guide will be shown.
                if (showGuide)
                {
                    // The confirm guide's text is set here.
                    this.GuideLabelCode.Text = "大文字小文字のみが異なるコードが登録されています。";
                    // The confirm icon is used for this guide.
                    this.GuideLabelCode.IconType = TormetoGuideLabel.Icons.Confirm;
                }
                // Visibility is set in both cases, so an earlier guide is hidden when no longer
                // needed.
                this.GuideLabelCode.Visible = showGuide;
            }
        }

        /// <summary>
        /// The captions are filled only for a single-row selection. A Bonken mode, or a selection
        /// of several rows, shows a blank placeholder of full-width spaces instead of a mode name.
        /// </summary>
        private void RefreshCalcInfo()
        {
            // Only a single-row selection shows mode names.
            if (Table.SelectedArea.Height == 1)
            {
                // The mode names are read from the top row of the selection.
                int row = Table.SelectedArea.Y;
                // A Bonken debit mode shows the blank placeholder.
                if (this.m_BEReserve.DataList[row].DrTaxCalcMode == TaxCalcMode.Bonken)
                {
                    // Caption slot 0 holds the debit side.
                    this.CalculateInfo.SetText(0, string.Format("【 借方 : {0} 】", "　　　　　　"));
                }
                else
                {
                    // The caption shows the enum's field text for the debit mode.
                    this.CalculateInfo.SetText(0, string.Format("【 借方 : {0} 】", TORMETO.Acc.BusinessEntity.TermTool.GetEnumFieldText(m_BEReserve.DataList[row].DrTaxCalcMode)));
                }
                // A Bonken credit mode shows the blank placeholder.
                if (this.m_BEReserve.DataList[row].CrTaxCalcMode == TaxCalcMode.Bonken)
                {
                    // Caption slot 1 holds the credit side.
                    this.CalculateInfo.SetText(1, string.Format("【 貸方 : {0} 】", "　　　　　　"));
                }
                else
                {
                    // The caption shows the enum's field text for the credit mode.
                    this.CalculateInfo.SetText(1, string.Format("【 貸方 : {0} 】", TORMETO.Acc.BusinessEntity.TermTool.GetEnumFieldText(m_BEReserve.DataList[row].CrTaxCalcMode)));
                }
            }
            else
            {
                // With zero or several rows selected, both captions are blanked.
                this.CalculateInfo.SetText(0, string.Format("【 借方 : {0} 】", "　　　　　　"));
                // Both caption slots get the same placeholder.
                this.CalculateInfo.SetText(1, string.Format("【 貸方 : {0} 】", "　　　　　　"));
            }
        }

        /// <summary>
        /// A command call (onCommand true) also marks the side as manually set. Any DrCrMode other
        /// than Dr or Cr throws, and then the row is not changed.
        /// </summary>
        private void ChangeTaxCalcMode(int row, TORMETO.Acc.BusinessEntity.DrCrMode drCrMode, TORMETO.BaseFramework.TaxCalcMode taxCalcMode, bool onCommand)
        {
            // The row's debit or credit mode is chosen by drCrMode.
            switch (drCrMode)
            {
                // Dr updates the debit side.
                case TORMETO.Acc.BusinessEntity.DrCrMode.Dr:
                    // The manual flag is set only for command calls.
                    if (onCommand)
                    {
                        // The debit side of the row is marked as manually set.
                        this.m_TaxCalcModeSettingInfoList[row].IsManualSetting_Dr = true;
                    }
                    // The debit tax calculation mode is stored on the entry.
                    this.m_BEReserve.DataList[row].DrTaxCalcMode = taxCalcMode;
                    // The debit update is done.
                    break;
                // Cr updates the credit side.
                case TORMETO.Acc.BusinessEntity.DrCrMode.Cr:
                    // The manual flag is set only for command calls.
                    if (onCommand)
                    {
                        // The credit side of the row is marked as manually set.
                        this.m_TaxCalcModeSettingInfoList[row].IsManualSetting_Cr = true;
                    }
                    // The credit tax calculation mode is stored on the entry.
                    this.m_BEReserve.DataList[row].CrTaxCalcMode = taxCalcMode;
                    // The credit update is done.
                    break;
                // No other value is accepted.
                default:
                    // The exception is thrown before any row is changed.
                    throw new TormetoArgumentException("不正な貸借区分が指定されました。");
            }
            // The caption is refreshed after every single-row change.
            RefreshCalcInfo();
        }

        /// <summary>
        /// Section ids are cleared on every entry. The grid's section cells are cleared only when
        /// BuManageMode is not its zero value.
        /// </summary>
        private void ClearBuAll()
        {
            // ForEach passes no index, so this counter tracks the grid row of each entry.
            int index = 0;
            // The delegate is applied to every entry in DataList.
            this.m_BEReserve.DataList.ForEach(delegate(BEReserveEntry data)
            {
                // The debit section id is cleared on the entry.
                data.DrBuId = 0;
                // The credit section id is cleared on the entry.
                data.CrBuId = 0;
                // The grid cells are cleared only when BuManageMode is not its zero value.
                if (Controller.Comp.BuManageMode != (BuManageMode)0)
                {
                    // The debit section code cell is cleared.
                    this.Table.SetCellValue(index, "DrBuCode", string.Empty);
                    // The debit section text cell is cleared.
                    this.Table.SetCellValue(index, "DrBuText", string.Empty);
                    // The credit section code cell is cleared.
                    this.Table.SetCellValue(index, "CrBuCode", string.Empty);
                    // The credit section text cell is cleared.
                    this.Table.SetCellValue(index, "CrBuText", string.Empty);
                }
                // The index goes up for every entry, even when the cells are not cleared, so it
                // stays matched with the grid row.
                index++;
            });
        }
        #endregion

        #region Tableのイベント
        /// <summary>
        /// The reference dialog is chosen by the clicked cell's name and opens for that cell's row.
        /// Clicks on other cells do nothing.
        /// </summary>
        private void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            // Account code cells open the account reference dialog.
            if ((args.CellName == "DrKmkCode") || (args.CellName == "CrKmkCode"))
            {
                // The clicked row and cell name are passed to the account dialog.
                this.ShowKmkRefDialog(args.Point.Y, args.CellName);
            }
            else if ((args.CellName == "DrHojoCode") || (args.CellName == "CrHojoCode"))
            {
                // Sub-account code cells open the sub-account reference dialog.
                this.ShowHojoRefDialog(args.Point.Y, args.CellName);
            }
            else if ((args.CellName == "DrCyuCode") || (args.CellName == "CrCyuCode"))
            {
                // Cyu code cells open their reference dialog.
                this.ShowCyuRefDialog(args.Point.Y, args.CellName);
            }
            else if ((args.CellName == "DrShoCode") || (args.CellName == "CrShoCode"))
            {
                // Sho code cells open their reference dialog.
                this.ShowShoRefDialog(args.Point.Y, args.CellName);
            }
            else if ((args.CellName == "DrTaxClassCode") || (args.CellName == "CrTaxClassCode"))
            {
                // Tax class code cells open the tax class reference dialog.
                this.ShowTaxClassRefDialog(args.Point.Y, args.CellName);
            }
            else if ((args.CellName == "DrBuCode") || (args.CellName == "CrBuCode"))
            {
                // Section code cells open the section reference dialog.
                this.ShowBuRefDialog(args.Point.Y, args.CellName);
            }
            else if ((args.CellName == "RemCode") || (args.CellName == "RemText"))
            {
                // The RemCode and RemText cells open the same dialog, which takes no row argument.
                ShowRemRefDialog();
            }
            else if (args.CellName == "DrMoney")
            {
                // The permission check uses Table.InputRow, while the dialog opens on the clicked
                // row, args.Point.Y.
                if (!IsEnableAutoRef(this.Table.InputRow)) return;
                // The auto reference dialog opens for the clicked row.
                this.ShowAutoRefDialog(args.Point.Y, true);
            }
        }
        #endregion
    }
}
