namespace TORMETO.Acc.Client.Journal.A1G0
{
    using TORMETO.Acc.BusinessEntity;
    using TORMETO.Acc.ClCommon;
    using TORMETO.Acc.Client.Journal.Common;
    using TORMETO.Acc.UIParts.Dialogs;
    using TORMETO.Controls;
    using TORMETO.UITools;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class InputForm : EntityInputForm
    {
        #region コントロールイベント
        /// <summary>
        /// 行登録キャンセル
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント開始情報を表現する EventArgs</param>
        private void TableBu_RollbackedInsertingRow(object sender, EventArgs e)
        {
            // 科目テーブルの入力行設定
            this.m_AllocationBasisManager.RemoveAllocationBasisInformation(this.TableBu.InputRow);

            // TableKmk gets rows only when at most one TableBu row is selected. For example, a
            // selection at Y=3 with Height=1 shows the row count the manager holds for TableBu row
            // 3, while a selection with Height=4 gives 0 rows and an empty table.
            this.TableKmk.DataRowCount = this.TableBu.SelectedArea.Height <= 1 ? this.m_AllocationBasisManager.GetKmkTableDataRowCount((int)this.TableBu.SelectedArea.Y) : 0;
            this.TableKmk.UpdateTable();
            // The input frame is moved to the first cell only when there is at least one row to
            // place it on.
            if (this.TableKmk.DataRowCount != 0)
            {
                this.TableKmk.InputFrame = new Point(0, 0);
            }

            // Both totals are recomputed because the cancelled TableBu row's data was just
            // removed. The Kmk total gets -1 instead of a row index when several rows are
            // selected, which matches the empty table set above.
            this.UpdateTotalBuRatio();
            this.UpdateTotalKmkRatio(this.TableBu.SelectedArea.Height <= 1 ? this.TableBu.SelectedArea.Y : -1);
        }

        /// <summary>
        /// 選択範囲変更時
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント開始情報を表現する EventArgs</param>
        private void TableBu_SelectedAreaChanged(object sender, EventArgs e)
        {
            // Same refresh as after a cancelled insert, but no data is removed and only the Kmk
            // total is recomputed, because only the displayed TableBu row has changed.
            this.TableKmk.DataRowCount = this.TableBu.SelectedArea.Height <= 1 ? this.m_AllocationBasisManager.GetKmkTableDataRowCount((int)this.TableBu.SelectedArea.Y) : 0;
            this.TableKmk.UpdateTable();
            if (this.TableKmk.DataRowCount != 0)
            {
                this.TableKmk.InputFrame = new Point(0, 0);
            }

            this.UpdateTotalKmkRatio(this.TableBu.SelectedArea.Height <= 1 ? this.TableBu.SelectedArea.Y : -1);
        }

        /// <summary>
        /// 入力行込みのビューの表示部分に含まれる一番上の行のインデックスを受け取るためのイベントハンドラです。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント開始情報を表現する EventArgs</param>
        private void TableBu_InputFrameChanged(object sender, EventArgs e)
        {
            // Stores the row of TableBu's input frame each time that frame moves.
            this.m_LastSelectRowMgrBu = this.TableBu.InputFrame.Y;
        }

        /// <summary>
        /// 科目テーブルのデータ取得イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">非編集セル用データ取得イベントのイベントデータ。</param>
        private void TableKmk_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Blank is the default, so the early return below and any column name not handled here
            // leave the cell empty.
            args.NewValue = string.Empty;

            // ■変数宣言
            int iRowIdx = args.RowIndex;
            // TableKmk always displays the entries of the TableBu row at this Y, so each lookup
            // below is keyed by (selected TableBu row, this TableKmk row).
            int iSelectedIndex = this.TableBu.SelectedArea.Y;

            // With no allocation-basis entity loaded there is nothing to show, so every cell stays
            // blank.
            if (this.m_BEAllocationBasis == null)
            {
                return;
            }

            if (args.Name == "KmkCode")
            {
                // 科目コードの設定
                BEKmk beKmk = this.Controller.Masters.GetKmk(this.m_AllocationBasisManager.GetKmkId(iSelectedIndex, iRowIdx), false);
                // An id that does not resolve to a master record, such as an unset one on a new
                // row, shows blank instead of failing.
                args.NewValue = beKmk != null ? beKmk.Code : string.Empty;
            }
            else if (args.Name == "KmkText")
            {
                // 科目名称の設定
                BEKmk beKmk = this.Controller.Masters.GetKmk(this.m_AllocationBasisManager.GetKmkId(iSelectedIndex, iRowIdx), false);
                args.NewValue = beKmk != null ? beKmk.Name : string.Empty;
            }
            else if (args.Name == "HojoCode" || args.Name == "CyuCode")
            {
                // 補助コード／中分類コードの設定
                BEHojoSimple beHojoSimp = this.Controller.Masters.GetHojoSimple(this.m_AllocationBasisManager.GetHojoId(iSelectedIndex, iRowIdx));

                if (beHojoSimp != null)
                {
                    // HojoCode and CyuCode read the same stored id, and the record's HojoType
                    // decides which of the two columns shows it. A record of type Cyu shows its
                    // code under CyuCode and leaves HojoCode blank; a Hojo record does the
                    // reverse.
                    bool bSetValue = (beHojoSimp.HojoType == HojoType.Hojo && args.Name == "HojoCode") || (beHojoSimp.HojoType == HojoType.Cyu && args.Name == "CyuCode");

                    args.NewValue = bSetValue ? beHojoSimp.Code : string.Empty;
                }
                else
                {
                    args.NewValue = string.Empty;
                }
            }
            else if (args.Name == "HojoText")
            {
                // 補助名称／中分類名称の設定
                BEHojoSimple beHojoSimp = this.Controller.Masters.GetHojoSimple(this.m_AllocationBasisManager.GetHojoId(iSelectedIndex, iRowIdx));
                // The name column is shared, so it shows the name for either type without checking
                // HojoType.
                args.NewValue = beHojoSimp != null ? beHojoSimp.Name : string.Empty;
            }
            else if (args.Name == "ShoCode")
            {
                // 小分類コードの設定
                BEHojoSimple beHojoSimp = this.Controller.Masters.GetHojoSimple(this.m_AllocationBasisManager.GetShoId(iSelectedIndex, iRowIdx));
                // The Sho columns read a separate id, but they are resolved through the same
                // GetHojoSimple lookup as Hojo and Cyu.
                args.NewValue = beHojoSimp != null ? beHojoSimp.Code : string.Empty;
            }
            else if (args.Name == "ShoText")
            {
                // 小分類名称の設定
                BEHojoSimple beHojoSimp = this.Controller.Masters.GetHojoSimple(this.m_AllocationBasisManager.GetShoId(iSelectedIndex, iRowIdx));
                args.NewValue = beHojoSimp != null ? beHojoSimp.Name : string.Empty;
            }
            else if (args.Name == "RatioKmk")
            {
                // 配分比率（科目）の設定
                decimal ratio = this.m_AllocationBasisManager.GetKmkRatio(iSelectedIndex, iRowIdx, this.m_IsManual);
                
                // ★科目コードが未入力の時は何もしない。
                if (this.Controller.Masters.GetKmk(this.m_AllocationBasisManager.GetKmkId(iSelectedIndex, iRowIdx), false) != null)
                {
                    // The ratio is read with the current manual flag, but it is shown only when
                    // the row's Kmk id resolves to a record. Otherwise the cell keeps the blank
                    // set at the top.
                    args.NewValue = ratio;
                }
            }
        }

