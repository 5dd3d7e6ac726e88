/*
 * Event handlers for the journal card-reading form, covering the upper list (ViewList), the
 * journal detail table (TableDenp), the list-mode radio buttons, the manager code box and the
 * reference dialogs. Selecting a single list row starts SelectedViewWorker, and
 * SelectedAreaChangedViewList fills ViewDocument.InputSlipDataList for that header, either from
 * Controller.InputSlipDataListDictionary or from freshly built or fetched slips. Check-box
 * handlers keep m_CheckCount in step with the rows they toggle and push it to the status bar.
 * m_ShowPopupAction lets an evidence dialog wait until the worker is idle, and a new selection
 * discards it. Controller.DataSource.MgrId is shared state that the manager box, the cached slips
 * and ClearBuAll all read or write.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClCommon.ConfirmationSaveData;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClTools.Printing.UI;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.EBTool;
using TORMETO.ClientProxy;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.EDocIntegration;
using TORMETO.UITools;
using TORMETO.Acc.ClientProxy;
using TORMETO.OutputTools;
using TORMETO.BusinessEntity;

#endregion

namespace TORMETO.Acc.Client.Journal.AI40
{
    /// <summary>
    /// カード読み込み画面です。
    /// </summary>
    public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
    {
	    #region プライベートメソッド

        /// <summary>
        /// Returns true only for a body cell when the cursor is in Label or IntraUniSetting mode.
        /// ShowDialogViewClickedCell throws for any other mode, so this check should come before
        /// it.
        /// </summary>
        private bool RequiresShowDialog(CellEventArgs args)
        {
            if(args.ElementType != ViewElementType.Cell)
            {
                return false;
            }

            if(CursorManager.CursorMode != CursorMode.Label
               && CursorManager.CursorMode != CursorMode.IntraUniSetting)
            {
                return false;
            }

            return true;
        }

        private void ShowDialogViewClickedCell(int rowIndex)
        {
            // Selects the whole detail row: the width is the full body column count and the height
            // is 1, starting at column 0.
            TableDenp.SelectedArea = new Rectangle(0, rowIndex, TableDenp.BodyColumns.Count
                                                      , 1);

            switch(CursorManager.CursorMode)
            {
                case CursorMode.Label:
                    this.OpenLabelDialog(rowIndex);
                    break;
                case CursorMode.IntraUniSetting:
                    this.OpenIntranSettingDialog(rowIndex);
                    break;
                default:
                    // Reached for any other cursor mode. Callers avoid it by checking
                    // RequiresShowDialog first.
                    throw AccExceptionFactory.CreateInvalidEnumException("CursorMode");
            } 
        }

        /// <summary>
        /// 指定した行の伝票データを取得します。
        /// </summary>
        /// <param name="selectedIndex">行</param>
        /// <returns>指定した行の伝票</returns>
        public BEDealReceivedJournal GetDenpEntity(int selectedIndex)
        {
            // Starts from an empty entity, so a null or empty slip list gives a blank journal
            // rather than null.
            BEDealReceivedJournal result = new BEDealReceivedJournal();

            List<BEDealReceivedJournal> tmpList = this.ViewDocument.InputSlipDataList;
            if(tmpList != null && tmpList.Count > 0)
            {
                // The index is not range-checked. When the list is non-empty, callers must pass a
                // row inside it or the List indexer throws.
                result = tmpList[selectedIndex];
            }
            return result;
        }

        /// <summary>
        /// リストの選択行がダブルクリックされたときに発生します。
        /// </summary>
        private void ViewList_DoubleClickCell(object sender, CellEventArgs args)
        {
            if(! IsDisplayData)
            {
                return;
            }

            // Clicks on the check-box and voucher columns are ignored here, so a double-click
            // there never opens the detail dialog.
            if(args.CellName == "CellCheckBox" || args.CellName == "CellVouncher")
            {
                return;
            }
            switch(args.ElementType)
            {
                // 明細部をダブルクリックした場合
                case ViewElementType.Cell:
                    {
                        // Marks the detail dialog as opened from the list. SelectButton_Click sets
                        // the same flag to false.
                        Controller.IsKickFromViewList = true;

                        //　遷移先に渡すデータを取得する
                        List<BEDealData> headerList  = ViewDocument.CurrentHeaderList;
                       
                        Rectangle area = ViewList.SelectedArea;
                        // Uses the list's current selection rather than the clicked point, so the
                        // dialog shows the header at the top of the selected area.
                        int rowIndex =  area.Y;
                        
                        using(DetailConfirmDialog dialog = new DetailConfirmDialog(headerList[rowIndex],Controller.XComp))
                        {
                            dialog.Font = this.Font;
                            dialog.ShowDialog(this);
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// 選択ボタンがクリックされたときに発生します。
        /// </summary>
        private void SelectButton_Click(object sender, EventArgs e)
        {
            if(! IsDisplayData)
            {
                return;
            }

            // Marks that the similar-journal dialog did not come from a list double-click.
            Controller.IsKickFromViewList = false;
            
            // The dialog is built before the emptiness check. The using block below still disposes
            // it when that check returns early.
            SelectedJournalDialog dialog = new SelectedJournalDialog(Controller, ViewDocument, DisplaySlipStyle.SingleSlip
                                                                     , ViewDocument.SelectedJournalListViewDataList, Controller.GetBEDealItems(), Controller.DataSource);

            using (dialog)
            {
                if(ViewDocument.SelectedJournalListViewDataList == null
                   || ViewDocument.SelectedJournalListViewDataList.Count == 0)
                {
                    TormetoMessageBox.ShowExclamation(this, "類似する取引データは存在しません。"
                                                  , Controller.ClientInfo.Caption);
                    return;
                }
                dialog.Font = this.Font;
                if(dialog.ShowDialog(this) == DialogResult.OK)
                {
                    //　左側の選択レコードを取得する
                    BEDealData header = ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y];

                    // Converts the slips chosen in the dialog into input lines for the selected
                    // header. An empty result falls back to a new list under the current manager
                    // id.
                    List<BEDealReceivedJournal> journal = Controller.ChangeInputValue(ViewDocument.SelectedJournalDialogInputSlipDataList, header);

                    if(journal.Count == 0)
                    {
                        journal = Controller.CreateDealReceivedJournalList(header, Controller.DataSource.MgrId);
                    }
                    // Lines are appended only after the list is settled, so both the converted
                    // list and the fallback list get them.
                    journal = Controller.AddInitialLine(journal, header);

                    ViewDocument.InputSlipDataList = journal;

                    // Caches the list by header id. SelectedAreaChangedViewList reuses it when
                    // this header is selected again, so the user's choice survives moving around
                    // the list.
                    Controller.InputSlipDataListDictionary[header.Id] = ViewDocument.InputSlipDataList;

                    // The table is cleared before FinishTableDenp rebuilds it from the new
                    // InputSlipDataList, so no stale rows stay behind.
                    ClearTableDenpContainer();

                    FinishTableDenp();

                    ChangeBackColorActiveView(false);
                }
            }
            
        }
        
        /// <summary>
        /// Runs the base change handling first, then resets the mouse cursor, but only while data
        /// is shown.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            base.ValueChanged();

            if (this.IsDisplayData)
            {
                CursorManager.InitializeMouseCursor();
            }
        }

      
        /// <summary>
        /// リストがフォーカスを取得するときに発生します。
        /// </summary>
        private void ViewList_Enter(object sender, EventArgs e)
        {
            // The list has focus, so it gets the active back colour. TableDenp_Enter passes false
            // to switch it back.
            ChangeBackColorActiveView(true);
        }

        /// <summary>
        /// 伝票部がフォーカスを取得するときに発生します。
        /// </summary>
        private void TableDenp_Enter(object sender, EventArgs e)
        {
            ChangeBackColorActiveView(false);
            // With several list rows selected there is no single header to edit, so the detail
            // data is replaced by an empty list.
            if (ViewList.SelectedArea.Height > 1)
            {
                ViewDocument.InputSlipDataList = new List<BEDealReceivedJournal>();
            }
        }

        private void ViewList_SelectedAreaChanged(object sender, EventArgs e)
        {
            // Transfer info and the tax breakdown label are reset on every selection change, even
            // when the handler returns early below.
            ShowTableDenpTransferInfo();
            TaxBreakdownTormetoLabel.Text = string.Empty;

            // An empty selection (height 0 or less) stops here, before the detail table is
            // cleared.
            if (ViewList.SelectedArea.Height <= 0)
            {
                return;
            }

            this.ClearTableDenpContainer();

            // A multi-row selection blocks file drops. The drag handlers check TableDenp.AllowDrop
            // and refuse the drop while it is false.
            if (ViewList.SelectedArea.Height > 1)
            {
                SplitContainer.Panel2.AllowDrop = false;
                TableDenp.AllowDrop = false;
                return;
            }

            // While KickInfoJournalNotifyUpdate is set, no background fetch starts for the new
            // row.
            if(KickInfoJournalNotifyUpdate != null)
            {
                return;
            }

            // A fetch for an earlier row is still running. The flag records that a newer selection
            // arrived, the pending evidence popup is dropped so it cannot open for the old row,
            // and the worker is asked to cancel.
            if(this.SelectedViewWorker.IsBusy)
            {
                m_IsMultiplyGettingData = true;
                
                if(TableDenp.DataRowCount > 0)
                {
                    // Repaints the detail panel straight away when it still has rows, rather than
                    // waiting for the cancelled work to finish.
                    SplitContainer.Panel2.Update();
                }
                m_ShowPopupAction = null;
                this.SelectedViewWorker.CancelAsync();
            }
            else
            {
                m_IsMultiplyGettingData = false;
                this.SelectedViewWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// リストの選択範囲が変更された時の処理
        /// </summary>
        /// <param name="isCancel">キャンセルされたかどうか</param>
        private void SelectedAreaChangedViewList(bool isCancel)
        {
            // A cancelled fetch leaves the current detail data as it is.
            if (isCancel)
            {
                return;
            }

            BEDealData headerData = ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y];
            if (ViewList.SelectedArea.Height == 1)
            {
                // Headers that are already transferring skip the similar-journal lookup and load
                // their slips directly in the else branch.
                if (ViewDocument.GetSelectedHeaderOrNull(ViewList.SelectedArea.Y).State != TransferState.Transferring)
                {
                    Controller.SetLikeHeaderDataList(headerData, ViewDocument,
                            Controller.Condition.DealDataCondition.OtherBelongingBase);

                    // A list cached by SelectButton_Click wins over a fresh build. Its first line
                    // must exist, because its MgrId is read to restore the manager.
                    if (Controller.InputSlipDataListDictionary.ContainsKey(headerData.Id))
                    {
                        ViewDocument.InputSlipDataList = Controller.InputSlipDataListDictionary[headerData.Id];
                        var mgrid = ViewDocument.InputSlipDataList[0].MgrId;
                        // A first line with manager id 0 keeps the current DataSource.MgrId. For
                        // example, a cached MgrId of 0 with a current value of 12 leaves 12 in
                        // place.
                        if (mgrid == 0)
                        {
                            mgrid = Controller.DataSource.MgrId;
                        }
                        Controller.DataSource.MgrId = mgrid;
                    }
                    else
                    {
                        // When there are no similar journals, a fresh slip list is built under the
                        // logged-on user's initial manager. DataSource.MgrId is then set to that
                        // same value so later edits match.
                        if(ViewDocument.SelectedJournalListViewDataList == null || ViewDocument.SelectedJournalListViewDataList.Count == 0)
                        {
                            ViewDocument.InputSlipDataList = new List<BEDealReceivedJournal>();
                            ViewDocument.InputSlipDataList = Controller.CreateDealReceivedJournalList(headerData, Controller.DataSource.LogOnUser.InitMgrId);
                            Controller.DataSource.MgrId = Controller.DataSource.LogOnUser.InitMgrId;
                            ViewDocument.InputSlipDataList = Controller.AddInitialLine(ViewDocument.InputSlipDataList, headerData);
                        }
                        else
                        {
                            // When similar journals exist, the first one is used as the template,
                            // passed with the selected list row.
                            Controller.GetInputSlip(ViewDocument.SelectedJournalListViewDataList[0], ViewDocument,"AI40MainFormGetInputSlip", ViewList.SelectedArea.Y);
                        }

                    }
                }
                else
                {
                    // Transferring headers are loaded from themselves, with row -1 instead of a
                    // list row.
                    Controller.GetInputSlip(headerData, ViewDocument,"AI40MainFormGetInputSlip", -1);
                }
            }
            
        }

        /// <summary>
        /// The Space key toggles check boxes across the selected rows. The first editable row sets
        /// the direction, and only rows sharing its value are flipped.
        /// </summary>
        private void ViewList_KeyDown(object sender, KeyEventArgs args)
        {
            // スペースキー以外は処理無し
            if(args.KeyCode != Keys.Space)
            {
                return;
            }

            bool check = false;

            int i = ViewList.SelectedArea.Top;
            // Finds the first row that is enabled and not read-only. If there is none, i ends at
            // Bottom and the second loop does nothing.
            for(; i < ViewList.SelectedArea.Bottom; i++)
            {
                if(ViewList.Rows[i].Columns[0].Cells[0].Enabled && ! ViewList.Rows[i].Columns[0].Cells[0].ReadOnly)
                {
                    check = (bool) ViewList.GetCellValue(i, "CellCheckBox");
                    break;
                }
            }

            // Example: rows 2 to 4 are selected, row 2 is read-only and row 3 is unchecked. Then
            // check is false, and rows 3 and 4 that are unchecked become checked. A row 4 that was
            // already checked stays checked.
            for(int j = i; j < ViewList.SelectedArea.Bottom; j++)
            {
                // Rows past DataRowCount are skipped. Comparing with check before toggling keeps
                // m_CheckCount correct, because ChangeTransferChecked adds or subtracts without
                // looking at the old value.
                if(j < ViewList.DataRowCount && (bool) ViewList.GetCellValue(j, "CellCheckBox") == check)
                {
                    ChangeTransferChecked(j, ! check);
                }
            }
        }

        /// <summary>
        /// チェックフラグに合わせてチェック件数を変更する
        /// </summary>
        /// <param name="index">ビュー行番号</param>
        /// <param name="check">チェックフラグ</param>
        private void ChangeTransferChecked(int index, bool check)
        {
            // Returns only when the cell is both disabled and read-only.
            if(! ViewList.Rows[index].Columns[0].Cells[0].Enabled 
               && ViewList.Rows[index].Columns[0].Cells[0].ReadOnly)
            {
                return;
            }
            // The grid cell and the document's checked state are written together so they stay in
            // step.
            ViewList.SetCellValue(index, "CellCheckBox", check);
            ViewDocument.SetChecked(index, check);
            // Example: with m_CheckCount at 3, unchecking one row gives 2, and the status shows 2
            // against ViewList.DataRowCount.
            if(! check)
            {
                m_CheckCount--;
            }
            else
            {
                m_CheckCount++;
            }
            SetStatusMessage(m_CheckCount.ToString(), ViewList.DataRowCount.ToString());
        }
        
        private void ViewList_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            // No tip is set while the list is empty or the hovered row has no header.
            if (ViewList.DataRowCount <= 0)
            {
                return;
            }
            BEDealData headerData = ViewDocument.GetSelectedHeaderOrNull(e.Point.Y);
            if (null == headerData)
            {
                return;
            }
            // Only these columns get header text as a tip. Other column names leave e.TipText
            // untouched.
            switch (e.CellName)
            {
                case "CellSummary":
                    e.TipText = headerData.Summary;
                    break;
                case "CellURL":
                    e.TipText = headerData.URL;
                    break;
                case "CellText1":
                    e.TipText = headerData.Text1;
                    break;
                case "CellText2":
                    e.TipText = headerData.Text2;
                    break;
                case "CellText3":
                    e.TipText = headerData.Text3;
                    break;
                case "CellText4":
                    e.TipText = headerData.Text4;
                    break;
                case "CellText5":
                    e.TipText = headerData.Text5;
                    break;
            }
        }

        private void TableDenp_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            // GetDenpEntity returns a blank entity for an empty list, so the label lookup below
            // then searches for that blank entity's LabelId.
            BEDealReceivedJournal data = GetDenpEntity(e.Point.Y);
            if(null == data)
            {
                return;
            }

            if(e.CellName == "Label")
            {
                // Finds the label whose Id matches the line's LabelId. With no match, the tip is
                // left untouched.
                BELabel entity = Controller.ConditionData.LabelList.Find(delegate(BELabel target)
                                                   {
                                                       return target.Id == data.LabelId;
                                                   });
                if(null == entity)
                {
                    return;
                }

                // Shows the line's LabelString only for a real label, meaning not empty and with a
                // positive id. Otherwise the tip is cleared.
                if(! BELabel.IsNullOrEmpty(entity) && entity.Id > 0)
                {
                    e.TipText = data.LabelString;   
                }
                else
                {
                    e.TipText = string.Empty;
                }

            }
        }
       
        private void TableDenp_DragDrop(object sender, DragEventArgs e)
        {
            // Only a drop that DragEnter or DragOver accepted as Copy gets past this point. The
            // row highlight is cleared either way after an accepted drop.
            if (e.Effect != DragDropEffects.Copy)
            {
                return;
            }

            Point clientPoint = TableDenp.PointToClient(new Point(e.X, e.Y));
            int rowIndex = TableDenp.GetBodyRowIndex(clientPoint);

            ClearColumnStyle();
        }
       
        private void TableDenp_DragEnter(object sender, DragEventArgs e)
        {
            // Drops are refused for program id "AG10", before a controller exists, or while
            // TableDenp.AllowDrop is false. ViewList_SelectedAreaChanged turns it off for
            // multi-row selections.
            if (ProgramId == "AG10" || Controller == null || !TableDenp.AllowDrop)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            Point clientPoint = TableDenp.PointToClient(new Point(e.X, e.Y));
            int rowIndex = TableDenp.GetBodyRowIndex(clientPoint);

            // Only dragged files (FileDrop) over an existing data row are accepted.
            if (TableDenp.DataRowCount <= rowIndex)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void TableDenp_DragLeave(object sender, EventArgs e)
        {
            if (ProgramId == "AG10" || Controller == null || !TableDenp.AllowDrop)
            {
                return;
            }
            ClearColumnStyle();
        }

        /// <summary>
        /// Highlights the detail row under the cursor. Only one row is highlighted at a time,
        /// because ClearColumnStyle clears every row before the new style is set.
        /// </summary>
        private void TableDenp_DragOver(object sender, DragEventArgs e)
        {
            if (ProgramId == "AG10" || Controller == null || !TableDenp.AllowDrop)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            Point clientPoint = TableDenp.PointToClient(new Point(e.X, e.Y));
            int rowIndex = TableDenp.GetBodyRowIndex(clientPoint);

            // If the row already has a style, it is the row highlighted on an earlier pass, so
            // nothing is redrawn.
            if (TableDenp.Rows[rowIndex]?.Style != null)
            {
                return;
            }

            // A position outside the body rows (-1) is still accepted as Copy, but with no row
            // highlighted.
            if (rowIndex == -1)
            {
                e.Effect = DragDropEffects.Copy;
                ClearColumnStyle();
                return;
            }

            if (TableDenp.DataRowCount <= rowIndex)
            {
                e.Effect = DragDropEffects.None;
                ClearColumnStyle();
                return;
            }

            e.Effect = DragDropEffects.Copy;
            ClearColumnStyle();
            // Resets all row styles, then marks the hovered row in NavajoWhite and repaints.
            TableDenp.Rows[rowIndex].Style = new TormetoColumnStyle
            {
                BackColor = Color.NavajoWhite
            };
            TableDenp.Refresh();
        }

        private void ClearColumnStyle()
        {
            // Clears every data row's style, so a highlight never outlives the drag.
            for (int i = 0; i < TableDenp.DataRowCount; i++)
            {
                TableDenp.Rows[i].Style = null;
            }
            TableDenp.Refresh();
        }

        private void ChangeViewListData()
        {
            // 初期化中は処理を行わない。
            if (Controller != null)
            {
                this.Cursor = Cursors.WaitCursor;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 一覧表示モード"一覧表示"が選択されたとき
        /// </summary>
        private void RadioDataList_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both checking and unchecking, so ListMode decides whether
            // this button became active or only needs its colour reset.
            if(this.ListMode == ListMode.DataList)
            {
                this.RadioDataList.BackColor = Color.FromArgb(255, 224, 192);
                ChangeViewListData();
                m_StatusMessage.Visible = true;
                m_StatusListItemCount.Visible = false;
                // The check count starts again from 0 in this mode, and the item-count panel is
                // hidden in favour of the check-count message.
                m_CheckCount = 0;
                SetStatusMessage(m_CheckCount.ToString(), ViewList.DataRowCount.ToString());
                UpdateStatusListItemCount(0);

                // Adds a copy of each transfer header to TransferImplementHeaderListDuplicateData,
                // using Clone on BEHeader and keeping its Checked and IsExistFlag values.
                this.ViewDocument.TransferImplementHeaderList.ForEach(header =>
                {
                    Controller.TransferImplementHeaderListDuplicateData.Add(
                        new BETransferImplementHeader()
                        {
                            BEHeader = header.BEHeader.Clone(),
                            Checked = header.Checked,
                            IsExistFlag = header.IsExistFlag
                        });
                });

                this.UpdateForm();

                // Records a view switch as the current operation before OnEditTotal recalculates
                // totals.
                Controller.CurrentOperation = CurrentOperation.Switch;

                this.OnEditTotal();
            }
            else
            {
                this.RadioDataList.BackColor = SystemColors.Control;
            }
        }

        private void RadioDuplicateData_CheckedChanged(object sender, EventArgs e)
        {
            if(this.ListMode == ListMode.DuplicateData)
            {
                this.RadioDuplicateData.BackColor = Color.FromArgb(255, 224, 192);
                ChangeViewListData();

                m_StatusListItemCount.Visible = true;
                m_StatusMessage.Visible = false;

                // The duplicate view is only prepared when the list has rows and exactly one row
                // is selected. Otherwise only the colour and status panels change.
                if(this.ViewList.DataRowCount > 0)
                {
                    if(this.ViewList.SelectedArea.Height == 1)
                    {
                        // Adds copies of the current transfer headers to
                        // TransferImplementHeaderListCopy, then stores the list's input frame
                        // position as X followed by Y in ViewListPoint.
                        this.ViewDocument.TransferImplementHeaderList.ForEach(p =>
                        {
                            Controller.TransferImplementHeaderListCopy.Add(
                                new BETransferImplementHeader
                                {
                                    BEHeader = p.BEHeader.Clone(),
                                    Checked = p.Checked,
                                    IsExistFlag = p.IsExistFlag
                                });
                        });
                        Controller.ViewListPoint.Add(this.ViewList.InputFrame.X);
                        Controller.ViewListPoint.Add(this.ViewList.InputFrame.Y);
                        // The header of the selected row becomes SelectedListViewData before
                        // UpdateForm redraws the form.
                        this.SelectedListViewData = this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y];                        
                        this.UpdateForm();
                        
                        Controller.CurrentOperation = CurrentOperation.Switch;
                        this.OnEditTotal();
                        m_CheckCount = 0;
                        SetStatusMessage(m_CheckCount.ToString(), ViewList.DataRowCount.ToString());
                        UpdateStatusListItemCount(1);
                    }
                }
            }
            else
            {
                this.RadioDuplicateData.BackColor = SystemColors.Control;
            }
        }
        
        /// <summary>
        /// 一括選択ボタンクリックイベント
        /// </summary>
        private void ButtonAllSelect_Click(object sender, EventArgs e)
        {
            // The count is rebuilt from zero, so only rows whose check box is enabled and editable
            // are counted.
            m_CheckCount = 0;
            for(int i = 0; i < this.ViewList.DataRowCount; i++)
            {
                //チェックボックスが変更可能時にのみチェックをつける
                if(this.ViewList.Rows[i].Columns[0].Cells[0].Enabled
                   && this.ViewList.Rows[i].Columns[0].Cells[0].ReadOnly == false)
                {
                    this.ViewList.SetCellValue(i, "CellCheckBox", true);
                    ViewDocument.SetChecked(i, true);
                    m_CheckCount++;
                }
                else
                {
                    // Locked rows are forced to unchecked, so after select-all the checked rows
                    // are exactly the editable ones.
                    this.ViewList.SetCellValue(i, "CellCheckBox", false);
                    ViewDocument.SetChecked(i, false);
                }
            }
            SetStatusMessage(m_CheckCount.ToString(), ViewList.DataRowCount.ToString());
        }

        /// <summary>
        /// 一括解除ボタンクリックイベント
        /// </summary>
        private void ButtonAllCancel_Click(object sender, EventArgs e)
        {
            // Unlike select-all, this clears every row, locked rows included, so the count can
            // safely be set to 0.
            for(int i = 0; i < this.ViewList.DataRowCount; i++)
            {             
                this.ViewList.SetCellValue(i, "CellCheckBox", false);
                ViewDocument.SetChecked(i, false);
            }
            m_CheckCount = 0;
            SetStatusMessage(m_CheckCount.ToString(), ViewList.DataRowCount.ToString());
        }
        

        #endregion

        #region プロパティ

        protected override TormetoCommandManager MainCommandManager
        {
            // Hands this form's CommandManager to the base report form.
            get { return CommandManager; }
        }

        #endregion

        #region 範囲選択照会表示処理

        private void ShowEvidenceDialog(CellEventArgs args)
        {
            bool showDialogWhenClosed = false;

            // Opens the dialog in its show-when-closed mode only when the voucher cell shows the
            // e-document link stamp or the invoice stamp.
            if(args.CellName == "CellVouncher"
                && (ViewList.GetCellValue(args.Point.Y, "CellVouncher").Equals(m_EDocLinkStampIndex) 
                    || ViewList.GetCellValue(args.Point.Y, "CellVouncher").Equals(m_InvoiceStampIndex)))
            {
                showDialogWhenClosed = true;
            }

            var headerData = ViewDocument.TransferImplementHeaderList[args.Point.Y].BEHeader;

            // While a list fetch is running, the dialog is stored in m_ShowPopupAction instead of
            // opening. A later selection change clears it.
            if(SelectedViewWorker.IsBusy)
            {
                m_ShowPopupAction = () =>
                                  {
                                      Controller.ShowEvidenceDialog(headerData, showDialogWhenClosed);
                                  };
            }
            else
            {
                Controller.ShowEvidenceDialog(headerData, showDialogWhenClosed);
            }
        }
        
        
        private void ShowEvidenceDialog(int rowIndex)
        {
            // A negative row opens the evidence dialog for an empty BEDealData.
            if(rowIndex < 0)
            {
                Controller.ShowEvidenceDialog(new BEDealData(), false);
                return;
            }
            
            Controller.ShowEvidenceDialog(ViewDocument.TransferImplementHeaderList[rowIndex].BEHeader, false);
        }
                

#endregion

        #region サイン部コントロールイベント

        /// <summary>
        /// サインセット
        /// SelectedDataChanged
        /// </summary>
        private void CodeSetMgr_SelectedDataChanged(object sender, EventArgs e)
        {
            // Stays 0 when the selection is not a BEMgrEx or its Target is not a BEMgr.
            int mgrId = 0;

            BEMgrEx entityEx = this.CodeSetMgr.SelectedData as BEMgrEx;

            if (entityEx != null)
            {
                BEMgr entity = entityEx.Target as BEMgr;
                mgrId = entity != null ? entity.Id : 0;
            }

            // 同じ値の場合処理を抜ける
            if (mgrId == this.Controller.DataSource.MgrId)
            {
                return;
            }
            this.Controller.DataSource.MgrId = mgrId;

            // The reference dialog's lock is updated for the new manager id.
            m_RefDialogEx.UpdateKmkWindLock(this.Controller.DataSource.MgrId);

            if(this.m_IsInitializing == false)
            {
                // Departments are cleared only after initialisation, and only when the selected
                // list header has not been transferred.
                if(ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].State == TransferState.UnTransfer)
                {
                    ClearBuAll(mgrId);
                }
            }

            // The department list and the initial department are refreshed only when departments
            // are managed and the new manager id resolves to a known manager.
            if(this.Comp.BuManageMode != BuManageMode.NotManage 
               && Controller.JournalMasters.GetMgr(Controller.DataSource.MgrId, false) != null)
            {
                if (this.m_RefDialogBu != null)
                {
                    this.m_RefDialogBu.Items.Clear();
                    this.m_RefDialogBu.Items.AddRange(Controller.JournalMasters.GetFilteredBuExList(Controller.DataSource.MgrId));
                }
                Controller.DataSource.InitialBu = Controller.JournalMasters.GetInitialBu(Controller.DataSource.MgrId, false);
            }
        }

        private void CodeSetMgr_Enter(object sender, EventArgs e)
        {
            // DataSource.MgrId is synced from the current selection when it is a BEMgrEx, before
            // the controller is told that input has started.
            BEMgrEx entityEx = this.CodeSetMgr.SelectedData as BEMgrEx;
            if(entityEx != null)
            {
                BEMgr entity = entityEx.Target as BEMgr;
                this.Controller.DataSource.MgrId = entity != null ? entity.Id : 0;
            }
            if(this.Controller != null)
            {
                this.Controller.EnterInput();
            }
        }
        #endregion


        /// <summary>
        /// サインコードが変更された場合のみ、該当データのサインコードに保存
        /// </summary>
        /// <param name="row">行</param>
        private void SetInputSlipDataMgr(int row)
        {
            // The id is written only when it differs from the current manager id.
            if(ViewDocument.InputSlipDataList[row].MgrId != Controller.DataSource.MgrId)
            {
                ViewDocument.InputSlipDataList[row].MgrId = Controller.DataSource.MgrId;
            }
        }

        #region "画面上部のヒントオブジェクト"

        /// <summary>
        /// 試算情報ラベルを再描画します。
        /// </summary>
        private void RefreshCalcInfo()
        {
            // Picks the first tip slot: 0 when ApplicationConfig.AppId is "Psc20", otherwise 1.
            // The debit text goes in that slot and the credit text in the next one, so the slots
            // are 0 and 1 in the first case and 1 and 2 in the second.
            int defaultTipIndex = ApplicationConfig.AppId == "Psc20" ? 0 : 1;
            if (this.TableDenp.SelectedArea.Height == 1)
            {
                BEDealReceivedJournal data = GetDenpEntity(this.TableDenp.SelectedArea.Y);

                // With a single detail row selected, each side shows its tax calculation mode when
                // IsShowTaxCalcMode allows it. Otherwise it shows six ideographic spaces, keeping
                // the label the same width.
                if(this.IsShowTaxCalcMode(data.MainElements))
                {
                    this.CalculateInfo.SetText(defaultTipIndex,
                        string.Format("【 借方 : {0} 】", TermTool.GetEnumFieldText(data.MainElements.TaxCalcMode)));
                }
                else
                {
                    this.CalculateInfo.SetText(defaultTipIndex,
                        string.Format("【 借方 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000"));
                }

                defaultTipIndex++;

                if(this.IsShowTaxCalcMode(data.MatchElements))
                {
                    this.CalculateInfo.SetText(defaultTipIndex,
                        string.Format("【 貸方 : {0} 】", TermTool.GetEnumFieldText(data.MatchElements.TaxCalcMode)));
                }
                else
                {
                    this.CalculateInfo.SetText(defaultTipIndex,
                        string.Format("【 貸方 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000"));
                }
            }
            else
            {
                // With no single row selected, both slots are reset to the blank placeholder.
                this.CalculateInfo.SetText(defaultTipIndex,
                string.Format("【 借方 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000"));

                defaultTipIndex++;


                this.CalculateInfo.SetText(defaultTipIndex,
                    string.Format("【 貸方 : {0} 】", "\u3000\u3000\u3000\u3000\u3000\u3000"));
            }
        }

        private bool IsShowTaxCalcMode(BEDealJournalElements elements)
        {
            // True when the mode was set by hand, an account is set, or a tax class is set. For
            // example, KmkId 0 with TaxClassId 5 gives true, and KmkId 0 with TaxClassId 0 and no
            // manual mode gives false.
            return elements.IsManualSetTaxCalcMode || elements.KmkId != 0 || elements.KmkId == 0 && elements.TaxClassId != 0;
        }
        #endregion

        /// <summary>
        /// サイン変更時に、全行の部門をクリアします。
        /// </summary>
        /// <param name="mgrId">サインID</param>
        private void ClearBuAll(int mgrId)
        {
            // rowIndex only moves forward while departments are managed, because that is the only
            // case that writes to the table.
            int rowIndex = 0;

            //初期化
            ViewDocument.InputSlipDataList.ForEach(data =>
                                                   {
                                                       // Department ids on both sides are reset for every
                                                       // line, whatever the manage mode.
                                                       data.MainElements.BuId = 0;
                                                       data.MatchElements.BuId = 0;

                                                       if(Controller.GetBuManageMode != BuManageMode.NotManage)
                                                       {
                                                           TableDenp.SetCellValue(rowIndex, "BuCodeMain", string.Empty);
                                                           TableDenp.SetCellValue(rowIndex, "BuTextMain", string.Empty);
                                                           TableDenp.SetCellValue(rowIndex, "BuCodeMatch", string.Empty);
                                                           TableDenp.SetCellValue(rowIndex, "BuTextMatch", string.Empty);
                                                           rowIndex++;
                                                       }

                                                       // Every line takes the new manager id, keeping the
                                                       // slips consistent with DataSource.MgrId.
                                                       data.MgrId = mgrId;
                                                   });
        }

        private void RefDialog_VisibleChanged(object sender, EventArgs e)
        {

            Form form = sender as Form;

            // Handles only non-modal dialogs once they are hidden. A modal dialog is handled in
            // RefDialog_FormClosed, so each dialog's result is processed in one place.
            if(form.Modal || form.Visible)
            {
                return;

            }

            // The sender is matched by reference against each dialog field to choose its result
            // handler. A sender matching none of them only refreshes the cells.
            if(sender as AccRefDialog<BERefEntityEx> == this.m_RefDialogEx)
            {
                this.RefDialogEntityExClosed(m_RefDialogEx.DialogResult);
            }
            else if(sender as AccRefDialog<BETaxClass> == this.m_RefDialogTax)
            {
                this.RefDialogTaxClassClosed(m_RefDialogTax.DialogResult);
            }
            else if(sender as AccRefDialog<BEBuEx> == this.m_RefDialogBu)
            {
                this.RefDialogBuClosed(m_RefDialogBu.DialogResult);
            }
            else if(sender as AccRefDialog<BERem> == this.m_RefDialogRem)
            {
                this.RefDialogRemClosed(m_RefDialogRem.DialogResult);
            }
            else if(sender as AccRefDialog<BEAuto> == this.m_RefDialogAuto)
            {
                this.RefDialogAutoClosed(m_RefDialogAuto.DialogResult);
            }
            // Redraws the detail cells so values set by the result handler appear.
            this.TableDenp.RefreshCellValues();

        }

        /// <summary>
        /// 検索ダイアログを閉じた時に行う処理を定義します。
        /// </summary>
        private void RefDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only modal dialogs are handled here. Non-modal ones are dispatched by
            // RefDialog_VisibleChanged when they are hidden.
            if(!(sender as Form).Modal)
            {
                return;
            }

            // Uses the same reference matching as RefDialog_VisibleChanged, but does not refresh
            // the cells afterwards.
            if(sender as AccRefDialog<BERefEntityEx> == this.m_RefDialogEx)
            {
                RefDialogEntityExClosed(this.m_RefDialogEx.DialogResult);
            }
            else if(sender as AccRefDialog<BETaxClass> == this.m_RefDialogTax)
            {
                RefDialogTaxClassClosed(this.m_RefDialogTax.DialogResult);
            }
            else if(sender as AccRefDialog<BEBuEx> == this.m_RefDialogBu)
            {
                RefDialogBuClosed(this.m_RefDialogBu.DialogResult);
            }
            else if(sender as AccRefDialog<BERem> == this.m_RefDialogRem)
            {
                RefDialogRemClosed(this.m_RefDialogRem.DialogResult);
            }
            else if(sender as AccRefDialog<BEAuto> == this.m_RefDialogAuto)
            {
                RefDialogAutoClosed(this.m_RefDialogAuto.DialogResult);
            }
        }

    }
}
