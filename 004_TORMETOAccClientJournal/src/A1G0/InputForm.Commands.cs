/*
 * Handles the command buttons and focus movement of an input form with two linked tables: TableBu
 * holds Mgr/Bu rows, and TableKmk holds the Kmk/Hojo/Cyu/Sho rows that belong to whichever TableBu
 * row is selected. m_AllocationBasisManager stores the row data and is indexed by
 * TableBu.SelectedArea.Y, plus a TableKmk row for Kmk data, while Controller.Masters turns the
 * stored ids into master entities. Handlers that read table values call CommitContainsFocusTable
 * first so that a pending cell edit reaches the data before it is used. SetCellFocus is the single
 * path for table focus and refreshes cell enablement for the row before it picks a target cell.
 * The Update* methods set each command button's Enabled state from LabelState, focus, insert mode
 * and the selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Controls;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.UITools;

using TORMETO.Acc.Client.Journal.Common;

using TORMETO.Acc.Client.Journal.A280;
namespace TORMETO.Acc.Client.Journal.A1G0
{
    /// <summary>
    /// 配賦基準登録の入力画面クラスです。
    /// </summary>
    public partial class InputForm : EntityInputForm
    {
        #region 内部メソッド

        /// <summary>
        /// Bu・Mgrテーブルから選択した部門を参照画面用データに変換します。
        /// </summary>
        /// <param name="row">行インデックス</param>
        /// <returns>部門</returns>
        private BERefEntityEx GetSelectedMgrBuEntity(int row)
        {
            // 部門
            int buId = m_AllocationBasisManager.GetBuId(row);
            // A positive Bu id takes priority over the row's Mgr id, so the reference entity is
            // typed Bu with its Mgr as parent. When the id is zero or the master lookup returns
            // null, the method falls through to the Mgr id.
            if (buId > 0)
            {
                BEBu bu = Controller.Masters.GetBu(buId, false);
                if (bu != null)
                {
                    BERefEntityEx entity = new BERefEntityEx();
                    entity.Id = bu.Id;
                    entity.EntityType = EntityType.Bu;
                    entity.ParentId = bu.MgrId;
                    entity.ParentEntityType = EntityType.Mgr;
                    return entity;
                }
            }

            // 集計部門
            int mgrId = m_AllocationBasisManager.GetMgrId(row);
            // Mgr fallback: the entity is top level (ParentId 0), and unlike the Bu case it
            // carries the master object in Target.
            if (mgrId > 0)
            {
                BEMgr selectedMgr = Controller.Masters.GetMgr(mgrId, true);
                if (selectedMgr != null)
                {
                    BERefEntityEx entity = new BERefEntityEx();
                    entity.Id = selectedMgr.Id;
                    entity.EntityType = EntityType.Mgr;
                    entity.ParentId = 0;
                    entity.ParentEntityType = EntityType.Mgr;
                    entity.Target = selectedMgr;
                    return entity;
                }
            }

            // Reached when neither id is positive or neither one resolves to a master entry.
            return null;
        }

        /// <summary>
        /// Kmkテーブルから選択した科目を参照画面用データに変換します。
        /// </summary>
        /// <param name="row">行インデックス</param>
        /// <returns>科目</returns>
        private BERefEntityEx GetSelectedKmkEntity(int row)
        {
            // 補助
            int shoId = m_AllocationBasisManager.GetShoId(TableBu.SelectedArea.Y, row);
            // The argument is a TableKmk row, and the TableBu row comes from the current
            // selection. Ids are tried from the most specific level down (Sho, then Cyu, then
            // Kmk), and the first one that resolves wins.
            if (shoId > 0)
            {
                BEHojoSimple shoHojo = Controller.Masters.GetHojoSimple(shoId);
                if (shoHojo != null)
                {
                    BERefEntityEx entity = new BERefEntityEx();
                    // A Sho entity points to its CyuId as parent with parent type Hojo, and keeps
                    // the simple Hojo record in Target.
                    entity.Id = shoHojo.Id;
                    entity.EntityType = EntityType.Sho;
                    entity.ParentId = shoHojo.CyuId;
                    entity.ParentEntityType = EntityType.Hojo;
                    entity.Target = shoHojo;
                    return entity;
                }
            }

            // 中
            int cyuId = m_AllocationBasisManager.GetHojoId(TableBu.SelectedArea.Y, row);
            // The Cyu level is read from the Hojo id that is stored for the row.
            if (cyuId > 0)
            {
                BEHojoSimple cyuHojo = Controller.Masters.GetHojoSimple(cyuId);
                if (cyuHojo != null)
                {
                    // 中
                    if (cyuHojo.HojoType == HojoType.Cyu)
                    {
                        // A Cyu entity is parented by its Kmk and sets no Target.
                        BERefEntityEx entity = new BERefEntityEx();
                        entity.Id = cyuHojo.Id;
                        entity.EntityType = EntityType.Cyu;
                        entity.ParentId = cyuHojo.KmkId;
                        entity.ParentEntityType = EntityType.Kmk;
                        return entity;
                    }
                    // 中内訳
                    if (cyuHojo.HojoType == HojoType.Cyu)
                    {
                        BERefEntityEx entity = new BERefEntityEx();
                        entity.Id = cyuHojo.Id;
                        entity.EntityType = EntityType.Hojo;
                        entity.ParentId = cyuHojo.KmkId;
                        entity.ParentEntityType = EntityType.Kmk;
                        return entity;
                    }
                }
            }

            // 科目
            int kmkId = m_AllocationBasisManager.GetKmkId(TableBu.SelectedArea.Y, row);
            // Kmk fallback: top level with ParentId 0, and the Kmk master is kept in Target.
            if (kmkId > 0)
            {
                BEKmk kmk = Controller.Masters.GetKmk(kmkId, true);
                if (kmk != null)
                {
                    BERefEntityEx entity = new BERefEntityEx();
                    entity.Id = kmk.Id;
                    entity.EntityType = EntityType.Kmk;
                    entity.ParentId = 0;
                    entity.ParentEntityType = EntityType.Kmk;
                    entity.Target = kmk;
                    return entity;
                }
            }

            // Null means the row has no Sho, Cyu or Kmk id that resolves to a master entry.
            return null;
        }

        /// <summary>
        /// Bu・Mgrテーブルから次移動セル名称を取得します。
        /// </summary>
        /// <param name="focusedCellName">フォーカスが当たっているセル名称</param>
        /// <param name="direction">移動方向(true：下方向　false：上方向)</param>
        /// <returns>次移動セル名称</returns>
        private string GetNextFocusMgrBuCellName(string focusedCellName, bool direction)
        {
            // An empty result means no cell override, so the table's normal focus movement
            // applies.
            string retName = string.Empty;

            int row = this.TableBu.SelectedArea.Y;

            // 上方向はFocusMoveさせない
            if (!direction)
            {
                // Upward movement always returns empty, whatever cell is focused.
                return retName;
            }

            // 集計部門
            if (focusedCellName == "MgrCode")
            {
                // Both lookups use the Mgr id of the TableBu row that is selected now.
                BEMgr mgr = Controller.Masters.GetMgr(m_AllocationBasisManager.GetMgrId(row), false);
                List<BEBu> buList = Controller.Masters.GetBuList(m_AllocationBasisManager.GetMgrId(row));

                // 部門が管理されている場合
                if (Controller.IsBuManage)
                {
                    // 集計部門が未入力、または部門が１つしか登録されていない場合
                    if (mgr == null || buList.Count == 1)
                    {
                        // 比率が入力できる場合
                        if (this.m_IsManual)
                        {
                            // 部門が未入力の場合
                            if (m_AllocationBasisManager.GetBuId(row) == 0)
                            {
                                // Example: with Bu management on, a Mgr that has exactly one Bu,
                                // manual ratios and no Bu chosen yet, Enter on MgrCode goes to
                                // BuCode.
                                retName = "BuCode";
                            }
                            else
                            {
                                // Once a Bu id is stored for the row, the jump goes straight to
                                // the ratio cell. Every combination not handled above returns
                                // empty.
                                retName = "RatioBu";
                            }
                        }
                    }
                }
            }

            return retName;
        }

        /// <summary>
        /// Kmkテーブルから次移動セル名称を取得します。
        /// </summary>
        /// <param name="focusedCellName">フォーカスが当たっているセル名称</param>
        /// <param name="direction">移動方向(true：下方向　false：上方向)</param>
        /// <param name="kmkRowIndex">科目テーブルの操作行</param>
        /// <returns>次移動セル名称</returns>
        private string GetNextFocusKmkCellName(string focusedCellName, bool direction, int kmkRowIndex)
        {
            string retName = string.Empty;

            int row = this.TableBu.SelectedArea.Y;
            // Both lookups use the TableKmk row passed in, under the selected TableBu row, and
            // they run before the direction check.
            BEKmk kmk = Controller.Masters.GetKmk(m_AllocationBasisManager.GetKmkId(row, kmkRowIndex), true);
            BEHojoSimple hojo = Controller.Masters.GetHojoSimple(m_AllocationBasisManager.GetHojoId(row, kmkRowIndex));

            // 上方向はFocusMoveさせない
            if (!direction)
            {
                return retName;
            }

            // 科目
            if (focusedCellName == "KmkCode")
            {
                // 科目が入力されていない
                if (kmk == null)
                {
                    // 比率が入力できる場合
                    if (this.m_IsManual)
                    {
                        // With no Kmk entered, focus jumps to the ratio cell only when ratios are
                        // typed by hand. Otherwise the default movement is kept.
                        retName = "RatioKmk";
                    }
                    // 比率が入力できない場合
                    else
                    {
                        retName = string.Empty;
                    }
                }
                // 科目の補助が１つ
                else if (kmk.HojoCount == 1)
                {
                    // A Kmk with a single Hojo has nothing to choose below it, so focus skips to
                    // the ratio.
                    retName = "RatioKmk";
                }
                // 科目の中が１つ
                else if (kmk.CyuCount == 1)
                {
                    // 諸が複数ある場合
                    if (hojo != null && hojo.ShoCount > 1)
                    {
                        // Example: a Kmk with one Cyu whose stored Hojo has 3 Sho sends focus to
                        // ShoCode. With 0 or 1 Sho, or no Hojo, focus goes to RatioKmk. A Kmk with
                        // several Cyu and Hojo returns empty.
                        retName = "ShoCode";
                    }
                    else
                    {
                        retName = "RatioKmk";
                    }
                }
            }
            // 中
            else if (focusedCellName == "CyuCode")
            {
                // 中の諸が１つ
                if (hojo != null && hojo.ShoCount == 1)
                {
                    // Leaving CyuCode skips ShoCode when the Cyu has exactly one Sho. Any other
                    // case returns empty.
                    retName = "RatioKmk";
                }
            }
            return retName;
        }

        /// <summary>
        /// セルに指定した値をセットします。
        /// </summary>
        /// <param name="row">設定セルの行インデックス</param>
        /// <param name="cellName">セル名称</param>
        /// <param name="value">設定値</param>
        /// <param name="table">テーブル</param>
        private void SetCellValue(int row, string cellName, object value, TormetoTable table)
        {
            // A null table is ignored without error.
            if (table == null)
            {
                return;
            }

            // 行挿入モードの場合は InsertRow にデータを渡す
            if (table.IsInsertingRow)
            {
                // In insert mode the value goes to the pending insert row and the row argument is
                // ignored.
                table.SetInsertCellValue(cellName, value);
                return;
            }

            table.SetCellValue(row, cellName, value);
        }

        /// <summary>
        /// セルにフォーカスを当てます。
        /// </summary>
        /// <param name="row">行インデックス</param>
        /// <param name="cellName">セル名</param>
        /// <param name="table">テーブル</param>
        private void SetCellFocus(int row, string cellName, TormetoTable table)
        {
            // テーブルの入力に関するフォーカス操作は全てここでやらせる.
            if (table == null)
            {
                return;
            }

            // フォーカスの当たったカラムによってセル活性制御
            switch (GetTableName(table))
            {
                // Enablement is refreshed for the target row before the Enabled check below, so
                // the check reads that row's current state.
                case TableName.TableBu:
                    ControlMgrBuCellsEnabled(row);
                    break;
                case TableName.TableKmk:
                    ControlKmkCellsEnabled(row);
                    break;
                default:
                    // Only TableBu and TableKmk are supported. Any other table throws.
                    throw new TormetoArgumentException("想定していないテーブル名が渡されました。");
            }

            // 指定されたInputCellにフォーカスが当てられない（非活性セルなど）場合は、フォーカスが当てられるセルまで飛ばす。
            TormetoCell cell = table.BodyColumns.GetCell(cellName);
            // A missing or disabled target cell cannot take focus, so a substitute cell is looked
            // for instead.
            if (cell == null || !cell.Enabled)
            {
                // With no input row set, the leftmost enabled cell is found first. The search
                // stops at the first enabled cell of the leftmost column that has one.
                if (table.InputRow < 0)
                {
                    // Stays empty if no body column has an enabled cell, and then no focus is set
                    // here.
                    string cellNameLtr = string.Empty;

                    // 一番左にあるセルにフォーカスを当てる
                    foreach (TormetoColumn column in table.BodyColumns)
                    {
                        foreach (TormetoCell c in column.Cells)
                        {
                            if (c.Enabled)
                            {
                                cellNameLtr = c.Name;
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(cellNameLtr))
                        {
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(cellNameLtr))
                    {
                        // 入力行を設定する前にセルを指定するとassertで引っかかるので、必要な場合だけ入力行も指定する。
                        if (0 <= row && row < table.DataRowCount)
                        {
                            // Focus is set only when the row lies inside the existing data rows. A
                            // row equal to DataRowCount or a negative row is skipped.
                            table.SetCellFocus(row, cellNameLtr);
                        }
                    }
                }

                // Runs in both branches, so after the leftmost-cell fallback the table is still
                // moved back from the requested cell.
                table.PreviousInputCell(cellName);
            }
            else
            {
                // An enabled target cell is focused directly at the requested row.
                table.SetCellFocus(row, cellName);
            }
        }

        /// <summary>
        /// Bu・Mgrテーブルのセル活性制御
        /// </summary>
        /// <param name="row">行インデックス</param>
        private void ControlMgrBuCellsEnabled(int row)
        {
            // 集計部門
            this.TableBu.BodyColumns.GetCell("MgrCode").Enabled = true;

            // 比率が入力できる場合
            if (this.m_IsManual)
            {
                // 比率
                this.TableBu.BodyColumns.GetCell("RatioBu").Enabled = true;
            }

            // 部門が管理されている場合
            bool kmkAvailable = m_AllocationBasisManager.GetMgrId(row) != 0 && Controller.IsBuManage;

            // 部門
            TormetoCell cell = this.TableBu.BodyColumns.GetCell("BuCode");
            if (cell != null)
            {
                // BuCode is editable only when the row already has a Mgr id and Bu management is
                // on.
                cell.Enabled = kmkAvailable;
            }
        }

        /// <summary>
        /// Kmkテーブルのセル活性制御
        /// </summary>
        /// <param name="row">行インデックス</param>
        private void ControlKmkCellsEnabled(int row)
        {
            // 集計部門または部門が選択されていない場合は科目テーブルの入力不可にする。
            bool kmkAvailable = m_AllocationBasisManager.GetMgrId(TableBu.SelectedArea.Y) != 0;
            // TableKmk is editable only when the selected TableBu row has a Mgr, and also a Bu
            // when Bu management is on. Example: Mgr 5 with Bu 0 under Bu management disables
            // KmkCode and RatioKmk.
            if (kmkAvailable && Controller.IsBuManage)
            {
                kmkAvailable &= m_AllocationBasisManager.GetBuId(TableBu.SelectedArea.Y) != 0;
            }

            // 科目
            this.TableKmk.BodyColumns.GetCell("KmkCode").Enabled = kmkAvailable;

            // 比率
            this.TableKmk.BodyColumns.GetCell("RatioKmk").Enabled = kmkAvailable;

            // 科目行に関連付けられている科目を取得
            BEKmk kmk = Controller.Masters.GetKmk(m_AllocationBasisManager.GetKmkId(TableBu.SelectedArea.Y, row), true);

            // 補助
            this.TableKmk.BodyColumns.GetCell("HojoCode").Enabled = JournalCommonTools.GetHojoEnabled(kmk);

            // 中
            this.TableKmk.BodyColumns.GetCell("CyuCode").Enabled = JournalCommonTools.GetCyuEnabled(kmk);
            
            // 配賦基準登録行に関連付けられている補助科目(シンプル)を取得
            BEHojoSimple shoHojo = Controller.Masters.GetHojoSimple(m_AllocationBasisManager.GetHojoId(TableBu.SelectedArea.Y, row));

            // 諸
            this.TableKmk.BodyColumns.GetCell("ShoCode").Enabled = JournalCommonTools.GetShoEnabled(shoHojo);
        }

        /// <summary>
        /// 「行挿入」ボタンが押されたときに呼ばれます。
        /// </summary>
        private void OnLineInsert()
        {
            // Acts on whichever TableBu or TableKmk control currently holds focus. With none,
            // nothing happens.
            TormetoTable table = FindFocusedControl(this.Controls) as TormetoTable;

            if (table == null)
            {
                return;
            }

            // 行挿入モードを開始します。InsertRowは選択行の直下にできます。
            table.BeginInsertRow(table.SelectedArea.Y);

            // Edits are not reported to the controller while an undo is being replayed.
            if (Controller != null && !InputUndoState)
            {
                Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 「行削除」ボタンが押されたときに呼ばれます。
        /// </summary>
        private void OnLineDelete()
        {
            TormetoTable table = FindFocusedControl(this.Controls) as TormetoTable;

            if (table == null)
            {
                return;
            }

            // Starts at the top of the main selection and is lowered below to the smallest data
            // row found in any selected area.
            int firstDeleteLine = table.SelectedArea.Top;

            // 行削除前のフォーカス位置を保存し、処理終了後にフォーカス位置を戻す
            this.m_FocusInfo = this.BackupLastFocus();

            // 削除するインデックスを格納するリストを作る。
            List<int> deleteLines = new List<int>();

            // 選択範囲に含まれる行を削除インデックスリストに格納する。
            for (int line = table.SelectedArea.Top; line < table.SelectedArea.Bottom; line++)
            {
                // 表示行以外は削除しない。
                if (line < table.DataRowCount)
                {
                    // Keeps the smallest valid row so the input frame can be placed there after
                    // the rows are removed.
                    firstDeleteLine = Math.Min(firstDeleteLine, line);
                    deleteLines.Add(line);
                }
            }

            // 複数選択の場合
            foreach (Rectangle multiArea in table.SelectedMultiArea)
            {
                // Rows from the extra selected areas are added the same way, and duplicates are
                // removed further down.
                for (int line = multiArea.Top; line < multiArea.Bottom; line++)
                {
                    // 表示行以外は削除しない。
                    if (line < table.DataRowCount)
                    {
                        firstDeleteLine = Math.Min(firstDeleteLine, line);
                        deleteLines.Add(line);
                    }
                }
            }

            // 降順ソートします。(昇順で消すと消した行数に合わせて下の行を選択し直さないといけないため。)
            deleteLines = deleteLines.Distinct().ToList();
            // Example: main rows 2 and 3 plus a multi-area row 0 give [2,3,0]. After Distinct,
            // sorting and reversing this becomes [3,2,0], and firstDeleteLine becomes 0.
            deleteLines.Sort();
            deleteLines.Reverse();

            // １つの削除で複数セルのイベントが発生しないように、一旦選択領域を解除する。
            table.InputFrame = new Point(-1, -1);
            // Clearing the input frame and the selection first keeps each RemoveRow from raising
            // events for a selection that is going away.
            table.SelectedArea = new Rectangle(-1, -1, 0, 0);

            // Rows are removed from the highest index down, so each RemoveRow leaves the indices
            // still waiting in the list pointing at the same rows. Rows picked by both the main
            // area and a multi-area are listed only once.
            deleteLines.ForEach(line => table.RemoveRow(line));

            // The frame goes to column 0 of the first deleted row, which now holds the row that
            // was below it.
            Point newInputFrame = new Point(0, firstDeleteLine);

            // 削除した最小行に選択範囲を設定する
            table.InputFrame = newInputFrame;
            table.SelectedArea = new Rectangle(newInputFrame, table.SelectedArea.Size);

            // 入力フレームが表示領域の外の領域であった場合
            if (firstDeleteLine >= table.DataRowCount)
            {
                // 行の追加入力状態をONにする。
                table.BeginInsertRow(table.DataRowCount);

                // When that row no longer exists because the deleted rows ran to the end, an
                // insert row is opened there and the saved focus is dropped instead of being
                // restored.
                this.m_FocusInfo = null;
            }
            else
            {
                // 直前の状態に戻す
                this.RestoreLastFocus(true);
            }

            // Reports the change unless an undo is being replayed, as in OnLineInsert.
            if (Controller != null && !InputUndoState)
            {
                Controller.BeginChanged();
            }
        }

        /// <summary>
        /// 選択行コピー（行単位)を行います。
        /// </summary>
        private void OnLineCopy()
        {
            TormetoTable table = FindFocusedControl(this.Controls) as TormetoTable;
            if (table == null)
            {
                return;
            }

            // Copies the selected rows of the focused table to the clipboard.
            SetClipboardAllocationBasisEntryListCore(table);
        }

        /// <summary>
        /// 全セルを全選択します。
        /// </summary>
        private void OnSelectAll()
        {
            // Commits any pending edit and returns the table that contains focus, or null.
            TormetoTable table = this.CommitContainsFocusTable();
            if (table == null)
            {
                return;
            }

            // Selection width is 2 columns in manual mode and 1 otherwise, and its height is every
            // data row.
            table.SelectedArea = new Rectangle(0, 0, this.m_IsManual ? 2 : 1, table.DataRowCount);

            // 表示行があれば先頭列左上セルにスクロールをかける。
            if (table.BodyColumns.Count > 0 && table.DataRowCount > 0)
            {
                // Scrolling is skipped for a table with no columns or no rows.
                table.EnsureColumnVisible(new Point(0, 0));
            }
        }

        /// <summary>
        /// 一括設定を行います。
        /// </summary>
        private void OnBatchSetting()
        {
            // 編集情報に値が入っている場合にsetした方が良い為、最初に呼んでおく。
            TormetoTable table = this.CommitContainsFocusTable();

            // 参照画面に渡す情報を生成
            ConditionEx conditionEx = Controller.CreateConditionEX();

            // The dialog is disposed when the using block ends, including the early return on
            // cancel.
            using (AllocationBatchSettingDialog settingDialog = new AllocationBatchSettingDialog(
                this.Controller.ClientInfo, this.Controller.Masters, this.m_RefAndInputSetting, Controller.ProgramName, conditionEx, null))
            {
                // 集計部門・部門テーブルの現在の値を取得
                List<BEAllocationBasisEntry> mgrBuEntryList = m_AllocationBasisManager.GetAllocationBasisMgrBuEntryList();
                // Without Bu management, every BuId is set to 0 in the list handed to the
                // controller.
                if (mgrBuEntryList != null && mgrBuEntryList.Count != 0 && !Controller.IsBuManage)
                {
                    mgrBuEntryList.ForEach(entry => entry.BuId = 0);
                }

                // 一括設定エンティティの入力情報を画面から取得して反映する
                this.Controller.UpdateBatchSettingEntity(this.m_BEAllocationBasis.AllocationBasis, mgrBuEntryList);

                // Snapshot of the entity before the dialog, used after OK to find rows that were
                // removed or unflagged.
                BatchSettingEntity tmpBatchSettingEntity = Controller.BatchSettingEntity.Clone();

                // The dialog edits a clone, so cancelling leaves the controller's entity
                // unchanged.
                settingDialog.BatchSettingEntity = Controller.BatchSettingEntity.Clone();

                // キャンセルボタンが押された場合は終了
                if (settingDialog.ShowDialog(this) != DialogResult.OK)
                {
                    // On cancel, the focus, tables and stored data are left as they were.
                    return;
                }
                // データを更新する前のフォーカスを退避する
                m_FocusInfo = BackupLastFocus();

                // 入力フレーム（背景Excelちっくなとこ）クリア
                TableBu.InputFrame = new Point(-1, -1);

                // 選択セルを解除
                TableBu.SelectedArea = new Rectangle(-1, -1, 0, 0);

                // ユーザが入力した情報をコントローラに反映する。
                this.Controller.ReflectBatchSetting(settingDialog.BatchSettingEntity.Clone());

                // Keyed by Mgr and Bu, with Bu forced to 0 without Bu management. ToDictionary
                // throws on a repeated key, so each pair must appear once in the list.
                Dictionary<MgrBuUniqueKey, BatchSettingDataEntity> batchSettingDataEntityDictionary =
                    Controller.BatchSettingEntity.BatchSettingDataEntityList.ToDictionary(entity => new MgrBuUniqueKey(entity.MgrId, Controller.IsBuManage ? entity.BuId : 0));

                // 比率変更データを削除する
                tmpBatchSettingEntity.BatchSettingDataEntityList.ForEach(entity =>
                {
                    MgrBuUniqueKey key = new MgrBuUniqueKey(entity.MgrId, entity.BuId);
                    // A row from the snapshot is removed when the dialog result no longer contains
                    // it or contains it without BatchReflect. Example: snapshot (3,7) and (4,8),
                    // result (3,7) flagged and (4,8) unflagged, so (4,8) is removed.
                    if (!batchSettingDataEntityDictionary.ContainsKey(key) || !batchSettingDataEntityDictionary[key].BatchReflect)
                    {
                        int buId = entity.BuId;
                        if (!Controller.IsBuManage)
                        {
                            // Without Bu management, the stored row uses the Mgr's common Bu, or 0
                            // when there is none, so that id is looked up before removing.
                            BEBu commonBu = Controller.Masters.GetCommonBu(entity.MgrId, true);
                            buId = commonBu != null ? commonBu.Id : 0;
                        }
                        m_AllocationBasisManager.RemoveAllocationBasisInformation(key.MgrId, buId);
                    }
                });

                // 比率を再登録する
                Controller.BatchSettingEntity.BatchSettingDataEntityList.ForEach(entity =>
                {
                    // Only flagged entries are written back.
                    if (!entity.BatchReflect)
                    {
                        return;
                    }

                    // Under Bu management an entry without a Bu is not stored.
                    if (Controller.IsBuManage && entity.BuId == 0)
                    {
                        return;
                    }

                    int buId = entity.BuId;
                    if (!Controller.IsBuManage)
                    {
                        BEBu bu = Controller.Masters.GetCommonBu(entity.MgrId, true);
                        buId = bu != null ? bu.Id : 0;
                    }

                    // An existing Mgr/Bu pair only has its ratio replaced. A new pair is added
                    // with index -1 and an empty BEAllocationBasis.
                    if (m_AllocationBasisManager.ExistEntryedMgrBu(entity.MgrId, buId))
                    {
                        // 比率の差し替え
                        m_AllocationBasisManager.SetBuRatio(entity.MgrId, buId, entity.Ratio);
                    }
                    else
                    {
                        // 新規登録
                        m_AllocationBasisManager.AddAllocationBasisInformation(-1, new AllocationBasisInformation(new BEAllocationBasis(), 
                            new BEAllocationBasisEntry { MgrId = entity.MgrId, BuId = buId, ManualRatio = entity.Ratio}));
                    }
                });


                // 集計部門テーブルの行数を再設定する
                TableBu.DataRowCount = m_AllocationBasisManager.GetBuTableDataRowCount();
                // The row count is set again before the refresh because rows may have been removed
                // or added.
                TableBu.RefreshCellValues();

                // The ratio total and the selected-row label are recalculated from the updated
                // data.
                UpdateTotalBuRatio();
                m_SelectedRowIndexLabel.Text = GetSelectedRowIndexLabelText();

                // テーブルにフォーカスがあった場合は、先頭行または入力行にフォーカスを当てる。
                if (m_FocusInfo.IsTable && table != null)
                {
                    // When the table had focus, the first row is focused, or an insert row is
                    // opened on an empty table. Otherwise the previous focus is restored after row
                    // 0 is selected.
                    if (TableBu.DataRowCount > 0)
                    {
                        SetCellFocus(0, "MgrCode", TableBu);
                    }
                    else
                    {
                        // 入力行を開く
                        TableBu.BeginInsertRow(0);
                    }
                    m_FocusInfo = null;
                }
                else
                {
                    if (TableBu.DataRowCount > 0)
                    {
                        // Same width rule as OnSelectAll: 2 columns in manual mode and 1
                        // otherwise.
                        TableBu.SelectedArea = new Rectangle(0, 0, this.m_IsManual ? 2 : 1, 1);
                        TableBu.InputFrame = new Point(0, 0);
                    }
                    this.RestoreLastFocus(true);
                }
            }
        }

        /// <summary>
        /// 科目一括設定ボタンが押されたときに呼ばれます。
        /// </summary>
        private void OnSettingKmkBatchCopy()
        {
            // 編集情報に値が入っている場合にsetした方が良い為、最初に呼んでおく。
            CommitContainsFocusTable();

            // コピー対象の選択されている行情報をダイアログに渡す
            BEAllocationBasisEntry selectedMgrBu = new BEAllocationBasisEntry();
            // The source is the selected TableBu row. Its Bu is recorded as 0 without Bu
            // management so it matches the comparison in the loop below.
            selectedMgrBu.MgrId = m_AllocationBasisManager.GetMgrId(TableBu.SelectedArea.Y);
            selectedMgrBu.BuId = Controller.IsBuManage ? m_AllocationBasisManager.GetBuId(TableBu.SelectedArea.Y) : 0;

            // 集計部門Beanリスト
            List<BEMgr> mgrList = new List<BEMgr>();
            List<BEBu> buList = new List<BEBu>();
            // Collects every other Mgr/Bu pair as a possible copy target. Each Mgr is added once,
            // and a Bu is added only when its master entry resolves.
            m_AllocationBasisManager.GetAllocationBasisMgrBuEntryList().ForEach(entry =>
            {
                // 選択対象以外の集計部門・部門を対象とする
                if (entry.MgrId == selectedMgrBu.MgrId && (Controller.IsBuManage ? entry.BuId : 0) == selectedMgrBu.BuId)
                {
                    // The source pair itself is left out of the target lists.
                    return;
                }
                if (!mgrList.Exists(mgr => mgr.Id == entry.MgrId))
                {
                    mgrList.Add(Controller.Masters.GetMgr(entry.MgrId, true));
                }
                if (Controller.Masters.GetBu(entry.BuId, true) != null)
                {
                    buList.Add(Controller.Masters.GetBu(entry.BuId, true));
                }
            });
            // 参照画面に渡す情報を生成
            ConditionEx conditionEx = Controller.CreateConditionEX(mgrList, buList);

            // ダイアログ処理
            using (AllocationBatchSettingDialog settingDialog = new AllocationBatchSettingDialog(
                this.Controller.ClientInfo, this.Controller.Masters, this.m_RefAndInputSetting, Controller.ProgramName, conditionEx, null))
            {
                // 科目一括設定の入力画面の一括設定エンティティを生成し、入力画面に渡す
                settingDialog.BatchSettingEntity = Controller.CreateSettingKmkBatchCopyEntity(mgrList, buList);

                // 集計部門・部門テーブルの情報を入力画面に渡す
                settingDialog.CopyFromMgrBuEntry = selectedMgrBu;

                // 部門管理モードが IncludeMiddleMgrAndBu の場合のみ
                if (Controller.Comp.BuManageMode == BuManageMode.PLKmk)
                {
                    // 選択対象の集計部門・部門の科目情報
                    List<BEAllocationBasisEntry> selectedKmkEntries = m_AllocationBasisManager.GetAllocationBasisKmkEntryList(selectedMgrBu.MgrId, selectedMgrBu.BuId);
                    // 選択対象の科目にBS科目が含まれているか
                    settingDialog.IsBSKmk = selectedKmkEntries != null && selectedKmkEntries.Exists(entry => Controller.IsBSKmk(entry.KmkId));
                }

                // キャンセルボタンが押された場合は終了
                if (settingDialog.ShowDialog(this) != DialogResult.OK)
                {
                    // On cancel nothing is copied.
                    return;
                }

                // ユーザが入力した情報をコントローラに反映する。
                this.Controller.ReflectBatchSetting(settingDialog.BatchSettingEntity.Clone());

                // 科目の比率を再登録する
                Controller.BatchSettingEntity.BatchSettingDataEntityList.ForEach(entity =>
                {
                    // Unflagged targets, and under Bu management targets without a Bu, are
                    // skipped.
                    if (!entity.BatchReflect)
                    {
                        return;
                    }

                    if (Controller.IsBuManage && entity.BuId == 0)
                    {
                        return;
                    }

                    // Without Bu management, the target is the Mgr's common Bu, or 0 when there is
                    // none.
                    int buId = entity.BuId;
                    if (!Controller.IsBuManage)
                    {
                        BEBu bu = Controller.Masters.GetCommonBu(entity.MgrId, true);
                        buId = bu != null ? bu.Id : 0;
                    }

                    // A Kmk counts as BS for a target only in PLKmk mode, only for a Bu that is
                    // not the Mgr's common Bu, and only when the Kmk is BS. The manager uses this
                    // to decide which rows to treat that way.
                    Func<int, int, int, bool> getIsBSKmk = (mgrId, buId2, kmkId) => 
                        Controller.Comp.BuManageMode == BuManageMode.PLKmk && 
                                                       !Controller.IsCommonBu(mgrId, buId2) &&
                                                       Controller.IsBSKmk(kmkId);
                    // Copies the Kmk rows of the selected TableBu row to the target Mgr/Bu.
                    m_AllocationBasisManager.SetReplicatedAllocationBasisKmkEntryList(TableBu.SelectedArea.Y, entity.MgrId, buId, getIsBSKmk);
                });
            }
        }

        /// <summary>
        /// 配賦基準登録複写ボタンが押されたときに呼ばれます。
        /// </summary>
        private void OnAllocationBasisCopy()
        {
            if (this.Controller != null)
            {
                // Does nothing when the form has no controller.
                this.Controller.SaveAs();
            }
        }

        /// <summary>
        /// マウスで別Tableへのフォーカスが変更された時
        /// </summary>
        private void OnTableFocusChange()
        {
            // Commits the table that held focus, then sends focus to the first code cell of the
            // other table.
            TormetoTable table = CommitContainsFocusTable();

            string cellName = string.Empty;

            // フォーカスの当たったカラムによってセル活性制御
            switch (GetTableName(table))
            {
                case TableName.TableBu:
                    table = this.TableKmk;
                    cellName = "KmkCode";
                    break;
                case TableName.TableKmk:
                    table = this.TableBu;
                    cellName = "MgrCode";
                    break;
                default:
                    // Throws when the committed table is neither TableBu nor TableKmk.
                    throw new TormetoArgumentException("想定していないテーブル名が渡されました。");
            }

            // A negative InputFrame.Y, meaning no input frame, becomes row 0. Example: InputFrame
            // (-1,-1) focuses row 0.
            this.SetCellFocus(table.InputFrame.Y < 0 ? 0 : table.InputFrame.Y, cellName, table);
        }


        /// <summary>
        /// コマンドボタン使用状態の更新
        /// </summary>
        /// <param name="item">コマンドボタン</param>
        private void UpdateSelectAll(TormetoCommandItem item)
        {
            TormetoTable table = FindFocusedControl(this.Controls) as TormetoTable;
            if (table == null)
            {
                // With no focused table the item is left unchanged. The other Update methods
                // disable it in that case.
                return;
            }
            // Disabled when the table lacks focus, the label is CuError, or the table has no rows.
            if (!table.ContainsFocus || this.LabelState == LabelStateType.CuError || table.DataRowCount == 0)
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// コマンドボタン使用状態の更新
        /// </summary>
        /// <param name="item">コマンドボタン</param>
        private void UpdateLineInsert(TormetoCommandItem item)
        {
            TormetoTable table = FindFocusedControl(this.Controls) as TormetoTable;
            if (table == null)
            {
                item.Enabled = false;
                return;
            }
            // Enabled only for a single-row selection on an existing data row outside insert mode.
            // Example: DataRowCount 4 and Y 4 disables it.
            if (!table.ContainsFocus || this.LabelState == LabelStateType.CuError || table.IsInsertingRow ||
                    table.SelectedArea.Height != 1 || table.SelectedArea.Y >= table.DataRowCount)
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// コマンドボタン使用状態の更新
        /// </summary>
        /// <param name="item">コマンドボタン</param>
        private void UpdateLineDelete(TormetoCommandItem item)
        {
            TormetoTable table = FindFocusedControl(this.Controls) as TormetoTable;
            if (table == null)
            {
                item.Enabled = false;
                return;
            }
            // The last check disables the button when the selection's last row equals
            // DataRowCount. Example: DataRowCount 5, Y 3, Height 3 gives 3+3-1 = 5, so it is
            // disabled.
            if (this.LabelState == LabelStateType.CuError || !table.ContainsFocus || table.IsInsertingRow
                    || table.SelectedArea.Height < 1 || table.SelectedArea.Y >= table.DataRowCount
                    || table.SelectedArea.Y + table.SelectedArea.Height - 1 == table.DataRowCount)
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// コマンドボタン使用状態の更新
        /// </summary>
        /// <param name="item">コマンドボタン</param>
        private void UpdateLineCopy(TormetoCommandItem item)
        {
            TormetoTable table = FindFocusedControl(this.Controls) as TormetoTable;
            if (table == null)
            {
                item.Enabled = false;
                return;
            }
            // Needs at least one selected row. Focus and label state are not checked here.
            if (table.SelectedArea.Height < 1)
            {
                item.Enabled = false;
            }
            else
            {
                item.Enabled = true;
            }
        }

        /// <summary>
        /// コマンドボタン使用状態の更新
        /// </summary>
        /// <param name="item">コマンドボタン</param>
        private void UpdateBatchSetting(TormetoCommandItem item)
        {
            // Enabled only in the New and Edit states.
            item.Enabled = this.LabelState == LabelStateType.New || this.LabelState == LabelStateType.Edit;
        }

        /// <summary>
        /// コマンドボタン使用状態の更新
        /// </summary>
        /// <param name="item">コマンドボタン</param>
        private void UpdateSettingKmkBatchCopy(TormetoCommandItem item)
        {
            // Enabled in New or Edit when exactly one TableBu row is selected outside insert mode
            // and the manager allows copying from that row.
            if ((this.LabelState == LabelStateType.New || this.LabelState == LabelStateType.Edit)
                && !TableBu.IsInsertingRow
                && TableBu.SelectedArea.Y >= 0
                && TableBu.SelectedArea.Height == 1
                && m_AllocationBasisManager.IsSettingKmkBatchCopyEnabled(TableBu.SelectedArea.Y))
            {
                item.Enabled = true;
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// コマンドボタン使用状態の更新
        /// </summary>
        /// <param name="item">コマンドボタン</param>
        private void UpdateAllocationBasisCopy(TormetoCommandItem item)
        {
            // Enabled only in the CuError and Edit states.
            item.Enabled = this.LabelState == LabelStateType.CuError || this.LabelState == LabelStateType.Edit;
        }
        #endregion
    }
}
