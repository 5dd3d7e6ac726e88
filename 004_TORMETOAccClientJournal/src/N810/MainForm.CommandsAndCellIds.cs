/*
 * Runs the toolbar and menu commands of a journal entry form for cash-flow adjusted slips, decides
 * when each command is enabled, and reads or writes the debit and credit fields of single slip
 * rows. The command handlers edit two things in step: the grid in Table and the row list
 * m_BECashFlowAdjustedSlip.DataList, where the Table row index matches the list index. Insert and
 * delete each pair a removal with an addition, so the list length stays the same, and UpdateInsert
 * reads index 998, so the list needs at least 999 entries. Most editing handlers finish by
 * renumbering rows, recalculating the footer totals with CalcMoney and calling
 * Controller.BeginChanged. The Update handlers are polled with a command item and set its Enabled
 * or Checked flag from the Controller state, the grid selection and the last row's contents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Controls;
using TORMETO.OutputTools;
using System.Data;
using TORMETO.UITools;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.N810
{
	public partial class MainForm : JournalCommonClientBase
	{
		#region ┄┄┄┄┄┄┄ 命令ハンドラ ┄┄┄┄┄┄┄
#region ■コマンドハンドラ（マネージャー・業務用）
		//---------------------------------------------------------
		//■［新規］コマンドハンドラ
		private void OnInsert()
		{
			// Saves the focused cell so it can be restored once the grid has been rebuilt below.
			BackupLastFocus();
			//── ＵＩ処理 ──
			m_NotShowAuto = true;
			// m_NotShowAuto is raised only for the duration of BeginInsertRow and cleared right
			// after it.
			Table.BeginInsertRow( Table.SelectedArea.Top );
			m_NotShowAuto = false;
			//── 行追加処理 ──
			
			// 最終行のデータを削除
			m_BECashFlowAdjustedSlip.DataList.RemoveAt(998);
			// 選択領域の最上位に、空行を追加する
			m_BECashFlowAdjustedSlip.DataList.Insert(Table.SelectedArea.Top, new BECashFlowAdjustedSlipData());
			// Renumbers every row, because the insert shifted all rows below the selection down by
			// one.
			m_BECashFlowAdjustedSlip.SetDataLineNumber();

			//── ＵＩ処理 ──
			Table.CommitInsertRow();
			// After the commit the grid has one row too many; dropping row 999 matches the data
			// list, which lost index 998. For example, inserting at row 5 moves data rows 5..997
			// to 6..998 and discards the old row 998; UpdateInsert enables this command only when
			// that row is empty, so no entered data is lost.
			Table.RemoveRow(999);	//　ＵＩを元に戻す
			RestoreLastFocus();

			// Controller can be null, for example while the form is closing, so change
			// notification is skipped then.
			if( Controller != null )
				Controller.BeginChanged();
		}

		//------------------------------------------------------
		//■［行削除］コマンドハンドラ
		private void OnLineDelete()
		{
			// 行削除の確認メッセージ表示
			if( Controller.IsLineDeleteByConfirming )
			{
				// The helper reports whether the user confirmed and, through the out value,
				// whether to keep asking next time.
				bool showConfirmMessageLater;
				bool confirmed = JournalCommonTools.ShowConfirmLineDeleteMessage( this, ProgramName, out showConfirmMessageLater );
				// Saved before the answer is checked, so a "don't ask again" choice is kept even
				// when the delete is refused.
				Controller.IsLineDeleteByConfirming = showConfirmMessageLater;
				if( !confirmed )
					// ユーザーが「いいえ」を選択した場合
					return;
			}

			// Saves focus before rows are removed so it can be put back on the same position
			// afterwards.
			BackupLastFocus();
			// The selection is a contiguous block, so removing data at its top row Height times
			// removes the same rows the grid removes. Example: Top 3, Height 2: the grid removes
			// rows 4 then 3, while the data list removes index 3 twice (the original rows 3 and 4)
			// and appends two blank rows.
			int minRow = Table.SelectedArea.Top;
			// Goes from the bottom of the selection up, so removing a grid row does not shift the
			// indexes of the rows still to be removed.
			for( int row = minRow + Table.SelectedArea.Height - 1; row >= minRow; row-- )
			{
				//── ＵＩ処理 ──
				Table.RemoveRow( row );
				// Raises DataRowCount once for each removed row, in step with the blank data row
				// appended at the end.
				Table.DataRowCount++;
				//── 行削除処理 ──
				// 選択領域の最上位の行をデータから削除する
				m_BECashFlowAdjustedSlip.DataList.RemoveAt(minRow);
				// 削除した分、最終行に空行を追加して常に999行分のデータを保持する
				m_BECashFlowAdjustedSlip.DataList.Add(new BECashFlowAdjustedSlipData());
			}
			// Renumbers once after the loop instead of after each removal.
			m_BECashFlowAdjustedSlip.SetDataLineNumber();
			// Recalculates the footer totals, because the removed rows may have held amounts.
			CalcMoney();
			// Puts focus back on the saved cell now that the rows have changed.
			RestoreLastFocus();
			if( Controller != null )
				Controller.BeginChanged();
		}

		//------------------------------------------------------
		//■［行コピー］コマンドハンドラ
		private void OnLineCopy()
		{
			// GetRange returns a new list, but its items are the same slip row objects that
			// DataList holds.
			List<BECashFlowAdjustedSlipData> slipDataList = new List<BECashFlowAdjustedSlipData>();
			// 本体側の選択領域の内容を取得
			slipDataList.AddRange(m_BECashFlowAdjustedSlip.DataList.GetRange(Table.SelectedArea.Y, Table.SelectedArea.Height));
			SetClipboardCashFlowAdjustedSlipList(slipDataList);
			// ここでは、クリップボードの更新を行うだけで、UIも本体データも特に変更は行わない
		}

		//--------------------------------------------------------
		//■［行貼り付け］コマンドハンドラ
		private void OnLinePaste()
		{
			// Saves focus because the pasted rows are written straight into the data list and the
			// grid is refreshed afterwards.
			BackupLastFocus();
			// Commits any value still being typed before rows are overwritten, so it is not
			// applied over pasted data later.
			Table.ValidateInputCellValue();
			FocusOut();
			// Reads the rows from the clipboard; pasting starts at the selected row and replaces
			// existing rows one for one.
			List<BECashFlowAdjustedSlipData> slipDataList = GetClipboardCashFlowAdjustedSlipList();

			// 本体側の選択領域の内容に、取得した情報をコピー
			for (int r = Table.SelectedArea.Y, c = 0; r < m_BECashFlowAdjustedSlip.DataList.Count && c < slipDataList.Count; r++, c++)
			{
				// Pasting stops at the first row that IsLinePasteEnabled rejects, even if
				// clipboard rows remain.
				if (!IsLinePasteEnabled(r))
					break;
				BECashFlowAdjustedSlipData slipData = slipDataList[c];
				// Line numbers are 1-based. Example: three rows pasted at Y=10 fill indexes 10, 11
				// and 12 with LineNumber 11, 12 and 13.
				slipData.LineNumber = r + 1;
				m_BECashFlowAdjustedSlip.DataList[r] = slipData;
			}
			// The grid is refreshed once from the data list after all rows have been replaced.
			Table.RefreshCellValues();
			RestoreLastFocus();
			// Only the selection's top row is passed to ControlCellsEnabled.
			ControlCellsEnabled( Table.SelectedArea.Y );
			CalcMoney();
			if( Controller != null )
				Controller.BeginChanged();
		}
	
		//----------------------------------------------------
		//■［削除］コマンドハンドラ
		private void OnJournalDelete()
		{
            if( Controller == null ) return; //フォームが閉じられるタイミング等で、ここに来ることが稀にある。

			// Shows the wait cursor for as long as the delete call runs.
			this.WaitCursorScope( () => Controller.Delete() );
		}

		//----------------------------------------------------
		//■［コピー］コマンドハンドラ
		private void OnJournalCopy()
		{
			if( Controller == null )
				return;

			// Gives focus to the first control after the copy so entry can go on.
			Controller.JournalCopy();

			//── フォーカスの設定 ──
			FirstFocusControl.Focus();
		}

		//------------------------------------------------------
		//■［すべて選択］コマンドハンドラ
		private void OnSelectAll()
		{
			// Width is the head column count and height is DataRowCount, both starting at the
			// origin.
			Table.SelectedArea = new Rectangle(0, 0, Table.HeadColumns.Count, Table.DataRowCount);
			// Scrolls to the first cell only when there are body columns and rows to show.
			if ((Table.BodyColumns.Count > 0) && (Table.DataRowCount > 0))
			{
				Table.EnsureColumnVisible(new Point(0, 0));
			}
		}

		//------------------------------------------------------
		//■［前へ］コマンドハンドラ
		private void OnPrevious()
		{
			if( Controller == null )
				return;

			// Ends editing in the grid before the journal changes.
			FocusOut();
			// In the new-input and new-searching states the current entry must first be left; if
			// LeaveInput returns false, navigation is abandoned.
			if( Controller.State == JournalClientState.NewInput || Controller.State == JournalClientState.NewSearching )
				if( !Controller.LeaveInput( false, LeaveInputCause.None ) )
					return;

			// Moves to the previous journal under a wait cursor.
			this.WaitCursorScope(() => Controller.PreviousJournal());
		}

		//------------------------------------------------------
		//■［次へ］コマンドハンドラ
		private void OnNext()
		{
			if( Controller == null )
				return;

			FocusOut();
			// Same leave rule as OnPrevious: a refused LeaveInput keeps the current entry open.
			if( Controller.State == JournalClientState.NewInput || Controller.State == JournalClientState.NewSearching )
				if( !Controller.LeaveInput( false, LeaveInputCause.None ) )
					return;

			// Moves to the next journal under a wait cursor.
			this.WaitCursorScope(() => Controller.NextJournal());
		}

		//----------------------------------------------------
		//■［No.］コマンドハンドラ
		private void OnNumber()
		{
			// 入力値の検証
			if( Table.ValidateInputCellValue() )
				SetCellFocus( Table.InputRow, "Number1" );
		}

		//----------------------------------------------------
		//■［参照］コマンドハンドラ
		private void OnRef()
		{
			// The reference click is passed to the grid only when focus is inside it.
			if (Table.ContainsFocus)
			{
				Table.PerformRefClick();
			}
		}
		//----------------------------------------------------
		//■［入力規約］コマンドハンドラ
		private void OnInputSetting()
		{
			// Opens the reference and input settings only when a controller is attached.
			if( Controller != null )
				Controller.ShowRefAndInputSetting();
		}

		//------------------------------------------------------
		//■［会社初期設定］コマンドハンドラ
		private void OnInitBuSetting()
		{
			// Opens the initial settings dialog through the controller.
			Controller.ShowInitialBuDialog();
		}

		//----------------------------------------------------
		//■［摘要登録ツール］コマンドハンドラ
		private void OnLabel() {
			// Opens the dialog for the selection's top row.
			ShowLabelDialog(Table.SelectedArea.Y);
		}

		//----------------------------------------------------
		//■［参照科目変更］コマンドハンドラ
		private void OnReferenceKmk( CFCalcType referenceKmkType )
		{
			// 別区分の場合のみ
			if( referenceKmkType != Controller.ReferenceKmkType )
			{
				// Runs only when the type changes; the new type is stored before ReferenceKmkList
				// is read, so that list is read under the new type.
				Controller.ReferenceKmkType = referenceKmkType;
				// A set of the listed ids makes the lookup for each Hojo entry below a
				// constant-time test.
				HashSet<int> referenceKmkSet
					= new HashSet<int>( Controller.ReferenceKmkList.Select( beKmk => beKmk.Id ) );
				// Keeps only Hojo entries that are unlocked and whose KmkId is in the reference
				// list.
				List<BEHojo> hojoList
					= Controller.HojoList.FindAll( cyu => cyu.KmkLockType == MasterLockType.None
						&& referenceKmkSet.Contains( cyu.KmkId ) );
				List<BERefEntityEx> refList = new List<BERefEntityEx>();
				refList.AddRange(
					RefDialogCommonTools.ConvertKmkToEntityEx( Controller.ReferenceKmkList ) );
				refList.AddRange( RefDialogCommonTools.ConvertHojoToEntityEx( hojoList ) );
				// The reference dialog items are replaced, not merged: first the list's entries,
				// then the matching Hojo entries.
				RefDialogEx.Items.Clear();
				RefDialogEx.Items.AddRange( refList );
			}

			// The caption is set even when the type did not change, so it always shows the chosen
			// type.
			CalculateInfo.SetText( 0, string.Format( 
				"参照科目 -【{0}】", TermTool.GetEnumFieldText( referenceKmkType ) ) );

			// The direct and indirect menu items act as a pair: exactly one of them is checked.
			bool directKmkChecked = referenceKmkType == CFCalcType.Direct;
			CommandItemDirectKmk.Checked = directKmkChecked;
			CommandItemIndirectKmk.Checked = !directKmkChecked;
		}

		//----------------------------------------------------
		//■［メインメニュー］コマンドハンドラ
		private void OnMainMenu()
		{
			// Brings the launcher menu forward through the client's call receiver.
			Controller.ClientInfo.CallReceiver.ActivateLauncherMenu();
		}

		//------------------------------------------------------
		//■［差額入力］コマンドハンドラ
		private void OnInputDifference()
		{
			// Only the DrMoney column selects debit; any other input column, CrMoney included, is
			// treated as credit.
			DrCrMode drCr = Table.InputName == "DrMoney"
				? DrCrMode.Dr : DrCrMode.Cr;

			//── 借方と貸方の合計金額を算出する ──
			decimal drTotal = 0;
			decimal crTotal = 0;

			// Sums all rows but leaves out the amount in the cell being filled. Example: other
			// debits 1000 and credits 1500 with input on DrMoney gives 1500 - 1000 = 500. A result
			// above 99999999999 or below -9999999999 is dropped and nothing is written.
			for (int i = 0; i < m_BECashFlowAdjustedSlip.DataList.Count; i++)
			{
				BECashFlowAdjustedSlipData slipData = m_BECashFlowAdjustedSlip.DataList[i];
				// The input row is skipped only on the side being filled; its other side still
				// counts toward that total.
				if (Table.InputRow != i || drCr != DrCrMode.Dr)
					drTotal += slipData.DrMoney;
				if (Table.InputRow != i || drCr != DrCrMode.Cr)
					crTotal += slipData.CrMoney;
			}

			//── 金額を差額を算出する ──
			decimal targetMoney = drCr == DrCrMode.Dr
				? crTotal - drTotal : drTotal - crTotal;

			// 不正な値(99999999999超、-9999999999未満)
			if (targetMoney > 99999999999 || targetMoney < -9999999999)
				return;

			//── 金額をセットする ──
			SetMoney(Table.InputRow, drCr, targetMoney);
		}

		#endregion

		#region ■イベントハンドラ

		//========================================================
		//■伝票ステータスの更新ハンドラ
		private void UpdateSave( TormetoCommandItem commandItem )
		{
			// Enabled follows Controller.SaveState; with no controller the flag is left as it is.
			if( Controller != null )
				commandItem.Enabled = Controller.SaveState;
		}

		//-------------------------------------------------------
		//■「新規」の更新ハンドラ
		private void UpdateNew( TormetoCommandItem commandItem )
		{
			if( Controller != null )
			{
				// Disabled when launched by a client, unless that launch came from an error
				// journal.
				if( Controller.IsLaunchedByClient && !Controller.IsLaunchedByErrorJournal )
					commandItem.Enabled = false;
				else
					commandItem.Enabled = Controller.IsSearchModeOn
					&& ( Controller.State == JournalClientState.NewSearching
					|| Controller.State == JournalClientState.Editing );
			}
		}

		//-------------------------------------------------------
		//■「修正」の更新ハンドラ
		private void UpdateModify( TormetoCommandItem commandItem )
		{
			// Needs search mode, an entity that can be modified, and the Editing state.
			if( Controller != null )
				commandItem.Enabled = Controller.IsSearchModeOn && Controller.ModifiableEntity
					&& Controller.State == JournalClientState.Editing;
		}

		//-------------------------------------------------------
		//■「戻す」の更新ハンドラ
		private void UpdateUndo( TormetoCommandItem commandItem )
		{
			// Undo follows UndoState, except for an error-journal launch still in NewInput, where
			// it stays off.
			if( Controller != null )
				commandItem.Enabled = Controller.UndoState
					&& ( !Controller.IsLaunchedByErrorJournal || Controller.State != JournalClientState.NewInput );
		}

		//----------------------------------------------------
		//■「検索」の更新ハンドラ
		private void UpdateSearch( TormetoCommandItem commandItem )
		{
			if( Controller == null )
			{
				commandItem.Enabled = false;
			}
			else
			{
				// Search is off for client launches and when the async register type is
				// InputError.
				commandItem.Enabled = !Controller.IsLaunchedByClient
					&& ( Controller.AsyncRegistorType != AsyncRegistorType.InputError );
			}

			//── 伝票検索フラグがＯＮならば、ツールバーのコマンドは起動イメージにする ──
			if( Controller != null && Controller.IsSearchModeOn )
			{
				// In search mode every search command is renamed to end the search, and the
				// toolbar button shows as pressed.
				ToolStripButtonSerch.Text = "検索終了";
				EditMenuItemSerch.Text = "検索終了(&S)";
				FunctionCommandSearch.Text = "検索終了";
				ContextMenuItemSerch.Text = "検索終了(&Q)";

				ToolStripButtonSerch.Checked = true;
			}
			else
			{
				// Outside search mode the labels go back to the plain search text with the dialog
				// ellipsis.
				ToolStripButtonSerch.Text = "検索";
				EditMenuItemSerch.Text = "検索(&S)...";
				FunctionCommandSearch.Text = "検索";
				ContextMenuItemSerch.Text = "検索(&Q)...";
				ToolStripButtonSerch.Checked = false;
			}
		}

		//--------------------------------------------------------
		//■「行追加」の更新ハンドラ
		private void UpdateInsert(TormetoCommandItem commandItem)
		{
			// Gives up early before DataList is indexed below, so a missing slip is never read.
			if (Controller == null || !Controller.ModifiableEntity || m_BECashFlowAdjustedSlip == null)
			{
				commandItem.Enabled = false;
				return;
			}

			// 999行目の入力値を元に、行追加が出来るか判定する
			int drKmkId = m_BECashFlowAdjustedSlip.DataList[998].DrKmkId;
			// Reads index 998, the last slot, because OnInsert discards that row.
			int crKmkId = m_BECashFlowAdjustedSlip.DataList[998].CrKmkId;
			decimal drMoney = m_BECashFlowAdjustedSlip.DataList[998].DrMoney;
			decimal crMoney = m_BECashFlowAdjustedSlip.DataList[998].CrMoney;
			string summary = m_BECashFlowAdjustedSlip.DataList[998].Summary;

				// モード判定、複数行選択、伝票番号判定
			if( Controller.State == JournalClientState.Editing
				|| Table.SelectedArea.Height > 1
				|| Table.SelectedArea.Height == 0
				|| Controller.MgrId == 0 )
			{
				// Off while Editing, unless exactly one row is selected, or while MgrId is 0.
				commandItem.Enabled = false;
				return;
			}

			// 「最終行は入力されているか判定」
			if( drKmkId != 0 || crKmkId != 0
				|| drMoney != decimal.Zero || crMoney != decimal.Zero
				|| !string.IsNullOrEmpty(summary) )
			{
				// Any entered value in the last row disables insert, since inserting would throw
				// that row away.
				commandItem.Enabled = false;
				return;
			}

			commandItem.Enabled = true;
		}

		//-------------------------------------------------------
		//■「行削除」の更新ハンドラ
		private void UpdateLineDelete( TormetoCommandItem commandItem )
		{
			// Deleting needs an attached controller and an entity that can be modified.
			if( Controller == null || !Controller.ModifiableEntity )
			{
				commandItem.Enabled = false;
				return;
			}

			// モード判定、選択行があるか、伝票番号判定
			if( Controller.State == JournalClientState.Editing || (
				Table.SelectedArea.Height < 1 || Controller.MgrId == 0 ) )
			{
				// Off while Editing, when nothing is selected, or while MgrId is 0; a selection of
				// several rows is allowed.
				commandItem.Enabled = false;
				return;
			}

			commandItem.Enabled = true;
		}

		//----------------------------------------------------
		//■「行コピー」の更新ハンドラ
		private void UpdateLineCopy( TormetoCommandItem commandItem )
		{
			// 登録中は行コピーは使えない
			if( Controller == null || m_BECashFlowAdjustedSlip == null || m_BECashFlowAdjustedSlip.SlipState == SlipState.AsyncRegistering )
			{
				// Copying rows is blocked while the slip is registering asynchronously.
				commandItem.Enabled = false;
				return;
			}

			// Any selection of one or more rows can be copied.
			if( Table.SelectedArea.Height > 0 )
				// リストイン
				commandItem.Enabled = true;
			else
				// 空っぽ
				commandItem.Enabled = false;
		}

		//-------------------------------------------------------
		//■「行貼付け」の更新ハンドラ
		private void UpdateLinePaste( TormetoCommandItem commandItem )
		{
			// Pasting needs an attached controller and an entity that can be modified.
			if( Controller == null || !Controller.ModifiableEntity )
			{
				commandItem.Enabled = false;
				return;
			}

			// クリップボード、モード判定、選択行数、伝票番号判定
			if( !CommandManager.ClipboardViewer.HasText
				|| Controller.State == JournalClientState.Editing
				|| Table.SelectedArea.Height != 1
				|| Controller.MgrId == 0 )
			{
				// Needs clipboard text and exactly one selected row, because pasting starts from
				// the top row and fills downward.
				commandItem.Enabled = false;
				return;
			}

			commandItem.Enabled = true;
		}

		//----------------------------------------------------
		//■「削除」の更新ハンドラ
		private void UpdateJournalDelete( TormetoCommandItem commandItem )
		{
			// Journal delete is allowed in the NewSearching and Editing states only.
			if( Controller != null )
				commandItem.Enabled = Controller.ModifiableEntity && ( Controller.State == JournalClientState.NewSearching || Controller.State == JournalClientState.Editing );
			else
				commandItem.Enabled = false;
		}

		//----------------------------------------------------
		//■「コピー」の更新ハンドラ
		private void UpdateJournalCopy( TormetoCommandItem commandItem )
		{
			// The registering and launching states disable copy before the controller is checked.
			if (m_BECashFlowAdjustedSlip != null)
			{
				//　「登録中,呼出し中」は、インターフェイスの表示上使えないようにする
				if (m_BECashFlowAdjustedSlip.SlipState == SlipState.AsyncRegistering 
					|| m_BECashFlowAdjustedSlip.SlipState == SlipState.AsyncLauching)
				{
					commandItem.Enabled = false;
					return;
				}
			}

			// Error-journal launches never allow copy.
			if( Controller != null )
				commandItem.Enabled = ( Controller.State == JournalClientState.NewSearching
					|| Controller.State == JournalClientState.Editing )
					&& !Controller.IsLaunchedByErrorJournal;
			else
				commandItem.Enabled = false;
		}

		//------------------------------------------------------
		//■「すべて選択」の更新ハンドラ
		private void UpdateSelectAll( TormetoCommandItem commandItem )
		{
			// Only the NotFound state turns select-all off.
			if( Controller != null )
				commandItem.Enabled = !( Controller.State ==
					JournalClientState.NotFound );
			else
				commandItem.Enabled = false;
		}

		//------------------------------------------------------
		//■「前へ」の更新ハンドラ
		private void UpdatePrevious( TormetoCommandItem commandItem )
		{
			// Same rule as search: off for client launches and for the InputError register type.
			commandItem.Enabled = Controller != null && !Controller.IsLaunchedByClient
				&& ( Controller.AsyncRegistorType != AsyncRegistorType.InputError );
		}

		//--------------------------------------------------------
		//■「次へ」の更新ハンドラ
		private void UpdateNext( TormetoCommandItem commandItem )
		{
			// Mirrors UpdatePrevious.
			commandItem.Enabled = Controller != null && !Controller.IsLaunchedByClient
				&& ( Controller.AsyncRegistorType != AsyncRegistorType.InputError );
		}

		//--------------------------------------------------------
		//■「No」の更新ハンドラ
		private void UpdateNumber( TormetoCommandItem commandItem )
		{
			if( Controller == null || !Controller.ModifiableEntity )
			{
				commandItem.Enabled = false;
				return;
			}

			// The number command is enabled only while the input column is RemText or RemCode.
			commandItem.Enabled = Table.InputName == "RemText"
				|| Table.InputName == "RemCode";
		}

		//----------------------------------------------------
		//■「会社初期設定」の更新ハンドラ
		private void UpdateInitBuSetting( TormetoCommandItem commandItem )
		{
			// Controller can be null here, in which case the command is disabled.
			commandItem.Enabled = Controller != null && Controller.Mgr != null;
		}

		//-----------------------------------------------------
		//■「摘要登録ツール」の更新ハンドラ
		private void UpdateLabel( TormetoCommandItem commandItem )
		{
			if (Controller != null)
			{
				// Off in the waiting-delete, waiting-first-save and registering states, unless
				// exactly one row is selected, or while MgrId is 0.
				commandItem.Enabled = Controller.SlipState != SlipState.WaitingNextDelete
					&& Controller.SlipState != SlipState.WaitingFirstSave
					&& Controller.SlipState != SlipState.AsyncRegistering
					&& Table.SelectedArea.Height == 1
					&& Controller.MgrId != 0;
			}
			else
			{
				commandItem.Enabled = false;
			}
		}

		//--------------------------------------------------------
		//■「確定時に更新する」の更新ハンドラ
		private void UpdateUpdateByConfirming( TormetoCommandItem commandItem )
		{
			// The check mark mirrors the controller flag and stays unchecked with no controller.
			commandItem.Checked = Controller != null && Controller.IsUpdateByConfirming;
		}

		//--------------------------------------------------------
		//■「行削除時にメッセージを出さない」の更新ハンドラ
		private void UpdateLineDeleteByConfirming( TormetoCommandItem commandItem )
		{
			// Mirrors IsLineDeleteByConfirming, the flag OnLineDelete updates from the
			// confirmation dialog.
			commandItem.Checked = Controller != null && Controller.IsLineDeleteByConfirming;
		}
		#endregion
		#endregion

		#region ┄┄┄┄┄┄┄ 外部に公開する処理 ┄┄┄┄┄┄┄
	
		//--------------------------------------------------------------
		//■［非同期更新］登録中の表示を出す
		public void ShowWorkerState()
		{
			// Shows the busy label with the registering text while an async update runs.
			BusyStatusLabel.Visible = true;
			BusyStatusLabel.Text = "登録中...";
		}
		//●［非同期更新］登録中の表示を消す
		public void HideWorkerState()
		{
			// Only hides the label; its text is left for the next ShowWorkerState call.
			BusyStatusLabel.Visible = false;
		}
		#endregion
		#region ┄┄┄┄┄┄┄ その他のメソッド ┄┄┄┄┄┄┄

		//==================================================
		// UI処理
		//==================================================

		//--------------------------------------------------------
		//■金額列の合計をフッター行に表示
		public void CalcMoney()
		{
			//── 借方と貸方の合計金額を算出する ──
			decimal drTotal = 0;
			// Adds every row in DataList, the trailing blank rows included.
			decimal crTotal = 0;

			// The anonymous delegate captures the two totals and adds to them as it runs.
			m_BECashFlowAdjustedSlip.DataList.ForEach(
				delegate(BECashFlowAdjustedSlipData slipData) {
					drTotal += slipData.DrMoney;
					crTotal += slipData.CrMoney;
				}
			);

			//── 差額を算出する ──
			decimal diff = drTotal - crTotal;

			//── 合計金額を更新する ──
			Table.SetFootCellValue("DrTotal", drTotal);
			// The footer Diff is debit minus credit. Example: debit 1200 and credit 1000 give 200;
			// a negative value means credit is larger.
			Table.SetFootCellValue("CrTotal", crTotal);
			Table.SetFootCellValue("Diff", diff);
		}

		//──────────────────────────────────────────

		#region ●科目

		//---------------------------------------------------------
		//■科目IDの取得
		private int GetKmkId(int row, DrCrMode drCr)
		{
			// 指定貸借科目IDを返す
			switch (drCr)
			{
				// Returns the field for the requested side without checking the row index.
				case DrCrMode.Dr:
					return m_BECashFlowAdjustedSlip.DataList[row].DrKmkId;
				case DrCrMode.Cr:
					return m_BECashFlowAdjustedSlip.DataList[row].CrKmkId;
				default:
					// Any other value, DrCrMode.None included, is rejected with an exception.
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		//----------------------------------------------------------
		//■科目IDの設定
		private void SetKmkId(int row, DrCrMode drCr, int kmkId)
		{
			// 指定貸借科目IDに設定
			switch (drCr)
			{
				// Writes only the entity; the grid is not refreshed here.
				case DrCrMode.Dr:
					m_BECashFlowAdjustedSlip.DataList[row].DrKmkId = kmkId;
					break;
				case DrCrMode.Cr:
					m_BECashFlowAdjustedSlip.DataList[row].CrKmkId = kmkId;
					break;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		#endregion

		#region ●子科目

		//---------------------------------------------------------
		//■子科目IDの取得
		private int GetCyuId(int row, DrCrMode drCr)
		{
			// 指定貸借科目IDを返す
			switch (drCr)
			{
				// These accessors read the DrHojoId and CrHojoId fields.
				case DrCrMode.Dr:
					return m_BECashFlowAdjustedSlip.DataList[row].DrHojoId;
				case DrCrMode.Cr:
					return m_BECashFlowAdjustedSlip.DataList[row].CrHojoId;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		//----------------------------------------------------------
		//■子科目IDの設定
		private void SetCyuId(int row, DrCrMode drCr, int CyuId)
		{
			// 指定貸借科目IDに設定
			switch (drCr)
			{
				// Writes the DrHojoId or CrHojoId field of the row.
				case DrCrMode.Dr:
					m_BECashFlowAdjustedSlip.DataList[row].DrHojoId = CyuId;
					break;
				case DrCrMode.Cr:
					m_BECashFlowAdjustedSlip.DataList[row].CrHojoId = CyuId;
					break;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		#endregion

		#region ●補助科目

		//---------------------------------------------------------
		//■補助科目IDの取得
		private int GetShoId(int row, DrCrMode drCr)
		{
			// 指定貸借補助科目IDを返す
			switch (drCr)
			{
				// Returns DrShoId or CrShoId for the row.
				case DrCrMode.Dr:
					return m_BECashFlowAdjustedSlip.DataList[row].DrShoId;
				case DrCrMode.Cr:
					return m_BECashFlowAdjustedSlip.DataList[row].CrShoId;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		//----------------------------------------------------------
		//■補助科目IDの設定
		private void SetShoId(int row, DrCrMode drCr, int shoId)
		{
			// 指定貸借補助科目IDに設定
			switch (drCr)
			{
				// Writes DrShoId or CrShoId; None throws like the other setters.
				case DrCrMode.Dr:
					m_BECashFlowAdjustedSlip.DataList[row].DrShoId = shoId;
					break;
				case DrCrMode.Cr:
					m_BECashFlowAdjustedSlip.DataList[row].CrShoId = shoId;
					break;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}
		#endregion

		#region ●部門

		//---------------------------------------------------------
		//■部門IDの取得
		private int GetBuId(int row, DrCrMode drCr)
		{
			// 指定貸借部門IDを返す
			switch (drCr)
			{
				// Returns DrBuId or CrBuId for the row.
				case DrCrMode.Dr:
					return m_BECashFlowAdjustedSlip.DataList[row].DrBuId;
				case DrCrMode.Cr:
					return m_BECashFlowAdjustedSlip.DataList[row].CrBuId;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		//----------------------------------------------------------
		//■部門IDの設定
		private void SetBuId(int row, DrCrMode drCr, int buId)
		{
			// 指定貸借部門IDに設定
			switch (drCr)
			{
				// Writes DrBuId or CrBuId for the row.
				case DrCrMode.Dr:
					m_BECashFlowAdjustedSlip.DataList[row].DrBuId = buId;
					break;
				case DrCrMode.Cr:
					m_BECashFlowAdjustedSlip.DataList[row].CrBuId = buId;
					break;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		#endregion

		#region ●金額

		//---------------------------------------------------------
		//■金額の取得
		private decimal GetMoney(int row, DrCrMode drCr)
		{
			// 指定貸借金額を返す
			switch (drCr)
			{
				// Returns the amount of the chosen side as stored in the entity.
				case DrCrMode.Dr:
					return m_BECashFlowAdjustedSlip.DataList[row].DrMoney;
				case DrCrMode.Cr:
					return m_BECashFlowAdjustedSlip.DataList[row].CrMoney;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		//----------------------------------------------------------
		//■金額の設定
		private void SetMoneyCore(int row, DrCrMode drCr, decimal money)
		{
			// 指定貸借金額に設定
			switch (drCr)
			{
				// Sets only the amount in the entity; it does not call CalcMoney or refresh the
				// grid.
				case DrCrMode.Dr:
					m_BECashFlowAdjustedSlip.DataList[row].DrMoney = money;
					break;
				case DrCrMode.Cr:
					m_BECashFlowAdjustedSlip.DataList[row].CrMoney = money;
					break;
				default:
					throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
			}
		}

		//---------------------------------------------------------
		//■現在の行から借方と貸方の差額を算出
		//   マイナスの場合は貸方の方が多い
		private decimal GetDrCrDiffMoneyToInputRow(int row)
		{
			// Running totals from the first row through the given row, that row included.
			decimal drAddMoney = 0;
			decimal crAddMoney = 0;

			// 本体側の SlipData から算出
			BECashFlowAdjustedSlipData slipData = null;

			// Example: debits 100, 0, 50 and credits 0, 200, 0 in rows 0..2 give 150 - 200 = -50
			// for row 2.
			for (int r = 0; r <= row; r++)
			{
				slipData = m_BECashFlowAdjustedSlip.DataList[r];	// SlipData
				drAddMoney += slipData.DrMoney;
				crAddMoney += slipData.CrMoney;
			}

			// A positive result means debit is larger and a negative one means credit is larger.
			return drAddMoney - crAddMoney;
		}

		#endregion

		//---------------------------------------------------------
		//■科目定義子クラスの取得
		private IDrCrDefine GetDrCrDefine(DrCrMode drCr)
		{
			// Returns the stored debit or credit definition object for the side.
			switch (drCr)
			{
				case DrCrMode.Dr:
					return m_DrDefine;
				case DrCrMode.Cr:
					return m_CrDefine;
				default:
					throw new TormetoArgumentException(
						"想定していない貸借区分が渡されました。");
			}
		}

		//---------------------------------------------------------
		//■貸借区分の判定（列の入力名で判定）
		private DrCrMode GetDrCrMode(string cellName)
		{
			// Only the listed code, text and money column names count as debit or credit.
			if (cellName == "DrKmkCode" || cellName == "DrKmkText"
				|| cellName == "DrCyuCode" || cellName == "DrCyuText"
				|| cellName == "DrShoCode" || cellName == "DrShoText"
				|| cellName == "DrBuCode" || cellName == "DrBuText"
				|| cellName == "DrMoney")
			{
				return DrCrMode.Dr;
			}
			else if (cellName == "CrKmkCode" || cellName == "CrKmkText"
				|| cellName == "CrCyuCode" || cellName == "CrCyuText"
				|| cellName == "CrShoCode" || cellName == "CrShoText"
				|| cellName == "CrBuCode" || cellName == "CrBuText"
				|| cellName == "CrMoney")
			{
				return DrCrMode.Cr;
			}

			// Other columns, such as summary or number, give None, and the Get and Set accessors
			// above throw on None, so callers must check this result first.
			return DrCrMode.None;
		}

		#endregion
	}
}
