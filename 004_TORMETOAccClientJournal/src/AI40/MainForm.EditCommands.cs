/*
 * Handles the edit commands of the slip entry form: reloading masters, moving between slips,
 * copying, pasting, inserting and deleting journal rows, and changing tax calculation modes and
 * transfer states. Row commands work on ViewDocument.InputSlipDataList through the TableDenp
 * selection. They then redraw the table, update totals and calculation info, and store the list
 * back in Controller.InputSlipDataListDictionary under the selected header's Id. Copy writes a
 * tab-separated title line plus one line per row to the clipboard, and paste reads rows back
 * through ConvertEntryList. Paste, insert and delete each keep the row count of the list
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	///		伝票入力フォームクラス　</summary>
	public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
	{
		#region 更新ボタンをクリックしたときのイベント
		/// <summary>
		///     更新ボタンをクリックしたときのイベント</summary>
		private void OnReload()
		{
            // Runs every reload step inside the form's wait-cursor scope; an early return from the
            // lambda ends the whole reload.
            FormExtension.WaitCursorScope(this, () =>
                {
                    // When the masters cannot be refreshed, nothing below runs, so the controls
                    // and the edited rows keep their current state.
                    if (!this.Controller.RefreshMasters(this.ViewDocument))
                    {
                        return;
                    }

                    // ReflectBuGroup, the search manager and the input-help dialog settings are
                    // rebuilt from the refreshed data source before any row is checked against it.
                    ReflectBuGroup(this.Controller.DataSource);

                    // 検索マネージャを初期化する。
                    InitializeMgr();

                    // 検索マネージャをコントロールに反映する。
                    ReflectMgr();
                    
                    // 入力支援ダイアログの表示設定を再実行する。
                    this.InitRefDialogItem();

                    // Focus is saved and taken off the table before rows are adjusted, then put
                    // back after RefreshCellValues has redrawn the table.
                    this.BackupLastFocus();
                    this.FocusOut();

                    #region 編集中の伝票を更新
                    // 編集中の伝票を更新
                    foreach (KeyValuePair<int, List<BEDealReceivedJournal>> currentInputSlipData in this.Controller.InputSlipDataListDictionary)
                    {
                        //編集中データのマスタチェック
                        foreach (var beDealReceivedJournal in currentInputSlipData.Value)
                        {
                            // Each row of every slip in the edit dictionary goes through
                            // AdjustDeletedMaster with a reference master container newly built
                            // from the refreshed data source; a new container is created for each
                            // row.
                            beDealReceivedJournal.AdjustDeletedMaster(this.Controller.DataSource.CreateInputSlipRefMasterContainer());
                        }
                    }
                    // Runs only when a document exists and a header row is selected; a negative Y
                    // skips it, and then only the dictionary rows above are adjusted.
                    if (ViewDocument != null && ViewList.SelectedArea.Y >= 0)
                    {
                        //取得した伝票ヘッダ情報
                        var header = ViewDocument.GetSelectedHeader(ViewList.SelectedArea.Y);

                        //伝票情報の取得
                        if (!this.Controller.InputSlipDataListDictionary.ContainsKey(header.Id))
                        {
                            // Slips that have a dictionary entry were handled by the loop above;
                            // for a selected slip without one, the rows currently shown are
                            // adjusted here instead.
                            this.ViewDocument.InputSlipDataList.ForEach(beDealReceivedJournal => beDealReceivedJournal.AdjustDeletedMaster(this.Controller.DataSource.CreateInputSlipRefMasterContainer()));
                        }

                        //集計情報明細
                        ViewDocument.SelectedJournalDialogInputSlipDataList.ForEach(beDealReceivedJournal => beDealReceivedJournal.AdjustDeletedMaster(this.Controller.DataSource.CreateInputSlipRefMasterContainer()));
                    }

                    #endregion

                    // Redraws the table from the adjusted rows so that changed master references
                    // appear in the cells.
                    this.TableDenp.RefreshCellValues();
                    
                    this.RestoreLastFocus();
                    // Totals are shown again only for a single selected header that has at least
                    // one row; with several headers selected or an empty list they are left as
                    // they are.
                    if (ViewDocument != null && ViewList.SelectedArea.Height == 1 && ViewDocument.InputSlipDataList != null && ViewDocument.InputSlipDataList.Count > 0)
                    {
                        this.DisplayTotalMoney();
                    }
                });
        }
        #endregion

        #region 次伝データのハンドラ
        /// <summary>
        ///     次伝データのハンドラ</summary>
        private void OnNextDealData()
        {
            // 入力値を検証する。
            this.TableDenp.ValidateInputCellValue();

            // InputFrame.Y is the current header row and can only advance while it is below the
            // last data row, e.g. with DataRowCount 5, a Y of 3 moves to 4 and a Y of 4 shows the
            // message.
            if (this.ViewList.InputFrame.Y < this.ViewList.DataRowCount - 1)
            {
                // Moves one row down and keeps the same column X; the current cell has already
                // been validated before the frame moves.
                this.ViewList.InputFrame = new Point(ViewList.InputFrame.X,
                                                     ViewList.InputFrame.Y + 1);
            }
            else
            {
                // Shown when the last row is already current; the frame stays where it is.
                TormetoMessageBox.ShowExclamation(this, "これ以上先には進めません。", Controller.ClientInfo.Caption);
            }
        }
        #endregion

        #region 前伝データのハンドラ
        /// <summary>
        ///     前伝データのハンドラ</summary>
        private void OnPreviousDealData()
        {
            // 入力値を検証する。
            this.TableDenp.ValidateInputCellValue();

            // Row 0 is the first header row, so moving up is refused there with the same message
            // that is shown at the end of the list.
            if (this.ViewList.InputFrame.Y > 0)
            {
                // Keeps column X and moves one row up.
                this.ViewList.InputFrame = new Point(ViewList.InputFrame.X,
                                                     ViewList.InputFrame.Y - 1);
            }
            else
            {
                TormetoMessageBox.ShowExclamation(this, "これ以上先には進めません。", Controller.ClientInfo.Caption);
            }
        }
        #endregion
        #region コマンド使用可否の設定
        #region マウスカーソルの初期化が必要かを判断する
        /// <summary>
        /// マウスカーソルの初期化が必要かを判断する
        /// </summary>
        /// <param name="commandItem">処理するメニュー項目</param>
        /// <param name="cursorMode">マウスカーソル切り替えモード</param>
        /// <returns>マウスカーソルの初期化が必要か</returns>
        private bool RequiresInitializeMouseCursor(TormetoCommandItem commandItem, CursorMode cursorMode)
        {
            // 押下不可能であるか
            if (commandItem.Enabled)
            {
                // An enabled command never needs the cursor reset, whatever mode is active.
                return false;
            }

            // 作業中のコントローラーが割り当っていないか
            if (base.CursorManager == null)
            {
                // Without a cursor manager there is no active mode to compare, so no reset is
                // requested.
                return false;
            }

            // 変更中のコントローラーが呼び出し元のものであるか
            if (base.CursorManager.CursorMode != cursorMode)
            {
                // Only a command whose mode is the active cursor mode asks for a reset, e.g. a
                // disabled command for another mode returns false.
                return false;
            }

            // Reached only when the command is disabled, a cursor manager exists, and its mode
            // equals cursorMode.
            return true;
        }
        #endregion

        #region 指定行が貼り付け可能かを調べる
        /// <summary>
        /// 指定行貼り付け処理の可否を返す
        /// </summary>
        /// <param name="row">行数</param>
        /// <returns>貼り付けが可能ならtrue</returns>
        private bool IsEnableRowPaste(int row)
        {
            // Negative rows are refused before the list is indexed.
            if (row<0)
            {
                return false;
            }
            // A row accepts pasted data only when it lies inside the list and is blank: both sides
            // have zero Money, KmkId, HojoId, ShoId, BuId and TaxClassId, and the summary text is
            // null or empty.
            if (0 <= row && row < this.ViewDocument.InputSlipDataList.Count &&
                this.ViewDocument.InputSlipDataList[row].MainElements.Money == decimal.Zero &&
                this.ViewDocument.InputSlipDataList[row].MatchElements.Money == decimal.Zero &&
                this.ViewDocument.InputSlipDataList[row].MainElements.KmkId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MatchElements.KmkId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MainElements.HojoId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MatchElements.HojoId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MainElements.ShoId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MatchElements.ShoId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MainElements.BuId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MatchElements.BuId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MainElements.TaxClassId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MatchElements.TaxClassId == 0 &&
                string.IsNullOrEmpty(this.ViewDocument.InputSlipDataList[row].JournalSummary.SummaryText))
            {
                return true;
            }

            // Any filled field, or a row at or past the end of the list, makes the row not
            // pasteable, e.g. a row with only a summary text typed in.
            return false;
        }
        #endregion

        #region 自動仕訳切替
        /// <summary>
        /// 自動仕訳切替処理可否を返す
        /// </summary>
        /// <param name="row">行数</param>
        /// <returns>自動仕訳切替処理が可能であればtrue</returns>
        private bool IsEnableAutoRef(int row)
        {
            // Unlike IsEnableRowPaste, amounts, tax class and summary text are not checked; only
            // KmkId, HojoId, ShoId and BuId on both sides must be zero, Controller.AutoList must
            // hold at least one entry, and the table must not be inserting a row.
            if (0 <= row && row < this.ViewDocument.InputSlipDataList.Count &&
                this.ViewDocument.InputSlipDataList[row].MainElements.KmkId == 0 && this.ViewDocument.InputSlipDataList[row].MatchElements.KmkId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MainElements.HojoId == 0 && this.ViewDocument.InputSlipDataList[row].MatchElements.HojoId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MainElements.ShoId == 0 && this.ViewDocument.InputSlipDataList[row].MatchElements.ShoId == 0 &&
                this.ViewDocument.InputSlipDataList[row].MainElements.BuId == 0 && this.ViewDocument.InputSlipDataList[row].MatchElements.BuId == 0 &&
                Controller.AutoList.Count > 0 && !TableDenp.IsInsertingRow)
            {
                return true;
            }

            // A row that already holds any of these IDs, or an empty AutoList, makes the command
            // unavailable.
            return false;
        }
        #endregion
        #endregion

        #region 行コピー
        /// <summary>
        /// 行コピーを行う
        /// </summary>
        private void OnRowCopy()
        {
            // Copies the rows covered by the table selection, e.g. a Y of 2 and a Height of 3
            // copies rows 2 to 4; GetRange throws when the range runs past the end of the list.
            List<BEDealReceivedJournal> beDealReceivedJournalList = new List<BEDealReceivedJournal>();
            beDealReceivedJournalList.AddRange(this.ViewDocument.InputSlipDataList.GetRange(this.TableDenp.SelectedArea.Y, this.TableDenp.SelectedArea.Height));

            // The copied rows are written to the clipboard as text, and the list itself is not
            // changed.
            this.SetClipboardList(beDealReceivedJournalList);
        }
        #endregion

        #region クリップボードリスト設定ハンドラ
        /// <summary>
        ///     クリップボードリスト設定ハンドラ</summary>
        private void SetClipboardList(List<BEDealReceivedJournal> beDealReceivedJournalList)
        {
            // A null list leaves the clipboard as it was.
            if (beDealReceivedJournalList == null)
            {
                return;
            }
            StringBuilder clipboardText = new StringBuilder();
            DataObject dataObject = new DataObject();

            // The title line has 34 names in the same order as the fields written for each row
            // below, so the text starts with a line of column titles.
            List<string> itemNameList = this.GetClipboardHeaderItemNameList();
            itemNameList.ForEach(item =>
                                 {
                                     // The last name gets a newline instead of a tab, which gives
                                     // one tab-separated title line.
                                     clipboardText.Append(itemNameList.IndexOf(item) < itemNameList.Count - 1
                                                              ? item + "\t" : item + Environment.NewLine);
                                 }
                );
            //-----------------------
            // データ部を設定する。
            //-----------------------
            beDealReceivedJournalList.ForEach(beDealReceivedJournal =>
                                              {
                                                  // Amounts are written with format F0, without
                                                  // decimal places, e.g. 1500m as 1500. The debit side
                                                  // from MainElements comes first, then the credit
                                                  // side in the same order.
                                                  clipboardText.Append(beDealReceivedJournal.MainElements.Money.ToString("F0") + "\t");
                                                  clipboardText.Append(beDealReceivedJournal.MainElements.TaxMoney.ToString("F0") + "\t");
                                                  clipboardText.Append(beDealReceivedJournal.MainElements.TaxOrgMoney.ToString("F0") + "\t");

                                                  //借方主科目コード
                                                  this.AppendCodeAndName(clipboardText, this.Controller.JournalMasters.GetKmk(beDealReceivedJournal.MainElements.KmkId, true), "\t");
                                                  // 借方補助・中科目
                                                  this.AppendCodeAndName(clipboardText, this.Controller.JournalMasters.GetHojoSimple(beDealReceivedJournal.MainElements.HojoId), "\t");
                                                  // 借方小科目
                                                  this.AppendCodeAndName(clipboardText, this.Controller.JournalMasters.GetHojoSimple(beDealReceivedJournal.MainElements.ShoId), "\t");
                                                  //借方税区分
                                                  BETaxClass mainTaxClass = this.Controller.JournalMasters.GetTaxClass(beDealReceivedJournal.MainElements.TaxClassId);
                                                  // When GetTaxClass finds no tax class, the code and
                                                  // name columns are written empty, so the number of
                                                  // columns does not change.
                                                  clipboardText.Append((mainTaxClass?.Code ?? string.Empty) + "\t");
                                                  clipboardText.Append((mainTaxClass?.Name ?? string.Empty) + "\t");
                                                  //借方部門
                                                  this.AppendCodeAndName(clipboardText, this.Controller.JournalMasters.GetBu(beDealReceivedJournal.MainElements.BuId, true), "\t");
                                                  //借方税計算モード
                                                  clipboardText.Append(((int)beDealReceivedJournal.MainElements.TaxCalcMode).ToString() + "\t");

                                                  // The credit fields from MatchElements repeat the
                                                  // debit layout: three amounts, the code and name
                                                  // pairs, tax class, department pair and tax
                                                  // calculation mode.
                                                  clipboardText.Append(beDealReceivedJournal.MatchElements.Money.ToString("F0") + "\t");
                                                  clipboardText.Append(beDealReceivedJournal.MatchElements.TaxMoney.ToString("F0") + "\t");
                                                  clipboardText.Append(beDealReceivedJournal.MatchElements.TaxOrgMoney.ToString("F0") + "\t");

                                                  // 貸方主科目コード
                                                  this.AppendCodeAndName(clipboardText, this.Controller.JournalMasters.GetKmk(beDealReceivedJournal.MatchElements.KmkId, true), "\t");
                                                  // 貸方補助・中科目
                                                  this.AppendCodeAndName(clipboardText, this.Controller.JournalMasters.GetHojoSimple(beDealReceivedJournal.MatchElements.HojoId), "\t");
                                                  // 貸方小科目
                                                  this.AppendCodeAndName(clipboardText, this.Controller.JournalMasters.GetHojoSimple(beDealReceivedJournal.MatchElements.ShoId), "\t");
                                                  //貸方税区分
                                                  BETaxClass matchTaxClass = this.Controller.JournalMasters.GetTaxClass(beDealReceivedJournal.MatchElements.TaxClassId);
                                                  clipboardText.Append((matchTaxClass?.Code ?? string.Empty) + "\t");
                                                  clipboardText.Append((matchTaxClass?.Name ?? string.Empty) + "\t");
                                                  //貸方部門
                                                  this.AppendCodeAndName(clipboardText, this.Controller.JournalMasters.GetBu(beDealReceivedJournal.MatchElements.BuId, true), "\t");
                                                  //貸方税計算モード
                                                  clipboardText.Append(((int)beDealReceivedJournal.MatchElements.TaxCalcMode).ToString() + "\t");

                                                  clipboardText.Append(beDealReceivedJournal.JournalSummary.SummaryText + "\t");
                                                  clipboardText.Append(beDealReceivedJournal.JournalSummary.Number1 + "\t");
                                                  clipboardText.Append(beDealReceivedJournal.JournalSummary.Number2 + "\t");
                                                  clipboardText.Append(beDealReceivedJournal.LabelId.ToString() + "\t");
                                                  clipboardText.Append(beDealReceivedJournal.LabelString + "\t");
                                                  // The enum is written as its integer value and the
                                                  // row ends with a newline, so each journal becomes
                                                  // exactly one line.
                                                  clipboardText.Append(((int)beDealReceivedJournal.InTranType).ToString() + Environment.NewLine);
                                              }
                );

            // All rows go into one text item; GetClipboardList later reads it back through the
            // UnicodeText format.
            dataObject.SetData(clipboardText.ToString());
            // The clipboard is set through ClipboardHelper, which is given the form and the client
            // info.
            ClipboardHelper.SetDataObject(dataObject, this, Controller.ClientInfo);
        }

        #endregion

        #region 行貼り付けハンドラ
        /// <summary>
        /// 行貼り付けハンドラ
        /// </summary>
        private void OnRowPaste()
        {
            // The current cell is validated and focus is moved out before any row is replaced.
            this.BackupLastFocus();
            this.TableDenp.ValidateInputCellValue();
            this.FocusOut();

            // An empty list comes back when the clipboard holds no Unicode text, and in that case
            // no row is changed.
            var clipboardList = this.GetClipboardList();
            clipboardList.ForEach(
                beDealReceivedJournal =>
                {
                    // Every pasted row is bound to the header selected in ViewList, so rows copied
                    // from another slip take this slip's Id and header object.
                    beDealReceivedJournal.DealDataId = this.ViewDocument.GetSelectedHeader(this.ViewList.SelectedArea.Y).Id;
                    beDealReceivedJournal.BEDealData = this.ViewDocument.GetSelectedHeader(this.ViewList.SelectedArea.Y);
                });

            BEDealReceivedJournal sbDmy = null;
            // Pasting starts at the table's selected row and walks down one clipboard row per
            // table row. It stops at the end of the list, at the end of the clipboard rows, or at
            // the first row that already holds data; e.g. three clipboard rows pasted at row 2,
            // when row 3 has an amount, fill only row 2.
            for (int deleteBeginLine = this.TableDenp.SelectedArea.Y, i = 0;
                deleteBeginLine < this.ViewDocument.InputSlipDataList.Count && i < clipboardList.Count;
                deleteBeginLine++, i++)
            {
                if (!IsEnableRowPaste(deleteBeginLine))
                { //貼り付けが可能かどうかチェック
                    break;
                }
                sbDmy = clipboardList[i];
                // Rows are replaced, not inserted, so the list length stays the same.
                this.ViewDocument.InputSlipDataList[deleteBeginLine] = sbDmy;
            }

            this.TableDenp.RefreshCellValues();
            this.RestoreLastFocus();

            // Cell enabled states, totals and calculation info are refreshed for the pasted rows.
            this.ControlCellsEnabled(this.TableDenp.SelectedArea.Y);
            this.DisplayTotalMoney();

            this.RefreshCalcInfo();

            // 編集中の伝票を更新
            int headerId = this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y].Id;
            // Stores the edited list under the header's Id, so the slip's changes are in the
            // dictionary that OnReload walks.
            this.Controller.InputSlipDataListDictionary[headerId] = this.ViewDocument.InputSlipDataList;
        }

        #endregion

        #region 挿入関数
        /// <summary>
        /// 挿入処理可否内部フラグ
        /// </summary>
        /// <returns>挿入処理可能であればtrue</returns>
        private bool IsEnableInsertFunction()
        {
            // データがない場合((999行目の取得に失敗するため))は挿入処理は行わない
            if (998 >= this.ViewDocument.InputSlipDataList.Count)
            {
                // With 998 rows or fewer there is no row at index 998, so insertion is refused
                // before that row is indexed.
                return false;
            }

            // Insertion is allowed only when the row at index 998 is blank, because OnRowInsert
            // drops that row to make room for the new one.
            bool bolRet = true;
            int kmkLId1 = this.ViewDocument.InputSlipDataList[998].MainElements.KmkId;
            int kmkLId2 = this.ViewDocument.InputSlipDataList[998].MatchElements.KmkId;
            decimal money1 = this.ViewDocument.InputSlipDataList[998].MainElements.Money;
            decimal money2 = this.ViewDocument.InputSlipDataList[998].MatchElements.Money;
            string atText = this.ViewDocument.InputSlipDataList[998].JournalSummary.SummaryText;

            // Any KmkId, amount or summary text in that row blocks insertion, e.g. a debit Money
            // of 500 returns false; HojoId, ShoId, BuId and TaxClassId are not checked here.
            if (kmkLId1 != 0 || kmkLId2 != 0 || money1 != decimal.Zero
                || money2 != decimal.Zero || (atText != null && !string.IsNullOrEmpty(atText)))
            {
                bolRet = false;
            }

            return bolRet;
        }
        #endregion

        #region 挿入ボタンをクリックしたときのイベント
        /// <summary>
        ///     挿入ボタンをクリックしたときのイベント</summary>
        private void OnRowInsert()
        {
            // Removing index 998 and then inserting one row keeps the list length unchanged. This
            // needs a row at index 998, which IsEnableInsertFunction checks.
            int row;

            // The insert position is the top of the table selection; the new row goes there, and
            // the rows below it move down by one.
            row = this.TableDenp.SelectedArea.Top;
            this.BackupLastFocus();

            // A failed validation stops the insert before the list is touched.
            if (!this.TableDenp.ValidateInputCellValue())
            {
                return;
            }

            // 999行目を削除する
            this.ViewDocument.InputSlipDataList.RemoveAt(998);
            // 新規作成する
            BEDealReceivedJournal newJournal = new BEDealReceivedJournal();
            // The new row takes the selected header's Id and object, the data source MgrId, and
            // the company tax calculation mode on both sides.
            newJournal.DealDataId = this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y].Id;
            newJournal.BEDealData = this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y];
            newJournal.MgrId = this.Controller.DataSource.MgrId;
            newJournal.MainElements.TaxCalcMode = this.Comp.TaxCalcMode;
            newJournal.MatchElements.TaxCalcMode = this.Comp.TaxCalcMode;
            //指定行に挿入する１行挿入
            this.ViewDocument.InputSlipDataList.Insert(row, newJournal);

            // The table is redrawn and the totals are shown again with the new blank row in place.
            this.TableDenp.RefreshCellValues();
            this.DisplayTotalMoney();
            if (this.TableDenp.IsInputEnabled)
            {
                // When the table is in input mode, the cell at InputRow and InputName is set to an
                // empty string.
                this.TableDenp.SetCellValue(this.TableDenp.InputRow, this.TableDenp.InputName, string.Empty);
            }

            this.RestoreLastFocus();
            this.RefreshCalcInfo();
            // 編集中の伝票を更新
            int headerId = this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y].Id;
            // Stores the changed list under the selected header's Id, as paste and delete do.
            this.Controller.InputSlipDataListDictionary[headerId] = this.ViewDocument.InputSlipDataList;
        }
        #endregion

        #region ７　行削除ボタンをクリックしたときのイベント
        /// <summary>
        ///     ７　行削除ボタンをクリックしたときのイベント</summary>
        private void OnRowDelete()
        {
            // 確認メッセージを出す。
            if (Controller.IsLineDeleteByConfirming && SettingItemRowDeleteByConfirming.CheckState == CheckState.Checked)
            {
                // ShowConfirmLineDeleteMessage returns whether to delete and, through
                // showConfirming, whether to keep asking; showConfirming is the value left in
                // IsLineDeleteByConfirming for later deletes.
                bool delete = Controller.IsLineDeleteByConfirming = Controller.ShowConfirmLineDeleteMessage(out bool showConfirming);
                Controller.IsLineDeleteByConfirming = showConfirming;
                // Declining leaves every row untouched.
                if (!delete)
                {
                    return;
                }
            }

            this.BackupLastFocus();
            this.FocusOut();
            List<int> lineList = new List<int>();
            // 選択されている行数を取得
            for (int row = this.TableDenp.SelectedArea.Top; row < this.TableDenp.SelectedArea.Bottom; row++)
            {
                // Rows of the selection past DataRowCount are ignored, so a selection that reaches
                // beyond the data removes nothing extra.
                if (row < this.TableDenp.DataRowCount)
                {
                    lineList.Add(row);
                }
            }
            // 選択されている複数行の行数を取得
            foreach (Rectangle recTemp in this.TableDenp.SelectedMultiArea)
            {
                for (int row = recTemp.Top; row < recTemp.Bottom; row++)
                {
                    // Rows from the additional selected areas are added only if they are not
                    // already listed.
                    if (row < this.TableDenp.DataRowCount && !lineList.Contains(row))
                    {
                        lineList.Add(row);
                    }
                }
            }
            // Lines are removed from the highest index down so earlier removals do not shift the
            // indexes still to be removed. Rows found in both the main selection and the
            // multi-selection appear only once in this list, so each selected line is removed once.
            lineList.Sort();
            lineList.Reverse();
            // The header is read once before the loop, so every blank replacement row points at
            // the same selected slip.
            BEDealData selectedDealData = this.ViewDocument.GetSelectedHeader(this.ViewList.SelectedArea.Y);
            lineList.ForEach(line =>
                                 {
                                     // Each removed row is replaced by a blank row at the end, so
                                     // the list keeps its length; e.g. deleting rows 5 and 2 from
                                     // ten rows leaves ten rows, with two blanks at the end.
                                     this.ViewDocument.InputSlipDataList.RemoveAt(line);
                                     // Both sides of the blank row start with the company tax
                                     // calculation mode from Controller.XComp.
                                     this.ViewDocument.InputSlipDataList.Add(new BEDealReceivedJournal()
                                         {
                                             DealDataId = selectedDealData.Id,
                                             BEDealData = selectedDealData,
                                             MatchElements = new BEDealJournalElements {TaxCalcMode = Controller.XComp.Comp.TaxCalcMode},
                                             MainElements = new BEDealJournalElements {TaxCalcMode = Controller.XComp.Comp.TaxCalcMode}
                                         });
                                 }
                );

            this.TableDenp.RefreshCellValues();
            this.DisplayTotalMoney();

            this.RestoreLastFocus();

            this.RefreshCalcInfo();
            // 編集中の伝票を更新
            int headerId = this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y].Id;
            // Keeps the edit dictionary pointing at the changed list for this header's Id.
            this.Controller.InputSlipDataListDictionary[headerId] = this.ViewDocument.InputSlipDataList;
        }
        #endregion

        #region 参照ボタン（自動処理）をクリックしたときのイベント
        /// <summary>
        ///     参照ボタン（自動処理）をクリックしたときのイベント</summary>
        private void OnRefAuto()
        {
            // Opens the automatic reference dialog for the table's current input row, with true as
            // the second argument.
            this.ShowAutoRefDialog(TableDenp.InputRow, true );
        }
        #endregion

        #region 参照ボタンをクリックしたときのイベント
        /// <summary>
        ///     参照ボタンをクリックしたときのイベント</summary>
        private void OnRef()
        {
            // The reference click is passed on only while the table holds focus; otherwise the
            // command does nothing.
            if( TableDenp.ContainsFocus){
                TableDenp.PerformRefClick();
            }
        }

        #endregion

        #region 消費税計算モードの変更
        /// <summary>
        /// 消費税計算モードの変更
        /// </summary>
        /// <param name="drCrMode">借方貸方</param>
        /// <param name="taxCalcMode">消費税計算モード</param>
        private void OnCommandTaxCalc(DrCrMode drCrMode, TaxCalcMode taxCalcMode)
        {
            // The main selection covers rows Y to Y+Height-1, e.g. a Y of 4 and a Height of 2
            // changes rows 4 and 5. Rows in the extra selected areas follow, and a row that is in
            // both is changed again with the same mode.
            int row = this.TableDenp.SelectedArea.Y;
            int height = this.TableDenp.SelectedArea.Height;
            // 選択行の消費計算モードを変更する
            for (var i = 0; i < height; i++)
            {
                ChangeTaxCalcMode(row + i, drCrMode, taxCalcMode);
            }
            // 選択している複数行の消費計算モードを変更する
            foreach (Rectangle recTemp in this.TableDenp.SelectedMultiArea)
            {
                for (int deleteBeginLine = recTemp.Top; deleteBeginLine < recTemp.Bottom; deleteBeginLine++)
                {
                    ChangeTaxCalcMode(deleteBeginLine, drCrMode, taxCalcMode);
                }
            }

            // When more than one main row is selected, calculation info is refreshed once more
            // after all rows are changed, on top of the refresh that each row already does.
            if (height > 1)
            {
                this.RefreshCalcInfo();
            }
        }

        /// <summary>
        /// 消費税計算モードのモード項目の変更
        /// </summary>
        /// <param name="row">変更を行う選択行</param>
        /// <param name="drCrMode">借方貸方</param>
        /// <param name="taxCalcMode">消費税計算モード</param>
        private void ChangeTaxCalcMode(int row, DrCrMode drCrMode, TaxCalcMode taxCalcMode)
        {
            // Sets the mode on the given side of the row, then refreshes calculation info, that
            // row's values, the table and the totals, so that each call updates the screen for one
            // row.
            this.SetMasterTaxCalcMode(drCrMode, row, taxCalcMode);
            this.RefreshCalcInfo();
            this.RefreshTableValues( row );
            this.TableDenp.RefreshCellValues();
            this.DisplayTotalMoney();
        }
        #endregion

        #region 滞留などのフラグ変更
        /// <summary>
        /// 滞留などのフラグ変更
        /// </summary>
        /// <param name="stateNow">滞留などのフラグ</param>
        /// <param name="state">滞留などの文字列</param>
        private void OnRowStateEdit(TransferState stateNow, string state)
        {
            // With no header rows nothing runs, not even the table refresh at the end.
            if (this.ViewList.DataRowCount > 0)
            {
                // Collects only the headers that get the new state; rows skipped by the checks
                // below are left out.
                List<BEDealData> stateDealDataList = new List<BEDealData>();

                // 選択行の行数分処理
                for (var i = this.ViewList.SelectedArea.Top; i < this.ViewList.SelectedArea.Bottom; i++)
                {
                    // A row is changed only in DataList mode, or in DuplicateData mode when its
                    // TransferImplementHeaderList entry has IsExistFlag set, and only when its
                    // state differs from stateNow; e.g. a row already in stateNow is skipped.
                    if (i < this.ViewList.DataRowCount)
                    {
                        // マッチ仕訳かマッチ仕訳保存済みもしくは移送データは退避されないので変更不可
                        if (ListMode == ListMode.DataList || (ListMode == ListMode.DuplicateData && ViewDocument.TransferImplementHeaderList[i].IsExistFlag))
                        {
                            // すでに指定対象の状態になっている場合は処理を行わない
                            if (this.ViewDocument.CurrentHeaderList[i].State != stateNow)
                            {
                                // 滞留などのフラグをビジネスエンティティに設定
                                // ヘッダ情報にステートを設定する
                                stateDealDataList.Add(this.ViewDocument.CurrentHeaderList[i]);
                                // 表示用文字列とステートを合わせて格納するフィールドに状態文字列設定
                                this.ViewList.SetCellValue(i, "CellState", state);
                                // The row's check box follows the new state, together with the
                                // state text set just before.
                                CheckBoxChange(i, stateNow);

                            }
                        }
                    }
                }

                // UpdateState is called once for all collected headers, and not at all when every
                // row was skipped.
                if (stateDealDataList.Count > 0)
                {
                    Controller.UpdateState(stateNow, stateDealDataList);
                }
                // 表示、入力欄を再設定
                this.SelectedAreaChangedViewList(false);

                // After the view list selection is applied again, the slip table contents are
                // cleared and the table is finished.
                ClearTableDenpContainer();
                this.FinishTableDenp();
            }
        }
        #endregion

        #region クリップボードのヘッダ項目名リストを返す
        /// <summary>
        /// クリップボードのヘッダ項目名リストを取得する
        /// </summary>
        private List<string> GetClipboardHeaderItemNameList()
        {
            // The names follow the exact column order that SetClipboardList writes for each row:
            // 14 debit columns, 14 credit columns, then summary text, two numbers, label Id, label
            // text and the internal transaction type.
            return new List<string>(new string[]
                                    {
                                        "借方金額", "借方消費税額", "借方自動計算消費税額",
                                        "借方主科目コード", "借方主科目名",   // 借方主科目コードから名称までデフォルトでは非表示に変更ずれるため項目タイトルは固定
                                        "借方補助・中科目コード", "借方補助・中科目名",     // 借方補助・中科目コードから名称までデフォルトでは非表示に変更ずれるため項目タイトルは固定
                                        "借方小科目コード", "借方小科目名",     // 借方小科目コードから名称までデフォルトでは非表示に変更ずれるため項目タイトルは固定
                                        "借方税区分コード", "借方税区分名", // 借方税区分コードから名称までデフォルトでは非表示に変更ずれるため項目タイトルは固定
                                        TextFileHeaderName.DrBuCode, TextFileHeaderName.DrBuName,
                                        "借方税計算モード",
                                        "貸方金額", "貸方消費税額", "貸方自動計算消費税額",
                                        "貸方主科目コード", "貸方主科目名",   // 借方主科目コードから名称までデフォルトでは非表示に変更ずれるため項目タイトルは固定
                                        "貸方補助・中科目コード", "貸方補助・中科目名",   // 借方補助・中科目コードから名称までデフォルトでは非表示に変更ずれるため項目タイトルは固定
                                        "貸方小科目コード", "貸方小科目名",     // 借方小科目コードから名称までデフォルトでは非表示に変更ずれるため項目タイトルは固定
                                        "貸方税区分コード", "貸方税区分名", // 借方税区分コードから名称までデフォルトでは非表示に変更ずれるため項目タイトルは固定
                                        TextFileHeaderName.CrBuCode, TextFileHeaderName.CrBuName,
                                        "貸方税計算モード",
                                        "摘要文",
                                        "数字１", "数字２", "フセン", "フセン注意書き",
                                        "内部取引区分"
                                    });
        }
        #endregion

        #region クリップボードからBEDealReceivedJournalのリストを生成する
        /// <summary>
        /// クリップボードからBEDealReceivedJournalのリストを生成する
        /// </summary>
        /// <returns>データ管理クラスのリスト:BEDealReceivedJournal</returns>
        private List<BEDealReceivedJournal> GetClipboardList()
        {
            List<BEDealReceivedJournal> beDealReceivedJournalList = new List<BEDealReceivedJournal>();

            // Reads whatever is on the system clipboard at this moment, which may come from
            // another application and not only from SetClipboardList.
            IDataObject dataObject = Clipboard.GetDataObject();

            // Only Unicode text is converted by ConvertEntryList; any other content gives an empty
            // list.
            if (dataObject.GetDataPresent(DataFormats.UnicodeText))
            {
                beDealReceivedJournalList.AddRange(this.ConvertEntryList(dataObject));
            }

            return beDealReceivedJournalList;
        }
        #endregion
	}
}
