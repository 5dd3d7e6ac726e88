/*
 * Decides, each time the command manager asks, whether each command of the journal form is
 * enabled, checked or visible, and handles clicks and selection changes in the header list
 * (ViewList) and the slip detail table (TableDenp). The update handler is one chain of branches
 * keyed on the command item. Most of its tests read the same shared state: the worker's busy flag,
 * m_IsActiveView (true when the list has focus, false when the detail table has it), ListMode, and
 * the selected ViewList row, which indexes ViewDocument's header lists. In this file,
 * m_IsActiveView is written only by SwitchActiveView and ChangeBackColorActiveView, which also
 * recolor the view headers to match. ShowTableDenpTransferInfo and ShowBreakdownInfo fill labels
 * from the selected header.
 */
using System;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
	public sealed partial class MainForm : TORMETO.Acc.ClTools.ReportOutputMainFormBase, ICursorOwner
	{
		#region コマンド

		/// <summary>
		/// メニューが更新される時に呼ばれます。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CommandManager_UpdateCommandUI(object sender, TORMETO.Controls.CommandItemEventArgs e)
		{
			//帳票出力コマンド
			//印刷実行中以外、実行、画面切り替え、終了、ヘルプ以外を不活性にする
			if (SelectedViewWorker.IsBusy
				&& (e.CommandItem != CommandClose)
				&& (e.CommandItem != CommandDetail)
				&& (e.CommandItem != CommandHelpContents)
				&& (e.CommandItem != CommandHelpKeyword)
				&& (e.CommandItem != CommandHelpSearch)
				&& (e.CommandItem != CommandActiveMenu)
				&& (e.CommandItem != CommandAllSelect))
			{
				// While the worker is busy, every command outside the exclusion list is disabled.
				// Each such update also disables the neighbouring menu items, the Execute menu
				// item and both radio buttons, whichever command is being updated. Close, Detail,
				// help, ActiveMenu and AllSelect skip this and go on to their own branches, so
				// they stay usable during the run.
				e.CommandItem.Enabled = false;
				EditItemPreviousDealData.Enabled = false;
				EditItemNextDealData.Enabled = false;
				EditItemCondition.Enabled = false;
				FileItemExecute.Enabled = false;
				RadioDataList.Enabled = false;
				RadioDuplicateData.Enabled = false;
			}
			else if (e.CommandItem == CommandExecute)
			{
				//表示モード切替え
				e.CommandItem.Enabled = ListMode == ListMode.DataList && m_CheckCount > 0;
				// Execute needs data-list mode and at least one checked transfer (m_CheckCount).
				// The same update also drives the view-mode radio buttons. Both need at least one
				// list row, and the duplicate-data radio also needs exactly one list row selected.
				if (ViewList.DataRowCount > 0)
				{
					RadioDataList.Enabled = true;
					if (ViewList.SelectedArea.Height == 1)
					{
						RadioDuplicateData.Enabled = true;
					}
					else
					{
						RadioDuplicateData.Enabled = false;
					}
				}
				else
				{
					RadioDataList.Enabled = false;
					RadioDuplicateData.Enabled = false;
				}
				//案内ラベル表示切替え
				if (this.ListMode == ListMode.DuplicateData && ViewList.DataRowCount == 1)
				{
					// The guide label appears only in duplicate-data mode when the list holds
					// exactly one row.
					this.SameDataGuideLabel.Visible = true;
				}
				else
				{
					this.SameDataGuideLabel.Visible = false;
				}
			}
			else if (e.CommandItem == CommandCondition)
			{
				// Condition and Total have no further precondition once the busy check has been
				// passed.
				e.CommandItem.Enabled = true;
			}
			else if (e.CommandItem == CommandTotal)
			{
				e.CommandItem.Enabled = true;
			}
			else if (e.CommandItem == CommandAllSelect)
			{ //全明細選択
				// Only the all-select and all-cancel buttons are set here. The loop enables both
				// as soon as one row's CellState text equals the display name of the Data state.
				// It leaves both disabled when the list is empty or no row matches.
				TORMETO.Controls.TormetoView activeView = this.ViewList;
				if (activeView == null)
				{
					e.CommandItem.Enabled = false;
					return;
				}
				bool all = false;
				for (int index = 0; index < activeView.DataRowCount; index++)
				{
					if (activeView.GetCellValue(index, "CellState").ToString().Equals(Transfer.ModeName(TransferState.Data)))
					{
						all = true;
						break;
					}
				}
				this.ButtonAllSelect.Enabled = all;
				this.ButtonAllCancel.Enabled = all;
			}
			// 部門情報初期化メニュー
			else if (e.CommandItem == CommandItemInitBuSetting)
			{
				// Initialising the department setting needs a nonzero manager id in the data
				// source and a modifiable table status.
				e.CommandItem.Enabled = Controller.DataSource.MgrId != 0
					&& IsTableStatusModify();
			}
			// 部門別範囲コマンド
			else if (e.CommandItem == CommandItemBuGroupChange)
			{
				// Enabled only when slip data is loaded and has at least one entry; a null
				// document or slip list leaves it disabled.
				e.CommandItem.Enabled = ViewDocument?.InputSlipDataList != null
					&& ViewDocument?.InputSlipDataList.Count != 0;
			}
			else if (e.CommandItem == CommandPreviousDealData)
			{
				//取引展開表示以外か？
				if (this.IsDisplayData == false ||
					this.SelectedHeader == null ||
					this.IsSingleLineSelect == false)
				{
					// Moving to the previous or next deal needs deal display active, a selected
					// header and a single selected list line.
					e.CommandItem.Enabled = false;
					return;
				}
				e.CommandItem.Enabled = true;
			}
			else if (e.CommandItem == CommandNextDealData)
			{
				//取引展開表示以外か？
				if (this.IsDisplayData == false ||
					this.SelectedHeader == null ||
					this.IsSingleLineSelect == false)
				{
					e.CommandItem.Enabled = false;
					return;
				}
				e.CommandItem.Enabled = true;
			}
				//***** 行挿入 *****
			else if (e.CommandItem == this.CommandRowInsert)
			{
				// Row insert works on the detail table, so the table must be the active view
				// (m_IsActiveView false). Exactly one list row must be selected, and its header
				// must be in the Data state. The table must have one row selected and no
				// multi-area selection. In duplicate-data mode the matching implement header also
				// needs IsExistFlag. Any failed test falls through to disabled.
				if (m_IsActiveView == false)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						// The list row index ViewList.SelectedArea.Y is used directly as an index
						// into CurrentHeaderList and TransferImplementHeaderList, so both lists
						// are expected to line up with the list rows.
						if (ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].State == TransferState.Data)
						{
							if (this.ListMode == ListMode.DuplicateData)
							{
								e.CommandItem.Enabled = TableDenp.SelectedArea.Height == 1
																		&& TableDenp.SelectedMultiArea.Count() == 0
																		&& IsEnableInsertFunction()
																		&& ViewDocument.TransferImplementHeaderList[ViewList.SelectedArea.Y].IsExistFlag;
							}
							else
							{
								e.CommandItem.Enabled = TableDenp.SelectedArea.Height == 1
																		&& TableDenp.SelectedMultiArea.Count() == 0
																		&& IsEnableInsertFunction();
							}
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (e.CommandItem == this.CommandRowDelete)
			{
				// Unlike insert, delete accepts any nonzero detail selection height, so several
				// table rows can be deleted at once. It still needs a Data-state header and, in
				// duplicate-data mode, an existing implement header.
				if (m_IsActiveView == false && TableDenp.DataRowCount > 0)
				{
					if (TableDenp.SelectedArea.Height != 0)
					{
						if (ViewList.SelectedArea.Height == 1)
						{
							if (ViewDocument.GetSelectedHeaderOrNull(ViewList.SelectedArea.Y).State == TransferState.Data)
							{
								if (this.ListMode == ListMode.DuplicateData)
								{
									if (ViewDocument.TransferImplementHeaderList[ViewList.SelectedArea.Y].IsExistFlag == false)
									{
										e.CommandItem.Enabled = false;
										return;
									}
								}
								e.CommandItem.Enabled = true;
								return;
							}
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (e.CommandItem == this.CommandRowCopy)
			{
				// Copy checks neither the header state nor the list mode. It needs the detail
				// table active, one list row with no multi-area selection, no locked master in the
				// document, and at least one detail row selected.
				if ((m_IsActiveView == false) &&
					(ViewList.SelectedArea.Height == 1) &&
					(ViewList.SelectedMultiArea.Count() == 0) &&
					ViewDocument.ExistsLockMaster == false)
				{
					e.CommandItem.Enabled = (this.TableDenp.SelectedArea.Height >= 1);
				}
				else
				{
					e.CommandItem.Enabled = false;
				}
			}
			else if (e.CommandItem == this.CommandRowPaste)
			{
				if (m_IsActiveView == false)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						// Paste uses the same gates as insert, but in place of
						// IsEnableInsertFunction it checks that the command manager's clipboard
						// viewer holds text.
						if (ViewDocument.GetSelectedHeader(ViewList.SelectedArea.Y).State == TransferState.Data)
						{
							if (this.ListMode == ListMode.DuplicateData)
							{
								e.CommandItem.Enabled = this.TableDenp.SelectedArea.Height == 1
																		&& TableDenp.SelectedMultiArea.Count() == 0 &&
																		this.CommandManager.ClipboardViewer.HasText &&
																		ViewDocument.TransferImplementHeaderList[ViewList.SelectedArea.Y].IsExistFlag;
							}
							else
							{
								e.CommandItem.Enabled = this.TableDenp.SelectedArea.Height == 1
																		&& TableDenp.SelectedMultiArea.Count() == 0 &&
																		this.CommandManager.ClipboardViewer.HasText;
							}
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (e.CommandItem == CommandTransmitDiv ||
				e.CommandItem == CommandTransmit ||
				e.CommandItem == CommandDoNotTransmit ||
				e.CommandItem == CommandHaveTransmitted)
			{
				// The four transmit commands act on list rows, so this is the reverse case. The
				// list must be the active view, hold rows and have a nonzero selection, which may
				// span several rows.
				if (
					m_IsActiveView == true
					&& ViewList.DataRowCount > 0)
				{
					e.CommandItem.Enabled = ViewList.SelectedArea.Height > 0;
				}
				else
				{
					e.CommandItem.Enabled = false;
				}
			}
			else if (e.CommandItem == this.CommandSwitch)
			{
				// Switch is enabled when the document has at least one implement header. A null
				// document or list makes the lifted comparison false, which leaves it disabled.
				if (ViewDocument?.TransferImplementHeaderList?.Count > 0)
				{
					e.CommandItem.Enabled = true;
					return;
				}
				e.CommandItem.Enabled = false;
			}
				//詳細
			else if (e.CommandItem == this.CommandDetail)
			{
				// Detail needs at least one list row and exactly one selected; it is exempt from
				// the busy check above.
				if (ViewList.DataRowCount > 0)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						e.CommandItem.Enabled = true;
						return;
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (e.CommandItem == CommandAuto)
			{
				//明細行変更?
				if (ViewList.SelectedArea.Height == 1)
				{
					// Auto tests IsEnableAutoRef on the selected detail row and again on the
					// table's input row, and it also needs the table to hold focus. In
					// duplicate-data mode the implement header must exist.
					if (this.IsEnableAutoRef(this.TableDenp.SelectedArea.Y))
					{
						if (this.ListMode == ListMode.DuplicateData)
						{
							e.CommandItem.Enabled = this.TableDenp.ContainsFocus &&
																		this.IsEnableAutoRef(this.TableDenp.InputRow) &&
																		ViewDocument.TransferImplementHeaderList[ViewList.SelectedArea.Y].IsExistFlag;
						}
						else
						{
							e.CommandItem.Enabled = this.TableDenp.ContainsFocus &&
																		this.IsEnableAutoRef(this.TableDenp.InputRow);
						}
						return;
					}
				}
				e.CommandItem.Enabled = false;
			}
			//***** ボタン群より起動されたコマンド *****
			else if (e.CommandItem == CommandLabel || e.CommandItem == CommandIntran)
			{
				// Label and Intran share one branch and differ only in the cursor mode they
				// compare against.
				CursorMode mode = (e.CommandItem == CommandLabel ? CursorMode.Label : CursorMode.Intran);
				//取引展開表示以外か？
				if (TableDenp.SelectedMultiArea.Count() != 0 ||// 複数行選択あり
					this.SelectedHeader == null ||// 画面データなし
					this.IsSingleLineSelect == false ||// 単一行以外の選択中
					this.ViewDocument.CurrentHeaderList[this.ViewList.SelectedArea.Y].State != TransferState.Data)
				{
					// Disabled when the table has a multi-area selection, no header is selected,
					// the list selection is not a single line, or the selected header is not in
					// the Data state.
					e.CommandItem.Enabled = false;
				}
				else
				{
					//重複データ以外か？
					if (this.ListMode == ListMode.DuplicateData)
					{
						if (ViewDocument.TransferImplementHeaderList[ViewList.SelectedArea.Y].IsExistFlag == false)
						{
							e.CommandItem.Enabled = false;
							return;
						}
					}
					//単一明細行選択中か?
					if (TableDenp.SelectedArea.Height <= 1)
					{
						e.CommandItem.Enabled = true;
						// With at most one detail row selected, the command shows as checked while
						// the cursor manager is in its mode, so Label and Intran act as a toggle
						// pair.
						e.CommandItem.Checked = this.CursorManager.CursorMode == mode;
					}
					else
					{
						// With several detail rows selected, the command is disabled and
						// unchecked. The mouse cursor is reset when RequiresInitializeMouseCursor
						// returns true for this command and mode.
						e.CommandItem.Enabled = false;
						e.CommandItem.Checked = false;
						//マウスカーソルモードを初期化する?
						if (RequiresInitializeMouseCursor(e.CommandItem, mode))
						{
							CursorManager.InitializeMouseCursor();
						}
					}
				}
			}
			//消費税計算
			else if (e.CommandItem == this.CommandTax)
			{
				if (m_IsActiveView == false)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						if (ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].State == TransferState.Data)
						{
							if (this.ListMode == ListMode.DuplicateData)
							{
								// Tax calculation accepts any nonzero detail selection; otherwise
								// it follows the insert gates.
								e.CommandItem.Enabled = TableDenp.SelectedArea.Height > 0 &&
																		ViewDocument.TransferImplementHeaderList[ViewList.SelectedArea.Y].IsExistFlag;
							}
							else
							{
								e.CommandItem.Enabled = TableDenp.SelectedArea.Height > 0;
							}
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
				#region 租特約
			else if (e.CommandItem == this.CommandTaxDrNo)
			{
				// The six tax-mode commands share one pattern. Dr commands read MainElements and
				// Cr commands read MatchElements of the slip at the selected detail row, and each
				// command matches Remove, Inner or Out. Enabled needs any detail selection.
				// Checked needs exactly one detail row, no multi-area selection, the matching
				// TaxCalcMode, and IsShowTaxCalcMode returning true. For example, a single row
				// whose MainElements mode is Inner checks only TaxDrIn among the Dr commands.
				if (m_IsActiveView == false)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						if (ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].State == TransferState.Data &&
							ViewDocument.InputSlipDataList != null && ViewDocument.InputSlipDataList.Count != 0)
						{
							e.CommandItem.Enabled = TableDenp.SelectedArea.Height > 0;
							// InputSlipDataList is indexed by the detail table row, not by the
							// list row.
							e.CommandItem.Checked = (TableDenp.SelectedArea.Height == 1
																	&& TableDenp.SelectedMultiArea.Count() == 0
																	&& ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MainElements.TaxCalcMode == TaxCalcMode.Remove
																	&& IsShowTaxCalcMode(ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MainElements));
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (this.CommandTaxDrIn == e.CommandItem)
			{
				if (m_IsActiveView == false)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						if (ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].State == TransferState.Data &&
							ViewDocument.InputSlipDataList != null && ViewDocument.InputSlipDataList.Count != 0)
						{
							e.CommandItem.Enabled = TableDenp.SelectedArea.Height > 0;
							e.CommandItem.Checked = (TableDenp.SelectedArea.Height == 1
																	&& TableDenp.SelectedMultiArea.Count() == 0
																	&& ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MainElements.TaxCalcMode == TaxCalcMode.Inner
																	&& IsShowTaxCalcMode(ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MainElements));
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (this.CommandTaxDrOut == e.CommandItem)
			{
				if (m_IsActiveView == false)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						if (ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].State == TransferState.Data &&
							ViewDocument.InputSlipDataList != null && ViewDocument.InputSlipDataList.Count != 0)
						{
							e.CommandItem.Enabled = TableDenp.SelectedArea.Height > 0;
							e.CommandItem.Checked = (TableDenp.SelectedArea.Height == 1
																	&& TableDenp.SelectedMultiArea.Count() == 0
																	&& ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MainElements.TaxCalcMode == TaxCalcMode.Out
																	&& IsShowTaxCalcMode(ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MainElements));
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (this.CommandTaxCrNo == e.CommandItem)
			{
				if (m_IsActiveView == false)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						if (ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].State == TransferState.Data &&
							ViewDocument.InputSlipDataList != null && ViewDocument.InputSlipDataList.Count != 0)
						{
							e.CommandItem.Enabled = TableDenp.SelectedArea.Height > 0;
							e.CommandItem.Checked = (TableDenp.SelectedArea.Height == 1
																	&& TableDenp.SelectedMultiArea.Count() == 0
																	&& ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MatchElements.TaxCalcMode == TaxCalcMode.Remove
																	&& IsShowTaxCalcMode(ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MatchElements));
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (this.CommandTaxCrIn == e.CommandItem)
			{
				if (m_IsActiveView == false)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						if (ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].State == TransferState.Data &&
							ViewDocument.InputSlipDataList != null && ViewDocument.InputSlipDataList.Count != 0)
						{
							e.CommandItem.Enabled = TableDenp.SelectedArea.Height > 0;
							e.CommandItem.Checked = (TableDenp.SelectedArea.Height == 1
																	&& TableDenp.SelectedMultiArea.Count() == 0
																	&& ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MatchElements.TaxCalcMode == TaxCalcMode.Inner
																	&& IsShowTaxCalcMode(ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MatchElements));
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (this.CommandTaxCrOut == e.CommandItem)
			{
				if (m_IsActiveView == false)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						if (ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].State == TransferState.Data &&
							ViewDocument.InputSlipDataList != null && ViewDocument.InputSlipDataList.Count != 0)
						{
							e.CommandItem.Enabled = TableDenp.SelectedArea.Height > 0;
							e.CommandItem.Checked = (TableDenp.SelectedArea.Height == 1
																	&& TableDenp.SelectedMultiArea.Count() == 0
																	&& ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MatchElements.TaxCalcMode == TaxCalcMode.Out
																	&& IsShowTaxCalcMode(ViewDocument.InputSlipDataList[TableDenp.SelectedArea.Y].MatchElements));
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (this.CommandRowDeleteByConfirming == e.CommandItem)
			{
				// Checked mirrors the controller's delete-confirmation setting and reads false
				// when there is no controller; this branch enables the command without any other
				// test.
				e.CommandItem.Checked = (Controller != null && Controller.IsLineDeleteByConfirming);
				e.CommandItem.Enabled = true;
			}
				#endregion
			else if (this.CommandSelectJournal == e.CommandItem)
			{
				//共有データ
				if (ViewList.DataRowCount > 0)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						// Select-journal follows the same header-state and duplicate-data rules as
						// row insert, but it does not require the detail table to be active.
						if (ViewDocument.GetSelectedHeaderOrNull(ViewList.SelectedArea.Y).State == TransferState.Data)
						{
							if (this.ListMode == ListMode.DuplicateData)
							{
								e.CommandItem.Enabled = ViewDocument.TransferImplementHeaderList[ViewList.SelectedArea.Y].IsExistFlag;
							}
							else
							{
								e.CommandItem.Enabled = true;
							}
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			else if (this.CommandAmountBreakdown == e.CommandItem)
			{
				//共有データ
				if (ViewList.DataRowCount > 0)
				{
					if (ViewList.SelectedArea.Height == 1)
					{
						// Breakdown is offered only when the selected header carries at least one
						// tax breakdown entry; the header state is not checked.
						if (ViewDocument.GetSelectedHeaderOrNull(ViewList.SelectedArea.Y).TaxBreakdownList.Count > 0)
						{
							e.CommandItem.Enabled = true;
							return;
						}
					}
				}
				e.CommandItem.Enabled = false;
			}
			// 取引ラジオボタン
			else if (this.CommandStatusMessage == e.CommandItem)
			{
				// These status items follow the radio buttons: the message shows in data-list mode
				// and the item count shows in duplicate-data mode.
				e.CommandItem.Visible = RadioDataList.Checked;
			}
			else if (this.CommandStatusListItemCount == e.CommandItem)
			{
				e.CommandItem.Visible = RadioDuplicateData.Checked;
			}
			else if (this.CommandViewListResize == e.CommandItem)
			{
				// Resize sets how many body rows the list shows: the number of whole rows that fit
				// below the head, raised to the header count if that is larger. For example,
				// height 300, head 20 and body height 20 give 280 / 20 = 14. With 20 headers
				// BodyRowCount becomes 20; with 5 headers it stays 14.
				int bodyRowCount = (ViewList.Height - ViewList.HeadHeight) / ViewList.BodyHeight;

				if (ViewDocument?.CurrentHeaderList != null &&
					ViewDocument.CurrentHeaderList.Count > 0)
				{
					ViewList.BodyRowCount = bodyRowCount > ViewDocument.CurrentHeaderList.Count ?
							bodyRowCount : ViewDocument.CurrentHeaderList.Count;
				}
				else
				{
					ViewList.BodyRowCount = bodyRowCount;
				}
			}
		}

		/// <summary>
		/// 一覧のセルがクリックされたときの処理です。
		/// </summary>
		private void ViewList_ClickCell(object sender, TORMETO.Controls.CellEventArgs args)
		{
			//取引展開表示以外か？
			if (IsDisplayData == false)
			{
				// Outside deal display, a list click only marks the operation as Refresh and hands
				// over to MainViewClick.
				Controller.CurrentOperation = CurrentOperation.Refresh;
				this.MainViewClick();
				return;
			}

			//共有取引情報
			this.ShowTableDenpTransferInfo();
			//セルはクリックされたか
			if (args.ElementType != TORMETO.Controls.ViewElementType.Cell)
			{
				// Clicks on headers or other non-cell elements stop here, after the transfer info
				// has been refreshed.
				return;
			}
			//証憑情報のダイアログを表示する
			if (args.CellName == "CellVouncher")
			{
				this.ShowEvidenceDialog(args);
			}
			//取引区分選択（チェックボックス）
			if (args.CellName == "CellCheckBox")
			{
				// The value read here is the state before this click, so passing its negation
				// toggles the transfer's check. The cast expects the cell to hold a bool.
				bool checkBoxChecked = (bool)ViewList.GetCellValue(args.Point.Y, "CellCheckBox");
				ChangeTransferChecked(args.Point.Y, checkBoxChecked == false);
			}
		}

		/// <summary>
		/// 明細の選択範囲が変更されたときの処理です。
		/// </summary>
		private void TableDenp_SelectedAreaChanged(object sender, System.EventArgs e)
		{
			// Every change of detail selection calls RefreshCalcInfo, so the calculation info
			// follows the new selection.
			RefreshCalcInfo();
		}


		/// <summary>
		/// 明細のセルがクリックされたとき行う処理を定義しているイベントです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void TableDenp_ClickCell(object sender, TORMETO.Controls.CellEventArgs args)
		{
			//取引展開表示以外か？
			if (IsDisplayData == false)
			{
				// Mirrors the list click handler: outside deal display, a click only triggers a
				// refresh.
				Controller.CurrentOperation = CurrentOperation.Refresh;
				this.MainViewClick();
				return;
			}

			//ダイアログ表示が必要か？
			if (RequiresShowDialog(args))
			{
				// Only clicks accepted by RequiresShowDialog open a dialog, and the dialog
				// receives the clicked row index.
				ShowDialogViewClickedCell(args.Point.Y);
			}
		}

		#endregion
		#region アクティブなビューの切り替え処理

		/// <summary>
		/// アクティブなビューを切り換えます。
		/// </summary>
		private void SwitchActiveView()
		{
			// Toggles focus between the two views. The view receiving focus gets
			// ReportTitleBackColor on its head (and on its foot, for the table), and the other
			// view gets TitleRowBackColor2. m_IsActiveView is flipped to match, and the command
			// gates above rely on it.
			if (m_IsActiveView)
			{
				ViewList.HeadColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TitleRowBackColor2;
				this.TableDenp.HeadColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.ReportTitleBackColor;
				this.TableDenp.FootColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.ReportTitleBackColor;
				m_IsActiveView = false;
				this.TableDenp.Select();
			}
			else
			{
				ViewList.HeadColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.ReportTitleBackColor;
				this.TableDenp.HeadColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TitleRowBackColor2;
				this.TableDenp.FootColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TitleRowBackColor2;
				m_IsActiveView = true;
				ViewList.Select();
			}
		}

		/// <summary>
		/// アクティブなビューの背景を変更します。
		/// </summary>
		/// <param name="isActiveView"></param>
		private void ChangeBackColorActiveView(bool isActiveView)
		{
			// Applies the same colors as SwitchActiveView for the given state and stores that
			// state, but moves no focus; passing true marks the list as active.
			if (isActiveView)
			{
				ViewList.HeadColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.ReportTitleBackColor;
				this.TableDenp.HeadColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TitleRowBackColor2;
				this.TableDenp.FootColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TitleRowBackColor2;
			}
			else
			{
				ViewList.HeadColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.TitleRowBackColor2;
				this.TableDenp.HeadColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.ReportTitleBackColor;
				this.TableDenp.FootColumns.DefaultStyle.BackColor = TORMETO.Controls.DefaultLabelStyle.ReportTitleBackColor;
			}
			m_IsActiveView = isActiveView;
		}

		#endregion

		#region 共有データ情報(更新日時、伝票番号)の表示処理

		/// <summary>
		/// 共有データ情報(更新日時、伝票番号)を表示します。
		/// </summary>
		private void ShowTableDenpTransferInfo()
		{
			//表示初期化
			ClearTableDenpTransferInfo();
			// While the worker runs, the label stays hidden and empty.
			if (SelectedViewWorker.IsBusy)
			{
				return;
			}
			// From here the label is visible but blank unless the selected header qualifies below.
			TransferInfoLabel.Visible = true;
			TransferInfoLabel.Text = string.Empty;
			if (ViewList.DataRowCount > 0)
			{
				//単一行選択時のみ表示する
				if (ViewList.SelectedArea.Height == 1)
				{
					// Shown only for an imported header when there is at least one slip and the
					// first slip has a nonzero journal number.
					if (ViewDocument.CurrentHeaderList[ViewList.SelectedArea.Y].State == TransferState.Import &&
						ViewDocument.InputSlipDataList.Count > 0 &&
						ViewDocument.InputSlipDataList.First().JournalNumber != 0)
					{
						// The first slip supplies the date and the number. The date uses Western
						// or Japanese-era formatting, chosen by the controller's calendar mode. In
						// monthly numbering the label shows only the date; otherwise the slip
						// number is appended after it.
						BEDealReceivedJournal denpMain = ViewDocument.InputSlipDataList.First();
						string dateStr = Controller.GetKoyomiMode == BaseFramework.KoyomiMode.Seireki ? denpMain.JournalDate.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日") :
																																							denpMain.JournalDate.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
						TransferInfoLabel.Text = Controller.XComp.Comp.JournalNumberMode == JournalNumberMode.Monthly ? dateStr + " に転送" :
																		string.Format("{0} 伝票番号 {1}に転送", dateStr, denpMain.JournalNumber);
					}
				}
			}
		}

		/// <summary>
		/// Sets the tax breakdown label from the selected header's breakdown list. The label is
		/// left empty when the list has no rows, the selection is not a single row, or the header
		/// has no breakdown entries.
		/// </summary>
		private void ShowBreakdownInfo()
		{
			TaxBreakdownTormetoLabel.Text = string.Empty;
			if (ViewList.DataRowCount > 0)
			{
				if (ViewList.SelectedArea.Height == 1)
				{
					if (ViewDocument.GetSelectedHeader(ViewList.SelectedArea.Y).TaxBreakdownList.Count > 0)
					{
						TaxBreakdownTormetoLabel.Text = TaxClassificationItems.GetBreakdownText(ViewDocument.GetSelectedHeader(ViewList.SelectedArea.Y).TaxBreakdownList);
					}
				}
			}
		}

		/// <summary>
		/// 共有データ情報を初期化し、画面クリアを行います。
		/// </summary>
		private void ClearTableDenpTransferInfo()
		{
			this.TransferInfoLabel.Text = string.Empty;
			// Only the text is reset and the label is hidden; ShowTableDenpTransferInfo sets
			// Visible after calling this.
			this.TransferInfoLabel.Visible = false;
		}

		#endregion

	}
}
