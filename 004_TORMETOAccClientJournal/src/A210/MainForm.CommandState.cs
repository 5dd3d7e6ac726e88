/*
 * Runs the journal-entry form's command handlers and sets, for each ribbon, menu and button
 * command, whether it is enabled or checked. Handlers such as line paste and previous/next
 * navigation act on the shared slip data (m_BEInputSlip) and the Controller. The Update methods
 * take one command item and set its Enabled or Checked flag from the Controller's state and flags,
 * the slip's state, and the table's selection, focus and current cell. Line paste writes clipboard
 * rows into the slip, redoes tax and budget-balance lookups for each row, then refreshes the
 * table, recalculates money and recomputes the budget balance. Table events send reference-button
 * clicks to lookup dialogs by cell name and keep the status bar's row counter and the
 * budget-balance line in step with the selected row.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Controls;

using TORMETO.BaseFramework;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Acc.ClTools;

using TORMETO.Acc.BusinessEntity;

using TormetoClientBase = TORMETO.Acc.ClTools.JournalCommonClientBase;

#endregion

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 仕訳入力画面処理クラス
    /// </summary>
    public partial class MainForm : TormetoClientBase, IOutputMainForm
    {


        #region リボン

        /// <summary>
        /// 行ペーストのクリック時に処理されるメソッドです。
        /// </summary>
        private void OnLinePaste()
        {
            // 現在の入力セルを短期記憶へ
            BackupLastFocus();
            // 入力のValidate
            Table.ValidateInputCellValue();

            // フォーカスを外す
            FocusOut();

            // Filled through the out parameter alongside csvList and read with the same index j,
            // so list[j] holds the Dr/Cr tax-recalculation flags for the pasted row csvList[j].
            List<PastDataCalcTaxMoneyInfo> list;

            // The clipboard text is parsed into whole slip-row entities; the loop below indexes
            // list by j up to csvList.Count, so both lists are treated as having the same length.
            var csvList = this.GetClipboardInputSlipList(out list);

            BEInputSlipData newData = null;

            // Pasting starts at the top of the selection and stops at whichever runs out first,
            // the slip's rows or the clipboard rows. Example: selection at row 5 with 3 clipboard
            // rows replaces rows 5, 6 and 7.
            for ( int rowIndex = Table.SelectedArea.Y, j = 0; rowIndex < m_BEInputSlip.DataList.Count && j < csvList.Count; rowIndex++, j++ )
            {
                // Stops at the first row that refuses a paste; rows already written before it stay
                // pasted.
                if ( !this.IsEnableLinePaste( rowIndex ) )
                    break;

                newData = csvList[ j ];

                newData.LineNumber = rowIndex + 1;

                // The row is replaced outright by the clipboard entity rather than merged with
                // what was there.
                m_BEInputSlip.DataList[ rowIndex ] = newData;

                #region 費目情報設定
                /* 費目設定情報クリア */
                this.m_TaxCalcModeSettingInfoList.InitializeListItem( rowIndex );
                // Per-row tax settings were reset just above, so CalcTax works from cleared state,
                // and only the sides flagged for this row are recalculated.
                if ( list[ j ].DrCalc )
                    this.CalcTax( rowIndex, DrCrMode.Dr );
                if ( list[ j ].CrCalc )
                    this.CalcTax( rowIndex, DrCrMode.Cr );

                /* 行別設定情報 */
                this.m_InTranSettings[ rowIndex ].Manual = newData.InTranType != InTranType.Auto;
                #endregion

                #region 予算照会残高表示用 科目、補助、集計単位の課税区分を格納
                // Registers the Kmk and Hojo masters looked up from each side's ids (Sho ids also
                // go through GetHojo), so that CalculateBudgetBalance at the end of the method
                // includes the pasted rows.
                this.Controller.AddBudgetBalanceKmkDict( this.Controller.JournalMasters.GetKmk( newData.DrKmkId ), DrCrMode.Dr );
                this.Controller.AddBudgetBalanceHojoDict( this.Controller.JournalMasters.GetHojo( newData.DrHojoId ), DrCrMode.Dr );
                this.Controller.AddBudgetBalanceHojoDict( this.Controller.JournalMasters.GetHojo( newData.DrShoId ), DrCrMode.Dr );
                this.Controller.AddBudgetBalanceKmkDict( this.Controller.JournalMasters.GetKmk( newData.CrKmkId ), DrCrMode.Cr );
                this.Controller.AddBudgetBalanceHojoDict( this.Controller.JournalMasters.GetHojo( newData.CrHojoId ), DrCrMode.Cr );
                this.Controller.AddBudgetBalanceHojoDict( this.Controller.JournalMasters.GetHojo( newData.CrShoId ), DrCrMode.Cr );
                #endregion
            }

            // 貼り付け開始行の課税区分設定
            if ( m_BEInputSlip.DataList[ Table.SelectedArea.Y ].DrKmkId == 0 )
                this.OnTaxDr( TaxCalcMode.Hikazei, false, -1 );
            else
                this.OnTaxDr( m_BEInputSlip.DataList[ Table.SelectedArea.Y ].DrTaxCalcMode, false, -1 );

            // Only the first pasted row sets the Dr/Cr tax mode; as on the debit side, a credit
            // Kmk id of 0 falls back to Hikazei, otherwise the row's own credit tax mode is
            // applied.
            if ( m_BEInputSlip.DataList[ Table.SelectedArea.Y ].CrKmkId == 0 )
                this.OnTaxCr( TaxCalcMode.Hikazei, false, -1 );
            else
                this.OnTaxCr( m_BEInputSlip.DataList[ Table.SelectedArea.Y ].CrTaxCalcMode, false, -1 );

            // Refreshing comes before focus is restored so that the restored cell shows the pasted
            // values.
            this.Table.RefreshCellValues();

            // 最終に入力していたところにフォーカスを戻す
            this.RestoreLastFocus();
            // 使えない項目をEnabledにセット
            this.ControlCellsEnabled( Table.SelectedArea.Y );

            // 金額計算
            this.CalcMoney();

            // BeginChanged is reached only when a Controller exists.
            if (this.Controller != null)
            {
                this.Controller.BeginChanged();
            }

            // 予算照会残高変更
            this.Controller.CalculateBudgetBalance();
        }
        #endregion

        #region ボタン

        /// <summary>
        /// Deletion runs only when the save permission check returns true; with no Controller the
        /// ?? turns the null result into false and nothing happens.
        /// </summary>
        private void OnJournalDelete()
        {
            if (this.Controller?.VerifyPermission("save", this.ProgramId, true) ?? false)
                Controller.Delete();
        }

        private void OnPrevious()
        {
            if ( this.Controller == null )
                return;

            // The move runs inside WaitCursorScope. In Modify or New state, a false result from
            // LeaveInput cancels the move; that return exits only the lambda, so PreviousJournal
            // is skipped.
            FormExtension.WaitCursorScope( this, () =>
            {
                // フォーカスを外す
                FocusOut();

                // 画面状態チェック
                if ( Controller.State == JournalClientState.Modify || Controller.State == JournalClientState.New )
                    // 保存有無チェック
                    if ( !Controller.LeaveInput( false, LeaveInputCause.ExitApplication ) )
                        return;

                // 前の仕訳に移動
                Controller.PreviousJournal();
            } );
        }

        /// <summary>
        /// Follows the same steps as OnPrevious, with the same LeaveInput cause, but moves with
        /// NextJournal.
        /// </summary>
        private void OnNext()
        {
            if ( this.Controller == null )
                return;

            FormExtension.WaitCursorScope( this, () =>
            {
                // フォーカスを外す
                FocusOut();

                // 画面状態チェック
                if ( Controller.State == JournalClientState.Modify || Controller.State == JournalClientState.New )
                    // 保存有無チェック
                    if ( !Controller.LeaveInput( false, LeaveInputCause.ExitApplication ) )
                        return;

                // 次の仕訳に移動
                Controller.NextJournal();
            } );
        }

        #endregion

        #region 設定

        private void OnInputSetting()
        {
            // With no Controller the click does nothing.
            if ( this.Controller != null )
                // 参照先と入力設定の変更
                this.Controller.ShowRefAndInputSetting();
        }

        #endregion


        #region 財務の開始設定

        /// <summary>
        /// 財務の開始設定 クリック時の処理
        /// </summary>
        private void OnInitBuSetting()
        {
            // Opens the BU initial setting dialog through the Controller.
            this.Controller.ShowInitialBuDialog();
        }

        #region ユーザー定義集計単位グループ設定

        /// <summary>
        /// ユーザー定義集計単位グループのクリック時の処理
        /// </summary>
        private void OnBuGroupChange()
        {
            // Opens the user-defined BU group dialog through the Controller.
            this.Controller.ShowBuGroupSettingDialog();
        }

        #endregion

        #endregion

        /// <summary>
        /// メニューへ戻るのクリック時に処理されるメソッドです。
        /// </summary>
        private void OnMainMenu()
        {
            // Hands control back to the launcher menu through the client info's call receiver.
            this.Controller.ClientInfo.CallReceiver.ActivateLauncherMenu();
        }


        #region ボタン/リボンの制御処理

        /// <summary>
        /// Insert needs an editable entity, a loaded slip, a state other than BrowseNow, a nonzero
        /// MgrId, a one-row selection, and a blank row at index 998.
        /// </summary>
        private void UpdateInsert( TormetoCommandItem item )
        {
            // 行挿入ボタン(新規作成状態でなければ使用できない
            if ( this.Controller == null || !this.Controller.ModifiableEntity || this.m_BEInputSlip == null )
            {
                item.Enabled = false;
                return;
            }


            // 最終行が空行でない場合は挿入できない
#region ProtectedLang
            int  borrowerAccountId      = this.m_BEInputSlip.DataList[ 998 ].DrKmkId;
            // Row index 998 counts as blank only when both account ids and both amounts are 0 and
            // the summary is null or empty.
            int  lenderAccountId        = this.m_BEInputSlip.DataList[ 998 ].CrKmkId;
            decimal   borrowerMoney     = this.m_BEInputSlip.DataList[ 998 ].DrMoney;
            decimal   lenderMoney       = this.m_BEInputSlip.DataList[ 998 ].CrMoney;
            string    summary           = this.m_BEInputSlip.DataList[ 998 ].Summary;

            // Under the rowIndex + 1 numbering used in OnLinePaste, row index 998 has line number
            // 999, so an electronic-document item attached to that line also blocks insert.
            bool edoc = Controller.EDocIntegrator.Items.Any( t => t.LineNumber == 999 );
			
            // 擬似最終行チェック
            if ( this.Controller.State == JournalClientState.BrowseNow ||
                 ( this.Table.SelectedArea.Height > 1 || this.Table.SelectedArea.Height == 0 
                 || this.Controller.MgrId == 0 ) )
            {
                item.Enabled = false;
                return;
            }
            else if ( borrowerAccountId != 0 
                || lenderAccountId != 0 
                || borrowerMoney != 0 
                || lenderMoney != 0 
                || ( summary != null && !string.IsNullOrEmpty( summary ) )
                || edoc )
            {
                item.Enabled = false;
                return;
            }
#endregion
            
            // Reached only when every check above passed.
            item.Enabled = true;
        }

        /// <summary>
        /// Unlike insert, line delete accepts any selection of at least one row and does not check
        /// the row at index 998.
        /// </summary>
        private void UpdateLineDelete( TormetoCommandItem item )
        {
            // 行削除ボタン(新規作成状態でなければ使用できない
            if ( this.Controller == null || !this.Controller.ModifiableEntity )
            {
                item.Enabled = false;
                return;
            }


            // 擬似最終行チェック
            if ( this.Controller.State == JournalClientState.BrowseNow || 
                (this.Table.SelectedArea.Height < 1 || this.Controller.MgrId == 0 ) )
            {
                item.Enabled = false;
                return;
            }

            item.Enabled = true;
        }

        /// <summary>
        /// Line copy does not require ModifiableEntity or a non-browse state; it needs only a slip
        /// with input and a non-empty selection.
        /// </summary>
        private void UpdateLineCopy( TormetoCommandItem item )
        {
            // 行複写ボタン(新規作成状態でなければ使用できない
            if ( this.Controller == null || m_BEInputSlip == null || m_BEInputSlip.SlipState == SlipState.NoInput )            
            {
                item.Enabled = false;
                return;
            }
        
            if( Table.SelectedArea.Height > 0 )
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// Paste needs clipboard text and exactly one selected row, which OnLinePaste uses as the
        /// starting row before filling downward.
        /// </summary>
        private void UpdateLinePaste( TormetoCommandItem item )
        {
            // 行貼付ボタン(新規作成状態でなければ使用できない
            if ( this.Controller == null || !this.Controller.ModifiableEntity )
            {
                item.Enabled = false;
                return;
            }

            // クリップボードにデータが無い場合は使用できない
            // 対象が1行でなければ使用できない
            if ( !this.CommandManager.ClipboardViewer.HasText || this.Controller.State == JournalClientState.BrowseNow 
                || ( Table.SelectedArea.Height != 1 || this.Controller.MgrId == 0  ) )
            {
                item.Enabled = false;
                return;
            }

            item.Enabled = true;
        }

        private void UpdatePrevious( TormetoCommandItem item )
        {
            // Previous and next share this rule. They are disabled when launched from another
            // client and while a new slip is being registered in the background.
            item.Enabled =  this.Controller != null &&
                !this.Controller.IsLaunchedByClient &&
                !( this.Controller.AsyncRegistorType == AsyncRegistorType.CreateJournal );
        }

        private void UpdateNext( TormetoCommandItem item )
        {
            item.Enabled = this.Controller != null &&
                !this.Controller.IsLaunchedByClient &&
                !( this.Controller.AsyncRegistorType == AsyncRegistorType.CreateJournal );
        }

        /// <summary>
        /// The Hojo command is available only while the current input cell is RemText or RemCode.
        /// </summary>
        private void UpdateHojo( TormetoCommandItem item )
        {
            if ( this.Controller == null || !this.Controller.ModifiableEntity )
            {
                item.Enabled = false;
                return;
            }

            if ( Table.InputName == "RemText" || Table.InputName == "RemCode" )
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// Same rule as UpdateHojo: editable entity and the input cell on RemText or RemCode.
        /// </summary>
        private void UpdateNumber( TormetoCommandItem item )
        {
            if ( this.Controller == null || !this.Controller.ModifiableEntity )
            {
                item.Enabled = false;
                return;
            }

            if ( Table.InputName == "RemText" || Table.InputName == "RemCode" )
                item.Enabled = true;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// The command also stays disabled when the Controller has no Mgr.
        /// </summary>
        private void UpdateInitBuSetting( TormetoCommandItem item )
        {
            // With no Controller, the command is disabled.
            item.Enabled = this.Controller != null && this.Controller.Mgr != null;
        }

        /// <summary>
        /// Uses the same IsEnableAutoRef rule that Table_ClickRefButton checks before opening the
        /// auto-reference dialog, and also needs table focus.
        /// </summary>
        private void UpdateAuto( TormetoCommandItem item )
        {
            item.Enabled = Table.ContainsFocus &&
                this.IsEnableAutoRef( Table.InputRow );
        }

        /// <summary>
        /// Unlike UpdateAuto, this does not check table focus and does not guard against a null
        /// Controller.
        /// </summary>
        private void UpdateReserve( TormetoCommandItem item )
        {
            item.Enabled = this.IsEnableReserveRef( Table.InputRow );
        }

        /// <summary>
        /// Label needs a slip state other than ErrJournal, NoInput or SalCha, a one-row selection,
        /// a nonzero MgrId and the current-term entity selected.
        /// </summary>
        private void UpdateLabel( TormetoCommandItem item )
        {
            if ( this.Controller != null )
                item.Enabled = !( Controller.SlipState == SlipState.ErrJournal || Controller.SlipState == SlipState.NoInput
                || Controller.SlipState == SlipState.SalCha)
                && ( Table.SelectedArea.Height == 1 && this.Controller.MgrId != 0 )
                && Controller.CurrentTermEntitySelected;
            else
                item.Enabled = false;
        }

        /// <summary>
        /// With no Controller the item's Enabled flag is left as it was.
        /// </summary>
        private void UpdateSave( TormetoCommandItem item )
        {
            if ( this.Controller != null )
                item.Enabled = this.Controller.SaveState;
        }

        private void UpdateNew( TormetoCommandItem item )
        {
            if ( this.Controller != null )
            {
                // クライアントから起動されていたら新規にできないとしたので・・・
                if ( this.Controller.IsLaunchedByClient && !this.Controller.IsLaunchedByErrorJournal )
                {
                    item.Enabled = false;
                    return;
                }

                // New is offered only in search mode while modifying or browsing; with no
                // Controller the flag is left unchanged.
                item.Enabled = this.Controller.IsSearchModeOn &&
                    ( this.Controller.State == JournalClientState.Modify ||
                        this.Controller.State == JournalClientState.BrowseNow );
             }
        }

        private void UpdateModify( TormetoCommandItem item )
        {
            if ( this.Controller != null )
            {
                // A slip outside the current-term entity cannot be modified, whatever the other
                // flags say.
                if ( !Controller.CurrentTermEntitySelected )
                {
                    item.Enabled = false;
                    return;
                }

                item.Enabled = this.Controller.IsSearchModeOn &&
                    this.Controller.ModifiableEntity &&
                    this.Controller.State == JournalClientState.BrowseNow;
             }
        }

        private void UpdateUndo( TormetoCommandItem item )
        {
            // Undo follows UndoState, except that an error-journal launch in New state turns it
            // off; with no Controller the flag is left unchanged.
            if ( this.Controller != null )
                item.Enabled = this.Controller.UndoState && ( !this.Controller.IsLaunchedByErrorJournal ||
                    this.Controller.State != JournalClientState.New );
        }

        private void UpdateSearch( TormetoCommandItem item )
        {
            if ( this.Controller == null )
            {
                item.Enabled = false;
            }
            else
            {
                // Uses the same rule as Previous/Next.
                item.Enabled = !this.Controller.IsLaunchedByClient &&
                    !( this.Controller.AsyncRegistorType == AsyncRegistorType.CreateJournal );
            }

            // In search mode, every search command's caption switches to the end-search text and
            // the toolbar button shows as checked; leaving search mode restores the normal
            // captions, with the menu items keeping their S and Q access keys.
            if ( this.Controller != null && this.Controller.IsSearchModeOn )
            {
                this.ToolStripButtonSerach.Text = "検索終了";
                this.EditMenuItemSerach.Text = "検索終了(&S)";
                this.FunctionCommandSearch.Text = "検索終了";
                this.ContextMenuItemSearch.Text = "検索終了(&Q)";
                this.ToolStripButtonSerach.Checked = true;
            }
            else
            {
                this.ToolStripButtonSerach.Text = "検索";
                this.EditMenuItemSerach.Text = "検索(&S)...";
                this.FunctionCommandSearch.Text = "検索";
                this.ContextMenuItemSearch.Text = "検索(&Q)...";
                this.ToolStripButtonSerach.Checked = false;
            }
        }

        private void UpdateJournalDelete( TormetoCommandItem item )
        {
            if ( this.Controller != null )
            {
                // Deleting a journal outside the current-term entity is disabled before the state
                // is checked.
                if ( this.Controller.CurrentTermEntitySelected == false )
                {
                    item.Enabled = false;
                    return;
                }

                item.Enabled = this.Controller.ModifiableEntity &&
                 (this.Controller.State == JournalClientState.BrowseNow ||
                    this.Controller.State == JournalClientState.Modify);
            }
            else
                item.Enabled = false;
        }

        private void UpdateJournalCopy( TormetoCommandItem item )
        {
            if ( this.m_BEInputSlip != null )
            {
                // Miroku and NoInput slips can never be copied; when no slip is loaded, this check
                // is skipped and the Controller state decides.
                if ( this.m_BEInputSlip.SlipState == SlipState.Miroku ||
                    this.m_BEInputSlip.SlipState == SlipState.NoInput )
                {
                    item.Enabled = false;
                    return;
                }
            }

            // Copy is offered while browsing or modifying, but not for error-journal launches.
            if ( this.Controller != null )
                item.Enabled = ( ( this.Controller.State == JournalClientState.BrowseNow ||
                    this.Controller.State == JournalClientState.Modify ) &&
                    !this.Controller.IsLaunchedByErrorJournal );
            else
                item.Enabled = false;
        }

        private void UpdateSelectAll( TormetoCommandItem item )
        {
            // Select-all is disabled only in Search state.
            if ( this.Controller != null )
                item.Enabled = !( this.Controller.State == JournalClientState.Search );
            else
                item.Enabled = false;
        }

        private void UpdateTaxDr( TormetoCommandItem item )
        {
            if ( this.Controller == null )
            {
                item.Enabled = false;
                return;
            }

            if ( !Controller.CurrentTermEntitySelected )
            {
                item.Enabled = false;
                return;
            }

            // Dr tax switching needs an editable entity, a state other than Search and focus
            // inside the table.
            item.Enabled = this.Controller.ModifiableEntity &&
                this.Controller.State != JournalClientState.Search &&
                this.Table.ContainsFocus;
        }

        private void UpdateTaxCr( TormetoCommandItem item )
        {
            if ( this.Controller == null )
            {
                item.Enabled = false;
                return;
            }

            if ( !Controller.CurrentTermEntitySelected )
            {
                item.Enabled = false;
                return;
            }

            // Same rule as UpdateTaxDr, applied to the credit side.
            item.Enabled = this.Controller.ModifiableEntity &&
                this.Controller.State != JournalClientState.Search &&
                this.Table.ContainsFocus;
        }

        private void UpdateBatchSwitchingTax( TormetoCommandItem item )
        {
            // Batch tax switching is limited to New and Modify states, unlike the per-side tax
            // commands, which also allow browse state.
            if ( this.Controller != null )
                item.Enabled = this.Controller.ModifiableEntity &&
                    ( this.Controller.State == JournalClientState.New || this.Controller.State == JournalClientState.Modify );
            else
                item.Enabled = false;
        }

        private void UpdateInTran( TormetoCommandItem item )
        {
            // In-transaction entry needs an Irregular slip, a one-row selection, a nonzero MgrId
            // and the current-term entity.
            if( this.Controller != null && this.m_BEInputSlip != null && Controller.CurrentTermEntitySelected)
                item.Enabled = this.m_BEInputSlip.SlipState == SlipState.Irregular && Table.SelectedArea.Height == 1
                        && Controller.MgrId != 0 ;
            else
                item.Enabled = false;
        }

        private void UpdateJournalClass( TormetoCommandItem item )
        {
            // With no Controller the item's Enabled flag is left unchanged.
            if ( this.Controller == null )
                return;

            if ( !Controller.CurrentTermEntitySelected )
            {
                item.Enabled = false;
                return;
            }

            item.Enabled = (this.Controller.ModifiableEntity &&
                this.Controller.State != JournalClientState.Search);
        }

        private void UpdateRef( TormetoCommandItem item )
        {
            // Only narrows an item that is already enabled; a disabled item is never turned on
            // here.
            if ( item.Enabled )
            {
                // For programs A210 and A710 on the DrMoney cell, the reference also needs table
                // focus and auto-reference on the input row.
                if ( this.ProgramId == "A210" || this.ProgramId == "A710" )
                {
                    if ( Table.InputName == "DrMoney" )
                        item.Enabled = Table.ContainsFocus &&
                            this.IsEnableAutoRef( Table.InputRow );
               }
            }
        }

        private void UpdateUpdateByConfirming( TormetoCommandItem item )
        {
            // These three checked states show Controller option flags and read as unchecked when
            // there is no Controller.
            item.Checked = this.Controller != null && this.Controller.IsUpdateByConfirming;
        }

        private void UpdateNextKickedJournal( TormetoCommandItem tormetoCommandItem )
        {
            // With no Controller, the command is shown unchecked.
            tormetoCommandItem.Checked = this.Controller != null && this.Controller.IsNextKickJournal;
        }

        private void UpdateLineDeleteByConfirming( TormetoCommandItem item )
        {
            item.Checked = this.Controller != null && this.Controller.IsLineDeleteByConfirming;
        }

        private void UpdateZanInfo( TormetoCommandItem item )
        {
            // Balance info needs a Controller, a slip state other than NoInput or SalCha, and the
            // current-term entity.
            item.Enabled =
                this.Controller != null &&
                this.Controller.SlipState != SlipState.NoInput &&
                this.Controller.SlipState != SlipState.SalCha &&
                this.Controller.CurrentTermEntitySelected;
        }

        #endregion ボタン/リボンの制御処理

        #region テーブルのイベント
        /// <summary>
        /// テーブル上のボタンが押下された場合に発生します。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="args">イベント情報</param>
        private void Table_ClickRefButton( object sender, CellEventArgs args )
        {
            // Picks the dialog by cell name; Dr and Cr cells share one dialog and pass the clicked
            // row and cell name, while the two Rem cells open their dialog without a row.
            if ( args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode" )
                ShowKmkRefDialog( args.Point.Y, args.CellName );
            else if ( args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode" )
                ShowHojoRefDialog( args.Point.Y, args.CellName );
            else if ( args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode" )
                ShowCyuRefDialog( args.Point.Y, args.CellName );
            else if ( args.CellName == "DrShoCode" || args.CellName == "CrShoCode" )
                ShowShoRefDialog( args.Point.Y, args.CellName );
            else if ( args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode" )
                ShowTaxClassRefDialog( args.Point.Y, args.CellName );
            else if ( args.CellName == "DrBuCode" || args.CellName == "CrBuCode" )
                this.ShowBuRefDialog( args.Point.Y, args.CellName );
            else if ( args.CellName == "RemCode" || args.CellName == "RemText" )
                ShowRemRefDialog();
            else if ( args.CellName == "DrMoney" )
            {
                // Checks the same IsEnableAutoRef rule as UpdateAuto, so a click on a row that
                // does not allow auto reference does nothing.
                if ( !this.IsEnableAutoRef( Table.InputRow ) )
                    return;

                ShowAutoRefDialog( args.Point.Y, true );
            }
        }

        /// <summary>
        /// テーブル上で現在選択されている行が変わった際に発生します。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void Table_InputRowChanged( object sender, EventArgs e )
        {
            // ステータスバーの現在行を変更する
            int selectRow = Table.InputRow + 1;

            // InputRow is 0-based and is shown 1-based against a fixed 999; row index 4 shows "5 /
            // 999", and that same 1-based value goes to the budget-balance line.
            this.StatusLabelSelectRow.Text = string.Format( "{0} / {1}", selectRow.ToString(), 999.ToString() );

            // 予算照会残高
            this.Controller.SetBudgetBalanceSelectedLine( selectRow );
        }

        #endregion イベント
    }
}
