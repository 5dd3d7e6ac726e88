/*
 * Runs the allocation-entry screen's side of the shared journal form: it commits pending table
 * edits, copies screen values into a BEInputAllocation, validates and saves it, and records and
 * restores focus across calls. The reference-dialog close handlers share one pattern. Each reads
 * the table's current InputRow and InputName, returns focus to that cell on cancel, and writes the
 * chosen master through a SetMaster method only when it differs from the row's current value. It
 * then refreshes cell locks with ControlCellsEnabled and moves focus. Shared state lives in
 * m_DataList, FocusInfo and Controller.JournalMasters, and InitializeTable must run before the
 * tables are used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.CalculateInfo;
using TORMETO.Acc.UIParts.Label;
using TORMETO.BaseFramework;

using TORMETO.Acc.Client.Journal.Common;

namespace TORMETO.Acc.Client.Journal.N210
{
    /// <summary>
    /// 配賦取引入力画面のクラスです。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase
    {
        #region フォーム画面項目の値共通処理

        /// <summary>
        /// フォーム画面項目の値を取得します。
        /// </summary>
        /// <param name="entity">入力データ</param>
        public override void RetrieveFormItemValues<T>(T entity)
        {
            //--------------------------------
            // 入力コントロールの最新入力値を取得
            //--------------------------------
            if (TableAllocationDestination.ContainsFocus)
            {
                //入力中セルを明示的に確定する
                TableAllocationDestination.ValidateInputCellValue();

                //入力中データが存在したらコミットし行を再設定後再描画
                if (TableAllocationDestination.IsInsertingRow)
                {
                    //主管理部門または主部門が未設定の挿入行は破棄する
                    if (this.Controller.JournalMasters.GetMgr(GetMgrId(TableAllocationDestination.InsertRowIndex), false) == null ||
                         (IsBuManage && this.Controller.JournalMasters.GetBu(GetBuId(TableAllocationDestination.InsertRowIndex, true), false) == null))
                    {
                        // A pending insert row is dropped instead of committed when GetMgr finds
                        // no Mgr for the row's Mgr id, or, with IsBuManage on, when GetBu finds no
                        // main Bu. A half-entered row therefore does not survive into the copy
                        // below.
                        TableAllocationDestination.RollbackInsertRow();
                    }
                    else
                    {
                        // The row object is taken before CommitInsertRow so that, when there is
                        // one, it can be written back at InsertRowIndex and that row redrawn after
                        // the commit.
                        var row = TableAllocationDestination.InsertRow;
                        TableAllocationDestination.CommitInsertRow();
                        if (row != null)
                        {
                            TableAllocationDestination.Rows[TableAllocationDestination.InsertRowIndex] = row;
                            TableAllocationDestination.Rows.DrawRow(TableAllocationDestination.InsertRowIndex);
                        }
                    }
                }
            }
            else if (LabeledDate.ContainsFocus)
            {
                // 日付は編集中の値も取得する
                LabeledDate.Complete();
            }

            // 配賦取引Entityを取得
            BEInputAllocation alloc = entity as BEInputAllocation;

            //--------------------------
            // 配賦取引Entityに値をセット
            //--------------------------
            this.Controller.RetrieveAllocationSource(alloc);
            // Header values come from the date control, which was completed above if it had focus,
            // and from the journal class chosen on the base form.
            alloc.Date = LabeledDate.IntDate;
            alloc.JournalClass = base.SelectedJournalClass;
            // The list is cleared first so that filling the same entity twice does not duplicate
            // rows. Each stored item is the Clone() result of an m_DataList entry, not the entry
            // itself.
            alloc.DataList.Clear();
            alloc.DataList.AddRange(m_DataList.ConvertAll(data => data.Clone()));
        }
        #endregion

        #region フォーム画面項目値の妥当性検証
        /// <summary>
        /// 入力項目の妥当性検証処理を行います。
        /// </summary>
        /// <param name="entity">入力データ</param>
        /// <returns>妥当性検証処理結果、true:正常、false:エラー</returns>
        public override bool ValidateFormItemValues<T>(T entity)
        {
            // 取引Entityを取得
            BEInputAllocation alloc = entity as BEInputAllocation;

            //--------------------
            // 配賦取引Entityの検証
            //--------------------
            if (!ValidateInputSlipAllocation(alloc)) { return false; }

            //-------------------------
            // 配賦取引データListの検証
            //-------------------------
            if (!ValidateData(alloc)) { return false; }

            // 全ての検証を通過したら、正常終了
            return true;
        }
        #endregion

        #region 保存前事前チェック

        /// <summary>
        /// 保存前に事前チェックを行います。
        /// </summary>
        /// <returns>全てのチェックを通過時、Trueを返します。</returns>
        public override bool PerformSave()
        {
            // The save check is whatever OnSave(false) returns; true only when every check there
            // passes.
            return OnSave(false);
        }

        #endregion

        #region フォーカス関連

        /// <summary>
        /// 最後にフォーカスが当っていたコントロールの値をクラス変数に記憶します
        /// </summary>
        public override void BackupLastFocus()
        {
            // Which table holds focus is detected by type, but the row and cell are always read
            // from TableAllocationDestination.
            Control focusedControl = FindFocusedControl(this.Controls);
            if (focusedControl is TormetoTable)
            {
                // A non-negative InputRow means a cell is in edit, so that row is kept. Otherwise
                // the selected row is used. Example: nothing in edit (InputRow -1), selection on
                // row 3, so TableRow is 3.
                if (TableAllocationDestination.InputRow >= 0)
                {
                    this.FocusInfo = new FocusInfo
                    {
                        FocusedControl = focusedControl,
                        IsTable = true,
                        TableRow = TableAllocationDestination.InputRow,
                        FocusCellName = TableAllocationDestination.InputName,
                    };
                }
                else
                {
                    this.FocusInfo = new FocusInfo{
                        FocusedControl = focusedControl,
                        IsTable = true,
                        TableRow = TableAllocationDestination.SelectedArea.Y,
                        FocusCellName = TableAllocationDestination.InputName,
                    };
                }
            }
            else
            {
                // For controls outside the table only the control is kept. A null focusedControl
                // is treated by RestoreLastFocus as if nothing had been saved.
                this.FocusInfo = new FocusInfo
                {
                    FocusedControl = focusedControl,
                    IsTable = false,
                };
            }
        }

        /// <summary>
        /// 記憶しているフォーカスを復元します
        /// </summary>
        public override void RestoreLastFocus()
        {
            // With no saved info or no saved control, focus goes to the first control and the
            // record is cleared.
            if (FocusInfo == null || FocusInfo.FocusedControl == null)
            {
                FocusFirst();
                FocusInfo = null;
                return;
            }

            // フォーカス情報に記憶されたフォーカス可能コントロールを設定する
            if (FocusInfo.FocusedControl.CanFocus && FocusInfo.FocusedControl.CanSelect)
            {
                // Table focus is restored by row and cell name rather than by calling Focus on the
                // control.
                if (FocusInfo.IsTable)
                {
                    if (!string.IsNullOrEmpty(FocusInfo.FocusCellName))
                    {
                        SetCellFocus(FocusInfo.TableRow, FocusInfo.FocusCellName);
                    }
                    else
                    {
                        // When no cell name was saved, the input frame is placed at column 0 of
                        // the saved row.
                        TableAllocationDestination.InputFrame = new Point(0, FocusInfo.TableRow);
                    }
                }
                else
                {
                    FocusInfo.FocusedControl.Focus();
                }
            }
            else
            {
                // A saved control that can no longer take focus or be selected falls back to the
                // first control.
                FocusFirst();
            }

            // The record is cleared on every path, so each backup is restored at most once.
            FocusInfo = null;
        }

        #endregion

        #region フォーム初期化共通処理

        /// <summary>
        /// フォーム画面項目に対して規定の値を設定します
        /// AutoFillType.ClearDefのみ呼出されます
        /// </summary>
        /// <remarks>
        /// クラス側に保持されている画面の項目値を初期化します
        /// この直前に画面へ規定の値を反映する前提であり、画面への反映は行いません
        /// </remarks>
        public override void ClearFormItemValues()
        {
            // ビューについて初期化
            ViewAllocationSource.ClearCellValues();

            // テーブルについて初期化
            TableAllocationDestination.ClearCellValues(false);
            // Cell values are cleared before the rows themselves are removed from the destination
            // table.
            TableAllocationDestination.Rows.Clear();

            // 主管理部門の初期化
            this.LabeledLabelMgr.NameText = string.Empty;
            // The debit/credit lines start at row 0 when AppId is "Psc20" and at row 1 otherwise.
            // Example: AppId "Psc20" gives rows 0 and 1; any other id gives rows 1 and 2. Row 0 is
            // the row UpdateBuGroup writes for "Ssc20".
            int row = ApplicationConfig.AppId == "Psc20" ? 0 : 1;
            // 借方・貸方の計算情報
            CalculateInfo.SetText(row, string.Format("【 {0} : {1} 】", "借方", "　　　　　　"));
            // The pre-increment puts the credit line directly under the debit line.
            CalculateInfo.SetText(++row, string.Format("【 {0} : {1} 】", "貸方", "　　　　　　"));

            // 配賦基準を初期化　
            if (IsBuManage)
            {
                // This label is cleared only in IsBuManage mode.
                this.LabeledLabelAnother.NameText = string.Empty;
            }
            this.LabeledLabelAllocationBasis.NameText = string.Empty;

            // 配賦結果パターン名を初期化
            this.LabeledLabelResultSetting.NameText = string.Empty;
            // The result-setting label takes the same text length as the allocation-basis label so
            // the two stay aligned.
            this.LabeledLabelResultSetting.NameTextLength = this.LabeledLabelAllocationBasis.NameTextLength;
        }
        #endregion

        #region ラベル共通処理

        /// <summary>
        /// テーブルに表示されているラベルを振替伝票入力で登録されたラベルで更新します。
        /// </summary>
        /// <param name="beJournalLabel">最新のラベルEntityのインスタンス</param>
        /// <param name="row">ラベルを更新する行番号</param>
        public override void UpdateLocalLabel(BEJournalLabel beJournalLabel, int row)
        {
            // UpdateTime is copied to every row that shares the given row's HeaderId, but the
            // label id and text change only on the given row. Example: rows 0–2 have header 5 and
            // row 3 has header 6; with row 1, rows 0, 1 and 2 get the new UpdateTime and only row
            // 1 gets the label. A row outside m_DataList makes the List indexer throw
            // ArgumentOutOfRangeException.
            int headerId = m_DataList[row].HeaderId;
            m_DataList.ForEach(data =>
            {
                // 同じ伝票の行以外は更新対象としない
                if (headerId != data.HeaderId) { return; }

                data.UpdateTime = beJournalLabel.UpdateTime;
            });

            // ラベル情報を更新
            m_DataList[row].LabelId = beJournalLabel.LabelId;
            // The icon is refreshed only after the label fields are set, so it reflects the new
            // label.
            m_DataList[row].LabelString = beJournalLabel.LabelString;
            UpdateLabelIcon(row);
        }
        #endregion

        #region 参照ダイアログ共通処理

        /// <summary>
        /// 参照ダイアログの初期化前準備を実装します。
        /// </summary>
        public override void InitRefDialog()
        {
            // 部門入力エリアの参照ダイアログのサポートを決定
            RefDlgMgrBuEntityExSupport = IsBuManage;
            // Exactly one of the two department dialogs is enabled: the combined Mgr/Bu dialog
            // when IsBuManage is true, the plain Mgr dialog otherwise.
            RefDlgMgrSupport = !IsBuManage;
            base.InitRefDialog();
        }

        /// <summary>
        /// 参照ダイアログの項目を初期化します。
        /// </summary>
        public override void InitRefDialogItem()
        {
            // Controllerがnullならば処理を行わない
            if (this.Controller == null) { return; }

            // 基底処理でEntityEx項目が設定されないようにしてから呼出し
            RefDlgEntityExSupport = false;
            // The flag is off only for the base call, so the base does not fill the EntityEx
            // dialog; this method fills it below.
            base.InitRefDialogItem();
            RefDlgEntityExSupport = true;

            // マスターをフィルタリング
            List<BEKmk> filteredKmkList = this.Controller.JournalMasters.GetFilteredKmkList();
            // The Kmk ids go into a HashSet for fast membership checks. The Hojo entries kept are
            // those whose KmkLockType is None and whose KmkId belongs to a filtered Kmk.
            HashSet<int> filteredKmkSet = new HashSet<int>(filteredKmkList.Select(kmk => kmk.Id));
            List<BEHojo> filteredHojoList = base.Controller.HojoList.FindAll(
                hojo => hojo.KmkLockType == MasterLockType.None && filteredKmkSet.Contains(hojo.KmkId));

            // EntityExに変換
            List<BERefEntityEx> entityExs = new List<BERefEntityEx>();
            // The dialog list is rebuilt with all Kmk entries first, then the Hojo entries.
            entityExs.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(filteredKmkList));
            entityExs.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(filteredHojoList));

            // 加工した科目と補助のEntityEXを参照ダイアログに追加
            RefDialogEx.Items.Clear();
            RefDialogEx.Items.AddRange(entityExs);
            // The lock state is applied against the Controller's current MgrId after the items are
            // replaced.
            RefDialogEx.UpdateKmkWindLock(Controller.MgrId);
            // 科目属性グループをさらにフィルタリング  科目属性グループリストがnullを許容していない為、分岐でガード 
            if (Controller.KmkAttributeGroupList != null)
            {
                RefDialogEx.UpdateKmk(filteredKmkList);
                RefDialogEx.UpdateKmkFilter(Controller.KmkAttributeGroupList);
            }
        }

        /// <summary>
        /// EntityExタイプの参照ダイアログのクローズイベントを実装します
        /// </summary>
        /// <param name="dialogResult">ダイアログ結果</param>
        protected override void RefDialogEntityExClosed(DialogResult dialogResult)
        {
            // InputName and InputRow are read after the base handler runs; drCrMode is derived
            // from the cell name and picks the debit or credit side.
            base.RefDialogEntityExClosed(dialogResult);

            // 現在フォーカスのあるガイド情報を取得
            string oldCellName = TableAllocationDestination.InputName;
            int oldRow = TableAllocationDestination.InputRow;
            DrCrMode drCrMode = GetDrCrMode(oldCellName);

            // キャンセルの場合
            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(oldRow, oldCellName);
                return;
            }

            // エンティティ取得、値が取得できない場合は処理を終了
            BERefEntityEx entityEx = RefDialogEx.SelectedItem;
            // Nothing selected is handled like a cancel: focus returns to the original cell.
            if (entityEx == null)
            {
                SetCellFocus(oldRow, oldCellName);
                return;
            }

            // Masterを取得
            BEKmk kmk = null;
            BEHojo hojo = null;
            BEHojo cyu = null;
            AllocationMasters masters = this.Controller.JournalMasters;

            // The selection is resolved into up to three masters. Kmk sets only kmk. Hojo and Cyu
            // set hojo and take kmk from hojo.KmkId. Sho treats the selection as cyu, takes hojo
            // from cyu.CyuId and kmk from cyu.KmkId. Any other type throws.
            switch (entityEx.EntityType)
            {
                case EntityType.Kmk: // 科目
                    kmk = masters.GetKmk(entityEx.Id, false);
                    break;
                case EntityType.Hojo: // 補助
                case EntityType.Cyu: // 補助先
                    hojo = masters.GetHojo(entityEx.Id);
                    kmk = masters.GetKmk(hojo.KmkId, false);
                    break;
                case EntityType.Sho: // 諸口
                    cyu = masters.GetHojo(entityEx.Id);
                    hojo = masters.GetHojo(cyu.CyuId);
                    kmk = masters.GetKmk(cyu.KmkId, false);
                    break;
                default:
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }

            // 科目、補助、諸口が変更された場合のみ値のセットを行う
            int kmkId = GetKmkId(oldRow, drCrMode);
            int hojoId = GetHojoId(oldRow, drCrMode);
            int shoId = GetShoId(oldRow, drCrMode);
            // The comparison depends on the picked type. Example: a Hojo pick with the same Kmk id
            // but a different Hojo id counts as a change. A Sho pick matching all three current
            // ids does not, and nothing is set.
            if ((entityEx.EntityType == EntityType.Kmk && kmkId != kmk.Id) ||
                ((entityEx.EntityType == EntityType.Hojo || entityEx.EntityType == EntityType.Cyu) && (kmkId != kmk.Id || hojoId != hojo.Id)) ||
                (entityEx.EntityType == EntityType.Sho && (kmkId != kmk.Id || hojoId != hojo.Id || shoId != cyu.Id)))
            {
                // 科目をセット
                SetMasterKmk(oldRow, drCrMode, kmk, true);

                // 補助があるなら
                if (kmk != null && hojo != null)
                {
                    // The picked hojo is written only when kmk.HojoCount or kmk.CyuCount exceeds
                    // 1; otherwise the hojo is not set here.
                    if (kmk.HojoCount > 1 || kmk.CyuCount > 1)
                    {
                        // 選択した値をセット
                        SetMasterHojo(oldRow, drCrMode, hojo, true);
                    }

                    // 補助が補助先の場合
                    if (hojo.HojoType == HojoType.Hojo)
                    {
                        // 諸口が選択されている場合
                        if (cyu != null && hojo.ShoCount > 1)
                        {
                            // 選択した値をセット
                            SetMasterSho(oldRow, drCrMode, cyu);
                        }
                    }
                }
            }

            // 借方の科目
            BEKmk drKmk = masters.GetKmk(GetKmkId(oldRow, DrCrMode.Dr), false);
            // 貸方の科目
            BEKmk crKmk = masters.GetKmk(GetKmkId(oldRow, DrCrMode.Cr), false);

            // 科目を変更していた場合
            if ((oldCellName == "DrKmkCode" || oldCellName == "CrKmkCode" || (kmk != null && kmk.Id != kmkId)))
            {
                // 仕訳をチェックする
                if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                {
                    // The journal check only shows a message. The chosen values stay in place and
                    // processing continues.
                    ShowInformationMessage("仕訳を確認してください。");
                }
            }

            // コントロールのロック状態を更新
            ControlCellsEnabled(oldRow);

            // A specific next cell from GetNextFocusCellNameForRefDialogEx wins. When it returns
            // none, the table advances from the original cell.
            string nextFocusCellName = GetNextFocusCellNameForRefDialogEx(oldRow, drCrMode);
            if (!string.IsNullOrEmpty(nextFocusCellName))
            {
                SetCellFocus(oldRow, nextFocusCellName);
            }
            else
            {
                // 次の項目へ進む
                TableAllocationDestination.NextInputCell(oldCellName);
            }

        }

        /// <summary>
        /// 部門EntityExタイプの参照ダイアログのクローズイベントを実装します
        /// </summary>
        /// <param name="dialogResult">ダイアログ結果</param>
        protected override void RefDialogMgrBuEntityExClosed(DialogResult dialogResult)
        {
            // The row's current Mgr id is taken before any change so that later steps can tell
            // whether the Mgr was replaced.
            base.RefDialogMgrBuEntityExClosed(dialogResult);

            string cellName = TableAllocationDestination.InputName;
            int row = TableAllocationDestination.InputRow;

            // キャンセルされた場合
            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(row, cellName);
                return;
            }

            // エンティティ取得、値が取得できない場合は処理を終了
            BERefEntityEx entityEx = RefDialogMgrBuEx.SelectedItem;
            if (entityEx == null)
            {
                SetCellFocus(row, cellName);
                return;
            }

            // 主管理部門取得
            BEMgr mainMgr;
            // 主部門
            List<BEBu> buList;
            // 次のカレントセルに進む際のセル名
            string nextCellName = string.Empty;
            // 行データを取得
            int mgrId = GetMgrId(row);

            // nextCellName is the cell that NextInputCell starts from at the end; each case picks
            // it or returns early with focus set.
            switch (entityEx.EntityType)
            {
                case EntityType.Mgr: // 主管理部門

                    // 主管理部門を取得
                    mainMgr = this.Controller.JournalMasters.GetMgr(entityEx.Id, false);
                    // An unknown Mgr, or the same Mgr as the row already has, changes nothing and
                    // returns focus to MgrCode.
                    if (mainMgr == null || mainMgr.Id == mgrId)
                    {
                        SetCellFocus(row, "MgrCode");
                        return;
                    }

                    // 現在セットされている主管理部門と異なる場合のみ処理
                    SetMasterMgr(row, mainMgr);

                    // 部門リストを取得
                    buList = this.Controller.GetBuListByMgrId(mainMgr.Id);

                    // 次のカレントセルの設定
                    if (buList != null && buList.Count == 1)
                    {
                        // Example: the new Mgr has exactly one Bu, so the move starts from
                        // "MainBuCode". Zero, several or a null list start from "MgrCode".
                        nextCellName = "MainBuCode";
                    }
                    else
                    {
                        nextCellName = "MgrCode";
                    }

                    break;

                // For a Bu pick, the owning Mgr comes from ParentId, and the row's Mgr is replaced
                // first if it differs.
                case EntityType.Bu: // 主部門

                    // 親IDから主管理部門を取得する
                    mainMgr = this.Controller.JournalMasters.GetMgr(entityEx.ParentId, false);
                    if (mainMgr == null)
                    {
                        SetCellFocus(row, "MgrCode");
                        return;
                    }

                    if (mainMgr.Id != mgrId)
                    {
                        SetMasterMgr(row, mainMgr);
                        // 部門リストを取得
                        List<BEBu> bus = this.Controller.GetBuListByMgrId(mainMgr.Id);
                        if (bus != null && bus.Count == 1)
                        {
                            nextCellName = "MainBuCode";
                            // This break leaves the switch without setting the picked Bu, when the
                            // newly set Mgr has exactly one Bu.
                            break;
                        }
                    }
                    // 主部門を取得
                    BEBu bu = this.Controller.JournalMasters.GetBu(entityEx.Id, false);
                    // An unknown Bu, or the same Bu as the row's main Bu, ends here with focus on
                    // MainBuCode.
                    if (bu == null || bu.Id == GetBuId(row, true))
                    {
                        SetCellFocus(row, "MainBuCode");
                        return;
                    }

                    SetMasterBu(row, "MainBuCode", bu);

                    nextCellName = "MainBuCode";
                    break;
                default:
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }

            // コントロールのロック状態を更新
            ControlCellsEnabled(row);

            // 主部門セルで主管理部門が変更された場合
            if (cellName == "MainBuCode" && this.Controller.AllocationSplitMode == AllocationSplitMode.Bu)
            {
                // The journal number is updated only when the edit started in MainBuCode, the
                // split mode is Bu, and the Mgr was actually replaced.
                if (mainMgr != null && mainMgr.Id != mgrId)
                {
                    // 振替伝票NoをUpdate
                    UpdateJournalNumber(row);
                }
            }

            // Every path that reaches here has assigned nextCellName in the switch.
            TableAllocationDestination.NextInputCell(nextCellName);
        }

        /// <summary>
        /// 主管理部門の参照ダイアログのクローズイベントを実装します
        /// </summary>
        /// <param name="dialogResult">ダイアログ結果</param>
        protected override void RefDialogMgrClosed(DialogResult dialogResult)
        {
            // The same-Mgr check reads m_DataList[row] directly, so row must be a valid index into
            // the data list.
            base.RefDialogMgrClosed(dialogResult);

            string cellName = TableAllocationDestination.InputName;
            int row = TableAllocationDestination.InputRow;

            // キャンセルの場合
            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(row, cellName);
                return;
            }

            // エンティティ取得、値が取得できない場合は処理を終了
            BEMgr entity = RefDialogMgr.SelectedItem;
            if (entity == null || entity.Id == m_DataList[row].MgrId)
            {
                SetCellFocus(row, cellName);
                return;
            }

            // Only a different Mgr is written; locks are then refreshed and input moves on from
            // the current cell.
            SetMasterMgr(row, entity);
            ControlCellsEnabled(row);
            TableAllocationDestination.NextInputCell(cellName);
        }

        /// <summary>
        /// 補助EntityExタイプの参照ダイアログのクローズイベントを実装します
        /// </summary>
        /// <param name="dialogResult">ダイアログ結果</param>
        protected override void RefDialogHojoExClosed(DialogResult dialogResult)
        {
            // Cancel returns focus to the cell, but an empty selection below returns without
            // moving focus.
            base.RefDialogHojoExClosed(dialogResult);

            // 現在フォーカスのあるガイド情報を取得
            int oldRow = TableAllocationDestination.InputRow;
            string nextCellName = TableAllocationDestination.InputName;

            // キャンセルの場合
            if (dialogResult != DialogResult.OK)
            {
                // キャンセル時は元のセルにフォーカスを戻す
                SetCellFocus(oldRow, TableAllocationDestination.InputName);
                return;
            }

            // エンティティ取得、値が取得できない場合は処理を終了
            BEHojo entity = RefDialogHojoEx.SelectedItem;
            if (entity == null)
            {
                return;
            }

            // セットアイテムタイプにより、表示する文字列を変更
            string remStr = string.Empty;
            // The text to insert depends on the dialog's SetItemType. Types not listed leave
            // remStr empty, and a null Memo leaves it empty too.
            switch (RefDialogHojoEx.SetItemType)
            {
                case SetItemType.Adress:
                    // The two address parts are joined with one space, even when either part is
                    // empty.
                    remStr = entity.Address1 + " " + entity.Address2;
                    break;
                case SetItemType.Name:
                    remStr = entity.Name;
                    break;
                case SetItemType.TelephoneNumber:
                    remStr = entity.Tel;
                    break;
                case SetItemType.Fax:
                    remStr = entity.Fax;
                    break;
                case SetItemType.CorporationMyNumber:
                    remStr = entity.CorporateMyNumber;
                    break;
                case SetItemType.RegistrationNumber:
                    remStr = entity.RegistrationNumber;
                    break;
                case SetItemType.InvoiceOption1:
                    // 固定文言をセット
                    remStr = "免税事業者等からの仕入れ";
                    break;
                case SetItemType.Memo:
                    if (entity.Memo != null)
                    {
                        remStr = entity.Memo.Summary;
                    }
                    break;
            }

            // The new text depends on the cell. From RemCode, remStr is appended to the current
            // RemText value, so "abc" plus name "X" gives "abcX". From RemText, AdjastRemText
            // merges it with the input cell's state. From any other cell, remCode stays empty.
            string remCode = string.Empty;
            if (TableAllocationDestination.InputName == "RemCode")
            {
                object temp = GetCellValue(oldRow, "RemText");
                remCode = temp != null ? temp.ToString() + remStr : remStr;
            }
            else if (TableAllocationDestination.InputName == "RemText")
            {
                remCode = ClTool.AdjastRemText(TableAllocationDestination.GetInputCellState(), remStr);
            }

            // This SetMasterRem overload takes the built text rather than a BERem.
            SetMasterRem(oldRow, remCode);

            // When the edit started in RemText, focus is not moved, so the user stays in the text
            // cell.
            if (nextCellName != "RemText")
            {
                // A specific next cell wins. Only when there is none are locks refreshed and the
                // table advanced from the current cell.
                string nextFocusCellName = GetNextFocusCellName(oldRow, nextCellName, true);
                if (string.IsNullOrEmpty(nextFocusCellName))
                {
                    // コントロールのロック状態を更新
                    ControlCellsEnabled(oldRow);

                    // 次の項目へ進む
                    TableAllocationDestination.NextInputCell(nextCellName);
                }
                else
                {
                    SetCellFocus(oldRow, nextFocusCellName);
                }
            }
        }

        /// <summary>
        /// 課税区分EntityExタイプの参照ダイアログのクローズイベントを実装します
        /// </summary>
        /// <param name="dialogResult">ダイアログ結果</param>
        protected override void RefDialogTaxClassClosed(DialogResult dialogResult)
        {
            // The cell name is read before the dialog result is checked, so cancel can return
            // focus to it.
            base.RefDialogTaxClassClosed(dialogResult);

            string cellName = TableAllocationDestination.InputName;
            int oldRow = TableAllocationDestination.InputRow;

            // キャンセルされた場合
            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(oldRow, cellName);
                return;
            }

            // エンティティ取得、値が取得できない場合は処理を終了
            BETaxClass taxClass = RefDialogTax.SelectedItem;
            // An empty selection returns without moving focus.
            if (taxClass == null)
            {
                return;
            }

            // 現在フォーカスのあるガイド情報を取得
            DrCrMode drCrMode = GetDrCrMode(cellName);

            // 選択した課税区分が異なる場合
            if (taxClass.Id != GetTaxClassId(oldRow, drCrMode))
            {
                // 課税区分をセット
                SetMasterTaxClass(oldRow, drCrMode, taxClass);
            }

            // 次のフォーカス先を取得
            string nextFocusCellName = GetNextFocusCellName(oldRow, cellName, true);
            // Same focus rule as the other handlers: refresh locks and advance only when no
            // specific next cell is named.
            if (string.IsNullOrEmpty(nextFocusCellName))
            {
                // コントロールのロック状態を更新
                ControlCellsEnabled(oldRow);

                // 次の項目へ進む
                TableAllocationDestination.NextInputCell(cellName);
            }
            else
            {
                SetCellFocus(oldRow, nextFocusCellName);
            }
        }

        /// <summary>
        /// 部門EntityExタイプの参照ダイアログのクローズイベントを実装します
        /// </summary>
        /// <param name="dialogResult">ダイアログ結果</param>
        protected override void RefDialogBuClosed(DialogResult dialogResult)
        {
            // IsMainBu(cellName) decides below whether the pick is compared with the row's main Bu
            // or its other Bu.
            base.RefDialogBuClosed(dialogResult);

            string cellName = TableAllocationDestination.InputName;
            int row = TableAllocationDestination.InputRow;

            // キャンセルの場合
            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(row, cellName);
                return;
            }

            // エンティティ取得、値が取得できない場合は処理を終了
            var entity = RefDialogBu.SelectedItem;
            if (entity == null)
            {
                return;
            }
            // The selected item wraps its master in Target; a target that is not a BEBu ends the
            // handler without changes.
            BEBu bu = entity.Target as BEBu;
            if (bu == null)
            {
                return;
            }

            // 選択した部門が異なる場合
            if (bu.Id != GetBuId(row, IsMainBu(cellName)))
            {
                // 部門をセット
                SetMasterBu(row, cellName, bu);
            }

            // Locks are refreshed only on the advance path; a named next cell is focused directly.
            string nextFocusCellName = GetNextFocusCellName(row, cellName, true);
            if (string.IsNullOrEmpty(nextFocusCellName))
            {
                // コントロールのロック状態を更新
                ControlCellsEnabled(row);

                TableAllocationDestination.NextInputCell(cellName);
            }
            else
            {
                SetCellFocus(row, nextFocusCellName);
            }
        }

        /// <summary>
        /// 摘要EntityExタイプの参照ダイアログのクローズイベントを実装します
        /// </summary>
        /// <param name="dialogResult">ダイアログ結果</param>
        protected override void RefDialogRemClosed(DialogResult dialogResult)
        {
            // A BERem pick is passed to the SetMasterRem overload that takes the entity.
            base.RefDialogRemClosed(dialogResult);

            // 現在フォーカスのあるガイド情報を取得
            string oldCellName = TableAllocationDestination.InputName;
            int oldRow = TableAllocationDestination.InputRow;

            // キャンセルの場合
            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(oldRow, oldCellName);
                return;
            }

            // エンティティ取得、値が取得できない場合は処理を終了
            BERem entity = RefDialogRem.SelectedItem;
            if (entity == null)
            {
                return;
            }

            SetMasterRem(oldRow, entity);

            // As with the Hojo dialog, no focus move is made when the edit started in RemText.
            if (oldCellName != "RemText")
            {
                string nextFocusCellName = GetNextFocusCellName(oldRow, oldCellName, true);
                if (string.IsNullOrEmpty(nextFocusCellName))
                {
                    // コントロールのロック状態を更新
                    ControlCellsEnabled(oldRow);

                    // 次の項目へ進む
                    TableAllocationDestination.NextInputCell(oldCellName);
                }
                else
                {
                    SetCellFocus(oldRow, nextFocusCellName);
                }
            }
        }

        /// <summary>
        /// 消費税EntityExタイプ用のShowAllEntityCheckBox変更を実装します。
        /// </summary>
        /// <param name="isChecked">すべての消費税を表示チェックの状態</param>
        protected override void OnTaxClassRefDlgShowAllTaxClassCheckedChanged(bool isChecked)
        {
            // The list is rebuilt on each toggle. Checked shows every tax class allowed for
            // Controller.Comp. Unchecked narrows around the current row's tax class code and falls
            // back to the Comp-only list when that class is not found.
            RefDialogTax.Items.Clear();
            if (isChecked)
            {
                // マスターをフィルタリング
                RefDialogTax.Items.AddRange(ClCommon.ClTool.GetFilteredTaxClassList(this.Controller.TaxClassList, Controller.Comp));
            }
            else
            {
                BETaxClass temp = this.Controller.JournalMasters.GetTaxClass(GetTaxClassId(TableAllocationDestination.InputRow, GetDrCrMode(TableAllocationDestination.InputName)));
                if (temp != null)
                {
                    RefDialogTax.Items.AddRange(ClCommon.ClTool.GetFilteredTaxClassList(this.Controller.TaxClassList, temp.Code, Controller.Comp));
                }
                else
                {
                    // マスターをフィルタリング
                    RefDialogTax.Items.AddRange(ClCommon.ClTool.GetFilteredTaxClassList(this.Controller.TaxClassList, Controller.Comp));
                }
            }
            // UpdateListEntities runs after the items are replaced so the dialog shows the new
            // list.
            RefDialogTax.UpdateListEntities();
        }


        /// <summary>
        /// 摘要EntityExタイプ用のShowAllEntityCheckBox変更を実装します。
        /// </summary>
        /// <param name="isChecked">すべての摘要を表示チェックの状態</param>
        protected override void OnRemRefDlgShowAllRemCheckedChanged(bool isChecked)
        {
            // Checked shows the Controller's full RemList. Unchecked filters for the current input
            // row's data, which needs InputRow to be a valid m_DataList index.
            RefDialogRem.Items.Clear();
            if (isChecked)
            {
                RefDialogRem.Items.AddRange(this.Controller.RemList);
            }
            else
            {
                // マスターをフィルタリング
                RefDialogRem.Items.AddRange(this.Controller.JournalMasters.GetFilteredRemList(m_DataList[TableAllocationDestination.InputRow]));
            }

            RefDialogRem.UpdateListEntities();
        }

        /// <summary>
        /// 部門EntityExタイプ用のShowAllEntityCheckBox変更を実装します。
        /// </summary>
        /// <param name="isChecked">すべての部門を表示チェックの状態</param>
        protected override void OnBuRefDlgShowAllBuCheckedChanged(bool isChecked)
        {
            // 主管理部門の取得
            int mgrId = this.GetMgrId(TableAllocationDestination.SelectedArea.Y);

            // Both lists are scoped to the Mgr of the selected row (SelectedArea.Y, not InputRow).
            // Unchecked adds the Controller's BuGroupId as a second filter.
            RefDialogBu.Items.Clear();
            if (isChecked)
            {
                RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(mgrId));
            }
            else
            {
                // マスターをフィルタリング
                RefDialogBu.Items.AddRange(this.Controller.JournalMasters.GetFilteredBuExList(mgrId, base.Controller.BuGroupId));
            }

            RefDialogBu.UpdateListEntities();
        }
        #endregion

        #region 部門グループ変更処理

        /// <summary>
        /// 選択中の部門グループ情報に変更処理が行われた際に、各入力エリアのUIの更新をします。
        /// </summary>
        public override void UpdateBuGroup()
        {
            // Bu group text is shown only when AppId is "Ssc20"; any other app returns without
            // changes.
            if (ApplicationConfig.AppId != "Ssc20")
            {
                return;
            }

            // 該当部門グループの特定
            BEMgr mgr = this.Controller.MgrList.Find(m => m.Id == this.Controller.LogOnUser.MgrId);
            // 計算情報表示ラベルの部門グループを更新
            CalculateInfo.SetText(0, JournalCommonTools.GetAttachedBuGroupText(mgr, this.Controller.BuGroup));
            // The show-all box is enabled only when a Bu group is selected, meaning BuGroupId is
            // not 0.
            RefDialogBu.ShowAllEntityCheckBoxEnabled = this.Controller.BuGroupId != 0;
        }
        #endregion

        #region 消費税計算

        /// <summary>
        /// 伝票日付と課税区分から消費税改正の影響を確認します。
        /// </summary>
        /// <param name="entity">対象のDataEntity</param>
        /// <param name="isShowMessage">以降のメッセージ表示の要否</param>
        /// <returns>妥当性検証処理結果、true:正常、false:エラー</returns>
        public override bool CheckInputDateAndTaxClass<T>(T entity, ref bool isShowMessage)
        {
            // An entity that is not a BEInputAllocation fails the check at once.
            BEInputAllocation data = entity as BEInputAllocation;
            if (data == null) { return false; }

            //-------------------------------------------
            // 消費税計算確認（影響がある場合には確認を促す）
            //-------------------------------------------
            string confirmMessage = JournalCommonTools.CreateConsumptionTaxRevisionMessage(data, Controller.JournalMasters);
            // Two confirmations run in order. Declining either focuses cell "Date" on row 0 and
            // returns false. Accepting clears isShowMessage for the caller. It is never set back
            // to true here, so one accepted prompt is enough to clear it.
            if (!string.IsNullOrEmpty(confirmMessage))
            {
                if (!ShowQuestionMessage(confirmMessage, false))
                {
                    this.SetCellFocus(0, "Date");
                    return false;
                }
                // isShowMessage is cleared only after the user accepted this prompt.
                isShowMessage = false;
            }

            //-------------------------------------------
            // インボイス制度前の税率確認（影響がある場合には確認を促す）
            //-------------------------------------------
            string confirmTaxMessage = JournalCommonTools.CreateBeforeInvoiceTaxRevisionMessage(data, Controller.JournalMasters);
            if (!string.IsNullOrEmpty(confirmTaxMessage))
            {
                if (!ShowQuestionMessage(confirmTaxMessage, false))
                {
                    this.SetCellFocus(0, "Date");
                    return false;
                }
                isShowMessage = false;
            }

            // Reached when both messages were empty or both accepted.
            return true;
        }
        #endregion

        /// <summary>
        /// 配賦先、配賦元の各テーブルを初期化します。
        /// </summary>
        public void InitializeTable()
        {
            //--------------------------
            // (共通)配賦条件テーブル
            //--------------------------
            AllocationConditionTableController allocationConditionTableController = new AllocationConditionTableController(ViewAllocationSource, InputProgramClass.SimpleAllocation, Controller);
            // The source view is set up through a condition-table controller in simple style, then
            // UpdateView refreshes it.
            allocationConditionTableController.InitializeTable(DisplaySlipStyle.Simple, true, false);
            ViewAllocationSource.UpdateView();

            //--------------
            // N210テーブル
            //--------------
            N210TableController n210TableController = new N210TableController(TableAllocationDestination, this.Controller);
            // The destination table gets its own controller with the same style and flags, and its
            // image list is built from the Controller's LabelList.
            n210TableController.InitializeTable(DisplaySlipStyle.Simple, true, false);
            n210TableController.InitializeTableImageList(Controller.LabelList);

            //--------------------------
            // テーブルのプロパティ設定
            //--------------------------
            TableAllocationDestination.LastRowInsertMode = true;
            // These table properties are set only after both controllers have initialized the
            // tables.
            TableAllocationDestination.AutoInputMode = true;
        }
    }
}
