/*
 * Client-side calls for budget entry. Every method builds a new BCBudget and runs a single method
 * on it inside CPInProcess.Call with callerId, returning the component's result unchanged. Budgets
 * are addressed by budget type, number, mgrId and buId. The three GetReport variants add, in turn,
 * a notes budget type and then locking. Because nothing is kept between calls, any lock taken by
 * GetReportWithLock is visible to the caller only through its WithLock result.
 */
using System.Collections.Generic;
using TORMETO.Acc.BusinessComponent;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClientProxy
{
    /// <summary>
    /// [予算入力] のビジネス コンポーネントをプロセス内で呼び出します。
    /// </summary>
    public class CPBudget
    {
        /// <summary>予算区分・回数・会計区分（事業）の予算を予算科目の一覧で返します。</summary>
        public virtual BusinessEntityResult<BEBudgetReport> GetReport(string callerId, NpcBudgetType budgetType, short budgetNumber, int mgrId, int buId)
        {
            // Uses the component's four-argument GetReport, with no notes budget type.
            return CPInProcess.Call(callerId, () => new BCBudget().GetReport(budgetType, budgetNumber, mgrId, buId));
        }

        /// <summary>予算区分・回数・会計区分（事業）の予算を、備考（footNotesBudgetType の予算区分で登録したもの）を付けて返します。</summary>
        public virtual BusinessEntityResult<BEBudgetReport> GetReport(string callerId, NpcBudgetType budgetType, short budgetNumber, int mgrId, int buId, NpcBudgetType footNotesBudgetType)
        {
            // Same as the overload above, plus footNotesBudgetType, which picks the budget type
            // whose notes are attached.
            return CPInProcess.Call(callerId, () => new BCBudget().GetReport(budgetType, budgetNumber, mgrId, buId, footNotesBudgetType));
        }

        /// <summary>予算を返し、編集のためにロックします（ほかの利用者がロックしていれば排他制御レコードのない結果）。</summary>
        public virtual BusinessEntityWithLockResult<BEBudgetReport> GetReportWithLock(string callerId, NpcBudgetType budgetType, short budgetNumber, int mgrId, int buId, NpcBudgetType footNotesBudgetType)
        {
            // Differs from the previous overload only by passing true as the extra last argument
            // to BCBudget.GetReport. The result is the WithLock variant, so check it for the lock
            // before editing.
            return CPInProcess.Call(callerId, () => new BCBudget().GetReport(budgetType, budgetNumber, mgrId, buId, footNotesBudgetType, true));
        }

        /// <summary>予算区分の回数ごとの予算日付の範囲と登録の有無を返します。</summary>
        public virtual BusinessEntityResult<List<BEBudgetGetNumberDate>> GetNumberDateList(string callerId, NpcBudgetType budgetType, int mgrId, int buId)
        {
            // Takes no budgetNumber, because it returns one entry per number for the given budget
            // type and area.
            return CPInProcess.Call(callerId, () => new BCBudget().GetNumberDateList(budgetType, mgrId, buId));
        }

        /// <summary>予算ヘッダーの件数を返します。</summary>
        public virtual BusinessEntityResult<int> GetHeaderCount(string callerId, BEBudgetHeaderCondition condition)
        {
            return CPInProcess.Call(callerId, () => new BCBudget().GetHeaderCount(condition));
        }

        /// <summary>予算ヘッダーの、金額のある月別予算額の件数を返します。</summary>
        public virtual BusinessEntityResult<int> GetDataCount(string callerId, BEBudgetHeader header)
        {
            // Takes a whole BEBudgetHeader rather than loose keys, so the caller must first have
            // the header, for example from GetHeaders.
            return CPInProcess.Call(callerId, () => new BCBudget().GetDataCount(header));
        }

        /// <summary>予算を登録します。</summary>
        public virtual BusinessEntityResult<BEBudget> Save(string callerId, BEBudget budget, int inputAreaUserId)
        {
            // inputAreaUserId goes to the component next to the budget, not inside it.
            return CPInProcess.Call(callerId, () => new BCBudget().Save(budget, inputAreaUserId));
        }

        /// <summary>予算ヘッダーの全科目の配分区分を変えます。</summary>
        public virtual BusinessResult UpdateDistributionMode(string callerId, BEBudgetHeader header, DistributionMode distributionMode)
        {
            return CPInProcess.Call(callerId, () => new BCBudget().UpdateDistributionMode(header, distributionMode));
        }

        /// <summary>予算を消します。</summary>
        public virtual BusinessResult Delete(string callerId, NpcBudgetType budgetType, short budgetNumber, int mgrId, int buId, BudgetEraseType eraseType, List<int> kmkIdList)
        {
            // eraseType and kmkIdList go to the component as given. How the list narrows the
            // deletion is decided there.
            return CPInProcess.Call(callerId, () => new BCBudget().Delete(budgetType, budgetNumber, mgrId, buId, eraseType, kmkIdList));
        }

        /// <summary>予算ヘッダーの予算日付を変えます。</summary>
        public virtual BusinessResult ChangeBudgetDate(string callerId, List<BEBudgetHeader> headers, IntDate budgetDate)
        {
            // Applies one budgetDate to every header in the list in a single call.
            return CPInProcess.Call(callerId, () => new BCBudget().ChangeBudgetDate(headers, budgetDate));
        }

        /// <summary>予算を別の予算区分・回数へ複写します。</summary>
        public virtual BusinessResult Copy(string callerId, NpcBudgetType fromType, short fromNumber, NpcBudgetType toType, short toNumber, int mgrId, int buId,
            IntDate budgetDate, bool withDistribution, bool withItemize, int inputAreaUserId, bool notes, NpcBudgetType fromNotesType, NpcBudgetType toNotesType)
        {
            // The arguments go to BCBudget.Copy in the same order. Source and target are given as
            // type and number pairs sharing one mgrId and buId, and the notes flag and note types
            // follow at the end.
            return CPInProcess.Call(callerId, () => new BCBudget().Copy(fromType, fromNumber, toType, toNumber, mgrId, buId, budgetDate, withDistribution, withItemize, inputAreaUserId,
                notes, fromNotesType, toNotesType));
        }

        /// <summary>予算区分・回数の全会計区分（事業）の予算ヘッダーを返します。</summary>
        public virtual BusinessEntityResult<List<BEBudgetHeader>> GetHeaders(string callerId, NpcBudgetType budgetType, short budgetNumber)
        {
            // Keyed by budget type and number only, so headers for every area come back.
            return CPInProcess.Call(callerId, () => new BCBudget().GetHeaders(budgetType, budgetNumber));
        }

        /// <summary>科目の備考を登録します。</summary>
        public virtual BusinessEntityResult<BEFootNotes> SaveFootNotes(string callerId, BEFootNotes footNotes)
        {
            return CPInProcess.Call(callerId, () => new BCBudget().SaveFootNotes(footNotes));
        }

        /// <summary>備考を複写先の会計区分（事業）へ複写します。</summary>
        public virtual BusinessResult BatchCopyFootNotes(string callerId, BEFootNotesCopyCondition condition, BuManageMode buManageMode)
        {
            // buManageMode is passed next to the condition. The component, not this proxy, decides
            // which targets receive the copied notes.
            return CPInProcess.Call(callerId, () => new BCBudget().BatchCopyFootNotes(condition, buManageMode));
        }
    }
}
