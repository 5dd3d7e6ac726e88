/*
 * Handles the cell events of the Bu allocation table and the focus, validation and clipboard
 * helpers that the input form shares with the Kmk table. Cell text is pulled from
 * m_AllocationBasisManager and the master cache on demand. Edits pass through ValidatingCell,
 * which validates codes and ratios and records a pending next cell in m_NextCellNameMgrBu for
 * LostCellFocus to apply. Row insertion runs BeganInsertingRow (defaults), EnterInputRow (adds a
 * manager entry), then LeaveInputRow, which commits or rolls back; RemovedRow keeps the manager
 * and the ratio total in step. Focus is saved as rows or as ids, restored from m_FocusInfo, and
 * selected rows can be copied to the clipboard as tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.Properties;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClientProxy.Object;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Tester;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.Search;
using TORMETO.Controls;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// 配賦基準登録画面のクラスです。
    /// </summary>
    public partial class InputForm : EntityInputForm
    {
        #region イベントハンドラ
        #region TableBu(配賦先)
        /// <summary>
        /// 配賦先(事業)テーブルの各セルを取得する際に呼び出されます。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベント引数</param>
        private void TableBu_DemandCellData( object sender , DemandCellEventArgs args )
        {
            // Start every cell as an empty string so that any branch that assigns nothing shows a
            // blank cell. This covers unknown cell names and a ratio whose Mgr does not resolve.
            args.NewValue = string.Empty;
            int rowIndex = args.RowIndex;

            // With no allocation basis loaded there is nothing to show, so every cell stays blank.
            if ( m_BEAllocationBasis == null )
            {
                return;
            }

            switch ( args.Name )
            {
                // 配賦元事業 コード
                case "MgrCode" :
                    // The row index maps to a Mgr id through the manager, and the id is resolved
                    // against the master cache. A null result, for example for a freshly inserted
                    // row with no Mgr yet, shows an empty code.
                    BEMgr beMgrMgr = ( ( JournalMasters )Controller.Masters ).GetMgr( m_AllocationBasisManager.GetMgrId( rowIndex ) , false );
                    args.NewValue = ( beMgrMgr != null ) ? beMgrMgr.Code : string.Empty;
                    break;

                // 配賦元事業 名称
                case "MgrName" :
                    BEMgr beMgrMgrName = ( ( JournalMasters )Controller.Masters ).GetMgr( m_AllocationBasisManager.GetMgrId( rowIndex ) , false );
                    args.NewValue = ( beMgrMgrName != null ) ? beMgrMgrName.Name : string.Empty;
                    break;

                // 配賦元事業 配賦先事業コード
                case "BuCode" :
                    // Bu cells follow the same pattern as Mgr cells but take the Bu id held for
                    // the row.
                    BEBu beBuBu = ( ( JournalMasters )Controller.Masters ).GetBu( m_AllocationBasisManager.GetBuId( rowIndex ) , false );
                    args.NewValue = ( null != beBuBu ) ? beBuBu.Code : string.Empty;
                    break;

                // 配賦元事業 配賦先事業名
                case "BuName" :
                    BEBu beBuBuName = ( ( JournalMasters )Controller.Masters ).GetBu( m_AllocationBasisManager.GetBuId( rowIndex ) , false );
                    args.NewValue = ( beBuBuName != null ) ? beBuBuName.Name : string.Empty;
                    break;

                // 配賦元事業 配賦先事業比率
                case "RatioBu" :
                    // The ratio is read before the Mgr check, but it is shown only when the row's
                    // Mgr id resolves to a master record; otherwise the cell keeps the empty
                    // string set above.
                    decimal ratio = m_AllocationBasisManager.GetBuRatio( rowIndex );
                    BEMgr beMgrRatio = ( ( JournalMasters )Controller.Masters ).GetMgr( m_AllocationBasisManager.GetMgrId( rowIndex ) , false );
                    if ( beMgrRatio != null )
                    {
                        args.NewValue = ratio;
                    }
                    break;

            }
        }

        /// <summary>
        /// 配賦先(事業)テーブルのセルのクリック時に呼び出されます。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベント引数</param>
        private void TableBu_ClickRefButton( object sender , CellEventArgs args )
        {
            // The reference dialog opens for the row under the clicked button; only the BuCode and
            // MgrCode cells open a dialog, and other cells are ignored.
            int rowIndex = args.Point.Y;
            if ( args.CellName == "BuCode" )
            {
                this.ShowMgrBuRefDialog( rowIndex , EntityType.Bu );
            }
            else if ( args.CellName == "MgrCode" )
            {
                this.ShowMgrBuRefDialog( rowIndex , EntityType.Mgr );
            }
        }

        /// <summary>
        /// 配賦先(事業)テーブルにて入力値チェックを行う際に呼び出されます。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベント引数</param>
        private void TableBu_ValidatingCell( object sender , CancelCellEventArgs args )
        {
            // 次セル名初期化
            m_NextCellNameMgrBu = string.Empty;

            // ファンクションキー取得
            System.Windows.Forms.Keys keyData = ( args.KeyData & Keys.KeyCode );
            // The key is split into its key code and its modifier bits, so that Shift+Tab compares
            // as ctrl == Shift and keyData == Tab.
            System.Windows.Forms.Keys ctrl = ( args.KeyData & Keys.Modifiers );

            // 入力値取得
            string curCode = ( args.NewValue == null ) ? string.Empty : args.NewValue.ToString();
            // Set only by the change check below; it decides whether the code and ratio validators
            // run at all.
            bool isChanged = false;
            int rowIndex = args.Point.Y;

            // 値変更チェック
            if ( ( args.NewValue != null && args.CurValue == null )
                || ( args.NewValue == null && args.CurValue != null )
                || ( args.NewValue != null && args.CurValue != null && !args.NewValue.Equals( args.CurValue ) ) )
            {
                isChanged = true;
            }

            // 行末セル判定
            bool isEdgeCell = true;

            // Only backward moves (Shift+Tab, Shift+Return, Left) clear isEdgeCell. This decides
            // below whether a failed validation keeps the caret in place or lets the move go
            // ahead.
            if ( ( ctrl == Keys.Shift && keyData == Keys.Tab )
              || ( ctrl == Keys.Shift && keyData == Keys.Return )
              || keyData == Keys.Left )
            {
                isEdgeCell = false;
            }
            
            bool isValid = true;

            // 変更がなければ、終端セルでブランクの場合はキャンセル
            if ( !isChanged )
            {
                // An unchanged blank code cell blocks a forward move (Tab, Return or Right without
                // Shift): the move is cancelled and the caret stays, so a row cannot be left with
                // an empty MgrCode or BuCode by moving forward.
                if ( string.IsNullOrEmpty( curCode ) )
                {
                    if ( args.Cause == ValidatingCause.ByMoveCell && ctrl != Keys.Shift && ( keyData == Keys.Tab || keyData == Keys.Return || keyData == Keys.Right ) )
                    {
                        if ( args.CellName == "MgrCode" || args.CellName == "BuCode" )
                        {
                            args.Cancel = true;
                            args.MoveForCancel = false;
                        }
                    }
                }
            }
            else
            {
                // Only changed values reach the validators. ValidateMgr and ValidateBu return
                // false to reject the code, while the ratio branch never rejects input.
                switch ( args.CellName )
                {
                    // 配賦元事業 コード
                    case "MgrCode" :
                        isValid = this.ValidateMgr( rowIndex , curCode );
                        break;

                    // 配賦元事業 配賦先事業コード
                    case "BuCode" :
                        isValid = this.ValidateBu( rowIndex , curCode );
                        break;

                    // 配賦元事業 配賦先事業比率
                    case "RatioBu" :
                        decimal ratio = 0;
                        if ( !string.IsNullOrEmpty( curCode ) )
                        {
                            // TryParse leaves ratio at 0 when the text cannot be parsed. "12.5"
                            // stores 12.5, while "abc" or an empty cell stores 0 through
                            // SetRatioBu.
                            decimal.TryParse( curCode , out ratio );
                        }
                        this.SetRatioBu( rowIndex , ratio );
                        break;
                }
            }

            // A rejected value cancels the edit. On a forward move the caret is held on the cell;
            // on a backward move or a non-key cause the table may still move.
            if ( !isValid )
            {
                args.Cancel = true;
                if ( args.Cause == ValidatingCause.ByMoveCell && isEdgeCell )
                {
                    args.MoveForCancel = false;
                }
                else
                {
                    args.MoveForCancel = true;
                }
            }
            // 次セル移動先変更
            else if ( args.Cause == ValidatingCause.ByMoveCell )
            {
                // 上下移動キーの場合は移動しない。
                if ( keyData == Keys.Up || keyData == Keys.Down )
                {
                    m_NextCellNameMgrBu = string.Empty;
                }
                else
                {
                    m_NextCellNameMgrBu = GetNextFocusMgrBuCellName( args.CellName , isEdgeCell );
                }
            }

            // Runs after every validation, including cancelled ones, so the enabled state of the
            // row's cells always reflects the manager's current values.
            this.ControlMgrBuCellsEnabled( rowIndex );
        }

        /// <summary>
        /// 配賦先(事業)テーブルの入力セル以外がフォーカスを失う際に呼び出されます。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベント引数</param>
        private void TableBu_LostCellFocus( object sender , CellEventArgs args )
        {
            // The stored redirect applies only when a body cell loses focus and a next cell name
            // is pending from validation.
            if ( args.ElementType != ViewElementType.Body || string.IsNullOrEmpty( m_NextCellNameMgrBu ) )
            {
                return;
            }

            // The focus moves within the same row, and the pending name is cleared so the redirect
            // happens only once.
            this.SetCellFocus( args.Point.Y , m_NextCellNameMgrBu , this.TableBu );
            m_NextCellNameMgrBu = string.Empty;
        }

        /// <summary>
        /// 配賦先(事業)テーブルの入力へ移るときに呼び出されます。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベント引数</param>
        private void TableBu_EnterInputRow( object sender , InputRowEventArgs args )
        {
            // isOk records whether editing may start; changeBufferTarget records that the form was
            // in Browse state when the row was entered.
            bool isOk = true;
            bool changeBufferTarget = false;

            // In Browse state, editing may start only on an insert row or on a New row that is the
            // last selected row; every other row is refused below.
            if ( this.LabelState == LabelStateType.Browse )
            {
                if ( ( args.RowState == TableRowState.Insert ) ||
                    ( args.RowState == TableRowState.New && this.m_LastSelectRowMgrBu == args.RowIndex ) )
                {

                    // フォーカス情報更新
                    this.Controller.FocusInfoCache = new AllocationBasisFocusInfo()
                    {
                        FocusedControl = this.TableBu ,
                        IsTable = true ,
                        IsBuTable = true ,
                        IsInsert = ( args.RowState == TableRowState.Insert ) ,
                        MgrBuId = new PTuple<int , int>( this.m_AllocationBasisManager.GetMgrId( args.RowIndex ) , this.m_AllocationBasisManager.GetBuId( args.RowIndex ) ) ,
                        KmkId = new PTuple<int , int , int>( this.m_AllocationBasisManager.GetKmkId( args.RowIndex , this.TableKmk.SelectedArea.Y ) ,
                                                             this.m_AllocationBasisManager.GetHojoId( args.RowIndex , this.TableKmk.SelectedArea.Y ) ,
                                                             this.m_AllocationBasisManager.GetShoId( args.RowIndex , this.TableKmk.SelectedArea.Y ) ) ,
                        FocusCellName = this.TableBu.InputName
                    };
                    // The focus info cache is filled before EnterInput so it can locate the row by
                    // its Mgr/Bu ids and the Kmk row's Kmk/Hojo/Sho ids rather than by position.
                    // EnterInput may set isOk to false.
                    this.Controller.EnterInput( ref isOk );

                    // 非同期呼出中であれば、終了する(終了しないとキャッシュにフォーカス情報が残ったままになる)。
                    if ( this.m_AsyncResultFocus != null )
                    {
                        this.EndInvoke( this.m_AsyncResultFocus );
                        this.m_AsyncResultFocus = null;
                    }
                }
                else
                {
                    // Any other row entered in Browse state is refused, and its cells are disabled
                    // below.
                    isOk = false;
                }
                // Set for every Browse-state entry, whether or not it was accepted.
                changeBufferTarget = true;
            }
            if ( isOk )
            {

                // 事業配賦テーブルの通常選択、行追加
                if ( args.RowState == TableRowState.Insert )
                {
                    // A new, empty information pair is inserted at the same index as the table
                    // row, so the manager's row indexes stay aligned with the table's.
                    // TableBu_RemovedRow relies on this when it removes by index.
                    AllocationBasisInformation info = new AllocationBasisInformation( new BEAllocationBasis(), new BEAllocationBasisEntry() );
                    // 配賦先（事業）テーブル
                    this.m_AllocationBasisManager.AddAllocationBasisInformation( args.RowIndex , info );
                }
                else if ( changeBufferTarget )
                {
                    // An accepted non-insert row reached from Browse state cancels the event after
                    // EnterInput has run.
                    args.Cancel = true;
                }

                // Cell enablement is recomputed for the row only when entry was accepted.
                this.ControlMgrBuCellsEnabled( args.RowIndex );
            }
            else
            {
                // 入力不可にする

                foreach ( TormetoColumn cols in this.TableBu.BodyColumns )
                {
                    foreach ( TormetoCell cell in cols.Cells )
                    {
                        cell.Enabled = false;
                    }
                }
            }

            // 最終選択行
            if ( this.m_LastSelectRowMgrBu == -1 )
            {
                this.m_LastSelectRowMgrBu = args.RowIndex;
            }
        }

        /// <summary>
        /// 配賦先(事業)テーブルの入力から移るときに呼び出されます。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベント引数</param>
        private void TableBu_LeaveInputRow( object sender , InputRowEventArgs args )
        {
            // 挿入でなければ何もしない。
            if ( args.RowState != TableRowState.Insert )
            {
                // Only a row being inserted needs checking on leave; existing rows are validated
                // cell by cell.
                return;
            }

            // ファンクションキー取得
            System.Windows.Forms.Keys keyData = ( args.KeyData & Keys.KeyCode );
            System.Windows.Forms.Keys ctrl = ( args.KeyData & Keys.Modifiers );

            // This flag is true for forward moves (Tab or Return without Shift, or Right).
            // TableBu_ValidatingCell instead starts from true and clears it for backward moves.
            bool isEdgeCell = false;
            if ( ( ctrl != Keys.Shift && keyData == Keys.Tab )
              || ( ctrl != Keys.Shift && keyData == Keys.Return )
              || keyData == Keys.Right )
            {
                isEdgeCell = true;
            }

            // 行挿入時のエラーチェック
            string menber = this.ValidateInputingMgrBu( args.RowIndex , isEdgeCell );

            if ( !string.IsNullOrEmpty( menber ) )
            {
                // Leaving forward with an error keeps the row open and moves the caret to the
                // failing cell. Leaving any other way discards the whole inserted row.
                if ( isEdgeCell == true )
                {

                    // 移動不可
                    this.SetCellFocus( args.RowIndex , menber , this.TableBu );

                    // ここではキャンセル
                    args.Cancel = true;
                }
                else
                {
                    // 戻る
                    this.TableBu.RollbackInsertRow();
                }
            }
            else
            {
                // 事業配賦テーブル
                this.TableBu.CommitInsertRow();
                // The row is redrawn after the commit so the cells show the committed values.
                this.TableBu.Rows.DrawRow( args.RowIndex );

            }
        }
        
        /// <summary>
        /// 行の挿入を完了したときに呼び出されます。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント引数</param>
        private void TableBu_CommittedInsertingRow( object sender , EventArgs e )
        {
            // 現行事業配賦行数表示ラベルをリセットする。
            m_SelectedRowIndexLabel.Text = GetSelectedRowIndexLabelText();
        }

        /// <summary>
        /// 配賦先(事業)テーブルから行が削除されたときに呼び出されます。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="args">イベント引数</param>
        private void TableBu_RemovedRow( object sender , RowEventArgs args )
        {
            // 配賦先（事業）テーブル
            m_AllocationBasisManager.RemoveAllocationBasisInformation( args.RowIndex );
            // 比率の再計算
            this.UpdateTotalBuRatio();

            // 現行事業配賦行数表示ラベル
            m_SelectedRowIndexLabel.Text = GetSelectedRowIndexLabelText();
        }

        /// <summary>
        /// 行の挿入をするときに呼び出されます。
        /// フィールドに規定値をセットします。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">イベント引数</param>
        private void TableBu_BeganInsertingRow( object sender , EventArgs e )
        {
            // m_IsInitializing is raised while the defaults are written and lowered in finally, so
            // it is reset even if SetCellValue throws.
            try
            {
                this.m_IsInitializing = true;

                // 新行なので総ての値を初期値を表示する。
                foreach ( TormetoColumn col in this.TableBu.BodyColumns )
                {
                    foreach ( TormetoCell cell in col.Cells )
                    {
                        // RatioBu gets a boxed decimal 0.00 rather than text, so the numeric cell
                        // starts at zero; every other cell of the insert row starts as an empty
                        // string.
                        if ( cell.Name == "RatioBu" )
                        {
                            this.SetCellValue( this.TableBu.InsertRowIndex , cell.Name , ( object )0.00m , this.TableBu );
                        }
                        else
                        {
                            this.SetCellValue( this.TableBu.InsertRowIndex , cell.Name , string.Empty , this.TableBu );
                        }
                    }
                }
            }
            finally
            {
                this.m_IsInitializing = false;
            }
        }
        #endregion
        #endregion

        #region コントロール状態切替

        /// <summary>
        /// フォーカスを退避します。
        /// </summary>
        /// <returns>フォーカス情報</returns>
        public FocusInfo BackupLastFocus()
        {
            // For a table, the remembered row is the row being edited (InputRow ≥ 0) or, when no
            // row is being edited, the top of the selection. Non-table controls store only the
            // control.
            FocusInfo focus;

            Control focused = this.FindFocusedControl( Controls );

            if ( focused is TormetoTable )
            {
                TormetoTable table = ( TormetoTable )focused;

                if ( table.InputRow < 0 )
                {
                    focus = new FocusInfo()
                    {
                        FocusedControl = focused ,
                        IsTable = true ,
                        TableRow = table.SelectedArea.Y ,
                        FocusCellName = table.InputName
                    };
                }
                else
                {
                    focus = new FocusInfo()
                    {
                        FocusedControl = focused ,
                        IsTable = true ,
                        TableRow = table.InputRow ,
                        FocusCellName = table.InputName
                    };
                }
            }
            else
            {
                focus = new FocusInfo()
                {
                    FocusedControl = focused ,
                    IsTable = false
                };
            }
            return focus;
        }

        /// <summary>
        /// フォーカスを退避します。
        /// </summary>
        /// <returns>フォーカス情報</returns>
        internal AllocationBasisFocusInfo BackupFocusModify()
        {
            AllocationBasisFocusInfo focus;

            // Unlike BackupLastFocus, this records Mgr/Bu and Kmk/Hojo/Sho ids for the rows, so
            // the position can be found again after rows move.
            Control focused = this.FindFocusedControl( Controls );

            if ( focused is TormetoTable )
            {
                TormetoTable table = ( TormetoTable )focused;
                int buRow;
                int kmkRow;

                bool isBuTable = false;
                
                // The table that contains focus supplies its editing row (InputRow), and the other
                // table supplies its selected row. IsBuTable is true only when TableBu has focus.
                if ( this.TableBu.ContainsFocus )
                {
                    buRow = this.TableBu.InputRow;
                    kmkRow = this.TableKmk.SelectedArea.Y;
                    isBuTable = true;
                }
                else if ( this.TableKmk.ContainsFocus )
                {
                    buRow = this.TableBu.SelectedArea.Y;
                    kmkRow = this.TableKmk.InputRow;
                }
                else
                {
                    // A focused table that is neither TableBu nor TableKmk falls back to both
                    // tables' selected rows.
                    buRow = this.TableBu.SelectedArea.Y;
                    kmkRow = this.TableKmk.SelectedArea.Y;
                }

                focus = new AllocationBasisFocusInfo()
                {
                    FocusedControl = focused ,
                    IsTable = true ,
                    IsBuTable = isBuTable ,
                    MgrBuId = new PTuple<int , int>( this.m_AllocationBasisManager.GetMgrId( buRow ) , this.m_AllocationBasisManager.GetBuId( buRow ) ) ,
                    KmkId = new PTuple<int , int , int>( this.m_AllocationBasisManager.GetKmkId( buRow , kmkRow ) ,
                                                             this.m_AllocationBasisManager.GetHojoId( buRow , kmkRow ) ,
                                                             this.m_AllocationBasisManager.GetShoId( buRow , kmkRow ) ) ,
                    FocusCellName = table.InputName
                };
            }
            else
            {
                focus = new AllocationBasisFocusInfo()
                {
                    FocusedControl = focused ,
                    IsTable = false
                };
            }
            return focus;
        }

        /// <summary>
        /// フォーカスを検索します。
        /// </summary>
        /// <param name="controls">検索対象のコントロール</param>
        /// <returns>フォーカスを持つコントロール</returns>
        private Control FindFocusedControl( Control.ControlCollection controls )
        {
            // Walks the control tree depth first. A tab-stop control that itself has focus is
            // returned at once. Listed layout containers are searched recursively, and any other
            // control that contains focus is returned as the focused control. The result is null
            // when nothing in the collection has focus.
            Control focused = null;
            foreach ( Control i in controls )
            {
                if ( i.TabStop && i.Focused )
                {
                    focused = i;
                    break;
                }
                if ( i.ContainsFocus )
                {
                    // Only these container types are descended into; a table or other composite
                    // control that holds focus inside is returned whole.
                    if ( i is SplitterPanel || i is TormetoSplitContainer || i is TormetoFlowLayoutPanel || i is TormetoPanel )
                    {
                        focused = this.FindFocusedControl( i.Controls );
                        break;
                    }
                    else
                    {
                        focused = i;
                        break;
                    }
                }
            }
            return focused;
        }

        /// <summary>
        /// バックアップされたフォーカスを再取得します。
        /// </summary>
        /// <param name="setFocusFirst">フォーカスが存在しない場合の挙動。
        /// falseの場合フォーカスは外側に移動し、trueの場合項目をフォーカスします。</param>
        public void RestoreLastFocus( bool setFocusFirst )
        {
            // With no saved focus, or a saved focus with no control, setFocusFirst chooses between
            // focusing the first item and moving focus out of the form.
            if ( m_FocusInfo == null || m_FocusInfo.FocusedControl == null )
            {
                if ( setFocusFirst )
                    FocusFirst();
                else
                    FocusOut();
            }
            else
            {
                // The control is focused only when it can both take focus and be selected. The
                // table cell restore below still runs either way.
                if ( m_FocusInfo.FocusedControl.CanFocus && m_FocusInfo.FocusedControl.CanSelect )
                {
                    m_FocusInfo.FocusedControl.Focus();
                }

                if ( m_FocusInfo.IsTable )
                {
                    TormetoTable table = m_FocusInfo.FocusedControl as TormetoTable;
                    if ( table == null )
                    {
                        return;
                    }

                    // A saved cell name restores that exact cell. Without one, the caret goes to
                    // column 0 of the saved row, but only if that row still exists: a saved row 5
                    // with 3 data rows does nothing.
                    if ( !string.IsNullOrEmpty( m_FocusInfo.FocusCellName ) )
                    {
                        this.SetCellFocus( m_FocusInfo.TableRow , m_FocusInfo.FocusCellName , table );
                    }
                    else if ( table.DataRowCount > m_FocusInfo.TableRow )
                    {
                        table.InputFrame = new Point( 0 , m_FocusInfo.TableRow );
                    }
                }
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// テーブルの先頭セル名を取得します。
        /// </summary>
        /// <param name="table">入力操作を行うテーブル</param>
        /// <returns>先頭を表すセル名</returns>
        private string GetFocusedTableFirstCellName( TormetoTable table )
        {
            // Any table other than the two known ones gets an empty name.
            if ( table == this.TableBu )
            {
                return "BuCode";
            }
            else if ( table == this.TableKmk )
            {
                return "KmkCode";
            }

            return string.Empty;
        }

        /// <summary>
        /// テーブルの種類を取得します。
        /// </summary>
        /// <param name="table">取得したいテーブル</param>
        /// <returns>渡されたテーブルの種類を表す列挙型</returns>
        private TableName GetTableName( TormetoTable table )
        {
            if ( table == this.TableBu )
            {
                return TableName.TableBu;
            }
            // 配賦先（科目）
            else if ( table == this.TableKmk )
            {
                return TableName.TableKmk;
            }

            return TableName.None;
        }

        /// <summary>
        /// 事業の重複チェックを行います。
        /// </summary>
        /// <param name="mgr">事業</param>
        /// <param name="bu">配賦先事業</param>
        /// <returns>重複した：true，重複なし:false</returns>
        private bool ExistsEntryedMgrBu( BEMgr mgr , BEBu bu )
        {
            // A missing Mgr, or a missing Bu when Bu management is on, counts as not duplicated.
            // When Bu management is off, a null Bu is checked as id 0.
            if ( mgr == null || ( Controller.IsBuManage && bu == null ) )
            {
                return false;
            }

            bool exist = this.m_AllocationBasisManager.ExistEntryedMgrBu( mgr.Id , ( bu != null ) ? bu.Id : 0 );

            if ( exist )
            {
                // The warning names the Bu term or the accounting-section term depending on
                // IsBuManage, and it is shown only when a duplicate is found.
                this.ShowExclamation( MessageDefine.GetExistsEntryedMgrBuMessage( Controller.IsBuManage ? TermTool.事業 : TermTool.会計区分 ) );
            }

            return exist;
        }

        /// <summary>
        /// 配賦先事業に値をセットできるかを検証します。
        /// </summary>
        /// <param name="bu">配賦先事業</param>
        /// <returns>トゥルー：変更可能，false:変更不可能</returns>
        private bool CanSetMasterBu( BEBu bu )
        {
            // A null Bu is always accepted, and so is a row whose Kmk list is null.
            if ( bu == null )
            {
                return true;
            }

            List<BEAllocationBasisEntry> kmkList = this.m_AllocationBasisManager.GetAllocationBasisKmkEntryList( this.TableBu.SelectedArea.Y );

            if ( kmkList == null )
            {
                return true;
            }

            // existBS is true when any Kmk entry of the selected Bu row resolves to a Kmk of the
            // BS attribute group type; entries whose Kmk is not found do not count.
            bool existBS = kmkList.Exists( delegate( BEAllocationBasisEntry entry )
            {
                BEKmk kmk = this.Controller.Masters.GetKmk( entry.KmkId , false );
                return kmk != null && kmk.IsGroupType( Controller.BSKmkAttributeGroupType );
            } );

            // The Bu is rejected only when all three hold: the mode is PLKmk, the Bu is not the
            // common Bu for its Mgr, and the row already has a BS-group Kmk.
            if ( Controller.Comp.BuManageMode == BuManageMode.PLKmk && !Controller.IsCommonBu( bu.MgrId , bu.Id ) && existBS )
            {
                this.ShowExclamation( string.Format( "{0}が [{1}] のため、貸借対照表科目に{2}以外を指定できません。" , TermTool.事業管理 , TermTool.GetEnumFieldText( BuManageMode.PLKmk ) , TermTool.一般事業 ) );
                return false;
            }

            return true;
        }

        /// <summary>
        /// 科目チェックを行います。
        /// </summary>
        /// <param name="kmk">科目</param>
        /// <param name="hojoCyu">補助・中科目</param>
        /// <param name="sho">小科目</param>
        /// <returns>重複した：true，重複なし:false</returns>
        private bool ExistsEntryedKmk( BEKmk kmk , BEHojoSimple hojoCyu , BEHojoSimple sho )
        {
            // A null Kmk returns false, meaning not duplicated. Null Hojo or Sho values are
            // checked as id 0 through GetTargetId.
            if ( kmk == null )
            {
                return false;
            }

            // The duplicate check covers only the Kmk entries of the Bu row selected in TableBu.
            bool exist = this.m_AllocationBasisManager.ExistsEntryedKmk( this.TableBu.SelectedArea.Y ,
                                                                        this.GetTargetId( kmk ) ,
                                                                        this.GetTargetId( hojoCyu ),
                                                                        this.GetTargetId( sho ) );

            if ( exist )
            {
                this.ShowExclamation( MessageDefine.GetExistsEntryedMgrBuMessage( "科目" ) );
            }

            return exist;
        }

        /// <summary>
        /// 配賦先科目に値をセットできるかを検証します。
        /// 共通事業以外の事業には貸借対照表科目を指定できません。
        /// </summary>
        /// <param name="kmk">科目</param>
        /// <returns>トゥルー：変更可能，false:変更不可能</returns>
        private bool CanSetMasterKmk( BEKmk kmk )
        {
            // A null Kmk is rejected here, whereas CanSetMasterBu accepts a null Bu.
            if ( kmk == null )
                return false;

            // The common Bu is looked up for the Mgr of the selected Bu row. If it is not found,
            // the PLKmk rule is skipped and any Kmk is accepted.
            BEBu beCommonBu = ( ( JournalMasters )Controller.Masters ).GetCommonBu( this.m_AllocationBasisManager.GetMgrId( this.TableBu.SelectedArea.Y ) , false );

            if ( Controller.Comp.BuManageMode == BuManageMode.PLKmk && beCommonBu != null )
            {
                // The Kmk is rejected when the selected row's Bu is not the common Bu and the Kmk
                // belongs to the BS attribute group.
                if ( beCommonBu.Id != this.m_AllocationBasisManager.GetBuId( this.TableBu.SelectedArea.Y ) && kmk.IsGroupType( Controller.BSKmkAttributeGroupType ) )
                {
                    this.ShowExclamation( string.Format( "{0}が [{1}] のため、貸借対照表科目を指定できません。" , TermTool.事業管理 , TermTool.GetEnumFieldText( BuManageMode.PLKmk ) ) );
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// ターゲットIDを返します。
        /// </summary>
        /// <typeparam name="T">インターフェースを継承した型</typeparam>
        /// <param name="entity">該当するインスタンス</param>
        /// <returns>値がある場合はID,ない場合は0</returns>
        private int GetTargetId<T>( T entity ) where T : IEntityId
        {
            // Returns 0 when there is no entity, so callers can pass null masters straight into
            // id-based checks.
            if ( entity == null )
            {
                return 0;
            }

            return entity.Id;
        }

        /// <summary>
        /// クリップボードへ貼り付けを行う為のヘッダ，事業の部分の項目の配列を取得します。
        /// </summary>
        /// <returns>取得結果</returns>
        private List<string> GetClipboardBuItemNameList()
        {
            // The header order here must match the order in which
            // SetClipboardAllocationBasisBuEntryList appends each detail row's five fields.
            return new List<string>() {
                TextFileHeaderName.AllocationTargetMgrCode,
                TextFileHeaderName.AllocationTargetMgrName,
                TextFileHeaderName.NpcAllocationTargetBuCode,
                TextFileHeaderName.NpcAllocationTargetBuName,
                "比率"
            };
        }

        /// <summary>
        /// クリップボードへ貼り付けを行う為のヘッダ，科目の部分の項目の配列を取得します。
        /// </summary>
        /// <returns>取得結果</returns>
        private List<string> GetClipboardKmkItemNameList()
        {
            // The seven headers pair with the seven fields appended per row in
            // SetClipboardAllocationBasisKmkEntryList, in the same order.
            return new List<string>() {
                "配賦先科目コード",
                "配賦先科目名",
                "配賦先補助・中科目コード",
                "配賦先補助・中科目名",
                "配賦先小科目コード",
                "配賦先小科目名",
                "比率（科目）"
            };
        }

        /// <summary>
        /// クリップボードへ貼り付けを行う為の、入力情報を取得します。
        /// </summary>
        private void SetClipboardAllocationBasisEntryListCore( TormetoTable table )
        {
            // The Bu copy covers the selected Bu rows. The Kmk copy covers the selected Kmk rows
            // under the Bu row selected in TableBu. Any other table throws.
            switch ( GetTableName( table ) )
            {
                case TableName.TableBu:
                    // 選択範囲をクリップボードに格納します。
                    SetClipboardAllocationBasisBuEntryList( m_AllocationBasisManager.GetAllocationBasisMgrBuEntryRange( this.TableBu.SelectedArea.Y , this.TableBu.SelectedArea.Height ) );
                    break;
                case TableName.TableKmk:
                    // 選択範囲をクリップボードに格納します。
                    SetClipboardAllocationBasisKmkEntryList( m_AllocationBasisManager.GetAllocationBasisKmkEntryRange( this.TableBu.SelectedArea.Y , this.TableKmk.SelectedArea.Y , table.SelectedArea.Height ) );
                    break;
                default:
                    throw new TormetoArgumentException( "想定していないテーブル名称が渡されました。" );
            }
        }

        /// <summary>
        /// クリップボードへ貼り付けを行う為の、入力情報を取得します。（事業配賦の場合）
        /// </summary>
        /// <param name="beAllocationBasisEntryList">配賦基準エントリリスト</param>
        private void SetClipboardAllocationBasisBuEntryList( List<BEAllocationBasisEntry> beAllocationBasisEntryList )
        {
            // A null range copies nothing and leaves the clipboard unchanged.
            if ( beAllocationBasisEntryList == null )
            {
                return;
            }

            // クリップボードに出力するデータを格納するＳｔｒｉｎｇＢｕｉｌｄｅｒです。
            StringBuilder clipboardText = new StringBuilder();
            DataObject dataObject = new DataObject();
            var itemNameList = GetClipboardBuItemNameList();

            // ヘッダを格納します。
            itemNameList.ForEach(delegate(string item) {
                // Every header name except the last is followed by a tab, and the last one ends
                // the line, giving a five-column header row.
                if ( itemNameList.IndexOf( item ) < itemNameList.Count - 1 )
                {
                    clipboardText.Append( item + "\t" );
                }
                else
                {
                    clipboardText.Append( item + Environment.NewLine );
                }
            });

            // 明細を格納します。
            beAllocationBasisEntryList.ForEach( delegate( BEAllocationBasisEntry beAllocationBasisEntry ) {

                string mgrCode = string.Empty;
                string mgrName = string.Empty;

                // An id of 0 skips the master lookup and leaves the code and name blank.
                if ( beAllocationBasisEntry.MgrId != 0 )
                {
                    // 事業コードと事業名称を取得します。
                    BEMgr beMgr = ( ( JournalMasters )Controller.Masters ).GetMgr( beAllocationBasisEntry.MgrId , true );
                    if ( beMgr != null )
                    {
                        mgrCode = beMgr.Code;
                        mgrName = beMgr.Name;
                    }
                }

                string buCode = string.Empty;
                string buName = string.Empty;
                if ( beAllocationBasisEntry.BuId != 0 )
                {
                    // 事業コードと事業名称を取得します。
                    BEBu beBu = ( ( JournalMasters )Controller.Masters ).GetBu( beAllocationBasisEntry.BuId , true );
                    if ( beBu != null )
                    {
                        buCode = beBu.Code;
                        buName = beBu.Name;
                    }
                }

                string Ratio = string.Empty;

                // In Manual mode a non-zero manual ratio is used. Otherwise a non-zero calculated
                // ratio is used, and a zero ratio is written as blank. For example, Manual mode
                // with ManualRatio 0 and CalculationRatio 25 writes "25".
                if ( m_BEAllocationBasis.AllocationBasis == AllocationBasis.Manual && beAllocationBasisEntry.ManualRatio != 0.0M )
                {
                    Ratio = beAllocationBasisEntry.ManualRatio.ToString();
                }
                else if ( beAllocationBasisEntry.CalculationRatio != 0.0M )
                {
                    Ratio = beAllocationBasisEntry.CalculationRatio.ToString();
                }

                // 明細部を作成し，格納します。
                clipboardText.Append( mgrCode + "\t" );
                clipboardText.Append( mgrName + "\t" );
                clipboardText.Append( buCode + "\t" );
                clipboardText.Append( buName + "\t" );
                clipboardText.Append( Ratio + Environment.NewLine );
            } );

            // クリップボードに値を格納します。
            dataObject.SetData( clipboardText.ToString() );
            // The text is handed to ClipboardHelper together with the form and the client info.
            ClipboardHelper.SetDataObject( dataObject , this , Controller.ClientInfo );
        }

        /// <summary>
        /// クリップボードへ貼り付けを行う為の、入力情報を取得します。（科目配賦の場合）
        /// </summary>
        /// <param name="beAllocationBasisEntryList">配賦基準エントリリスト</param>
        private void SetClipboardAllocationBasisKmkEntryList( List<BEAllocationBasisEntry> beAllocationBasisEntryList )
        {
            if ( beAllocationBasisEntryList == null )
            {
                return;
            }

            // クリップボードに出力するデータを格納するＳｔｒｉｎｇＢｕｉｌｄｅｒです。
            StringBuilder clipboardText = new StringBuilder();
            DataObject dataObject = new DataObject();
            var itemNameList = GetClipboardKmkItemNameList();

            // ヘッダを格納します。
            itemNameList.ForEach(delegate(string item) {
                // Same header layout as the Bu copy, with seven columns.
                if ( itemNameList.IndexOf( item ) < itemNameList.Count - 1 )
                {
                    clipboardText.Append( item + "\t" );
                }
                else
                {
                    clipboardText.Append( item + Environment.NewLine );
                }
            });

            // 明細を格納します。
            beAllocationBasisEntryList.ForEach( delegate( BEAllocationBasisEntry beAllocationBasisEntry ) {

                // 配賦先科目コード,配賦先科目名取得処理
                string kmkCode = string.Empty;
                string kmkName = string.Empty;
                // The Kmk, Hojo and Sho ids are each resolved only when non-zero. A missing id or
                // master leaves both its code and its name blank.
                if ( beAllocationBasisEntry.KmkId != 0 )
                {
                    BEKmk beEntity = this.Controller.Masters.GetKmk( beAllocationBasisEntry.KmkId , true );
                    if ( beEntity != null )
                    {
                        kmkCode = beEntity.Code;
                        kmkName = beEntity.Name;
                    }
                }
                // 配賦先補助・中科目コード,配賦先補助・中科目名取得処理
                string hojoCode = string.Empty;
                string hojoName = string.Empty;
                if ( beAllocationBasisEntry.HojoId != 0 )
                {
                    // Hojo and Sho are both resolved through GetHojoSimple, with no second
                    // argument.
                    BEHojoSimple beEntity = this.Controller.Masters.GetHojoSimple( beAllocationBasisEntry.HojoId );
                    if ( beEntity != null )
                    {
                        hojoCode = beEntity.Code;
                        hojoName = beEntity.Name;
                    }
                }
                // 配賦先小科目コード,配賦先小科目名取得処理
                string shoCode = string.Empty;
                string shoName = string.Empty;
                if ( beAllocationBasisEntry.ShoId != 0 )
                {
                    BEHojoSimple beEntity = this.Controller.Masters.GetHojoSimple( beAllocationBasisEntry.ShoId );
                    if ( beEntity != null )
                    {
                        shoCode = beEntity.Code;
                        shoName = beEntity.Name;
                    }
                }
                // 状態による配賦値を判定
                string Ratio = string.Empty;
                // The ratio rule matches the Bu copy: a non-zero manual ratio in Manual mode,
                // otherwise a non-zero calculated ratio, otherwise blank.
                if ( m_BEAllocationBasis.AllocationBasis == AllocationBasis.Manual && beAllocationBasisEntry.ManualRatio != 0.0M )
                {
                    Ratio = beAllocationBasisEntry.ManualRatio.ToString();
                }
                else if ( beAllocationBasisEntry.CalculationRatio != 0.0M )
                {
                    Ratio = beAllocationBasisEntry.CalculationRatio.ToString();
                }

                // 明細部を作成し，格納します。
                clipboardText.Append( kmkCode + "\t" );
                clipboardText.Append( kmkName + "\t" );
                clipboardText.Append( hojoCode + "\t" );
                clipboardText.Append( hojoName + "\t" );
                clipboardText.Append( shoCode + "\t" );
                clipboardText.Append( shoName + "\t" );
                clipboardText.Append( Ratio + Environment.NewLine );
            } );

            // クリップボードに値を格納します。
            dataObject.SetData( clipboardText.ToString() );
            ClipboardHelper.SetDataObject( dataObject , this , Controller.ClientInfo );
        }

        /// <summary>
        /// 総行数に応じたラベルテキストを取得する
        /// </summary>
        /// <returns>ラベルテキスト</returns>
        private string GetSelectedRowIndexLabelText()
        {
            // 行数情報表示ラベル設定
            int count = this.m_AllocationBasisManager.GetBuTableDataRowCount();
            // The count comes from the manager's Bu table data, so it matches the manager rather
            // than the visible rows. Both branches give the same form, for example 3 → "3件".
            if ( count == 0 )
                return "0件";
            else
                return count.ToString() + "件";
        }

        /// <summary>
        /// コードガイドラベル設定
        /// </summary>
        /// <param name="code">コード</param>
        private void SetGuideLabel( string code )
        {
            // 重複チェック
            if ( !Controller.CheckCodeUnique( code ) )
            {
                // A duplicate code shows an error label and stops, so the case check below is
                // skipped.
                this.GuideLabelCode.Text = "登録済みのコードと重複しています。";
                this.GuideLabelCode.IconType = TormetoGuideLabel.Icons.Error;
                this.GuideLabelCode.Visible = true;
                return;
            }

            // 大文字小文字を区別する照合順序の場合は、大文字小文字のみが異なるコードをチェック
            bool result = Controller.ClientInfo.Collation == DatabaseCollationType.Cs ? !Controller.CheckCodeDifferentCase( code ) : false;

            // The case-only check runs only for a case-sensitive database collation; with any
            // other collation the result is false and the label is hidden.
            if ( result )
            {
                this.GuideLabelCode.Text = "大文字小文字のみが異なるコードが登録されています。";
                // 警告アイコン
                this.GuideLabelCode.IconType = TormetoGuideLabel.Icons.Warning;
            }

            // When the result is false the label is hidden but keeps its previous text and icon.
            this.GuideLabelCode.Visible = result;
        }

        /// <summary>
        /// フォーカスがあるテーブルの入力を確定して最終行処理
        /// </summary>
        /// <returns>フォーカスがあるテーブル</returns>
        private TormetoTable CommitContainsFocusTable()
        {
            // Stays null when neither table contains focus; TableBu is checked before TableKmk.
            TormetoTable table = null;

            // 事業配賦
            if ( TableBu.ContainsFocus )
            {
                table = TableBu;
                // The current cell is validated first, so its value reaches the manager before the
                // inserted row is checked.
                TableBu.ValidateInputCellValue();
                if ( TableBu.IsInsertingRow )
                {
                    // The inserted row is committed only when validation returns no failing cell
                    // name; otherwise it is rolled back. The false argument marks this as a
                    // non-forward check.
                    if ( string.IsNullOrEmpty( ValidateInputingMgrBu( TableBu.InputRow , false ) ) )
                        TableBu.CommitInsertRow();
                    else
                        TableBu.RollbackInsertRow();
                }
            }
                // 科目配賦
            else if ( TableKmk.ContainsFocus )
            {
                table = TableKmk;

                // Same commit-or-rollback sequence as above, using the Kmk row validation.
                TableKmk.ValidateInputCellValue();
                if ( TableKmk.IsInsertingRow )
                {
                    if ( string.IsNullOrEmpty( ValidateInputingKmk( TableKmk.InputRow , false ) ) )
                        TableKmk.CommitInsertRow();
                    else
                        TableKmk.RollbackInsertRow();
                }
            }
            return table;
        }
        #endregion
    }
}
