/*
 * Saves, deletes, reloads and copies journal slips for this entry screen, and builds the blank
 * slip it starts from. Modify first refuses to run during a background registration or a running
 * eDOC batch job. It saves only when the slip or its attached document items have changed, either
 * by handing a JournalWorkerState to an asynchronous worker or by calling the journal service
 * directly; it then remaps document items to their new line numbers, refreshes the reserve entry
 * and releases locks. Erase, Refresh and JournalCopy work on the same shared state:
 * SelectedEntity, ModifiedEntity, EDocItems, RegisteredJournalIdList and the exclusive records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.Client.Journal.Common;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.A210
{
    public partial class Controller : JournalControllerBase<BEInputSlip>
    {
        /// <summary>
        /// 修正処理を行ないます
        /// </summary>
        private bool Modify(bool isShowMessage, bool tryAsyncRegister)
        {
            // An asynchronous registration still in progress, shown by AsyncRegistorType, blocks
            // any new save.
            if (AsyncRegistorType != AsyncRegistorType.None)
            {
                TormetoMessageBox.ShowExclamation(MainForm, "登録中のため登録を実行できません。", ClientInfo.Caption);
                return false;
            }
            if (EDocIntegratorForWorker.BatchJobStatus == BatchJobStatus.Running)
            {
                TormetoMessageBox.ShowExclamation(MainForm, "TORMETO eDOC 連動の画面を閉じてから実行してください。", ClientInfo.Caption);
                return false;
            }
            // The base class decides whether modification may go ahead; a false result returns
            // before the cursor is touched.
            if (!base.Modify(isShowMessage))
            {
                return false;
            }
            // The cursor is saved here and restored in finally, so every return inside the try
            // block, early ones included, puts it back.
            Cursor cursor = MainForm.Cursor;
            try
            {
                MainForm.Cursor = Cursors.WaitCursor;
                // Both entities pass through AdjustData with true, so the Equals check below
                // compares them in the same adjusted form.
                this.AdjustData(this.SelectedEntity, true);
                this.AdjustData(this.ModifiedEntity, true);
                bool isEntityChanged = !SelectedEntity.Equals(ModifiedEntity) ||
                    EDocUploadDataArea.Enabled &&
                        EDocIntegrator.Items.Any(delegate(DocumentItem item)
                        {
                            return item.State != DocumentItemState.NotPublished ||
                                item.State == DocumentItemState.NotPublished &&
                                    item.LineNumber != 0 &&
                                    ModifiedEntity.DataList[item.LineNumber - 1].RemId == 0;
                        });
                // With no change, control skips to finally and the method returns true without
                // calling the service.
                if (isEntityChanged)
                {
                    // The input program class is stamped from the program id; any other id leaves
                    // the header as it was.
                    switch (this.ClientInfo.ProgramId)
                    {
                        case "A210":
                        case "A710":
                            ModifiedEntity.Header.InputProgramClass = InputProgramClass.Kokuyo;
                            break;
                        case "A220":
                        case "A720":
                            ModifiedEntity.Header.InputProgramClass = InputProgramClass.Calculator;
                            break;
                    }
                    // The comparison is repeated after the stamp. If the only difference was the
                    // class just assigned, the entities now compare equal and the method returns
                    // true without saving.
                    AdjustData(SelectedEntity, true);
                    if (SelectedEntity.Equals(ModifiedEntity) &&
                        (!EDocUploadDataArea.Enabled || !EDocIntegrator.Items.Any(delegate(DocumentItem item)
                        {
                            return item.State != DocumentItemState.NotPublished ||
                                item.State == DocumentItemState.NotPublished && 
                                    item.LineNumber != 0 && 
                                    ModifiedEntity.DataList[item.LineNumber - 1].RemId == 0;
                        })))
                    {
                        return true;
                    }
                    // The asynchronous path needs all three: the caller allows it, asynchronous
                    // registration is on, and the screen was not launched by a client.
                    if (tryAsyncRegister && IsAsyncRegister && !IsLaunchedByClient)
                    {
                        AdjustData(ModifiedEntity, false);
                        if (EDocUploadDataArea.Enabled)
                        {
                            var changedLineNumberDict = ModifiedEntity.DataList.ToDictionary(
                                data => data.LineNumber,
                                data => ModifiedEntity.DataList.IndexOf(data) + 1);
                            EDocItems.ForEach(delegate(JournalEDocItem eDocItem)
                            {
                                // A CurrentLineNumber of 0 means the item is not tied to a line,
                                // so it is left as it is.
                                if (eDocItem.CurrentLineNumber != 0)
                                {
                                    eDocItem.CurrentLineNumber = changedLineNumberDict[eDocItem.CurrentLineNumber];
                                }
                            });
                        }
                        // The worker gets both entities, both locks and a new list holding the
                        // same EDocItems references. Later adds or removals on EDocItems do not
                        // change the worker's list.
                        JournalWorkerState = new JournalWorkerState();
                        JournalWorkerState.SelectedEntity = SelectedEntity;
                        JournalWorkerState.ModifiedEntity = ModifiedEntity;
                        JournalWorkerState.ReserveLock = m_ReseveExclusiveRecord;
                        JournalWorkerState.JournalLock = ExclusiveRecord;
                        JournalWorkerState.EDocItems = new List<JournalEDocItem>(EDocItems);
                        DoAsyncModify();
                        // The locks now belong to the worker state, so the controller's own fields
                        // are cleared right after the hand-off.
                        ExclusiveRecord = null;
                        m_ReseveExclusiveRecord = null;
                        // The form switches to reference state and shows ModifiedEntity, and the
                        // method returns true before the worker's result is known.
                        MainForm.ChangeReferState();
                        UpdateActiveEntity(ModifiedEntity, ModifiedEntity.SlipState);
                        IsEditing = false;
                        return true;
                    }

                    // On the synchronous path the line-number map is built before the service
                    // call, because its keys are the pre-save LineNumbers.
                    AdjustData(ModifiedEntity, false);
                    var changedLineNumberDict2 = ModifiedEntity.DataList.ToDictionary(
                            data => data.LineNumber,
                            data => ModifiedEntity.DataList.IndexOf(data) + 1);
                    BusinessEntityResult<BEInputSlip> result = CPJournalFactory.Create().Modify(ClientInfo.CallerId, ModifiedEntity, true);
                    // On failure the error is shown and false is returned. Only for the logic
                    // error built from InputSlipData and "BCJNL" are the edits undone, the
                    // exclusive record dropped and reference state restored.
                    if (result.Status == BusinessStatus.Failure)
                    {
                        TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                        if (result.ErrorCode == ErrorCode.GetErrorCodeString(FunctionType.InputSlipData, ErrorType.Logic, "BCJNL"))
                        {
                            Undo(false);
                            base.ExclusiveRecord = null;
                            MainForm.ChangeReferState();
                        }
                        return false;
                    }
                    // The saved slip's OrgId and OldId are removed and its new Id is added, so the
                    // list holds the latest id of each registered journal.
                    RegisteredJournalIdList.RemoveAll(delegate(int targetId)
                    {
                            return targetId == result.Target.Header.OrgId ||
                                targetId == result.Target.Header.OldId;
                    });
                    RegisteredJournalIdList.Add(result.Target.Header.Id);
                    if (EDocUploadDataArea.Enabled)
                    {
                        // Line numbers are remapped first, because the steps below look lines up
                        // by CurrentLineNumber.
                        EDocItems.ForEach(delegate(JournalEDocItem eDocItem)
                        {
                            if (eDocItem.CurrentLineNumber != 0)
                            {
                                eDocItem.CurrentLineNumber = changedLineNumberDict2[eDocItem.CurrentLineNumber];
                            }
                        });
                        // Items moved from a registered row to an inserted row get their link
                        // updated. A failure only shows an error; the loop and the save carry on,
                        // and the method still returns true.
                        EDocItems.FindAll(delegate(JournalEDocItem eDocItem) 
                        {
                            return eDocItem.IsChangedLineNumberFromRegisteredRowToInsertedRow; 
                        }).ForEach(delegate(JournalEDocItem target)
                        {
                            BusinessResult changeLinkDetailIdAfterModifyResult =
                                ChangeLinkDetailIdAfterModify(target, ModifiedEntity, result.Target);
                            if (changeLinkDetailIdAfterModifyResult.Status != BusinessStatus.Failure)
                            {
                                return;
                            }
                            TormetoBusinessErrorBox.Show(MainForm, changeLinkDetailIdAfterModifyResult, MainForm.ProgramName);
                        });
                        // Each attached item is linked to the RemId of the saved slip's line at
                        // its 1-based CurrentLineNumber.
                        EDocItems.ForEach(delegate(JournalEDocItem eDocItem)
                        {
                            if (eDocItem.CurrentLineNumber != 0)
                            {
                                eDocItem.LinkDetailId = result.Target.DataList[eDocItem.CurrentLineNumber - 1].RemId;
                            }
                        });
                    
                        // The saved slip is passed as both entity arguments. JoinBatchJob follows
                        // at once, before the input-user list, the reserve and the locks are
                        // handled.
                        EDocIntegrator.BatchJob(new EDocBatchJobUserState(result.Target, result.Target, EDocItems));
                        EDocIntegrator.JoinBatchJob();
                    }
                    // The logged-on user is added to m_InputUserList only if not already there, so
                    // the list holds no duplicates.
                    if (!m_InputUserList.Exists(delegate(int inputUserId)
                    {
                        return inputUserId == LogOnUser.Id;
                    }))
                    {
                        m_InputUserList.Add(LogOnUser.Id);
                    }
                    UnlockReserve();
                    //予約仕訳明細単位の場合は
                    if (result.Target.Header.AuxiliaryInputMode == AuxiliaryInputMode.Normal && result.Target.ReserveId != 0)
                    {
                        // When the saved slip refers to a reserve, that reserve is fetched again
                        // and replaces the entry with the same Id in ReserveList. If the entry is
                        // missing from the list, or the fetch returns no target, nothing changes.
                        BusinessEntityWithLockResult<BEReserve> getReserveResult =
                            CPReserveFactory.Create().Get(
                            ClientInfo.CallerId,
                            result.Target.ReserveId,
                            false);
                        if (getReserveResult.Status == BusinessStatus.Failure)
                        {
                            TormetoBusinessErrorBox.Show(MainForm, getReserveResult, MainForm.ProgramName);
                        }
                        else if (getReserveResult.Target != null)
                        {
                            int targetIndexInReserveList = ReserveList.FindIndex(delegate(BEReserve target)
                            {
                                return target.Id == getReserveResult.Target.Id;
                            });
                            if (targetIndexInReserveList != -1)
                            {
                                ReserveList[targetIndexInReserveList] = getReserveResult.Target;
                                // Off the UI thread, BeginInvoke queues both refreshes on the
                                // form's thread in this order; on the UI thread they run directly.
                                if (MainForm.InvokeRequired)
                                {
                                    MainForm.BeginInvoke(new System.Action(MainForm.InitRefDialogItem));
                                    MainForm.BeginInvoke(new System.Action(MainForm.RefrectMaster));
                                }
                                else
                                {
                                    MainForm.InitRefDialogItem();
                                    MainForm.RefrectMaster();
                                }
                            }
                        }
                    }
                    // The active entity becomes the service result, not ModifiedEntity, so the
                    // header ids shown are those of the saved version.
                    Unlock();
                    MainForm.ChangeReferState();
                    UpdateActiveEntity(result.Target, result.Target.SlipState);
                    IsEditing = false;
                    // When the report screen launched this one, a clone of the saved slip is sent
                    // to that program. The form stays open only while JournalCopy's save is
                    // running.
                    if (IsLaunchedByReport)
                    {
                        ClientInfo.UpdateMultipleClients(
                            new string[] { LaunchedByReportProgramId },
                            result.Target.Clone());
                        //仕訳帳複写から起動されたのではなければ
                        if (!m_IsLaunchedByClientJournalCopy)
                        {
                            MainForm.Close();
                        }
                    }
                    else if (IsLaunchedByErrorJournal)
                    {
                        MainForm.Close();
                    }
                }
            }
            finally
            {
                MainForm.Cursor = cursor;
            }
            return true;
        }

        protected override bool Modify(bool isShowMessage)
        {
            // The override never asks for the asynchronous path; only calling the two-argument
            // overload with true can take it.
            return Modify(isShowMessage, false);
        }

        protected override bool Erase(bool isShowMessage)
        {
            // The field is read once into a local, so the null check and the Id comparison use the
            // same instance. A slip that is being registered in the background cannot be deleted.
            JournalWorkerState journalWorkerState = JournalWorkerState;
            if (journalWorkerState != null && journalWorkerState.ModifiedEntity.Header.Id == SelectedEntity.Header.Id)
            {
                TORMETO.UITools.TormetoMessageBox.ShowExclamation(
                    MainForm,
                    string.Format("登録中の{0}は削除できません。", MasterName),
                    ClientInfo.Caption);
                return false;
            }
            // Closing-book slips from account transition get their own confirmation in selected
            // mode, and base.Erase is not called on this branch.
            if (this.State == JournalClientState.SelectedMode &&
                this.SelectedEntity.Header.InputMode == JournalInputMode.CloseBook &&
                this.SelectedEntity.Header.InputProgramClass == InputProgramClass.AccountTransition)
            {
                string text = string.Format(
                    JournalCommonMessage.Question.ConfirmDeleteByInputModeOther,
                    this.SelectedEntity.Header.InputModuleName,
                    this.MasterName);
                if (!TormetoMessageBox.ShowQuestion(MainForm, text, MainForm.ProgramName, false))
                {
                    return false;
                }
            }
            else if (!base.Erase(isShowMessage))//削除が可能であれば
            {
                return false;
            }
            Cursor cursor = MainForm.Cursor;
            try
            {
                MainForm.Cursor = Cursors.WaitCursor;
                // This empty entity, filled from the form, serves only as the deleted-state
                // placeholder shown afterwards. The service deletes SelectedEntity.
                BEInputSlip target = new BEInputSlip();
                MainForm.RetrieveFormItemValues(target);
                BusinessResult result = CPJournalFactory.Create().Erase(ClientInfo.CallerId, SelectedEntity);
                if (result.Status == BusinessStatus.Failure)
                {
                    TormetoBusinessErrorBox.Show(MainForm, result, MainForm.ProgramName);
                    return false;
                }
                // All three ids of the deleted slip are removed: Id, OrgId and OldId.
                RegisteredJournalIdList.RemoveAll(delegate(int targetId)
                {
                    return targetId == SelectedEntity.Header.Id ||
                        targetId == SelectedEntity.Header.OrgId ||
                        targetId == SelectedEntity.Header.OldId;
                });
                MainForm.ChangeReferState();
                // The screen stays on a read-only deleted slip, with a header message and all
                // controls disabled.
                target.SlipState = SlipState.Deleted;
                UpdateActiveEntity(target, SlipState.Deleted);
                MainForm.SetHeaderLabelInfoMessage(string.Format("この{0}は修正または削除されています", MasterName));
                MainForm.ChangeControlsEnabled(false, false);
                // A report launch receives a clone of the deleted SelectedEntity and the form
                // closes; an error-journal launch only closes. Otherwise the form stays open.
                if (IsLaunchedByReport)
                {
                    ClientInfo.UpdateMultipleClients(
                        new string[] { LaunchedByReportProgramId },
                        SelectedEntity.Clone());
                    MainForm.Close();
                    return true;
                }
                else if (IsLaunchedByErrorJournal)
                {
                    MainForm.Close();
                    return true;
                }
                else
                {
                    return true;
                }
            }
            finally
            {
                MainForm.Cursor = cursor;
            }
        }
        public override bool Refresh()
        {
            if (base.Refresh())
            {
                // active is the same object as ModifiedEntity, so the changes below edit it in
                // place.
                BEInputSlip active = ModifiedEntity;
                MainForm.RetrieveFormItemValues(active);
                // Published items and items moved to inserted rows are captured before
                // InitializeMainForm and added back after it.
                var eDocItems = EDocItems.FindAll(delegate(JournalEDocItem eDocItem) 
                    { 
                        return eDocItem.State != DocumentItemState.NotPublished; 
                    });
                var lineItems = EDocItems.FindAll(delegate(JournalEDocItem eDocItem) 
                { 
                    return eDocItem.IsChangedLineNumberFromRegisteredRowToInsertedRow; 
                });
                // For the current term, references to masters that are no longer found are
                // cleared. A missing Mgr zeroes MgrId, every line's Dr/Cr BuId and the Mgr field.
                if (CurrentTermEntitySelected)//現在の期末が選択されていれば
                {
                    if (JournalMasters.GetMgr(active.Header.MgrId, true) == null)
                        {
                            active.Header.MgrId = 0;
                            active.DataList.ForEach(
                                delegate(BEInputSlipData entity)
                                {
                                    entity.DrBuId = 0;
                                    entity.CrBuId = 0;
                                });
                            Mgr = null;
                        }
                    // Clearing runs from the account down: a missing Kmk zeroes that side's Hojo,
                    // Sho, Bu and tax class ids, and a missing Hojo zeroes Hojo and Sho. Sho ids
                    // are also looked up through GetHojo.
                    active.DataList.ForEach(
                        delegate(BEInputSlipData entity)
                        {
                            if (JournalMasters.GetKmk(entity.DrKmkId, true) == null)
                            {
                                entity.DrKmkId = 0;
                                entity.DrHojoId = 0;
                                entity.DrShoId = 0;
                                entity.DrBuId = 0;
                                entity.DrTaxClassId = 0;
                            }
                            if (JournalMasters.GetKmk(entity.CrKmkId, true) == null)
                            {
                                entity.CrKmkId = 0;
                                entity.CrHojoId = 0;
                                entity.CrShoId = 0;
                                entity.CrBuId = 0;
                                entity.CrTaxClassId = 0;
                            }
                            if (JournalMasters.GetHojo(entity.DrHojoId) == null)
                            {
                                entity.DrHojoId = 0;
                                entity.DrShoId = 0;
                            }
                            if (JournalMasters.GetHojo(entity.CrHojoId) == null)
                            {
                                entity.CrHojoId = 0;
                                entity.CrShoId = 0;
                            }
                            if (JournalMasters.GetHojo(entity.DrShoId) == null)
                            {
                                entity.DrShoId = 0;
                            }
                            if (JournalMasters.GetHojo(entity.CrShoId) == null)
                            {
                                entity.CrShoId = 0;
                            }
                            // Bu ids are checked only when the company manages Bu.
                            if (XComp.Comp.BuManageMode != BuManageMode.NotManage)
                            {
                                        if (JournalMasters.GetBu(entity.DrBuId, true) == null)
                                        {
                                            entity.DrBuId = 0;
                                        }
                                        if (JournalMasters.GetBu(entity.CrBuId, true) == null)
                                        {
                                            entity.CrBuId = 0;
                                        }
                            }
                            if (JournalMasters.GetTaxClass(entity.DrTaxClassId) == null)
                            {
                                entity.DrTaxClassId = 0;
                            }
                            if (JournalMasters.GetTaxClass(entity.CrTaxClassId) == null)
                            {
                                entity.CrTaxClassId = 0;
                            }
                        });
                }
                // InitializeMainForm gets a clone, while UpdateLocalEntity gets active itself.
                InitializeMainForm(active.Clone());
                MainForm.UpdateLocalEntity(active);
                // A moved-row item that already has a match by EqualsEDocLinkId only updates that
                // match's line number and link detail id. Otherwise it is added to both the
                // integrator and EDocItems.
                lineItems.ForEach(delegate(JournalEDocItem eDocItem)
                {
                    var preItem = EDocItems.FirstOrDefault(eDocItem.EqualsEDocLinkId);
                    if (preItem != null)
                    {
                        preItem.CurrentLineNumber = eDocItem.CurrentLineNumber;
                        preItem.LinkDetailId = eDocItem.LinkDetailId;
                    }
                    else
                    {
                        EDocIntegrator.Items.Add(eDocItem.DocumentItem);
                        EDocItems.Add(eDocItem);
                    }
                });
                // Published items are appended to the integrator's items and to EDocItems in the
                // same order.
                EDocIntegrator.Items.AddRange(eDocItems.Select(delegate(JournalEDocItem eDocItem)
                {
                    return eDocItem.DocumentItem;
                }));
                EDocItems.AddRange(eDocItems);                
                return true;
            }
            else
            {
                return false;
            }
        }

        public override void JournalCopy()
        {
            base.JournalCopy();
            // Unsaved edits are offered for saving only if the user has save permission. Yes saves
            // first, No discards, and Cancel stops the copy.
            if (IsEditing && CheckInputChanged() && VerifyPermission("save", ClientInfo.ProgramId, false))
            {
                DialogResult result = TormetoMessageBox.Show(
                    MainForm,
                    "編集中の内容は未登録です。登録してもよろしいですか？",
                    MainForm.ProgramName,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // The flag keeps Modify from closing a report-launched form during this save.
                    // finally resets it even if PerformSave throws.
                    m_IsLaunchedByClientJournalCopy = true;
                    bool isSaveSucceeded = false;
                    try
                    {
                        isSaveSucceeded = MainForm.PerformSave();
                    }
                    finally
                    {
                        m_IsLaunchedByClientJournalCopy = false;
                    }
                    if (!isSaveSucceeded)
                    {
                        return;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }
            }
            // If unlocking fails, the copy stops with the current slip unchanged.
            if (!UnLockCore())
            {
                return;
            }
            IsSearchModeOn = false;
            InitSearchCondition();
            // A previous-term copy needs Mgr to be set, because Mgr.Id is read here.
            BEInputSlip newEntity = CurrentTermEntitySelected ?
                JournalCommonTools.CreateCopyJournal(this.ModifiedEntity) :
                JournalCommonTools.CreateCopyPreviousJournal(this.ModifiedEntity, this.Comp, this.JournalMasters, this.Mgr.Id);
            //番号は0
            newEntity.Header.Number = 0;
            // As in CreateInitialEntity, approval mode makes the copy Temporary and otherwise
            // Registered.
            newEntity.TaxOrgMoneyCalcedByAs = false;

            if (this.XComp.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
            {
                newEntity.Header.State = JournalState.Temporary;
            }
            else
            {
                newEntity.Header.State = JournalState.Registered;
            }

            switch (this.ClientInfo.ProgramId)
            {
                case "A210":
                case "A710":
                    newEntity.Header.InputProgramClass = InputProgramClass.Kokuyo;
                    break;
                case "A220":
                case "A720":
                    newEntity.Header.InputProgramClass = InputProgramClass.Calculator;
                    break;
            }
            // The active entity becomes a fresh blank slip, and a previous-term copy's blank slip
            // takes the copy's MgrId. The copy itself is then loaded into the form as unsaved
            // input.
            bool isNotPreTermEntity = CurrentTermEntitySelected;
            MainForm.ChangeNewState();
            UpdateActiveEntity(
                isNotPreTermEntity ? CreateInitialEntity() : CreateInitialEntity(newEntity.Header.MgrId),
                newEntity.SlipState);
            // The copy takes the date of the selected slip, and its tax classes are then
            // readjusted for invoices.
            newEntity.Header.Date = this.SelectedEntity.Header.Date;
            JournalCommonTools.ReAdjustTaxClassForInvoice(newEntity, this.JournalMasters);
            this.MainForm.UpdateLocalEntity(newEntity);
            // The budget lookup is built from BudgetBalanceCondition's ModifiedSlip lines, and
            // then money totals are recalculated.
            this.SetBudgetBalanceKmkAndHojoDictionaryByModifiedEntity(this.BudgetBalanceCondition.ModifiedSlip.DataList);
            this.MainForm.CalcMoney();
            // JournalNumber becomes 0, because the copy's number was reset above.
            JournalNumber = newEntity.Header.Number;
            BeginChanged();
        }

        public override BEInputSlip CreateInitialEntity()
        {
            // DataCount is reset before the base builds the entity.
            DataCount = 0;
            BEInputSlip entity = base.CreateInitialEntity();
            entity.TaxOrgMoneyCalcedByAs = false;

            if (this.XComp.Comp.JournalApprovalMode == JournalApprovalMode.Approval)
            {
                entity.Header.State = JournalState.Temporary;
            }
            else
            {
                entity.Header.State = JournalState.Registered;
            }

            // The current Mgr is used only if it exists and has no lock type. Otherwise the
            // logged-on user's initial Mgr is used.
            if (Mgr != null && Mgr.MgrLockType == MasterLockType.None)
            {
                entity.Header.MgrId = MgrId;
            }
            else
            {
                entity.Header.MgrId = LogOnUser.InitMgrId;
            }
            entity.Header.Date = DefaultDate;

            // Input class and journal class depend on the program id. A710 and A720 reuse
            // LastSelectJournalClass, and any other id keeps the base values.
            switch (this.ClientInfo.ProgramId)
            {
                case "A210":
                case "A710":
                    entity.Header.InputProgramClass = InputProgramClass.Kokuyo;
                    break;
                case "A220":
                case "A720":
                    entity.Header.InputProgramClass = InputProgramClass.Calculator;
                    break;
            }
            switch (this.ClientInfo.ProgramId)
            {
                case "A210":
                case "A220":
                    entity.Header.JournalClass = JournalClass.Normal;
                    break;
                case "A710":
                case "A720":
                    entity.Header.JournalClass = LastSelectJournalClass;
                    break;
            }
            // The slip is padded to 999 lines. If the base returns 1 line, 998 are added; at 999
            // or more, the count is zero or negative and none are added. Each new line takes the
            // company tax calculation mode on both sides.
            var dataCountLeftOver = 999 - entity.DataList.Count;
            for (var i = 0; i < dataCountLeftOver; i++)
            {
                entity.DataList.Add(new BEInputSlipData
                                        {
                                            DrTaxCalcMode = XComp.Comp.TaxCalcMode,
                                            CrTaxCalcMode = XComp.Comp.TaxCalcMode
                                        });
            }
            // Lines are numbered after padding, so padded lines get numbers too.
            entity.SetDataLineNumber();
            return entity;
        }

        private BEInputSlip CreateInitialEntity(int mgrId)
        {
            // MgrId is set after all defaults, so it overrides the Mgr or logged-on-user choice.
            BEInputSlip entity = CreateInitialEntity();
            entity.Header.MgrId = mgrId;
            return entity;
        }
    }
}
