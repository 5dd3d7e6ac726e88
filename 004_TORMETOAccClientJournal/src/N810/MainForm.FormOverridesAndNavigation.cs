/*
 * Wires a journal slip entry form to its lookup dialogs, its Mgr selector and its cell-to-cell
 * cursor routing. The Init and Refrect overrides fill the Kmk/Hojo, Bu and Rem dialogs and the Mgr
 * selector from lists held by the Controller. When a dialog closes, its handler writes the chosen
 * master into the row at Table.InputRow through the SetMaster* calls, then picks the next cell.
 * GetNextFocusCellName and its helpers return a cell name, or an empty string when no rule
 * applies, in which case callers let the table's own NextInputCell advance. SetCellFocus refreshes
 * cell enabled states before every move, and rows are read from m_BECashFlowAdjustedSlip.DataList
 * by that same row index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Resources;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;

namespace TORMETO.Acc.Client.Journal.N810
{
    public partial class MainForm : JournalCommonClientBase
    {
        #region オーバーライド

        /// <summary>
        /// Rebuilds the items of all three lookup dialogs. Hojo entries are kept only when their
        /// KmkLockType is None and their KmkId is in ReferenceKmkList. For example, with Kmk ids
        /// {10, 20} in that list, a Hojo whose KmkId is 30 is dropped even if it is unlocked.
        /// </summary>
        public override void InitRefDialogItem()
        {
            List<BEKmk> filteredKmkList = this.Controller.ReferenceKmkList;
            // A set of the allowed Kmk ids, so the FindAll predicate tests each Hojo with a hash
            // lookup instead of scanning the Kmk list.
            HashSet<int> filteredKmkSet = new HashSet<int>(filteredKmkList.Select(beKmk => beKmk.Id));
            List<BEHojo> filteredHojoList = this.Controller.HojoList.FindAll(
                cyu => cyu.KmkLockType == MasterLockType.None && filteredKmkSet.Contains(cyu.KmkId));

            // Kmk entries are added before Hojo entries, so in the combined item list every Kmk
            // appears ahead of every Hojo.
            List<BERefEntityEx> items = new List<BERefEntityEx>();

            //科目（非アドオン科目のみ）を追加
            items.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(filteredKmkList));
            //項目を追加
            items.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(filteredHojoList));

            //データ更新
            RefDialogEx.UpdateKmkWindLock(this.Controller.MgrId);
            // Clearing first makes a repeated call replace the items instead of appending
            // duplicates.
            RefDialogEx.Items.Clear();
            RefDialogEx.Items.AddRange(items);
            RefDialogEx.UpdateKmk(filteredKmkList);

            //科目フィルタUIの初期化
            RefDialogEx.UpdateKmkFilter(this.Controller.KmkAttributeGroupList);

            //部門の参照ダイアログの入力リストを更新する
            RefDialogBu.Items.Clear();
            // Bu items are filtered by the current Controller.MgrId, so this must run after the
            // Mgr has been chosen.
            RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(this.Controller.MgrId));
            
            //摘要の参照ダイアログの入力リストを更新する
            RefDialogRem.Items.Clear();
            // The full RemList is loaded here. OnRemRefDlgShowAllRemCheckedChanged later swaps
            // between this list and a list filtered for the row.
            RefDialogRem.Items.AddRange(this.Controller.RemList);
        }

        /// <summary>
        /// Runs the base initialisation, then binds the Mgr selector to every BEMgr whose
        /// MgrLockType is not Reference.
        /// </summary>
        public override void InitializeMgrItems()
        {
            base.InitializeMgrItems();

            // No MgrCondition is set on this entity, unlike RefrectMaster. The initial selection
            // comes from SetSelectedData below instead.
            ConditionEx conditionEx = new ConditionEx();
            conditionEx.ConditionData = new ConditionData();
            conditionEx.ConditionData.MgrList.AddRange(this.Controller.MgrList.FindAll(
                    delegate(BEMgr mgr)
                    {
                        return mgr.MgrLockType != MasterLockType.Reference;
                    }));

            // The predicate, entity and client info are all assigned before BindData(ToControl)
            // pushes the entity into the control.
            this.CodeSetMgr.PredicateMgr = this.PredicateMgr; //管理を絞込む
            this.CodeSetMgr.BindingEntity = conditionEx;
            this.CodeSetMgr.ClientProcess = this.Controller.ClientInfo;
            this.CodeSetMgr.BindData(DataBindingDirection.ToControl);
            // Selection happens after BindData, so the list is already filled when InitMgrId is
            // looked up.
            this.CodeSetMgr.SetSelectedData(this.Controller.LogOnUser.InitMgrId, false);       //起動時は初期管理を表示する
        }

        /// <summary>
        /// Rebinds the Mgr selector from a fresh list with the same Reference-lock filter as
        /// InitializeMgrItems. The MgrCondition carries the current Controller.MgrId so the
        /// selector keeps the Mgr in use. The table's cell values are then refreshed.
        /// </summary>
        public override void RefrectMaster()
        {
            //管理
            ConditionData conditionData = new ConditionData();
            conditionData.MgrList.Clear();
            conditionData.MgrList.AddRange(this.Controller.MgrList.FindAll(
                    delegate(BEMgr mgr)
                    {
                        return mgr.MgrLockType != MasterLockType.Reference;
                    }));

            ConditionEx ex = new ConditionEx();
            ex.MgrCondition = new MgrCondition() { MgrId = this.Controller.MgrId };
            ex.ConditionData = conditionData;
            this.CodeSetMgr.PredicateMgr = this.PredicateMgr; //管理を絞込む
            this.CodeSetMgr.BindingEntity = ex;
            this.CodeSetMgr.ClientProcess = this.Controller.ClientInfo;
            this.CodeSetMgr.BindData(DataBindingDirection.ToControl);

            //テーブル
            this.Table.RefreshCellValues();
        }

        /// <summary>
        /// Switches the form to the new-entry state. m_IsStateChanging stays true for the whole
        /// switch, including base.ChangeNewState, and the finally block clears it even if a step
        /// throws.
        /// </summary>
        public override void ChangeNewState()
        {
            try
            {
                m_IsStateChanging = true;

                this.ChangeControlsEnabled(true);
                // The search condition is reset before the base state change runs.
                this.Controller.InitSearchCondition();

                // Scrolling to cell (0, 0) is attempted only when the table has at least one
                // column and one data row.
                if (this.Table.BodyColumns.Count > DefaultInputSlip._ZERO &&
                    this.Table.DataRowCount > DefaultInputSlip._ZERO)
                {
                    this.Table.EnsureColumnVisible(new Point(DefaultInputSlip._ZERO, DefaultInputSlip._ZERO));
                }

                // The row indicator is set to the fixed text "1 / 999", whatever the actual data
                // row count is.
                this.StatusLabelSelectRow.Text
                    = string.Format("{0} / {1}", "1", 999.ToString());

                base.ChangeNewState();
            }
            finally
            {
                m_IsStateChanging = false;
            }
        }

        /// <summary>
        /// Does the same scroll and status reset as ChangeNewState. It does not set
        /// m_IsStateChanging, enable controls or reset the search condition.
        /// </summary>
        public override void ChangeReferState()
        {

            if (this.Table.BodyColumns.Count > DefaultInputSlip._ZERO &&
                   this.Table.DataRowCount > DefaultInputSlip._ZERO)
            {
                this.Table.EnsureColumnVisible(new Point(DefaultInputSlip._ZERO, DefaultInputSlip._ZERO));
            }

            this.StatusLabelSelectRow.Text
                = string.Format("{0} / {1}", "1", 999.ToString());

            base.ChangeReferState();
        }

        /// <summary>
        /// Records the focused control in FocusInfo for RestoreLastFocus. For the table, the row is
        /// taken from InputRow when a cell is being edited and from SelectedArea.Y otherwise.
        /// </summary>
        public override void BackupLastFocus()
        {
            Control focusedCntrol = FindFocusedControl(this.Controls);

            if (focusedCntrol is TormetoTable)
            {
                // A negative InputRow means no cell is in input. For example, with InputRow -1 and
                // SelectedArea.Y 4, TableRow becomes 4.
                if (this.Table.InputRow < DefaultInputSlip._ZERO)
                {
                    this.FocusInfo = new FocusInfo()
                    {
                        FocusedControl = focusedCntrol,
                        IsTable = true,
                        TableRow = this.Table.SelectedArea.Y,
                        FocusCellName = this.Table.InputName,
                    };
                }
                else
                {
                    this.FocusInfo = new FocusInfo()
                    {
                        FocusedControl = focusedCntrol,
                        IsTable = true,
                        TableRow = this.Table.InputRow,
                        FocusCellName = this.Table.InputName,
                    };
                }
            }
            else
            {
                // For a control other than the table, only the control is kept. No row or cell
                // name is recorded.
                this.FocusInfo = new FocusInfo() { FocusedControl = focusedCntrol, IsTable = false };
            }
        }

        /// <summary>
        /// Undoes BackupLastFocus. It falls back to FocusFirst when nothing was saved or when the
        /// saved control can no longer focus or select.
        /// </summary>
        public override void RestoreLastFocus()
        {
            if (this.FocusInfo == null || this.FocusInfo.FocusedControl == null)
            {
                FocusFirst();
                return;
            }

            if (this.FocusInfo.FocusedControl.CanFocus && this.FocusInfo.FocusedControl.CanSelect)
            {
                if (this.FocusInfo.IsTable)
                {
                    if (!string.IsNullOrEmpty(this.FocusInfo.FocusCellName))
                    {
                        // Goes through SetCellFocus, so if the saved cell is now disabled the
                        // cursor steps back from it instead of landing on it.
                        SetCellFocus(this.FocusInfo.TableRow, this.FocusInfo.FocusCellName);
                    }
                    else
                    {
                        // With no saved cell name, the input frame is placed at X 0 on the saved
                        // row.
                        this.Table.InputFrame
                        = new Point(DefaultInputSlip._ZERO, this.FocusInfo.TableRow);
                    }
                }
                else
                {
                    this.FocusInfo.FocusedControl.Focus();
                }
            }
            else
            {
                FocusFirst();
            }
        }

        /// <summary>
        /// The result of OnSave is returned unchanged to the caller.
        /// </summary>
        public override bool PerformSave()
        {
            //伝票番号、入力月、日付のバリデータチェックは行わない
            return this.OnSave(false, false);
        }
        #endregion

        #region ヘルパー

        /// <summary>
        /// 参照ダイアログのニモニック文字でCloseした時のカーソル移動先を取得
        /// 科目以外から来た場合はこのまま科目にカーソル移動（科目で枝番登録前に科目に入力した場合）
        /// 科目のCloseから来た場合は科目の状態により移動先カードが変化
        /// 枝番を持っている場合に枝番にカーソル移動
        /// </summary>
        private string GetNextFocusCellNameForRefDialogEx(int row, DrCrMode drCr)
        {
            IDrCrDefine drCrDefine = GetDrCrDefine(drCr);
            //科目再取得 同名科目を追加等で科目が変わる可能性がある為
            BEKmk kmk = this.Controller.JournalMasters.GetKmk(GetKmkId(row, drCr), false);
            if (kmk == null)
            {
                //科目に入力した時
                return drCrDefine.BodyKmkCodeName;
            }
            // This test reads the cell's Enabled state as it stands. RefDialogEntityExClosed runs
            // ControlCellsEnabled(row) before calling here, so the state already matches the newly
            // written Kmk.
            if (this.Controller.JournalMasters.GetHojo(GetCyuId(row, drCr)) == null &&
                this.Table.BodyColumns.GetCell(drCrDefine.BodyCyuCodeName).Enabled)
            {
                //枝番に入力した時（枝番入力モードのみ）
                return drCrDefine.BodyCyuCodeName;
            }
            // Sho is checked only after Kmk and Cyu have both resolved. An enabled Sho cell with
            // no Sho set holds the cursor there.
            if (this.Controller.JournalMasters.GetHojo(GetShoId(row, drCr)) == null &&
                this.Table.BodyColumns.GetCell(drCrDefine.BodyShoCodeName).Enabled)
            {
                //小で始まる科目の時（科目に小がいて枝番も入って見えている状態かつ小の入っていない時）
                return drCrDefine.BodyShoCodeName;
            }
            //その後は部門->金額or摘要 or科目と移動させる
            return GetNextCellName_BuAndRemAndMoney(drCr, kmk);
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// Applies a Kmk, Cyu or Sho chosen in the combined dialog to the Dr or Cr side of the
        /// input row, refreshes the cell states, then moves the cursor. When the next cell is a Bu
        /// cell, the handler may fill the Bu automatically and skip that cell.
        /// </summary>
        protected override void RefDialogEntityExClosed(DialogResult dialogResult)
        {
            base.RefDialogEntityExClosed(dialogResult);

            // The cell name and row are captured before any SetMaster call, and all later steps
            // use these values.
            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                // Cancel, or any result other than OK, returns the cursor to the cell that opened
                // the dialog.
                SetCellFocus(row, cellName);
                return;
            }

            //選択されたデータがなければ何もしない
            BERefEntityEx refEntityEx = RefDialogEx.SelectedItem;
            // OK with no selection leaves both the row and the focus unchanged.
            if (refEntityEx == null)
            {
                return;
            }

            //科目の取得
            BEKmk kmk = null;
            BEHojo cyu = null;
            BEHojo sho = null;

            JournalMasters jMasters = this.Controller.JournalMasters;
            switch (refEntityEx.EntityType)
            {
                case EntityType.Kmk:
                    //科目が選択された場合
                    kmk = jMasters.GetKmk(refEntityEx.Id, false);
                    break;
                case EntityType.Cyu:
                    //枝番が選択された場合
                    cyu = jMasters.GetHojo(refEntityEx.Id);
                    kmk = jMasters.GetKmk(cyu.KmkId, false);
                    break;
                // Choosing a Sho fills all three levels: the Kmk comes from Sho.KmkId and the
                // parent Cyu from Sho.CyuId.
                case EntityType.Sho:
                    //小が選択された場合.
                    sho = jMasters.GetHojo(refEntityEx.Id);
                    kmk = jMasters.GetKmk(sho.KmkId, false);
                    cyu = jMasters.GetHojo(sho.CyuId);
                    break;
                default:
                    // Any other EntityType raises TormetoException before the row is modified.
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }

            //データ取得（設定されているデータと異なる場合は再表示を行う）
            DrCrMode drCr = this.GetDrCrMode(cellName);
            // These ids are read before any write, so the tests below compare against what the row
            // held when the dialog opened.
            int currKmkId = GetKmkId(row, drCr);
            int currCyuId = GetCyuId(row, drCr);

            // A null kmk, meaning GetKmk found nothing, is also passed to SetMasterKmk.
            if (kmk == null || kmk.Id != currKmkId)
            {
                //科目が変更された場合
                SetMasterKmk(row, drCr, kmk, true);
            }

            if (kmk != null && cyu != null)
            {
                // Cyu is written only if its Kmk has more than one Cyu or the Kmk is unchanged,
                // and only if the Cyu differs. For example, if the row had Kmk 10 and Cyu 5 under
                // Kmk 20 is chosen, where Kmk 20 has CyuCount 1, then SetMasterCyu is skipped and
                // only SetMasterKmk ran.
                if ((kmk.CyuCount > 1 || kmk.Id == currKmkId) && cyu.Id != currCyuId)
                {
                    SetMasterCyu(row, drCr, cyu, true);
                }

                if (sho != null)
                {
                    // The same rule is applied one level down: ShoCount and the Cyu id captured at
                    // the start decide whether SetMasterSho runs.
                    if ((cyu.ShoCount > 1 || cyu.Id == currCyuId) && sho.Id != GetShoId(row, drCr))
                    {
                        //小が変更された場合
                        SetMasterSho(row, drCr, sho);
                    }
                }
            }

            //入力コントロールの表示/非表示の更新
            ControlCellsEnabled(row);

            //次のコントロールを取得
            string result = GetNextFocusCellNameForRefDialogEx(row, drCr);

            //部門自動セット
            if (result == "DrBuCode" ||
                result == "CrBuCode")
            {
                BEBu autoSetBu = null; //javaでは設定が1つしかなく、部門連動で借貸共に設定される為生きているが.NETでは設定が追加できるため自動入力の値が参照される場合がある
                // With IsMatchBuCopy set, the Bu is copied from the opposite side of the same row.
                // For example, closing the dialog from the Dr side reads GetBuId(row, Cr).
                if (this.Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    autoSetBu = this.Controller.JournalMasters.GetBu(
                        GetBuId(row, drCr == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }
                // When copying is off or finds no Bu, the initial Bu configured for this side's
                // Kmk is used.
                if (autoSetBu == null)
                {
                    autoSetBu = this.Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(GetKmkId(row, drCr)), true);
                }
                if (autoSetBu != null)
                {
                    // The Bu is written only when the row has none (id 0), so a Bu already entered
                    // is kept. BeginChanged is called only in that case.
                    if (GetBuId(row, drCr) == 0)
                    {
                        SetMasterBu(row, drCr, autoSetBu, false, true);
                        this.Controller.BeginChanged();
                    }

                    // Whenever an auto Bu exists, even if an existing Bu was kept, the cursor
                    // skips the Bu cell. The Dr side goes to the Rem cell chosen by
                    // GetNextFocusCellName, and the Cr side goes to CrMoney.
                    if (drCr == DrCrMode.Dr)
                    {
                        result = GetNextFocusCellName(row, "DrBuCode", true);
                    }
                    else
                    {
                        result = "CrMoney";
                    }
                }
            }

            // An empty name falls back to the table's own next-cell order, starting from the
            // original cell.
            if (!string.IsNullOrEmpty(result))
            {
                SetCellFocus(row, result);
            }
            else
            {
                this.Table.NextInputCell(cellName);
            }
        }

        /// <summary>
        /// Applies a Bu chosen in the Bu dialog to the side named by the input cell, then moves
        /// forward. The selected item's Target must be a BEBu. When the cell is neither DrBuCode
        /// nor CrBuCode, nothing is written but the cursor still advances.
        /// </summary>
        protected override void RefDialogBuClosed(DialogResult dialogResult)
        {
            base.RefDialogBuClosed(dialogResult);

            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(row, cellName);
                return;
            }

            //選択されたデータがなければ何もしない
            BEBuEx refEntityEx = RefDialogBu.SelectedItem;
            if (refEntityEx == null)
            {
                return;
            }

            BEBu bu = refEntityEx.Target as BEBu;
            if (bu == null)
            {
                return;
            }

            //値が異なる場合は再表示を行う
            if (cellName == "DrBuCode")
            {
                // DataList is indexed directly by InputRow, and SetMasterBu runs only when the id
                // actually changes.
                if (bu.Id != m_BECashFlowAdjustedSlip.DataList[row].DrBuId)
                {
                    SetMasterBu(row, DrCrMode.Dr, bu, true, true);
                }
            }
            else if (cellName == "CrBuCode")
            {
                if (bu.Id != m_BECashFlowAdjustedSlip.DataList[row].CrBuId)
                {
                    SetMasterBu(row, DrCrMode.Cr, bu, true, true);
                }
            }

            //次のセルにカーソル移動
            //部門結果前とDrBuの時は必ず、CrBuの時は摘要欄が表示されていないことがあるのでGetNextFocusCellを使う
            string nextCellName = GetNextFocusCellName(row, cellName, true);
            // When no routing rule applies, cell states are refreshed before the table advances by
            // its default order.
            if ((string.IsNullOrEmpty(nextCellName) == true) )
            {
                ControlCellsEnabled(row);
                this.Table.NextInputCell(cellName);
                return;
            }
            SetCellFocus(row, nextCellName);
        }

        /// <summary>
        /// Applies the chosen Rem to the row whichever cell opened the dialog.
        /// </summary>
        protected override void RefDialogRemClosed(DialogResult dialogResult)
        {
            base.RefDialogRemClosed(dialogResult);

            string cellName = this.Table.InputName;
            int row = this.Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(row, cellName);
                return;
            }

            BERem rem = RefDialogRem.SelectedItem;
            if (rem == null)
            {
                return;
            }

            //適用摘要を作表データに設定
            SetMasterRem(row, rem);

            //次のセルにカーソル移動
            if (cellName != "RemText")
            {
                // When opened from RemText the cursor stays where it is. From any other cell it
                // advances using the same fallback pattern as RefDialogBuClosed.
                string nextCellName = GetNextFocusCellName(row, cellName, true);
                if (string.IsNullOrEmpty(nextCellName))
                {
                    ControlCellsEnabled(row);
                    this.Table.NextInputCell(cellName);
                    return;
                }
                SetCellFocus(row, nextCellName);
            }
        }

        /// <summary>
        /// Refills the Rem dialog when its show-all box changes: checked loads the full RemList,
        /// unchecked loads the list filtered for the current row.
        /// </summary>
        protected override void OnRemRefDlgShowAllRemCheckedChanged(bool isChecked)
        {
            //一時的に　RemRefDlg の ExcludeRemIdArray をセットしていたが
            //一時的にセットすると、	RemRefDlgをCloseした時の摘要の挿入が正しく行われない。
            //ので代替の処理としてイベト時主導にアイテムを操作するように変更
            this.RefDialogRem.Items.Clear();
            if (isChecked)
            {
                this.RefDialogRem.Items.AddRange(this.Controller.RemList);
            }
            else
            {
                // Table.InputRow indexes DataList here, so it must point at an existing row when
                // the box is unchecked.
                this.RefDialogRem.Items.AddRange(this.Controller.JournalMasters.GetFilteredRemList(m_BECashFlowAdjustedSlip.DataList[this.Table.InputRow]));
            }
            // The dialog's list view is rebuilt only after the items have been replaced.
            this.RefDialogRem.UpdateListEntities();
        }

        #endregion

        #region テーブル関連

        /// <summary>
        /// Creates the table controller, sets the table up in the Moneyfwd style, then redraws the
        /// table. The controller is kept in m_TableController.
        /// </summary>
        private void InitializeTable()
        {
            m_TableController = new N810TableController(this.Table, this.Controller);
            m_TableController.InitializeTable(DisplaySlipStyle.Moneyfwd, false, false);
            this.Table.UpdateTable();
        }

        /// <summary>
        /// Returns the cell the cursor should go to from focusedCellName, moving forward when
        /// direction is true and backward when it is false. An empty string means no rule covers
        /// that cell and direction, and callers then use the table's default move.
        /// </summary>
        private string GetNextFocusCellName(int row,string focusedCellName, bool direction)
        {
            string nextCellName = string.Empty;
            BEKmk drKmk = this.Controller.JournalMasters.GetKmk(m_BECashFlowAdjustedSlip.DataList[row].DrKmkId, true);
            BEKmk crKmk = this.Controller.JournalMasters.GetKmk(m_BECashFlowAdjustedSlip.DataList[row].CrKmkId, true);
            // Bu enablement is worked out once per side from the row's Kmk using XComp.Comp.
            // GetNextCellName_BuAndRemAndMoney uses Controller.Comp instead.
            bool drIsEnableBu = JournalCommonTools.GetBuEnabled(drKmk, this.Controller.XComp.Comp);
            bool crIsEnableBu = JournalCommonTools.GetBuEnabled(crKmk, this.Controller.XComp.Comp);
            if (direction)
            {
                // Kmk and Cyu cells are routed by helpers that look at Cyu and Sho counts. A Sho
                // cell goes straight to the Bu/Rem/Money choice.
                if (focusedCellName == "DrKmkCode" || focusedCellName == "CrKmkCode")
                {
                    nextCellName = GetNextCellName_Kmk(row, GetDrCrMode(focusedCellName));
                }
                else if (focusedCellName == "DrCyuCode" || focusedCellName == "CrCyuCode")
                {
                    nextCellName = GetNextCellName_Hojo(row, GetDrCrMode(focusedCellName));
                }
                else if (focusedCellName == "DrShoCode")
                {
                    nextCellName = GetNextCellName_BuAndRemAndMoney(DrCrMode.Dr, drKmk);
                }
                else if (focusedCellName == "CrShoCode")
                {
                    nextCellName = GetNextCellName_BuAndRemAndMoney(DrCrMode.Cr, crKmk);
                }
                else if (focusedCellName == "DrBuCode")
                {
                    // Forward from DrBuCode always leads to the Rem entry cell. CrBuCode has no
                    // forward rule here and returns empty.
                    if (this.Controller.RefAndInputSetting.IsInputRemByCode)
                    {
                        nextCellName = "RemCode";
                    }
                    else
                    {
                        nextCellName = "RemText";
                    }
                }
                else if (focusedCellName == "DrMoney")
                {
                    // A debit amount of zero sends the cursor to the description. Any non-zero
                    // debit amount goes on to the debit account code.
                    if (m_BECashFlowAdjustedSlip.DataList[row].DrMoney == Decimal.Zero)
                    {
                        if (this.Controller.RefAndInputSetting.IsInputRemByCode)
                        {
                            nextCellName = "RemCode";
                        }
                        else
                        {
                            nextCellName = "RemText";
                        }
                    }
                    else
                    {
                        nextCellName = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "CrMoney")
                {
                    // With IsUseBalanceJump set and a positive Dr/Cr difference for the row,
                    // CrMoney jumps to the Rem entry cell. In every other case it goes to DrMoney.
                    if (this.Controller.RefAndInputSetting.IsUseBalanceJump
                       && this.GetDrCrDiffMoneyToInputRow(row) > Decimal.Zero)
                    {
                        if (this.Controller.RefAndInputSetting.IsInputRemByCode)
                        {
                            nextCellName = "RemCode";
                        }
                        else
                        {
                            nextCellName = "RemText";
                        }
                    }
                    else
                    {
                        nextCellName = "DrMoney";
                    }
                }
                else if (focusedCellName == "RemText")
                {
                    // RemText has a forward rule only when IsSkipNumbers is set. A negative
                    // difference with balance jump on sends the cursor to DrMoney, and otherwise
                    // it goes to CrKmkCode.
                    if (this.Controller.RefAndInputSetting.IsSkipNumbers)
                    {
                        if ((this.Controller.RefAndInputSetting.IsUseBalanceJump
                            && this.GetDrCrDiffMoneyToInputRow(row) < Decimal.Zero))
                        {
                            nextCellName = "DrMoney";
                        }
                        else
                        {
                            nextCellName = "CrKmkCode";
                        }
                    }
                }
                else if (focusedCellName == "Number2")
                {
                    // 貸方のときは広域移動の有効にかかわらずに次に飛ぶ。　
                    if (this.Controller.RefAndInputSetting.IsUseBalanceJump
                       && this.GetDrCrDiffMoneyToInputRow(row) < Decimal.Zero)
                    {
                        // Uses the same negative-difference test as RemText, but Number2 applies
                        // it even when IsSkipNumbers is off.
                        nextCellName = "DrMoney";
                    }
                    else
                    {
                        nextCellName = "CrKmkCode";
                    }
                }
            }
            else
            {
                // Backward routing starts here. CrKmkCode steps back to the Rem entry cell only
                // when IsSkipNumbers is set, and otherwise returns empty.
                if (focusedCellName == "CrKmkCode")
                {
                    if (this.Controller.RefAndInputSetting.IsSkipNumbers)
                    {
                        if (this.Controller.RefAndInputSetting.IsInputRemByCode)
                        {
                            nextCellName = "RemCode";
                        }
                        else
                        {
                            nextCellName = "RemText";
                        }
                    }
                }
                else if (focusedCellName == "DrCyuCode")
                {
                    // Cyu steps back to Kmk on the same side, and Sho steps back to Cyu.
                    nextCellName = "DrKmkCode";
                }
                else if (focusedCellName == "CrCyuCode")
                {
                    nextCellName = "CrKmkCode";
                }
                else if (focusedCellName == "DrShoCode")
                {
                    nextCellName = "DrCyuCode";
                }
                else if (focusedCellName == "CrShoCode")
                {
                    nextCellName = "CrCyuCode";
                }
                else if (focusedCellName == "DrBuCode")
                {
                    // Backward from a Bu cell lands on the deepest code level in use. For example,
                    // a Kmk with CyuCount 2 whose Cyu has ShoCount 0 sends the cursor to
                    // DrCyuCode.
                    if (drKmk != null && drKmk.CyuCount > 0)
                    {
                        BEHojo drCyu = this.Controller.JournalMasters.GetHojo(GetCyuId(row, DrCrMode.Dr));
                        if (drCyu != null && drCyu.ShoCount > 0)
                        {
                            nextCellName = "DrShoCode";
                        }
                        else
                        {
                            nextCellName = "DrCyuCode";
                        }
                    }
                    else
                    {
                        nextCellName = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "CrBuCode")
                {
                    if (crKmk != null && crKmk.CyuCount > 0)
                    {
                        BEHojo crCyu = this.Controller.JournalMasters.GetHojo(GetCyuId(row, DrCrMode.Cr));
                        if (crCyu != null && crCyu.ShoCount > 0)
                        {
                            nextCellName = "CrShoCode";
                        }
                        else
                        {
                            nextCellName = "CrCyuCode";
                        }
                    }
                    else
                    {
                        nextCellName = "CrKmkCode";
                    }
                }
                else if (focusedCellName == "RemCode")
                {
                    // RemCode steps back to DrBuCode when Dr Bu is enabled. Otherwise it follows
                    // the same Sho/Cyu/Kmk descent as DrBuCode.
                    if (drIsEnableBu)
                    {
                        nextCellName = "DrBuCode";
                    }
                    else if (drKmk != null && drKmk.CyuCount > 0)
                    {
                        BEHojo drCyu = this.Controller.JournalMasters.GetHojo(GetCyuId(row, DrCrMode.Dr));
                        if (drCyu != null && drCyu.ShoCount > 0)
                        {
                            nextCellName = "DrShoCode";
                        }
                        else
                        {
                            nextCellName = "DrCyuCode";
                        }
                    }
                    else
                    {
                        nextCellName = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "RemText")
                {
                    // RemText has a backward rule only when the Rem is entered as text. With
                    // IsInputRemByCode it returns empty.
                    if (this.Controller.RefAndInputSetting.IsInputRemByCode == false)
                    {
                        if (drIsEnableBu)
                        {
                            nextCellName = "DrBuCode";
                        }
                        else if (drKmk != null && drKmk.CyuCount > 0)
                        {
                            BEHojo drCyu = this.Controller.JournalMasters.GetHojo(GetCyuId(row, DrCrMode.Dr));
                            if (drCyu != null && drCyu.ShoCount > 0)
                            {
                                nextCellName = "DrShoCode";
                            }
                            else
                            {
                                nextCellName = "DrCyuCode";
                            }
                        }
                        else
                        {
                            nextCellName = "DrKmkCode";
                        }
                    }
                }
                else if (focusedCellName == "CrMoney")
                {
                    // CrMoney steps back to the Cr-side Bu, Sho, Cyu or Kmk cell, by the same
                    // rules the Dr side uses.
                    if (crIsEnableBu)
                    {
                        nextCellName = "CrBuCode";
                    }
                    else if (crKmk != null && crKmk.CyuCount > 0)
                    {
                        BEHojo crCyu = this.Controller.JournalMasters.GetHojo(GetCyuId(row, DrCrMode.Cr));
                        if (crCyu != null && crCyu.ShoCount > 0)
                        {
                            nextCellName = "CrShoCode";
                        }
                        else
                        {
                            nextCellName = "CrCyuCode";
                        }
                    }
                    else
                    {
                        nextCellName = "CrKmkCode";
                    }
                }
            }

            return nextCellName;
        }

        /// <summary>
        /// Forward move from a Kmk cell. The Cyu cell is used only when the Kmk has more than one
        /// Cyu, and the Sho cell only when its single Cyu has more than one Sho. For example, with
        /// CyuCount 1 and ShoCount 1 both code cells are skipped.
        /// </summary>
        private string GetNextCellName_Kmk(int row, DrCrMode drCr)
        {
            IDrCrDefine drCrDefine = GetDrCrDefine(drCr);

            BEKmk kmk = this.Controller.JournalMasters.GetKmk(GetKmkId(row, drCr), false);
            // With no Kmk, only the Dr side with text Rem entry gets a target (RemText). Every
            // other case returns empty.
            if (kmk == null)
            {
                if (drCr == DrCrMode.Dr && this.Controller.RefAndInputSetting.IsInputRemByCode == false)
                {
                    return "RemText";
                }
                else
                {
                    return string.Empty;
                }
            }

            if (kmk.CyuCount > 1)
            {
                return drCrDefine.BodyCyuCodeName;
            }
            else if (kmk.CyuCount == 1)
            {
                BEHojo cyu = this.Controller.JournalMasters.GetHojo(GetCyuId(row, drCr));
                if (cyu != null && cyu.ShoCount > 1)
                {
                    return drCrDefine.BodyShoCodeName;
                }
            }
            
            return GetNextCellName_BuAndRemAndMoney(drCr, kmk);
        }

        /// <summary>
        /// Forward move from a Cyu cell, following the same pattern as GetNextCellName_Kmk one
        /// level down.
        /// </summary>
        private string GetNextCellName_Hojo(int row, DrCrMode drCr)
        {
            IDrCrDefine drCrDefine = GetDrCrDefine(drCr);

            BEHojo cyu = this.Controller.JournalMasters.GetHojo(GetCyuId(row, drCr));

            if (cyu == null)
            {
                if (drCr == DrCrMode.Dr && this.Controller.RefAndInputSetting.IsInputRemByCode == false)
                {
                    return "RemText";
                }
                else
                {
                    return string.Empty;
                }
            }

            if (cyu.ShoCount > 1)
            {
                return drCrDefine.BodyShoCodeName;
            }

            // The Kmk is fetched from the Cyu's own KmkId rather than from the row.
            BEKmk kmk = this.Controller.JournalMasters.GetKmk(cyu.KmkId, false);
            return GetNextCellName_BuAndRemAndMoney(drCr, kmk);
        }

        /// <summary>
        /// Picks the cell after the code cells. That is the Bu cell when Bu is enabled for the Kmk;
        /// otherwise the money cell on the Cr side, or the Rem entry cell on the Dr side. Every
        /// branch assigns a name.
        /// </summary>
        private string GetNextCellName_BuAndRemAndMoney(DrCrMode drCr, BEKmk kmk)
        {
            string nextCellName = string.Empty;
            IDrCrDefine drCrDefine = GetDrCrDefine(drCr);

            if (JournalCommonTools.GetBuEnabled(kmk, this.Controller.Comp))
            {
                nextCellName = drCrDefine.BodyBuCodeName;
            }
            else if (drCr == DrCrMode.Cr)
            {
                nextCellName = drCrDefine.BodyMoneyName;
            }
            else if (this.Controller.RefAndInputSetting.IsInputRemByCode)
            {
                nextCellName = "RemCode";
            }
            else
            {
                nextCellName = "RemText";
            }
            return nextCellName;
        }

        /// <summary>
        /// Moves the cursor forward from cellName. When no routing rule applies, it refreshes the
        /// cell states and lets the table advance.
        /// </summary>
        private void MoveFocusNextCell(int row, string cellName)
        {
            string nextCellName = GetNextFocusCellName(row, cellName, true);

            if (string.IsNullOrEmpty(nextCellName))
            {
                ControlCellsEnabled(row);
                this.Table.NextInputCell(cellName);
                return;
            }

            SetCellFocus(row, nextCellName);
        }

        /// <summary>
        /// Focuses the named cell on the row. The cell states are refreshed first, so enablement
        /// reflects the row's current masters. A negative row does nothing.
        /// </summary>
        public void SetCellFocus(int row, string cellName)
        {
            if(row < DefaultInputSlip._ZERO)
            {
                return;
            }

            ControlCellsEnabled(row);

            TormetoCell currCell = this.Table.BodyColumns.GetCell(cellName);
            // A missing or disabled target is never focused. Every such case ends with the table
            // stepping back from cellName.
            if (currCell == null || currCell.Enabled == false)
            {
                // Only when no cell is in input is the first enabled cell searched for. The search
                // scans column by column and stops at the first hit.
                if (this.Table.InputRow < 0)
                {
                    string enableCellName = string.Empty;
                    // The search stops at the first enabled cell of the first column that has one.
                    foreach (TormetoColumn column in this.Table.BodyColumns)
                    {
                        foreach (TormetoCell cell in column.Cells)
                        {
                            if (cell.Enabled)
                            {
                                enableCellName = cell.Name;
                                break;
                            }
                        }
                        if (!string.IsNullOrEmpty(enableCellName))
                        {
                            break;
                        }
                    }

                    //初期化フォーカス対象データがあれば対象のものにフォーカスを移動させる
                    if (string.IsNullOrEmpty(enableCellName) == false
                        && 0 <= row && row < this.Table.DataRowCount)
                    {
                        // m_NotShowAuto is true only around this one focus call, then reset.
                        m_NotShowAuto = true;
                        this.Table.SetCellFocus(row, enableCellName);
                        m_NotShowAuto = false;
                    }
                }
                this.Table.PreviousInputCell(cellName);
                return;
            }

            // An enabled target is focused directly.
            this.Table.SetCellFocus(row, cellName);
        }
        #endregion
    }
}
