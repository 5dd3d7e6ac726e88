/*
 * Drives a modal dialog for editing a list of BEPastCompTerm entities. The list is shared with the
 * caller, and edits are made on a separate clone. Execute creates the dialog and shows it, and the
 * dialog then calls back into this controller. BeginLock fetches a fresh server copy under an
 * exclusive lock, and UnLock releases that lock. ChangeEdittingEntity offers to save pending
 * edits, releases the lock and switches to another year's entity. Update and the save path in
 * ChangeEdittingEntity both go through UpdateCore, which swaps the saved result into the list.
 * CheckChain validates the whole list and lets the user continue anyway.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Acc.Client.Journal.NH30
{
    public class PastCompTermDialogController
    {
        private BEPastCompTerm m_EdittingEntity;

        private PastCompTermDialog PastCompTermDialog { get; set; }

        public BEComp Comp => XComp.Comp;

        private BEXComp XComp { get; set; }

        private IList<BEPastCompTerm> PastCompTermList { get; set; }

        /// <summary>
        /// Every assignment reloads the dialog's form from the new entity and clears its modified
        /// flag. PastCompTermDialog must therefore exist first, which holds only after Execute has
        /// run.
        /// </summary>
        public BEPastCompTerm EdittingEntity { get => m_EdittingEntity; private set { m_EdittingEntity = value; PastCompTermDialog.InitializeFormItemValues(); PastCompTermDialog.IsModified = false; } }

        public ClientProcessInfo ClientInfo { get; private set; }

        /// <summary>
        /// Non-null while BeginLock holds a lock. BeginLock skips refetching while it is set, and
        /// UnLock clears it.
        /// </summary>
        private BEExclusiveRecord ExclusiveRecord { get; set; }

        /// <summary>
        /// Set after the first successful save, so later saves skip writing another operation log
        /// entry.
        /// </summary>
        internal bool IsCreatedLog { get; set; }

        public PastCompTermDialogController(ClientProcessInfo clientInfo, BEXComp beXComp, IList<BEPastCompTerm> pastCompTermList)
        {
            this.ClientInfo = clientInfo;
            this.XComp = beXComp;
            this.PastCompTermList = new List<BEPastCompTerm>();
            this.PastCompTermList = pastCompTermList;
        }

        public void Execute(IWin32Window owner)
        {
            // The dialog is created and linked to this controller before it is shown, because the
            // EdittingEntity setter and the other methods reach into it.
            PastCompTermDialog = new PastCompTermDialog();
            PastCompTermDialog.Controller = this;
            PastCompTermDialog.ShowDialog(owner);
        }

        private bool UpdateCore()
        {
            var cp = CPPastCompTermFactory.Create();
            var result = cp.Modify(ClientInfo.CallerId, this.EdittingEntity);
            // Only UserError counts as failure here. The error is shown, and both the list and the
            // edit copy stay as they were.
            if (result.Status == BusinessStatus.UserError)
            {
                TormetoBusinessErrorBox.Show(this.PastCompTermDialog, result, this.ClientInfo.Caption);
                return false;
            }

            // First throws if the saved Id is missing from the list. Remove plus Add moves the
            // entry to the end, which is harmless because lookups go by Id or YearBefore.
            var entity = PastCompTermList.First(target => target.Id == result.Target.Id);
            PastCompTermList.Remove(entity);
            PastCompTermList.Add(result.Target);
            // Editing continues on a clone, so form changes do not touch the list entry until the
            // next save.
            EdittingEntity = result.Target.Clone();
            if (!IsCreatedLog)
            {
                AccOperationLog.Write(this.ClientInfo.CallerId, new BEOperationLog { Type = OperationLogType.Other, Summary = "過年度会計期間を修正" });
                IsCreatedLog = true;
            }

            return true;
        }

        public bool Update()
        {
            if (!PastCompTermDialog.ValidateInputValues())
            {
                return false;
            }

            // Form values reach the edit copy only after validation passes.
            PastCompTermDialog.RetrieveFormItemValues(this.EdittingEntity);
            if (!UpdateCore())
            {
                return false;
            }

            return true;
        }

        public BusinessResult BeginLock()
        {
            // While a lock is already held, this returns an empty result without refetching, so
            // pending edits are kept.
            if (ExclusiveRecord != null)
            {
                return new BusinessResult();
            }

            var cp = CPPastCompTermFactory.Create();
            var result = cp.Get(ClientInfo.CallerId, this.EdittingEntity.Id, true);
            if (result.Status == BusinessStatus.UserError)
            {
                return result;
            }

            var entity = PastCompTermList.First(target => target.Id == result.Target.Id);
            PastCompTermList.Remove(entity);
            PastCompTermList.Add(result.Target);
            // Replacing the edit copy with the server copy discards unsaved form changes and
            // reloads the form.
            EdittingEntity = result.Target.Clone();
            ExclusiveRecord = result.ExclusiveRecord;
            return result;
        }

        public void UnLock()
        {
            if (ExclusiveRecord != null)
            {
                CPAccExclusiveRecordFactory.Create().Unlock(ClientInfo.CallerId, ExclusiveRecord);
                ExclusiveRecord = null;
            }
        }

        /// <summary>
        /// Returns false when the user cancels or a save fails, so the caller can keep the current
        /// selection.
        /// </summary>
        public bool ChangeEdittingEntity(YearBefore yearBefore)
        {
            if (EdittingEntity != null && yearBefore == EdittingEntity.YearBefore)
            {
                return true;
            }

            if (this.PastCompTermDialog.IsModified)
            {
                // Yes saves first, No discards the edits, and Cancel aborts the switch.
                var result = TormetoMessageBox.Show(this.PastCompTermDialog, "編集中の内容は未登録です。登録してもよろしいですか？",
                    this.ClientInfo.Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    if (!this.PastCompTermDialog.ValidateInputValues())
                    {
                        return false;
                    }

                    this.PastCompTermDialog.RetrieveFormItemValues(this.EdittingEntity);
                    if (!UpdateCore())
                    {
                        return false;
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    return false;
                }
            }

            // The lock is released whether the edits were saved or discarded. The new entity stays
            // unlocked until BeginLock runs again.
            UnLock();
            var newEntity = PastCompTermList.First(target => target.YearBefore == yearBefore).Clone();
            this.EdittingEntity = newEntity.Clone();
            return true;
        }

        /// <summary>
        /// Copies ranges by position, so PastMonthRangeList needs at least as many entries as the
        /// generated ranges. Any extra entries stay unchanged.
        /// </summary>
        public void SetInitialMonthRanges()
        {
            var monthRanges = MonthRangeTool.GetInitialMonthRanges(this.EdittingEntity.StartDate, this.EdittingEntity.EndDate);
            var pastMonthRangeList = this.EdittingEntity.PastMonthRangeList;
            for (var index = 0; index < monthRanges.Count; index++)
            {
                var monthRange = monthRanges[index];
                var pastMonthRange = pastMonthRangeList[index];

                pastMonthRange.Month = monthRange.Month;
                pastMonthRange.OrderNumber = monthRange.OrderNumber;
                pastMonthRange.State = monthRange.State;
                pastMonthRange.FromDate = monthRange.FromDate;
                pastMonthRange.ToDate = monthRange.ToDate;
                pastMonthRange.QuarterMode = monthRange.QuarterMode;
                pastMonthRange.HalfMode = monthRange.HalfMode;
            }
        }

        public bool CheckChain()
        {
            // A null or empty message means the chain is consistent and no prompt appears.
            string result = BEPastCompTerm.GetCheckChainMessage(this.XComp, this.PastCompTermList);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }

            result += "\r\n正しく設定されていない場合、集計できない処理がありますがよろしいですか？";
            // The default button is No, so pressing Enter declines to continue.
            if (TormetoMessageBox.Show(this.PastCompTermDialog, result, this.ClientInfo.Caption, MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }
    }
}
