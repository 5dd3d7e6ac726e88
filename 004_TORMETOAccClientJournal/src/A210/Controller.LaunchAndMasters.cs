/*
 * Prepares this controller's journal entry form for three kinds of launch: an error slip handed
 * over to continue, a list of slips, or a reserve announcement. It also decides whether the form
 * may close. The slip launch paths share one sequence: reset the form, set the active and modified
 * entities, zero the Kmk, Hojo, Sho, Bu and tax class ids the masters do not know, then fill the
 * form with IsInitializing raised. The list path splits slips over 999 rows into balanced parts,
 * stores them in KickedInputSlipList and puts only the first on the form. LoadMaster starts remote
 * lookups, lets the base class load, builds three EDocIntegrator instances and then ends the
 * lookups; EDocIntegrator_ItemJobAdd_ForDragDrop uses those instances to attach documents dropped
 * onto the slip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A210
{
    public partial class Controller : ClTools.JournalControllerBase<BusinessEntity.BEInputSlip>
    {
        #region 伝票イベント

        /// <summary>
        /// エラー処理引継ぎ伝票起動処理
        /// </summary>
        /// <param name="kickInfoJournalError"></param>
        private void InitializeLaunchedByClient_LaunchedByErrorJournal(ClTools.KickInfoJournalError kickInfoJournalError)
        {
            // 初期化フォーム状態
            MainForm.ChangeNewState();
            // 選択伝票・入力伝票
            BusinessEntity.BEInputSlip errorInputSlip = kickInfoJournalError.ErrorInputSlip;
            // The hand-over carries two slips. The error slip supplies the rows shown on the form
            // and the data count. The selected slip becomes the active entity and later decides
            // whether the form ends in new or modify state.
            BusinessEntity.BEInputSlip selectedInputSlip = kickInfoJournalError.SelectedInputSlip;
            
            // 件数
            DataCount = errorInputSlip.DataList.Count;
            // アクティブ
            UpdateActiveEntity(selectedInputSlip, selectedInputSlip.SlipState);
            // 入力
            ModifiedEntity = errorInputSlip;

            // 親子マスタ連動
            if (JournalMasters.GetMgr(errorInputSlip.Header.MgrId, true) == null) {
                // An Mgr id not found in the masters is reset to 0, and with it the debit and
                // credit Bu ids of every row, following the parent-child master link noted above.
                errorInputSlip.Header.MgrId = 0;
                errorInputSlip.DataList.ForEach(delegate(BusinessEntity.BEInputSlipData target) { 
                    target.DrBuId = 0; target.CrBuId = 0; });
            }

            // マスタに無い科目・補助・部門をクリア
            errorInputSlip.DataList.ForEach(delegate(BusinessEntity.BEInputSlipData target)
            {
                // 借方
                if (JournalMasters.GetKmk(target.DrKmkId, true) == null)
                {
                    // An unknown debit Kmk zeroes every code that sits under it, Hojo, Sho, Bu and
                    // tax class, so the row carries no dependent code once its Kmk is gone.
                    target.DrKmkId = 0;
                    target.DrHojoId = 0;
                    target.DrShoId = 0;
                    target.DrBuId = 0;
                    target.DrTaxClassId = 0;
                }
                else
                {
                    // With a known Kmk each dependent id is checked on its own. On this path an
                    // unknown Hojo does not clear Sho, which is tested separately against the same
                    // GetHojo lookup.
                    if (JournalMasters.GetHojo(target.DrHojoId) == null) { target.DrHojoId = 0; }
                    if (JournalMasters.GetHojo(target.DrShoId) == null) { target.DrShoId = 0; }
                    if (JournalMasters.GetBu(target.DrBuId, true) == null) { target.DrBuId = 0; }
                }

                // 貸方
                if (JournalMasters.GetKmk(target.CrKmkId, true) == null) {
                    // The credit side repeats the debit rules on the Cr fields, so a row can lose
                    // its codes on one side and keep them on the other.
                    target.CrKmkId = 0;
                    target.CrHojoId = 0;
                    target.CrShoId = 0;
                    target.CrBuId = 0;
                    target.CrTaxClassId = 0;
                } else {
                    if (JournalMasters.GetHojo(target.CrHojoId) == null) { target.CrHojoId = 0; }
                    if (JournalMasters.GetHojo(target.CrShoId) == null) { target.CrShoId = 0; }
                    if (JournalMasters.GetBu(target.CrBuId, true) == null) { target.CrBuId = 0; }
                }
            });

            // 既存伝票の場合は検索モードとする
            if (selectedInputSlip != null && (selectedInputSlip.Header.Id != 0)) {
                // A selected slip with a nonzero Header.Id is already registered, so search mode
                // is switched on; for Id 0 IsSearchModeOn is left as it was.
                IsSearchModeOn = true;
            }
            // 入力伝票
            ModifiedEntity = CreateCloneEntity(errorInputSlip);

            // 画面を更新
            MainForm.UpdateLocalEntity(errorInputSlip);
            // IsInitializing is set while the form values are filled and is reset in finally even
            // if that throws.
            try
            {
                IsInitializing = true;
                // UpdateLocalEntity and InitializeFormItemValues both receive errorInputSlip
                // itself, while ModifiedEntity holds the separate object returned by
                // CreateCloneEntity.
                MainForm.InitializeFormItemValues(errorInputSlip);
            }
            finally
            {
                IsInitializing = false;
            }

            // 排他情報
            ExclusiveRecord = kickInfoJournalError.JournalLockRecord;
            // The journal lock, the reserve lock and the error result are copied from the
            // hand-over object onto the controller, where later steps read them.
            m_ReseveExclusiveRecord = kickInfoJournalError.ReserveLockRecord;
            ErrorJournalResult = kickInfoJournalError.ErrorResult;

            // 初期化フォーム状態
            if (selectedInputSlip == null || selectedInputSlip.Header.Id == 0)
            {
                // The state is chosen again after filling. No selected slip, or Id 0, gives new
                // state. A registered slip switches to modify state and calls RefreshEDockLink.
                MainForm.ChangeNewState();
            }
            else
            {
                MainForm.ChangeModifyState();
                RefreshEDockLink();
            }

            // 引き継いだ電子文書
            List<Common.JournalEDocItem> loadEdocItems = kickInfoJournalError.JournalEDocItems as List<Common.JournalEDocItem>;
            // The as-cast yields null when JournalEDocItems is null or is not a List, and then no
            // documents are taken over.
            if (loadEdocItems != null)
            {
                // fileServerEdocItems keeps every item whose State is not Linked. They are
                // appended to EDocItems and to the integrator at the end of this block.
                List<Common.JournalEDocItem> fileServerEdocItems = loadEdocItems.FindAll(delegate(Common.JournalEDocItem eDocItem)
                {
                    if (eDocItem.State == TORMETO.EDocIntegration.Models.DocumentItemState.Linked)
                    {
                        // Only the Linked state is excluded; every other state returns true below.
                        return false;
                    }
                    return true;
                });

                // With an empty hand-over list nothing is added to EDocItems or to the integrator.
                if (loadEdocItems.Count != 0)
                {
                    // 一時保存伝票登録済みの場合,行削除された行の明細行番号を再度付け替える。
                    List<Common.JournalEDocItem> changedLineNumberFromRegisteredRowToInsertedRow
                        = loadEdocItems.FindAll(delegate(Common.JournalEDocItem eDocItem)
                        {
                            // Items are picked by the
                            // IsChangedLineNumberFromRegisteredRowToInsertedRow flag alone,
                            // whatever their State.
                            return eDocItem.IsChangedLineNumberFromRegisteredRowToInsertedRow;
                        });
                    changedLineNumberFromRegisteredRowToInsertedRow.ForEach(delegate(Common.JournalEDocItem eDocItem)
                    {
                        // Updates the existing entry's line number and link detail in place, so an
                        // item is not added twice.
                        Common.JournalEDocItem editDocItem = EDocItems.FirstOrDefault(delegate(Common.JournalEDocItem target)
                        {
                            // Matching is by the link id through EqualsEDocLinkId, not by URL or
                            // line number.
                            return target.EqualsEDocLinkId(eDocItem);
                        });
                        if (editDocItem != null)
                        {
                            editDocItem.CurrentLineNumber = eDocItem.CurrentLineNumber;
                            editDocItem.LinkDetailId = eDocItem.LinkDetailId;
                        }
                        else
                        {
                            // An item with no match is added both to EDocItems and, as its
                            // DocumentItem, to EDocIntegrator.Items. This keeps the two lists in
                            // step, which the count comparison in
                            // EDocIntegrator_ItemJobAdd_ForDragDrop relies on.
                            EDocItems.Add(eDocItem);
                            EDocIntegrator.Items.Add(eDocItem.DocumentItem);
                        }
                    });

                    EDocItems.AddRange(fileServerEdocItems);
                    // The integrator receives the DocumentItem of each non-Linked item, in the
                    // same order as the JournalEDocItem entries added just before.
                    EDocIntegrator.Items.AddRange(fileServerEdocItems.Select(delegate(Common.JournalEDocItem eDocItem)
                    {
                        return eDocItem.DocumentItem;
                    }));
                }
            }
            // After focus is set, IsEditing is raised and the budget balance lookup is built from
            // the rows of BudgetBalanceCondition.ModifiedSlip.
            MainForm.FocusFirst();

            // 編集中
            IsEditing = true;
            // 予算残高
            SetBudgetBalanceKmkAndHojoDictionaryByModifiedEntity<BusinessEntity.BEInputSlipData>
                (BudgetBalanceCondition.ModifiedSlip.DataList);
        }
        
        /// <summary>
        /// 次起動の起動時登録件数分割伝票をフォームへ反映
        /// </summary>
        private void SetNextKeckedInputSlip()
        {
            // 初期化フォーム状態
            MainForm.ChangeNewState();
            // 選択伝票・入力伝票
            BusinessEntity.BEInputSlip inputSlip = KickedInputSlipList[0];
            
            // 件数
            DataCount = inputSlip.DataList.Count;
            // アクティブ
            BusinessEntity.BEInputSlip beInputSlip = inputSlip;
            // The slip at KickedInputSlipList[0] becomes the active entity. ModifiedEntity first
            // gets a plain Clone of it and is replaced by CreateCloneEntity once the master
            // cleanup below has run.
            UpdateActiveEntity(beInputSlip, beInputSlip.SlipState);
            // 入力
            ModifiedEntity = inputSlip.Clone();

            // 親子マスタ連動
            if (JournalMasters.GetMgr(inputSlip.Header.MgrId, true) == null)
            {
                // As on the error path, an Mgr id missing from the masters clears the Mgr id and
                // every row's debit and credit Bu ids.
                inputSlip.Header.MgrId = 0;
                inputSlip.DataList.ForEach(delegate(BusinessEntity.BEInputSlipData target)
                {
                    target.DrBuId = 0; target.CrBuId = 0;
                });
            }

            // モデルの親子マスタにないコードを強制的にクリアする
            inputSlip.DataList.ForEach(delegate(BusinessEntity.BEInputSlipData target)
            {
                // The Kmk objects found here are kept in drKmk and crKmk because the InTranType
                // step at the end of this row reuses them.
                BusinessEntity.BEKmk drKmk
                    = JournalMasters.GetKmk(target.DrKmkId, true);
                if (drKmk == null)
                {
                    target.DrKmkId = 0;
                    target.DrHojoId = 0;
                    target.DrShoId = 0;
                    target.DrBuId = 0;
                    target.DrTaxClassId = 0;
                }
                else
                {
                    // Unlike the error hand-over path, an unknown 補助 also clears 補助 below it
                    // (Sho), since that code depends on it.
                    if (JournalMasters.GetHojo(target.DrHojoId) == null)
                    {
                        target.DrHojoId = 0;
                        target.DrShoId = 0;
                    }
                    // Sho is still checked on its own, so it can be zeroed even when Hojo is
                    // known.
                    if (JournalMasters.GetHojo(target.DrShoId) == null) { target.DrShoId = 0; }
                    if (JournalMasters.GetBu(target.DrBuId, true) == null) { target.DrBuId = 0; }
                }

                BusinessEntity.BEKmk crKmk
                    = JournalMasters.GetKmk(target.CrKmkId, true);
                if (crKmk == null)
                {
                    target.CrKmkId = 0;
                    target.CrHojoId = 0;
                    target.CrShoId = 0;
                    target.CrBuId = 0;
                    target.CrTaxClassId = 0;
                }
                else
                {
                    // The credit side follows the same rules, including clearing Sho whenever Hojo
                    // is unknown.
                    if (JournalMasters.GetHojo(target.CrHojoId) == null)
                    {
                        target.CrHojoId = 0;
                        target.CrShoId = 0;
                    }
                    if (JournalMasters.GetHojo(target.CrShoId) == null) { target.CrShoId = 0; }
                    if (JournalMasters.GetBu(target.CrBuId, true) == null) { target.CrBuId = 0; }
                }

                // Computed from both account masters; either may be null when it was not found
                // above.
                if (RefAndInputSetting.IsAutoInTran)
                {
                    // InTranType is derived from Comp.BuManageMode and both Kmk objects only when
                    // RefAndInputSetting.IsAutoInTran is on; otherwise the row keeps the value it
                    // came with.
                    target.InTranType = ClTools.JournalCommonTools.GetInTran(
                        Comp.BuManageMode, new BusinessEntity.BEKmk[] { drKmk, crKmk });
                }
            });

            // 既存伝票の場合は検索モードとする
            if (beInputSlip != null && (beInputSlip.Header.Id != 0))
            {
                // beInputSlip is the same object as inputSlip, so a registered slip taken from the
                // list (nonzero Id) switches search mode on.
                IsSearchModeOn = true;
            }
            // 入力伝票
            ModifiedEntity = CreateCloneEntity(inputSlip);

            // 画面を更新
            MainForm.UpdateLocalEntity(inputSlip);
            try
            {
                IsInitializing = true;
                // This is the same guarded fill as the error path: IsInitializing is true only
                // while the form values are written.
                MainForm.InitializeFormItemValues(inputSlip);
            }
            finally
            {
                IsInitializing = false;
            }

            // Tax amounts are recalculated on screen and read back into the slip, so the entity
            // matches what the form shows.
            MainForm.CalcTaxMoneyAll();
            MainForm.RetrieveFormItemValues(inputSlip);

            // 初期化フォーム状態
            MainForm.ChangeNewState();
            // New state is set here whatever the Header.Id. The error path, by contrast, picks
            // modify state for a registered slip.
            MainForm.FocusFirst();

            // IsEditing marks the loaded slip as being edited, as on the error path.
            IsEditing = true;
            // Marked as changed so that closing the form prompts before the loaded slip is
            // dropped.
            SaveState = true;
        }

        /// <summary>
        /// 伝票一覧起動処理
        /// </summary>
        /// <param name="kickInfoJournalList"></param>
        private void InitializeLaunchedByClient_LaunchedWithJournalList(ClTools.KickInfoJournalList kickInfoJournalList)
        {
            // 起動時に登録可能な件数(999件)を超えている伝票を分割する
            List<BusinessEntity.BEInputSlip> jounalList 
                = new List<BusinessEntity.BEInputSlip>(kickInfoJournalList.InputSlipList);

            // jounalList grows during the loop because remainders are inserted after the current
            // index, so Count is read again on each pass.
            for (int i = 0; i < jounalList.Count; i++)
            {
                // The slips are the same objects as in kickInfoJournalList.InputSlipList, so the
                // date correction and row split below change those objects; only the list that
                // holds them is new.
                BusinessEntity.BEInputSlip journal = jounalList[i];

                // 伝票日付が期間外の場合は既定日付に補正する。
                if (journal.Header.Date < XComp.Comp.StartDate || journal.Header.Date > XComp.Comp.EndDate) {
                    // Dates before Comp.StartDate or after Comp.EndDate become DefaultDate. This
                    // runs before the split, so a remainder cloned from this slip starts from the
                    // corrected header.
                    journal.Header.Date = DefaultDate;
                }

                // The limit of 999 rows per slip also bounds rowIndex in
                // EDocIntegrator_ItemJobAdd_ForDragDrop.
                if (journal.DataList.Count > 999)
                {
                    // 貸借が一致する位置で分割する
                    int splitIndex = 999;
                    // drMoney and crMoney hold the debit and credit totals of the first 999 rows.
                    // They are compared to decide whether the slip can be cut right after row
                    // index 998.
                    decimal drMoney = 0m;
                    decimal crMoney = 0m;
                    // Sum the first 999 rows per side, adding tax only where the tax mode is
                    // Exclusive, because those tax amounts are booked on top of the row money.
                    journal.DataList.GetRange(0, 999).ForEach(delegate(BusinessEntity.BEInputSlipData target)
                    {
                        drMoney += target.DrMoney;
                        crMoney += target.CrMoney;
                        if (target.DrTaxCalcMode == BaseFramework.TaxCalcMode.Exclusive) { drMoney += target.DrTaxMoney; }
                        if (target.CrTaxCalcMode == BaseFramework.TaxCalcMode.Exclusive) { crMoney += target.CrTaxMoney; }
                    });

                    // If the 999-row totals already match, splitIndex stays 999 and the first slip
                    // keeps exactly 999 rows.
                    if (drMoney != crMoney)
                    {
                        // Walk back from row index 998 and subtract each row until both sides
                        // match, so splitIndex becomes the count of rows kept in the first slip.
                        // For example, if the sums first match after removing rows 998 and 997,
                        // splitIndex is 997 and rows 0..996 stay. The loop stops at j = 1, so a
                        // split is never attempted at 0; if no balancing point is found,
                        // splitIndex stays 999.
                        for (int j = 998; j > 0; j--)
                        {
                            BusinessEntity.BEInputSlipData data = journal.DataList[j];
                            drMoney -= data.DrMoney;
                            crMoney -= data.CrMoney;
                            if (data.DrTaxCalcMode == BaseFramework.TaxCalcMode.Exclusive) { drMoney -= data.DrTaxMoney; }
                            if (data.CrTaxCalcMode == BaseFramework.TaxCalcMode.Exclusive) { crMoney -= data.CrTaxMoney; }
                            // Totals are compared after row j has been taken off, so a match means
                            // rows 0 to j-1 balance and j is their count.
                            if (drMoney == crMoney)
                            {
                                splitIndex = j;
                                break;
                            }
                        }
                    }

                    // Copy the rows before clearing them, so the clone taken next starts with no
                    // rows and the two halves can then be assigned from this copy.
                    List<BusinessEntity.BEInputSlipData> tmpDataList = new List<BusinessEntity.BEInputSlipData>(journal.DataList);
                    journal.DataList.Clear();

                    // addSlip is cloned while journal has no rows and then gets its own row range
                    // below.
                    BusinessEntity.BEInputSlip addSlip = journal.Clone();
                    // For example, with 1,500 rows and splitIndex 997, journal keeps rows 0 to 996
                    // (997 rows) and addSlip takes rows 997 to 1499 (503 rows).
                    journal.DataList = tmpDataList.GetRange(0, splitIndex);
                    addSlip.DataList = tmpDataList.GetRange(splitIndex, tmpDataList.Count - splitIndex);

                    // The remainder goes in right after the current slip, so the loop visits it
                    // next; a remainder still over 999 rows is split again in the same pass.
                    jounalList.Insert((i + 1), addSlip);
                }
            }
            // Only the first slip in the list goes onto the form here; the rest stay in
            // KickedInputSlipList.
            KickedInputSlipList = jounalList;
            // SetNextKeckedInputSlip reads KickedInputSlipList[0], so the list must be assigned
            // first and must hold at least one slip.
            SetNextKeckedInputSlip();
        }

        /// <summary>
        /// 予約伝票アナウンス起動処理
        /// </summary>
        private void InitializeLaunchedByClient_LaunchedByReserevAnnounce()
        {
            // 初期化フォーム状態
            MainForm.ChangeNewState();
            // 選択伝票・入力伝票
            BusinessEntity.BEInputSlip inputSlip = CreateInitialEntity();

            // アクティブ
            UpdateActiveEntity(inputSlip, inputSlip.SlipState);

            // A reserve announce launch only makes a fresh entity from CreateInitialEntity the
            // active one. It sets no data count and no modified clone, and runs no master cleanup.
            MainForm.FocusFirst();
        }

        #endregion

        #region 伝票メソッド

        /// <summary>
        /// Journalフォームが閉じようとしているときの機能を追加します。
        /// </summary>
        /// <returns></returns>
        public override bool MainFormClosing()
        {
            // Closing is refused while an asynchronous registration runs, so it cannot be cut off.
            if (AsyncRegistorType != ClTools.AsyncRegistorType.None)
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(MainForm, "登録中のため処理を閉じることはできません。", ClientInfo.Caption);
                // Returning false from MainFormClosing keeps the form open.
                return false;
            }

            // 伝票出力設定画面を開いている場合は通常の処理を中断する
            Form outputConditionDialog
                = ((Form)(MainForm)).OwnedForms.FirstOrDefault(delegate(Form form) { return (form is OutputConditionDialog); });
            // An open output condition dialog is brought to the front and the close is cancelled.
            if (outputConditionDialog != null)
            {
                // The dialog is found among the forms owned by MainForm, checked by type.
                outputConditionDialog.Activate();
                return false;
            }

            // The base class check runs only after the two guards above. Its result decides
            // whether the reserve prompt and the output steps run at all.
            bool result = base.MainFormClosing();

            // 予約アナウンスである場合は通常の処理を中断させて予約伝票登録を開始する。
            if (result && IsLaunchedByReserevAnnounce)
            {
                // Only reservations that have a scheduled date on or before today trigger the
                // prompt.
                if (ReserveList.Exists(delegate(BusinessEntity.BEReserve beReserve)
                {
                    // An Empty ScheduledDate never counts as due.
                    return (beReserve.ScheduledDate != BaseFramework.IntDate.Empty && beReserve.ScheduledDate <= BaseFramework.IntDate.Today);
                }))
                {
                    // The question text is JournalCommonMessage.Question.ReserveAnnounce with the
                    // program name filled in.
                    string message = string.Format(ClTools.JournalCommonMessage.Question.ReserveAnnounce, MainForm.ProgramName);
                    // If the user declines, the close is cancelled and reserve entry is started
                    // once the current message has been handled.
                    if (!TORMETO.UITools.TormetoMessageBox.ShowQuestion(MainForm, message, MainForm.ProgramName, true))
                    {
                        result = false;
                        // BeginInvoke queues both calls on the form's thread in this order, so the
                        // top column is made visible before OnReserve starts reserve entry.
                        MainForm.BeginInvoke(new Action(MainForm.EnsureTopColumnVisible));
                        MainForm.BeginInvoke(new Action(MainForm.OnReserve));
                    }
                }
            }

            // Output and OutputController.Closing are skipped whenever the close has already been
            // refused.
            if (result)
            {
                // 伝票登録直後の出力処理
                if (IsClosingOutput && (RegisteredJournalIdList.Count > 0))
                {
                    // outList starts as true, so a client launch, or a form with IsConfirmOutput
                    // off, goes to output without a question.
                    bool outList = true;
                    // 呼び出し元から起動された場合は、出力の確認処理をスキップ
                    if (!IsLaunchedByClient && IsConfirmOutput)
                    {
                        outList = TORMETO.UITools.TormetoMessageBox.ShowQuestion(MainForm, "振替伝票を発行しますか？", ClientInfo.Caption, true);
                    }
                    if (outList)
                    {
                        // The output condition dialog is opened with preview set to true.
                        ShowRegisteredJournalOutputConditionDialog(true/*プレビュー*/);
                        // Cleared after output so the same slips are not offered again on a later
                        // close.
                        RegisteredJournalIdList.Clear();
                    }
                }

                if (OutputController != null)
                {
                    // When an OutputController exists, its Closing result replaces result and so
                    // decides the close.
                    result = OutputController.Closing();
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// EDocItemのJobを追加する。
        /// </summary>
        /// <param name="modifiedEntity"></param>
        public void EDocIntegrator_ItemJobAdd_ForDragDrop(BusinessEntity.BEInputSlip modifiedEntity)
        {
            // This overload passes rowIndex -1, so the RemId check for unregistered rows in modify
            // state is skipped.
            EDocIntegrator_ItemJobAdd_ForDragDrop(modifiedEntity, -1);
        }

        /// <summary>
        /// EDocItemのJobを追加する。
        /// </summary>
        /// <param name="modifiedEntity"></param>
        /// <param name="rowIndex">変更の場合は伝票データの行インデックス、それ以外は-1</param>
        public void EDocIntegrator_ItemJobAdd_ForDragDrop(BusinessEntity.BEInputSlip modifiedEntity, int rowIndex)
        {
            // -1 means no particular row; any other value must be a row index below 999.
            if (rowIndex < -1 || rowIndex >= 999)
            {
                return;
            }

            // When the counts already match, there is no new document to attach.
            if (EDocIntegrator.Items.Count == EDocItems.Count)
            {
                return;
            }

            // 追加されたEDocItemを取得
            List<EDocIntegration.Models.DocumentItem> newEDocItems = EDocIntegrator.Items.FindAll(
                delegate(EDocIntegration.Models.DocumentItem item)
                {
                    // An integrator item counts as new when no entry in EDocItems matches both its
                    // Url and its LineNumber.
                    return !EDocItems.Exists(delegate(Common.JournalEDocItem edocItem) { return edocItem.EqualsUrlAndLineNumber(item.Url, item.LineNumber); });
                });
            
            // Every extra integrator item must be matched by a new item found through URL and line
            // number; any other count throws.
            if (EDocIntegrator.Items.Count - EDocItems.Count != newEDocItems.Count)
                throw new BaseFramework.TormetoException("追加された項目数が想定と異なります。");

            // edocItemに紐づけて追加
            EDocItems.AddRange(newEDocItems.Select(delegate(EDocIntegration.Models.DocumentItem addItem)
            {
                // Each new document is wrapped in a JournalEDocItem tied to modifiedEntity before
                // any job runs. If the upload is abandoned, the same new items are passed to
                // RemoveEDocItemsByUploadSettingIsNull.
                return new Common.JournalEDocItem(addItem, modifiedEntity);
            }));

            // In new state the job runs on the main EDocIntegrator, whose Items already hold the
            // new documents. Modify state instead uses a separate instance that receives only
            // newEDocItems.
            if (State == ClTools.JournalClientState.New)
            {
                // バッチジョブを実行し、終了するまで待機する
                EDocIntegrator.BatchJob(new EDocBatchJobUserState(this.SelectedEntity, modifiedEntity, EDocItems),
                    EDocIntegration.ShowUI.NO, null);
                EDocIntegrator.JoinBatchJob();

                // アップロードを中止した場合などはここで返る。
                if (EDocIntegrator.UploadSetting == null)
                {
                    // An UploadSetting that is null after the job is treated as an abandoned
                    // upload.
                    RemoveEDocItemsByUploadSettingIsNull(newEDocItems);
                }
            }
            else if (State == ClTools.JournalClientState.Modify)
            {
                // In modify state, rows not yet registered (RemId 0) are skipped, because there is
                // no stored row to link to.
                if ((rowIndex >= 0) && (modifiedEntity.DataList[rowIndex].RemId == 0))
                {
                    // 未登録の明細行は処理しない
                    return;
                }

                // 即時ジョブ用のインスタンスでバッチジョブを実行する
                m_EDocIntegratorForImmediateJob.Items.Clear();
                // The immediate-job integrator is emptied first, so it holds only the documents
                // added by this call.
                m_EDocIntegratorForImmediateJob.Items.AddRange(newEDocItems);
                m_EDocIntegratorForImmediateJob.BatchJob(new EDocBatchJobUserState(this.SelectedEntity, modifiedEntity, EDocItems),
                    EDocIntegration.ShowUI.NO, null);
                // JoinBatchJob waits here as well, so the upload setting is checked only after the
                // job has ended.
                m_EDocIntegratorForImmediateJob.JoinBatchJob();

                // アップロードを中止した場合などはここで返る。
                if (m_EDocIntegratorForImmediateJob.UploadSetting == null)
                {
                    RemoveEDocItemsByUploadSettingIsNull(newEDocItems);
                }
            }
        }

        #region '起管連携機能用

        /// <summary>
        /// マスタを取得します。
        /// </summary>
        public override void LoadMaster(bool loadFixMaster, bool loadComp)
        {
            // Three remote lookups are started before base.LoadMaster: the input user list, the
            // output design catalogs (only with loadFixMaster) and the journal error messages,
            // read with ByCache.
            ClientProxy.CPJournal proxy = ClientProxy.CPJournalFactory.Create();
            // These stay null when loadFixMaster is false, and every later use of them is guarded
            // by loadFixMaster.
            Action outputDesignAction = null;
            BaseFramework.BusinessEntityResult<List<BaseFramework.BECommonOutputDesignCatalog>> catalogResult = null;
            IAsyncResult outputDesignActionResult = null;

            // The remote calls are started first and run while base.LoadMaster works; they are
            // ended below.
            IAsyncResult asyncResult = proxy.BeginGetInputUserList(ClientInfo.CallerId, null, null);

            // 固定マスタ
            if (loadFixMaster)
            {
                outputDesignAction = new Action(delegate
                {
                    // The catalog search uses ProgramId "A310" and Flag1 21, and stores its result
                    // in catalogResult, which is read only after EndInvoke.
                    catalogResult = BaseFramework.ClientProxy.CPCommonOutputDesignFactory.Create().Find(
                        ClientInfo.CallerId, new BaseFramework.BECommonOutputDesignCondition()
                        {
                            ProgramId = "A310",
                            Flag1 = 21
                        });
                });
                // Action.BeginInvoke runs the catalog search on a thread-pool thread while this
                // method continues.
                outputDesignActionResult = outputDesignAction.BeginInvoke(null, null);
            }

            ClientProxy.CPJournalErrorMessage journalErrorMessageProxy
                = ClientProxy.CPJournalErrorMessageFactory.Create();
            // Error messages are requested from the cache and filtered to UseMode equal to true.
            IAsyncResult journalErrorMessageAsyncResult
                = journalErrorMessageProxy.BeginFind(ClientInfo.CallerId,
                    new BusinessEntity.BEJournalErrorMessageCondition()
            {
                ByCache = true,
                UseMode = true,
                UseModeOperator = BaseFramework.WhereQueryOperator.Equal
            }, null, null);

            // 基底クラスのメソッドを呼び出し
            base.LoadMaster(loadFixMaster, loadComp);

            // 連携処理初期化
            if (IsAsyncLoading == false)
            {
                // アップロードデータ領域
                BaseFramework.BusinessEntityResult<EDocIntegration.BEEDocUploadDataArea> uploadDataAreaResult
                    = EDocIntegration.ClientProxy.CPEDocUploadDataAreaFactory.Create().Get(ClientInfo.CallerId);
                // An error in a link setting stops loading before the integrators are created.
                if (uploadDataAreaResult.Status == BaseFramework.BusinessStatus.Error)
                {
                    // Each early return records the failing result in LoadMasterResult and still
                    // ends every asynchronous call that was begun, so no Begin is left without its
                    // End.
                    LoadMasterResult = uploadDataAreaResult;
                    if (loadFixMaster) { outputDesignAction.EndInvoke(outputDesignActionResult); }
                    proxy.EndGetInputUserList(asyncResult);
                    journalErrorMessageProxy.EndFind(journalErrorMessageAsyncResult);
                    return;
                }
                // The upload data area supplies the URL that every integrator below is built with.
                EDocUploadDataArea = uploadDataAreaResult.Target;

                // アップロード設定
                BaseFramework.BusinessEntityResult<List<EDocIntegration.BEEDocUploadSetting>> uploadSettingResult
                    = EDocIntegration.ClientProxy.CPEDocUploadSettingFactory.Create().Find(
                    ClientInfo.CallerId, new EDocIntegration.BEEDocUploadSettingCondition()
                    {
                        ProgramId = ClientInfo.ProgramId
                    });
                // An error in the upload setting lookup returns in the same way as the data area
                // error above.
                if (uploadSettingResult.Status == BaseFramework.BusinessStatus.Error)
                {
                    LoadMasterResult = uploadSettingResult;
                    if (loadFixMaster) { outputDesignAction.EndInvoke(outputDesignActionResult); }
                    proxy.EndGetInputUserList(asyncResult);
                    journalErrorMessageProxy.EndFind(journalErrorMessageAsyncResult);
                    return;
                }
                // At most one upload setting per program is expected; SingleOrDefault throws if
                // there are more.
                EDocUploadSetting = uploadSettingResult.Target.SingleOrDefault();

                // データ領域
                BaseFramework.BusinessEntityResult<List<BaseFramework.BECommonDataArea>> dataAreaResult
                    = BaseFramework.ClientProxy.CPCommonDataAreaFactory.Create().Find(ClientInfo.CallerId, new BaseFramework.BECommonDataAreaCondition()
                    {
                        Name = ClientInfo.CallReceiver.LogOnDataArea
                    });
                // The data area is looked up by the logon data area name of the current receiver.
                if (dataAreaResult.Status == BaseFramework.BusinessStatus.Error)
                {
                    LoadMasterResult = dataAreaResult;
                    if (loadFixMaster) { outputDesignAction.EndInvoke(outputDesignActionResult); }
                    proxy.EndGetInputUserList(asyncResult);
                    journalErrorMessageProxy.EndFind(journalErrorMessageAsyncResult);
                    return;
                }
                // SingleOrDefault yields null when no data area has that name and throws when
                // several do.
                BaseFramework.BECommonDataArea beDataArea = dataAreaResult.Target.SingleOrDefault();

                // 画面用
                EDocIntegrator = new EDocIntegration.EDocIntegrator(
                    EDocUploadDataArea.Url, ClientInfo.CallReceiver.GetIntegrationAccount(),
                    MainForm);
                // The screen integrator gets the shared settings and seven event handlers, among
                // them Items.CollectionChanged.
                EDocIntegrator.ClientInfo = ClientInfo;
                EDocIntegrator.UploadDataArea = EDocUploadDataArea;
                EDocIntegrator.UploadSetting = EDocUploadSetting;
                EDocIntegrator.LinkArea = ClCommon.EDocIntegrationTools.CreateLinkArea(
                    XComp.Comp, EDocUploadDataArea, beDataArea);
                EDocIntegrator.ItemJobStart += EDocIntegrator_ItemJobStart;
                EDocIntegrator.ItemJobCompleted += EDocIntegrator_ItemJobCompleted;
                EDocIntegrator.ItemUnLinkStart += EDocIntegrator_ItemUnLinkStart;
                EDocIntegrator.ItemsUnLinked += EDocIntegrator_ItemsUnLinked;
                EDocIntegrator.Items.CollectionChanged += EDocIntegrator_Items_CollectionChanged;
                EDocIntegrator.ItemsAdded += EDocIntegrator_ItemsAdded;
                EDocIntegrator.ItemLineNumberChanged += EDocIntegrator_ItemLineNumberChanged;

                // EDocIntegratorForWorker gets the same settings and the same seven handlers, so
                // events from either instance run through the same code.
                EDocIntegratorForWorker = new EDocIntegration.EDocIntegrator(
                    EDocUploadDataArea.Url, ClientInfo.CallReceiver.GetIntegrationAccount(),
                    MainForm);
                EDocIntegratorForWorker.ClientInfo = ClientInfo;
                EDocIntegratorForWorker.UploadDataArea = EDocUploadDataArea;
                EDocIntegratorForWorker.UploadSetting = EDocUploadSetting;
                EDocIntegratorForWorker.LinkArea = ClCommon.EDocIntegrationTools.CreateLinkArea(
                    XComp.Comp, EDocUploadDataArea, beDataArea);
                EDocIntegratorForWorker.ItemJobStart += EDocIntegrator_ItemJobStart;
                EDocIntegratorForWorker.ItemJobCompleted += EDocIntegrator_ItemJobCompleted;
                EDocIntegratorForWorker.ItemUnLinkStart += EDocIntegrator_ItemUnLinkStart;
                EDocIntegratorForWorker.ItemsUnLinked += EDocIntegrator_ItemsUnLinked;
                EDocIntegratorForWorker.Items.CollectionChanged += EDocIntegrator_Items_CollectionChanged;
                EDocIntegratorForWorker.ItemsAdded += EDocIntegrator_ItemsAdded;
                EDocIntegratorForWorker.ItemLineNumberChanged += EDocIntegrator_ItemLineNumberChanged;
                
                // The immediate-job integrator is given only the job start and job completed
                // handlers. Collection, unlink, added and line-number events from it are not
                // subscribed here.
                m_EDocIntegratorForImmediateJob = new EDocIntegration.EDocIntegrator(
                    EDocUploadDataArea.Url, ClientInfo.CallReceiver.GetIntegrationAccount(), MainForm);
                m_EDocIntegratorForImmediateJob.ClientInfo = ClientInfo;
                m_EDocIntegratorForImmediateJob.UploadDataArea = EDocUploadDataArea;
                m_EDocIntegratorForImmediateJob.UploadSetting = EDocUploadSetting;
                m_EDocIntegratorForImmediateJob.LinkArea = ClCommon.EDocIntegrationTools.CreateLinkArea(
                    XComp.Comp, EDocUploadDataArea, beDataArea);
                m_EDocIntegratorForImmediateJob.ItemJobStart += EDocIntegrator_ItemJobStart;
                m_EDocIntegratorForImmediateJob.ItemJobCompleted += EDocIntegrator_ItemJobCompleted;
            }

            // ここに非同期終了を置く事！
            if (loadFixMaster) { outputDesignAction.EndInvoke(outputDesignActionResult); }

            // Both End calls come before any result is checked, so both remote calls are completed
            // even when one of them failed.
            BaseFramework.BusinessResult<List<int>> inputUserResult = proxy.EndGetInputUserList(asyncResult);
            BaseFramework.BusinessEntityResult<List<BusinessEntity.BEJournalErrorMessage>> journalErrorMessageResult
                = journalErrorMessageProxy.EndFind(journalErrorMessageAsyncResult);

            // 最初に実行する取得メソッドの結果で処理終了のチェックを行う
            if (inputUserResult.Status == BaseFramework.BusinessStatus.Error)
            {
                // Results are checked in order, input users, then error messages, then catalogs.
                // The first error becomes LoadMasterResult and nothing after it is stored.
                LoadMasterResult = inputUserResult;
                return;
            }

            if (journalErrorMessageResult.Status == BaseFramework.BusinessStatus.Error)
            {
                LoadMasterResult = journalErrorMessageResult;
                return;
            }

            // 固定マスタ
            if (loadFixMaster)
            {
                // 出力設定枠
                if (catalogResult.Status == BaseFramework.BusinessStatus.Error)
                {
                    LoadMasterResult = catalogResult;
                    return;
                }
                // OutputDesignCatalogList is replaced only when fixed masters were requested.
                OutputDesignCatalogList = catalogResult.Target;
            }

            // 入力ユーザーリスト
            m_InputUserList.Clear();
            // The user list and the error message list are cleared before refilling, so a repeated
            // LoadMaster replaces their contents rather than appending.
            m_InputUserList.AddRange(inputUserResult.BusinessValue);

            // 伝票エラーメッセージ
            JournalErrorMessageList.Clear();
            JournalErrorMessageList.AddRange(journalErrorMessageResult.Target);

            // 前年データ制御がOFFなら前年データを取得しない。
            if (ConfirmLoadPreviousMaster() == false)
                return;

            // 前年データ取得
            BaseFramework.BusinessResult previousResult = LoadPreviousMaster(loadFixMaster);
            
            // 前年データ取得エラー時はエラーメッセージを設定する
            if (previousResult.Status == BaseFramework.BusinessStatus.Error)
            {
                // When GetPreviousAreaErrorMessage returns an empty string, the failure goes to
                // LoadMasterResult; otherwise the message stays in PreviousAreaErrorMessage.
                PreviousAreaErrorMessage = ClCommon.ClTool.GetPreviousAreaErrorMessage(
                    previousResult.ErrorCode, XComp.Comp.PreviousAreaName);

                // A failure with a known message only unlinks the previous year's data; an unknown
                // error fails the load.
                if (!string.IsNullOrEmpty(PreviousAreaErrorMessage))
                {
                    // 前年データの連携を解除する
                    PreviousXComp = null;
                    // Setting PreviousXComp to null drops the previous-year link. LoadMasterResult
                    // is not set on this path.
                    return;
                }

                // Any other previous-year failure is recorded as the load result.
                LoadMasterResult = previousResult;
                return;
            }
        }

        /// <summary>
        /// 前年データを連携するかどうかを確認する
        /// </summary>
        private bool ConfirmLoadPreviousMaster()
        {
            // 前年データ領域
            if (string.IsNullOrEmpty(XComp.Comp.PreviousAreaName))
                return false;

            // 予約伝票アナウンスの場合には、前年データを取得しない。
            if (IsLaunchedByReserevAnnounce)
                return false;

            // Previous-year masters are loaded only when the company has a PreviousAreaName and
            // the form was not launched by a reserve announcement.
            return true;
        }

        /// <summary>
        /// マスタを最新の状態に同期します。
        /// </summary>
        public override void SyncCacheMaster(bool loadFixMaster, bool loadComp)
        {
            ClientProxy.CPJournalErrorMessage journalErrorMessageProxy
                = ClientProxy.CPJournalErrorMessageFactory.Create();
            // The error message cache sync is started before base.SyncCacheMaster and ended after
            // it, so the two run together.
            IAsyncResult journalErrorMessageAsyncResult = journalErrorMessageProxy.BeginSyncCache(ClientInfo.CallerId, null, null);

            // 基底クラスのメソッドを呼び出し
            base.SyncCacheMaster(loadFixMaster, loadComp);

            BaseFramework.BusinessIntResult journalErrorMessageResult
                = journalErrorMessageProxy.EndSyncCache(journalErrorMessageAsyncResult);

            // 最初に実行する取得メソッドの結果で処理終了のチェックを行う
            if (SyncMasterResult != null && SyncMasterResult.Status == BaseFramework.BusinessStatus.Error)
            {
                // An error already recorded by the base class in SyncMasterResult is kept, and the
                // error message sync result is then not looked at.
                return;
            }

            if (journalErrorMessageResult.Status == BaseFramework.BusinessStatus.Error)
            {
                // Only a failing error message sync writes SyncMasterResult here; success leaves
                // it as the base class set it.
                SyncMasterResult = journalErrorMessageResult;
                return;
            }
        }

        /// <summary>
        /// 起動処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // During asynchronous loading the reserve entry is not started here.
            if (IsAsyncLoad == false)
            {
                // When not loading asynchronously, a reserve announce launch goes straight into
                // reserve entry once the form is first shown, after the top column is made
                // visible.
                if (IsLaunchedByReserevAnnounce)
                {
                    MainForm.EnsureTopColumnVisible();
                    MainForm.OnReserve();
                }
            }
        }

        #endregion
    }
}