        /// <summary>
        /// 科目テーブルのリソースボタンの押下イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">セルリソースボタンクリック時のイベントデータ。</param>
        private void TableKmk_ClickRefButton(object sender, CellEventArgs args)
        {
            // ■変数宣言
            int iMgrIdx = this.TableBu.SelectedArea.Y;
            // The row comes from the clicked cell, and the parent id passed to the dialog depends
            // on the column: 0 for KmkCode, the row's Kmk id for HojoCode and CyuCode, and the
            // row's Hojo id for ShoCode.
            int iRowIdx = args.Point.Y;

            if (args.CellName == "KmkCode")
            {
                // 科目コードの場合、科目参照ダイアログを起動
                this.ShowKmkRefDialog(args.Point.Y, EntityType.Kmk, 0);
            }
            else if (args.CellName == "HojoCode")
            {
                // 補助コードの場合、補助参照ダイアログを起動
                this.ShowKmkRefDialog(args.Point.Y, EntityType.Hojo, this.m_AllocationBasisManager.GetKmkId(iMgrIdx, iRowIdx));
            }
            else if (args.CellName == "CyuCode")
            {
                // 中分類コードの場合、中分類参照ダイアログを起動
                this.ShowKmkRefDialog(args.Point.Y, EntityType.Cyu, this.m_AllocationBasisManager.GetKmkId(iMgrIdx, iRowIdx));
            }
            else if (args.CellName == "ShoCode")
            {
                // 小分類コードの場合、小分類参照ダイアログを起動
                this.ShowKmkRefDialog(args.Point.Y, EntityType.Sho, this.m_AllocationBasisManager.GetHojoId(iMgrIdx, iRowIdx));
            }
        }

