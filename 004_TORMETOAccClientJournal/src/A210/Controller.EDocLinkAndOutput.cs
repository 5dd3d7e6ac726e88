/*
 * Keeps each attached document's link to the journal slip in step with the slip's lines, reloads
 * those links from the server, and opens the journal output-condition dialogs. When a document is
 * moved to another line, ChangeEDocItemsLineNumberModify sorts the old and new lines into saved
 * rows (with a detail ID) and inserted rows (RemId 0). It then passes the change to the
 * server-side relink path, the immediate upload job, or a local-only update. EDocIntegrator.Items
 * and EDocItems are filled together by RefreshEDockLink, and the other methods find a
 * JournalEDocItem by matching its DocumentItem. LoadOutputCondition must run before either dialog
 * method, because both read OutputCondition and the controller built from it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A210
{
    public partial class Controller : TORMETO.Acc.ClTools.JournalControllerBase<BEInputSlip>
    {
        #region eDocLinkCtrlEvetnHandler

        /// <summary>
        /// eDOC登録処理
        /// </summary>
        /// <param name="e"></param>
        private void ChangeEDocItemsLineNumberRefer(ItemLineNumberChangedEventArgs e)
        {
            // 更新後の明細行明細ID
            Int32 linkDetailId = e.NewValue == 0
                                      ? 0
                                      : this.ModifiedEntity.DataList.First(data => data.LineNumber == e.NewValue).
                                            RemId;
            // 取得
            var findResult =
                CPEDocLinkFactory.Create()
                    .Find(this.ClientInfo.CallerId,
                          new BEEDocLinkCondition()
                          {
                              LinkType = EDocLinkType.Journal,
                              LinkId = ModifiedEntity.Header.Id,
                              LinkDetailId = linkDetailId,
                              URL = e.Item.Url
                          });
            // If the lookup fails, the error is shown and e.Cancel is set, so the line change is
            // rejected and the link is left as it was.
            if (findResult.Status == BusinessStatus.Error)
            {
                TormetoBusinessErrorBox.Show(this.MainForm, findResult, this.MainForm.ProgramName);
                e.Cancel = true;
                return;
            }
            // 登録されていた場合
            var eDocItem = this.EDocItems.First(item => item.DocumentItem == e.Item);
            // A non-empty result means the server already has a link for this URL on the target
            // line, or on the slip header when NewValue is 0.
            if (findResult.Target.Count > 0)
            {
                //検索一致したら、近づける
                if (findResult.Target.Any(eDocItem.EqualsEDocLinkId))
                {
                    // The found link is this item's own link, so the item takes the server copy
                    // and returns without calling ChangeLinkDetailId.
                    eDocItem.UpdateEDocLink(
                        findResult.Target.First(eDocLink => eDocItem.EqualsEDocLinkId(eDocLink)));
                    return;
                }
                //一致しなかった場合はエラー
                var rowName = (e.NewValue == 0) ? "伝票" : string.Format("{0}行目", e.NewValue);
                // The link found belongs to another record, so moving this one would put two links
                // to the same document on one line; the message says another user may have changed
                // the links.
                TormetoMessageBox.ShowExclamation(this.MainForm,
                    rowName + "に同じドキュメントへのリンクが重複してしまうため、明細行を変更できません。" + Environment.NewLine +
                    "他のユーザーによってeDOC連動が変更された可能性があります。", ClientInfo.Caption);
                // Cancelling here rejects the change in the same way as a lookup failure.
                e.Cancel = true;
                return;
            }
            // 更新用リンクへ修正
            var eDocLinkForChangeLinkDetailId = eDocItem.CreateEDocLinkForChangeLinkDetailId(linkDetailId);
            // 変更実行
            var changeLinkResult = CPEDocLinkFactory.Create().ChangeLinkDetailId(this.ClientInfo.CallerId, eDocLinkForChangeLinkDetailId);
            // エラーチェック
            if (changeLinkResult.Status == BusinessStatus.Error)
            {
                // Only this particular duplication error makes the code fall back to uploading the
                // item again; any other error is shown and the change is cancelled.
                if (changeLinkResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Duplication,
                    ErrorType.CodeUnique, "BCEDL"))
                //重複エラーは登録処理を行う。
                {
                    // State, line and detail ID are set before the job runs, so the upload
                    // registers the document against the new line.
                    eDocItem.State = DocumentItemState.AddingToUpload;
                    eDocItem.CurrentLineNumber = e.NewValue;
                    eDocItem.LinkDetailId = linkDetailId;
                    // The list is cleared before the add, so the immediate job handles only this
                    // one document.
                    m_EDocIntegratorForImmediateJob.Items.Clear();
                    m_EDocIntegratorForImmediateJob.Items.Add(eDocItem.DocumentItem);
                    {
                        // The user state holds a snapshot of both entities and of the EDocItems
                        // list as they are at this moment.
                        m_EDocIntegratorForImmediateJob.BatchJob(new EDocBatchJobUserState(this.SelectedEntity,
                            this.ModifiedEntity, this.EDocItems), ShowUI.Show, null);
                        // The job is joined before UploadSetting is read, so the check below sees
                        // the setting as the job left it.
                        this.m_EDocIntegratorForImmediateJob.JoinBatchJob();
                        // A null UploadSetting after the job means the upload did not go ahead;
                        // the item is removed from the lists and the line change is cancelled.
                        if (m_EDocIntegratorForImmediateJob.UploadSetting == null)
                        {
                            this.RemoveEDocItemsByUploadSettingIsNull(eDocItem.DocumentItem);
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, changeLinkResult, this.MainForm.ProgramName);
                    e.Cancel = true;
                }
                // Every error branch returns here, so UpdateEDocLink below runs only after a
                // successful ChangeLinkDetailId.
                return;
            }
            // 正常終了した場合は、返却された判をセットしなおす
            eDocItem.UpdateEDocLink(changeLinkResult.Target);
        }

        /// <summary>
        /// eDOC登録処理
        /// </summary>
        /// <param name="e"></param>
        private void ChangeEDocItemsLineNumberModify(ItemLineNumberChangedEventArgs e)
        {
            // 更新前の明細行明細ID
            Int32 oldLinkDetailId = e.OldValue == 0
                ? 0
                : this.ModifiedEntity.DataList.First(data => data.LineNumber == e.OldValue).
                      RemId;

            // 更新後の明細行明細ID
            Int32 newLinkDetailId = e.NewValue == 0
                ? 0
                : this.ModifiedEntity.DataList.First(data => data.LineNumber == e.NewValue).
                      RemId;
            // An inserted row has a line number but no RemId yet, because it has not been saved.
            // For example, OldValue 2 on a row with RemId 0 makes oldRowInserted true. The slip
            // header (0) never counts as inserted.
            bool oldRowInserted = e.OldValue != 0 && oldLinkDetailId == 0;
            bool newRowInserted = e.NewValue != 0 && newLinkDetailId == 0;
            // When both rows are inserted, no server ID is involved on either side, so nothing is
            // done here.
            if (!(oldRowInserted && newRowInserted))
            {
                // Both sides are the header or saved rows, so the server link is found and moved
                // directly.
                if (!oldRowInserted && !newRowInserted)
                {
                    ChangeEDocItemsLineNumberRefer(e);
                }
                else if (oldRowInserted && !newRowInserted)
                {
                    // The document moves from an unsaved row to a saved row that has a real detail
                    // ID.
                    ChangeEDocItemsLineNumberModifyFromInsertedRowToRegisteredRow(e, newLinkDetailId);
                }
                else
                {
                    // Only the new row is unsaved, so the link cannot be moved on the server yet.
                    ChangeEDocItemsLineNumberModifyFromRegisteredRowToInsertedRow(e, newLinkDetailId);
                }
            }
        }

        /// <summary>
        /// eDOC登録処理
        /// </summary>
        /// <param name="e"></param>
        private void ChangeEDocItemsLineNumberModifyFromInsertedRowToRegisteredRow(ItemLineNumberChangedEventArgs e, Int32 newLinkDetailId)
        {
            // An item that is not Synced still has its link data held locally, so only the line
            // and detail ID change and the upload job is run again.
            if (e.Item.State != DocumentItemState.Synced)
                //  状態が作成前 / 更新作業中 / 削除待機中の場合は、
                //  EDocManageにてリンク情報が保存されているため、行番号のみ変更を行う。
            {
                // 明細行を変更したeDOC明細行を取得
                var eDocItem = this.EDocItems.First(item => item.DocumentItem == e.Item);
                // Line and detail ID are set before the job so that it uses the new row.
                eDocItem.CurrentLineNumber = e.NewValue;
                eDocItem.LinkDetailId = newLinkDetailId;
                // The integrator list is reset so the job processes this item alone.
                m_EDocIntegratorForImmediateJob.Items.Clear();
                m_EDocIntegratorForImmediateJob.Items.Add(eDocItem.DocumentItem);
                {
                    // The snapshot of the current entities and items is passed as the job's user
                    // state.
                    m_EDocIntegratorForImmediateJob.BatchJob(new EDocBatchJobUserState(this.SelectedEntity,
                        this.ModifiedEntity, this.EDocItems), ShowUI.Show, null);
                    // The job is joined before its UploadSetting is checked.
                    this.m_EDocIntegratorForImmediateJob.JoinBatchJob();
                    // With no UploadSetting, the item is dropped and the move is cancelled.
                    if (m_EDocIntegratorForImmediateJob.UploadSetting == null)
                    {
                        this.RemoveEDocItemsByUploadSettingIsNull(eDocItem.DocumentItem);
                        e.Cancel = true;
                        return;
                    }
                }
            }
            else
            // 状態が登録済の場合は、かつて保存したリンク情報は無いため、
            // eDocManageよりリンク情報を取得し、リンク情報を更新を行う。
            {
                // 取得
                var getLinkResult =
                    CPEDocLinkFactory.Create().
                        Find(this.ClientInfo.CallerId, new BEEDocLinkCondition()
                                                           {
                                                               LinkType = EDocLinkType.Journal,
                                                               LinkId = ModifiedEntity.Header.Id,
                                                               LinkDetailId = newLinkDetailId,
                                                               URL = e.Item.Url
                                                           }
                                      );
                // A Synced item has no local link data, so the server is queried for the target
                // line; on error the move is cancelled.
                if (getLinkResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, getLinkResult, this.MainForm.ProgramName);
                    e.Cancel = true;
                    return;
                }
                // 登録されていた場合
                var eDocItem = this.EDocItems.First(item => item.DocumentItem == e.Item);
                // Same rule as ChangeEDocItemsLineNumberRefer: if a link for this URL already
                // exists on the target row, it is either this item's own link or a clash.
                if (getLinkResult.Target.Count > 0)
                {
                    //検索一致したら、近づける
                    if (getLinkResult.Target.Any(eDocLink => eDocItem.EqualsEDocLinkId(eDocLink)))
                    {
                        // The item's own link is already on the target row, so the item adopts it
                        // and no change call is made.
                        eDocItem.UpdateEDocLink(
                            getLinkResult.Target.First(eDocLink => eDocItem.EqualsEDocLinkId(eDocLink)));
                        return;
                    }
                    //一致しなかった場合はエラー
                    var rowName = (e.NewValue == 0) ? "伝票" : string.Format("{0}行目", e.NewValue);
                    // Another link to the same document already sits on that line, so the move is
                    // refused with the same message as the other path.
                    TormetoMessageBox.ShowExclamation(this.MainForm,
                        rowName + "に同じドキュメントへのリンクが重複してしまうため、明細行を変更できません。" + Environment.NewLine +
                        "他のユーザーによってeDOC連動が変更された可能性があります。", ClientInfo.Caption);
                    e.Cancel = true;
                    return;
                }
                // 更新用リンクへ修正
                var eDocLinkId = eDocItem.CreateEDocLinkForChangeLinkDetailId(newLinkDetailId);
                // 変更実行
                var changeLinkResult = CPEDocLinkFactory.Create().ChangeLinkDetailId(this.ClientInfo.CallerId, eDocLinkId);
                // エラーチェック
                if (changeLinkResult.Status == BusinessStatus.Error)
                {
                    // Only the duplication error code leads to re-uploading the item; any other
                    // error is shown to the user.
                    if (changeLinkResult.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.Duplication,
                        ErrorType.CodeUnique, "BCEDL"))
                    //重複エラーは登録処理を行う。
                    {
                        // The item is marked for upload with the new row's line and detail ID
                        // before the immediate job runs.
                        eDocItem.State = DocumentItemState.AddingToUpload;
                        eDocItem.CurrentLineNumber = e.NewValue;
                        eDocItem.LinkDetailId = newLinkDetailId;
                        m_EDocIntegratorForImmediateJob.Items.Clear();
                        m_EDocIntegratorForImmediateJob.Items.Add(eDocItem.DocumentItem);
                        {
                            m_EDocIntegratorForImmediateJob.BatchJob(new EDocBatchJobUserState(this.SelectedEntity,
                                this.ModifiedEntity, this.EDocItems), ShowUI.Show, null);
                            this.m_EDocIntegratorForImmediateJob.JoinBatchJob();
                            if (m_EDocIntegratorForImmediateJob.UploadSetting == null)
                            {
                                this.RemoveEDocItemsByUploadSettingIsNull(eDocItem.DocumentItem);
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Any other server error cancels the move after it is shown.
                        TormetoBusinessErrorBox.Show(this.MainForm, changeLinkResult, this.MainForm.ProgramName);
                        e.Cancel = true;
                    }
                    // All error outcomes return before the successful-result update below.
                    return;
                }
                // 正常終了した場合は、返却された判をセットしなおす
                eDocItem.UpdateEDocLink(changeLinkResult.Target);
            }
        }

        /// <summary>
        /// eDOC登録処理
        /// </summary>
        /// <param name="e"></param>
        private void ChangeEDocItemsLineNumberModifyFromRegisteredRowToInsertedRow(ItemLineNumberChangedEventArgs e, Int32 newLinkDetailId)
        {
            // eDoc登録は保存時に行うため、ここでは行われない
            var eDocItem = this.EDocItems.First(item => item.DocumentItem == e.Item);
            // This is reached only when the new row is inserted, so newLinkDetailId is 0 here. The
            // line number and state are not changed.
            eDocItem.LinkDetailId = newLinkDetailId;
        }
        #endregion

        /// <summary>
        /// [!]eDOCリンク情報を再取得
        /// </summary>
        internal void RefreshEDockLink()
        {
            // Without an integrator there are no document lists to rebuild.
            if (EDocIntegrator == null)
            {
                return;
            }
            // Both lists are cleared together and rebuilt in parallel, so each displayed
            // DocumentItem has a matching JournalEDocItem.
            EDocIntegrator.Items.Clear();
            this.EDocItems.Clear();
            // When the upload area is disabled or the state is Default, the lists are left empty.
            if (this.EDocUploadDataArea.Enabled && this.State != JournalClientState.Default)
            {
                var modified = this.ModifiedEntity;
                // The condition holds only the link type and the slip Id, with no detail ID or
                // URL.
                var findResult =
                    CPEDocLinkFactory.Create()
                        .Find(this.ClientInfo.CallerId,
                              new BEEDocLinkCondition()
                              {
                                  LinkType = EDocLinkType.Journal,
                                  LinkId = modified.Header.Id
                              });
                // On error the message is shown and the lists stay empty.
                if (findResult.Status == BusinessStatus.Error)
                {
                    TormetoBusinessErrorBox.Show(this.MainForm, findResult, this.MainForm.ProgramName);
                    return;
                }
                foreach (var link in findResult.Target)
                {
                    var item = new DocumentItem(link.URL, DocumentItemState.Synced, 0);
                    if (link.LinkDetailId == 0)
                    {
                        //ヘッダ判
                        this.EDocIntegrator.Items.Add(item);
                        this.EDocItems.Add(new JournalEDocItem(item, link));
                        continue;
                    }
                    //明細行明細ID>0
                    item.LineNumber = modified.DataList.Find(data => data.RemId == link.LinkDetailId)?.LineNumber ?? 0;
                    if (item.LineNumber != 0)
                    {
                        //登録
                        this.EDocIntegrator.Items.Add(item);
                        this.EDocItems.Add(new JournalEDocItem(item, link));
                    }
                }
            }
        }
        
        /// <summary>
        /// The budget balance is calculated only when the base allows it, a current-term entity is
        /// selected and no asynchronous registration is pending.
        /// </summary>
        protected override bool CanCalculateBudgetBalance()
        {
            if (!base.CanCalculateBudgetBalance()) return false;
            if (!this.CurrentTermEntitySelected) return false;
            return (this.AsyncRegistorType == AsyncRegistorType.None);
        }

        /// <summary>
        /// [!]Journal出力条件読込
        /// </summary>
        internal void LoadOutputCondition()
        {
            // A new ConditionData is built from the controller's master lists and the XComp
            // company, month ranges and approval seals.
            var conditionData = new ConditionData();
            conditionData.Comp = XComp.Comp;
            conditionData.MgrList.AddRange(MgrList);
            conditionData.KmkList.AddRange(KmkList);
            conditionData.HojoList.AddRange(HojoList);
            conditionData.MonthRangeList.AddRange(XComp.MonthRanges);
            conditionData.AreaUserList.AddRange(AreaUserList);
            conditionData.InputUserIdList.AddRange(m_InputUserList);
            conditionData.BuList.AddRange(BuList);
            conditionData.BuGroupList.AddRange(BuGroupList); 
            conditionData.TaxClassList.AddRange(TaxClassList);
            conditionData.ApprovalSealList.AddRange(XComp.ApprovalSeals);
            // Each design's DisplayName is replaced by its TermTool.Transfer result on the catalog
            // entry itself.
            this.OutputDesignCatalogList.ForEach(design =>
            {
                design.DisplayName = BusinessEntity.TermTool.Transfer(design.DisplayName);
                // A format file is added only when no existing entry has the same transferred name
                // and the same output type, so the list holds no two entries sharing both.
                if (!conditionData.FormatFileList.Any(file => file.DisplayName == design.DisplayName && file.OutpuType == design.DesignType))
                {
                    conditionData.FormatFileList.Add(new BEFormatFile()
                    {
                        Flag = design.Flag1,
                        DisplayName = design.DisplayName,
                        OutpuType = design.DesignType
                    });
                }
            });

            //条件プロファイル作成
            this.ConditionProfile = new ConditionProfile(this.ClientInfo, conditionData);
            // Both dialog methods read OutputCondition, so this must be set before they are
            // called.
            this.OutputCondition = this.ConditionProfile.GetOutputCondition();
        }

        /// <summary>
        /// 設定を同期する
        /// </summary>
        /// <param name="conditionData"></param>
        private void AdjustConditionData(ConditionData conditionData)
        {
            // Each list is cleared before it is refilled, so values left from the last dialog are
            // replaced. The month ranges, tax classes, approval seals, format files and Comp set
            // in LoadOutputCondition are left as they are.
            conditionData.MgrList.Clear();
            conditionData.MgrList.AddRange(MgrList);
            conditionData.KmkList.Clear();
            conditionData.KmkList.AddRange(KmkList);
            conditionData.HojoList.Clear();
            conditionData.HojoList.AddRange(HojoList);
            conditionData.AreaUserList.Clear();
            conditionData.AreaUserList.AddRange(AreaUserList);
            conditionData.InputUserIdList.Clear();
            conditionData.InputUserIdList.AddRange(m_InputUserList);
            conditionData.BuList.Clear();
            conditionData.BuList.AddRange(BuList);
            conditionData.BuGroupList.Clear();
            conditionData.BuGroupList.AddRange(BuGroupList);
        }

        /// <summary>
        /// [!]登録済仕訳帳出力条件ダイアログ表示
        /// </summary>
        internal void ShowRegisteredJournalOutputConditionDialog(bool isClosing)
        {
            //最新情報に更新して表示する。
            this.AdjustConditionData(this.OutputCondition.ConditionData);

            // The output controller is created on first use and then reused by both dialog
            // methods.
            if (this.OutputController == null)
            {
                var outputController = this.CreateOutputController();
                // If Load fails, the dialog is not shown. The controller is assigned only after
                // a successful load, so the next call creates it again and retries the load.
                if (!outputController.Load()) return;
                this.OutputController = outputController;
            }
            // ClosingMode is true only while the dialog is open; the finally block resets it even
            // if the dialog throws.
            this.OutputController.ClosingMode = isClosing;
            // A TargetJournalId of 0 here contrasts with the reference-area dialog, which targets
            // the selected slip's Id.
            this.OutputController.TargetJournalId = 0;
            // The current slip display style is pushed to the controller each time, before the
            // dialog opens.
            this.OutputController.SetOutputConditionDisplaySlipStyle(this.DisplaySlipStyle);
            try
            {
                // The dialog always opens in Print mode.
                this.OutputController.ShowOutputConditionDialog(this.MainForm, OutputMethodType.Print);
            }
            finally
            {
                this.OutputController.ClosingMode = false;
            }
        }

        /// <summary>
        /// [!]参照エリア仕訳帳出力条件ダイアログ表示
        /// </summary>
        public void ShowRefJournalOutputConditionDialog()
        {
            //最新情報に更新して表示する
            this.AdjustConditionData(this.OutputCondition.ConditionData);

            // Same lazy creation as the registered-journal dialog: a failed Load returns without
            // showing anything and leaves OutputController null.
            if (this.OutputController == null)
            {
                var outputController = this.CreateOutputController();
                if (!outputController.Load()) return;
                this.OutputController = outputController;
            }
            // ClosingMode is not set on this path.
            this.OutputController.SetOutputConditionDisplaySlipStyle(this.DisplaySlipStyle);
            // The dialog targets the slip selected in the reference area, so SelectedEntity must
            // not be null here.
            this.OutputController.TargetJournalId = this.SelectedEntity.Header.Id;
            this.OutputController.ShowOutputConditionDialog(this.MainForm, OutputMethodType.Print);
        }

        /// <summary>
        /// [!][可変]JournalOutputControllerを生成する
        /// </summary>
        /// <returns></returns>
        private JournalOutputController CreateOutputController()
        {
            // The controller gets the current output condition, design catalog and registered
            // journal IDs.
            var outputController = new JournalOutputController(this.MainForm, this.OutputCondition, this.OutputDesignCatalogList, this.RegisteredJournalIdList);
            // Document upload settings are passed only when an integrator exists; otherwise they
            // stay unset on the new controller.
            if (this.EDocIntegrator != null)
            {
                outputController.EDocUploadDataArea = this.EDocUploadDataArea;
                outputController.EDocUploadSetting = this.EDocUploadSetting;
                // The integration ID comes from the integrator's link area.
                outputController.EDocIntegrationId = this.EDocIntegrator.LinkArea.IntegrationId;
            }
            return outputController;
        }


        /// <summary>
        /// eDoc明細行情報を伝票データから取得する
        /// </summary>
        /// <param name="data">伝票データ</param>
        /// <returns>伝票行番号</returns>
        private int BEInputSlipDataToLineNumberWithClearedCheck(BEInputSlipData data)
        {
            // Returns the row's 1-based position in ModifiedEntity.DataList, so the first row
            // gives 1.
            return this.ModifiedEntity.DataList.IndexOf(data) + 1;
        }


        /// <summary>
        /// eDoc明細行情報を仕訳伝票入力区分情報から取得する
        /// </summary>
        /// <param name="inputUserId">入力区分</param>
        /// <returns>仕訳伝票入力区分情報と仕訳帳入力区分情報が同じならtrue そうでないならfalse</returns>
        private bool InputUserIdToAddableToEDocJudge(int inputUserId)
        {
            // The input user ID is compared with the Id of the logged-on user, which is cast to
            // BECommonAreaUser.
            return inputUserId == ((BECommonAreaUser)this.LogOnUser).Id;
        }

        /// <summary>
        /// 該当行のeDoc情報の状態を判定する
        /// </summary>
        /// <param name="item">判情報</param>
        /// <returns>未同期、または同期済で明細IDが未登録の行に紐付くならtrue その他ならfalse</returns>
        private bool GetEDocItemRegistered(DocumentItem item)
        {
            // 追加待機Stateならtrue
            if (item.State != DocumentItemState.Synced)
            {
                // Any state other than Synced counts as pending and returns true.
                return true;
            }
            // 登録済状態で明細IDが未登録の行に紐付くならtrue
            if (item.State == DocumentItemState.Synced && item.LineNumber != 0 && ModifiedEntity.DataList[item.LineNumber - 1].RemId == 0)
            {
                return true;
            }
            // Synced items on the header or on a saved row return false.
            return false;
        }

        /// <summary>
        /// 該当行のeDoc情報の状態を判定する
        /// </summary>
        /// <param name="item">判情報</param>
        /// <returns>未同期、または同期済で明細IDが未登録の行に紐付くならtrue その他ならfalse</returns>
        bool IsRegisteredEDocItemState(DocumentItem item)
        {
            // 追加待機Stateならtrue
            if (item.State != DocumentItemState.Synced)
            {
                // Applies the same test as GetEDocItemRegistered: any non-Synced item returns
                // true.
                return true;
            }
            // 登録済状態で明細IDが未登録の行に紐付くならtrue
            if (item.State == DocumentItemState.Synced && item.LineNumber != 0 && ModifiedEntity.DataList[item.LineNumber - 1].RemId == 0)
            {
                // A Synced item on a row that has no RemId yet also returns true, with the row
                // found at LineNumber - 1.
                return true;
            }
            return false;
        }

        /// <summary>
        /// eDoc明細行情報を仕訳伝票入力区分情報から取得する
        /// </summary>
        /// <param name="inputUserId">入力区分</param>
        /// <returns>仕訳伝票入力区分情報と仕訳帳入力区分情報が同じならtrue そうでないならfalse</returns>
        bool InputUserIdtoAddableEDocJudge(int inputUserId)
        {
            // Same comparison as InputUserIdToAddableToEDocJudge, against the logged-on user's Id.
            return inputUserId == ((BECommonAreaUser)LogOnUser).Id;
        }

        /// <summary>
        /// User state passed to the immediate BatchJob, holding the slip entities and document
        /// items as they were when the job started.
        /// </summary>
        private class EDocBatchJobUserState
        {
            public BEInputSlip SelectedEntity { get; }
            public BEInputSlip ModifiedEntity { get; }
            public List<JournalEDocItem> EDocItems { get; }

            public EDocBatchJobUserState(BEInputSlip selectedEntity, BEInputSlip modifiedEntity, IEnumerable<JournalEDocItem> eDocItems)
            {
                // All three arguments are checked first, and a null argument makes the validator
                // throw.
                ObjectNullValidator.ExecuteThrowException(NullExceptionType.ArgumentNull, selectedEntity, modifiedEntity, eDocItems);

                // The entities are stored as Clone results, not as the controller's own instances.
                SelectedEntity = selectedEntity.Clone();
                ModifiedEntity = modifiedEntity.Clone();
                // A new list is built, so later adds and removes on the controller's EDocItems do
                // not change the items held here.
                EDocItems = new List<JournalEDocItem>(eDocItems);
            }
        }

        private int eDocLinkRecordType_InsertedRow_to_RegisteredRow_Or_RegisteredRow_to_InsertedRow(
			BEInputSlipData data)
		{
			// Returns the row's 1-based position in ModifiedEntity.DataList, by the same rule as
			// BEInputSlipDataToLineNumberWithClearedCheck.
			return ModifiedEntity.DataList.IndexOf(data) + 1;
		}

		private int eDocLinkRecordType_InsertedRow_to_RegisteredRow_Or_RegisteredRow_to_InsertedRowEx(
			BEInputSlipData data)
		{
			// Gives the same 1-based position as the method above.
			return ModifiedEntity.DataList.IndexOf(data) + 1;
		}
	}
}
