/*
 * Registers new journal slips and applies edits to existing ones, either on the calling thread or
 * through a background worker whose inputs and outcomes travel in the shared JournalWorkerState
 * object. Create(bool, bool) checks and adjusts the slip, then either fills JournalWorkerState,
 * starts DoAsyncCreate and resets the form at once, or calls the journal service directly and does
 * the eDOC upload, reserve refresh and launch-context handling inline. ModifyFromWorker performs
 * the update, eDOC relinking and lock releases, and stores every result or exception on the state
 * instead of throwing. CreateCallback and ModifyCallback read that state, null the shared field
 * and queue UI work to MainForm with BeginInvoke. They send failures to ShowWorkerError and
 * secondary problems to ShowWorkerRelatedError.
 */
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.ClientProxy;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClCommon;
using TORMETO.EDocIntegration.Models;
using TORMETO.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.ClientTemplates;
using TORMETO.Acc.BusinessEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.A210
{
    public partial class Controller : JournalControllerBase<BEInputSlip>
    {
        /// <summary>
        /// 登録・更新処理の失敗時の処理
        /// </summary>
        /// <param name="journalWorkerState">ワーカの処理状況</param>
        private void ShowWorkerError(JournalWorkerState journalWorkerState)
        {
            // Reached through BeginInvoke from both callbacks when the main result is not usable.
            // After the warning it launches the current program again (ClientInfo.ProgramId) with
            // a KickInfoJournalError that carries everything the worker held.
            TormetoMessageBox.ShowExclamation(MainForm, String.Format(JournalCommonMessage.Exclamation.RegistrationFailure, MasterName), ClientInfo.Caption);

            // エラー伝票を渡して入力画面を起動する
            var kickInfo = new KickInfoJournalError();
            // The selected slip and the edited slip that failed are both passed, so the new
            // instance receives the slip as selected and the edited version that could not be
            // saved.
            kickInfo.SelectedInputSlip = journalWorkerState.SelectedEntity;
            kickInfo.ErrorInputSlip = journalWorkerState.ModifiedEntity;
            kickInfo.ErrorResult = journalWorkerState.Result;
            // The journal and reserve lock records are handed to the new instance along with the
            // slip; nothing here releases them.
            kickInfo.JournalLockRecord = journalWorkerState.JournalLock;
            kickInfo.ReserveLockRecord = journalWorkerState.ReserveLock;
            kickInfo.JournalEDocItems = journalWorkerState.EDocItems;
            ClientInfo.LaunchClient(ClientInfo.ProgramId, kickInfo, true);
        }

        /// <summary>
        /// 登録・更新処理に付随する処理のエラー表示
        /// </summary>
        /// <param name="journalWorkerState">ワーカの処理状況</param>
        private void ShowWorkerRelatedError(JournalWorkerState journalWorkerState)
        {
            // When ExistsRelatedError reports nothing, no box is shown. Otherwise each of the four
            // results below is checked on its own, so several boxes can appear one after another:
            // journal unlock, eDOC link, reserve fetch, reserve unlock.
            if (!journalWorkerState.ExistsRelatedError())
            {
                return;
            }

            // 伝票ロック解除のエラー
            if (journalWorkerState.JournalUnlockResult != null && journalWorkerState.JournalUnlockResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, journalWorkerState.JournalUnlockResult);
            }

            // eDOC 連動のエラー
            if (journalWorkerState.LinkFailureResult != null)
            {
                // ModifyFromWorker assigns LinkFailureResult only when a relink returned Error, so
                // a non-null value is enough here. The other three results are also checked for
                // Error status.
                TormetoBusinessErrorBox.Show(MainForm, journalWorkerState.LinkFailureResult);
            }

            // 予約データ取得のエラー
            if (journalWorkerState.ReserveResult != null && journalWorkerState.ReserveResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, journalWorkerState.ReserveResult);
            }

            // 予約データのロック解除のエラー
            if (journalWorkerState.ReserveUnlockResult != null && journalWorkerState.ReserveUnlockResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(MainForm, journalWorkerState.ReserveUnlockResult);
            }
        }

        /// <summary>
        /// 登録用の非同期処理コールバック処理
        /// <param name="result">非同期処理</param>
        /// </summary>
        private void CreateCallback(IAsyncResult result)
        {
            // 通信エラーの場合はここで例外処理
            if (JournalWorkerState.WorkerException != null)
            {
                // The state is cleared and the busy message hidden first, so later saves are taken.
                var createException = JournalWorkerState.WorkerException;
                JournalWorkerState = null;
                MainForm.BeginInvoke(new Action(MainForm.HideWorkerState));
                // ShowMainFormException is called directly on the callback's thread, not queued
                // with BeginInvoke like the other UI calls.
                ShowMainFormException(createException);
                return;
            }

            // 処理中メッセージ非表示
            MainForm.BeginInvoke(new Action(MainForm.HideWorkerState));

            // 開き処理終了
            var journalWorkerState = JournalWorkerState;
            // The state is copied into a local and the shared field nulled, so the rest of the
            // callback works on this snapshot even if a new save assigns JournalWorkerState
            // meanwhile.
            JournalWorkerState = null;

            // 成功した場合の前処理
            if (journalWorkerState.Result != null && journalWorkerState.Result.Status == BusinessStatus.Success)
            {
                // 登録・更新された仕訳IDの設定処理
                RegisteredJournalIdList.Add(journalWorkerState.Result.Target.Header.Id);

                // 予約データ情報の更新
                if (journalWorkerState.ReserveResult != null && journalWorkerState.ReserveResult.Target != null)
                {
                    // The refetched reserve replaces the entry with the same Id. If that reserve
                    // is not in ReserveList (index -1), nothing below is refreshed.
                    int index = ReserveList.FindIndex(target => target.Id == journalWorkerState.ReserveResult.Target.Id);
                    if (index != -1)
                    {
                        ReserveList[index] = journalWorkerState.ReserveResult.Target;
                        // JournalMasters is rebuilt from the cached master lists once the reserve
                        // entry has been replaced.
                        this.JournalMasters.Initialize(
                            KmkList,
                            null, // この版は予算科目を読まない（前の内容のまま）
                            HojoList,
                            BuList,
                            TaxClassList,
                            RemList);

                        //マスタ更新ダイアログのリストも更新する必要あり
                        if (this.MainForm.InvokeRequired)
                        {
                            // This code may run off the UI thread, so both refreshes are queued
                            // with BeginInvoke there and called directly otherwise. In both cases
                            // InitRefDialogItem runs before RefrectMaster.
                            MainForm.BeginInvoke(new Action(MainForm.InitRefDialogItem));
                            MainForm.BeginInvoke(new Action(MainForm.RefrectMaster));
                        }
                        else
                        {
                            MainForm.InitRefDialogItem();
                            MainForm.RefrectMaster();
                        }
                    }
                }

                // 前回登録伝票番号の表示
                if (AutoNumberMode)
                {
                    // Math.Log10(99999) is about 4.99999, which Convert.ToInt32 rounds to 5, so
                    // the registered number is passed with a width argument of 5.
                    string lastNumber = StringTool.PadLeftSpace(journalWorkerState.Result.Target.Header.Number.ToString(), Convert.ToInt32(Math.Log10(99999)));
                    // The label text is queued to the form with BeginInvoke, the same way as in
                    // the synchronous path.
                    MainForm.BeginInvoke(new Action<string>(MainForm.SetHeaderLabelInfoMessage), String.Format("前回登録伝票番号 [{0}]", lastNumber));

                }

                // A210/A220 日をまたがない設定の場合は、変更後日付を保持
                if (this.MainForm.ProgramId == "A210"
                    || this.MainForm.ProgramId == "A220")
                {
                    // 最終日付を設定
                    LastJournalDate = journalWorkerState.ModifiedEntity.Header.Date;
                }

                // 警告処理
                if (journalWorkerState.ExistsRelatedError())
                {
                    // Secondary warnings are queued only after the success bookkeeping above is
                    // done, so the slip counts as registered even if a box then reports an unlock
                    // or eDOC problem.
                    MainForm.BeginInvoke(new Action<JournalWorkerState>(ShowWorkerRelatedError), journalWorkerState);
                }

  
            }
            // 失敗した場合はエラー
            else
            {
                // A null result or any status other than Success ends up here, and no registered
                // id is recorded.
                MainForm.BeginInvoke(new Action<JournalWorkerState>(ShowWorkerError), journalWorkerState);
            }
        }

        /// <summary>
        /// 登録（非同期登録を含む）
        /// </summary>
        /// <param name="isShowMessage">メッセージを表示するか</param>
        /// <param name="tryAsyncRegister">非同期登録を試すか</param>
        /// <returns>保存の成否 ture:保存 false:保存失敗</returns>
        private bool Create(bool isShowMessage, bool tryAsyncRegister)
        {
            // リクエストの処理中・あるいは停止中
            if (this.AsyncRegistorType != AsyncRegistorType.IsNotAsyncRegister)
            {
                // Any AsyncRegistorType other than IsNotAsyncRegister refuses a new save and
                // returns false, leaving the slip as entered.
                TormetoMessageBox.ShowExclamation(this.MainForm, "登録中のため登録を実行できません。", ClientInfo.Caption);
                return false;
            }

            // The check uses EDocIntegratorForWorker, the same integrator that ModifyFromWorker
            // uploads through.
            if (this.EDocIntegratorForWorker.BatchJobStatus == BatchJobStatus.IntegrationIsClosed)
            {
                TormetoMessageBox.ShowExclamation(this.MainForm, "TORMETO eDOC 連動の画面を閉じてから実行してください。", ClientInfo.Caption);
                return false;
            }

            // The base Create runs first, and its false result stops the save before the cursor is
            // changed or the slip adjusted.
            if (!base.Create(isShowMessage))
            {
                return false;
            }

            // The cursor is saved before the try, so the finally block restores it on every return
            // path below, including the early returns.
            Cursor tempCursor = MainForm.Cursor;

            try
            {
                MainForm.Cursor = Cursors.WaitCursor;

                #region 登録調整処理

                // データ調整前処理
                AdjustData(ModifiedEntity, false);

                // 削除行と移動先行番号のDictionaryを作成
                var changedLineNumberDict = this.ModifiedEntity.DataList.ToDictionary(data => data.LineNumber, data => this.ModifiedEntity.DataList.IndexOf(data) + 1);

                // 仕訳番号変更フラグ
                ModifiedEntity.ChangeJournalNumber = (ModifiedEntity.Header.Number != JournalNumberOriginal);

                #endregion 登録調整処理

                #region  非同期登録

                // Async registration needs all three conditions. The Create(bool) override always
                // passes false for tryAsyncRegister, so calls through it always take the
                // synchronous path.
                if (tryAsyncRegister && IsAsyncRegister && !this.IsLaunchedByClient)
                {
                    if (EDocUploadDataArea.Enabled)
                    {
                        EDocItems.ForEach(eDocitem =>
                        {
                            if (eDocitem.CurrentLineNumber != 0)
                            {
                                eDocitem.CurrentLineNumber = changedLineNumberDict[eDocitem.CurrentLineNumber];
                            }
                        });
                    }

                    // 非同期登録する
                    JournalWorkerState = new JournalWorkerState();
                    JournalWorkerState.SelectedEntity = SelectedEntity;
                    // ModifiedEntity is handed over by reference. The form switches to a new
                    // initial entity below, so it no longer edits this object.
                    JournalWorkerState.ModifiedEntity = ModifiedEntity;
                    // The reserve lock moves into the worker state, and the field is nulled after
                    // the worker starts, so the form no longer holds it.
                    JournalWorkerState.ReserveLock = m_ReseveExclusiveRecord;
                    // EDocItems is copied into a new list, so later changes to the form's list do
                    // not change which items the worker sees. The item objects themselves are
                    // shared.
                    JournalWorkerState.EDocItems = new List<JournalEDocItem>(EDocItems);

                    // 非同期処理呼び出し
                    this.DoAsyncCreate();

                    // 作成後の初期化
                    m_ReseveExclusiveRecord = null;
                    // The form is reset and true returned before the server has answered. Success
                    // or failure is reported later through JournalWorkerState.
                    var initialEntity = this.CreateInitialEntity();
                    this.UpdateActiveEntity(initialEntity, initialEntity.SlipState);
                    return true;

                }

                #endregion 非同期登録

                #region 同期処理
                // 登録処理
                var result = CPJournalFactory.Create().Create(ClientInfo.CallerId, ModifiedEntity);
                // On Error the box is shown and false returned. ModifiedEntity stays on screen,
                // and nothing is added to RegisteredJournalIdList.
                if (result.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, result, MainForm.ProgramName);
                    return false;
                }

                // 登録された仕訳IDの設定処理
                RegisteredJournalIdList.Add(result.Target.Header.Id);

                #region 仕訳の登録が成功した場合の処理

                #region  eDOC 関連処理
                // 行連動書類ボタンが表示されている場合
                if (EDocUploadDataArea.Enabled)
                {
                    // 伝票調整時に明細行番号が変更になるので、更新された仕訳明細行番号を反映させる
                    EDocItems.ForEach(eDocItem =>
                    {
                        if (eDocItem.CurrentLineNumber != 0)
                        {
                            eDocItem.CurrentLineNumber = changedLineNumberDict[eDocItem.CurrentLineNumber];
                            eDocItem.LinkDetailId = result.Target.DataList[eDocItem.CurrentLineNumber - 1].RemId;
                        }
                    });

                    //アップロード処理
                    EDocIntegrator.BatchJob(new EDocBatchJobUserState(
                        result.Target,
                        result.Target,
                        EDocItems), ShowUI.EDocBatchJobPreserveConnection, null);

                    // ワーカーが終了していることを確認する
                    EDocIntegrator.JoinBatchJob();
                }

                #endregion  eDOC 関連処理

                // 登録者IDを保持しておく
                if (!m_InputUserList.Exists(inputUserId => inputUserId == this.LogOnUser.Id))
                {
                    // Exists keeps the user list free of duplicates, so each user id is stored
                    // once.
                    m_InputUserList.Add(this.LogOnUser.Id);
                }

                // 予約解除
                UnlockReserve();

                #region 参考情報と予約データ情報の更新

                // 参考入力の場合は予約データ情報を更新する
                if (result.Target.Header.AuxiliaryInputMode == AuxiliaryInputMode.Reserve)
                {
                    // 入力済みの予約仕訳を取得し直す
                    var getReserveResult = CPReserveFactory.Create().Get(ClientInfo.CallerId, result.Target.ReserveId, false);
                    // A failed reserve refetch only shows a box. The journal is already
                    // registered, so the method carries on and still returns true.
                    if (getReserveResult.Status == BusinessStatus.Error)
                    {
                        TormetoBusinessErrorBox.Show(this.MainForm, getReserveResult, MainForm.ProgramName);
                    }
                    else if(getReserveResult.Target != null)
                    {
                        int index = ReserveList.FindIndex(target => target.Id == getReserveResult.Target.Id);
                        if (index != -1)
                        {
                            // As in CreateCallback, the reserve entry with the same Id is replaced
                            // and the masters and dialogs are refreshed. A reserve not found in
                            // ReserveList is skipped.
                            ReserveList[index] = getReserveResult.Target;
                            this.JournalMasters.Initialize(
                                KmkList,
                                null, // この版は予算科目を読まない（前の内容のまま）
                                HojoList,
                                BuList,
                                TaxClassList,
                                RemList);

                            //マスタ更新ダイアログのリストも更新する必要あり
                            if (this.MainForm.InvokeRequired)
                            {
                                MainForm.BeginInvoke(new Action(MainForm.InitRefDialogItem));
                                MainForm.BeginInvoke(new Action(MainForm.RefrectMaster));
                            }
                            else
                            {
                                MainForm.InitRefDialogItem();
                                MainForm.RefrectMaster();
                            }
                        }
                    }
                }

                #endregion 参考情報と予約データ情報の更新

                // A210/A220 日をまたがない設定の場合は、変更後日付を保持
                if (this.MainForm.ProgramId == "A210"
                    || this.MainForm.ProgramId == "A220")
                {
                    // Uses ModifiedEntity's date here, while the async path takes it from the
                    // worker state's ModifiedEntity. Either way it is the date as edited, not a
                    // date returned by the server.
                    LastJournalDate = ModifiedEntity.Header.Date;
                }

                // 前回登録伝票番号の表示
                if (AutoNumberMode)
                {
                    // Same width computation as in CreateCallback: Log10(99999) rounds to 5.
                    string lastNumber = StringTool.PadLeftSpace(result.Target.Header.Number.ToString(), Convert.ToInt32(Math.Log10(99999)));
                    MainForm.BeginInvoke(new Action<string>(MainForm.SetHeaderLabelInfoMessage), String.Format("前回登録伝票番号 [{0}]", lastNumber));
                }

                // ジャーナル一覧から起動されている場合は、リストの１番目から削除
                // 返り値判定は 不要
                if (this.IsLaunchedWithJournalList)
                {
                    // The first kicked slip is the one just saved, so it is dropped from the
                    // queue. The count check further down decides whether the form closes.
                    KickedInputSlipList.RemoveAt(0);
                }

                #region 初期化

                // 作成後の初期化
                BEInputSlip initEntity = CreateInitialEntity();
                // The form is reset before the launch-context checks, so when it stays open it
                // already shows a blank slip.
                UpdateActiveEntity(initEntity, initEntity.SlipState);

                #endregion 初期化

                #region 呼出されていた場合の前処理

                // 他プログラムからの呼び出し元が存在する場合
                if (IsLaunchedByReport)
                {
                    // フォーカスアウト処理
                    MainForm.FocusOut();

                    // The launching report receives a clone of the registered slip, then the form
                    // closes and true is returned without reaching the later checks.
                    ClientInfo.UpdateMultipleClients(new string[] { LaunchedByReportProgramId }, result.Target.Clone());
                    (MainForm as Form).Close();
                    return true;
                }

                #endregion 呼出されていた場合の前処理

                #region エラー仕訳一覧から起動されていた場合の処理

                // Handled like the report case, but the program notified is the one in
                // ClientInfo.InvocationChain.
                if (IsLaunchedByErrorJournal)
                {
                    // フォーカスアウト処理
                    MainForm.FocusOut();

                    // 呼び出し元へ通知して終了
                    ClientInfo.UpdateMultipleClients(new string[] { ClientInfo.InvocationChain.ProgramId }, result.Target.Clone());
                    (MainForm as Form).Close();
                    return true;
                }

                // ジャーナル一覧から起動されていた際、登録する伝票がなくなれば終了しておく
                if (IsLaunchedWithJournalList && KickedInputSlipList.Count == 0)
                {
                    // フォーカスアウト処理
                    MainForm.FocusOut();
                    // Only when the last kicked slip has been saved: the user is told and the form
                    // closes.
                    TormetoMessageBox.ShowInformation(MainForm, "他処理から渡された伝票の登録がすべて終了しました。", ClientInfo.Caption);
                    (MainForm as Form).Close();
                    return true;
                }
                #endregion エラー仕訳一覧から起動されていた場合の処理

                #endregion 仕訳の登録に成功した場合の処理す

                #endregion  同期処理
            }
            finally
            {
                // Restores the saved cursor on every exit, including early returns and exceptions.
                MainForm.Cursor = tempCursor;
            }

            // Reached when the synchronous save succeeded and the form stays open for the next
            // slip.
            return true;
        }

        /// <summary>
        /// 登録
        /// </summary>
        /// <param name="isShowMessage">メッセージを表示するか</param>
        /// <returns>保存の成否 ture:保存 false:保存失敗</returns>
        protected override bool Create(bool isShowMessage)
        {
            // Passes false for tryAsyncRegister, so the base entry point always registers
            // synchronously.
            return Create(isShowMessage, false);
        }

        #region 更新処理

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="journalWorkerState">更新ワーカに渡す値を格納するオブジェクト</param>
        private void ModifyFromWorker(JournalWorkerState journalWorkerState)
        {
            // This method never throws. Any exception is stored in WorkerException, which
            // ModifyCallback checks before anything else.
            try
            {
                // 更新
                journalWorkerState.Result = CPJournalFactory.Create().Modify(ClientInfo.CallerId, journalWorkerState.ModifiedEntity, true);
                // On an Error result it returns at once. No eDOC work, unlock or reserve fetch is
                // done, and those fields of the state stay null.
                if (journalWorkerState.Result.Status == BusinessStatus.Error)
                {
                    return;
                }

                // 新規で eDOC 連動がある場合
                bool eDocUploadDataAreaEnabled = false;
                EDocIntegrator tempEDocIntegrator = null;
                // Enabled and the integrator are read together inside a lock on m_EDocObject. Only
                // these local copies are used after that.
                lock (m_EDocObject)
                {
                    eDocUploadDataAreaEnabled = EDocUploadDataArea.Enabled;
                    tempEDocIntegrator = EDocIntegratorForWorker;
                }
                if (eDocUploadDataAreaEnabled)
                {
                    // LinkDetailID を登録したモノにする
                    journalWorkerState.EDocItems
                        .FindAll(eDocItem => eDocItem.IsChangedLineNumberFromRegisteredRowToInsertedRow)
                        .ForEach(target =>
                        {
                            // Only items whose row moved from a registered row to an inserted row
                            // are relinked. Each failure overwrites LinkFailureResult, so the last
                            // one is kept, and the remaining items are still processed.
                            BusinessResult result = ChangeLinkDetailIdAfterModify(target, journalWorkerState.ModifiedEntity, journalWorkerState.Result.Target);
                            if (result.Status == BusinessStatus.Error)
                            {
                                journalWorkerState.LinkFailureResult = result;
                            }
                        });
                    journalWorkerState.EDocItems.ForEach(eDocItem => {
                        if (eDocItem.CurrentLineNumber != 0)
                        {
                            eDocItem.LinkDetailId = journalWorkerState.Result.Target.DataList[eDocItem.CurrentLineNumber - 1].RemId;
                        }
                    });

                    // eDOC の更新バッチ処理開始
                    tempEDocIntegrator.Items.Clear();
                    // The integrator's item list is cleared and refilled with this save's document
                    // items before the batch job starts.
                    tempEDocIntegrator.Items.AddRange(
                        journalWorkerState.EDocItems
                        .Select(eDocItem => eDocItem.DocumentItem));
                    Point lowerRightPoint = Point.Empty;
                    // This code runs on the worker, so PanelLowerRightPoint is read on the UI
                    // thread with a blocking Invoke. The value is captured for the placement
                    // callback below.
                    this.MainForm.Invoke(new Action(() =>
                    {
                        lowerRightPoint = MainForm.PanelLowerRightPoint;
                    }));
                    tempEDocIntegrator.BatchJob(new EDocBatchJobUserState(
                        journalWorkerState.Result.Target,
                        journalWorkerState.Result.Target,
                        journalWorkerState.EDocItems), ShowUI.ProgressOnly,
                        args =>
                        {
                            // The progress window's lower-right corner is placed at the panel's
                            // lower-right point. With the point at (800, 600) and a 300 by 100
                            // window, it sits at (500, 500).
                            args.Location = new Point(
                                lowerRightPoint.X - args.Size.Width,
                                lowerRightPoint.Y - args.Size.Height);
                        });

                    // ワーカーが終了していることを確認する
                    tempEDocIntegrator.JoinBatchJob();
                }

                // 伝票ロック解除
                journalWorkerState.JournalUnlockResult = Unlock(journalWorkerState.JournalLock);

                // 参考貸借情報を取得
                // 合わせて、返す必要があるので、キープしておく
                if (journalWorkerState.Result.Target.Header.AuxiliaryInputMode == AuxiliaryInputMode.Reserve &&
                    journalWorkerState.Result.Target.ReserveId != 0)
                {

                    // The reserve is fetched only for reserve-mode slips with a nonzero ReserveId.
                    // The result is kept on the state so the callback can replace the ReserveList
                    // entry.
                    journalWorkerState.ReserveResult =
                        CPReserveFactory.Create().Get(
                            ClientInfo.CallerId,
                            journalWorkerState.Result.Target.ReserveId,
                            false);
                }

                // 予約データのロック解除
                if (journalWorkerState.ReserveLock != null)
                {
                    // A reserve unlock is attempted only when a reserve lock was handed to the
                    // worker.
                    journalWorkerState.ReserveUnlockResult = Unlock(this.JournalWorkerState.ReserveLock);
                }
            }
            catch (Exception exception)
            {
                // Everything done before the exception stays on the state, but the callback checks
                // only the exception and discards the rest.
                journalWorkerState.WorkerException = exception;
            }
        }

        /// <summary>
        /// 仕訳更新後のeDOC連携行IDを採番し直す
        /// </summary>
        /// <param name="journalEDocItem">eDOC連携情報</param>
        /// <param name="adjustedModifiedEntity">データ調整後の更新仕訳</param>
        /// <param name="modifyResult">削除行が解消された更新仕訳</param>
        /// <returns>結果</returns>
        private BusinessResult ChangeLinkDetailIdAfterModify(
            JournalEDocItem journalEDocItem,
            BEInputSlip adjustedModifiedEntity,
            BEInputSlip modifyResult)
        {
            // An empty BusinessResult comes back both when the item was relinked and when it was
            // only marked Error. A returned Error always comes straight from Get, Find or
            // ChangeLinkDetailId.
            var result = CPEDocLinkFactory.Create().Get(
                ClientInfo.CallerId,
                journalEDocItem.EDocLinkId,
                false);
            if (result.Status == BusinessStatus.Error)
            {
                // A Get error with the normal BCEDL code is handled at item level: the item is
                // marked Error and an empty result is returned. Any other error is passed back.
                if (result.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.EDocLinkGet, ErrorType.Normal, "BCEDL"))
                {
                    journalEDocItem.State = DocumentItemState.Error;
                    return new BusinessResult();
                }
                else
                    return result;
            }

            // 見つかったなら元のIDで調査
            var getEDocLink = result.Target;
            // A LinkDetailId of zero skips the row translation and is used as is in the search
            // below.
            int searchDetailId = getEDocLink.LinkDetailId;

            // 行IDがあったか
            if (searchDetailId != 0)
            {
                // 更新前仕訳の行IDから行番号を求める
                // 無いことは無いはずだけどnullチェックは入れておきます。
                int lineNumber = adjustedModifiedEntity.DataList.FindIndex(data => data.RemId == getEDocLink.LinkDetailId) + 1;
                if (lineNumber == 0)
                {
                    journalEDocItem.State = DocumentItemState.Error;
                    return new BusinessResult();
                }
                // 更新前仕訳の行番号から更新後仕訳の行IDを求める
                searchDetailId = modifyResult.DataList.First(data => data.LineNumber == lineNumber).RemId;
            }

            // 更新前の eDOC連携テーブル に 更新後の仕訳IDと更新後の仕訳の行IDの情報が存在するか
            var findResult = CPEDocLinkFactory.Create().Find(
                    ClientInfo.CallerId,
                    new BEEDocLinkCondition
                    {
                        LinkType = EDocLinkType.Journal,
                        LinkId = modifyResult.Header.Id,
                        LinkDetailId = searchDetailId,
                        URL = journalEDocItem.Url
                    });
            // Unlike Get and ChangeLinkDetailId, any Find error is returned as it is, with no
            // item-level special case.
            if (findResult.Status == BusinessStatus.Error)
            {
                return findResult;
            }
            // 見つかった場合
            var eDocLink = findResult.Target.FirstOrDefault();
            if (eDocLink != null)
            {
                // The stored link is pointed at the result row at the item's current 1-based line,
                // which ModifyFromWorker also uses when it sets LinkDetailId afterwards.
                eDocLink.LinkDetailId = modifyResult.DataList[journalEDocItem.CurrentLineNumber - 1].RemId;

                var changeResult = CPEDocLinkFactory.Create().ChangeLinkDetailId(
                    ClientInfo.CallerId,
                    eDocLink);
                if (changeResult.Status == BusinessStatus.Error)
                {
                    // As with Get, only the normal BCEDL code is turned into an item-level Error.
                    // Other failures are returned to the worker.
                    if (changeResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.EDocLinkChangeLinkDetailId, ErrorType.Normal, "BCEDL"))
                    {
                        journalEDocItem.State = DocumentItemState.Error;
                        return new BusinessResult();
                    }
                    else
                        return changeResult;
                }
            }
            else
            {
                // No link exists under the new journal id with this row and URL, so the item is
                // marked Error rather than failing the whole update.
                journalEDocItem.State = DocumentItemState.Error;
                return new BusinessResult();
            }

            return new BusinessResult();
        }

        /// <summary>
        /// 更新処理（非同期実行）
        /// </summary>
        /// <param name="asyncResult">非同期実行した更新処理のステータス</param>
        private void ModifyCallback(IAsyncResult asyncResult)
        {
            // 更新処理で起きた例外を処理する
            if (JournalWorkerState.WorkerException != null)
            {
                // 通信エラーの場合はここで例外処理
                var modifyException = JournalWorkerState.WorkerException;
                JournalWorkerState = null;
                MainForm.BeginInvoke(new Action(MainForm.HideWorkerState));
                // The exception is shown directly on the callback's thread, after the shared state
                // has been cleared.
                ShowMainFormException(modifyException);
                return;
            }
            // 更新時に表示した処理中メッセージを非表示にします。
            MainForm.BeginInvoke(new Action(MainForm.HideWorkerState));

            // 開き処理終了
            var journalWorkerState = JournalWorkerState;
            // The snapshot is taken and the field nulled before any further work, the same as in
            // CreateCallback.
            JournalWorkerState = null;

            // 更新が成功した場合
            if (journalWorkerState.Result != null && journalWorkerState.Result.Target != null)
            {
                // Entries equal to the result's OrgId or OldId are removed before its Id is added,
                // so the list holds the updated slip's current id.
                RegisteredJournalIdList.RemoveAll(
                    targetId => targetId == journalWorkerState.Result.Target.Header.OrgId ||
                        targetId == journalWorkerState.Result.Target.Header.OldId);
                RegisteredJournalIdList.Add(journalWorkerState.Result.Target.Header.Id);

                // 予約情報を更新する
                if (journalWorkerState.ReserveResult != null && journalWorkerState.ReserveResult.Target != null)
                {
                    // Unlike CreateCallback, JournalMasters is not rebuilt here. Only the
                    // ReserveList entry and the dialog lists are refreshed.
                    int index = ReserveList.FindIndex(target => target.Id == journalWorkerState.ReserveResult.Target.Id);
                    if (index != -1)
                    {
                        ReserveList[index] = journalWorkerState.ReserveResult.Target;
                        //マスタ更新ダイアログのリストも更新する必要あり
                        if (this.MainForm.InvokeRequired)
                        {
                            MainForm.BeginInvoke(new Action(MainForm.InitRefDialogItem));
                            MainForm.BeginInvoke(new Action(MainForm.RefrectMaster));
                        }
                        else
                        {
                            MainForm.InitRefDialogItem();
                            MainForm.RefrectMaster();
                        }
                    }
                }

                // 登録者IDを保持しておく
                if (!m_InputUserList.Exists(inputUserId => inputUserId == this.LogOnUser.Id))
                {
                    // Exists keeps the user id from being added twice.
                    m_InputUserList.Add(this.LogOnUser.Id);
                }

                // 選択中の伝票が更新した伝票のままであれば、更新結果を表示する
                if (SelectedEntity == journalWorkerState.ModifiedEntity)
                {

                    // The comparison is by reference, so the result is shown only if the user
                    // still has the exact object that was sent. Invoke blocks until the form has
                    // updated.
                    if (this.MainForm.InvokeRequired)
                    {
                        MainForm.Invoke(new Action<BEInputSlip, SlipState>(UpdateActiveEntity), journalWorkerState.Result.Target, journalWorkerState.Result.Target.SlipState);
                    }
                    else
                    {
                        UpdateActiveEntity(journalWorkerState.Result.Target, journalWorkerState.Result.Target.SlipState);
                    }
                }

                // 警告処理
                if (journalWorkerState.ExistsRelatedError())
                {
                    // Secondary warnings are queued after the result has been displayed.
                    MainForm.BeginInvoke(new Action<JournalWorkerState>(ShowWorkerRelatedError), journalWorkerState);
                }

            }
            // 失敗した場合はエラー
            else
            {
                // Success here is judged by a non-null Target, not by the Status value.
                MainForm.BeginInvoke(new Action<JournalWorkerState>(ShowWorkerError), journalWorkerState);
            }
        }

        /// <summary>
        /// 非同期処理を実行
        /// </summary>
        private void DoAsyncModify()
        {
            // The busy display is shown before the worker starts, and both callbacks hide it with
            // HideWorkerState.
            this.MainForm.ShowWorkerState();
            // The delegate's BeginInvoke runs ModifyAction on a thread-pool thread and calls
            // ModifyCallback on that thread when it finishes, which is why the callback queues its
            // UI work to MainForm.
            ModifyAction.BeginInvoke(JournalWorkerState, ModifyCallback, null);
        }

        #endregion 更新処理
    }
}