        /// <summary>
        /// 科目テーブルのデータのバリデートイベントを提供します。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">セルの値の変更をキャンセルするかどうかの情報を含む CancelEventArgs</param>
        private void TableKmk_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // ■変数宣言
            this.m_NextCellNameKmk = string.Empty;
            // The navigation state is cleared at the start of every validation, so values left
            // from an earlier cell cannot steer the next LostCellFocus.
            this.m_IsUpKeyByFocusChanged = false;
            this.m_IsDownKeyByFocusChanged = false;

            // KeyData is split into the plain key and the modifier bits, so Shift+Tab can be told
            // apart from Tab.
            Keys key = args.KeyData & Keys.KeyCode;
            Keys keyModifier = args.KeyData & Keys.Modifiers;
            // A null value becomes an empty string, so the emptiness checks and decimal parsing
            // below always work on a string.
            string strNewValue = args.NewValue == null ? string.Empty : args.NewValue.ToString();
            // Set when exactly one of the new and current values is null, or when both exist and
            // are not Equal. For example, new "101" against current "100" counts as changed, and
            // an untouched cell does not.
            bool bDataChanged = false;
            int iRowIdx = args.Point.Y;

            // ■セルでデータ編集が行われたかチェック
            if (args.NewValue != null && args.CurValue == null || (args.NewValue == null && args.CurValue != null) ||
               (args.NewValue != null && args.CurValue != null && (args.NewValue.Equals(args.CurValue) == false)))
            {
                // ここでは正規化後の値はチェックしていない
                // マスタ参照の場合でも拡大ダイアログで選択した際には必ずコードが変わるはず…
                bDataChanged = true;
            }

            // ■移動方向を取得
            bool bMovingForward = true;
            // Direction defaults to forward. Only Shift+Tab, Shift+Enter or Left makes it
            // backward, so Up, Down and every other key are treated as forward.
            if ((keyModifier != Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) ||
                key == Keys.Right)
            {
                bMovingForward = true;
            }
            else if ((keyModifier == Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) ||
                      key == Keys.Left)
            {
                bMovingForward = false;
            }

            // ■バリデート処理
            bool bIsValid = true;
            // On an unchanged value, the only check is that a code cell cannot be left empty while
            // committing forward with Tab, Enter or Right. Shift or Left still lets the user back
            // out of an empty cell.
            if (!bDataChanged)
            {
                // 編集中テーブルのデータが変更されたかどうかをチェック
                // 構造的に行削除、列入替はできないので割愛
                if (string.IsNullOrEmpty(strNewValue) && args.Cause == ValidatingCause.Commit && keyModifier != Keys.Shift &&
                    (key == Keys.Tab || key == Keys.Enter || key == Keys.Right))
                {
                    // コード系のセルでは空値のまま先へ進むとバリデートエラー
                    if (args.CellName == "KmkCode" || args.CellName == "HojoCode" || args.CellName == "CyuCode" || args.CellName == "ShoCode")
                    {
                        // Cancel with MoveForCancel false rejects the commit and keeps the caret
                        // in the empty code cell.
                        args.Cancel = true;
                        args.MoveForCancel = false;
                    }
                }
            }
            else
            {
                // Each code column has its own validator, called with the row and the normalized
                // string; its result decides whether the edit is accepted.
                string strCellName = args.CellName;

                // 変更がされた場合、各入力値のバリデートを実行
                if (strCellName == "KmkCode")
                {
                    // 科目コードのバリデート
                    bIsValid = this.ValidateKmk(args.Point.Y, strNewValue);
                }
                else if (strCellName == "HojoCode")
                {
                    // 補助コードのバリデート
                    bIsValid = this.ValidateHojo(args.Point.Y, strNewValue);
                }
                else if (strCellName == "CyuCode")
                {
                    // 中分類コードのバリデート
                    bIsValid = this.ValidateCyu(args.Point.Y, strNewValue);
                }
                else if (strCellName == "ShoCode")
                {
                    // 小分類コードのバリデート
                    bIsValid = this.ValidateSho(args.Point.Y, strNewValue);
                }
                else if (strCellName == "RatioKmk")
                {
                    // 配分比率（科目）
                    decimal deKmkRatio = 0;
                    // An empty or unparsable ratio is stored as 0, because TryParse leaves the
                    // output at 0 on failure. For example, "12.5" stores 12.5 and "abc" stores 0.
                    // This branch never sets bIsValid to false.
                    if (!string.IsNullOrEmpty(strNewValue))
                    {
                        decimal.TryParse(strNewValue, out deKmkRatio);
                    }

                    // The ratio is written at once, so the totals and the grid reflect the value
                    // before focus moves on.
                    this.SetRatioKmk(args.Point.Y, deKmkRatio);
                }
            }

