/*
 * Handles the slip-level actions of the allocation journal controller: locking a saved slip for
 * editing, releasing its exclusive records, registering new slips, modifying or erasing the
 * selected slip, preparing search conditions, undoing edits and changing a label. Every branch
 * takes one of two paths, batch allocation or direct allocation, and the two differ in how
 * Hojo/Sho gaps are filled and how results are shown. Create, Modify and Erase call the base
 * method first and stop if it returns false, show the wait cursor, call the
 * CPJournalAllocationFactory proxy, and then rebuild the active entity and tab control from what
 * the server returned. Shared state includes SelectedEntity (the slip as loaded) versus
 * ModifiedEntity (the slip being edited), ExclusiveRecordList, the journal number dictionary and
 * SelectedAllocationKmkUniqueKey. When the form was launched from a report, each operation sends
 * its result back to that program and usually closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.BusinessEntity;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.ClientProxy;
using TORMETO.Controls;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.UITools;
using TORMETO.EBTool;

namespace TORMETO.Acc.Client.Journal.A280
{
    /// <summary>
    /// 伝票振替 Controller
    /// </summary>
    public partial class Controller : JournalControllerBase<A280InputEntity>, IDisposable
    {
        #region オーバーライドメソッド

        /// <summary>
        /// Puts the slip into edit mode, but only when it is in OCRConfirmation state; any other
        /// state is displayed and its locks are released. Returns true only when editing can go
        /// ahead, which also needs the user to confirm the Hojo dialog if one was shown.
        /// </summary>
        protected override bool LockCore(A280InputEntity entity)
        {
            // Only the first allocation's Id is read, so entity.InputAllocationList must hold at
            // least one element.
            BusinessEntityWithLockListResult<BEInputAllocation> businessResult
                = CPJournalAllocationFactory.Create().Get(this.ClientInfo.CallerId, entity.InputAllocationList[0].Id, true);
            if (businessResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, businessResult, this.MainForm.ProgramName);
                return false;
            }
            // Working on a clone means the Hojo/Sho IDs set from the dialog below do not change
            // businessResult.Target.
            BEInputAllocation beInputAllocation = businessResult.Target.Clone() as BEInputAllocation;
            // 承認済み伝票の場合は、排他しない
            if (beInputAllocation.SlipState != SlipState.Approved)
            {
                // An approved slip leaves ExclusiveRecordList as it was, so UnLockCore has no
                // records of this slip to release.
                this.ExclusiveRecordList = businessResult.ExclusiveRecordList;
            }

            // 伝票IDは入力明細に振ると、更新とみなされて複製ができないため、カレントの伝票のみ登録可能な制約で作成する
            SetDataLineNumber(beInputAllocation.DataList);

            // A fresh entity holding only this slip replaces whatever was active before.
            A280InputEntity inputEntity = new A280InputEntity();
            inputEntity.InputAllocationList.Add(beInputAllocation);
            // 事前にJournalClassをセットしないと、アクティブ伝票を特定できず、表示できない
            this.MainForm.SetJournalClass(beInputAllocation.JournalClass);
            // For every state except OCRConfirmation, the slip is shown read-only with its header
            // label and base.Unlock releases what was just locked. Returning false tells the
            // caller that edit mode was not entered.
            if (beInputAllocation.SlipState != SlipState.OCRConfirmation)
            {
                UpdateActiveEntity(inputEntity, beInputAllocation.SlipState);
                this.InitializeFormTabControl();
                this.SetHeaderLabelText(beInputAllocation.SlipState);
                base.Unlock();
                return false;
            }
            if (this.IsBatchAllocation)
            {
                BEKmk kmkByBaseProgramClass = base.JournalMasters.GetKmk(beInputAllocation.KmkId, true);
                BEHojo hojoByBaseProgramClass = this.JournalMasters.GetHojo(beInputAllocation.HojoId);
                BEHojo shoByBaseProgramClass = this.JournalMasters.GetHojo(beInputAllocation.ShoId);

                // The prompt is needed when the Kmk is found and either HojoId is 0 while the Kmk
                // has HojoCount or CyuCount above 0, or a Hojo is found, ShoId is 0 and that
                // Hojo's ShoCount is above 0. Example: HojoId 0 with HojoCount 3 shows the dialog;
                // a set HojoId whose Hojo has ShoCount 0 does not.
                if (kmkByBaseProgramClass != null
                    && ((beInputAllocation.HojoId == 0 && (kmkByBaseProgramClass.HojoCount > 0 || kmkByBaseProgramClass.CyuCount > 0))
                        || (hojoByBaseProgramClass != null && beInputAllocation.ShoId == 0 && hojoByBaseProgramClass.ShoCount > 0)))
                {
                    this.MainForm.ShowInformationMessage(JournalCommonMessage.Information.NotSettingAllocationBaseHojo);

                    // The dialog starts from the slip's current Kmk/Hojo/Sho and the filtered
                    // lists. Cancelling unlocks and returns false, so the slip is left unlocked
                    // and not editable.
                    using (HojoSettingDialog dialog = new HojoSettingDialog(this.ClientInfo, InputProgramClass.BatchAllocation))
                    {
                        dialog.AllocationBaseKmk = kmkByBaseProgramClass;
                        dialog.AllocationBaseHojo = hojoByBaseProgramClass;
                        dialog.AllocationBaseSho = shoByBaseProgramClass;
                        dialog.Comp = this.Comp;
                        dialog.KmkList.AddRange(base.JournalMasters.GetFilteredKmkList());
                        dialog.HojoList.AddRange(this.HojoList);
                        if (dialog.ShowDialog(this.MainForm) != DialogResult.OK)
                        {
                            base.Unlock();
                            return false;
                        }

                        // A null selection is stored as 0, meaning not set.
                        beInputAllocation.HojoId = dialog.AllocationBaseHojo != null ? dialog.AllocationBaseHojo.Id : 0;
                        beInputAllocation.ShoId = dialog.AllocationBaseSho != null ? dialog.AllocationBaseSho.Id : 0;
                    }
                    UpdateInputAllocationDictionary(inputEntity);
                    // The calculation key list is replaced by the single Kmk/Hojo/Sho combination
                    // just chosen.
                    this.CalcCondition.KmkHojoShoUniqueKeyList.Clear();
                    this.CalcCondition.KmkHojoShoUniqueKeyList.Add(new KmkHojoShoUniqueKey(beInputAllocation.KmkId, beInputAllocation.HojoId, beInputAllocation.ShoId));
                    // ダイアログを閉じると計算を実行する処理が呼ばれるため、ステータスを更新しておく
                    // 補助が必須の状態で補助が設定されていない場合に実行される
                    this.SaveState = true;
                }
            }
            else
            {
                // Direct allocation runs the same check as the batch branch, separately for the Dr
                // side and the Cr side. One dialog covering both sides opens if either side needs
                // it.
                BEKmk drKmkByBaseProgramClass = base.JournalMasters.GetKmk(beInputAllocation.DrKmkId, true);
                BEHojo drHojoByBaseProgramClass = this.JournalMasters.GetHojo(beInputAllocation.DrHojoId);
                BEHojo drShoByBaseProgramClass = this.JournalMasters.GetHojo(beInputAllocation.DrShoId);

                BEKmk crKmkByBaseProgramClass = base.JournalMasters.GetKmk(beInputAllocation.CrKmkId, true);
                BEHojo crHojoByBaseProgramClass = this.JournalMasters.GetHojo(beInputAllocation.CrHojoId);
                BEHojo crShoByBaseProgramClass = this.JournalMasters.GetHojo(beInputAllocation.CrShoId);

                // 借方の補助科目が必須のとき
                // 借方の補助未登録、または部門未登録、または予算科目あり
                bool isDrHojoNeeded = drKmkByBaseProgramClass != null
                    && ((beInputAllocation.DrHojoId == 0 && (drKmkByBaseProgramClass.HojoCount > 0 || drKmkByBaseProgramClass.CyuCount > 0))
                        || (drHojoByBaseProgramClass != null && beInputAllocation.DrShoId == 0 && drHojoByBaseProgramClass.ShoCount > 0));

                // 貸方の補助科目が必須のとき
                // 貸方の補助未登録、または部門未登録、または予算科目あり
                bool isCrHojoNeeded = crKmkByBaseProgramClass != null
                    && ((beInputAllocation.CrHojoId == 0 && (crKmkByBaseProgramClass.HojoCount > 0 || crKmkByBaseProgramClass.CyuCount > 0))
                        || (crHojoByBaseProgramClass != null && beInputAllocation.CrShoId == 0 && crHojoByBaseProgramClass.ShoCount > 0));

                if (isDrHojoNeeded || isCrHojoNeeded)
                {
                    this.MainForm.ShowInformationMessage(JournalCommonMessage.Information.NotSettingAllocationBaseHojo);
                    using (HojoSettingDialog dialog = new HojoSettingDialog(this.ClientInfo, InputProgramClass.DirectAllocation))
                    {
                        dialog.AllocationBaseKmk = drKmkByBaseProgramClass;
                        dialog.AllocationBaseHojo = drHojoByBaseProgramClass;
                        dialog.AllocationBaseSho = drShoByBaseProgramClass;

                        dialog.CrAllocationBaseKmk = crKmkByBaseProgramClass;
                        dialog.CrAllocationBaseHojo = crHojoByBaseProgramClass;
                        dialog.CrAllocationBaseSho = crShoByBaseProgramClass;

                        dialog.Comp = this.Comp;
                        dialog.KmkList.AddRange(base.JournalMasters.GetFilteredKmkList());
                        dialog.HojoList.AddRange(this.HojoList);
                        if (dialog.ShowDialog(this.MainForm) != DialogResult.OK)
                        {
                            base.Unlock();
                            return false;
                        }
                        beInputAllocation.DrHojoId = dialog.AllocationBaseHojo != null ? dialog.AllocationBaseHojo.Id : 0;
                        beInputAllocation.DrShoId = dialog.AllocationBaseSho != null ? dialog.AllocationBaseSho.Id : 0;
                        beInputAllocation.CrHojoId = dialog.CrAllocationBaseHojo != null ? dialog.CrAllocationBaseHojo.Id : 0;
                        beInputAllocation.CrShoId = dialog.CrAllocationBaseSho != null ? dialog.CrAllocationBaseSho.Id : 0;

                        // HojoId and ShoId copy the Dr side when DrCrMode is Dr and the Cr side
                        // otherwise, so they match the side the slip is keyed on.
                        beInputAllocation.HojoId = beInputAllocation.DrCrMode == DrCrMode.Dr
                            ? beInputAllocation.DrHojoId
                            : beInputAllocation.CrHojoId;
                        beInputAllocation.ShoId = beInputAllocation.DrCrMode == DrCrMode.Dr
                            ? beInputAllocation.DrShoId
                            : beInputAllocation.CrShoId;
                    }
                    UpdateInputAllocationDictionary(inputEntity);
                    // ダイアログを閉じると計算を実行する処理が呼ばれるため、ステータスを更新しておく
                    // 補助が必須の状態で補助が設定されていない場合に実行される
                    this.SaveState = true;
                }
            }

            // Every path that reaches this point resets the journal number and rebuilds the
            // dictionary so that it holds only this slip, under SelectedAllocationKmkUniqueKey.
            this.JournalNumber = 0;
            this.ClearJournalNumberDictionary();
            this.SetJournalNumberDictionary(this.SelectedAllocationKmkUniqueKey, beInputAllocation);
            // m_IsChangingToModify is true only while the dictionaries, active entity and tabs are
            // rebuilt, and is reset before returning.
            this.m_IsChangingToModify = true;
            UpdateInputAllocationDictionary(inputEntity);
            UpdateActiveEntity(inputEntity, beInputAllocation.SlipState);
            this.InitializeFormTabControl();
            m_IsChangingToModify = false;
            return true;
        }

        /// <summary>
        /// A null or empty list means nothing is held, for example after an approved slip was
        /// loaded, and counts as success.
        /// </summary>
        protected override bool UnLockCore()
        {
            // 編集中かどうかを判定
            if (this.ExclusiveRecordList == null || this.ExclusiveRecordList.Count == 0)
            {
                return true;
            }
            CPAccExclusiveRecord accExclusiveRecord = CPAccExclusiveRecordFactory.Create();

            foreach (BEExclusiveRecord item in this.ExclusiveRecordList)
            {
                // A record that IsLocking reports as no longer locked is skipped, so calling this
                // again after a partial failure does not unlock any record twice.
                var check = accExclusiveRecord.IsLocking(this.ClientInfo.CallerId, item);
                if (!check.BusinessValue)
                {
                    continue;
                }
                BusinessResult result = accExclusiveRecord.Unlock(this.ClientInfo.CallerId, item);
                if (result.Status == BusinessStatus.Error)
                {
                    // On the first Unlock error the list is kept, so a later call walks it again.
                    TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                    //エラーが発生した場合は ロック解除を中止
                    return false;
                }
            }
            // The list is cleared only after every record was released or found already free.
            this.ExclusiveRecordList = null;
            return true;
        }

        /// <summary>
        /// Registers the edited slips. Returns true on full success, when launched from a report,
        /// or when the result dialog was not confirmed but at least one slip was saved.
        /// </summary>
        protected override bool Create(bool isShowMessage)
        {
            if (!base.Create(isShowMessage))
            {
                return false;
            }

            // The original cursor is restored in the finally block on every exit, including early
            // returns.
            Cursor original = this.MainForm.Cursor;

            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;

                BusinessEntityAllocationResult<List<BusinessEntityResult<BEInputAllocation>>> results;
                // In batch mode BatchCreate runs through CreateAsync inside a WaitDialog with a
                // marquee bar and no cancel. The result comes back in AllocationCreateState, and
                // an exception thrown by the callback is read from dialog.Exception.
                if (this.IsBatchAllocation)
                {
                    AllocationCreateState state = new AllocationCreateState();
                    using (WaitDialog dialog = new WaitDialog())
                    {
                        dialog.Callback = new ExecuteCallback(this.CreateAsync);
                        dialog.ExecuteState = state;
                        dialog.ProgressBarVisible = true;
                        dialog.ProgressBarStyle = ProgressBarStyle.Marquee;
                        dialog.CancelEnabled = false;
                        dialog.ShowDialog(this.MainForm);
                        if (dialog.Exception != null)
                        {
                            this.ShowMainFormException(dialog.Exception);
                            return false;
                        }
                    }
                    results = state.Result;
                }
                else
                {
                    // Direct mode repeats CreateAsync's steps synchronously. Adjusting a clone
                    // leaves ModifiedEntity as the user entered it, in case registration fails.
                    A280InputEntity modifiedEntity = this.ModifiedEntity.Clone();
                    this.AdjustInputEntity(modifiedEntity);
                    this.AdjustData(modifiedEntity);

                    results = CPJournalAllocationFactory.Create().BatchCreate(this.ClientInfo.CallerId
                        , modifiedEntity.InputAllocationList);
                }

                // An overall Error status aborts before the per-slip results are examined.
                if (results.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, results, this.MainForm.ProgramName);
                    return false;
                }

                List<BEInputAllocation> successResults = new List<BEInputAllocation>();
                List<BusinessEntityResult<BEInputAllocation>> failureResults = new List<BusinessEntityResult<BEInputAllocation>>();
                // Only the Information status counts as success; every other per-slip status goes
                // to failureResults.
                foreach (BusinessEntityResult<BEInputAllocation> inputAllocation in results.Target)
                {
                    if (inputAllocation.Status == BusinessStatus.Information)
                    {
                        successResults.Add(inputAllocation.Target);
                    }
                    else
                    {
                        failureResults.Add(inputAllocation);
                    }
                }

                // OCR伝票の解放する
                if (this.IsDirectAllocation && successResults.Count > 0 && this.EDocUploadDataArea.Enabled)
                {
                    // In direct mode only, when at least one slip succeeded and the upload area is
                    // enabled, a batch job is started with the first entry of results.Target
                    // passed as both arguments. JoinBatchJob then waits for it to finish.
                    EDocIntegrator.BatchJob(
                        new EDocBatchJobUserState(results.Target.First().Target, results.Target.First().Target),
                        EDocIntegration.ShowUI.Satellite,
                        null);
                    EDocIntegrator.JoinBatchJob();
                }

                bool result;
                // 登録処理で失敗した伝票がある場合
                if (failureResults != null && failureResults.Count > 0)
                {
                    // Batch failures are reported with a count, for example 3 failures give
                    // "3件の…の登録に失敗しました。" The failed slips are reloaded with their line numbers and
                    // a per-key error message and shown in OCRConfirmation state so they can be
                    // corrected. result is false, but the report and dialog handling below still
                    // run.
                    if (this.IsBatchAllocation)
                    {
                        string message = string.Format("{0}件の{1}の登録に失敗しました。"
                            , failureResults.Count, this.MasterName);
                        // エラー表示
                        TormetoMessageBox.ShowExclamation(this.MainForm, message, this.MainForm.ProgramName);
                        A280InputEntity modifiedEntity = new A280InputEntity();
                        failureResults.ForEach(target =>
                        {
                            BEInputAllocation inputAllocation = target.Target;
                            AllocationKmkUniqueKey allocationUniqueKey = new AllocationKmkUniqueKey(inputAllocation);

                            this.SetDataLineNumber(inputAllocation.DataList);
                            modifiedEntity.InputAllocationList.Add(inputAllocation);
                            modifiedEntity.SetStatusMessage(allocationUniqueKey, target.ErrorMessage);
                        });

                        UpdateInputAllocationDictionary(modifiedEntity);
                        UpdateActiveEntity(modifiedEntity, SlipState.OCRConfirmation);
                        this.MainForm.InitializeTabControl(this.AllocationKmkUniqueKeyList);

                        result = false;
                    }
                    else
                    {
                        // エラーダイアログを出す
                        TormetoBusinessErrorBox.Show(this.MainForm, failureResults[0], this.MainForm.ProgramName);
                        return false;
                    }
                }
                else
                {
                    //必要最低限の内容のみ初期化
                    this.SetDefaultState();
                    result = true;
                }

                //レポートから起動されたか
                if (this.IsLaunchedByReport)
                {
                    this.ClientInfo.UpdateMultipleClients(new string[] { this.LaunchedByReportProgramId }, results.TargetInputSlip);
                    this.MainForm.Close();
                    return true;
                }

                // 登録した伝票のリストの要素数が０にならないときダイヤログ表示
                if (!IsDialogResultOK(results.Target, successResults)
                    && successResults.Any())
                {
                    return true;
                }

                return result;
            }
            finally
            {
                this.MainForm.Cursor = original;
            }
        }

        /// <summary>
        /// 振替情報登録一覧表示
        /// </summary>
        /// <param name="inputAllocationResults"></param>
        /// <param name="successResults"></param>
        /// <returns></returns>
        private bool IsDialogResultOK(List<BusinessEntityResult<BEInputAllocation>> inputAllocationResults
            , List<BEInputAllocation> successResults)
        {
            // Batch mode always shows every per-slip result, even when none succeeded. Direct mode
            // shows only the successes and returns false when there are none. Journal search runs
            // only after OK with the Checked option set.
            if (this.IsBatchAllocation)
            {
                using (BatchAllocationResultDialog dialog = new BatchAllocationResultDialog(inputAllocationResults
                    , this.JournalMasters, this.Comp, this.ClientInfo))
                {
                    if (dialog.ShowDialog(this.MainForm) != DialogResult.OK)
                    {
                        return false;
                    }

                    if (dialog.Checked && successResults.Any())
                    {
                        ShowJournalSearch(successResults);
                    }
                }
                return true;
            }
            // 画面ショートカットから起動した時に登録した伝票が１件もない場合に伝票検索をしない
            else if (!successResults.Any())
            {
                return false;
            }

            using (AllocationResultDialog dialog = new AllocationResultDialog(successResults
                , JournalMasters, this.Comp, this.ClientInfo))
            {
                if (dialog.ShowDialog(this.MainForm) != DialogResult.OK)
                {
                    return false;
                }

                if (dialog.Checked)
                {
                    ShowJournalSearch(successResults);
                }

                return true;
            }
        }

        /// <summary>
        /// When the search launch has started closing the main form, the calling thread sleeps
        /// WaitTimeToClose before returning.
        /// </summary>
        private void ShowJournalSearch(List<BEInputAllocation> successResults)
        {
            this.LaunchJournalSearch(successResults);

            if (this.MainForm.IsClosing)
            {
                System.Threading.Thread.Sleep(this.WaitTimeToClose);
            }
        }

        /// <summary>
        /// 登録処理
        /// </summary>
        private void CreateAsync(WaitContext context, object executeState)
        {
            // This runs as the WaitDialog callback. If the state is not an AllocationCreateState,
            // Result is never set.
            var state = executeState as AllocationCreateState;
            if (state == null)
            {
                return;
            }

            A280InputEntity modifiedEntity = this.ModifiedEntity.Clone();
            this.AdjustInputEntity(modifiedEntity);
            this.AdjustData(modifiedEntity);

            state.Result = CPJournalAllocationFactory.Create().BatchCreate(this.ClientInfo.CallerId
                , modifiedEntity.InputAllocationList);
        }

        /// <summary>
        /// Sends the selected slip's changes to the server and redisplays it as returned. Returns
        /// false only for a failed base check or a server error.
        /// </summary>
        protected override bool Modify(bool isShowMessage)
        {
            //更新ボタンが押せる通常の入力画面で修正かレポートから伝票が更新された場合のみここに入ってくる

            //入力チェック
            if (!base.Modify(isShowMessage))
            {
                return false;
            }
            Cursor original = this.MainForm.Cursor;
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;

                //修正時のデータの整形 消費税の補助名などを補正したり
                this.AdjustData(this.ModifiedEntity);
                // Both entities are normalised the same way so that Equals compares like with
                // like. An unchanged slip returns true without a server call and stays locked.
                this.AdjustData(this.SelectedEntity);
                //修正する必要がなければ、更新しない
                if (this.SelectedEntity.Equals(this.ModifiedEntity))
                {
                    return true;
                }

                // The update time is stamped on the entity before it is sent.
                SetUpdateTime();

                // Only the allocation under SelectedAllocationKmkUniqueKey is sent, not the whole
                // ModifiedEntity list.
                BusinessEntityAllocationResult<BEInputAllocation> businessResult
                    = CPJournalAllocationFactory.Create().Modify(this.ClientInfo.CallerId
                    , this.ModifiedEntity.GetInputAllocationByKey(this.SelectedAllocationKmkUniqueKey), true);

                if (businessResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, businessResult, this.MainForm.ProgramName);
                    return false;
                }
                else
                {
                    // After success the locks are released and the form moves to refer state. It
                    // is then rebuilt from a clone of the slip the server returned.
                    this.Unlock();
                    this.MainForm.ChangeReferState();

                    // 伝票IDは入力明細に振ると、更新とみなされて複製ができないため、カレントの伝票のみ登録可能な制約で作成する
                    BEInputAllocation beInputAllocation = businessResult.Target.Clone() as BEInputAllocation;
                    SetDataLineNumber(beInputAllocation.DataList);

                    A280InputEntity inputEntity = new A280InputEntity();
                    inputEntity.InputAllocationList.Add(beInputAllocation);
                    UpdateInputAllocationDictionary(inputEntity);

                    this.ClearJournalNumberDictionary();
                    this.SetJournalNumberDictionary(this.SelectedAllocationKmkUniqueKey, beInputAllocation);
    
                    UpdateActiveEntity(inputEntity, beInputAllocation.SlipState);
                    this.InitializeFormTabControl();

                    // レポートから起動された場合
                    if (this.IsLaunchedByReport)
                    {
                        // 起動元の印刷画面を更新
                        this.ClientInfo.UpdateMultipleClients(new string[] { this.LaunchedByReportProgramId }
                            , businessResult.TargetInputSlip.Clone() );

                        // A report-launched form opened by client journal copy stays open;
                        // otherwise it is closed.
                        if (!m_IsLaunchedByClientJournalCopy)
                        {
                            // 強制的にクローズ
                            this.MainForm.Close();
                        }
                        return true;
                    }
                    // Cancelling the result dialog still returns true, because the modification is
                    // already saved.
                    var successJournals = new List<BEInputAllocation> { businessResult.Target };
                    using (AllocationResultDialog dialog = new AllocationResultDialog(successJournals
                        , this.JournalMasters, this.Comp, this.ClientInfo))
                    {
                        if (dialog.ShowDialog(this.MainForm) != DialogResult.OK)
                        {
                            return true;
                        }
                        else if (dialog.Checked)
                        {
                            this.LaunchJournalSearch(
                                new List<BEInputAllocation> { businessResult.Target });

                            if (this.MainForm.IsClosing)
                            {
                                System.Threading.Thread.Sleep(this.WaitTimeToClose);
                            }
                        }
                    }
                    return true;
                }
            }
            finally
            {
                this.MainForm.Cursor = original;
            }
        }

        /// <summary>
        /// Deletes the selected slip on the server and then shows it locally as deleted, with
        /// inputs disabled.
        /// </summary>
        protected override bool Erase()
        {
            if (!base.Erase())
            {
                return false;
            }

            Cursor original = this.MainForm.Cursor;
            try
            {
                this.MainForm.Cursor = Cursors.WaitCursor;

                // The on-screen values are gathered into a clone before the erase, so the deleted
                // slip shown afterwards matches the form. The server is sent the SelectedEntity
                // version, as it was last loaded.
                A280InputEntity inputEntity = this.ModifiedEntity.Clone();
                this.MainForm.RetrieveFormItemValues(inputEntity);

                BusinessResult businessResult = CPJournalAllocationFactory.Create().Erase(this.ClientInfo.CallerId
                    , this.SelectedEntity.GetInputAllocationByKey(this.SelectedAllocationKmkUniqueKey));

                if (businessResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, businessResult, this.MainForm.ProgramName);
                    return false;
                }

                this.MainForm.ChangeReferState();

                // The deleted state is set locally on the active slip because the server returns
                // no entity for an erase.
                inputEntity.GetInputAllocationByKey(this.SelectedAllocationKmkUniqueKey).SlipState = SlipState.Deleted;
                this.UpdateActiveEntity(inputEntity, SlipState.Deleted);
                this.InitializeFormTabControl();

                this.SetHeaderLabelText(SlipState.Deleted);
                this.MainForm.ChangeInputControlEnabled(false);

                //レポートから起動されたか
                if (this.IsLaunchedByReport)
                {
                    // The launching report receives an empty BEInputSlip in place of the erased
                    // slip.
                    this.ClientInfo.UpdateMultipleClients(new string[] { this.LaunchedByReportProgramId }
                        , new BEInputSlip());
                    this.MainForm.Close();
                    return true;
                }

                return true;
            }
            finally
            {
                this.MainForm.Cursor = original;
            }
        }

        /// <summary>
        /// Searches are limited to the current program class (batch or direct) and to dates between
        /// the company's StartDate and EndDate.
        /// </summary>
        public override void InitSearchCondition()
        {
            //検索条件初期化
            this.m_SearchCondition = new BEInputSlipAllocationCondition();
            this.m_SearchCondition.InputProgramClass = this.IsBatchAllocation
                ? InputProgramClass.BatchAllocation : InputProgramClass.DirectAllocation;
            this.m_SearchCondition.InputProgramClassOperator = WhereQueryOperator.Equal;
            this.m_SearchCondition.DateCollection.Add(base.XComp.Comp.StartDate);
            this.m_SearchCondition.DateCollection.Add(base.XComp.Comp.EndDate);
            this.m_SearchCondition.DateOperator = WhereQueryOperator.Between;
        }

        public override bool Search()
        {
            // The condition dialog is shown before the base search runs, with both flags false.
            this.ShowConditionDialog(false, false);
            return base.Search();
        }

        /// <summary>
        /// Asks for confirmation only when showMessage is true; declining returns false with
        /// nothing changed.
        /// </summary>
        public override bool Undo(bool showMessage)
        {
            if (showMessage)
            {
                if (!TormetoMessageBox.ShowQuestion(this.MainForm
                    , "入力前の状態に戻ります。編集中の内容を破棄してよろしいですか？"
                    , this.MainForm.ProgramName
                    , true))
                {
                    return false;
                }
            }
            // 修正中の編集状態を、終了したとみなす
            this.EndChanged();

            // 明細A,B,Cで各々もっている面積計算区分に、元の伝票の面積計算区分をセットし直す
            this.AllocationSplitMode = this.SelectedEntity.InputAllocationList[0].AllocationSplitMode;
            // 行連つなぎ情報の初期化
            this.InitializeJournalNumberDictionary();

            // ModifiedEntity is refilled from a clone, so later edits cannot alter
            // SelectedEntity's original allocations.
            A280InputEntity backupEntityForUndo = this.CreateCloneEntity(this.SelectedEntity);
            this.ModifiedEntity.InputAllocationList.Clear();
            this.ModifiedEntity.InputAllocationList.AddRange(backupEntityForUndo.InputAllocationList);
            // アクティブな明細情報
            this.MainForm.SetJournalClass(this.SelectedEntity.InputAllocationList[0].JournalClass);

            this.UpdateInputAllocationDictionary(this.SelectedEntity);

            // 修正モード以外（更新ボタンが押せるが新規状態）で元に戻すが実行されたケース（概算見積）
            if (this.IsBatchAllocation && this.State == JournalClientState.Created)
            {
                // 計算対象は、金額が０円でない伝票のみ
                List<AllocationKmkUniqueKey> allocationKmkUniqueKeyList = this.ModifiedEntity.InputAllocationList
                    .Where(target => target.Money != 0)
                    .Select(target => new AllocationKmkUniqueKey(target))
                    .ToList();
                this.UpdateAllocationTarget(allocationKmkUniqueKeyList, this.ModifiedEntity);
            }

            // 仕訳登録かつ状態が修正中でない時（元に戻すが実行されているかつ複数登録）
            if (this.IsDirectAllocation && this.State == JournalClientState.Created)
            {
                // In direct mode, links to electronic documents are cleared when undo runs in
                // Created state.
                this.ClearEDocLink();
            }

            this.InitializeMainForm(this.ModifiedEntity);

            this.InitializeFormTabControl();

            //画面の入力状態を変更する
            this.ReflectSlipStateOnForm();
            this.UpdateSelectedMgr();

            return true;
        }

        /// <summary>
        /// Saves a label change through CPJournalFactory. On error the result is returned and
        /// nothing local changes. On success the label is copied into the first allocation of
        /// SelectedEntity and of ModifiedEntity, into m_BEInputAllocation and into the given form
        /// row, so both entity lists must be non-empty.
        /// </summary>
        public BusinessEntityResult<BEJournalLabel> ModifyLabel(BEJournalLabel beJournalLabel, int row)
        {
            BusinessEntityResult<BEJournalLabel> result = CPJournalFactory.Create().ModifyLabel(this.ClientInfo.CallerId, beJournalLabel, this.XComp);
            if (result.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, result, this.MainForm.ProgramName);
                return result;
            }

            // 選択中のEntityのラベル修正
            UpdateLabel(this.SelectedEntity.InputAllocationList[0], result.Target);

            // 変更したEntityのラベル修正
            UpdateLabel(this.ModifiedEntity.InputAllocationList[0], result.Target);

            // Formのラベル修正
            UpdateLabel(this.m_BEInputAllocation, result.Target);
            this.MainForm.UpdateLocalLabel(result.Target, row);

            return result;
        }

        #endregion オーバーライドメソッド
    }
}