            // ■バリデートの結果を見て、UI情報を更新
            if (bIsValid == false)
            {
                // バリデートエラー
                args.Cancel = true;

                // Tabフォーカス移動時のみカーソル移動キャンセルを指示
                args.MoveForCancel = !(args.Cause == ValidatingCause.Commit && bMovingForward);
            }
            else if (args.Cause == ValidatingCause.Commit)
            {
                // Up and Down leave the next-cell name empty and only record the key.
                // LostCellFocus then uses these flags to move to a neighbouring row instead of to
                // a named cell.
                if (key == Keys.Up || key == Keys.Down)
                {
                    this.m_NextCellNameKmk = string.Empty;
                    // At most one of the two flags can be true, because key holds a single key
                    // code.
                    this.m_IsUpKeyByFocusChanged = key == Keys.Up; // 上キー
                    this.m_IsDownKeyByFocusChanged = key == Keys.Down; // 下キー
                }
                else
                {
                    // 正しく入力されているならば、次にキャレットが移動すべきセルを探す
                    this.m_NextCellNameKmk = this.GetNextFocusKmkCellName(args.CellName, bMovingForward, iRowIdx);
                }
            }

            // ■セルの使用不可、動的初期化を実行
            this.ControlKmkCellsEnabled(iRowIdx);
        }

        /// <summary>
        /// 科目テーブルのLostFocusイベントのイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">テーブルセルイベントのイベントデータ。</param>
        private void TableKmk_LostCellFocus(object sender, CellEventArgs args)
        {
            // ValidateCellはEnterKeyDown時もcauseで区別せずに発生可能なため、
            // フォーカスの移動先が未定の場合Causeを指定
            if (args.ElementType != ViewElementType.Body || string.IsNullOrEmpty(this.m_NextCellNameKmk))
            {
                // 中分類コードからフォーカスが離れた場合、次の行に移動する可能性がある
                if (args.CellName == "CyuCode")
                {
                    // -1 means "stay on this row". It is changed only when a matching Up or Down
                    // key was recorded by ValidatingCell.
                    int iBaseRow = -1;

                    // Up is ignored on row 0, and Down is allowed while the row is at most
                    // DataRowCount - 1. Each direction requires its own flag set and the other
                    // flag clear.
                    if (this.m_IsUpKeyByFocusChanged && !this.m_IsDownKeyByFocusChanged && args.Point.Y != 0)
                    {
                        // 上に移動
                        iBaseRow = args.Point.Y - 1;
                    }
                    else if (!this.m_IsUpKeyByFocusChanged && this.m_IsDownKeyByFocusChanged && args.Point.Y <= this.TableKmk.DataRowCount - 1)
                    {
                        // 下に移動
                        iBaseRow = args.Point.Y + 1;
                    }

                    // The focused table is committed before the target row's Kmk record is read
                    // and focus is moved.
                    if (iBaseRow != -1)
                    {
                        // 入力セルを確定
                        this.CommitContainsFocusTable();

                        // The target row's Kmk record decides which cell receives focus on that
                        // row.
                        BEKmk beKmk = this.Controller.Masters.GetKmk(this.m_AllocationBasisManager.GetKmkId(this.TableBu.SelectedArea.Y, iBaseRow),false, false);
                        // A row with no Kmk record, or whose Kmk has neither Hojo nor Cyu entries,
                        // gets focus on KmkCode. Otherwise focus goes to HojoCode when HojoCount >
                        // 0, and to CyuCode when there are only Cyu entries.
                        if (beKmk == null || (beKmk.HojoCount == 0 && beKmk.CyuCount == 0))
                        {
                            this.SetCellFocus(iBaseRow, "KmkCode", this.TableKmk);
                        }
                        else
                        {
                            // 補助、中分類
                            this.SetCellFocus(iBaseRow, beKmk.HojoCount > 0 ? "HojoCode" : "CyuCode", this.TableKmk);
                        }
                    }
                }
            }
            else
            {
                // フォーカス設定情報に基づいてテーブルのフォーカスを設定
                this.SetCellFocus(args.Point.Y, this.m_NextCellNameKmk, this.TableKmk);
                // The stored name is cleared after it is used, so a later focus loss does not jump
                // to the same cell again.
                this.m_NextCellNameKmk = string.Empty;
            }
        }

        /// <summary>
        /// 科目テーブルが入力行に入った際の処理を提供します。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">入力行入退出イベントのイベントデータ。</param>
        private void TableKmk_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // 管理部門が選択されていなかったらキャンセル
            // 部門管理なのに部門が選択されていなかったらキャンセル（挿入開始時）
            if (this.TableBu.DataRowCount == 0 || this.TableBu.SelectedArea.Height != 1 ||
                this.m_AllocationBasisManager.GetMgrId(this.TableBu.SelectedArea.Y) == 0 ||
                (this.Controller.IsBuManage && this.m_AllocationBasisManager.GetBuId(this.TableBu.SelectedArea.Y) == 0))
            {
                // Entering the input row is refused when TableBu is empty, when its selection is
                // not exactly one row, when the selected row has no Mgr id, or when Bu management
                // is on and the row has no Bu id.
                args.Cancel = true;
                return;
            }

            // 部門状態が挿入中だったら、バリデートしてコミットかロールバック（値移行用に強制で編集確定させる）
            if (this.TableBu.IsInsertingRow && !(this.m_AllocationBasisManager.GetMgrId(this.TableBu.SelectedArea.Y) == 0 ||
               (this.Controller.IsBuManage && this.m_AllocationBasisManager.GetBuId(this.TableBu.SelectedArea.Y) == 0)))
            {
                // TableBu's pending cell edit is forced through validation first, so its value is
                // in the manager before the Kmk rows below are keyed to that row.
                this.TableBu.ValidateInputCellValue();

                // バリデートが成功してたらコミット
                if (this.TableBu.IsInsertingRow)
                {
                    // An empty string from ValidateInputingMgrBu means the row is valid and is
                    // committed; any message rolls the insert back. IsInsertingRow is read again
                    // after the forced validation, before either is done.
                    if (string.IsNullOrEmpty(this.ValidateInputingMgrBu(this.TableBu.InputRow, false)))
                    {
                        this.TableBu.CommitInsertRow();
                    }
                    else
                    {
                        this.TableBu.RollbackInsertRow();
                    }
                }
            }

            // フォーカスの移動要求ではないかと入退出時のキーを確認
            bool bCanProcess = true;
            bool bFocusChanged = false;
            // Only when the form is already in the Changed state, a snapshot is cached in
            // Controller.FocusInfoCache. It holds the table, whether this is an insert, the Mgr/Bu
            // ids, the Kmk/Hojo/Sho ids and the current cell name. EnterInput can then clear
            // bCanProcess through its ref argument.
            if (this.LabelState == LabelStateType.Changed)
            {
                // 編集の場合
                AllocationBasisFocusInfo entity = new AllocationBasisFocusInfo()
                {
                    FocusedControl = this.TableKmk,
                    IsTable = true,
                    IsBuTable = false,
                    IsInsert = args.RowState == TableRowState.NewRow,
                    MgrBuId = new PTuple<int, int>(this.m_AllocationBasisManager.GetMgrId(this.TableBu.SelectedArea.Y), this.m_AllocationBasisManager.GetBuId(this.TableBu.SelectedArea.Y)),
                    KmkId = new PTuple<int, int, int>(this.m_AllocationBasisManager.GetKmkId(this.TableBu.SelectedArea.Y, args.RowIndex), this.m_AllocationBasisManager.GetHojoId(this.TableBu.SelectedArea.Y, args.RowIndex), this.m_AllocationBasisManager.GetShoId(this.TableBu.SelectedArea.Y, args.RowIndex)),
                    FocusCellName = this.TableKmk.InputName,
                };

                this.Controller.FocusInfoCache = entity;
                this.Controller.EnterInput(ref bCanProcess);

                // A pending asynchronous call stored in m_AsyncResultFocus is ended and released,
                // so it is not ended twice.
                if (this.m_AsyncResultFocus != null)
                {
                    this.EndInvoke(this.m_AsyncResultFocus);
                    this.m_AsyncResultFocus = null;
                }

                // Marks that the Changed-state path was taken, so an existing row's entry is
                // cancelled below.
                bFocusChanged = true;
            }

            // フォーカス移動要求ではない場合は新規属性を追加し、そうでなければキャンセル
            if (bCanProcess)
            {
                // For a new row an empty entry is added at this index, so the later lookups by row
                // index find an entry. For an existing row, the entry is cancelled only when the
                // Changed-state path ran.
                if (args.RowState == TableRowState.NewRow)
                {
                    // 入力行用の配分基準エンティティ（SELECT結果で）作成
                    this.m_AllocationBasisManager.AddAllocationBasisKmk(this.TableBu.SelectedArea.Y, args.RowIndex, new BEAllocationBasisEntry());
                }
                else if (bFocusChanged)
                {
                    args.Cancel = true;
                }

                // ■セルの使用不可、動的初期化を実行
                this.ControlKmkCellsEnabled(args.RowIndex);
            }
            else
            {
                // 選択不可とするため、テーブルセルをすべて使用不可に
                foreach (TormetoColumn column in this.TableKmk.BodyColumns)
                {
                    // When EnterInput refuses, every body cell is disabled, so the row cannot be
                    // edited.
                    foreach (TormetoCell cell in column.Cells)
                    {
                        cell.Enabled = false; // 使用不可に
                    }
                }
            }
        }

        /// <summary>
        /// 科目テーブルが入力行を離れる際の処理を提供します
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">入力行入退出イベントのイベントデータ。</param>
        private void TableKmk_LeaveInputRow(object sender, InputRowEventArgs args)
        {
            // 編集行以外抜け出て終了
            if (args.RowState != TableRowState.NewRow)
            {
                // Only a row being inserted is validated on leaving; existing rows are left as
                // they are.
                return;
            }

            // フォーカスの移動要求ではないか退出時のキーを確認
            Keys key = args.KeyData & Keys.KeyCode;
            // Uses the same forward rule as ValidatingCell: Tab or Enter without Shift, or Right.
            bool bMovingForward = ((args.KeyData & Keys.Modifiers) != Keys.Shift && (key == Keys.Tab || key == Keys.Enter)) ||
                                   key == Keys.Right;

            // A non-empty result names the cell that still needs input, and an empty result means
            // the row is complete.
            string strNextFocusCellName = this.ValidateInputingKmk(args.RowIndex, bMovingForward);
            if (!string.IsNullOrEmpty(strNextFocusCellName))
            {
                // バリデートエラーなら処理を中断
                if (bMovingForward)
                {
                    // 行登録のキャンセル
                    this.SetCellFocus(this.TableKmk.InputRow, strNextFocusCellName, this.TableKmk);
                    // Moving forward on an invalid row puts focus back on the named cell and
                    // cancels leaving. Moving backward discards the inserted row instead.
                    args.Cancel = true;
                }
                else
                {
                    this.TableKmk.RollbackInsertRow();
                }
            }
            else
            {
                // バリデートが成功してたら行コミット
                this.TableKmk.CommitInsertRow();
                // After the commit, the row is redrawn so the grid shows its committed values.
                this.TableKmk.Rows.DrawRow(args.RowIndex);
            }
        }
        
        /// <summary>
        /// Rows.RemoveRowメソッドによって行が削除されたときに発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">行イベントのイベントデータ。</param>
        private void TableKmk_RemovedRow(object sender, RowEventArgs args)
        {
            // 配分基準エンティティ全消去
            this.m_AllocationBasisManager.RemoveAllocationBasisKmk(this.TableBu.SelectedArea.Y, args.RowIndex);

            // 配分合計更新
            this.UpdateTotalKmkRatio(this.TableBu.SelectedArea.Y);
        }

        /// <summary>
        /// 科目テーブル行挿入開始（空白行追加確定時）
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント開始情報を表現する EventArgs</param>
        private void TableKmk_BeganInsertingRow(object sender, EventArgs e)
        {
            // ■変更除外ステータス
            try
            {
                // m_IsInitializing suppresses Table_CellValueChanged while the defaults are
                // written, so filling a new row does not mark the form as edited. The finally
                // block resets it even if a write throws.
                this.m_IsInitializing = true;

                // ■デフォルト値設定
                foreach (TormetoColumn column in this.TableKmk.BodyColumns)
                {
                    foreach (TormetoCell cell in column.Cells)
                    {
                        if (cell.Name == "RatioKmk")
                        {
                            // new decimal(0, 0, 0, false, 2) is zero with scale 2, that is 0.00,
                            // so a new row's ratio shows two decimal places.
                            this.SetCellValue(this.TableKmk.InsertRowIndex, cell.Name, new decimal(0, 0, 0, false, 2), this.TableKmk);
                        }
                        else
                        {
                            // Every other body cell starts as an empty string.
                            this.SetCellValue(this.TableKmk.InsertRowIndex, cell.Name, string.Empty, this.TableKmk);
                        }
                    }
                }
            }
            finally
            {
                // ■変更除外ステータス解除
                this.m_IsInitializing = false;
            }
        }

        /// <summary>
        /// 科目テーブル行登録キャンセル
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント開始情報を表現する EventArgs</param>
        private void TableKmk_RollbackedInsertingRow(object sender, EventArgs e)
        {
            // 配分基準エンティティ全消去
            this.m_AllocationBasisManager.RemoveAllocationBasisKmk(this.TableBu.SelectedArea.Y, this.TableKmk.InputRow);

            // 配分合計更新
            this.UpdateTotalKmkRatio(this.TableBu.SelectedArea.Y);
        }

        /// <summary>
        /// 入力セルがフォーカスを取得した直後のイベント       
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">テーブルのセルが新しいフォーカスを受け取ったときに発生するイベントのイベントデータ。</param>
        private void Table_GotCellFocus(object sender, CellEventArgs args)
        {
            // 各参照ダイアログを自動で起動する場合
            if (args.CellName == "MgrCode")
            {
                // 管理部門が対象
                if (this.m_RefAndInputSetting.IsMgrRefDialogShowAuto)
                {
                    // This handler is shared by both tables. Mgr and Bu cells trigger TableBu's
                    // reference button, and Kmk, Cyu, Sho and Hojo cells trigger TableKmk's, each
                    // only when its auto-show setting is on.
                    this.TableBu.PerformRefClick();
                }
            }
            else if (args.CellName == "BuCode")
            {
                // 部門コードが対象
                if (this.m_RefAndInputSetting.IsBuRefDialogShowAuto)
                {
                    this.TableBu.PerformRefClick();
                }
            }
            else if (args.CellName == "KmkCode")
            {
                // 科目コードが対象
                if (this.m_RefAndInputSetting.IsKmkRefDialogShowAuto)
                {
                    this.TableKmk.PerformRefClick();
                }
            }
            else if (args.CellName == "CyuCode")
            {
                // 中分類コードが対象
                if (this.m_RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                {
                    this.TableKmk.PerformRefClick();
                }
            }
            else if (args.CellName == "ShoCode")
            {
                // 小分類コードが対象
                if (this.m_RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                {
                    this.TableKmk.PerformRefClick();
                }
            }
            else if (args.CellName == "HojoCode")
            {
                // 補助コードが対象
                if (this.m_RefAndInputSetting.IsHojoRefDialogShowAuto)
                {
                    this.TableKmk.PerformRefClick();
                }
            }
        }

        /// <summary>
        /// データ変更時のイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="args">セルが編集中のセルである場合に発生するイベントのイベントデータ。</param>
        private void Table_CellValueChanged(object sender, EditingCellEventArgs args)
        {
            // 初期化処理中ではない場合、画面初期化直後でもなければ編集中に遷移する
            if (!this.m_IsInitializing && this.Controller != null && !this.InputUndoState)
            {
                // Any user edit moves the controller into the editing state, except during default
                // filling, before a controller exists, or while InputUndoState is set.
                this.Controller.BeginChanged();
            }
        }
        #endregion

        #region コマンド再実装
        /// <summary>
        /// コマンドイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">コマンド項目イベントのイベントデータ。</param>
        private void CommandManager_Command(object sender, CommandItemEventArgs e)
        {
            // Each action has a main item and a Kmk item, and both run the same method, so the two
            // tables share the same line operations.
            if (e.CommandItem == this.m_CommandItemSelectAll || e.CommandItem == this.m_CommandItemSelectAllKmk)
            {
                this.OnSelectAll();
            }
            else if (e.CommandItem == this.m_CommandItemLineCopy || e.CommandItem == this.m_CommandItemLineCopyKmk)
            {
                this.OnLineCopy();
            }
            else if (e.CommandItem == this.m_CommandItemLineInsert || e.CommandItem == this.m_CommandItemLineInsertKmk)
            {
                this.OnLineInsert();
            }
            else if (e.CommandItem == this.m_CommandItemLineDelete || e.CommandItem == this.m_CommandItemLineDeleteKmk)
            {
                this.OnLineDelete();
            }
            else if (e.CommandItem == this.m_CommandItemAllocationBatchSetting)
            {
                this.OnBatchSetting();
            }
            else if (e.CommandItem == this.m_CommandItemSettingKmkBatchCopy)
            {
                this.OnSettingKmkBatchCopy();
            }
            else if (e.CommandItem == this.m_CommandItemAllocationBasisCopy)
            {
                this.OnAllocationBasisCopy();
            }
            else if (e.CommandItem == this.m_CommandItemTableFocusChange)
            {
                this.OnTableFocusChange();
            }
        }

        /// <summary>
        /// コマンド更新イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">コマンド項目イベントのイベントデータ。</param>
        private void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
        {
            // The main items take their state from the Update* methods directly. The Kmk variants
            // below add a condition on focus and the context menu first.
            if (e.CommandItem == this.m_CommandItemSelectAll)
            {
                this.UpdateSelectAll(e.CommandItem);
            }
            else if (e.CommandItem == this.m_CommandItemLineCopy)
            {
                this.UpdateLineCopy(e.CommandItem);
            }
            else if (e.CommandItem == this.m_CommandItemLineInsert)
            {
                this.UpdateLineInsert(e.CommandItem);
            }
            else if (e.CommandItem == this.m_CommandItemLineDelete)
            {
                this.UpdateLineDelete(e.CommandItem);
            }
            else if (e.CommandItem == this.m_CommandItemSelectAllKmk)
            {
                // キーからの実行はコンテキストメニューが開いているときだけ
                if (!this.TableKmk.ContainsFocus && this.m_IsContextMenuOpening)
                {
                    // When TableKmk lacks focus while its context menu is opening, the Kmk item is
                    // disabled instead of asking the Update* method.
                    e.CommandItem.Enabled = false;
                }
                else
                {
                    this.UpdateSelectAll(e.CommandItem);
                }
            }
            else if (e.CommandItem == this.m_CommandItemLineCopyKmk)
            {
                // キーからの実行はコンテキストメニューが開いているときだけ
                if (!this.TableKmk.ContainsFocus && this.m_IsContextMenuOpening)
                {
                    e.CommandItem.Enabled = false;
                }
                else
                {
                    this.UpdateLineCopy(e.CommandItem);
                }
            }
            else if (e.CommandItem == this.m_CommandItemLineInsertKmk)
            {
                // キーからの実行はコンテキストメニューが開いているときだけ
                if (!this.TableKmk.ContainsFocus && this.m_IsContextMenuOpening)
                {
                    e.CommandItem.Enabled = false;
                }
                else
                {
                    this.UpdateLineInsert(e.CommandItem);
                }
            }
            else if (e.CommandItem == this.m_CommandItemLineDeleteKmk)
            {
                // キーからの実行はコンテキストメニューが開いているときだけ
                if (!this.TableKmk.ContainsFocus && this.m_IsContextMenuOpening)
                {
                    e.CommandItem.Enabled = false;
                }
                else
                {
                    this.UpdateLineDelete(e.CommandItem);
                }
            }
            else if (e.CommandItem == this.m_CommandItemAllocationBatchSetting)
            {
                // The batch-setting, batch-copy, basis-copy and table-switch items have a single
                // instance each, so they are updated without the focus check.
                this.UpdateBatchSetting(e.CommandItem);
            }
            else if (e.CommandItem == this.m_CommandItemSettingKmkBatchCopy)
            {
                this.UpdateSettingKmkBatchCopy(e.CommandItem);
            }
            else if (e.CommandItem == this.m_CommandItemAllocationBasisCopy)
            {
                this.UpdateAllocationBasisCopy(e.CommandItem);
            }
            else if (e.CommandItem == this.m_CommandItemTableFocusChange)
            {
                this.UpdateTableFocusChange(e.CommandItem);
            }
            else if (e.CommandItem.CommandItemType == CommandItemType.Ref)
            {
                // 拡大
                this.UpdateRef(e.CommandItem);
            }
        }
        #endregion

        #region 配分基準配分方法変更時箇所
        /// <summary>
        /// 配分方法が変更された際のイベントハンドラを提供します。
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント開始情報を表現する EventArgs</param>
        private void MultiRadioButtonAllocationBasis_SelectedValueChanged(object sender, EventArgs e)
        {
            // Before an allocation-basis entity is loaded, a radio change has nothing to update.
            if (this.m_BEAllocationBasis == null)
            {
                return;
            }

            // 配分基準保持を更新
            if ((AllocationBasis)this.MultiRadioButtonAllocationBasis.SelectedValue == AllocationBasis.Manual)
            {
                this.m_BEAllocationBasis.AllocationBasis = AllocationBasis.Manual;
            }
            else
            {
                // A non-manual choice takes the basis selected in the reference dialog. If that
                // selection is itself Manual, Kmk is used instead, so this branch never stores
                // Manual.
                if (this.m_RefDialogResult.SelectedAllocationBasis == AllocationBasis.Manual)
                {
                    this.m_BEAllocationBasis.AllocationBasis = AllocationBasis.Kmk;
                }
                else
                {
                    this.m_BEAllocationBasis.AllocationBasis = this.m_RefDialogResult.SelectedAllocationBasis;
                }
            }

            // This flag is read by DemandCellData when fetching ratios and controls whether the
            // result setting is enabled. The tables are rebuilt right after it is set.
            this.m_IsManual = this.m_BEAllocationBasis.AllocationBasis == AllocationBasis.Manual;

            // 結果集計設定の使用可設定
            this.AllocationResultSetting.Enabled = !this.m_IsManual;

            // テーブルを再描画
            this.InitializeTable();

            // 手動の場合、配分コードの合計を更新
            if (this.m_IsManual)
            {
                // Only manual mode recomputes the Bu ratio total after the rebuild.
                this.UpdateTotalBuRatio();
            }

            // コントローラを編集中状態へ
            if (this.Controller != null && !this.InputUndoState)
            {
                // Changing the method counts as an edit, unless InputUndoState is set or there is
                // no controller.
                this.Controller.BeginChanged();
            }
        }
        #endregion
    }
}
